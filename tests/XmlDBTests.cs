/*
 * Tests the XML-backed share database through the process-wide instance that TestEnvironment.XmlDB
 * returns, covering share items, joined groups and plug-ins. Rows are created, read back, changed,
 * counted and removed. Because every test shares one instance, each uses its own user ID (11 to
 * 14) so that counts and lists see no rows from the others. The last test writes the store to
 * Zapr/Zapr.dat under the run's application-data folder and checks that a second instance built by
 * reflection sees the same rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralvobex.ContentSharing.XmlDB;
using Xunit;

namespace Ralvobex.Tests
{
    public class XmlDBTests
    {
        /// <summary>
        /// Each call makes a new GUID-named folder, so two files with the same name never share a
        /// path. The text gives the file a nonzero size, which ShareItems compares against
        /// FileSize.
        /// </summary>
        static string NewFile(string name)
        {
            string dir = Path.Combine(TestEnvironment.AppData, "files-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "content of " + name);
            return path;
        }

        /// <summary>
        /// ShareCount starts at 1, so the Group_Stat call in Groups that adds 2 yields 3. The fixed
        /// join date is what the serialize test expects back after reload.
        /// </summary>
        static GroupInfo Group(int userID, int groupID, string name)
        {
            GroupInfo g = new GroupInfo();
            g.UserID = userID;
            g.GroupID = groupID;
            g.Name = name;
            g.Lang = "en-us";
            g.Description = name + " group";
            g.JoinDateTime = new DateTime(2021, 5, 6);
            g.ShareCount = 1;
            return g;
        }

        /// <summary>
        /// Only user, group and path are set here. Title, size, IsDir, security and the hash code
        /// that later lookups use are all filled in by ShareItem_Prepare.
        /// </summary>
        static ShareItemInfo Prepared(ZaprXmlDB db, int userID, int groupID, string path)
        {
            ShareItemInfo info = new ShareItemInfo();
            info.UserID = userID;
            info.GroupID = groupID;
            info.LocalPath = path;
            Assert.Equal(ZaprXmlDB.ShareItemPrepareResult.Successed, db.ShareItem_Prepare(info));
            return info;
        }

        [Fact]
        public void ShareItems()
        {
            // Group 5 must be joined for user 11 before the group-level counters below can be
            // read.
            ZaprXmlDB db = TestEnvironment.XmlDB();
            db.Group_Join(Group(11, 5, "Travel"));

            string path = NewFile("notes.txt");
            ShareItemInfo info = Prepared(db, 11, 5, path);
            Assert.False(info.IsDir);
            Assert.Equal("notes.txt", info.Title);
            Assert.Equal(new FileInfo(path).Length, info.FileSize);
            Assert.Equal(ShareItemSecurity.Secure, info.Security);
            info.Tags = "a,b";
            info.Thumbnail = new byte[] { 0x0A, 0xFF };
            // ShareItem_New gives the item a positive ItemID. Adding the same info a second time
            // is refused with false.
            Assert.True(db.ShareItem_New(info));
            Assert.True(info.ItemID > 0);
            Assert.False(db.ShareItem_New(info));

            ShareItemInfo again = new ShareItemInfo { UserID = 11, GroupID = 5, LocalPath = path };
            // Preparing a path already shared in that group returns ExsitingLink, and a path with
            // no file behind it returns NotAvailableFile.
            Assert.Equal(ZaprXmlDB.ShareItemPrepareResult.ExsitingLink, db.ShareItem_Prepare(again));
            Assert.Equal(ZaprXmlDB.ShareItemPrepareResult.NotAvailableFile, db.ShareItem_Prepare(new ShareItemInfo { UserID = 11, GroupID = 5, LocalPath = path + ".gone" }));

            // Items are looked up by user, group and the hash code that Prepare assigned.
            ShareItemInfo read = db.ShareItem_GetInfo(11, 5, info.HashCode);
            Assert.Equal(info.ItemID, read.ItemID);
            Assert.Equal(new byte[] { 0x0A, 0xFF }, read.Thumbnail);
            Assert.True(read.IsDir == false && read.Tags == "a,b");

            read.Title = "My notes";
            read.Security = ShareItemSecurity.Public;
            Assert.True(db.ShareItem_Modify(read));
            // The thumbnail is written by its own call, separately from ShareItem_Modify.
            read.Thumbnail = new byte[] { 1, 2, 3 };
            db.ShareItem_SetThumbnail(read);
            ShareItemInfo modified = db.ShareItem_GetInfo(11, 5, info.HashCode);
            Assert.Equal("My notes", modified.Title);
            Assert.Equal(ShareItemSecurity.Public, modified.Security);
            Assert.Equal(new byte[] { 1, 2, 3 }, modified.Thumbnail);

            // Views and downloads are counted on the item and on its group.
            db.ShareItem_Stat(modified, 2, 1);
            // The counts add up: 2+1 page views and 1+0 downloads give 3 and 1, and group 5 also
            // shows 3 page views.
            db.ShareItem_Stat(modified, 1, 0);
            ShareItemInfo counted = db.ShareItem_GetInfo(11, 5, info.HashCode);
            Assert.Equal(3, counted.PageView);
            Assert.Equal(1, counted.Download);
            Assert.Equal(3, db.Group_Info(11, 5).PageView);
            // StatSet replaces the counts rather than adding to them, so the item shows 10 views
            // and the group's download count becomes 4.
            db.ShareItem_StatSet(counted, 10, 4);
            Assert.Equal(10, db.ShareItem_GetInfo(11, 5, info.HashCode).PageView);
            Assert.Equal(4, db.Group_Info(11, 5).Download);

            // Listing: all of a user's items, one group's page by page.
            ShareItemInfo other = Prepared(db, 11, (int)ZaprXmlDB.GroupID.MySharing, NewFile("photo.png"));
            // The new item sits in MySharing, so ListAll for user 11 returns both items while the
            // group-5 page holds only notes.txt.
            Assert.True(db.ShareItem_New(other));
            Assert.Equal(2, db.ShareItem_ListAll(11).Length);
            int count = 0;
            ShareItemInfo[] page = db.ShareItem_ListGroup(11, 5, 0, 10, ref count);
            Assert.Equal(1, count);
            Assert.Equal(info.HashCode, page.Single().HashCode);
            // With a page size of 1, count still comes back as 2, because it reports the total
            // number of matching items, not the length of the page.
            db.ShareItem_ListGroup(11, (int)ZaprXmlDB.GroupID.All, 0, 1, ref count);
            Assert.Equal(2, count);

            // An item whose file is gone drops out of the list.
            File.Delete(other.LocalPath);
            // The row is still stored, but ListAll leaves out an item whose file no longer exists.
            Assert.Single(db.ShareItem_ListAll(11));

            // Every item of user 11 in group 5 is removed, which makes the earlier item
            // unreadable.
            db.ShareItem_RemoveGroupItems(11, 5);
            Assert.Null(db.ShareItem_GetInfo(11, 5, info.HashCode));

            ShareItemInfo removable = Prepared(db, 11, 5, NewFile("x.txt"));
            db.ShareItem_New(removable);
            Assert.True(db.ShareItem_Remove(removable));
            Assert.Null(db.ShareItem_GetInfo(11, 5, removable.HashCode));
        }

        [Fact]
        public void Groups()
        {
            // Group_IsJoined returns null until the group is joined, and a second join returns
            // false.
            ZaprXmlDB db = TestEnvironment.XmlDB();
            GroupInfo group = Group(12, 7, "Music");
            Assert.Null(db.Group_IsJoined(group));
            Assert.True(db.Group_Join(group));
            Assert.False(db.Group_Join(group));
            Assert.NotNull(db.Group_IsJoined(group));
            Assert.Contains(db.Group_List(12), g => g.GroupID == 7 && g.Name == "Music");
            Assert.DoesNotContain(db.Group_List(13), g => g.GroupID == 7);

            // The group's share count goes from 1 to 3 and its page views become 5. SortColumn
            // stays at -1 until a sort order is stored.
            db.Group_Stat(group, 2, 5, 1);
            GroupInfo info = db.Group_Info(12, 7);
            Assert.Equal(3, info.ShareCount);
            Assert.Equal(5, info.PageView);
            Assert.Equal(-1, info.SortColumn);
            db.Group_SetSortInfo(group, 2, SortOrder.Descending);
            info = db.Group_Info(12, 7);
            Assert.Equal(2, info.SortColumn);
            Assert.Equal(SortOrder.Descending, info.SortOrder);

            ShareItemInfo item = Prepared(db, 12, 7, NewFile("song.mp3"));
            db.ShareItem_New(item);
            // Quitting a group also drops its share items, and quitting again returns false.
            Assert.True(db.Group_Quit(group));
            Assert.Null(db.Group_Info(12, 7));
            Assert.Null(db.ShareItem_GetInfo(12, 7, item.HashCode));
            Assert.False(db.Group_Quit(group));
        }

        [Fact]
        public void Plugins()
        {
            ZaprXmlDB db = TestEnvironment.XmlDB();
            // A plug-in is identified by its file name together with its user ID.
            PluginInfo p = new PluginInfo { FileName = "fanfou.dll", UserID = 13, InstallDateTime = new DateTime(2022, 1, 1), Name = "fanfou", Version = "1.0", Enable = true, Config = "" };
            Assert.Null(db.Plugin_IsInstalled(p));
            Assert.True(db.Plugin_New(p));
            Assert.False(db.Plugin_New(p));
            Assert.NotNull(db.Plugin_IsInstalled(p));

            p.Enable = false;
            p.Version = "1.1";
            // Modify stores Enable and Version, while the config is written separately by
            // UpdateConfig.
            Assert.True(db.Plugin_Modify(p));
            p.Config = "c2V0dGluZ3M=";
            Assert.True(db.Plugin_UpdateConfig(p));
            PluginInfo read = db.Plugin_Info("fanfou.dll", 13);
            Assert.False(read.Enable);
            Assert.Equal("1.1", read.Version);
            Assert.Equal("c2V0dGluZ3M=", read.Config);
            Assert.Contains(db.Plugin_List(13), x => x.FileName == "fanfou.dll" && x.UserID == 13);
            Assert.DoesNotContain(db.Plugin_List(12), x => x.UserID == 13);

            Assert.True(db.Plugin_Remove(p));
            Assert.Null(db.Plugin_Info("fanfou.dll", 13));
            Assert.False(db.Plugin_Remove(p));
        }

        [Fact]
        public void SerializeThenDeserializeInAFreshInstance()
        {
            // This setup gives the saved file a group, an item with a thumbnail and counts, and a
            // plug-in to carry across.
            ZaprXmlDB db = TestEnvironment.XmlDB();
            db.Group_Join(Group(14, 9, "Books"));
            ShareItemInfo item = Prepared(db, 14, 9, NewFile("book.txt"));
            item.Thumbnail = new byte[] { 7, 8 };
            db.ShareItem_New(item);
            db.ShareItem_Stat(item, 4, 2);
            db.Plugin_New(new PluginInfo { FileName = "p.dll", UserID = 14, InstallDateTime = new DateTime(2022, 2, 2), Enable = true, Config = "x" });
            Assert.True(db.Serialize());
            Assert.True(File.Exists(Path.Combine(TestEnvironment.AppData, "Zapr", "Zapr.dat")));

            // The constructor is not public, so a separate instance is built by reflection,
            // outside the singleton, and it reads the file that Serialize wrote.
            ZaprXmlDB fresh = (ZaprXmlDB)Activator.CreateInstance(typeof(ZaprXmlDB), true);
            ShareItemInfo read = fresh.ShareItem_GetInfo(14, 9, item.HashCode);
            Assert.Equal(item.ItemID, read.ItemID);
            Assert.Equal(4, read.PageView);
            Assert.Equal(new byte[] { 7, 8 }, read.Thumbnail);
            Assert.Equal(item.LocalPath, read.LocalPath);
            Assert.Equal(new DateTime(2021, 5, 6), fresh.Group_Info(14, 9).JoinDateTime);
            Assert.True(fresh.Plugin_Info("p.dll", 14).Enable);

            // New rows in the fresh instance get new item IDs.
            ShareItemInfo next = Prepared(fresh, 14, 9, NewFile("next.txt"));
            Assert.True(fresh.ShareItem_New(next));
            Assert.True(next.ItemID > item.ItemID);
        }
    }
}
