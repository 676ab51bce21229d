/*
 * Declares the delegate signatures used to pass work and notifications between the application's
 * parts: tree and node building, link creation, sign-in and sign-out, PWS and RCS status, GUI
 * updates and share-list edits. It also declares an empty event-args type. All delegates except
 * Handler_CreateZaprLink and Handler_ImportContact return void. Only Handler_ImportContact and the
 * three share-list delegates are public.
 */
using DalveNia;
using EvteNix.Classes;
using EvteNix.Classes.Download;
using EvteNix.Global.Enums;
using EvteNix.XMLSchema;
using Sylelor.ContentSharing.Common;
using Ralvobex.ContentSharing.XmlDB;

namespace EvteNix.Global.Delegates
{
    internal delegate void Handler_BindTree();
    /// <summary>
    /// parentZgNode is typed object, so callers pass the parent without a compile-time type check.
    /// </summary>
    internal delegate void Handler_CreateNode(string identifier, string displayName, DalveNia.Enums.NodeType nodeType, bool isOnline, bool isRegistered, int secureLevel, object parentZgNode);
    internal delegate void Handler_CreateLink(string[] files, ZgNode targetNode);
    /// <summary>
    /// Extends Handler_CreateLink with a drag-and-drop flag and a group id.
    /// </summary>
    internal delegate void Handler_CreateLink_Ex(bool isDragDrop,int groupID,string[] files, ZgNode targetNode);     
    internal delegate void Handler_ErrorMessage(int errorCode, string[] errorReplace);
    /// <summary>
    /// InfoContacts binds this and Handler_SylelorDie to RequestGenerator.SendSms and runs them
    /// with BeginInvoke, so SendSms must stay parameterless and void.
    /// </summary>
    internal delegate void Handler_SylelorPing();
    internal delegate void Handler_SylelorDie();
    /// <summary>
    /// Returns the link object created for a file, given the user info and an edit flag.
    /// </summary>
    internal delegate ObjectCreator.LinkCreateOject Handler_CreateZaprLink(string filename, UserInstanceInfo userInfo, bool isForEdit);

    public delegate int Handler_ImportContact(string contactName);
    internal delegate void Handler_AddLinkToListView(ObjectCreator.LinkCreateOject LinkInfo);

    internal delegate void Handler_SignIn();
    internal delegate void Handler_SignOut();
    internal delegate void Handler_StatusBarMessage(string Message);
    internal delegate void Handler_ShutdownZapr();
    internal delegate void NetworkHandler();
    internal delegate void Handler_LaunchPWS();
    /// <summary>
    /// Receives the failure code as a string plus a separate numeric socket code.
    /// </summary>
    internal delegate void Handler_PWSStartupFailed(string errorCode, int socketCode);
    internal delegate void Handler_PWSStartupCompleted(string PWSIPAddress);
    internal delegate void Handler_RegisterDeviceForm(int deviceID);
    /// <summary>
    /// Takes the Sylelor.ContentSharing.Common PWSStatus, while Handler_PWSRestart_Main takes the
    /// Global.Enums one; both are written out in full to keep them apart.
    /// </summary>
    internal delegate void Handler_RCSConnectionStatus(Sylelor.ContentSharing.Common.PWSStatus PWSStatus);
    internal delegate void Handler_LogoutZWS();
    internal delegate void Handler_PWSPingReceived(string sylelorResponse);
    internal delegate void Handler_PWSDiePingReceived(string paramReceived);
    internal delegate void Handler_PWSRestart_Main(EvteNix.Global.Enums.PWSStatus pWSStatus);
    
    internal delegate void Handler_InternetConnection(bool status);
    internal delegate void Handler_InternetReconnect();

    /// <summary>
    /// Follows the sender-plus-arguments event shape, with UpdateGUIArgs as its argument type.
    /// </summary>
    internal delegate void Handler_UpdateGUI(object sender, UpdateGUIArgs e);
    internal delegate void Handler_MergeContacts();
    internal delegate void Handler_DragNode(ZgNode sourceNode, ZgNode targetNode, bool isCopy);
    internal delegate void Handler_UpdateContacts(string contactEmail, string contactName);
    internal delegate void Handler_Updating(bool isDownloadFinished);
    
    internal delegate void Handler_CahngePanel();
    internal delegate void Handler_PerformaceProcessBar();
    internal delegate void Handler_PWSRequestPingFailed(string param);

    internal delegate void Handler_FinaliseSylelorForm();

    /// <summary>
    /// bFireEvent travels with the new item; the edit and delete delegates take only the item.
    /// </summary>
    public delegate void Handler_ShareListView_New(ShareItemInfo info,bool bFireEvent);
    public delegate void Handler_ShareListView_Del(ShareItemInfo info);
    public delegate void Handler_ShareListView_Edit(ShareItemInfo info);
    /// <summary>
    /// The arguments of Handler_UpdateGUI; it carries nothing beyond EventArgs.
    /// </summary>
    internal class UpdateGUIArgs : System.EventArgs { }
}
