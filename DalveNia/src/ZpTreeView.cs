using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;


namespace DalveNia
{
    public delegate void DragItemEventHandler(object sender, DragItemEventArgs e);
    public delegate void DragCompleteEventHandler(object sender, DragCompleteEventArgs e);
    public delegate void DragFilesEventHandler(object sender, DragFilesEventArgs e);
    	/// <summary>
	/// Flags to establish the cursor type
	/// </summary>
	[Serializable]public enum DragCursorType {
		None,
		DragIcon,
		Custom,
		// The names the panels and the main window use: the default cursor, and the icon and label.
		Normal = None,
		CursorXP = DragIcon
    };

    /// <summary>
    /// Tree view that keys nodes by "type*identifier" and keeps status icons in step with contact
    /// and device state. During a drag it shows a borderless, partly transparent form as the ghost
    /// image. The ghost's font and back colour are copied from the tree only once, in the
    /// constructor.
    /// </summary>
    [Description("A treeview with inbuilt drag-drop support and custom cursor/icon dragging.")]
    [ToolboxBitmap(typeof(ZpTreeView), "DalveNia.bmp")]
    public class ZpTreeView : System.Windows.Forms.TreeView
    {
        private System.Drawing.Font _FontZGNode = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));

        /// <summary>
        /// The drag mode (move,copy etc.)
        /// </summary>
        private DragDropEffects _dragMode = DragDropEffects.Move;

        /// <summary>
        /// Sets the foreground colour of the node when the node being dragged over.
        /// </summary>
        private Color _dragOverNodeForeColor = Color.Transparent;

        /// <summary>
        /// Sets the background colour of the node when the node being dragged over.
        /// </summary>
        private Color _dragOverNodeBackColor = Color.DodgerBlue;


        /// <summary>
        /// Formdrag reference - the form that contains the dragging graphics (icon/cursor)
        /// </summary>
        private FormDrag _formDrag = new FormDrag();
       [System.ComponentModel.Description("Occurs when an item is starting to be dragged. This event can be used to cancel dragging of particular items.")]
        public event DragItemEventHandler DragStart;
        [Description("Occurs when an item is dragged, and the drag is on the node.")]
        public event DragCompleteEventHandler DragOnNode;
        [Description("Occurs when a file is dragged and dropped onto a tree node.")]
        public event DragFilesEventHandler DragOnFiles;
        [Description("Occurs when an item is dragged, and the drag is cancelled.")]
        public event DragItemEventHandler DragCancel;        

        /// <summary>
        /// List of AliasNodes's hash table containing Keys and AliasNodes;
        /// </summary>
        private System.Collections.Hashtable _NodeContainer = new System.Collections.Hashtable(StringComparer.InvariantCultureIgnoreCase);


        /// <summary>
        /// imageList control to allow DragIcon icons to be set
        /// </summary>
        [Description("The imagelist control from which DragImage icons are taken.")]
        [Category("Drag and drop")]
        public System.Windows.Forms.ImageList DragImageList
        {
            set
            {
                // Assigning the list already in use does nothing. Otherwise the ghost image and
                // the form height follow the image at the current drag index.
                if (value == _formDrag.imageList1) return;
                _formDrag.imageList1 = value;
                if (_formDrag.imageList1 != null && _formDrag.imageList1.Images.Count > 0 && _formDrag.imageList1.Images[_dragImageIndex] != null)
                {
                    _formDrag.pictureBox1.Image = _formDrag.imageList1.Images[_dragImageIndex];
                    _formDrag.Height = _formDrag.pictureBox1.Image.Height;
                }
                if (IsHandleCreated)
                {
                    SendMessage(new IntPtr(0x1109), 0, value == null ? IntPtr.Zero : value.Handle, 0);
                }
            }
            get
            {
                return _formDrag.imageList1;
            }
        }

        
        /// <summary>
        /// The default image index for the DragImage icon.
        /// </summary>
        int _dragImageIndex = 0;
        [Category("Drag and drop")]
        [TypeConverterAttribute(typeof(ImageIndexConverter)), EditorAttribute("System.Windows.Forms.Design.ImageIndexEditor", typeof(System.Drawing.Design.UITypeEditor)), Description("The default image index for the DragImage icon.")]
        public int DragImageIndex
        {
            set
            {
               
                // The collection indexer is read before the field is stored, so an image list must
                // be assigned and value must be a valid index. When the list is empty, only the
                // field changes.
                if (_formDrag.imageList1.Images.Count > 0 && _formDrag.imageList1.Images[value] != null)
                {
                    _formDrag.pictureBox1.Image = _formDrag.imageList1.Images[value];
                    _formDrag.Size = new Size(_formDrag.Width, _formDrag.pictureBox1.Image.Height);
                    _formDrag.labelText.Size = new Size(_formDrag.labelText.Width, _formDrag.pictureBox1.Image.Height);
                }
                _dragImageIndex = value;
             }
            get
            {
                // The stored index is clamped on read. With 3 images a stored 5 reads as 2, with
                // no images it reads as 0, and with no list it reads as -1.
                if (_formDrag.imageList1 == null) return -1;
                else if (_dragImageIndex >= _formDrag.imageList1.Images.Count) return Math.Max(0, _formDrag.imageList1.Images.Count - 1);
                else return _dragImageIndex;
            }
        }

        /// <summary>
        /// DragCursor - cursor to use when dragging, if DragCursorType is set to Custom.
        /// </summary>
        private Cursor _dragCursor = null;
        [Category("Drag and drop"), Description("The custom cursor to use when dragging an item, if DragCursor is set to Custom.")]
        public Cursor DragCursor
        {
            set
            {
                if (value == _dragCursor) return;
                _dragCursor = value;
            }
            get
            {
                return _dragCursor;
            }
        }


        /// <summary>
        /// DragCursorType - cursor type to use when dragging - None uses the default drag and drop cursor, DragIcon uses an icon and label, Custom uses a custom cuursor.
        /// </summary>
        private DragCursorType _dragCursorType = DragCursorType.None;
        [Category("Drag and drop"), Description("The cursor type to use when dragging - None uses the default drag and drop cursor, DragIcon uses an icon and label, Custom uses a custom cursor.")]
        public DragCursorType DragCursorType
        {
            set
            {
                _dragCursorType = value;
            }
            get
            {
                return _dragCursorType;
            }
        }

     
        /// <summary>
        /// Sets the font for the dragged node (shown as ghosted text/icon).
        /// </summary>
        [Category("Drag and drop"), Description("Sets the font for the dragged node (shown as ghosted text/icon).")]
        public Font DragNodeFont
        {
            set
            {
                _formDrag.labelText.Font = value;
                // Form and label heights follow the font's line spacing, truncated to whole
                // pixels, so 13.6 becomes 13.
                _formDrag.Size = new Size(_formDrag.Width, (int)_formDrag.labelText.Font.GetHeight());
                _formDrag.labelText.Size = new Size(_formDrag.labelText.Width, (int)_formDrag.labelText.Font.GetHeight());
             }
            get
            {
                return _formDrag.labelText.Font;
            }
        }

        /// <summary>
        /// Sets the opacity for the dragged node (shown as ghosted text/icon).
        /// </summary>        
        [Category("Drag and drop"), Description("Sets the opacity for the dragged node (shown as ghosted text/icon).")]
        [TypeConverterAttribute(typeof(OpacityConverter))]

        public double DragNodeOpacity
        {
            set
            {
                // Form.Opacity runs from 0 (invisible) to 1 (opaque); FormDrag starts at 0.3.
                _formDrag.Opacity = value;
            }
            get
            {
                return _formDrag.Opacity;
            }
        }

        /// <summary>
        /// Sets the background colour of the node when the node being dragged over.
        /// </summary>
        [Category("Drag and drop"), Description("The background colour of the node being dragged over.")]
        public Color DragOverNodeBackColor
        {
            set
            {
                _dragOverNodeBackColor = value;
            }
            get
            {
                return _dragOverNodeBackColor;
            }
        }

        /// <summary>
        /// Sets the foreground colour of the node when the node being dragged over.
        /// </summary>
        [Category("Drag and drop"), Description("The foreground colour of the node being dragged over.")]
        public Color DragOverNodeForeColor
        {
            set
            {
                _dragOverNodeForeColor = value;
            }
            get
            {
                return _dragOverNodeForeColor;
            }
        }

        /// <summary>
        /// The drag mode (move,copy etc.)
        /// </summary>
        [Category("Drag and drop"), Description("The drag mode (move,copy etc.)")]
        public DragDropEffects DragMode
        {
            set
            {
                _dragMode = value;
            }
            get
            {
                return _dragMode;
            }
        }

        //The previously selected treenode
        private TreeNode _previousNode = null;

        /// <summary>
        /// This is the node passed to OnItemDrag, reselected on drag leave or Escape, and reported
        /// by DragCancel.
        /// </summary>
        private TreeNode _selectedNode = null;

        #region Pinvoke stuff

        [DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hWnd, int wMsg,
            IntPtr wParam, int lParam);       

      #endregion

        #region Node Add and Remove functions
        /// <summary>
        /// Create a node for TreeView.
        /// </summary>
        /// <param name="identifier">Used to identifier Node and used when update node</param>
        /// <param name="displayName">Display name of Node</param>
        /// <param name="nodeType">Type of node</param>
        /// <param name="isOnline">if true, Contact node displayed online. Otherwise, Contact display ofline</param>
        /// <param name="isRegistered">if true, Contact node displayed registered. Otherwise, Contact display not registered</param>
        /// <param name="secureLevel">level of Linkset node.</param>
        /// <param name="pathIndentifier">where will store Child Nodes in childNodeCollection.</param>
        /// <returns>created node</returns>
        public ZgNode CreateNode(string identifier, string displayName, Enums.NodeType nodeType, bool isOnline, bool isRegistered, int secureLevel, string pathIdentifier)
        {
            try
            {
                ZgNode aliasNode = new ZgNode();

                // Registration is tested before presence. An unregistered contact gets image 8
                // even when online; a registered one gets 7 when offline and 6 when online.
                if (nodeType == Enums.NodeType.Contact)
                {
                    int imageIndex = 0;
                    if (!isRegistered) imageIndex = 8;  // This is an unknown user
                    else if (!isOnline) imageIndex = 7;  // Offline contact
                    else imageIndex = 6;
                    aliasNode = new ZgNode(displayName, imageIndex, imageIndex, pathIdentifier, identifier, nodeType);
                }
                else if (nodeType == Enums.NodeType.Device)
                {
                    // Devices use image 0 when online and 1 when offline.
                    int imageIndex = 0;
                    if (!isOnline) imageIndex = 1;
                    aliasNode = new ZgNode(displayName, imageIndex, imageIndex, pathIdentifier, identifier, nodeType);
                }
                else if (nodeType == Enums.NodeType.Group)
                {
                    aliasNode = new ZgNode(displayName, 9, 9, pathIdentifier, identifier, nodeType);
                }
                else if (nodeType == Enums.NodeType.Linkset)
                {
                    // Linkset icons start at index 3, so level 0 uses image 3 and level 2 uses
                    // image 5.
                    int imageIndex = secureLevel + 3;
                    aliasNode = new ZgNode(displayName, imageIndex, imageIndex, pathIdentifier, identifier, nodeType);
                }

                // Any other type returns the bare node from the parameterless constructor. That
                // node has no text, identifier or Name, and its ZgType reads as Group because
                // Group is the enum's zero value.
                return aliasNode;
            }
            catch (Exception e)
            {
                // On any exception the caller gets null.
                TraceLog.WriteToExceptionLog("SylelorTreeView-CreateNode1:" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Create a node for TreeView.
        /// </summary>
        /// <param name="identifier">Used to identifier Node and used when update node</param>
        /// <param name="displayName">Display name of Node</param>
        /// <param name="nodeType">Type of node</param>
        /// <param name="isOnline">if true, Contact node displayed online. Otherwise, Contact display ofline</param>
        /// <param name="isRegistered">if true, Contact node displayed registered. Otherwise, Contact display not registered</param>
        /// <param name="secureLevel">level of Linkset node.</param>
        /// <param name="parentZgNode">Parent node of this node.</param>
        /// <returns>Created node</returns>
        public ZgNode CreateNode(string identifier, string displayName, Enums.NodeType nodeType, bool isOnline, bool isRegistered, int secureLevel, object parentZgNode)
        {
            try
            {
                // For Contact with identifier "42", the key is "contact*42".
                string pathIdentifier = GetPathIdentifier(nodeType, identifier);
                ZgNode aliasNode = CreateNode(identifier, displayName, nodeType, isOnline, isRegistered, secureLevel, pathIdentifier);
                // Fonts are applied only after the node is in a collection, and the new node
                // becomes the selection. A parent that is neither this tree type nor a ZgNode,
                // including null, returns null and the created node is dropped.
                if (parentZgNode is ZpTreeView)
                {
                    ((ZpTreeView)parentZgNode).Nodes.Add(aliasNode);
                    OnLanguageChange_TreeNode(aliasNode);
                    this.SelectedNode = aliasNode;
                    return aliasNode;
                }
                else if (parentZgNode is ZgNode)
                {
                    ((ZgNode)parentZgNode).Nodes.Add(aliasNode);
                    OnLanguageChange_TreeNode(aliasNode);
                    this.SelectedNode = aliasNode;
                    return aliasNode;
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                TraceLog.WriteToExceptionLog("SylelorTreeView-CreateNode3:" + e.Message);
                return null;
            }
        }

        public ZgNode CreateNode(string identifier, string displayName, Enums.NodeType nodeType, bool isOnline, bool isRegistered, int secureLevel, object parentZgNode, int insertIndex)
        {
            try
            {
                string pathIdentifier = GetPathIdentifier(nodeType, identifier);
                ZgNode aliasNode = CreateNode(identifier, displayName, nodeType, isOnline, isRegistered, secureLevel, pathIdentifier);
                // Same as the overload above, except that the node is inserted at insertIndex in
                // the parent's collection.
                if (parentZgNode is ZpTreeView)
                {
                    ((ZpTreeView)parentZgNode).Nodes.Insert(insertIndex, aliasNode);
                    OnLanguageChange_TreeNode(aliasNode);
                    this.SelectedNode = aliasNode;
                    return aliasNode;
                }
                else if (parentZgNode is ZgNode)
                {
                    ((ZgNode)parentZgNode).Nodes.Insert(insertIndex, aliasNode);
                    OnLanguageChange_TreeNode(aliasNode);
                    this.SelectedNode = aliasNode;
                    return aliasNode;
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                TraceLog.WriteToExceptionLog("SylelorTreeView-CreateNode3:" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// The key is the lower-cased enum member name, an asterisk, then the identifier; Device
        /// with "7" gives "device*7". Renaming an enum member changes every key.
        /// </summary>
        private string GetPathIdentifier(Enums.NodeType nodeType, string identifier)
        {
            StringBuilder stb = new StringBuilder();
            stb.Append(nodeType.ToString().ToLower());
            stb.Append("*");
            stb.Append(identifier);
            return stb.ToString();
        }

        /// <summary>
        /// Search all nodes of 'nodeType' and 'identifier'
        /// </summary>
        /// <param name="nodeList">this list store found nodes</param>
        /// <param name="identifier">Node's identifier</param>
        /// <param name="nodeType">Node's type</param>
        /// <param name="rootNode">Root Node</param>
        public void SearchNodes(ArrayList nodeList, string identifier, Enums.NodeType nodeType, object rootNode)
        {
            // Only the direct children of rootNode are checked, and the string indexer returns the
            // first match only, so a duplicate key in one collection is found once. A Contact
            // search from the tree also looks inside each non-empty top-level Group. The recursive
            // call passes a ZgNode, so descent stops at that one level. Other types are found only
            // at the top level.
            try
            {
                TreeNodeCollection childCollection = null;
                // Any root that is not a ZgNode is cast to ZpTreeView. A failing cast, or a
                // non-ZgNode child met by the loop, ends the search through the catch, and the
                // nodes already found stay in nodeList.
                if (rootNode is ZgNode)
                {
                    childCollection = ((ZgNode)rootNode).Nodes;
                }
                else
                    childCollection = ((ZpTreeView)rootNode).Nodes;

                if (childCollection == null) return;

                string pathIdentifier = GetPathIdentifier(nodeType, identifier);
                ZgNode foundNode = (ZgNode)childCollection[pathIdentifier];
                if (foundNode != null)
                    nodeList.Add(foundNode);

                if (rootNode is ZpTreeView && nodeType == Enums.NodeType.Contact)
                {
                    foreach (ZgNode nextNode in childCollection)
                    {
                        if (nextNode.ZgType == Enums.NodeType.Group && nextNode.Nodes.Count > 0)
                            SearchNodes(nodeList, identifier, nodeType, nextNode);
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteToExceptionLog("SylelorTreeView-SearchNodes:" + e.Message);
            }
        }

        /// <summary>
        /// Update text, image in node.
        /// </summary>
        /// <param name="targetNode">Node will be updated.</param>
        /// <param name="displayName">new displayed name of Node</param>
        /// <param name="isOnline">if true, Contact node displayed online. Otherwise, Contact display ofline</param>
        /// <param name="isRegistered">if true, Contact node displayed registered. Otherwise, Contact display not registered</param>
        /// <param name="secureLevel">level of Linkset node.</param>
        public void UpdateNode(ZgNode targetNode, string displayName, bool isOnline, bool isRegistered, int secureLevel)
        {
            try
            {

                targetNode.Text = displayName;

                // Only Contact and Device images change. Group and Linkset nodes keep their icons
                // and get only the new text.
                if (targetNode.ZgType == Enums.NodeType.Contact)
                {
                    int imageIndex = 0;
                    if (!isRegistered) imageIndex = 8;  // This is an unknown user
                    else if (!isOnline) imageIndex = 7;  // Offline contact
                    else imageIndex = 6;
                    targetNode.ImageIndex = imageIndex;
                    targetNode.SelectedImageIndex = imageIndex;
                }
                else if (targetNode.ZgType == Enums.NodeType.Device)
                {
                    int imageIndex = 0;
                    if (!isOnline) imageIndex = 1;
                    targetNode.ImageIndex = imageIndex;
                    targetNode.SelectedImageIndex = imageIndex;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteToExceptionLog("SylelorTreeView-UpdateNode1:" + e.Message);
            }
        }

        /// <summary>
        /// Update all nodes that hold same identifier
        /// </summary>
        /// <param name="identifier">Node's identifier</param>
        /// <param name="displayName">new displayed name of Node</param>
        /// <param name="nodeType">Node type</param>
        /// <param name="isOnline">if true, Contact node displayed online. Otherwise, Contact display ofline</param>
        /// <param name="isRegistered">if true, Contact node displayed registered. Otherwise, Contact display not registered</param>
        /// <param name="secureLevel">level of Linkset node.</param>
        /// <returns>found node count</returns>
        public int UpdateNodes(string identifier, string displayName, Enums.NodeType nodeType, bool isOnline, bool isRegistered, int secureLevel)
        {
            try
            {
                ArrayList nodeList = new ArrayList();
                SearchNodes(nodeList, identifier, nodeType, this);

                if (nodeList.Count > 0)
                {
                    foreach (ZgNode nextNode in nodeList)
                    {
                        UpdateNode(nextNode, displayName, isOnline, isRegistered, secureLevel);
                    }
                }
                return nodeList.Count;
            }
            catch (Exception e)
            {
                TraceLog.WriteToExceptionLog("SylelorTreeView-UpdateNodes:" + e.Message);
                return -1;
            }
        }

        /// <summary>
        /// Remove Nodes on TreeView
        /// </summary>
        /// <param name="currentNode">Parent column node</param>
        public void ClearZgNodes(object currentNode)
        {
            try
            {
                if (currentNode == null)
                {
                    if (Nodes.Count > 0)
                    {
                        while (Nodes.Count > 0)
                        {
                            ClearZgNodes(Nodes[0]);
                        }
                    }
                }
                else if (currentNode is ZgNode)
                {
                    ZgNode aliasNode = (ZgNode)currentNode;
                    if (aliasNode.Nodes.Count > 0)
                    {
                        while (aliasNode.Nodes.Count > 0)
                        {
                            ClearZgNodes(aliasNode.Nodes[0]);
                        }
                    }
                    Nodes.Remove(aliasNode);
                    aliasNode.Dispose(true);
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteToExceptionLog("SylelorTreeView-ClearZgNodes:" + e.Message);
            }
        }
        
        #endregion
        /// <summary>
        /// if language change send message here.
        /// </summary>
        public void OnLanguageChange()
        {
            // The tree itself gets style "08", the same code Group nodes get, while other nodes
            // get "01". Every node at any depth is then restyled.
            Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new object[] { this }, "08");

            foreach (TreeNode child in Nodes)
                OnLanguageChange_TreeNode(child);

            this.Refresh();
        }

        /// <summary>
        /// Walks the whole subtree, including the children of nodes that are not ZgNode.
        /// </summary>
        protected void OnLanguageChange_TreeNode(TreeNode node)
        {
            // Set Font & Font Size
            if (node is ZgNode)
            {
                ZgNode aliasNode = (ZgNode)node;
                switch (aliasNode.ZgType)
                {
                    case Enums.NodeType.Group:
                        Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new object[] { aliasNode }, "08");
                        aliasNode.NameValue = aliasNode.NameValue;
                        aliasNode.Text = aliasNode.Text;
                        break;
                    default:
                        Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new object[] { aliasNode }, "01");
                        aliasNode.NameValue = aliasNode.NameValue;
                        aliasNode.Text = aliasNode.Text;
                        break;
                }
            }

            foreach (TreeNode child in node.Nodes)
                OnLanguageChange_TreeNode(child);
        }

        /// <summary>
        /// Form containing the dragging graphics
        /// </summary>
        internal class FormDrag : System.Windows.Forms.Form
        {
            public System.Windows.Forms.Label labelText;
            public System.Windows.Forms.PictureBox pictureBox1;
            public System.Windows.Forms.ImageList imageList1;

            private System.ComponentModel.Container components;

            public FormDrag()
            {
                InitializeComponent();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                        GC.Collect();
                    }
                }
                base.Dispose(disposing);
            }

            #region Windows Form Designer generated code
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                this.labelText = new System.Windows.Forms.Label();
                this.pictureBox1 = new System.Windows.Forms.PictureBox();
                this.imageList1 = new System.Windows.Forms.ImageList(this.components);
                this.SuspendLayout();
                // 
                // labelText
                // 
                this.labelText.BackColor = System.Drawing.Color.Transparent;
                this.labelText.Location = new System.Drawing.Point(16, 2);
                this.labelText.Name = "labelText";
                this.labelText.Size = new System.Drawing.Size(100, 16);
                this.labelText.TabIndex = 0;
                // 
                // pictureBox1
                // 
                this.pictureBox1.Location = new System.Drawing.Point(0, 0);
                this.pictureBox1.Name = "pictureBox1";
                this.pictureBox1.Size = new System.Drawing.Size(16, 16);
                this.pictureBox1.TabIndex = 1;
                this.pictureBox1.TabStop = false;
                // 
                // FormDrag
                // 
                this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                this.BackColor = System.Drawing.SystemColors.Control;
                this.ClientSize = new System.Drawing.Size(100, 16);
                this.Controls.Add(this.pictureBox1);
                this.Controls.Add(this.labelText);
                this.Size = new System.Drawing.Size(300, 500);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.Opacity = 0.3;
                this.ShowInTaskbar = false;
                // A disabled ghost takes no focus, so the tree keeps the keys held (Mono forgets
                // them when its window loses the focus).
                this.Enabled = false;
                this.ResumeLayout(false);
            }
            #endregion
        }
        public bool UpdateNeeded;

        public ZpTreeView()
            : base()
        {
            // The double buffer works together with the erase suppression in WndProc to cut
            // flicker.
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);

            //make sure control allows dragdrop
            this.AllowDrop = true;
            //the size the dragging graphic is set to the size of the selected font
            _formDrag.labelText.Font = this.Font;
            //the background colour of the drag dropping graphics is set to that of the control background colour
            _formDrag.BackColor = this.BackColor;
            //ensure custom cursor is set

            if (_dragCursorType == DragCursorType.Custom && _dragCursor != null)
            {
                this.DragCursor = _dragCursor;
            }
            // Show creates the window once and it is hidden straight away, so later drags only
            // toggle Visible.
            _formDrag.Show();
            _formDrag.Visible = false;

        }

        /// <summary>
        /// Suppresses background erase messages to reduce flicker.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            try
            {

                // Rewriting the number to 0 turns this message into a no-op before the base
                // handler sees it. Every other message passes through unchanged, and exceptions
                // from the base handler are logged and swallowed.
                if (m.Msg == 0x14)
                {
                    m.Msg = 0;


                }

                //call the WndProc code in the TreeView, needed when overriding!
                base.WndProc(ref m);
            }
            catch (Exception e)
            {
                TraceLog.WriteToExceptionLog("SylelorTreeView-WndProc:" + e.Message);
            }
        }

        /// <summary>
        /// Replaces the body of the OnGiveFeedback event so that if drag icons or custom cursors are enabled, the cursor displays
        /// correctly
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGiveFeedback(System.Windows.Forms.GiveFeedbackEventArgs e)
        {
            // Custom cursors are used only while the effect equals DragMode. Custom with no cursor
            // set falls back to the default cursors. DragIcon shows the arrow because the ghost
            // form already shows the item.
            if (e.Effect == _dragMode)
            {
                e.UseDefaultCursors = false;
                if (_dragCursorType == DragCursorType.Custom && _dragCursor != null)
                {
                    this.Cursor = _dragCursor;

                }
                else if (_dragCursorType == DragCursorType.DragIcon)
                {
                    this.Cursor = Cursors.Default;

                }
                else
                {
                    e.UseDefaultCursors = true;

                }

            }
            else
            {
                e.UseDefaultCursors = true;
                this.Cursor = Cursors.Default;

            }
        }

        /// <summary>
        /// Redefines OnItemDrag, dragging is begun when this is called
        /// </summary>
        /// <param name="e"></param>
        protected override void OnItemDrag(System.Windows.Forms.ItemDragEventArgs e)
        {
            // Item is assumed to be a TreeNode. DragItemEventArgs has no cancel flag, so DragStart
            // handlers cannot stop the drag that follows.
            _selectedNode = (TreeNode)e.Item;
            //raise dragstart event
            if (DragStart != null)
            {
                DragItemEventArgs d = new DragItemEventArgs();
                d.Node = _selectedNode;
                DragStart(this, d);
            }

            //set the previous node to be the old background colour
            if (_previousNode != null)
            {
                _previousNode.BackColor = Color.Transparent;
                _previousNode.ForeColor = Color.Black;
            }

            //set the drag image to the size of the node text
            int imgWidth = _selectedNode.Text.Length * (int)_formDrag.labelText.Font.Size;
            // The width is the character count times the font size in the font's own unit,
            // truncated. Ten characters at 8.25 give 80, while "Docs" gets 4 × 8 + 20 = 52 because
            // texts under five characters get 20 extra.
            if (_selectedNode.Text.Length < 5)
            {
                imgWidth += 20;
            }
            // The height stays as set by the image or font properties; only the width follows the
            // text.
            _formDrag.Size = new Size(imgWidth, (int)_formDrag.Height);
            _formDrag.labelText.Size = new Size(imgWidth, (int)_formDrag.labelText.Size.Height);
            // DoDragDrop below runs until the drop or cancel ends. The node itself is the payload,
            // so OnDragDrop recognises it by its ZgNode type.
            _formDrag.labelText.Text = _selectedNode.Text;

            //start the drag
            this.DoDragDrop(e.Item, _dragMode);

        }

        /// <summary>
        /// Redefines OnDragOver. Controls what happens when a drag moves over a node or the control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragOver(System.Windows.Forms.DragEventArgs e)
        {
            //if previous node exists restore it to back colour
            if (_previousNode != null)
            {
                _previousNode.BackColor = Color.Transparent;
                _previousNode.ForeColor = Color.Black;
            }

            //find the client co-ordinatess for the drag over node
            Point formP = this.PointToClient(new Point(e.X, e.Y));
            // e.X and e.Y are screen coordinates, hence the conversion. Over empty space nothing
            // is highlighted, the ghost does not move, and _previousNode still holds the node just
            // restored.
            TreeNode myNode = null;
            //get node at the given client co-ordinates
            myNode = this.GetNodeAt(formP);


            //if node is not empty, highlight it and move drag image
            if (myNode != null)
            {
                //highlight node
                myNode.BackColor = _dragOverNodeBackColor;
                myNode.ForeColor = _dragOverNodeForeColor;

                //move drag image
                if (_dragCursorType == DragCursorType.DragIcon)
                {
                    // The ghost sits 5 pixels right of and 5 pixels above the pointer, and appears
                    // only once a node is under it.
                    _formDrag.Location = new Point(e.X + 5, e.Y - 5);
                    _formDrag.Visible = true;
                }


                // Scroll up and down the Node tree
                if (formP.Y + 10 > this.ClientSize.Height)
                {
                    // Within 10 pixels of either edge the tree scrolls, one message per DragOver.
                    // With a client height of 200, Y above 190 sends wParam 1 and Y below 10 sends
                    // wParam 0.
                    SendMessage(this.Handle, 0x115, (IntPtr)1, 0);

                }
                else if (formP.Y < 10)
                {
                    SendMessage(this.Handle, 0x115, (IntPtr)0, 0);
                }
                //set current node as the previous before next dragover action
                _previousNode = myNode;
            }
        }

        /// <summary>
        /// Redefines OnDragLeave, restores node colour and hides the dragging graphics when the drag operation leaves the control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragLeave(System.EventArgs e)
        {
            // This runs whenever the drag leaves the control, even if it comes back, so DragCancel
            // can fire more than once in one drag.
            if (_selectedNode != null)
                this.SelectedNode = _selectedNode;
            //restore the node to its original colour
            if (_previousNode != null)
            {
                _previousNode.BackColor = Color.Transparent;
                _previousNode.ForeColor = Color.Black;
            }
            //hide the dragging graphics
            _formDrag.Visible = false;

            //reset the cursor


            this.Cursor = Cursors.Default;

            //fire the DragCancel event
            if (DragCancel != null)
            {
                DragItemEventArgs d = new DragItemEventArgs();
                d.Node = _selectedNode;
                DragCancel(this, d);
            }

        }

        /// <summary>
        /// Redefines OnDragEnter, fires when dragging starts
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragEnter(System.Windows.Forms.DragEventArgs e)
        {
            //set the drag operation to whatever is set stored in the _dragMode variable
            e.Effect = _dragMode;

            //restore previous node to original colours
            if (_previousNode != null)
            {
                _previousNode.BackColor = Color.Transparent;
                _previousNode.ForeColor = Color.Black;
            }
            _previousNode = null;

        }

        /// <summary>
        /// Redefines OnDragDrop, fires when the mouse button is released and the dragged item is dropped
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragDrop(System.Windows.Forms.DragEventArgs e)
        {
            //reset the drag cursor
            if (_dragCursorType == DragCursorType.DragIcon)
            {
                this.Cursor = Cursors.Default;
            }

            //hide drag icon for Ghost image
            _formDrag.Visible = false;
            //restore the node on release of the mouse button

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //process file drag
                //get a list of all files dragged
                string[] s = (String[])e.Data.GetData(DataFormats.FileDrop);

                //find the node at the drop point - convert the client point to the form point
                Point clientPoint = this.PointToClient(new Point(e.X, e.Y));
                //identify the node
                TreeNode myNode = null;
                // File drops are checked first, so data carrying both files and a node takes this
                // branch.
                myNode = this.GetNodeAt(clientPoint);

                //confirm node is present
                if (myNode != null)
                {
                    //restore node colours
                    myNode.BackColor = Color.Transparent;
                    myNode.ForeColor = Color.Black;

                    //if files are dragged and dropped fire DragFiles event
                    if (DragOnFiles != null)
                    {
                        //populate file drag event arguments
                        DragFilesEventArgs d = new DragFilesEventArgs();
                        // The files are passed on as received. Without a node under the pointer,
                        // the drop is ignored.
                        d.Files = s;
                        d.TargetNode = myNode;
                        //fire the DragFiles event
                        DragOnFiles(this, d);
                    }

                }
            }
            else
            {
                //process node drag
                //if node is present highlight it, otherwise do nothing
                if (e.Data.GetDataPresent(typeof(ZgNode)))
                {
                    //find the source node
                    TreeNode sourceNode = (TreeNode)e.Data.GetData(typeof(ZgNode));

                    //find the node at the drop point
                    Point myForm = this.PointToClient(new Point(e.X, e.Y));
                    TreeNode destNode = null;
                    destNode = this.GetNodeAt(myForm);

                    //confirm we are dragging a node over
                    if (destNode != null)
                    {
                        //set highlight back to normal
                        destNode.BackColor = Color.Transparent;
                        destNode.ForeColor = Color.Black;

                        //if events assigned, fire Drag Over Node event
                        if (DragOnNode != null)
                        {
                            //populate the drag event object
                            DragCompleteEventArgs d = new DragCompleteEventArgs();
                            // Both nodes are cast to ZgNode, so the target must be a ZgNode. Only
                            // payloads stored as ZgNode reach this branch.
                            d.SourceNode = (ZgNode)sourceNode;
                            d.TargetNode = (ZgNode)destNode;

                            //check if ctrl is held (copy), sets dragevent of
                            //copy as true
                            if (e.KeyState == 8 || ModifierKeys == Keys.Control)
                            {
                                // Ctrl alone makes a copy: KeyState 8, or the keys held where the
                                // drop reports none, as under Mono. Ctrl together with Shift gives
                                // 12 and counts as a move.
                                d.IsCopy = true;
                            }
                            else
                            {
                                d.IsCopy = false;
                            }

                            //fire the OnDragComplete event
                            DragOnNode(this, d);
                        }
                    }
                }
            }

            // This runs after the custom events, so DragDrop subscribers see the drop last.
            base.OnDragDrop(e);
        }

        /// <summary>
        /// Component designer generated code required when using control
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ZpTreeView
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ForeColor = System.Drawing.Color.Black;
            this.LineColor = System.Drawing.Color.Black;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Change image when press escape key
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Mirrors OnDragLeave: it reselects the dragged node, restores the highlight, hides
            // the ghost and raises DragCancel. This happens on every Escape release, whether or
            // not a drag is running.
            if (e.KeyCode == Keys.Escape)
            {
                if (_selectedNode != null)
                {
                    this.SelectedNode = _selectedNode;
                }
                //restore the node to its original colour
                if (_previousNode != null)
                {
                    _previousNode.BackColor = Color.Transparent;
                    _previousNode.ForeColor = Color.Black;
                }
                this.Cursor = Cursors.Default;

                //hide the dragging graphics
                _formDrag.Visible = false;

                //fire the DragCancel event

                if (DragCancel != null)
                {
                    DragItemEventArgs d = new DragItemEventArgs();
                    d.Node = _selectedNode;
                    DragCancel(this, d);
                }
            }
            base.OnKeyUp(e);
        }

    }

    /// <summary>
    /// There is no member 2, and the zero value is Group, which is what an unset ZgNode.ZgType
    /// reads as. Member names are part of every node key.
    /// </summary>
    public class Enums
    {
        public enum NodeType
        {
            Group = 0,
            Contact = 1,
            Device = 3,
            Linkset = 4,
            // The names the main window uses for the same nodes.
            TYPE_GROUP = Group,
            Node_Group = Group,
            TYPE_CONTACTS = Contact,
            Node_Friend = Contact,
            User = Contact,
            ContactDownZapr = Contact,
            Node_FriendsLinkset = Linkset,
        }
    }

    /// <summary>
    /// Raised only for drops onto a node; Files is the dropped file array as received.
    /// </summary>
    public class DragFilesEventArgs : System.EventArgs
    {

        private System.Windows.Forms.TreeNode _targetNode;
        private string[] _files;

        public string[] Files
        {
            get { return _files; }
            set { _files = value; }
        }

        public System.Windows.Forms.TreeNode TargetNode
        {
            get { return _targetNode; }
            set { _targetNode = value; }

        }

    }
    /// <summary>
    /// Both nodes come from casts to ZgNode in OnDragDrop. IsCopy is true only when the key state
    /// is Ctrl alone.
    /// </summary>
    public class DragCompleteEventArgs : System.EventArgs
    {

        private ZgNode _targetNode;
        private ZgNode _sourceNode;
        private bool _IsCopy;

        public ZgNode SourceNode
        {
            get { return _sourceNode; }
            set { _sourceNode = value; }

        }
        public ZgNode TargetNode
        {
            get { return _targetNode; }
            set { _targetNode = value; }

        }
        public bool IsCopy
        {
            get { return _IsCopy; }
            set { _IsCopy = value; }
        }


    }

    /// <summary>
    /// In DragCancel, Node is the node stored by the last item drag.
    /// </summary>
    public class DragItemEventArgs : System.EventArgs
    {
        //properties

        /// <summary>
        /// The tree node to be dragged.
        /// </summary>
        private System.Windows.Forms.TreeNode _node;
        public System.Windows.Forms.TreeNode Node
        {
            get { return _node; }
            set { _node = value; }

        }

    }
}
