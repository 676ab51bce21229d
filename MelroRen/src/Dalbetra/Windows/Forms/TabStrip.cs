using System;
using System.Windows.Forms;

namespace Dalbetra.Windows.Forms
{
    /// <summary>
    /// A button of a TabStrip.
    /// </summary>
    public class TabStripButton : ToolStripButton
    {
        public TabStripButton()
        {
            CheckOnClick = false;
        }
    }

    /// <summary>
    /// A row of tab buttons, one of them selected; a click selects a tab and raises
    /// SelectedTabChanged.
    /// </summary>
    public class TabStrip : ToolStrip
    {
        private TabStripButton _selected;

        public event EventHandler<SelectedTabChangedEventArgs> SelectedTabChanged;

        public TabStripButton SelectedTab
        {
            get { return _selected; }
            set
            {
                if (_selected == value) return;
                if (_selected != null) _selected.Checked = false;
                _selected = value;
                if (_selected != null) _selected.Checked = true;
                if (SelectedTabChanged != null) SelectedTabChanged(this, new SelectedTabChangedEventArgs(_selected));
            }
        }

        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            base.OnItemClicked(e);
            TabStripButton tab = e.ClickedItem as TabStripButton;
            if (tab != null) SelectedTab = tab;
        }
    }
}
