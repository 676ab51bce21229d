using MelroRen.General;
using System.Diagnostics;
using Ralvobex.ContentSharing.Localization;


namespace MelroRen.RalvobexButtons
{
    partial class ZpImageButton
    {
        private System.ComponentModel.IContainer components = null;
        private States _State = States.Clod;
        RalvobexImageList _Images = null;
      
        protected override void Dispose(bool disposing)
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
               
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
         
        }

        #region Images
        internal void Local_GetLoginImageList()
        {
            RalvobexImageList._LoginImageList.AddImage(local.getImage("Button_Login_Cold"));
            RalvobexImageList._LoginImageList.AddImage(local.getImage("Button_Login_Hover")); 
            RalvobexImageList._LoginImageList.AddImage(local.getImage("Button_Login_Down")); 
            RalvobexImageList._LoginImageList.AddImage(local.getImage("Button_Login_Disable")); 
        }
        public RalvobexImageList GetLoginImageList()
        {
            if (RalvobexImageList._LoginImageList == null)
            {

                
                RalvobexImageList._LoginImageList = new RalvobexImageList();

                if (Process.GetCurrentProcess().ProcessName != "devenv"){
                    Local_GetLoginImageList();
                }
                else {
                    RalvobexImageList._LoginImageList.AddImage(Images_A.a_login_cold);
                    RalvobexImageList._LoginImageList.AddImage(Images_A.a_login_hot);
                    RalvobexImageList._LoginImageList.AddImage(Images_A.a_login_dp);
                    RalvobexImageList._LoginImageList.AddImage(Images_A.a_login_dis);
                }
            }
            return RalvobexImageList._LoginImageList;
        }


        internal void Local_GetCancelButtonImageList()
        {
            RalvobexImageList._CancelImageList.AddImage(local.getImage("Button_Cancel_Cold"));
            RalvobexImageList._CancelImageList.AddImage(local.getImage("Button_Cancel_Hover"));
            RalvobexImageList._CancelImageList.AddImage(local.getImage("Button_Cancel_Down"));
            RalvobexImageList._CancelImageList.AddImage(local.getImage("Button_Cancel_Disable"));
        }
        public RalvobexImageList GetCancelButtonImageList()
        {
            if (RalvobexImageList._CancelImageList == null)
            {
                RalvobexImageList._CancelImageList = new RalvobexImageList();
                if (Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    Local_GetCancelButtonImageList();
                }
                else {
                    RalvobexImageList._CancelImageList.AddImage(Images_A.a_cancel_cold);
                    RalvobexImageList._CancelImageList.AddImage(Images_A.a_cancel_hot);
                    RalvobexImageList._CancelImageList.AddImage(Images_A.a_cancel_dp);
                    RalvobexImageList._CancelImageList.AddImage(Images_A.a_cancel_dis);
                }
            }
            return RalvobexImageList._CancelImageList;
        }

        internal void Local_GetAddContactImageList()
        {
            RalvobexImageList._AddContactImageList.AddImage(local.getImage("Button_Add_Cold"));
            RalvobexImageList._AddContactImageList.AddImage(local.getImage("Button_Add_Hover"));
            RalvobexImageList._AddContactImageList.AddImage(local.getImage("Button_Add_Down"));
            RalvobexImageList._AddContactImageList.AddImage(local.getImage("Button_Add_Disable"));
        }
        public RalvobexImageList GetAddContactImageList()
        {
            if (RalvobexImageList._AddContactImageList == null)
            {
                RalvobexImageList._AddContactImageList = new RalvobexImageList();
                if (Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    Local_GetAddContactImageList();
                }
                else {
                    RalvobexImageList._AddContactImageList.AddImage(Images_A.a_add_cold);
                    RalvobexImageList._AddContactImageList.AddImage(Images_A.a_add_hot);
                    RalvobexImageList._AddContactImageList.AddImage(Images_A.a_add_dp);
                    RalvobexImageList._AddContactImageList.AddImage(Images_A.a_add_dis);
                }
            }
            return RalvobexImageList._AddContactImageList;
        }

        internal void Local_GetAddShareImageList()
        {
            RalvobexImageList._AddShareImageList.AddImage(local.getImage("Button_Share_Cold"));
            RalvobexImageList._AddShareImageList.AddImage(local.getImage("Button_Share_Hover"));
            RalvobexImageList._AddShareImageList.AddImage(local.getImage("Button_Share_Down"));
            RalvobexImageList._AddShareImageList.AddImage(local.getImage("Button_Share_Disable"));
        }
        public RalvobexImageList GetAddShareImageList()
        {
            if (RalvobexImageList._AddShareImageList == null)
            {
                RalvobexImageList._AddShareImageList = new RalvobexImageList();
                if (Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    Local_GetAddShareImageList();
                }
                else {
                    RalvobexImageList._AddShareImageList.AddImage(Images_A.a_share_cold);
                    RalvobexImageList._AddShareImageList.AddImage(Images_A.a_share_hot);
                    RalvobexImageList._AddShareImageList.AddImage(Images_A.a_share_dp);
                    RalvobexImageList._AddShareImageList.AddImage(Images_A.a_share_dis);
                }
            
            }
            return RalvobexImageList._AddShareImageList;
        }

        internal void Local_GetEditLinkImageList()
        {
            RalvobexImageList._EditLinkImageList.AddImage(local.getImage("Button_LinkEdit_Cold"));
            RalvobexImageList._EditLinkImageList.AddImage(local.getImage("Button_LinkEdit_Hover"));
            RalvobexImageList._EditLinkImageList.AddImage(local.getImage("Button_LinkEdit_Down"));
            RalvobexImageList._EditLinkImageList.AddImage(local.getImage("Button_LinkEdit_Disable"));
        }
        public RalvobexImageList GetEditLinkImageList()
        {
            if (RalvobexImageList._EditLinkImageList == null)
            {
                RalvobexImageList._EditLinkImageList = new RalvobexImageList();
                if (Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    Local_GetEditLinkImageList();
                }
                else {
                    RalvobexImageList._EditLinkImageList.AddImage(Images_A.a_edit_cold);
                    RalvobexImageList._EditLinkImageList.AddImage(Images_A.a_edit_hot);
                    RalvobexImageList._EditLinkImageList.AddImage(Images_A.a_edit_dp);
                    RalvobexImageList._EditLinkImageList.AddImage(Images_A.a_edit_dis);
                }
            
            }
            return RalvobexImageList._EditLinkImageList;
        }

        internal void Local_GetDeleteLinkImageList()
        {
            RalvobexImageList._DeleteLinkImageList.AddImage(local.getImage("Button_LinkDelete_Cold"));
            RalvobexImageList._DeleteLinkImageList.AddImage(local.getImage("Button_LinkDelete_Hover"));
            RalvobexImageList._DeleteLinkImageList.AddImage(local.getImage("Button_LinkDelete_Down"));
            RalvobexImageList._DeleteLinkImageList.AddImage(local.getImage("Button_LinkDelete_Disable"));
        }
        public RalvobexImageList GetDeleteLinkImageList()
        {
            if (RalvobexImageList._DeleteLinkImageList == null)
            {
                RalvobexImageList._DeleteLinkImageList = new RalvobexImageList();
                if (Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    Local_GetDeleteLinkImageList();
                }
                else {
                    RalvobexImageList._DeleteLinkImageList.AddImage(Images_A.a_delete_cold);
                    RalvobexImageList._DeleteLinkImageList.AddImage(Images_A.a_delete_hot);
                    RalvobexImageList._DeleteLinkImageList.AddImage(Images_A.a_delete_dp);
                    RalvobexImageList._DeleteLinkImageList.AddImage(Images_A.a_delete_dis);
                }
            
            }
            return RalvobexImageList._DeleteLinkImageList;
        }

        internal void Local_GetSendNotificationImageList()
        {
            RalvobexImageList._SendNotificationImageList.AddImage(local.getImage("Button_LinkNotify_Cold"));
            RalvobexImageList._SendNotificationImageList.AddImage(local.getImage("Button_LinkNotify_Hover"));
            RalvobexImageList._SendNotificationImageList.AddImage(local.getImage("Button_LinkNotify_Down"));
            RalvobexImageList._SendNotificationImageList.AddImage(local.getImage("Button_LinkNotify_Disable"));

        }
        public RalvobexImageList GetSendNotificationImageList()
        {
            if (RalvobexImageList._SendNotificationImageList == null)
            {
                RalvobexImageList._SendNotificationImageList = new RalvobexImageList();
                if (Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    Local_GetSendNotificationImageList();
                }
                else {
                    RalvobexImageList._SendNotificationImageList.AddImage(Images_A.a_send_cold);
                    RalvobexImageList._SendNotificationImageList.AddImage(Images_A.a_send_hot);
                    RalvobexImageList._SendNotificationImageList.AddImage(Images_A.a_send_dp);
                    RalvobexImageList._SendNotificationImageList.AddImage(Images_A.a_send_dis);

                }
            }
            return RalvobexImageList._SendNotificationImageList;
        }

        internal void Local_GetCopyURLImageList()
        {
            RalvobexImageList._CopyURLImageList.AddImage(local.getImage("Button_CopyUrl_Cold"));
            RalvobexImageList._CopyURLImageList.AddImage(local.getImage("Button_CopyUrl_Hover"));
            RalvobexImageList._CopyURLImageList.AddImage(local.getImage("Button_CopyUrl_Down"));
            RalvobexImageList._CopyURLImageList.AddImage(local.getImage("Button_CopyUrl_Disable"));
        }
        public RalvobexImageList GetCopyURLImageList()
        {
            if (RalvobexImageList._CopyURLImageList == null)
            {
                RalvobexImageList._CopyURLImageList = new RalvobexImageList();
                if (Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    Local_GetCopyURLImageList();
                }
                else {
                    RalvobexImageList._CopyURLImageList.AddImage(Images_A.a_copyurl_cold);
                    RalvobexImageList._CopyURLImageList.AddImage(Images_A.a_copyurl_hot);
                    RalvobexImageList._CopyURLImageList.AddImage(Images_A.a_copyurl_dp);
                    RalvobexImageList._CopyURLImageList.AddImage(Images_A.a_copyurl_dis);
                }
            }
            return RalvobexImageList._CopyURLImageList;
        }

        internal void Local_GetNewShareImageList()
        {
            RalvobexImageList._NewShareImageList.AddImage(local.getImage("Button_NewShare_Cold"));
            RalvobexImageList._NewShareImageList.AddImage(local.getImage("Button_NewShare_Hover"));
            RalvobexImageList._NewShareImageList.AddImage(local.getImage("Button_NewShare_Down"));
            RalvobexImageList._NewShareImageList.AddImage(local.getImage("Button_NewShare_Disable"));
        }
        public RalvobexImageList GetNewShareImageList()
        {
            if (RalvobexImageList._NewShareImageList == null)
            {
                RalvobexImageList._NewShareImageList = new RalvobexImageList();
                if (Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    Local_GetNewShareImageList();
                }
                else {
                    RalvobexImageList._NewShareImageList.AddImage(Images_A.a_newshare_cold);
                    RalvobexImageList._NewShareImageList.AddImage(Images_A.a_newshare_hot);
                    RalvobexImageList._NewShareImageList.AddImage(Images_A.a_newshare_dp);
                    RalvobexImageList._NewShareImageList.AddImage(Images_A.a_newshare_dis);
                
                }
            }
            return RalvobexImageList._NewShareImageList;
        }
        

        public RalvobexImageList GetMsgPrevImageList()
        {
            if (RalvobexImageList._MsgPrevImageList == null)
            {
                RalvobexImageList._MsgPrevImageList = new RalvobexImageList();

                    RalvobexImageList._MsgPrevImageList.AddImage(Images_A.btnPrevCold);
                    RalvobexImageList._MsgPrevImageList.AddImage(Images_A.btnPrevHover);
                    RalvobexImageList._MsgPrevImageList.AddImage(Images_A.btnPrevDown);
                    RalvobexImageList._MsgPrevImageList.AddImage(Images_A.btnPrevDisable);
               
            }
            return RalvobexImageList._MsgPrevImageList;
        }

        public RalvobexImageList GetMsgNextImageList()
        {
            if (RalvobexImageList._MsgNextImageList == null)
            {
                RalvobexImageList._MsgNextImageList = new RalvobexImageList();
               
                    RalvobexImageList._MsgNextImageList.AddImage(Images_A.btnNextCold);
                    RalvobexImageList._MsgNextImageList.AddImage(Images_A.btnNextHover);
                    RalvobexImageList._MsgNextImageList.AddImage(Images_A.btnNextDown);
                    RalvobexImageList._MsgNextImageList.AddImage(Images_A.btnNextDisable);
         
            }
            return RalvobexImageList._MsgNextImageList;
        }

        internal void Local_GetNewLinkImageList()
        {
            RalvobexImageList._NewLinkImageList.AddImage(local.getImage("Button_LinkNew_Cold"));
            RalvobexImageList._NewLinkImageList.AddImage(local.getImage("Button_LinkNew_Hover"));
            RalvobexImageList._NewLinkImageList.AddImage(local.getImage("Button_LinkNew_Down"));
            RalvobexImageList._NewLinkImageList.AddImage(local.getImage("Button_LinkNew_Disable"));
        }
        public RalvobexImageList GetNewLinkImageList()
        {
            if (RalvobexImageList._NewLinkImageList == null)
            {
                RalvobexImageList._NewLinkImageList = new RalvobexImageList();
                if (Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    Local_GetNewLinkImageList();
                }
                else {
                    RalvobexImageList._NewLinkImageList.AddImage(Images_A.a_new_cold);
                    RalvobexImageList._NewLinkImageList.AddImage(Images_A.a_new_hot);
                    RalvobexImageList._NewLinkImageList.AddImage(Images_A.a_new_dp);
                    RalvobexImageList._NewLinkImageList.AddImage(Images_A.a_new_dis);
                }
            }
            return RalvobexImageList._NewLinkImageList;
        }


        internal void Local_GetGroupJoinImageList()
        {
            RalvobexImageList._GroupJoinImageList.AddImage(local.getImage("Button_GroupJoin_Cold"));
            RalvobexImageList._GroupJoinImageList.AddImage(local.getImage("Button_GroupJoin_Hover"));
            RalvobexImageList._GroupJoinImageList.AddImage(local.getImage("Button_GroupJoin_Down"));
            RalvobexImageList._GroupJoinImageList.AddImage(local.getImage("Button_GroupJoin_Disable"));
        }
        public RalvobexImageList GetGroupJoinImageList()
        {
            if (RalvobexImageList._GroupJoinImageList == null)
            {
                RalvobexImageList._GroupJoinImageList = new RalvobexImageList();
                if (Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    Local_GetGroupJoinImageList();
                }
                else {
                    RalvobexImageList._GroupJoinImageList.AddImage(Images_A.a_groupjoin_cold);
                    RalvobexImageList._GroupJoinImageList.AddImage(Images_A.a_groupjoin_hot);
                    RalvobexImageList._GroupJoinImageList.AddImage(Images_A.a_groupjoin_dp);
                    RalvobexImageList._GroupJoinImageList.AddImage(Images_A.a_groupjoin_dis);
                }
            }
            return RalvobexImageList._GroupJoinImageList;
        }

        public RalvobexImageList GetGroupLinkImageList()
        {
            if (RalvobexImageList._GroupLinkImageList == null)
            {
                RalvobexImageList._GroupLinkImageList = new RalvobexImageList();

                RalvobexImageList._GroupLinkImageList.AddImage(Images_A.a_grouplink_cold);
                RalvobexImageList._GroupLinkImageList.AddImage(Images_A.a_grouplink_hot);
                RalvobexImageList._GroupLinkImageList.AddImage(Images_A.a_grouplink_dp);
                RalvobexImageList._GroupLinkImageList.AddImage(Images_A.a_grouplink_dis);

         
            }
            return RalvobexImageList._GroupLinkImageList;
        }

        #endregion
    }
}
