/*
 * A class that has nothing beyond an empty parameterless constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;

namespace Sylelor.ContentSharing.Common.Resource
{
    public class ResourceData
    {
        public ResourceData()
        {
        }
    }
}
