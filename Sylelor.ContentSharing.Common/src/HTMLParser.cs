using System;
using System.Collections;
using System.Text;

namespace Sylelor.ContentSharing.Common
{
    /// <summary>
    /// Fills the personal web server's HTML page templates. The tag table maps each
    /// "&lt;&lt; VAR_Name &gt;&gt;" tag to the column of a listing record that fills it, or "-1"
    /// for a tag of the page as a whole.
    /// </summary>
    public class HTMLParser
    {
        private readonly Hashtable _tags;
        private string _userName = "";
        private string _userKey = "";
        private string _heading = "";
        private string _comments = "";
        private string _hashCode = "";

        public string Lang = "";
        public bool inRCSMode;
        public string DomainURL = "";
        public string CssStyleLink = "";
        public string deviceFriendlyName = "";
        public string NavigationURL = "";
        public int NavigationItemNumber = Templates.PRIVATE_PAGE_ITEM_NUMBER;
        public string NavigationNextHtml = "&gt;&gt;";
        public string NavigationBackHtml = "&lt;&lt;";
        public string InnerTemplateData = "";
        public string template = "";

        public HTMLParser(Hashtable tags)
        {
            _tags = tags ?? new Hashtable();
        }

        public string sylelorUserName
        {
            get { return _userName; }
            set { _userName = value ?? ""; }
        }

        /// <summary>
        /// Takes the template that the Replace calls fill.
        /// </summary>
        public void ParseTemplate(string templateData)
        {
            template = templateData ?? "";
        }

        /// <summary>
        /// The values of the page as a whole: the owner, the visitor's URL parameters, the listing
        /// header (its first field is the heading), the page comment and the shown hash.
        /// </summary>
        public void SetGlobaltemplateValues(string userName, string userKey, string metadata, string comments, string hashCode)
        {
            _userName = userName ?? "";
            _userKey = userKey ?? "";
            _comments = comments ?? "";
            _hashCode = hashCode ?? "";
            string[] meta = (metadata ?? "").Split(Library.MetaSplitCharacter.ToCharArray());
            _heading = meta[0];
        }

        /// <summary>
        /// One copy of the row template per record, each tag filled from its column.
        /// </summary>
        public string ReplaceListTemplateTags(string userKey, string[] records)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string record in records)
            {
                if (string.IsNullOrEmpty(record)) continue;
                sb.Append(FillRecord(template, userKey, record.Split(Library.ColumnSplitCharacter.ToCharArray())));
            }
            return sb.ToString();
        }

        public string ReplaceMainTemplateTags(string mainTemplate)
        {
            return FillGlobals(mainTemplate ?? "");
        }

        /// <summary>
        /// The one-page view: the template filled from the first record and the page values.
        /// </summary>
        public string ReplaceOnePageViewTemplateTags(string[] records)
        {
            string page = template;
            if (records != null && records.Length > 0 && !string.IsNullOrEmpty(records[0]))
            {
                page = FillRecord(page, _userKey, records[0].Split(Library.ColumnSplitCharacter.ToCharArray()));
            }
            return FillGlobals(page);
        }

        private string FillRecord(string row, string userKey, string[] columns)
        {
            string hash = columns.Length > 1 ? columns[1] : "";
            foreach (DictionaryEntry tag in _tags)
            {
                int column;
                if (int.TryParse(tag.Value.ToString(), out column) && column >= 0 && column < columns.Length)
                {
                    row = Replace(row, (string)tag.Key, columns[column] == "(null)" ? "" : columns[column]);
                }
            }
            row = Replace(row, "<< VAR_CallBackUrl >>", "GETF?" + userKey + "&" + hash);
            row = Replace(row, "<< VAR_DownloadUrl >>", "GETD?" + userKey + "&" + hash);
            row = Replace(row, "<< VAR_Thumbnail >>", "GETTHUMB?" + userKey + "&" + hash);
            return row;
        }

        private string FillGlobals(string page)
        {
            page = Replace(page, "<< VAR_ListData >>", InnerTemplateData);
            page = Replace(page, "<< VAR_Heading >>", _heading);
            page = Replace(page, "<< VAR_BreadCrumb >>", _heading);
            page = Replace(page, "<< VAR_MainComments >>", _comments);
            page = Replace(page, "<< VAR_SylelorUserID >>", _userName);
            page = Replace(page, "<< VAR_DeviceFriendlyName >>", deviceFriendlyName);
            page = Replace(page, "<< VAR_DomainURL >>", DomainURL);
            page = Replace(page, "<< VAR_cssClass >>", CssStyleLink);
            page = Replace(page, "<< VAR_CopyURL >>", "GETF?" + _userKey + "&" + _hashCode);
            page = Replace(page, "<< VAR_Navigation >>", string.IsNullOrEmpty(NavigationURL) ? "" :
                "<a href=\"" + NavigationURL + "\">" + NavigationBackHtml + "</a> <a href=\"" + NavigationURL + "\">" + NavigationNextHtml + "</a>");
            return page;
        }

        private static string Replace(string text, string tag, string value)
        {
            int i;
            while ((i = text.IndexOf(tag, StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                text = text.Substring(0, i) + (value ?? "") + text.Substring(i + tag.Length);
            }
            return text;
        }
    }
}
