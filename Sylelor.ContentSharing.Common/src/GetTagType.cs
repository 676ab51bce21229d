/*
 * Picks plain or hot tags for a language; the default zero names neither.
 */
namespace Sylelor.ContentSharing.Common
{
	public enum GetTagType
	{
		TagForLang = 1,
		HotTagForLang
	}
}
