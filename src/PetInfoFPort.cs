/// <summary>
/// Asks for a pet as the server describes it; a reply whose value is no term gives a null message.
/// </summary>
public class PetInfoFPort : BaseFPort
{
    private CallBack<ServerPetMsg> callback;

    public void getPetInfo(string petUid, CallBack<ServerPetMsg> callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/pet_port/get_pet_info");
        message.addValue("uid", new ErlString(petUid));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        ErlArray value = message.getValue("value") as ErlArray;
        callback(value == null ? null : new ServerPetMsg(value));
    }
}
