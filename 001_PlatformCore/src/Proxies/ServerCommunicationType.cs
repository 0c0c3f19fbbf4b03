/*
 * Lists server transport choices with fixed values 0 to 5, so the numbers keep their meaning.
 */
namespace Platform.Core.Proxies
{
    public enum ServerCommunicationType
    {
        WebService = 0,
        WCFService = 1,
        RemotingService = 2,
        LocalMachine = 3,
        NamedPipes = 4,
        DirectConnect = 5
    }
}
