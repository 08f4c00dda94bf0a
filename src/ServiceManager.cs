/// <summary>
/// The services by command: "award" is the AwardService port, the same one FPortManager gives.
/// </summary>
public class ServiceManager
{
    public static ServiceManager Instance
    {
        get { return SingleManager.Instance.getInstance<ServiceManager>(); }
    }

    public BaseFPort getServiceByCmd(string cmd)
    {
        return FPortManager.Instance.getFPort(char.ToUpperInvariant(cmd[0]) + cmd.Substring(1) + "Service");
    }
}
