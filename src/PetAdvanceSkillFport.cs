/// <summary>
/// Advances a pet's talent skill. "ok" runs the callback; another text is shown as an alert.
/// </summary>
public class PetAdvanceSkillFport : BaseFPort
{
    private CallBack callback;

    public void advanceSkill(string petUid, int skillSid, CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/pet_port/advance_skill");
        message.addValue("uid", new ErlString(petUid));
        message.addValue("sid", new ErlInt(skillSid));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        string value = (message.getValue("value") as ErlType).getValueString();
        if (value == "ok")
        {
            callback();
        }
        else
        {
            MessageWindow.ShowAlert(value);
            MaskWindow.UnlockUI();
        }
    }
}
