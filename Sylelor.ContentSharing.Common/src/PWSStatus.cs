/*
 * Lists server and relay-connection states, then aliases that share those values. For example,
 * LISTENING and Running both equal Started (2), so a switch can't list two aliases as separate
 * cases.
 */
namespace Sylelor.ContentSharing.Common
{
public enum PWSStatus { Stop, Starting, Started, 
						Connecting2RCS, Connected2RCS, ReConnect2RCS, ReConnecting2RCS,
						Shuttingdown, ReStartPWS, ServingContent , Waiting,CausedException,
						// The names the PWS library and the program use for the same states.
						UNKNOWN = Waiting, STOPPED = Stop, STARTING = Starting, LISTENING = Started, Running = Started,
						/// <summary>
						/// RCSRedirecting equals Connected2RCS (4), so reading the value can't tell
						/// redirecting from connected.
						/// </summary>
						CONNECTING = Connecting2RCS, ONLINE = Connected2RCS, RCSConnected = Connected2RCS, RCSRedirecting = Connected2RCS,
						OFFLINE = ReConnecting2RCS, RCSReconnecting = ReConnecting2RCS, RCSDisconnected = ReConnect2RCS, RCSRestart = ReConnect2RCS,
						RESTARTING = ReStartPWS, PWSReconnecting = ReStartPWS, ERROR_ENCOUNTERED = CausedException }
}
