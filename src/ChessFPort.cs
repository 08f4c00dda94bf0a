/*
 * Sends the chess and talent requests to the server and routes each reply, by its "msg" value,
 * back to the caller. Each Access method stores its callback in a field before sending, so only
 * one pending request of each kind is tracked and a second call before the reply replaces the
 * first callback. For add_partner and level_up a separate data callback is also stored; it updates
 * ChessManagerment and runs before the caller's callback, so the caller sees updated state. read
 * clears each callback once it is handled.
 */
using UnityEngine;

public class ChessFPort : BaseFPort
{

    /// <summary>
    /// 获取数据请求接口返回
    /// </summary>
    public CallBack getInfoCB;

    /// <summary>
    /// 增加创客伙伴返回
    /// </summary>
    public CallBack addPartnerCB;

    /// <summary>
    /// 伙伴升级请求返回
    /// </summary>
    public CallBack chessLevelUpCB;

    /// <summary>
    /// 伙伴出战请求返回
    /// </summary>
    public CallBack chessFightCB;

	
    /// <summary>
    /// 加创客伙伴回调
    /// </summary>
    public CallBack addPartnetDataCB;
	
    /// <summary>
    /// 伙伴升级请求回调
    /// </summary>
    public CallBack chessLevelUpDataCB;


    /// <summary>
    /// 获取数据请求
    /// </summary>
    public void AccessGetInfo(CallBack _callback)
    {
        getInfoCB = _callback;

        ErlKVMessage message = new ErlKVMessage("/yxzh/wuxiang_chess/get_chess_info");
        access(message);
    }
	
    /// <summary>
    /// 增加创客伙伴
    /// </summary>
    public void AccessAddPartner(int chessId, int cardId, CallBack _callback)
    {
        addPartnerCB = _callback;
        
        // The closure captures chessId and cardId, so the local partner data changes only when the
        // server answers "ok", not when the request is sent.
        addPartnetDataCB = delegate {
            ChessManagerment.Instance.addPartnerBySid(chessId, cardId);
        };
        
        ErlKVMessage message = new ErlKVMessage("/yxzh/wuxiang_chess/add_partner");
        message.addValue("ChessSid", new ErlInt(chessId));
        message.addValue("cardSid", new ErlInt(cardId));

        access(message);
    }

    /// <summary>
    /// 伙伴升级请求
    /// </summary>
    public void AccessLevelUpChess(int chessId, int level, CallBack _callback)
    {
        chessLevelUpCB = _callback;

        // Runs only on an "ok" reply and applies the new level locally, using the same sid and
        // level that were sent.
        chessLevelUpDataCB = delegate {
            ChessManagerment.Instance.levelUpBySid(chessId, level);
            };
        
        ErlKVMessage message = new ErlKVMessage("/yxzh/wuxiang_chess/level_up");
        message.addValue("ChessSid", new ErlInt(chessId));
        message.addValue("level", new ErlInt(level));

        access(message);
    }

    /// <summary>
    /// 伙伴出战请求
    /// </summary>
    public void AccessChessFight(int chessId, CallBack _callback)
    {
        chessFightCB = _callback;

        ErlKVMessage message = new ErlKVMessage("/yxzh/wuxiang_chess/activated_chess");
        message.addValue("ChessSid", new ErlInt(chessId));

        access(message);
    }


    /// <summary>
    /// 获取天赋数据
    /// </summary>
    public CallBack getTalentInfoCB;
    public void AccessGetTalentInfo(CallBack _callback)
    {
        getTalentInfoCB = _callback;

        ErlKVMessage message = new ErlKVMessage("/yxzh/wuxiang_chess/get_talent_info");
        access(message);
    }

    /// <summary>
    /// 修改 天赋加点
    /// </summary>
    public CallBack modifyTalentPointCB;
    /// <summary>
    /// value is sent unchanged as one string under "talents"; its format is not checked here.
    /// </summary>
    public void AccessModifyTalentPoint( string value, CallBack _callback)
    {
        modifyTalentPointCB = _callback;

        ErlKVMessage message = new ErlKVMessage("/yxzh/wuxiang_chess/add_talent_point");
        message.addValue("talents", new ErlString(value));
        access(message);
    }

    /// <summary>
    /// 读取消息的函数
    /// </summary>
    public override void read(ErlKVMessage message)
    {
        base.read(message);

        // Every reply carries a "msg" naming the request it answers and an optional "value" with
        // the result.
        string msg = (message.getValue("msg") as ErlType).getValueString();
        var valueReceived = message.getValue("value") as ErlType;

		//---棋子模块---
        if (msg == "get_chess_info") // 获取数据接口
        {
            if (valueReceived != null && valueReceived is ErlArray)
            {
                ErlArray erlArray = valueReceived as ErlArray;

                // An empty array leaves the chess data untouched, but the callback below still
                // runs.
                if (erlArray != null && erlArray.Value.Length > 0)
                {
                    ChessManagerment.Instance.initData(erlArray);
                }
            }

            if (getInfoCB != null)
            {
                getInfoCB();
                getInfoCB = null;
            }

            return;
        }
        else if (msg == "add_partner")	// 加创客伙伴接口
        {
            // Only a string reply is handled here. "ok" means success, and any other string is
            // shown to the player as the error text. Callbacks are cleared only inside this
            // branch.
            if (valueReceived != null && valueReceived is ErlString)
            {
				if (valueReceived.getValueString() == "ok")
                {
					// The data callback runs first so ChessManagerment holds the new partner
					// before the caller's callback reads it.
					if (addPartnetDataCB != null)
						addPartnetDataCB();
                    
                    if (addPartnerCB != null)
                        addPartnerCB();
                  
                }
                else
                {
					UiManager.Instance.openDialogWindow<MessageLineWindow>((win) => {
						win.Initialize(valueReceived.getValueString());
	                });
                }

				addPartnetDataCB = null;
				addPartnerCB = null;
                
            }

            return;
        }
        else if (msg == "level_up")		// 伙伴升级接口
        {
            if (valueReceived != null && valueReceived is ErlString)
            {
                // Same order as add_partner: the local level is updated before the caller's
                // callback, and any other string is shown as an error.
                if (valueReceived.getValueString() == "ok")
                {
                    if (chessLevelUpDataCB != null)
                        chessLevelUpDataCB();
                    
                    if (chessLevelUpCB != null)
                        chessLevelUpCB();
                }
                else
                {
					UiManager.Instance.openDialogWindow<MessageLineWindow>((win) => {
						win.Initialize(valueReceived.getValueString());
	                });
                }

				chessLevelUpDataCB = null;
				chessLevelUpCB = null;
                
            }

            return;
        }
        else if (msg == "activated_chess")		// 伙伴出战接口
        {
            if (valueReceived != null && valueReceived is ErlString)
            {
                if (valueReceived.getValueString() == "ok")
                {
                    // The fight callback fires only on success; on failure it is dropped without
                    // being called.
                    if (chessFightCB != null)
                        chessFightCB();
                }
                else
                {
					// 如果开战失败直接回退到对战信息界面
					UiManager.Instance.openDialogWindow<MessageLineWindow>((win) => {
						win.Initialize(valueReceived.getValueString());
	                });
                    // On failure the battle transition is undone. The cloud overlay closes, the
                    // BattleScreen object is destroyed if present, and the ChessWindow, when open,
                    // restores its screen.
                    CloudView.Close();
					
					GameObject battleScreen = GameObject.Find("BattleScreen");
					if (battleScreen != null)
						GameObject.Destroy(battleScreen);
						
					if (UiManager.Instance.getWindow<ChessWindow>() != null)
                    	UiManager.Instance.getWindow<ChessWindow>().restoreScreen();
                }
                chessFightCB = null;
            }
			
			
            return;
        }
		
		//---棋子天赋---
		else if (msg == "get_talent_info") // 获取数据接口
        {
            if (valueReceived != null && valueReceived is ErlArray)
            {
                ErlArray erlArray = valueReceived as ErlArray;

                // Unlike get_chess_info, an empty array is still passed to InitTalentData.
                ChessManagerment.Instance.InitTalentData(erlArray);
            }

            if (getTalentInfoCB != null)
            {
                getTalentInfoCB();
                getTalentInfoCB = null;
            }

            return;
        }
        else if (msg == "add_talent_point") // 天赋加点
        {
            // Any value other than "ok" is shown as an alert. The callback below still runs on
            // both success and failure, so it cannot tell them apart.
            if (valueReceived != null && valueReceived.getValueString() != "ok")
                MessageWindow.ShowAlert(valueReceived.getValueString());

            if (modifyTalentPointCB != null)
            {
                modifyTalentPointCB();
                modifyTalentPointCB = null;
            }
            return;
        }

    }
}
