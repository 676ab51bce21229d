/*
 * Names eleven actions, from sign-in through PWS and RCS launch to logout and status messages.
 */
namespace EvteNix.Global.Enums
{
    public enum ActionType
    {
        SignIn,
        LoadNetworkDevice,
        LaunchPWS,
        LaunchRCS,
        LoginZWS,
        AddContact,
        LogoutZWS,
        TurnOffSylelor,
        BindTree,
        ShowStatusMessage,
        ShowReconnectionMessage
    }
}
