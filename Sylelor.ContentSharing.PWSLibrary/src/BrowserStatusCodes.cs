/*
 * HTTP status-line fragments; the leading space lets each follow the version string directly.
 */
namespace Sylelor.ContentSharing.PWSLibrary
{
    public class BrowserStatusCodes
    {
        public const string Ok200 = " 200 OK";
        public const string NotFound404 = " 404 Not Found";
    }
}
