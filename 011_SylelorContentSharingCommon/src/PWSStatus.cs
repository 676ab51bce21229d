namespace Sylelor.ContentSharing.Common
{
/// <summary>
/// Stop is zero, so a default status reads as Stop; appending keeps the existing values.
/// </summary>
public enum PWSStatus { Stop, Starting, Started, 
						Connecting2RCS, Connected2RCS, ReConnect2RCS, ReConnecting2RCS,
						Shuttingdown, ReStartPWS, ServingContent , Waiting,CausedException }
}
