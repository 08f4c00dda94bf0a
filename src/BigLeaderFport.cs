/// <summary>
/// 大长老活动
/// 协议: /yxzh/child_dazhangmen_port
/// </summary>
public class BigLeaderFport : BaseFPort
{
	#region __Callbacks-----------------------------------------------
	/// <summary>
	/// Each callback is stored by its Access method and read back in read() when the response with
	/// the matching "msg" arrives. Every branch of read() sets its callback to null after handling,
	/// so a callback fires at most once per request, and a second request sent before the reply
	/// replaces the earlier callback.
	/// </summary>
	public CallBack<bool> getInfoCB;
    public CallBack challengeCB;
    public CallBack rankCB;
    public CallBack enhanceCB;
    public CallBack<bool> reduceCDCB;
    public CallBack buyCountCB;
    public CallBack sweepCB;
	#endregion


	#region __Accesses-----------------------------------------------
	/**
	* 功能：与该port消息交换的入口。
	* 参数：_callback 当完成交互后，需要调用的操作。
	*/
	public void AccessGetInfo(CallBack<bool> _callback)
	{
		// The callback is stored before the message is sent so that read() can find it when the
		// "get_info" reply comes back. It receives true when the data is parsed and false when the
		// server returns something else.
		getInfoCB = _callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/child_dazhangmen_port/get_info");
		// No parameters are added to this request, unlike enhance, buy_count and sweep.
		access(message);
	}

	// 挑战长老
	public void AccessChallenge(CallBack _callback)
	{
        challengeCB = _callback;
        // The reply is handled in read() under "challenge", where the local challenge time,
        // remaining count and sweep flag are updated before this callback runs.
        ErlKVMessage message = new ErlKVMessage("/yxzh/child_dazhangmen_port/challenge");
		access(message);
	}
	
	// 公会积分排行
	public void AccessRank(CallBack _callback)
	{
		rankCB = _callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/child_dazhangmen_port/rank");
		access(message);
	}

    // 提升战力
	public void AccessEnhance(int type, CallBack _callback)
	{
        enhanceCB = _callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/child_dazhangmen_port/enhance");
        // The enhancement kind is sent under the key "type" as an Erlang integer.
        message.addValue("type", new ErlInt(type));
		access(message);
	}

	// 重置挑战CD
	public void AccessReduceCD(CallBack<bool> _callback)
	{
        reduceCDCB = _callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/child_dazhangmen_port/reduce_cd");
		access(message);
	}

	// 购买次数
	public void AccessBuyCount(int count, CallBack _callback)
	{
        buyCountCB = _callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/child_dazhangmen_port/buy_count");
        // The number of challenges to buy is sent under the key "num". The shown code does not
        // update the local purchased count when the reply arrives.
        message.addValue("num", new ErlInt(count));
		access(message);
	}

    // 扫荡
	public void AccessSweep(int count, CallBack _callback)
	{
        sweepCB = _callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/child_dazhangmen_port/sweep");
        // Sweep uses the same "num" key as buy_count. A successful reply carries an award array
        // that read() passes to the award service.
        message.addValue("num", new ErlInt(count));
		access(message);
	}
	#endregion

    //返还协议数据（协议返回数据分析）.
	public override void read(ErlKVMessage message)
	{
		base.read(message);
		// Responses are dispatched on the "msg" string, which echoes the last segment of the
		// request path. The payload in "value" is either data or a text message, depending on the
		// branch.
		string Msg = (message.getValue("msg") as ErlType).getValueString();
        ErlType Value = message.getValue("value") as ErlType;
        if (Msg == "get_info")
        {
            // Only an array counts as success here. Any other value is shown as a one-line message
            // and reported to the caller as false.
            if (Value != null && Value is ErlArray)
            {
                ErlArray seed = Value as ErlArray;
                // An empty array skips initData, so the previous management state stays in place,
                // but the callback still receives true.
                if (seed != null && seed.Value.Length > 0)
                {
                    BigLeaderManagement.Instance.initData(seed);
                }
                if (getInfoCB != null)
                {
                    getInfoCB(true);
                }
            }
            else
            {
                UiManager.Instance.openDialogWindow<MessageLineWindow>((win) =>
                {
                    win.Initialize(Value.getValueString(), null);
                });
                if (getInfoCB != null)
                {
                    getInfoCB(false);
                }
            }
            getInfoCB = null;
        }
        else if (Msg == "challenge")
        {
            // Any non-string value is a success and is read as the new last-challenge timestamp.
            // The local remaining count is decremented and sweeping is enabled without fetching
            // info again, for example 3 remaining becomes 2. A string is shown as a message, and
            // challengeCB is not called on that path.
            if (Value != null && !(Value is ErlString))
            {
                BigLeaderManagement.Instance.mLastChallengeTime = StringKit.toInt(Value.getValueString());
                BigLeaderManagement.Instance.mCanChallengeCount--;
                BigLeaderManagement.Instance.mIsCanSweep = true;
                if (challengeCB != null)
                {
                    challengeCB();
                }
            }
            else
            {
                UiManager.Instance.openDialogWindow<MessageLineWindow>((win) =>
                {
                    win.Initialize(Value.getValueString(), null);
                });
            }
            challengeCB = null;
        }
        else if (Msg == "rank")
        {
            // An array replaces the rank list in RankManagerment through parseRank. rankCB is
            // called only on this path.
            if (Value != null && Value is ErlArray)
            {
                ErlArray seed = Value as ErlArray;
                if (seed != null)
                {
                    BigLeaderManagement.Instance.parseRank(seed);
                }
                if (rankCB != null)
                {
                    rankCB();
                }
            }
            else
            {
                UiManager.Instance.openDialogWindow<MessageLineWindow>((win) =>
                {
                    win.Initialize(Value.getValueString(), null);
                });
            }
            rankCB = null;
        }
        else if (Msg == "enhance")
        {
            // Enhance succeeds only when the value is the string "ok". Any other string is shown
            // as a message. A non-string or null value neither calls back nor shows anything, but
            // the callback is still cleared.
            if (Value != null && Value is ErlString)
            {
                if (Value.getValueString() == "ok")
                {
                    if (enhanceCB != null)
                    {
                        enhanceCB();
                    }
                }
                else
                {
                    UiManager.Instance.openDialogWindow<MessageLineWindow>((win) =>
                    {
                        win.Initialize(Value.getValueString(), null);
                    });
                }
            }
            enhanceCB = null;
        }
        else if (Msg == "reduce_cd")
        {
            // A string reply means failure, and the callback receives false before the message is
            // shown. Any other value is taken as the new last-challenge time, which changes what
            // getCDTime returns. A null value leaves the callback uncalled.
            if (Value != null)
            {
                if (Value is ErlString)
                {
                    if (reduceCDCB != null)
                    {
                        reduceCDCB(false);
                    }
                    UiManager.Instance.openDialogWindow<MessageLineWindow>((win) =>
                    {
                        win.Initialize(Value.getValueString(), null);
                    });
                }
                else
                {
                    BigLeaderManagement.Instance.mLastChallengeTime = StringKit.toInt(Value.getValueString());
                    if (reduceCDCB != null)
                    {
                        reduceCDCB(true);
                    }
                }
            }
            reduceCDCB = null;
        }
        else if (Msg == "buy_count")
        {
            // Same rule as enhance: only the string "ok" calls the callback, and other strings are
            // shown as a message.
            if (Value != null && Value is ErlString)
            {
                if (Value.getValueString() == "ok")
                {
                    if (buyCountCB != null)
                    {
                        buyCountCB();
                    }
                }
                else
                {
                    UiManager.Instance.openDialogWindow<MessageLineWindow>((win) =>
                    {
                        win.Initialize(Value.getValueString(), null);
                    });
                }
            }
            buyCountCB = null;
        }
        else if (Msg == "sweep")
        {
            if (Value != null && Value is ErlArray)
            {
                ErlArray seed = Value as ErlArray;
                // The award array is parsed by the award service looked up under "award". A
                // function is then registered under "challenge_dazhangmen_boss" that opens the
                // award window with the converted awards and an empty close action.
                AwardService awardService = ServiceManager.Instance.getServiceByCmd("award") as AwardService;
                awardService.parseAward(seed);
                AwardManagerment.Instance.addFunc("challenge_dazhangmen_boss",
                    (awards) =>
                    {
                        UiManager.Instance.openDialogWindow<AllAwardViewWindow>((win) =>
                        {
                            win.Initialize(AllAwardViewManagerment.Instance.exchangeAwards(awards), () =>
                            {

                            });
                        });
                    }
                );
                if (sweepCB != null)
                {
                    sweepCB();
                }
            }
            else
            {
                UiManager.Instance.openDialogWindow<MessageLineWindow>((win) =>
                {
                    win.Initialize(Value.getValueString(), null);
                });
            }
            // The callback is cleared on both the success path and the error path.
            sweepCB = null;
        }
	}
}
