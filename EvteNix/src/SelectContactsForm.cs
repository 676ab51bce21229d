/*
 * Shows a checkable tree of contacts and contact groups and, on OK, writes the ticks back into the
 * contact and group objects the caller passed in. The constructor builds the tree before
 * _IsInitialized is set, so the check handler ignores the initial ticks. After that, ticking or
 * clearing a group drives all its children. btnAdd_Click rebuilds each contact's IsEmailSelected
 * and each group's IsSelected and EmailSelectedByGroups from the tree, then closes with OK. Errors
 * are written to the exception log rather than raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Sylelor.ContentSharing.Shell;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using DalveNia;
using static DalveNia.Enums;
using System.Drawing.Imaging;

using MelroRen.Images;
using MelroRen.ErrorMessage;
using MelroRen.General;

namespace EvteNix
{
    public partial class SelectContactsForm : Form
    {
        private AppShell _AppShell;

        /// <summary>
        /// Contacts are keyed by the string btnAdd_Click reads from each contact node's Name. The
        /// objects belong to the caller and are changed in place on OK.
        /// </summary>
        private Hashtable _TableContacts;
        private ArrayList _ListContactNames;
        /// <summary>
        /// Groups are keyed by integer ID. ID 0 holds the contacts that belong to no group and gets
        /// no group node.
        /// </summary>
        private Hashtable _TableGroups;
        private ArrayList _ListGroupIDs;
        /// <summary>
        /// Stays false while BindingData sets the initial ticks, which raise AfterCheck, so the
        /// handler changes nothing for them.
        /// </summary>
        private bool _IsInitialized;
        /// <summary>
        /// Regular weight for contact nodes. Group nodes get no NodeFont and keep the tree's bold
        /// designer font.
        /// </summary>
        private Font _FontZGNode = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

        #region CTor......................

        public SelectContactsForm(Hashtable tableContacts, Hashtable tableGroups, ArrayList listContactNames, ArrayList listGroupIDs)
        {
            // Any failure here is only logged, so the form may still be shown partly built.
            try
            {
                InitializeComponent();
                _AppShell = Global.SingleInstance.GetAppShell();
                this.Icon = Images.GetAppIcon();

                _TableContacts = tableContacts;
                _TableGroups = tableGroups;
                _ListContactNames = listContactNames;
                _ListGroupIDs = listGroupIDs;

                BindingData();

                _IsInitialized = true;

                //Link
                String csURL = _AppShell.GetPropertyValue(Library.DomainURL);
                // Prefixes the domain URL to the designer's empty HelpLink. OnLanguageChange, run
                // on Load, then replaces HelpLink with the localized default.
                pnlTitle.HelpLink = csURL + pnlTitle.HelpLink;

                Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange += new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
                // Text is localized on first Load, except when the process is named devenv.
                if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    Load += new EventHandler(Load_InitLanguage);
                }
            }
            catch (Exception ex)
            {
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("Select Contacts Form: " + ex.Message);
            }
        }

        /// <summary>
        /// Called from Dispose in the designer file. A new delegate for the same method on the same
        /// form compares equal to the one added, so -= removes that subscription.
        /// </summary>
        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange -= new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }
        }

        /// <summary>
        /// Applies the localized text once at first load, then detaches itself.
        /// </summary>
        private void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();
            Load -= new EventHandler(Load_InitLanguage);
        }

        /// <summary>
        /// Also runs on every language change, so the title, the panel text, the button and the
        /// help link are all reset from the Form string section.
        /// </summary>
        public void OnLanguageChange()
        {
            this.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "SelectContact_Title");

            pnlTitle.TitleName = Ralvobex.ContentSharing.Localization.local.getString("Form", "SelectContact_Panel_Title");
            pnlTitle.Description = Ralvobex.ContentSharing.Localization.local.getString("Form", "SelectContact_Panel_Description");
            btnAdd.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "SelectContact_Button_OK");

            pnlTitle.HelpLink = Ralvobex.ContentSharing.Localization.local.getString("Form", "Help_Link_Default");
        }

        #endregion........................

        #region Private Methods....................

        /// <summary>
        /// Walks _ListGroupIDs in order. Group 0's contacts become top-level nodes ticked by
        /// IsEmailSelected. Every other group becomes an expanded node whose children are ticked
        /// when the group is selected or the contact has IsEmailSelected. For example, a selected
        /// group with contacts a and b shows both ticked even if neither had IsEmailSelected. A
        /// failing contact is logged and skipped. A group ID missing from _TableGroups throws on
        /// group.GroupID and ends the whole loop through the outer catch.
        /// </summary>
        private void BindingData()
        {
            try
            {
                    foreach (int iGroupID in _ListGroupIDs)
                    {
                        if (iGroupID == 0)
                        {
                            ObjGroup objGroup = (ObjGroup)_TableGroups[iGroupID];
                            foreach (ObjectContact objContact in objGroup.Contacts)
                            {
                                try
                                {
                                    ZgContactNode newContactNoGroup = new ZgContactNode(NodeType.Contact,
                                                                                        objContact.SylelorContactUserID,
                                                                                        Library.GetNickName(objContact.SylelorContactNickName,
                                                                                                            objContact.SylelorContactUserID));
                                    zptrvContactView.Nodes.Add(newContactNoGroup);
                                    if (objContact.IsEmailSelected)
                                    {
                                        newContactNoGroup.Checked = true;
                                    }
                                    newContactNoGroup.NodeFont = _FontZGNode;
                                }
                                catch (Exception exContact)
                                {
                                    Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SelectContactsForm-BindingData-SelectContactInNoGroup: " + exContact.Message);
                                }
                            }
                            continue;
                        }

                        ObjGroup group = (ObjGroup)_TableGroups[iGroupID];
                        ZgContactNode newGroup = new ZgContactNode(NodeType.Group, group.GroupID.ToString(), group.GroupName);
                        zptrvContactView.Nodes.Add(newGroup);
                        if (group.IsSelected)
                        {
                            newGroup.Checked = true;
                        }
                        foreach (ObjectContact objectContact in group.Contacts)
                        {
                            try
                            {
                                ZgContactNode newContact = new ZgContactNode(NodeType.Contact,
                                                                             objectContact.SylelorContactUserID,
                                                                             Library.GetNickName(objectContact.SylelorContactNickName,
                                                                                                 objectContact.SylelorContactUserID));
                                newGroup.Nodes.Add(newContact);
                                if (group.IsSelected)
                                {
                                    newContact.Checked = true;
                                }
                                else if (objectContact.IsEmailSelected)
                                {
                                    newContact.Checked = true;
                                }
                                newContact.NodeFont = _FontZGNode;
                            }
                            catch (Exception ex)
                            {
                                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SelectContactsForm-BindingData-SelectContactInGroup: " + ex.Message);
                            }
                        }
                        newGroup.Expand();
                    }
            }
            catch (Exception ex)
            {
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SelectContactsForm-BindingData: " + ex.Message);
            }
        }

        #endregion......................

        #region Events................................................
        /// <summary>
        /// Ticking or clearing a group sets every child to match. Each such change raises this
        /// handler for the child, which then finds nothing to change. A contact cleared under a
        /// ticked group is ticked again at once, so it can only be cleared by clearing the group.
        /// Setting it again re-enters this handler, but the node is now ticked, so the recursion
        /// stops. Top-level contacts have no parent and stay as the user set them.
        /// </summary>
        private void zptrvContactView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (_IsInitialized)
                {
                    if (((ZgContactNode)e.Node).ZgNodeType == NodeType.Group)//Check if the node is group
                    {
                        foreach (TreeNode node in e.Node.Nodes)
                        {
                            node.Checked = e.Node.Checked;
                        }
                    }
                    else
                    {
                        if (e.Node.Parent != null)
                        {
                            if (e.Node.Parent.Checked && !e.Node.Checked)
                            {
                                e.Node.Checked = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SelectContactsForm-zptrvContactView_AfterCheck: " + ex.Message);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing every contact first means IsEmailSelected ends true only where a
                // contact is ticked at top level, or ticked under a group left unselected.
                foreach (ObjectContact contactToClear in _TableContacts.Values)
                {
                    contactToClear.IsEmailSelected = false;
                }

                foreach (ZgContactNode node in zptrvContactView.Nodes)
                {
                    try
                    {
                        if (node.ZgNodeType == NodeType.Group)
                        {
                            // A group node's Name parses to the integer key into _TableGroups.
                            ObjGroup objGroup = (ObjGroup)_TableGroups[Convert.ToInt32(node.Name)];
                            objGroup.IsSelected = node.Checked;

                            try
                            {
                                // This try covers the whole loop, so an error on one child skips
                                // the rest of that group's children. The outer try still lets the
                                // next top-level node proceed.
                                foreach (ZgContactNode nodeContact in node.Nodes)
                                {
                                    ObjectContact objContact = (ObjectContact)_TableContacts[nodeContact.Name];

                                    // Under a selected group, the contact is recorded only by the
                                    // group ID in EmailSelectedByGroups, added without duplicates.
                                    // For example, contact c is in group 3, which is ticked, and
                                    // in group 5, which is unticked but has c ticked. Then c lists
                                    // 3 but not 5, and IsEmailSelected is true.
                                    if (objGroup.IsSelected)
                                    {
                                        if (!objContact.EmailSelectedByGroups.Contains(objGroup.GroupID))
                                        {
                                            objContact.EmailSelectedByGroups.Add(objGroup.GroupID);
                                        }
                                    }
                                    else if (!objGroup.IsSelected)
                                    {
                                        if (objContact.EmailSelectedByGroups.Contains(objGroup.GroupID))
                                        {
                                            objContact.EmailSelectedByGroups.Remove(objGroup.GroupID);
                                        }

                                        if (nodeContact.Checked)
                                        {
                                            objContact.IsEmailSelected = true;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SelectContactsForm-CheckContact: " + ex.Message);
                            }
                        }
                        else
                        {
                            if (node.Checked)
                            {
                                ObjectContact objContact = (ObjectContact)_TableContacts[node.Name];
                                objContact.IsEmailSelected = true;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SelectContactsForm-CheckGroup: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SelectContactsForm-btnAdd_Click: " + ex.Message);
            }

            // Set even when a step above was logged as failed, so the caller may receive partly
            // updated objects.
            this.DialogResult = DialogResult.OK;
        }

        #endregion....................................
    }
}
