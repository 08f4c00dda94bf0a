/*
 * A client-side port for the brothers feature that sends each request to a path under
 * /yxzh/brothers_port/ and later handles the server's reply in read. Each Access method stores the
 * caller's continuation in one of six callback slots, builds an ErlKVMessage with any arguments as
 * Erlang values, and passes it to access. read picks a handler by the reply's "msg" string. The
 * handler parses "value", updates BrothersConfigManager or shows an alert, then runs the matching
 * slot and clears it. Requests that share a slot should not overlap: a second call replaces the
 * first continuation before its reply arrives.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;


public class BrothersFPort : BaseFPort
{
    /// <summary>
    /// Shared by most requests. Any reply routed to callback runs whichever continuation was stored
    /// last.
    /// </summary>
    private CallBack callback;
    /// <summary>
    /// Shared by get_storage and buy_count, so a reply to either one runs whatever is stored here.
    /// </summary>
    private CallBack callback2;
    /// <summary>
    /// Used only by get_brothers. It runs even when that reply fails to parse.
    /// </summary>
    private CallBack callbackGetInfo;
    /// <summary>
    /// Used only by apply_invite. It receives "ok", "ok2" or "false".
    /// </summary>
    private CallBack<string> callbackBool;
    /// <summary>
    /// Used only by get_storage_log. It receives the log lines as strings.
    /// </summary>
    private CallBack<List<string>> callBackList;
    /// <summary>
    /// Used only by brothers_kick_member, so a kick can be pending alongside a callback request.
    /// </summary>
    private CallBack cbKick;

    public BrothersFPort()
    {

    }

    public void AccessGetInfo(CallBack callback)
    {
        callbackGetInfo = callback;
        // The reply comes back with msg "get_brothers" and is handled by updateInfo.
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/get_brothers");
        access(message);
    }

    public void AccessCreateRoom(CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/create_brothers_room");
        access(message);
    }

    /// <summary>
    /// Stores its continuation in callback, the same slot as AccessCreateRoom, so the created
    /// room's name is sent in a separate request.
    /// </summary>
    public void AccrssFinishCreateRoom(string name,CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/go_brothers");
        message.addValue("brothers_name", new ErlString(name));
        access(message);
    }

    /// <summary>
    /// Its reply is handled by updateLeaveRoom, which runs the continuation whatever the reply
    /// says.
    /// </summary>
    public void AccessLeaveCreateRoom(string uid,CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/leave_room");
        message.addValue("leader_uid", new ErlString(uid));
        access(message);
    }

    public void AccessInviteRole(string uid,CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/invite");
        message.addValue("target_uid", new ErlString(uid));
        access(message);
    }

    public void AccessGetInviteInfo(CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/get_invite_list");
        access(message);
    }

    /// <summary>
    /// value is sent as decision 1 or 0. isworld is passed through unchanged as is_world.
    /// </summary>
    public void AccessApplyInvite(string brothers_id,string target_uid,int isworld,bool value,CallBack<string> callback)
    {
        this.callbackBool = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/apply_invite");
        message.addValue("brothers_id", new ErlString(brothers_id));
        message.addValue("target_uid", new ErlString(target_uid));
        // true becomes 1 and false becomes 0.
        message.addValue("decision", new ErlInt(value ? 1 : 0));
        message.addValue("is_world", new ErlInt(isworld));
        access(message);
    }

    /// <summary>
    /// Uses callback2, so its continuation can be waiting while a callback request is also pending.
    /// </summary>
    public void AccessStorInfo(CallBack callback)
    {
        this.callback2 = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/get_storage");
        access(message);
    }

    /// <summary>
    /// str is sent unchanged as "data". On an error reply the continuation is not run and stays in
    /// callback.
    /// </summary>
    public void AccessDonateInfo(string str, CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/contribute");
        message.addValue("data", new ErlString(str));
        access(message);
    }

    /// <summary>
    /// The log comes back through callBackList rather than being stored in BrothersConfigManager.
    /// </summary>
    public void AccessUserMsgInfo(CallBack<List<string>> callback)
    {
        this.callBackList = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/get_storage_log");
        access(message);
    }

    /// <summary>
    /// The reply goes through updateJustOkCallback: callback runs on "ok" and is dropped otherwise.
    /// </summary>
    public void AccessIntoRoom(int sid,CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/into_brothers_fb");
        message.addValue("fbsid", new ErlInt(sid));
        access(message);
    }

    /// <summary>
    /// Both positions are sent as integers. A plain ok/error reply comes back.
    /// </summary>
    public void AccessChangeLocal(int old_local,int new_local,CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/change_brothers_fb_local");
        message.addValue("old_local", new ErlInt(old_local));
        message.addValue("new_local", new ErlInt(new_local));
        access(message);
    }

    public void AccessLeaveRoom(CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/leave_brothers_fb");
        access(message);
    }

    /// <summary>
    /// Sets no slot, so its reply runs no continuation and only an error's text is shown.
    /// </summary>
    public void AccessFight(int fbSid)
    {
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/fight_brothers_fb");
        message.addValue("fbsid", new ErlInt(fbSid));
        access(message);
    }

    /// <summary>
    /// The reply refills battle positions through updateBattleInfo before callback runs.
    /// </summary>
    public void AccessFightInfo(CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/get_brothers_fb_position");
        access(message);
    }

    public void AccessGetReport(string battleUid, CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/get_wheel_war_report");
        message.addValue("uid", new ErlString(battleUid));
        access(message);
    }

    /// <summary>
    /// Its reply type "sweep" is routed to updateJustOkCallback, which uses callback.
    /// </summary>
    public void AccessSweep(int fbSid, int num, CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/sweep");
        message.addValue("fbsid", new ErlInt(fbSid));
        message.addValue("num", new ErlInt(num));
        access(message);
    }

    public void AccessLeaveBrothers(CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/leave_brothers");
        access(message);
    }

    public void AccessChangeLeader(string uid, CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/change_leader");
        message.addValue("target_uid", new ErlString(uid));
        access(message);
    }

    public void AccessChangeDC(string uid, CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/change_deputy_capitain");
        message.addValue("target_uid", new ErlString(uid));
        access(message);
    }

    public void AccessChangeName(string brothers_name, CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/change_brothers_name");
        message.addValue("brothers_name", new ErlString(brothers_name));
        access(message);
    }

    /// <summary>
    /// The reply carries award lists, not "ok", and is handled by updateSign.
    /// </summary>
    public void AccessSign(CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/brothers_sign");
        access(message);
    }

    /// <summary>
    /// Stored in callback2, which get_storage also uses, so this must not overlap a pending
    /// AccessStorInfo.
    /// </summary>
    public void AccessBuyTimes(int num, CallBack callback)
    {
        this.callback2 = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/buy_count");
        message.addValue("num", new ErlInt(num));
        access(message);
    }

    /// <summary>
    /// On an error reply, updateLearnSkill shows the alert and leaves callback in place.
    /// </summary>
    public void AccessLearnSkills(int local, CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/learn");
        message.addValue("local", new ErlInt(local));
        access(message);
    }

    public void AccessChooseFB(int sid, CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/change_fb");
        message.addValue("fbsid", new ErlInt(sid));
        access(message);
    }

    /// <summary>
    /// Uses its own slot, cbKick, so a kick does not replace a pending callback request.
    /// </summary>
    public void AccessKick(string uid, CallBack callback)
    {
        this.cbKick = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/brothers_port/brothers_kick_member");
        message.addValue("brothers_member_uid", new ErlString(uid));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        // Each "msg" string handled below equals the last segment of the request's path. For
        // example, /yxzh/brothers_port/change_fb is answered with msg "change_fb".
        string type = (message.getValue("msg") as ErlType).getValueString();
        if (type == "get_brothers")     //初始化info
        {
            updateInfo(message);
        }
        else if (type == "create_brothers_room" || type == "invite" || type == "go_brothers" || type == "into_brothers_fb"
            || type == "leave_brothers_fb" || type == "fight_brothers_fb" || type == "leave_brothers" 
            || type == "change_leader" || type == "change_deputy_capitain" || type == "change_brothers_name" || type == "change_fb" || type == "change_brothers_fb_local" || type == "get_wheel_war_report")     //仅仅去提示ok error 的协议
        {
            // These replies carry only "ok" or an error text in "value".
            updateJustOkCallback(message, type);
        }
        else if (type == "leave_room")
        {
            updateLeaveRoom(message);
        }
        else if (type == "get_invite_list")
        {
            updateInviteInfo(message);
        }
        else if (type == "apply_invite")
        {
            updateApplyInvite(message);
        }
        else if (type == "get_storage")
        {
            updateStorInfo(message);
        }
        else if (type == "contribute")
        {
            updateDonateInvite(message);
        }
        else if (type == "get_storage_log")
        {
            updateStorOperation(message);
        }
        else if (type == "get_brothers_fb_position")
        {
            updateBattleInfo(message);
        }
        else if (type == "brothers_sign")
        {
            updateSign(message);
        }
        else if (type == "learn")
        {
            updateLearnSkill(message);
        }
        else if (type == "buy_count")
        {
            // buy_count shares the ok/error handler. Its continuation is in callback2, which that
            // handler picks out by type.
            updateJustOkCallback(message, type);
        }
        else if (type == "sweep")
        {
            // sweep's continuation is in callback and is run or dropped by the shared handler.
            updateJustOkCallback(message, type);
        }
        else if (type == "brothers_kick_member")
        {
            readKick(message);
        }
        else
        {
            // Unmatched types are only logged, and no callback slot is run or cleared.
            Log.debug("未处理>>>>>>>>>" + type);
        }
    }

    private void updateInfo(ErlKVMessage message)
    {
        // The server's brothers data comes as an ErlArray. Any other form leaves ServerInfo as it
        // was.
        ErlArray arr = message.getValue("value") as ErlArray;
        if (arr != null)
        {
            BrothersInfo info = new BrothersInfo();
            info.parse(arr);
            // Replaces the whole ServerInfo object rather than merging into it.
            BrothersConfigManager.Instance.ServerInfo = info;
        }
        else
        {
            Debug.LogError("####### init_brothers ERROR #######");
        }

        // Runs on failure too, so the caller continues with whatever ServerInfo held before.
        if (callbackGetInfo != null)
        {
            callbackGetInfo();
            callbackGetInfo = null;
        }
    }

    /// <summary>
    /// Any reply string other than "ok" counts as an error. Its text is shown as an alert and the
    /// request's slot is dropped without running. Only the slot of the request that type names is
    /// touched: buy_count's is callback2, fight_brothers_fb has none, the others use callback.
    /// </summary>
    private void updateJustOkCallback(ErlKVMessage message, string type)
    {
        ErlType value = message.getValue("value") as ErlType;
        // For example, type "sweep" gives ownsCallback true and ownsCallback2 false, while
        // "fight_brothers_fb" gives both false.
        bool ownsCallback = type != "buy_count" && type != "fight_brothers_fb";
        bool ownsCallback2 = type == "buy_count";
        if (value.getValueString() == "ok")
        {
            if (ownsCallback && callback != null)
            {
                callback();
                callback = null;
            }
            // buy_count registers in callback2, so its ok reply reaches the caller here; a
            // get_storage waiting there is left for its own reply.
            if (ownsCallback2 && callback2 != null)
            {
                callback2();
                callback2 = null;
            }
        }
        else
        {
            // The error text is shown as is.
            MessageWindow.ShowAlert(value.getValueString());
            if (ownsCallback && callback != null)
            {
                callback = null;
            }
            if (ownsCallback2 && callback2 != null)
            {
                callback2 = null;
            }
        }
    }

    /// <summary>
    /// The reply's value is not read, so the continuation runs on success and error alike.
    /// </summary>
    private void updateLeaveRoom(ErlKVMessage message)
    {
        if (callback != null)
        {
            callback();
            callback = null;
        }
    }

    private void updateInviteInfo(ErlKVMessage message)
    {
        ErlType value = message.getValue("value") as ErlType;

        ErlArray array = value as ErlArray;
        // Called on every reply, before any entries are added, including when the list is empty.
        BrothersConfigManager.Instance.initInviteInfo();
        if (array != null && array.Value.Length > 0)
        {
            for (int i = 0; i < array.Value.Length; i++)
            {
                // Each element is an ErlArray that BrothersInviteInfo.parse reads.
                ErlArray item = array.Value[i] as ErlArray;
                BrothersInviteInfo info = new BrothersInviteInfo();
                info.parse(item);
                BrothersConfigManager.Instance.addInviteInfo(info);
            }
        }

        // Runs even when no invites came back.
        if (callback != null)
        {
            callback();
            callback = null;
        }
    }

    private void updateApplyInvite(ErlKVMessage message)
    {
        ErlType value = message.getValue("value") as ErlType;
        // The server can answer "ok" or "ok2". Each is passed on unchanged so the caller can tell
        // them apart.
        if (value.getValueString() == "ok")
        {
            if (callbackBool != null)
            {
                callbackBool("ok");
                callbackBool = null;
            }
        }
        else if (value.getValueString() == "ok2")
        {
            if (callbackBool != null)
            {
                callbackBool("ok2");
                callbackBool = null;
            }
        }
        else
        {
            // Unlike most handlers here, a failure still reaches the caller, as the string
            // "false", after the alert.
            MessageWindow.ShowAlert(value.getValueString());
            if (callbackBool != null)
            {
                callbackBool("false");
                callbackBool = null;
            }
        }
    }

    private void updateStorInfo(ErlKVMessage message)
    {
        // The storage contents are parsed straight into BrothersConfigManager.
        ErlArray arr = message.getValue("value") as ErlArray;
        if (arr != null)
        {
            BrothersConfigManager.Instance.parseStorProp(arr);
        }
        else
        {
            Debug.LogError("####### init_brothers ERROR #######");
        }

        // Runs even when the reply was not an array, after logging the error.
        if (callback2 != null)
        {
            callback2();
            callback2 = null;
        }
    }

    private void updateBattleInfo(ErlKVMessage message)
    {
        ErlType value = message.getValue("value") as ErlType;
        ErlArray array = value as ErlArray;
        // Called before parsing on every reply, including an empty or non-array one.
        BrothersConfigManager.Instance.initBattleInfo();
        if (array != null && array.Value.Length > 0)
        {
            for (int i = 0; i < array.Value.Length; i++)
            {
                // Each entry is [key, uid list]. For example, {"3", ["a","b"]} leads to
                // updateBattleInfo(3, ["a","b"]).
                ErlArray entry = array.Value[i] as ErlArray;
                ErlArray uids = entry.Value[1] as ErlArray;
                List<string> list = new List<string>();
                // A missing or empty uid list still sends an empty list for that key.
                if(uids!=null && uids.Value.Length > 0)
                {
                    for(int j = 0; j < uids.Value.Length; j++)
                    {
                        list.Add(uids.Value[j].getValueString());
                    }
                }
                BrothersConfigManager.Instance.updateBattleInfo(StringKit.toInt(entry.Value[0].getValueString()), list);
            }
        }

        if (callback != null)
        {
            callback();
        }
        // Cleared outside the check, which has the same effect as clearing it after the call.
        callback = null;
    }

    private void updateDonateInvite(ErlKVMessage message)
    {
        ErlType value = message.getValue("value") as ErlType;
        // On error the alert is shown, but callback is neither run nor cleared. It waits until
        // another callback reply runs it or a new request replaces it.
        if (value.getValueString() == "ok")
        {
            if (callback != null)
            {
                callback();
                callback = null;
            }
        }
        else
        {
            MessageWindow.ShowAlert(value.getValueString());
        }
    }

    private void updateStorOperation(ErlKVMessage message)
    {
        ErlArray arr = message.getValue("value") as ErlArray;
        List<string> list = new List<string>();
        // A text reply instead of an array gives an empty log.
        for (int i = 0; arr != null && i < arr.Value.Length; i++)
        {
            // Null elements and elements without a string value are skipped, so the list can be
            // shorter than the array.
            if (arr.Value[i] != null)
            {
                string line = arr.Value[i].getValueString();
                if (line != null)
                {
                    list.Add(line);
                }
            }
        }

        if (callBackList != null)
        {
            callBackList(list);
            callBackList = null;
        }
    }

    private void updateLearnSkill(ErlKVMessage message)
    {
        ErlType value = message.getValue("value") as ErlType;
        // Same pattern as contribute: only "ok" runs callback, and an error leaves it stored.
        if (value.getValueString() == "ok")
        {
            if (callback != null)
            {
                callback();
                callback = null;
            }
        }
        else
        {
            MessageWindow.ShowAlert(value.getValueString());
        }
    }

    private void updateSign(ErlKVMessage message)
    {
        ErlType value = message.getValue("value") as ErlType;
        ErlArray array = value as ErlArray;
        // A successful sign-in reply is an array. Its element 0 holds awards that go to the
        // display only, and element 1 holds awards that are also added to storage.
        if (array != null && array.Value.Length > 0)
        {
            List<PrizeSample> psList = new List<PrizeSample>();
            // After each addAwards, the manager's current awards are copied into psList, so the
            // dialog shows both groups together.
            AllAwardViewManagerment.Instance.addAwards(parseAward(array.Value[0] as ErlArray,false));
            psList.AddRange(AllAwardViewManagerment.Instance.getAward().ToList());
            AllAwardViewManagerment.Instance.addAwards(parseAward(array.Value[1] as ErlArray,true));
            psList.AddRange(AllAwardViewManagerment.Instance.getAward().ToList());
            if (psList != null && psList.Count > 0)
            {
                UiManager.Instance.openDialogWindow<AllAwardViewWindow>((win) =>
                {
                    // Closing the dialog calls setNull on the award manager.
                    win.Initialize(psList.ToArray(), () =>
                    {
                        AllAwardViewManagerment.Instance.setNull();
                    });
                });
            }
            else
            {
                Log.debug("没有奖励");
            }
            // callback runs after the dialog is requested and does not wait for it to close.
            if (callback != null)
            {
                callback();
                callback = null;
            }
        }
        else
        {
            // A non-array reply is error text. It is shown, and callback is left in place.
            MessageWindow.ShowAlert(value.getValueString());
        }
    }

    private void readKick(ErlKVMessage message)
    {
        ErlType value = message.getValue("value") as ErlType;
        // Only "ok" runs cbKick. An error shows the text and keeps cbKick stored.
        if (value.getValueString() == "ok")
        {
            if (cbKick != null)
            {
                cbKick();
                cbKick = null;
            }
        }
        else
        {
            MessageWindow.ShowAlert(value.getValueString());
        }
    }

    /// <summary>
    /// Returns null for a null or empty array, otherwise one Award per element in the same order.
    /// </summary>
    public Award[] parseAward(ErlArray arr,bool isAddStorage)
    {
        if (arr == null || arr.Value.Length == 0)
        {
            return null;
        }
        Award[] awards = new Award[arr.Value.Length];
        ErlArray items;
        // The award details are parsed by the AwardService port from FPortManager.
        AwardService service = FPortManager.Instance.getFPort<AwardService>();
        for (int i = 0; i < awards.Length; i++)
        {
            // Each element is [type, details]. The type is stored as a string, and details is an
            // ErlArray filled in by service.parse.
            items = arr.Value[i] as ErlArray;
            awards[i] = new Award();
            awards[i].type = items.Value[0].getValueString();
            // isAddStorage is passed through so the service can tell display-only awards from
            // awards that also go to storage.
            service.parse(items.Value[1] as ErlArray, awards[i],isAddStorage);
        }
        return awards;
    }
}
