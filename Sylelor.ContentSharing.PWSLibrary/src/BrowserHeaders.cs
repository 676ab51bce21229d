/*
 * String constants for building HTTP responses: a protocol version, a Content-Length header prefix
 * and two MIME types.
 */
namespace Sylelor.ContentSharing.PWSLibrary
{
    public class BrowserHeaders
    {
        public const string contentLengthHeader = "Content-Length: ";
        public const string httpVersion = "HTTP/1.1";
        public const string defaultmimeHeader = "text/html";
        public const string imageMimeHeader = "image/gif";
    }
}
