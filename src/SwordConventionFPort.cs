/*
 * Sends the sword convention guessing requests to the server and routes each reply back to its
 * caller. Each request method stores its callback in a field for that request kind and then calls
 * access. read later matches the reply's msg value to the same kind and hands the message, with
 * that stored callback, to CheckValue or CheckIsOK. Only one callback per kind is kept, so a
 * second call of the same kind before its reply replaces the first.
 */
using UnityEngine;

/// <summary>
/// 剑会战斗端口
/// </summary>
public class SwordConventionFPort : BaseFPort
{
    private CallBack<ErlArray> _getInfoCallback;
    private CallBack<ErlArray> _getOddsCallback;
    private CallBack<ErlArray> _getLogCallback;
    private CallBack<ErlArray> _guessCallback;
    private CallBack<ErlArray> _getAwardCallback;
    private CallBack<bool> _getBattleReportCallback;

    public void GetInfo(CallBack<ErlArray> callback)
    {
        _getInfoCallback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/fight_guess_port/get_info");
        access(message); 
    }

    public void GetOdds(CallBack<ErlArray> callback)
    {
        _getOddsCallback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/fight_guess_port/get_cent");
        access(message);        
    }

    public void GetGuessLog(CallBack<ErlArray> callback)
    {
        _getLogCallback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/fight_guess_port/get_history");
        access(message);
    }

    /// <summary>
    /// The rate travels under the key cent, the same word the odds request and its reply use.
    /// </summary>
    public void Guess(int npcID, int value, int rate, CallBack<ErlArray> callback)
    {
        _guessCallback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/fight_guess_port/start_guess");
        message.addValue("npc_id", new ErlInt(npcID));
        message.addValue("value", new ErlInt(value));
        message.addValue("cent", new ErlInt(rate));
        access(message);
    }

    /// <summary>
    /// The report id is sent as a string. Its reply is checked with CheckIsOK, so the callback gets
    /// a bool instead of the data array.
    /// </summary>
    public void GetBattleReport(string reportID, CallBack<bool> callback)
    {
        _getBattleReportCallback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/fight_guess_port/get_report");
        message.addValue("report_id", new ErlString(reportID));
        access(message);
    }

    public void GetAward(CallBack<ErlArray> callback)
    {
        _getAwardCallback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/fight_guess_port/get_awards");
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        ErlType msg = message.getValue("msg") as ErlType;
        // A reply without msg cannot be routed, so it is shown as an alert and no stored callback
        // runs.
        if (msg == null)
        {
            MessageWindow.ShowAlert("Error: " + message.toJsonString());
            return;
        }

        // Replies with any other msg value match no case and are dropped.
        switch (msg.getValueString())
        {
            case "get_info":
                CheckValue(message, _getInfoCallback);
                break;
            case "get_cent":
                CheckValue(message, _getOddsCallback, false);
                break;
            case "start_guess":
                CheckValue(message, _guessCallback, false);
                break;
            case "get_history":
                CheckValue(message, _getLogCallback, false);
                break;
            case "get_awards":
                CheckValue(message, _getAwardCallback, false);                
                break;
            case "get_report":
               CheckIsOK(message, _getBattleReportCallback);
                break;
        }
    }
}
