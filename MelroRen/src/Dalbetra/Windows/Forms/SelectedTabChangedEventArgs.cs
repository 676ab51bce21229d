/*
 * Event data carrying one tab button, set in the constructor and read-only afterwards; a null tab
 * is stored as given.
 */
using System;
using System.Windows.Forms;

namespace Dalbetra.Windows.Forms
{
	public class SelectedTabChangedEventArgs: EventArgs
	{
		public readonly TabStripButton SelectedTab;
		public SelectedTabChangedEventArgs(TabStripButton tab)
		{
			this.SelectedTab=tab;
		}
	}

}
