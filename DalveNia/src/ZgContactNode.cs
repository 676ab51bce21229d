/*
 * A tree node that carries a node type along with its key and display text. The constructor puts
 * the key in Name, which a TreeNodeCollection's string indexer matches when it looks up a node,
 * and puts the text in Text.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;
 

namespace DalveNia
{
    public class ZgContactNode : TreeNode
    {

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This stays Contact until the constructor or the ZgNodeType property sets another type.
        /// </summary>
        private Enums.NodeType _ZgNodeType = Enums.NodeType.Contact;

        public ZgContactNode(Enums.NodeType nodeType, string key, string text)
        {
            InitializeComponent();
            _ZgNodeType = nodeType;
            this.Name = key;
            this.Text = text;
        }

        public Enums.NodeType ZgNodeType
        {
            get
            {
                return _ZgNodeType;
            }
            set
            {
                _ZgNodeType = value;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
