/*
 * Drives the program's Windows Forms controls as a user would and checks what they draw or report:
 * image button states, the panel title, sorting in the sharing list view, the contact tree's node
 * images, search and drop reports, the group share table in SharePanel, and the fixed-folder
 * picture dialog. Two nested subclasses expose protected event methods so the facts can raise
 * mouse and drop events directly. Filled makes solid test images and Shown reads back what a
 * control painted. Most facts call local.init(null) first, because the controls look up localized
 * strings and images.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalveNia;
using MelroRen.General;
using MelroRen.General.RalvobexListViews;
using MelroRen.RalvobexButtons;
using MelroRen.ZaprPanels.LoginForm.SharePanel;
using Ralvobex.ContentSharing.Localization;
using XPTable.Models;
using Xunit;

namespace Ralvobex.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Exposes OnMouseEnter and OnMouseDown so a fact can move the button into its hover and
        /// pressed states without a real mouse.
        /// </summary>
        class PressableButton : ZpImageButton
        {
            public void Enter() { OnMouseEnter(EventArgs.Empty); }
            public void Press() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)); }
        }

        /// <summary>
        /// Exposes OnDragDrop so a drop can be raised with hand-made DragEventArgs instead of a
        /// real drag.
        /// </summary>
        class DroppableTree : ZpTreeView
        {
            public void Drop(DragEventArgs e) { OnDragDrop(e); }
        }

        static Bitmap Filled(Color color)
        {
            Bitmap b = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(b)) g.Clear(color);
            return b;
        }

        /// <summary>
        /// DrawToBitmap paints the control into an off-screen bitmap. With solid-colour state
        /// images, the centre pixel tells which image the control drew.
        /// </summary>
        static Color Shown(Control c)
        {
            using (Bitmap b = new Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
                return b.GetPixel(c.Width / 2, c.Height / 2);
            }
        }

        [Fact]
        public void ImageButtonShowsThePictureOfEachState()
        {
            local.init(null);
            PressableButton login = new PressableButton();
            login.ButtomName = ZpImageButton.ButtonType.Login;
            // Setting ButtomName loads the login image list, which must hold four state images.
            // The button takes the size of the cold image.
            Assert.Equal(4, RalvobexImageList._LoginImageList.Count);
            Assert.Equal(local.getImage("Button_Login_Cold").Size, login.Size);

            RalvobexImageList states = new RalvobexImageList();
            foreach (Color c in new[] { Color.Red, Color.Green, Color.Blue, Color.Yellow }) states.AddImage(Filled(c));
            login.ImageList = states;
            // The four images map in order to the button's states. Red shows before any event,
            // green after Enter, blue after Press, and yellow once Active is false.
            Assert.Equal(Color.Red.ToArgb(), Shown(login).ToArgb());
            login.Enter();
            Assert.Equal(Color.Green.ToArgb(), Shown(login).ToArgb());
            login.Press();
            Assert.Equal(Color.Blue.ToArgb(), Shown(login).ToArgb());
            login.Active = false;
            Assert.Equal(Color.Yellow.ToArgb(), Shown(login).ToArgb());
        }

        [Fact]
        public void PanelTitleShowsItsTitleImageAndLocalizedHelpLink()
        {
            local.init(null);
            PanelTitle title = new PanelTitle();
            title.TitleName = "Share";
            title.TitleImageType = PanelTitle.IamgeType.Mail;
            // OnLanguageChange must keep the title set before it and fill the help link text and
            // the image chosen by TitleImageType.
            title.OnLanguageChange();
            Assert.Equal("Share", title.TitleName);
            Assert.Contains(title.Controls.Find("lklblHelp", true), c => c.Text == local.getString("Form", "PanelTitle_Link_Help"));
            Assert.Contains(title.Controls.Find("pctImage", true), c => ((PictureBox)c).Image != null);
        }

        [Fact]
        public void SharingListViewSortsByAColumnBothWays()
        {
            using (Form form = new Form())
            {
                SharingListView list = new SharingListView();
                form.Controls.Add(list);
                // The list is shown on a form before items are sorted, so the sort and the header
                // text changes work on a live control.
                form.Show();
                list.View = View.Details;
                list.Columns.Add("Name");
                list.Columns.Add("Size");
                foreach (string[] row in new[] { new[] { "b", "2" }, new[] { "c", "1" }, new[] { "a", "3" } })
                    list.Items.Add(new ListViewItem(row));

                // Sort with an order puts an arrow at the end of the column's header text. Sort(0)
                // with no order then reverses that column's current order: ascending becomes c, b,
                // a.
                list.Sort(0, SortOrder.Ascending);
                Assert.Equal(new[] { "a", "b", "c" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.EndsWith("▲", list.Columns[0].Text);
                list.Sort(0);
                Assert.Equal(new[] { "c", "b", "a" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Sorting by Size as text 1, 2, 3 gives c, b, a. The arrow leaves the Name header,
                // whose text goes back to plain "Name".
                list.Sort(1, SortOrder.Ascending);
                Assert.Equal(new[] { "c", "b", "a" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal("Name", list.Columns[0].Text);
            }
        }

        [Fact]
        public void ContactTreeKeysNodesShowsStatusAndReportsDrops()
        {
            local.init(null);
            using (Form form = new Form())
            {
                DroppableTree tree = new DroppableTree();
                tree.Dock = DockStyle.Fill;
                form.Controls.Add(tree);
                form.Show();
                // Nodes are created under the tree or under another node. The asserts pin the
                // image index for each node type and flag pair used here.
                ZgNode friends = tree.CreateNode("7", "Friends", DalveNia.Enums.NodeType.Group, false, false, 0, tree);
                ZgNode ann = tree.CreateNode("ann", "Ann", DalveNia.Enums.NodeType.Contact, true, true, 0, tree);
                ZgNode bob = tree.CreateNode("bob", "Bob", DalveNia.Enums.NodeType.Contact, false, true, 0, friends);
                Assert.Equal(6, ann.ImageIndex);
                Assert.Equal(7, bob.ImageIndex);
                Assert.Equal(9, friends.ImageIndex);

                ArrayList found = new ArrayList();
                // SearchNodes finds bob nested inside Friends when it searches from the tree root.
                tree.SearchNodes(found, "bob", DalveNia.Enums.NodeType.Contact, tree);
                Assert.Same(bob, found.Cast<ZgNode>().Single());

                DragCompleteEventArgs dropped = null;
                tree.DragOnNode += (s, e) => dropped = e;
                // Friends is expanded so that its Bounds lie on screen. The drop point is
                // converted to screen coordinates, as DragEventArgs carries them.
                friends.Expand();
                Point target = tree.PointToScreen(new Point(friends.Bounds.X + 2, friends.Bounds.Y + 2));
                // Dropped as Mono reports it, KeyState 0, with Ctrl held: a copy; without: a move.
                TestEnvironment.Ctrl(true, target);
                tree.Drop(new DragEventArgs(new DataObject(typeof(ZgNode).FullName, ann), 0, target.X, target.Y, DragDropEffects.Move, DragDropEffects.Move));
                TestEnvironment.Ctrl(false, target);
                // DragOnNode reports the dragged and target nodes. IsCopy follows whether Ctrl was
                // held, since the KeyState passed in is 0 for both drops.
                Assert.Same(ann, dropped.SourceNode);
                Assert.Same(friends, dropped.TargetNode);
                Assert.True(dropped.IsCopy);
                tree.Drop(new DragEventArgs(new DataObject(typeof(ZgNode).FullName, ann), 0, target.X, target.Y, DragDropEffects.Move, DragDropEffects.Move));
                Assert.False(dropped.IsCopy);
            }
        }

        [Fact]
        public void GroupShareTableListsAndSortsByNameDateAndSecurity()
        {
            local.init(null);
            SharePanel panel = new SharePanel();
            string[] names = { "beta.txt", "alpha.txt", "gamma.txt" };
            DateTime[] dates = { new DateTime(2021, 3, 1), new DateTime(2022, 1, 1), new DateTime(2020, 6, 1) };
            SharePanel.ShareItemSecure[] security = { SharePanel.ShareItemSecure.Secure, SharePanel.ShareItemSecure.Public, SharePanel.ShareItemSecure.Public };
            for (int i = 0; i < 3; i++)
            {
                Row row = new Row();
                row.Tag = names[i];
                // Each cell's Data holds the typed value behind its text: the item type, the date
                // and the security level.
                row.Cells.Add(new Cell(names[i]) { Data = SharePanel.ShareItemType.File });
                row.Cells.Add(new Cell(dates[i].ToString("yyyy-MM-dd")) { Data = dates[i] });
                row.Cells.Add(new Cell("") { Data = security[i] });
                // The same group id, -1, is passed to AddShare and SortGroup. The rows are then
                // read back from the table of the current group panel.
                Assert.True(panel.AddShare(-1, row));
            }
            Table table = panel.GetCurrentGroupPanel().Table;
            Func<string[]> order = () => table.TableModel.Rows.Cast<Row>().Select(r => (string)r.Tag).ToArray();

            panel.SortGroup(-1, 0, SortOrder.Ascending);
            Assert.Equal(new[] { "alpha.txt", "beta.txt", "gamma.txt" }, order());
            // The dates are 2021 for beta, 2022 for alpha and 2020 for gamma. Descending therefore
            // gives alpha, beta, gamma (newest first), and ascending gives the reverse.
            panel.SortGroup(-1, 1, SortOrder.Descending);
            Assert.Equal(new[] { "alpha.txt", "beta.txt", "gamma.txt" }, order());
            panel.SortGroup(-1, 1, SortOrder.Ascending);
            Assert.Equal(new[] { "gamma.txt", "beta.txt", "alpha.txt" }, order());
            // Sorting by security descending puts beta, the only Secure item, first. Only the
            // sorted column keeps a SortOrder, because Sort resets the others to None.
            panel.SortGroup(-1, 2, SortOrder.Descending);
            Assert.Equal("beta.txt", order()[0]);
            Assert.Equal(SortOrder.Descending, table.ColumnModel.Columns[2].SortOrder);
            // The share count label reflects the three rows added above.
            Assert.Equal("3", panel.GetCurrentGroupPanel().pnlGroupShare.lblFileShareCount.Text);
        }

        [Fact]
        public void FixedDirDialogListsImagesAndReturnsTheChosenOne()
        {
            local.init(null);
            // A fresh folder holds one PNG and one text file, and only the image may be listed.
            string root = Path.Combine(TestEnvironment.AppData, "pictures-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            Filled(Color.Red).Save(Path.Combine(root, "me.png"));
            File.WriteAllText(Path.Combine(root, "notes.txt"), "x");
            using (MelroRen.RalvobexBrowser.RalvobexFixedDirDialogForm dialog = new MelroRen.RalvobexBrowser.RalvobexFixedDirDialogForm(root))
            {
                dialog.Show();
                ListView list = (ListView)dialog.Controls.Find("lvFilesDirectories", true).Single();
                string[] listed = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                Assert.Contains("me.png", listed);
                Assert.DoesNotContain("notes.txt", listed);

                list.Items.Cast<ListViewItem>().First(i => i.Text == "me.png").Selected = true;
                // OnClick is protected, so it is invoked through reflection. This presses Add with
                // me.png selected, which must close the dialog with OK and the file's full path.
                dialog.Controls.Find("btnAdd", true).Single().GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(dialog.Controls.Find("btnAdd", true).Single(), new object[] { EventArgs.Empty });
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(Path.Combine(root, "me.png"), dialog.selectedFile);
            }
        }
    }
}
