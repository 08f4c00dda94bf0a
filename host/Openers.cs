using System;
using System.Collections.Generic;

/// <summary>
/// Windows that nothing in the game opens, or that need arguments: how the host opens each, built
/// from the game's own managers.
/// </summary>
public static class Openers
{
    public static readonly Dictionary<string, Action<string[]>> table = new Dictionary<string, Action<string[]>>
    {
        // open MissionJoinWindow <mission sid> [default level]: entry to a mission that can be entered (showType 2)
        { "MissionJoinWindow", args => UiManager.Instance.openWindow<MissionJoinWindow>(win =>
            win.Initialize(new Mission(int.Parse(args[0])), 2, args.Length > 1 ? int.Parse(args[1]) : 1)) },
        // <petUid>: the pet as the server describes it; closing prints the close callback.
        { "PetShowWindow", args => FPortManager.Instance.getFPort<PetInfoFPort>().getPetInfo(args[0], msg =>
            UiManager.Instance.openWindow<PetShowWindow>(win => win.init(msg, () => Console.WriteLine("closeCallback received")))) },
        // <petUid> <talent slot>: a dialog over the pet windows, which stay shown.
        { "PetSkillAdvanceWindow", args =>
            {
                Pet pet = StorageManagerment.Instance.getPet(args[0]);
                int slot = int.Parse(args[1]);
                UiManager.Instance.openDialogWindow<PetSkillAdvanceWindow>(win => win.setOldSkill(slot, pet, pet.getTalentSkills()[slot]));
            } },
        { "PetAttrWindow", args => UiManager.Instance.openWindow<PetAttrWindow>(win => win.init(StorageManagerment.Instance.getPet(args[0]))) },
        { "PetSkillWindow", args => UiManager.Instance.openWindow<PetSkillWindow>(win => win.init(StorageManagerment.Instance.getPet(args[0]))) },
        // <equipUid>: one of the player's equips (login key equips) on the enchant tab.
        { "IntensifyEquipWindow", args => UiManager.Instance.openWindow<IntensifyEquipWindow>(win => win.init(StorageManagerment.Instance.getEquip(args[0]))) },
        // OnlineAward: the main screen's gift button, after the info, with the current gift; the main
        // screen is not in this client, so the button stands in a bare window.
        { "OnlineAwardButton", args => OnlineAwardManager.Instance.getInfo(() =>
            {
                OnlineAward gift = OnlineAwardManager.Instance.getCurOnlineAward();
                if (gift == null)
                {
                    Console.WriteLine("no online gift");
                    return;
                }
                UiManager.Instance.openWindow<WindowBase>(win => NGUITools.AddChild(win.gameObject,
                    UnityEngine.Resources.Load("UI/OnlineAwardButton") as UnityEngine.GameObject).GetComponent<OnlineAwardButton>().init(win, gift));
            }) },
        { "OnlineAwardWindow", args => OnlineAwardManager.Instance.getInfo(() =>
            UiManager.Instance.openWindow<OnlineAwardWindow>(win => win.init(win.parentGo))) },
        // field=value ... of a Chat (e.g. channelType=3 name=Li "content=[url=prop|71001]Look[/url]"):
        // a chat line, in a bare window that stands in for the missing chat window.
        { "MessageCotent", args =>
            {
                Chat chat = new Chat();
                foreach (string arg in args)
                {
                    string[] kv = arg.Split(new[] { '=' }, 2);
                    var field = typeof(Chat).GetField(kv[0]);
                    field.SetValue(chat, Convert.ChangeType(kv[1], field.FieldType));
                }
                UiManager.Instance.openWindow<WindowBase>(win => NGUITools.AddChild(win.gameObject,
                    UnityEngine.Resources.Load("UI/MessageCotent") as UnityEngine.GameObject).GetComponent<MessageCotent>().showChat(chat));
            } },
        // Camp: the legion hall's donate list, in a bare window that stands in for the missing legion hall window.
        { "CampLegionHallContent", args => UiManager.Instance.openWindow<WindowBase>(win => NGUITools.AddChild(win.gameObject,
            UnityEngine.Resources.Load("UI/CampLegionHallContent") as UnityEngine.GameObject)) },
        // CardIntimacy, <card sid>: after the affinity info, that card's affinity; closing prints the close callback.
        { "CardIntimacyInhertWindow", args => intimacy(args, ci =>
            UiManager.Instance.openWindow<CardIntimacyInhertWindow>(win => win.initWindow(ci, () => Console.WriteLine("closeCallback received")))) },
        { "CardIntimacySkillViewWindow", args => intimacy(args, ci =>
            UiManager.Instance.openWindow<CardIntimacySkillViewWindow>(win => win.initWindow(ci, CardIntimacyConfigManager.Instance.getSample(ci.sid)))) },
        // [group]: a group's bracket, 5 the finals; by default the player's preliminary group.
        { "DreamlandWindow", args => UiManager.Instance.openWindow<DreamlandWindow>(win =>
            win.init(args.Length > 0 ? int.Parse(args[0]) : DreamlandManager.Instance.getMassInfo().yuXuanGroup)) },
        // SwordConvention: the exchange shop with a close callback, which the entry page does not give.
        { "SwordConventionShopWindow", args => UiManager.Instance.openWindow<SwordConventionShopWindow>(win =>
            win.Init(() => Console.WriteLine("onFinishWindow received"))) },
        // FormationSoul: the reset window empty, or for one of the player's spirits (as from its detail);
        // the detail for a spirit uid, or for another player's spirit as a term {uid,sid,level,evo,state,bonds,[attrs]}.
        { "FormationSoulReturnWindow", args => UiManager.Instance.openWindow<FormationSoulReturnWindow>(win => win.initWindow(
            args.Length > 0 ? StorageManagerment.Instance.getFormationSoulByUid(args[0]) : null,
            args.Length > 0 ? FormationSoulReturnWindow.ComeFrom.Detail : FormationSoulReturnWindow.ComeFrom.Normal)) },
        { "FormationSoulShowWindow", args => UiManager.Instance.openWindow<FormationSoulShowWindow>(win => win.initWindow(args[0].StartsWith("{")
            ? new FormationSoul(GameServer.Parse(args[0]) as ErlArray) : StorageManagerment.Instance.getFormationSoulByUid(args[0]))) },
        // TeamFB, <mission sid>: the team dungeon's lobby, for that mission.
        { "TeamFBTeamWindow", args =>
            {
                TeamFBConfigManager.Instance.currentMission = TeamFBConfigManager.Instance.getMissionBySid(int.Parse(args[0]));
                UiManager.Instance.openWindow<TeamFBTeamWindow>();
            } },
    };

    static void intimacy(string[] args, Action<CardIntimacy> open)
    {
        FPortManager.Instance.getFPort<CardIntimacyGetInfoFPort>().getInfo(() =>
        {
            CardIntimacy ci = CardIntimacyManager.Instance.getCardintimacyBySid(int.Parse(args[0]));
            if (ci == null) Console.WriteLine("no affinity for " + args[0]);
            else open(ci);
        });
    }
}
