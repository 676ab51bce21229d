using System;
using System.Collections;
using System.Windows.Forms;

namespace MelroRen.General
{
	#region "items"
	/// <summary>
	/// Those reusable classes will be the part of your next project
	/// </summary>
	/// <remarks>
	/// Each item in the Combobox has  Text, ImageIndex and Level
	/// TreeView style single inheritance has been implemented
	/// 
	/// Item Stucture is:
	///<table border="1" cellpadding="1" cellspacing="1" style="width: 38%">
	///   <tbody>
	///      <tr>
	///        <td style="width: 572px">Desktop</td>
	///      </tr>
	///      <tr>
	///        <td style="width: 572px"> Documents</td>
	///      </tr>
	///      <tr>
	///        <td style="width: 572px"> Dowloads</td>
	///      </tr>
	///      <tr>
	///        <td style="width: 572px">Pictures</td>
	///      </tr>
	///    </tbody>
	///  </table>
	///
	/// Level for the above items are 0, 1,2,3 resp. So when Dumped into the 
	/// combobox, we do the following
	///
	/// Desktop
	///  -- Documents
	///  ---- Dowloads
	///  ------Pictures
	/// </remarks>
	public class ComboBoxExItem
	{
		private string _text; 
		private int _imageIndex; 
		private string _Path;//System.IO.Path - Like file path for the file path
		private int _Level;
		private ComboBoxExItem _ParentItem = null;
		private ItemList _ChildItems = new ItemList();
		private bool _IsStaticVisible;
		private bool _IsVisible;
		private object _Tag;
		
		/// <summary>
		/// Overload Constrcutor
		/// initializes items, path on the shel;
		/// </summary>
		/// <param name="text">Item name</param>
		/// <param name="imageIndex">Image index from the attached image list</param>
		/// <param name="path">required path</param>
		/// <param name="parentItem">item reqired for overseeing the hearchies</param>
		public ComboBoxExItem(string text, int imageIndex,string path, ComboBoxExItem parentItem)
		{
			_text=text;
			_imageIndex=imageIndex;
			_Path = path;

			// A root item has level 0, and each child is one level deeper than its parent.
			if(parentItem != null)
			{
				_Level = parentItem.Level + 1;
			}
			else
			{
				_Level = 0;
			}


			if(parentItem!=null)
			{
				// Duplicates are detected by Path, not by reference. A second child with an
				// existing path gets no parent, is not added to the children, and is marked as a
				// placeholder.
				if(!parentItem._ChildItems.Contains(this))
				{
					_ParentItem = parentItem;
					_ParentItem.ChildItems.Add(this);
				}
				else
				{
					// Setting the text to "?" marks this item as a placeholder, and ComboItemList
					// refuses to accept it.
					this.Text = "?";
				}
			}		
		}

		
		/// <summary>
		/// This constructor behaves like the one above, but also records the IsStaticVisible flag.
		/// </summary>
		public ComboBoxExItem(string text, int imageIndex,string path, ComboBoxExItem parentItem, bool isStaticVisible)
		{
			_text=text;
			_imageIndex=imageIndex;
			_Path = path;
			
			if(parentItem != null)
			{
				_Level = parentItem.Level + 1;
			}
			else
			{
				_Level = 0;
			}

			_IsStaticVisible = isStaticVisible;
			
			
			if(parentItem!=null)
			{
				if(!parentItem._ChildItems.Contains(this))
				{
					_ParentItem = parentItem;
					_ParentItem.ChildItems.Add(this);
				}
				else
				{
					this.Text = "?";
				}
			}		
		}

		#region Properties
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}

		public ComboBoxExItem ParentItem
		{
			get { return _ParentItem;}
			set { _ParentItem = value; }
		}

		public ItemList ChildItems
		{
			get { return _ChildItems; }
			set { _ChildItems = value; }
		}

		/// <summary>
		/// Item Name
		/// </summary>
		public string Text
		{
			get{ return _text; }
			set { _text = value; }
		}

		public int ImageIndex
		{
			get { return _imageIndex; }
			set { _imageIndex = value; }	
		}

		public int Level
		{
			get { return _Level; }
			set { _Level = value; }	
		}

		public string Path
		{
			get { return _Path; }
			set { _Path = value; }
		}


		public bool IsStaticVisible
		{
			get { return _IsStaticVisible; }
			set { _IsStaticVisible = value; }
		}

		public bool IsVisible
		{
			get { return _IsVisible; }
			set { _IsVisible = value; }
		}
		#endregion

		/// <summary>
		/// Returns Item Name in form of a string 
		/// </summary>
		public override string ToString()
		{
			// The combo box shows this text when it displays the item.
			return _text;
		}
	}
	#endregion
	#region "ComboItemList"
	/// <summary>
	/// Because our combobox control inherits from System.Windows.Forms.ComboBox, It behaves
	/// like one and all ArrayList methods will be available to the user
	/// The Requirement came up becuase I was working on a project to integrate a file dialog
	/// in form of ComboBox and didnt want the users to get mislead by the "Questions"(?) 
	/// I had plugged in to act as a placeholders..such for tests
	/// </summary>
	public class ComboItemList: ArrayList
	{
		/// <summary>
		/// Placeholder items with the text "?" are dropped, and -1 is returned in place of an
		/// index.
		/// </summary>
		public override int Add(object value)
		{
			ComboBoxExItem item = (ComboBoxExItem) value;
			if(item.Text != "?")
			{
				return base.Add (value);
			}
			else
			{
				return -1;
			}
		}
		
		/// <summary>
		/// Placeholder items are skipped without any error, so the list keeps its current length.
		/// </summary>
		public override void Insert(int index, object value)
		{
			ComboBoxExItem item = (ComboBoxExItem) value;
			if(item.Text != "?")
			{
				base.Insert (index, value);
			}
		}

	}
	#endregion
	#region "ItemList"
	/// <summary>
	/// Classto prevent duplication while adding object to group 
	/// </summary>
	public class ItemList:ArrayList
	{
		/// <summary>
		/// Holds the path of every added item, in the same order as the items themselves, so that
		/// Contains can test by path.
		/// </summary>
		ArrayList _PathList = new ArrayList();


		/// <summary>
		/// Two items count as equal here when their paths match, even if the objects differ.
		/// </summary>
		public override bool  Contains(object item)
		{
			if(item is ComboBoxExItem)
			{
                return _PathList.Contains(((ComboBoxExItem)item).Path);
			}
			return base.Contains(item);
		}

		public override int Add( object value )
		{
			ComboBoxExItem item = (ComboBoxExItem)value;

			// The path is recorded before the item is stored, which keeps the path list in step
			// with the items.
			_PathList.Add(item.Path);
			return base.Add(value);
		}

		public override void Clear()
		{
			// Both lists are cleared together, so a path can be added again afterwards.
			_PathList.Clear();
			base.Clear();
		}

	
		
	}
	#endregion
}
