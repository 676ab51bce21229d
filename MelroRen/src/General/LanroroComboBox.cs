/*
 * Draws a combo box whose entries are ComboBoxExItem objects, each shown with an optional image
 * from the attached ImageList and indented by its tree level. Both constructors switch the control
 * to fixed-height owner drawing, so OnDrawItem paints every row. Items added to Items must be
 * ComboBoxExItem instances for their text to appear.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;

namespace MelroRen.General
{
	public class LanroroComboBox : System.Windows.Forms.ComboBox
	{
		#region Fields
		private System.Windows.Forms.ImageList _ImageList;	
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		private System.Collections.Hashtable _ObjectItems;
		#endregion

		#region "Initialzation"

		public LanroroComboBox() :base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Owner drawing sends each row through OnDrawItem, and OwnerDrawFixed gives every row
			// the same height.
			this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;

			_ObjectItems = new Hashtable();
		}

		public LanroroComboBox(System.ComponentModel.IContainer container) :base()
		{
			// Registering with the container means disposing the container also disposes this
			// control.
			container.Add(this);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		}

		#endregion

		public System.Windows.Forms.ImageList ImageList 
		{ 
			get
			{
				return _ImageList;
			}
			set
			{
				_ImageList = value;
			}
		}

		#region "Draw methods"
		protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs ea) 
		{         
			ea.DrawBackground();
			ea.DrawFocusRectangle();

			ComboBoxExItem item;

			System.Drawing.Size sz  = _ImageList != null ? _ImageList.ImageSize : System.Drawing.Size.Empty;
			System.Drawing.Rectangle r = ea.Bounds;
			try
			{
				if (ea.Index >= 0)
				{
  					item = ((ComboBoxExItem)this.Items[ea.Index]);
					// Each level adds ten pixels. For example, a level 2 item with a 16-pixel
					// image draws the image at Left+20 and its text at Left+40 (16+20+4).
					int nWidth = item.Level * 10;
					// The edit portion of the closed box shows the selected item flush left,
					// without tree indentation.
					if ((ea.State & System.Windows.Forms.DrawItemState.ComboBoxEdit) == System.Windows.Forms.DrawItemState.ComboBoxEdit)
					{
						nWidth = 0;
					}

					if (item.ImageIndex != -1)
					{
						_ImageList.Draw(ea.Graphics, r.Left + nWidth, r.Top, item.ImageIndex);
						ea.Graphics.DrawString(item.Text, ea.Font, new SolidBrush(ea.ForeColor),r.Left + sz.Width+ nWidth +4, r.Top);
					}
					else
					{
						// Rows without an image (index -1) are drawn at the left edge with no
						// level indent.
						ea.Graphics.DrawString(item.Text, ea.Font, new SolidBrush(ea.ForeColor),r.Left, r.Top);
					}

				} 
			}
			catch
			{
			}
			
			base.OnDrawItem(ea);
		} 

		#endregion
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region "Components inntialization"
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
