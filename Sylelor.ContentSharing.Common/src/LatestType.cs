/*
 * Picks newest members or newest shares; the default zero names neither.
 */
namespace Sylelor.ContentSharing.Common
{
	public enum LatestType
	{
		LatestMember=1,
		LatestShare=2
	}
}
