/*
 * Exposes the central web service's SOAP operations as typed methods, grouped by sign-in and
 * device, contacts, relays, messages, shares, server groups, and profile and templates. Each
 * public method hands its own name and its arguments, in parameter order, to Call, which passes
 * them to SoapHttpClientProtocol.Invoke. Invoke finds that method's SOAP attributes by the name,
 * sends the bound headers and returns the response values with the return value first. Callers set
 * SecurityHeaderValue before a call and read CustomHeaderValue after it.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Sylelor.ContentSharing.Common;

namespace Sylelor.ContentSharing.ZWSAPI.SylelorWS
{
    /// <summary>
    /// SOAP client of the central web service. Every call carries the SecurityHeader (the user,
    /// the SHA-1 of the password and the device); the service answers with a CustomHeader that
    /// holds its current time. The account, contact, statistics and version records are the
    /// Common types of the same names.
    /// </summary>
    [WebServiceBinding(Name = "ZWServiceSoap", Namespace = ZWService.Ns)]
    public class ZWService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Each operation's SOAP action is this namespace followed by the operation name, and it
        /// also serves as request and response namespace.
        /// </summary>
        public const string Ns = "http://tempuri.org/";

        /// <summary>
        /// Sent as an input header on every call; all calls on one instance share it, so changing
        /// it affects the next call of any method.
        /// </summary>
        public SecurityHeader SecurityHeaderValue;
        /// <summary>
        /// Filled from the response header of each call, so after a call it holds the value that
        /// call returned.
        /// </summary>
        public CustomHeader CustomHeaderValue = new CustomHeader();
        /// <summary>
        /// Bound only to InviteImportedContacts, so it must be set before that call and is not sent
        /// by the others.
        /// </summary>
        public ImportedContactEmailList ImportedContactEmailListValue;

        public ZWService()
        {
            Url = "http://www.service.example/webservice/ZWService.asmx";
        }

        /// <summary>
        /// The method string must equal the calling public method's name, since Invoke looks up
        /// that method's SOAP metadata by it; args must follow its parameter order.
        /// </summary>
        object[] Call(string method, params object[] args)
        {
            return Invoke(method, args);
        }

        #region Sign-in and device

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "AuthenticateUserTest", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public LoginResult AuthenticateUserTest()
        {
            // No arguments are sent; the only identity this call carries is the SecurityHeader.
            return (LoginResult)Call("AuthenticateUserTest")[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "CheckDeviceCanLogin_r", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public int CheckDeviceCanLogin_r(int userID, int deviceID, string pcKey)
        {
            // The int result is passed through as the service returns it; its codes carry no
            // meaning in this class.
            return (int)Call("CheckDeviceCanLogin_r", userID, deviceID, pcKey)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "UpdateDeviceName_r", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public int UpdateDeviceName_r(int userID, int deviceID, string deviceName, string publicIP, string pwsIP, string version, string pcKey)
        {
            // The seven arguments go out in this order, which must match the parameter order that
            // Invoke serializes.
            return (int)Call("UpdateDeviceName_r", userID, deviceID, deviceName, publicIP, pwsIP, version, pcKey)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "LogOut", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool LogOut(int userID, int deviceID, long pageView, long download)
        {
            // The two counts go out as longs after the user and device IDs.
            return (bool)Call("LogOut", userID, deviceID, pageView, download)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "KeepAliveUserSessionEx", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeepAliveModel KeepAliveUserSessionEx(KeepAliveInfo info)
        {
            return (KeepAliveModel)Call("KeepAliveUserSessionEx", info)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GetStatDate", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public StatData GetStatDate()
        {
            return (StatData)Call("GetStatDate")[0];
        }

        #endregion

        #region Contacts

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GetContacts", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public UserContact[] GetContacts(int userID)
        {
            // The first response value is cast to a contact array.
            return (UserContact[])Call("GetContacts", userID)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "AddContact", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public UserContact[] AddContact(int userID, short contactType, string contactName)
        {
            // Returns a contact array, not a success flag.
            return (UserContact[])Call("AddContact", userID, contactType, contactName)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "UpdateContact", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public int UpdateContact(int userID, int contactClientID, ContactStatus status, string nickName)
        {
            // The XmlSerializer writes ContactStatus by member name, so the names must match the
            // service's enumeration.
            return (int)Call("UpdateContact", userID, contactClientID, status, nickName)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("ImportedContactEmailListValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "InviteImportedContacts", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void InviteImportedContacts()
        {
            // A void operation: Invoke's result is discarded, and only a SOAP fault or transport
            // error, thrown as an exception, signals failure.
            Call("InviteImportedContacts");
        }

        #endregion

        #region Relays

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GetRCSs", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string[] GetRCSs()
        {
            return (string[])Call("GetRCSs")[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GetRCSIPList", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public object[] GetRCSIPList(string userId, string languageId, string pwsIpAddress)
        {
            // Returned as object[]; each element's type comes from how the response types it, so
            // callers must check before casting.
            return (object[])Call("GetRCSIPList", userId, languageId, pwsIpAddress)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GetRCSIP", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetRCSIP(string oldRCSIP)
        {
            // Takes the relay address now in use as its only argument.
            return (string)Call("GetRCSIP", oldRCSIP)[0];
        }

        #endregion

        #region Messages

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GetMessage", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public MessageModel[] GetMessage(int userID, DateTime since, string lang)
        {
            // since is serialized as an XML dateTime and sent with userID and lang in that order.
            return (MessageModel[])Call("GetMessage", userID, since, lang)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "Message_New", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool Message_New(MessageModel msg)
        {
            return (bool)Call("Message_New", msg)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "SendEmailNotificationLangPassword", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool SendEmailNotificationLangPassword(string userName, string toEmail, string fromEmail, string urls, string personalMessage, string fileNames, string titles, string descriptions, string lang, string password)
        {
            // Ten strings go out in this order; the password travels in the message body, apart
            // from the SecurityHeader.
            return (bool)Call("SendEmailNotificationLangPassword", userName, toEmail, fromEmail, urls, personalMessage, fileNames, titles, descriptions, lang, password)[0];
        }

        #endregion

        #region Shares

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "SaveUserItems", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool SaveUserItems(string hashCode, string title, int isDir, string description, string fileName)
        {
            // isDir is sent as an int, not a bool, with the share's hash code, title, description
            // and file name.
            return (bool)Call("SaveUserItems", hashCode, title, isDir, description, fileName)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "DeleteUserItems", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool DeleteUserItems(string hashCode)
        {
            // The share is named by its hash code alone.
            return (bool)Call("DeleteUserItems", hashCode)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "UpdateAllShareInfo", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool UpdateAllShareInfo(UserPCShareinfo info)
        {
            // This call and the three GroupShare calls below each send one UserPCShareinfo record
            // and return only a bool.
            return (bool)Call("UpdateAllShareInfo", info)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GroupShare_New", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool GroupShare_New(UserPCShareinfo info)
        {
            return (bool)Call("GroupShare_New", info)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GroupShare_Modify", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool GroupShare_Modify(UserPCShareinfo info)
        {
            return (bool)Call("GroupShare_Modify", info)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GroupShare_Delete", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool GroupShare_Delete(UserPCShareinfo info)
        {
            return (bool)Call("GroupShare_Delete", info)[0];
        }

        #endregion

        #region Server groups

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "Group_List", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public GroupModel[] Group_List(int listType, int userID, string lang)
        {
            // listType is sent as a plain int; its values carry no meaning in this class.
            return (GroupModel[])Call("Group_List", listType, userID, lang)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GetJoinedGroup", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public GroupMember[] GetJoinedGroup(int userID)
        {
            // Returns membership records, a different type from the GroupModel array that
            // Group_List returns.
            return (GroupMember[])Call("GetJoinedGroup", userID)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "Group_Join", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool Group_Join(int userID, int groupID)
        {
            // Join and Quit send the same pair of IDs and differ only in the operation name.
            return (bool)Call("Group_Join", userID, groupID)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "Group_Quit", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool Group_Quit(int userID, int groupID)
        {
            return (bool)Call("Group_Quit", userID, groupID)[0];
        }

        #endregion

        #region Profile and web templates

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GetUserDisplayName", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetUserDisplayName()
        {
            // No user ID is sent; the only identity this call carries is the SecurityHeader, as
            // for the other profile calls without one.
            return (string)Call("GetUserDisplayName")[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "SetUserDisplayName", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool SetUserDisplayName(string displayName)
        {
            return (bool)Call("SetUserDisplayName", displayName)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GetUserOfflineMessage", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetUserOfflineMessage()
        {
            return (string)Call("GetUserOfflineMessage")[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "SetUserOfflineMessage", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool SetUserOfflineMessage(string message)
        {
            return (bool)Call("SetUserOfflineMessage", message)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GetWebTemplates", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public WebTemplateNode[] GetWebTemplates(int userID, string lang)
        {
            // Fetches template nodes by user and language; the two calls below take a template
            // node name as their first argument.
            return (WebTemplateNode[])Call("GetWebTemplates", userID, lang)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "GetWebTemplatePageDetails", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public WebTemplatePageOption[] GetWebTemplatePageDetails(string templateNodeName, string pageName, string lang)
        {
            return (WebTemplatePageOption[])Call("GetWebTemplatePageDetails", templateNodeName, pageName, lang)[0];
        }

        [SoapHeader("SecurityHeaderValue"), SoapHeader("CustomHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "SetUserWebTemplate", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool SetUserWebTemplate(string templateNodeName, string cssKey)
        {
            // The node name and cssKey go out together in one call, which returns only a bool.
            return (bool)Call("SetUserWebTemplate", templateNodeName, cssKey)[0];
        }

        #endregion
    }
}
