using System.Collections.Generic;

/// <summary>
/// The unison skills the player has learned: the reply's value [{location, skill sid, exp}, ...]
/// goes to UnisonSkillManager, then the callback runs.
/// </summary>
public class UnisonSkillFPort : BaseFPort
{
    private CallBack callback;

    public void getInfo(CallBack callback)
    {
        this.callback = callback;
        access(new ErlKVMessage("/yxzh/unison_skill_port/get_info"));
    }

    public override void read(ErlKVMessage message)
    {
        CheckValue(message, array =>
        {
            List<ArcheSkillInfo> infos = new List<ArcheSkillInfo>();
            foreach (ErlType entry in array.Value)
            {
                infos.Add(UnisonSkillManager.Instance.ParseMessage(entry as ErlArray));
            }
            UnisonSkillManager.Instance.LoadUnisonSkillInfos(infos);
            if (callback != null)
            {
                callback();
            }
        });
    }
}
