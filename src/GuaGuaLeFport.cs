/*
 * Client port for the lottery server routes. Each public method stores its callback in a field for
 * that kind of request and sends a message carrying the notice id as "sid". Replies arrive in
 * read, which picks the stored callback by the reply's "msg" value. Only one callback is kept per
 * kind, so a second request of the same kind sent before the first reply replaces the earlier
 * callback.
 */
using UnityEngine;

public class GuaGuaLeFPort : BaseFPort
{
    private CallBack<ErlArray> _getInfoCallback;

    public void GetInfo(int noticeID, CallBack<ErlArray> callback)
    {
        _getInfoCallback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/lottery_port/get_info");
        message.addValue("sid", new ErlInt(noticeID));
        access(message);
    }


    private CallBack<ErlArray> _shaveCallback;
    /// <summary>
    /// The batch Shave overload has its own field because its callback takes the whole message
    /// instead of an array.
    /// </summary>
    private CallBack<ErlKVMessage> _doubleshaveCallback;

    /// <summary>
    /// 一次买1嘬奖券
    /// </summary>
    /// <param name="callback"> 返回值是ErlArray即币与实物 数量 </param>
    public void Shave(int noticeID, CallBack<ErlArray> callback)
    {
        _shaveCallback = callback;

        ErlKVMessage message = new ErlKVMessage("/yxzh/lottery_port/get_awards");
        message.addValue("sid", new ErlInt(noticeID));
        access(message);
    }
    /// <summary>
    /// 一次买isNumber高压奖券
    /// </summary>
    /// <param name="callback"> 120以上是币 119一下是实物 </param>
    public void Shave(int noticeID, int num, CallBack<ErlKVMessage> callback)
    {
        _doubleshaveCallback = callback;

        ErlKVMessage message = new ErlKVMessage("/yxzh/lottery_get_all_port/get_all_awards");
        message.addValue("num", new ErlInt(num));
        message.addValue("sid", new ErlInt(noticeID));
        access(message);
    }

    private CallBack<ErlArray> _getHistoryCallback;

    public void GetHistory(int noticeID, CallBack<ErlArray> callback)
    {
        _getHistoryCallback = callback;

        ErlKVMessage message = new ErlKVMessage("/yxzh/lottery_port/get_history");
        message.addValue("sid", new ErlInt(noticeID));
        access(message);
    }

    private CallBack<ErlArray> _getPackCallback;

    public void GetPack(int noticeID, CallBack<ErlArray> callback)
    {
        _getPackCallback = callback;

        ErlKVMessage message = new ErlKVMessage("/yxzh/lottery_port/get_pack");
        message.addValue("sid", new ErlInt(noticeID));
        access(message);
    }

    private CallBack<bool> _buyLotteryCallback;

    /// <summary>
    /// Sends the ticket count with the notice id; the reply is passed to CheckIsOK together with
    /// the bool callback.
    /// </summary>
    public void BuyLottery(int noticeID, int num, CallBack<bool> callback)
    {
        _buyLotteryCallback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/lottery_port/buy_lotter");
        message.addValue("sid", new ErlInt(noticeID));
        message.addValue("num", new ErlInt(num));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        // A reply with no "msg" value is shown to the player as an alert containing the raw JSON,
        // and dispatch stops there.
        ErlType msgType = message.getValue("msg") as ErlType;
        if (msgType == null)
        {
             MessageWindow.ShowAlert("Error: " + message.toJsonString());
            return;
        }

        switch (msgType.getValueString())
        {
            case "get_info":
                CheckValue(message, _getInfoCallback);
                break;
            // get_all_awards is the only reply passed to CheckValues with a message callback; the
            // other data replies go through CheckValue with array callbacks.
            case "get_all_awards":
                CheckValues(message, _doubleshaveCallback);
                break;
            case "get_awards":
                CheckValue(message, _shaveCallback);
                break;
            case "get_history":
                CheckValue(message, _getHistoryCallback);
                break;
            case "get_pack":
                CheckValue(message, _getPackCallback);
                break;
            case "buy_lotter":
                CheckIsOK(message, _buyLotteryCallback);
                break;
            // Reply kinds not listed here are ignored.
            default:
                break;
        }
    }
}
