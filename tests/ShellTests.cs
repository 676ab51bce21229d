/*
 * Tests AppShell, the local database layer, through the string-encoded answers it returns. Many
 * methods join records with Library.RecordSplitCharacter and columns with
 * Library.ColumnSplitCharacter, sometimes after a metadata prefix split by
 * Library.MetaSplitCharacter. Records drops that prefix and splits the records, Columns splits one
 * record, and the asserts address fields by column index. Contact and Link fill every field of a
 * contact or shared item. Each test uses its own owner name, so rows written by other tests on the
 * shared shell do not change its counts.
 */
using System;
using System.Linq;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using Sylelor.ContentSharing.Shell;
using Xunit;

namespace Ralvobex.Tests
{
    public class ShellTests
    {
        static string[] Records(string answer)
        {
            // The record list is everything after the last meta separator. Without a separator
            // LastIndexOf gives -1, so the whole answer is kept.
            answer = answer.Substring(answer.LastIndexOf(Library.MetaSplitCharacter) + 1);
            // An empty remainder gives no records, rather than the one empty string that Split
            // would return.
            return answer.Length == 0 ? new string[0] : answer.Split(Library.RecordSplitCharacter.ToCharArray());
        }

        static string[] Columns(string record)
        {
            // Because of ToCharArray, Split cuts at any one of the separator's characters.
            return record.Split(Library.ColumnSplitCharacter.ToCharArray());
        }

        /// <summary>
        /// The record ID 77 is fixed, and the device GUID "(null)" matches the device argument that
        /// the lookups below pass.
        /// </summary>
        static ObjectContactDevice Contact(string owner, string userID, string email, string status)
        {
            ObjectContactDevice c = new ObjectContactDevice();
            c.SylelorUserID = owner;
            c.SylelorContactDisplayName = userID + " name";
            c.SylelorContactUserID = userID;
            c.ZWSContactRecordID = "77";
            c.EmailAddress = email;
            c.BlockNotification = "0";
            c.ContactStatus = status;
            c.ContactDevGUID = "(null)";
            c.ContactPublicIP = "127.0.0.1";
            c.ContactPort = "8080";
            c.LastVisitDateTime = "0";
            c.IsRegistered = "1";
            c.IsOnline = "0";
            c.ContactPrivateIP = "127.0.0.1";
            c.DeviceFriendlyName = "laptop";
            return c;
        }

        /// <summary>
        /// The path hash from SylelorHashCode.GetPathHashCode is the key for the hash lookups.
        /// Secure items get the password "pw", and directories get size 0 while files get 1234,
        /// values the list asserts read back.
        /// </summary>
        static ObjectLink Link(string owner, string path, bool dir, ObjectLink.SecurityType security)
        {
            ObjectLink link = new ObjectLink();
            link.SylelorUserName = owner;
            link.LocalPath = path;
            link.FileName = System.IO.Path.GetFileName(path);
            link.DisplayName = "Title of " + link.FileName;
            link.Comment = "About " + link.FileName;
            link.IsDirection = dir;
            link.Security = security;
            link.SecurityPassword = security == ObjectLink.SecurityType.Secure ? "pw" : "";
            link.FileHashCode = SylelorHashCode.GetPathHashCode(path);
            link.DateModified = new DateTime(2020, 1, 2);
            link.DateCreated = new DateTime(2020, 1, 1);
            link.FileSize = dir ? 0 : 1234;
            return link;
        }

        [Fact]
        public void PropertiesAndTheMissingValue()
        {
            AppShell shell = TestEnvironment.Shell();
            Assert.True(shell.CheckSchema());
            // SetPropertyValue returns 1, and the stored value comes back with its surrounding
            // spaces trimmed.
            Assert.Equal(1, shell.SetPropertyValue(Library.SylelorUserName, " reader "));
            Assert.Equal("reader", shell.GetPropertyValue(Library.SylelorUserName));
            // An unknown name returns a sentinel text, not null.
            Assert.Equal("!NO VALUE!", shell.GetPropertyValue("NoSuchProperty"));
            shell.SetDeviceName("laptop");
            Assert.Equal("laptop", shell.GetDeviceName);
        }

        /// <summary>
        /// Created in a domain of its own, so TestEnvironment.Shell there opens a new shell; it
        /// returns only strings, which marshal back.
        /// </summary>
        public class FreshShellProbe : MarshalByRefObject
        {
            public string[] Properties(string[] names)
            {
                return names.Select(TestEnvironment.Shell().GetPropertyValue).ToArray();
            }
        }

        [Fact]
        public void TheShippedDatabaseHoldsThePortalAndServiceAddressesBeforeAnySignIn()
        {
            // A domain of its own opens a fresh copy of the shipped sylelor.dat.
            string[] values = TestEnvironment.InOwnDomain<FreshShellProbe>("fresh database", p => p.Properties(new[] { Library.DomainURL, Library.SylelorWebServicePath }));
            Assert.Equal(new[] { "http://www.portal.example/", "http://www.service.example/webservice/ZWService.asmx" }, values);
        }

        [Fact]
        public void Contacts()
        {
            AppShell shell = TestEnvironment.Shell();
            int ann = shell.AddContacts(Contact("owner1", "ann", "ann@mail.example", "1"));
            int bob = shell.AddContacts(Contact("owner1", "bob", "bob@mail.example", "2"));
            // IDs are positive and grow with each insert, and later asserts use that to tell ann
            // from bob.
            Assert.True(ann > 0 && bob > ann);

            // This answer has no meta prefix, so it is split directly. Per these asserts, columns
            // 0, 3, 5, 7, 10 and 11 hold the record ID, contact user ID, email, status, registered
            // flag and online flag.
            string[] all = shell.GetContactNames("owner1").Split(Library.RecordSplitCharacter.ToCharArray());
            Assert.Equal(2, all.Length);
            string[] first = Columns(all[0]);
            Assert.Equal(ann.ToString(), first[0]);
            Assert.Equal("ann", first[3]);
            Assert.Equal("ann@mail.example", first[5]);
            Assert.Equal("1", first[7]);
            Assert.Equal("1", first[10]);
            Assert.Equal("0", first[11]);
            // An owner with no contacts gives null, not an empty string.
            Assert.Null(shell.GetContactNames("nobody"));

            string[] single = Columns(shell.GetSingleContactUser("owner1", "bob", "(null)"));
            Assert.Equal(bob.ToString(), single[0]);
            Assert.Equal("bob@mail.example", single[5]);
            Assert.Equal("laptop", single[18]);
            Assert.Equal(ann.ToString(), Columns(shell.GetSingleContactEmail("owner1", "ANN@mail.example", "(null)"))[0]);
            Assert.Null(shell.GetSingleContactUser("owner1", "carl", "(null)"));

            Assert.Equal("2", shell.GetContactStatus("owner1", "bob"));
            Assert.Equal("1", shell.GetContactStatusEmail("owner1", "ann@mail.example"));
            // An unknown contact's status is the empty string, unlike the null that the
            // single-contact lookups return.
            Assert.Equal("", shell.GetContactStatus("owner1", "carl"));

            ObjectContactDevice changed = Contact("owner1", "bob", "bob@mail.example", "1");
            // The changed object carries the record ID returned by AddContacts, and column 2 then
            // shows the new display name.
            changed.SylelorUserRecordID = bob;
            changed.SylelorContactDisplayName = "Bobby";
            Assert.True(shell.ModifyContact(changed));
            Assert.Equal("Bobby", Columns(shell.GetSingleContactUser("owner1", "bob", "(null)"))[2]);

            int group = shell.AddGroup(new ObjGroup { OwnerUserName = "owner1", GroupName = "Friends" });
            shell.AddContactToGroup("owner1", ann, group);
            // ann is in Friends and bob is in no group, so each list holds exactly one ID.
            Assert.Equal(new[] { ann.ToString() }, Records(shell.GetContactsInGroup("owner1", group)).Select(r => Columns(r)[0]));
            Assert.Equal(new[] { bob.ToString() }, Records(shell.GetContactsNoInGroup("owner1")).Select(r => Columns(r)[0]));

            shell.DeleteContact(bob);
            Assert.Null(shell.GetSingleContactUser("owner1", "bob", "(null)"));
            // After bob is deleted, the ungrouped list is empty, because ann is still in a group.
            Assert.Empty(Records(shell.GetContactsNoInGroup("owner1")));
        }

        [Fact]
        public void Groups()
        {
            AppShell shell = TestEnvironment.Shell();
            int c = shell.AddContacts(Contact("owner2", "dan", "dan@mail.example", "1"));
            Assert.True(shell.IsGroupNameAvailable("owner2", "Family"));
            int family = shell.AddGroup(new ObjGroup { OwnerUserName = "owner2", GroupName = "Family" });
            Assert.True(family > 0);
            // Group names are checked per owner and ignore case: "family" is taken for owner2,
            // while "Family" is still free for owner3.
            Assert.False(shell.IsGroupNameAvailable("owner2", "family"));
            Assert.True(shell.IsGroupNameAvailable("owner3", "Family"));

            shell.AddContactToGroup("owner2", c, family);
            Assert.Contains(Library.ColumnSplitCharacter, shell.GetSingleContactGroup("owner2", c.ToString(), family.ToString()));

            // RenameGroup returns the number of rows changed.
            Assert.Equal(1, shell.RenameGroup(family, "Relatives"));
            string[] group = Columns(Records(shell.GetGroupsByOwner("owner2")).Single());
            Assert.Equal(family.ToString(), group[0]);
            Assert.Equal("Relatives", group[2]);

            shell.RemoveContactToGroup("owner2", c, family);
            Assert.Null(shell.GetSingleContactGroup("owner2", c.ToString(), family.ToString()));

            Assert.Equal(1, shell.DeleteGroup("owner2", family));
            // No column separator remains in the owner's answer, which means no group record is
            // left.
            Assert.DoesNotContain(Library.ColumnSplitCharacter, shell.GetGroupsByOwner("owner2"));
        }

        [Fact]
        public void SharedItems()
        {
            AppShell shell = TestEnvironment.Shell();
            int contact = shell.AddContacts(Contact("owner4", "eve", "eve@mail.example", "1"));
            int group = shell.AddGroup(new ObjGroup { OwnerUserName = "owner4", GroupName = "Work" });
            ObjectLink file = Link("owner4", "/data/share/report.pdf", false, ObjectLink.SecurityType.Public);
            ObjectLink folder = Link("owner4", "/data/share/photos", true, ObjectLink.SecurityType.Secure);
            int fileID = shell.AddLinks(file);
            int folderID = shell.AddDirectory(folder);
            Assert.True(fileID > 0 && folderID > fileID);
            // Adding the same file again returns -6 instead of a new ID.
            Assert.Equal(-6, shell.AddLinks(file));

            Assert.Equal((int)AppShell.Message.File, shell.WhatIs(file.FileHashCode));
            Assert.Equal((int)AppShell.Message.Folder, shell.WhatIs(folder.FileHashCode));
            Assert.Equal((int)AppShell.Message.Unknown, shell.WhatIs("NOSUCHHASH"));
            Assert.Equal("/data/share/photos", shell.PathFromHash(folder.FileHashCode, "owner4"));
            // The last meta part holds the display name and comment, both stored encrypted, so
            // Library.Decrypt is needed to read them.
            string[] comment = Columns(shell.CommentFromHash(file.FileHashCode, "owner4").Split(Library.MetaSplitCharacter.ToCharArray()).Last());
            Assert.Equal("Title of report.pdf", Library.Decrypt(comment[0]));
            Assert.Equal("About report.pdf", Library.Decrypt(comment[1]));

            string[] item = Columns(Records(shell.ItemFromHash(folder.FileHashCode, "owner4")).Single());
            Assert.Equal("1", item[9]);
            Assert.Equal(folderID.ToString(), item[10]);
            Assert.Equal("2", item[11]);

            // ListItems: all, public, in a contact, in a group.
            string[] listed = Columns(Records(shell.GetItemList("owner4", 0, 1))[0]);
            Assert.Equal(fileID.ToString(), listed[0]);
            // The local path in column 3 is stored encrypted, column 8 holds DateModified as
            // ticks, and column 10 holds the size.
            Assert.Equal("/data/share/report.pdf", Library.Decrypt(listed[3]));
            Assert.Equal(file.FileHashCode, listed[4]);
            Assert.Equal(file.DateModified.Ticks.ToString(), listed[8]);
            Assert.Equal("1234", listed[10]);
            Assert.Equal(2, Records(shell.GetItemList("owner4", 0, 1)).Length);
            Assert.Single(Records(shell.GetItemList("owner4", 0, 2)));
            shell.AddItemToContact("owner4", folderID, contact);
            shell.AddItemToGroup("owner4", fileID, group);
            Assert.Equal(folderID.ToString(), Columns(Records(shell.GetItemList("owner4", contact, 3)).Single())[0]);
            Assert.Equal(fileID.ToString(), Columns(Records(shell.GetItemList("owner4", group, 4)).Single())[0]);
            // Column 14 carries the secure folder's password as it was set.
            Assert.Equal("pw", Columns(Records(shell.GetItemList("owner4", contact, 3)).Single())[14]);

            // The web lists for a visitor: sorted, paged, filtered.
            string web = shell.GetListForContact(Library.default_PWSRoot, "owner4", "owner4", SortColumns.FileSize, 1, 1);
            string[] meta = web.Split(Library.MetaSplitCharacter.ToCharArray());
            Assert.Equal("2", meta[2]);
            Assert.Equal(file.FileHashCode, Columns(Records(web).Single())[1]);
            Assert.Equal(folder.FileHashCode, Columns(Records(shell.GetListForContact(Library.default_PWSRoot, "owner4", "owner4", SortColumns.FileSize, 2, 1)).Single())[1]);
            // The Public list holds only the file and the Secure list only the folder. The
            // filtered list shows both items to the contact eve but only one to an unknown
            // visitor.
            Assert.Single(Records(shell.GetListForContactPublic(Library.default_PWSRoot, "owner4", "x", "LocalPath", 1, -1)));
            Assert.Equal(folder.FileHashCode, Columns(Records(shell.GetListForContactSecure(Library.default_PWSRoot, "owner4", "x", "LocalPath", 1, -1)).Single())[1]);
            Assert.Equal(2, Records(shell.GetListForContactWithFilter(Library.default_PWSRoot, "owner4", "eve", "LocalPath", 1, -1)).Length);
            Assert.Single(Records(shell.GetListForContactWithFilter(Library.default_PWSRoot, "owner4", "stranger", "LocalPath", 1, -1)));

            // Thumbnails, and the counts (the head picture is not a file).
            Assert.Null(shell.GetThumbNail(file.FileHashCode, "owner4"));
            shell.SetThumbNail(fileID, new byte[] { 1, 2, 3, 250 });
            Assert.Equal(new byte[] { 1, 2, 3, 250 }, shell.GetThumbNail(file.FileHashCode, "owner4"));
            Assert.Equal(1, shell.GetFileNumber("owner4"));
            Assert.Equal(1, shell.GetDirectoryNumber("owner4"));
            ObjectLink head = Link("owner4", "/data/me.jpg", false, ObjectLink.SecurityType.Public);
            // An item with Library.DiyHeadHashcode is not counted as a file, so the file count
            // stays at 1 after it is added.
            head.FileHashCode = Library.DiyHeadHashcode;
            shell.SetThumbNail(shell.AddLinks(head), new byte[] { 9 });
            Assert.Equal(1, shell.GetFileNumber("owner4"));

            // The ID from AddLinks is set on the object before ModifyLink, and the display name in
            // column 2 then decrypts to the new value.
            file.LoalDBKey = fileID;
            file.DisplayName = "Renamed";
            Assert.True(shell.ModifyLink(file));
            Assert.Equal("Renamed", Library.Decrypt(Columns(Records(shell.ItemFromHash(file.FileHashCode, "owner4")).Single())[2]));

            // Deleting the folder removes both its hash and its share with the contact.
            shell.DeleteItem(folderID);
            Assert.Equal((int)AppShell.Message.Unknown, shell.WhatIs(folder.FileHashCode));
            Assert.Empty(Records(shell.GetItemList("owner4", contact, 3)));
        }

        [Fact]
        public void MimeTypesAndUpdateSql()
        {
            AppShell shell = TestEnvironment.Shell();
            // Extension lookup ignores case, and an unknown extension returns the string "0".
            Assert.Equal("image/jpeg", shell.GetMimeType(".JPG"));
            Assert.Equal("0", shell.GetMimeType(".nosuch"));
            string[] types = shell.GetMimeTypes().Split(Library.RecordSplitCharacter.ToCharArray());
            Assert.Contains(".png" + Library.ColumnSplitCharacter + "image/png", types);

            // UpdateDB runs raw SQL and returns 0 for this insert, and the new mapping can be read
            // right after it.
            Assert.Equal(0, shell.UpdateDB("INSERT INTO MimeTypes VALUES ('.ogg', 'audio/ogg')"));
            Assert.Equal("audio/ogg", shell.GetMimeType(".ogg"));
        }
    }
}
