/*
 * Wraps one group's share panel in a collapsible panel that accepts files dropped from outside and
 * reports them, with the group's ID, through evtDragDropFiles. The constructor hosts the given
 * GroupSharePanel and takes its table for column captions. It also hooks the same DragEnter and
 * DragDrop handlers on this panel and on every control inside the group panel. DragEnter picks a
 * drop effect, without which DragDrop never fires, and DragDrop reads the file paths and raises
 * the event. OnLanguageChange passes the switch on to the group panel, then relabels the caption,
 * columns and caption font.
 */
using System.Drawing;
using System.Windows.Forms;
using DalveNia;
using XPTable.Events;
using XPTable.Models;
using Ralvobex.ContentSharing.Localization;
using BSE.Windows.Forms;


namespace MelroRen.ZaprPanels.LoginForm.SharePanel
{
    /// <summary>
    /// 邀请面板中的XPanderPanel需要重载方法，添加拖放功能
    /// </summary>
    public class XPanderPanelEx : BSE.Windows.Forms.XPanderPanel
    {
        /// <summary>
        /// The value -1 gets its caption from the MySharingSpace string; other IDs keep whatever
        /// Text they were given.
        /// </summary>
        private int _groupID;
        private XPTable.Models.Table table; 
        private GroupSharePanel _pnlGroupShare;

        /// <summary>
        /// GroupID
        /// </summary>
        public int GroupID { get { return _groupID; } }
        /// <summary>
        /// Table
        /// </summary>
        public XPTable.Models.Table Table { get { return table; } }

        public GroupSharePanel pnlGroupShare { get { return _pnlGroupShare; } }

        public XPanderPanelEx(int groupID, GroupSharePanel gsp)
        {
            this._groupID = groupID;
            this._pnlGroupShare = gsp;
            this.table = gsp.tblShareInfo;
            this.Controls.Add(gsp);

            // The button carries the group ID in its Tag, so code reading the Tag can tell which
            // group it belongs to.
            this._pnlGroupShare.btnGroupLink.Tag = groupID; 

            this.AllowDrop = true; //允许XPanderPanel拖放
            this.DragEnter += new DragEventHandler(XPanderPanelEx_DragEnter);
            this.DragDrop += new DragEventHandler(XPanderPanelEx_DragDrop);
            // Mono hands a drop only to the control under the pointer, so the group panel's
            // controls, which cover this panel, take drops for it.
            AcceptDrops(gsp);
            
        }

        public void OnLanguageChange()
        {
            _pnlGroupShare.OnLanguageChange();

            if (_groupID == -1)
            {
                this.Text = local.getString("Form", "LoginPanel_GroupSharePanel_Caption_MySharingSpace");
            }

            XPTable.Models.ColumnCollection colCoumns = table.ColumnModel.Columns;
            XPTable.Models.Column column;
            for (int i = 0; i < colCoumns.Count; i++)
            {
                column = colCoumns[i];
                // Header captions are looked up by column position: the third column, index 2,
                // reads PanelLinkMgr_ListView_Column_2, so reordering columns changes which string
                // each one gets.
                column.Text = local.getString("Form", "PanelLinkMgr_ListView_Column_" + i.ToString());
            }
  
            Font font = local.GetFontStyle("08");
            // When no font is found for the style key, the current caption font stays.
            if (font != null)
            {
                this.CaptionFont = font;
            }
        }

        /// <summary>
        /// 一定要用XPanderPanelEx_DragEnter来接，才能来触发XPanderPanelEx_DragDrop
        /// </summary>
        /// <param name="groupID">group ID</param>
        /// <param name="arrFiles">拖放的文件</param>
        public delegate void XPanderPanelEx_Event_DragDropFile(int groupID,string[] arrFiles);
        /// <summary>
        /// Raised only when at least one path arrived and a handler is subscribed.
        /// </summary>
        public event XPanderPanelEx_Event_DragDropFile evtDragDropFiles;

        #region "--- 拖放文件事件 ---"

        /// <summary>
        /// Serves as the drop handler for this panel and every control under it, so the event
        /// reports this panel's group whichever child was under the pointer.
        /// </summary>
        private void XPanderPanelEx_DragDrop(object sender, DragEventArgs e)
        {  
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {                
                string[] arrFiles = (string[])e.Data.GetData(DataFormats.FileDrop);                               
                if (evtDragDropFiles != null && arrFiles != null && arrFiles.Length > 0)
                {
                    this.evtDragDropFiles(this._groupID, arrFiles);                    
                }                
            }
        }


        private void XPanderPanelEx_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Without an effect that the source allows here, the drop is refused and DragDrop
                // never fires. Mono allows only Copy from a file drag.
                e.Effect = (e.AllowedEffect & DragDropEffects.Move) != 0 ? DragDropEffects.Move : DragDropEffects.Copy;
            }
            else
            {
                // Anything that is not a file list is refused, so DragDrop never sees it.
                e.Effect = DragDropEffects.None;
            }            
        }

        /// <summary>
        /// Walks the tree once, at construction; controls added to the group panel later get no
        /// drag handlers.
        /// </summary>
        private void AcceptDrops(Control control)
        {
            control.AllowDrop = true;
            control.DragEnter += new DragEventHandler(XPanderPanelEx_DragEnter);
            control.DragDrop += new DragEventHandler(XPanderPanelEx_DragDrop);
            foreach (Control child in control.Controls)
            {
                AcceptDrops(child);
            }
        }

	   #endregion
        

    }
}
