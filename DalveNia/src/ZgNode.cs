/*
 * A tree node that carries an identifier, a node type and a copy of its display name, on top of
 * the standard text and image indexes. The full constructor fills all of these at once. Its Name
 * holds the path key that SearchNodes looks up in a node collection. The parameterless constructor
 * sets none of these values, but it does create the component container that Dispose later
 * releases.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;

namespace DalveNia
{
    public class ZgNode : TreeNode
    {
         /// <summary>
         /// Only the parameterless constructor creates this container, so nodes built by the full
         /// constructor give Dispose nothing to release.
         /// </summary>
         private System.ComponentModel.Container components = null;
        private string _zgID;
        private string _nameValue;
        private Enums.NodeType _zgType;
 

        public ZgNode() 
        {
            InitializeComponent();
        }

        public ZgNode(string m_name, int m_index, int m_selectIndex, string pathIdentifier, string m_zgID, Enums.NodeType m_ZgType)
        {
            // Any exception here is logged and swallowed. The assignments after the failing one
            // keep their defaults, and the caller still gets the node.
            try
            {
                this.Text = m_name;
                this.ImageIndex = m_index;
                this.SelectedImageIndex = m_selectIndex;
                this.Name = pathIdentifier;
                this._nameValue = m_name;
                this._zgID = m_zgID;
                this._zgType = m_ZgType;
            }
            catch (Exception e) 
            {
                TraceLog.WriteToExceptionLog("TreeNode-ZgNode:" + e.Message);
            }
        }
        
        public string ZgID
        {
            get
            {
                return _zgID;
            }
            set
            {
                _zgID = value;
            }
        }
        
        public Enums.NodeType ZgType
        {
            get
            {
                return _zgType;
            }
            set
            {
                _zgType = value;
            }
        }
 
        public string NameValue
        {
            get
            {
                return _nameValue;
            }
            set
            {
                _nameValue = value;
            }
        }

        public void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

            }
            catch (Exception e) 
            {
                TraceLog.WriteToExceptionLog("TreeNode-Dispose:" + e.Message);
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
