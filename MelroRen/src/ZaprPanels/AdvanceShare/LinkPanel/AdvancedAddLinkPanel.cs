/*
 * A user control that shows a scrollable list of link rows, each a LinkInfoPanel docked to the top
 * of pnlBody. Both AddLink overloads refuse a row whose LocalPath matches a row already present,
 * subscribe to its delete and content-changed events, and advance tstop by 5. A delete click on a
 * row with Status 0 removes and disposes it here; any other status is handed to DeleteLinkOccured
 * subscribers. Content changes from any row are passed on through ContentChanged.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MelroRen.ZaprPanels.AdvanceShare.LinkPanel.LinkInfoPanel;

namespace MelroRen.ZaprPanels.AdvanceShare.LinkPanel
{
    public partial class AdvancedAddLinkPanel : UserControl
    {
        /// <summary>
        /// Offset handed with starttabindex to each row built from an ObjectLink; it starts at 0
        /// and grows by 5 per added row, so the third row receives 10.
        /// </summary>
        public int tstop = 0;
        #region Events
        public delegate void DeleteDBLinkEventHandler(int linkID, object sender);
        public event DeleteDBLinkEventHandler DeleteLinkOccured;

        public event LinkInfoPanel.LinkInfoPanel.ContentChangedEventHandler ContentChanged;
        #endregion

        public AdvancedAddLinkPanel()
        {
            InitializeComponent();

            // Double buffering with all painting in WM_PAINT reduces flicker when rows are added
            // or removed.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }
        public int starttabindex = 5000;

        #region Properties
        public int TabStartIndex
        {
            get { return starttabindex; }
            set { starttabindex = value; }
        }

        private void m_LinkInfoPanel_DeleteButtonClicked(object sender)
        {
            LinkInfoPanel.LinkInfoPanel panel = ((LinkInfoPanel.LinkInfoPanel)(sender));

            // For a nonzero status the owner gets -1 and the row, and the row stays in pnlBody;
            // this control does not remove it.
            if (panel.Status != 0)
            {
                if (DeleteLinkOccured != null)
                    DeleteLinkOccured(-1, sender);
            }
            else
            {
                pnlBody.Controls.Remove(panel);
                panel.Dispose();
            }
        }



        public Control.ControlCollection LinkControls
        {
            get { return pnlBody.Controls; }
        }

        public MelroRen.ZaprPanels.AdvanceShare.LinkPanel.Header.HeaderPanel PanelHeader
        {
            get { return pnlHeader; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns false and builds nothing when the LocalPath is already listed, so a caller can
        /// tell duplicates apart.
        /// </summary>
        public bool AddLink(Sylelor.ContentSharing.Common.Objects.ObjectLink linkInfo)
        {
            LinkInfoPanel.LinkInfoPanel panel;
            // Every child of pnlBody is cast to LinkInfoPanel, so anything else added through
            // LinkControls makes this throw.
            for (int i = 0; i < pnlBody.Controls.Count; i++)
            {
                panel = (LinkInfoPanel.LinkInfoPanel)pnlBody.Controls[i];
                if (panel.LocalPath == linkInfo.LocalPath)
                    return false;
            }

            LinkInfoPanel.LinkInfoPanel m_LinkInfoPanel = new LinkInfoPanel.LinkInfoPanel(linkInfo, tstop,starttabindex);
            m_LinkInfoPanel.Dock = DockStyle.Top;
            m_LinkInfoPanel.Name = linkInfo.FileHashCode;
            m_LinkInfoPanel.DeleteButtonClicked += new LinkInfoPanel.LinkInfoPanel.DeleteLinkEventHandler(m_LinkInfoPanel_DeleteButtonClicked);
            m_LinkInfoPanel.ContentChanged += new LinkInfoPanel.LinkInfoPanel.ContentChangedEventHandler(m_LinkInfoPanel_ContentChanged);

            this.pnlBody.Controls.Add(m_LinkInfoPanel);
            tstop += 5;
            return true;

        }

        /// <summary>
        /// Unlike the other overload, this one neither sets Name nor passes tstop, yet still
        /// advances tstop.
        /// </summary>
        public bool AddLink(LinkInfoPanel.LinkInfoPanel panel)
        {
            for (int i = 0; i < pnlBody.Controls.Count; i++)
            {
                LinkInfoPanel.LinkInfoPanel m_panel = (LinkInfoPanel.LinkInfoPanel)pnlBody.Controls[i];
                if (m_panel.LocalPath == panel.LocalPath)
                    return false;
            }

            panel.Dock = DockStyle.Top;
            panel.DeleteButtonClicked += new LinkInfoPanel.LinkInfoPanel.DeleteLinkEventHandler(m_LinkInfoPanel_DeleteButtonClicked);
            panel.ContentChanged += new LinkInfoPanel.LinkInfoPanel.ContentChangedEventHandler(m_LinkInfoPanel_ContentChanged);

            this.pnlBody.Controls.Add(panel);

            tstop += 5;
            return true;
        }

        private void m_LinkInfoPanel_ContentChanged(object sender)
        {
            if (ContentChanged != null)
                ContentChanged(sender);
        }
        #endregion
    }
}
