/*
 * Declares the SOAP headers and XML-serialized data shapes sent to and from the web service whose
 * XML namespace is the constant ZWService.Ns. Every type only holds public fields, and
 * XmlSerializer maps each field to an element of the same name. A field's name, type and spelling
 * therefore form the wire contract, and renaming one changes which element it is read from and
 * written to. The three SoapHeader subclasses travel in the SOAP Header element. The other types
 * are call or answer bodies, nested through fields such as KeepAliveInfo.HashInfo and
 * UserPCShareinfo.ShareInfos.
 */
using System;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Sylelor.ContentSharing.ZWSAPI.SylelorWS
{
    /// <summary>Who calls: the user, the SHA-1 of the password, the device and its address.</summary>
    [XmlType(Namespace = ZWService.Ns), XmlRoot(Namespace = ZWService.Ns)]
    public class SecurityHeader : SoapHeader
    {
        /// <summary>
        /// XmlSerializer leaves out a string field that is still null rather than sending it empty.
        /// </summary>
        public string UserName;
        public string Password;
        /// <summary>
        /// Value-type fields are always written, so a DeviceID that was never set goes out as 0.
        /// </summary>
        public int DeviceID;
        public string PwsIPAddress;
        public string CurrentZaprVersion;
        public string LanguageId;
    }

    /// <summary>The service's answer header: its current time in ticks.</summary>
    [XmlType(Namespace = ZWService.Ns), XmlRoot(Namespace = ZWService.Ns)]
    public class CustomHeader : SoapHeader
    {
        /// <summary>
        /// This is a long because DateTime ticks count 100-nanosecond units from year 1 and far
        /// exceed the int range.
        /// </summary>
        public long serverCurrentTime;
    }

    /// <summary>The addresses imported from an address book, to be invited.</summary>
    [XmlType(Namespace = ZWService.Ns), XmlRoot(Namespace = ZWService.Ns)]
    public class ImportedContactEmailList : SoapHeader
    {
        public string username;
        public string userEmail;
        /// <summary>
        /// Because the array is typed object[], each entry is written with an xsi:type attribute.
        /// XmlSerializer handles primitive entries such as strings but throws on a class it was not
        /// told about.
        /// </summary>
        public object[] emailList;
        public string languageid;
    }

    /// <summary>
    /// Holds the counters for one share, identified by GroupID and Hash together; a list of these
    /// rides in KeepAliveInfo.HashInfo.
    /// </summary>
    [XmlType(Namespace = ZWService.Ns)]
    public class HashStatInfo
    {
        public int GroupID;
        public string Hash;
        public long PageView;
        public long Download;
    }

    [XmlType(Namespace = ZWService.Ns)]
    public class KeepAliveInfo
    {
        public int UserID;
        public int DeviceID;
        public string PCKey;
        public long PageView;
        public long Download;
        public string Lang;
        /// <summary>
        /// A null array leaves the element out, while an empty array writes an empty HashInfo
        /// element.
        /// </summary>
        public HashStatInfo[] HashInfo;
        public DateTime Start;
    }

    [XmlType(Namespace = ZWService.Ns)]
    public class KeepAliveModel
    {
        public bool IsAlive;
        public int MsgCount;
    }

    [XmlType(Namespace = ZWService.Ns)]
    public class MessageModel
    {
        public int MsgID;
        public int SenderID;
        public int MsgType;
        public int MsgSubType;
        public string MsgLang;
        public string MsgShortTitle;
        public string MsgFullTitle;
        public string MsgContent;
        public string MsgParam;
        public string MsgBehavior;
        public DateTime CreateDateTime;
        public DateTime ExpireDateTime;
    }

    /// <summary>The security codes of a share as the service stores them.</summary>
    public enum ShareItemSecurity_0020
    {
        /// <summary>
        /// The members carry explicit numbers because Shareinfo.Security is a plain int. A stored 1
        /// matches no member, yet casting it still gives a value whose ToString is "1".
        /// </summary>
        NoBlock = 0,
        Block2 = 2
    }

    [XmlType(Namespace = ZWService.Ns)]
    public class Shareinfo
    {
        public int GroupID;
        public string Hash;
        public bool IsDir;
        public string Title;
        public string Description;
        public int Security;
        public string Tag;
        /// <summary>
        /// The element name comes from the field name exactly as spelled here, so the spelling must
        /// match what the service sends.
        /// </summary>
        public string FileNmae;
        public long FileSize;
        public DateTime FileDateTime;
        public DateTime CreateTime;
        public DateTime LastModify;
        public long PageView;
        public long DownLoad;
    }

    [XmlType(Namespace = ZWService.Ns)]
    public class UserPCShareinfo
    {
        public int UserID;
        public int DeviceID;
        public string UserPCKey;
        public DateTime UpdateTime;
        /// <summary>
        /// Each share of this user and device is listed in one array, and a null array writes no
        /// ShareInfos element at all.
        /// </summary>
        public Shareinfo[] ShareInfos;
    }

    /// <summary>A server group offered for joining.</summary>
    [XmlType(Namespace = ZWService.Ns)]
    public class GroupModel
    {
        public int GroupID;
        public string GroupName;
        public string GroupDesc;
    }

    /// <summary>A server group that the user has joined, with the user's figures in it.</summary>
    [XmlType(Namespace = ZWService.Ns)]
    public class GroupMember
    {
        public int GroupID;
        public string GroupLang;
        public string GroupName;
        public string GroupDesc;
        public DateTime JoinDateTime;
        public string GroupIcon;
        public string GroupIconSet;
        public int MemberCount;
        public long MemberPageView;
        public long MemberDownLoad;
        public int ShareCount;
        public long PageView;
        public long Download;
    }

    [XmlType(Namespace = ZWService.Ns)]
    public class CssStyle
    {
        public string StyleKey;
        public string StyleName;
        public string HrefLink;
    }

    [XmlType(Namespace = ZWService.Ns)]
    public class WebTemplateStyleLink
    {
        public string StyleLinkId;
        public CssStyle DefaultStyle;
        public CssStyle[] Styles;
    }

    [XmlType(Namespace = ZWService.Ns)]
    public class WebTemplatePage
    {
        public string name;
        public string displayName;
    }

    [XmlType(Namespace = ZWService.Ns)]
    public class WebTemplateNode
    {
        public int templateNodeId;
        public string templateNodeName;
        public string templateLanguageNodeName;
        public bool IsSelect;
        public WebTemplateStyleLink webTemplateStyleLink;
        public WebTemplatePage[] pages;
    }

    /// <summary>
    /// Without XmlEnum attributes, XmlSerializer writes each member by name; ShowHide goes out as
    /// "ShowHide". Renaming a member changes the wire value, while reordering the members does not.
    /// </summary>
    public enum PageOptionType
    {
        Text,
        MultiText,
        Image,
        File,
        ShowHide
    }

    [XmlType(Namespace = ZWService.Ns)]
    public class WebTemplatePageOption
    {
        public string keyword;
        public string name;
        public string displayName;
        public string htmlValue;
        public int orderNo;
        public PageOptionType optionType;
    }
}
