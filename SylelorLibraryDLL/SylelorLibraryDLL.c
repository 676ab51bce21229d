/*
 * SylelorLibraryDLL: the content-sharing client's local database (sylelor.dat, SQLite), reached
 * from 013 Shell's LibWrap through P/Invoke.
 *
 * Text answers are written into the caller's buffer in the layout AppShellWrap splits: header
 * fields each ended by META, then records separated by REC, columns separated by COL; a NULL column
 * reads "(null)". The calls that take `secondtime` follow the two-call protocol: the first call
 * (secondtime == 0) writes an empty string and returns the length the answer needs (0 for an empty
 * answer, -1 for none); the caller then allocates length + 1 bytes and calls again with
 * secondtime == 1, which writes the answer and returns its length. GetPropertyValue and
 * GetContactStatusEmail answer in one call into the caller's fixed buffer.
 */
#include <sqlite3.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define COL "\x1F"
#define REC "\x1E"
#define META "\x1D"
#define NO_VALUE "!NO VALUE!"
#define ROOT_HASH "ROOT"

#define PROPERTY_BUFFER 4000
#define STATUS_BUFFER 500

/* ---------- growing text ---------- */

typedef struct {
    char *s;
    size_t len, cap;
} text;

static void text_add(text *t, const char *s)
{
    size_t n = strlen(s);
    if (t->len + n + 1 > t->cap) {
        size_t cap = t->cap ? t->cap : 256;
        while (t->len + n + 1 > cap) cap *= 2;
        char *p = realloc(t->s, cap);
        if (!p) return;
        t->s = p;
        t->cap = cap;
    }
    memcpy(t->s + t->len, s, n + 1);
    t->len += n;
}

static void text_addf(text *t, const char *fmt, ...)
{
    char small[64];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(small, sizeof small, fmt, ap);
    va_end(ap);
    text_add(t, small);
}

static const char *text_str(text *t)
{
    return t->s ? t->s : "";
}

/* Hands an answer to the caller by the two-call protocol; found == 0 answers "none" (-1). */
static int answer(char *buf, text *t, int found, int secondtime)
{
    int len = (int)t->len;
    if (!found) {
        if (buf) buf[0] = 0;
        free(t->s);
        return -1;
    }
    if (buf) {
        if (secondtime) memcpy(buf, text_str(t), t->len + 1);
        else buf[0] = 0;
    }
    free(t->s);
    return len;
}

/* Writes an answer into a fixed buffer of `size` bytes, cut to fit. */
static int answer_fixed(char *buf, int size, const char *s)
{
    size_t n = strlen(s);
    if (n > (size_t)size - 1) n = size - 1;
    memcpy(buf, s, n);
    buf[n] = 0;
    return (int)n;
}

/* ---------- database ---------- */

/* Opens an existing database file; the program's paths may use Windows separators. */
static sqlite3 *open_db(const char *path)
{
    sqlite3 *db = NULL;
    if (!path) return NULL;
    char *p = strdup(path);
    if (!p) return NULL;
#ifndef _WIN32
    for (char *c = p; *c; c++)
        if (*c == '\\') *c = '/';
#endif
    int rc = sqlite3_open_v2(p, &db, SQLITE_OPEN_READWRITE, NULL);
    free(p);
    if (rc != SQLITE_OK) {
        sqlite3_close(db);
        return NULL;
    }
    sqlite3_busy_timeout(db, 5000);
    return db;
}

/*
 * Prepares `sql` and binds the arguments that `types` names: 's' a string (NULL binds NULL),
 * 'i' an int, 'b' a blob followed by its length.
 */
static sqlite3_stmt *prepare(sqlite3 *db, const char *sql, const char *types, va_list ap)
{
    sqlite3_stmt *st = NULL;
    if (sqlite3_prepare_v2(db, sql, -1, &st, NULL) != SQLITE_OK) return NULL;
    for (int i = 0; types && types[i]; i++) {
        if (types[i] == 's') {
            const char *v = va_arg(ap, const char *);
            if (v) sqlite3_bind_text(st, i + 1, v, -1, SQLITE_TRANSIENT);
            else sqlite3_bind_null(st, i + 1);
        } else if (types[i] == 'i') {
            sqlite3_bind_int(st, i + 1, va_arg(ap, int));
        } else if (types[i] == 'b') {
            const void *v = va_arg(ap, const void *);
            int n = va_arg(ap, int);
            sqlite3_bind_blob(st, i + 1, v, n, SQLITE_TRANSIENT);
        }
    }
    return st;
}

/* Runs a statement that returns no rows; gives SQLite's result (SQLITE_DONE on success). */
static int exec(sqlite3 *db, const char *sql, const char *types, ...)
{
    va_list ap;
    va_start(ap, types);
    sqlite3_stmt *st = prepare(db, sql, types, ap);
    va_end(ap);
    if (!st) return SQLITE_ERROR;
    int rc = sqlite3_step(st);
    sqlite3_finalize(st);
    return rc;
}

/* The first column of the first row as an int, or `none` when there is no row. */
static int scalar(sqlite3 *db, int none, const char *sql, const char *types, ...)
{
    va_list ap;
    va_start(ap, types);
    sqlite3_stmt *st = prepare(db, sql, types, ap);
    va_end(ap);
    if (!st) return none;
    int v = none;
    if (sqlite3_step(st) == SQLITE_ROW) v = sqlite3_column_int(st, 0);
    sqlite3_finalize(st);
    return v;
}

/* Appends the rows of a query: records separated by REC, columns by COL; gives the row count. */
static int rows(sqlite3 *db, text *t, const char *sql, const char *types, ...)
{
    va_list ap;
    va_start(ap, types);
    sqlite3_stmt *st = prepare(db, sql, types, ap);
    va_end(ap);
    if (!st) return -1;
    int n = 0;
    while (sqlite3_step(st) == SQLITE_ROW) {
        if (n++) text_add(t, REC);
        int cols = sqlite3_column_count(st);
        for (int c = 0; c < cols; c++) {
            if (c) text_add(t, COL);
            const char *v = (const char *)sqlite3_column_text(st, c);
            text_add(t, v ? v : "(null)");
        }
    }
    sqlite3_finalize(st);
    return n;
}

/* Header fields, each ended by META. */
static void header(text *t, const char *title, int count)
{
    text_add(t, title);
    text_add(t, META);
    text_addf(t, "%d", count);
    text_add(t, META);
}

/* ---------- columns and projections ---------- */

#define CONTACT_FIELDS "ZUserID, DisplayName, ContactUserID, ZWSContactRecordID, Email, BlockNotification, " \
    "ContactStatus, PubKey, DevGUID, PublicIP, Port, NetManagerIP, NetManagerPort, LastVisit, IsRegistered, " \
    "IsOnline, PrivateIP, DeviceFriendlyName"
#define CONTACT_COUNT 18

#define ITEM_FIELDS "ZUserID, Security, LocalPath, HashCode, DisplayName, IsDir, ParentHash, LastModified, " \
    "Created, FileSize, Comment, Unread, Reserved, Password"
#define ITEM_COUNT 14

/* A contact in the lists: record, name, address, user ID, device, e-mail, group, status, owner,
   port, registered, on line. */
#define CONTACT_LIST "SELECT c.RecordID, c.DisplayName, c.PublicIP, c.ContactUserID, c.DeviceFriendlyName, " \
    "c.Email, %s, c.ContactStatus, c.ZUserID, c.Port, c.IsRegistered, c.IsOnline FROM Contacts c "

/* A shared item as the web pages list it. */
#define WEB_ITEM "SELECT i.LocalPath, i.HashCode, i.DisplayName, i.Unread, i.LastModified, i.Created, " \
    "i.FileSize, i.Comment, i.ThumbnailSize, i.IsDir, i.RecordID, i.Security FROM Items i "

static const char *field(char **fields, int i)
{
    return fields && fields[i] ? fields[i] : "";
}

/* ---------- properties ---------- */

int SetPropertyValue(const char *name, const char *value, const char *dbFile)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return 0;
    int rc = exec(db, "INSERT OR REPLACE INTO Properties (Name, Value) VALUES (?, ?)", "ss", name, value);
    sqlite3_close(db);
    return rc == SQLITE_DONE ? 1 : 0;
}

int GetPropertyValue(char *buf, const char *name, const char *dbFile)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    int found = 0;
    if (db) {
        found = rows(db, &t, "SELECT Value FROM Properties WHERE Name = ?", "s", name) > 0;
        sqlite3_close(db);
    }
    int n = answer_fixed(buf, PROPERTY_BUFFER, found ? text_str(&t) : NO_VALUE);
    free(t.s);
    return n;
}

/* ---------- schema and raw SQL ---------- */

int VerifyLocalDBSchema(const char *dbFile)
{
    static const char *tables[] = { "Properties", "Contacts", "Groups", "GroupContacts", "Items", "ItemGroups",
                                    "ItemContacts", "MimeTypes", "Templates", "StyleSheets", "TemplateTags" };
    sqlite3 *db = open_db(dbFile);
    if (!db) return 0;
    int ok = 1;
    for (size_t i = 0; i < sizeof tables / sizeof tables[0] && ok; i++)
        ok = scalar(db, 0, "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = ?", "s", tables[i]) == 1;
    sqlite3_close(db);
    return ok;
}

/* Runs the SQL it is given; gives SQLite's result code (0 when it ran). */
int UpdateDb(const char *sql, const char *dbFile)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return SQLITE_CANTOPEN;
    int rc = sqlite3_exec(db, sql, NULL, NULL, NULL);
    sqlite3_close(db);
    return rc;
}

/* The library hands out no memory of its own: every answer goes into the caller's buffer. */
void FreeLibraryMem(void *memorypointer)
{
    (void)memorypointer;
}

/* ---------- contacts ---------- */

int AddContact(const char *dbFile, char **fields)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return -1;
    int id = -1;
    if (exec(db, "INSERT INTO Contacts (" CONTACT_FIELDS ") VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
             "ssssssssssssssssss", field(fields, 0), field(fields, 1), field(fields, 2), field(fields, 3),
             field(fields, 4), field(fields, 5), field(fields, 6), field(fields, 7), field(fields, 8),
             field(fields, 9), field(fields, 10), field(fields, 11), field(fields, 12), field(fields, 13),
             field(fields, 14), field(fields, 15), field(fields, 16), field(fields, 17)) == SQLITE_DONE)
        id = (int)sqlite3_last_insert_rowid(db);
    sqlite3_close(db);
    return id;
}

void ModifyContact(int recordID, const char *dbFile, char **fields)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return;
    exec(db, "UPDATE Contacts SET ZUserID = ?, DisplayName = ?, ContactUserID = ?, ZWSContactRecordID = ?, "
             "Email = ?, BlockNotification = ?, ContactStatus = ?, PubKey = ?, DevGUID = ?, PublicIP = ?, Port = ?, "
             "NetManagerIP = ?, NetManagerPort = ?, LastVisit = ?, IsRegistered = ?, IsOnline = ?, PrivateIP = ?, "
             "DeviceFriendlyName = ? WHERE RecordID = ?",
         "ssssssssssssssssssi", field(fields, 0), field(fields, 1), field(fields, 2), field(fields, 3),
         field(fields, 4), field(fields, 5), field(fields, 6), field(fields, 7), field(fields, 8), field(fields, 9),
         field(fields, 10), field(fields, 11), field(fields, 12), field(fields, 13), field(fields, 14),
         field(fields, 15), field(fields, 16), field(fields, 17), recordID);
    sqlite3_close(db);
}

void DeleteContact(int recordID, const char *dbFile)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return;
    exec(db, "DELETE FROM GroupContacts WHERE ContactID = ?", "i", recordID);
    exec(db, "DELETE FROM ItemContacts WHERE ContactID = ?", "i", recordID);
    exec(db, "DELETE FROM Contacts WHERE RecordID = ?", "i", recordID);
    sqlite3_close(db);
}

/* One contact: its record followed by the 18 fields in the order AddContact takes them. A
   device GUID of "(null)" matches any device. */
static int single_contact(char *buf, const char *user, const char *column, const char *value, const char *devGUID,
                          const char *dbFile, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    int n = 0;
    if (db) {
        char sql[1024];
        snprintf(sql, sizeof sql,
                 "SELECT RecordID, " CONTACT_FIELDS " FROM Contacts WHERE ZUserID = ? AND %s = ? COLLATE NOCASE "
                 "AND (? IS NULL OR ? = '(null)' OR DevGUID = ?) ORDER BY RecordID LIMIT 1", column);
        header(&t, "Contact", 1);
        n = rows(db, &t, sql, "sssss", user, value, devGUID, devGUID, devGUID);
        sqlite3_close(db);
    }
    return answer(buf, &t, n > 0, secondtime);
}

int GetSingleContactUser(char *buf, const char *user, const char *contactUserID, const char *devGUID,
                         const char *dbFile, int secondtime)
{
    return single_contact(buf, user, "ContactUserID", contactUserID, devGUID, dbFile, secondtime);
}

int GetSingleContactEmail(char *buf, const char *user, const char *email, const char *devGUID,
                          const char *dbFile, int secondtime)
{
    return single_contact(buf, user, "Email", email, devGUID, dbFile, secondtime);
}

int GetContactStatus(char *buf, const char *user, const char *contactUserID, const char *dbFile, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    int n = 0;
    if (db) {
        n = rows(db, &t, "SELECT ContactStatus FROM Contacts WHERE ZUserID = ? AND ContactUserID = ? COLLATE NOCASE "
                         "ORDER BY RecordID LIMIT 1", "ss", user, contactUserID);
        sqlite3_close(db);
    }
    return answer(buf, &t, n > 0, secondtime);
}

int GetContactStatusEmail(char *buf, const char *user, const char *email, const char *dbFile)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    int n = 0;
    if (db) {
        n = rows(db, &t, "SELECT ContactStatus FROM Contacts WHERE ZUserID = ? AND Email = ? COLLATE NOCASE "
                         "ORDER BY RecordID LIMIT 1", "ss", user, email);
        sqlite3_close(db);
    }
    answer_fixed(buf, STATUS_BUFFER, n > 0 ? text_str(&t) : "");
    free(t.s);
    return n > 0 ? 0 : -1;
}

/* The lists of contacts. ListContacts puts a REC between its header and its records. */
static int contact_list(char *buf, const char *dbFile, int secondtime, int leadingRec, const char *group,
                        const char *where, const char *user, int inGroup, int groupID)
{
    sqlite3 *db = open_db(dbFile);
    text body = {0}, t = {0};
    int n = -1;
    if (db) {
        char sql[1024];
        snprintf(sql, sizeof sql, CONTACT_LIST "%s ORDER BY c.RecordID", group, where);
        if (inGroup) n = rows(db, &body, sql, "is", groupID, user);
        else n = rows(db, &body, sql, "s", user);
        sqlite3_close(db);
    }
    if (n < 0) {
        free(body.s);
        return answer(buf, &t, 0, secondtime);
    }
    if (n > 0) {
        header(&t, "Contacts", n);
        if (leadingRec) text_add(&t, REC);
        text_add(&t, text_str(&body));
    }
    free(body.s);
    return answer(buf, &t, 1, secondtime);
}

int ListContacts(char *buf, const char *user, const char *dbFile, int secondtime)
{
    return contact_list(buf, dbFile, secondtime, 1, "NULL", "WHERE c.ZUserID = ?", user, 0, 0);
}

int ListContactsInGroup(char *buf, const char *user, int groupID, const char *dbFile, int secondtime)
{
    return contact_list(buf, dbFile, secondtime, 0, "g.GroupID",
                        "JOIN GroupContacts g ON g.ContactID = c.RecordID AND g.GroupID = ? WHERE c.ZUserID = ?",
                        user, 1, groupID);
}

int ListContactsInNoGroup(char *buf, const char *user, const char *dbFile, int secondtime)
{
    return contact_list(buf, dbFile, secondtime, 0, "NULL",
                        "WHERE c.ZUserID = ? AND c.RecordID NOT IN (SELECT ContactID FROM GroupContacts)", user, 0, 0);
}

/* ---------- groups ---------- */

int IsGroupNameAvailable(const char *user, const char *name, const char *dbFile)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return 0;
    int taken = scalar(db, 0, "SELECT COUNT(*) FROM Groups WHERE ZUserID = ? AND Name = ? COLLATE NOCASE", "ss", user, name);
    sqlite3_close(db);
    return taken == 0;
}

int AddGroup(const char *dbFile, char **fields)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return -1;
    int id = -1;
    if (exec(db, "INSERT INTO Groups (ZUserID, Name) VALUES (?, ?)", "ss", field(fields, 0), field(fields, 1)) == SQLITE_DONE)
        id = (int)sqlite3_last_insert_rowid(db);
    sqlite3_close(db);
    return id;
}

int DeleteGroup(const char *user, int groupID, const char *dbFile)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return -1;
    exec(db, "DELETE FROM GroupContacts WHERE GroupID = ?", "i", groupID);
    exec(db, "DELETE FROM ItemGroups WHERE GroupID = ?", "i", groupID);
    int rc = exec(db, "DELETE FROM Groups WHERE GroupID = ? AND ZUserID = ?", "is", groupID, user);
    int changed = sqlite3_changes(db);
    sqlite3_close(db);
    return rc == SQLITE_DONE ? changed : -1;
}

int RenameGroup(int groupID, const char *name, const char *dbFile)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return -1;
    int rc = exec(db, "UPDATE Groups SET Name = ? WHERE GroupID = ?", "si", name, groupID);
    int changed = sqlite3_changes(db);
    sqlite3_close(db);
    return rc == SQLITE_DONE ? changed : -1;
}

int GetGroupsByOwner(char *buf, const char *user, const char *dbFile, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text body = {0}, t = {0};
    int n = -1;
    if (db) {
        n = rows(db, &body, "SELECT GroupID, ZUserID, Name FROM Groups WHERE ZUserID = ? ORDER BY Name", "s", user);
        sqlite3_close(db);
    }
    if (n >= 0) {
        header(&t, "Groups", n);
        text_add(&t, text_str(&body));
    }
    free(body.s);
    return answer(buf, &t, n >= 0, secondtime);
}

int GetSingleContactGroup(char *buf, const char *user, const char *contactIndex, const char *groupID,
                          const char *dbFile, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    int n = 0;
    if (db) {
        header(&t, "ContactGroup", 1);
        n = rows(db, &t, "SELECT gc.ContactID, gc.GroupID FROM GroupContacts gc JOIN Groups g ON g.GroupID = gc.GroupID "
                         "WHERE g.ZUserID = ? AND gc.ContactID = CAST(? AS INTEGER) AND gc.GroupID = CAST(? AS INTEGER)",
                 "sss", user, contactIndex, groupID);
        sqlite3_close(db);
    }
    return answer(buf, &t, n > 0, secondtime);
}

/* Adds (add != 0) or removes a row of a link table; gives 1 when done. */
static int link_rows(const char *dbFile, const char *sql, const char *types, const char *user, int a, int b)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return -1;
    int rc = types[2] == 's' ? exec(db, sql, types, a, b, user) : exec(db, sql, types, a, b);
    sqlite3_close(db);
    return rc == SQLITE_DONE ? 1 : -1;
}

int AddContactToGroup(const char *user, int contactRecord, int groupID, const char *dbFile)
{
    return link_rows(dbFile, "INSERT OR IGNORE INTO GroupContacts (ContactID, GroupID) VALUES (?, ?)", "ii", user, contactRecord, groupID);
}

int RemoveContactFromGroup(const char *user, int contactRecord, int groupID, const char *dbFile)
{
    return link_rows(dbFile, "DELETE FROM GroupContacts WHERE ContactID = ? AND GroupID = ?", "ii", user, contactRecord, groupID);
}

int AddItemToGroup(const char *user, int itemID, int groupID, const char *dbFile)
{
    return link_rows(dbFile, "INSERT OR IGNORE INTO ItemGroups (ItemID, GroupID, ZUserID) VALUES (?, ?, ?)", "iis", user, itemID, groupID);
}

int RemoveItemFromGroup(const char *user, int itemID, int groupID, const char *dbFile)
{
    return link_rows(dbFile, "DELETE FROM ItemGroups WHERE ItemID = ? AND GroupID = ? AND ZUserID = ?", "iis", user, itemID, groupID);
}

int AddItemToContact(const char *user, int itemID, int contactID, const char *dbFile)
{
    return link_rows(dbFile, "INSERT OR IGNORE INTO ItemContacts (ItemID, ContactID, ZUserID) VALUES (?, ?, ?)", "iis", user, itemID, contactID);
}

int RemoveItemFromContact(const char *user, int itemID, int contactID, const char *dbFile)
{
    return link_rows(dbFile, "DELETE FROM ItemContacts WHERE ItemID = ? AND ContactID = ? AND ZUserID = ?", "iis", user, itemID, contactID);
}

/* ---------- shared items ---------- */

/* Stores a link (plainPath given) or a directory. -6: the user shares this hash already;
   -7: it could not be stored. */
static int add_item(const char *dbFile, char **fields, const char *plainPath)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return -7;
    if (scalar(db, 0, "SELECT COUNT(*) FROM Items WHERE ZUserID = ? AND HashCode = ?", "ss", field(fields, 0), field(fields, 3)) > 0) {
        sqlite3_close(db);
        return -6;
    }
    int id = -7;
    if (exec(db, "INSERT INTO Items (" ITEM_FIELDS ", PlainPath) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
             "sssssssssssssss", field(fields, 0), field(fields, 1), field(fields, 2), field(fields, 3),
             field(fields, 4), field(fields, 5), field(fields, 6), field(fields, 7), field(fields, 8),
             field(fields, 9), field(fields, 10), field(fields, 11), field(fields, 12), field(fields, 13),
             plainPath) == SQLITE_DONE)
        id = (int)sqlite3_last_insert_rowid(db);
    sqlite3_close(db);
    return id;
}

int AddLink(const char *dbFile, char **fields, const char *fileName)
{
    return add_item(dbFile, fields, fileName);
}

int AddDirectory(const char *dbFile, char **fields)
{
    return add_item(dbFile, fields, NULL);
}

int ModifyLink(int recordID, const char *dbFile, char **fields)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return -1;
    int rc = exec(db, "UPDATE Items SET ZUserID = ?, Security = ?, LocalPath = ?, HashCode = ?, DisplayName = ?, IsDir = ?, "
                      "ParentHash = ?, LastModified = ?, Created = ?, FileSize = ?, Comment = ?, Unread = ?, Reserved = ?, "
                      "Password = ? WHERE RecordID = ?",
                  "ssssssssssssssi", field(fields, 0), field(fields, 1), field(fields, 2), field(fields, 3),
                  field(fields, 4), field(fields, 5), field(fields, 6), field(fields, 7), field(fields, 8),
                  field(fields, 9), field(fields, 10), field(fields, 11), field(fields, 12), field(fields, 13), recordID);
    int changed = sqlite3_changes(db);
    sqlite3_close(db);
    return rc == SQLITE_DONE ? changed : -1;
}

void DeleteItem(int recordID, const char *dbFile)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return;
    exec(db, "DELETE FROM ItemGroups WHERE ItemID = ?", "i", recordID);
    exec(db, "DELETE FROM ItemContacts WHERE ItemID = ?", "i", recordID);
    exec(db, "DELETE FROM Items WHERE RecordID = ?", "i", recordID);
    sqlite3_close(db);
}

static int count_items(const char *user, const char *isDir, const char *dbFile)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return -1;
    int n = scalar(db, -1, "SELECT COUNT(*) FROM Items WHERE ZUserID = ? AND IsDir = ?", "ss", user, isDir);
    sqlite3_close(db);
    return n;
}

int GetFileNumber(const char *user, const char *dbFile)
{
    return count_items(user, "0", dbFile);
}

int GetDirectoryNumber(const char *user, const char *dbFile)
{
    return count_items(user, "1", dbFile);
}

/* What a hash or record is: 0 unknown, 1 a file, 2 a folder (AppShell.Message). */
static int what_is(const char *sql, const char *types, const char *hash, int recordID, const char *dbFile)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return 0;
    int isDir = types[0] == 's' ? scalar(db, -1, sql, types, hash) : scalar(db, -1, sql, types, recordID);
    sqlite3_close(db);
    return isDir < 0 ? 0 : (isDir ? 2 : 1);
}

int WhatIs(const char *hash, const char *dbFile)
{
    return what_is("SELECT CAST(IsDir AS INTEGER) FROM Items WHERE HashCode = ? LIMIT 1", "s", hash, 0, dbFile);
}

int WhatIsID(int recordID, const char *dbFile)
{
    return what_is("SELECT CAST(IsDir AS INTEGER) FROM Items WHERE RecordID = ?", "i", NULL, recordID, dbFile);
}

/* The items of a user (1 all, 2 public, 3 shared with contact `argument`, 4 in group `argument`):
   the record followed by the 14 fields in the order AddLink takes them. */
int ListItems(char *buf, const char *user, int argument, int listType, const char *dbFile, int secondtime)
{
    static const char *filters[] = {
        "",
        "AND Security = '0'",
        "AND RecordID IN (SELECT ItemID FROM ItemContacts WHERE ContactID = ?2)",
        "AND RecordID IN (SELECT ItemID FROM ItemGroups WHERE GroupID = ?2)"
    };
    if (listType < 1 || listType > 4) return answer(buf, &(text){0}, 0, secondtime);
    sqlite3 *db = open_db(dbFile);
    text body = {0}, t = {0};
    int n = -1;
    if (db) {
        char sql[512];
        snprintf(sql, sizeof sql, "SELECT RecordID, " ITEM_FIELDS " FROM Items WHERE ZUserID = ?1 %s ORDER BY RecordID",
                 filters[listType - 1]);
        n = listType >= 3 ? rows(db, &body, sql, "si", user, argument) : rows(db, &body, sql, "s", user);
        sqlite3_close(db);
    }
    if (n >= 0) {
        header(&t, "Items", n);
        text_add(&t, text_str(&body));
    }
    free(body.s);
    return answer(buf, &t, n >= 0, secondtime);
}

int GetRecsUser(char *buf, const char *user, const char *dbFile, int secondtime)
{
    return ListItems(buf, user, 0, 1, dbFile, secondtime);
}

/* A sort of the web lists: column names with ASC or DESC, as SortColumns gives them. */
static int plain_order(const char *s)
{
    if (!s || !*s) return 0;
    for (; *s; s++)
        if (!((*s >= 'A' && *s <= 'Z') || (*s >= 'a' && *s <= 'z') || *s == '_' || *s == ' ' || *s == ','))
            return 0;
    return 1;
}

/* The web lists of a user's shared items for a visitor. kind: 0 all, 1 those the visitor may see
   (public, or shared with the visitor or a group of the visitor's), 2 public, 3 secure. Header:
   title, rows in this page, rows in all, page. */
static int web_list(int kind, char *buf, const char *parentHash, const char *owner, const char *user,
                    const char *sortColumn, int startRec, int count, const char *dbFile, int secondtime)
{
    static const char *filters[] = {
        "",
        "AND (i.Security = '0' OR ?2 = ?1 OR i.RecordID IN (SELECT ic.ItemID FROM ItemContacts ic JOIN Contacts c "
        "ON c.RecordID = ic.ContactID WHERE c.ZUserID = ?1 AND c.ContactUserID = ?2 COLLATE NOCASE) OR i.RecordID IN "
        "(SELECT ig.ItemID FROM ItemGroups ig JOIN GroupContacts gc ON gc.GroupID = ig.GroupID JOIN Contacts c ON "
        "c.RecordID = gc.ContactID WHERE c.ZUserID = ?1 AND c.ContactUserID = ?2 COLLATE NOCASE))",
        "AND i.Security = '0'",
        "AND i.Security = '2'"
    };
    sqlite3 *db = open_db(dbFile);
    if (!db) return answer(buf, &(text){0}, 0, secondtime);
    if (startRec < 1) startRec = 1;
    const char *parent = parentHash && strcmp(parentHash, ROOT_HASH) != 0 ? parentHash : NULL;
    char where[1024], sql[2048];
    snprintf(where, sizeof where, "WHERE i.ZUserID = ?1 AND (?3 IS NULL OR i.HashCode = ?3) %s", filters[kind]);
    snprintf(sql, sizeof sql, "SELECT COUNT(*) FROM Items i %s", where);
    int total = scalar(db, 0, sql, "sss", owner, user ? user : "", parent);
    snprintf(sql, sizeof sql, WEB_ITEM "%s ORDER BY %s LIMIT ?4 OFFSET ?5", where,
             plain_order(sortColumn) ? sortColumn : "i.RecordID");
    text body = {0}, t = {0};
    int n = rows(db, &body, sql, "sssii", owner, user ? user : "", parent, count, startRec - 1);
    sqlite3_close(db);
    if (n >= 0) {
        text_add(&t, parent ? parent : ROOT_HASH);
        text_add(&t, META);
        text_addf(&t, "%d", n);
        text_add(&t, META);
        text_addf(&t, "%d", total);
        text_add(&t, META);
        text_addf(&t, "%d", count > 0 ? (startRec - 1) / count + 1 : 1);
        text_add(&t, META);
        text_add(&t, text_str(&body));
    }
    free(body.s);
    return answer(buf, &t, n >= 0, secondtime);
}

int GetListForContact(char *buf, const char *parentHash, const char *owner, const char *user, const char *sortColumn,
                      int startRec, int count, const char *dbFile, int secondtime)
{
    return web_list(0, buf, parentHash, owner, user, sortColumn, startRec, count, dbFile, secondtime);
}

int GetListForContactWithFilter(char *buf, const char *parentHash, const char *owner, const char *user,
                                const char *sortColumn, int startRec, int count, const char *dbFile, int secondtime)
{
    return web_list(1, buf, parentHash, owner, user, sortColumn, startRec, count, dbFile, secondtime);
}

int GetListForContactPublic(char *buf, const char *parentHash, const char *owner, const char *user,
                            const char *sortColumn, int startRec, int count, const char *dbFile, int secondtime)
{
    return web_list(2, buf, parentHash, owner, user, sortColumn, startRec, count, dbFile, secondtime);
}

int GetListForContactSecure(char *buf, const char *parentHash, const char *owner, const char *user,
                            const char *sortColumn, int startRec, int count, const char *dbFile, int secondtime)
{
    return web_list(3, buf, parentHash, owner, user, sortColumn, startRec, count, dbFile, secondtime);
}

/* One item in the web layout, by hash (of the user) or by record. */
int ItemFromHash(char *buf, const char *hash, const char *dbFile, const char *user, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    int n = 0;
    if (db) {
        header(&t, hash ? hash : "", 1);
        text_add(&t, "1");
        text_add(&t, META);
        n = rows(db, &t, WEB_ITEM "WHERE i.HashCode = ? AND i.ZUserID = ? LIMIT 1", "ss", hash, user);
        sqlite3_close(db);
    }
    return answer(buf, &t, n > 0, secondtime);
}

int ItemFromRecordID(char *buf, int recordID, const char *dbFile, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    int n = 0;
    if (db) {
        header(&t, "Item", 1);
        text_add(&t, "1");
        text_add(&t, META);
        n = rows(db, &t, WEB_ITEM "WHERE i.RecordID = ?", "i", recordID);
        sqlite3_close(db);
    }
    return answer(buf, &t, n > 0, secondtime);
}

/* The stored (protected) path of a user's item. */
int PathFromHash(char *buf, const char *hash, const char *dbFile, const char *user, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    int n = 0;
    if (db) {
        n = rows(db, &t, "SELECT LocalPath FROM Items WHERE HashCode = ? AND ZUserID = ? LIMIT 1", "ss", hash, user);
        sqlite3_close(db);
    }
    return answer(buf, &t, n > 0, secondtime);
}

/* The title and comment of a user's item. */
int CommentFromHash(char *buf, const char *hash, const char *dbFile, const char *user, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    int n = 0;
    if (db) {
        text_add(&t, "Comment");
        text_add(&t, META);
        n = rows(db, &t, "SELECT DisplayName, Comment FROM Items WHERE HashCode = ? AND ZUserID = ? LIMIT 1", "ss", hash, user);
        sqlite3_close(db);
    }
    return answer(buf, &t, n > 0, secondtime);
}

/* ---------- thumbnails ---------- */

void SetThumbNail(const char *dbFile, int recordID, const unsigned char *data, int length)
{
    sqlite3 *db = open_db(dbFile);
    if (!db) return;
    if (length > 0)
        exec(db, "UPDATE Items SET Thumbnail = ?, ThumbnailSize = ? WHERE RecordID = ?", "bii", data, length, length, recordID);
    else
        exec(db, "UPDATE Items SET Thumbnail = NULL, ThumbnailSize = 0 WHERE RecordID = ?", "i", recordID);
    sqlite3_close(db);
}

static void base64(text *t, const unsigned char *d, int n)
{
    static const char a[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    char q[5] = {0};
    for (int i = 0; i < n; i += 3) {
        unsigned v = d[i] << 16 | (i + 1 < n ? d[i + 1] << 8 : 0) | (i + 2 < n ? d[i + 2] : 0);
        q[0] = a[v >> 18 & 63];
        q[1] = a[v >> 12 & 63];
        q[2] = i + 1 < n ? a[v >> 6 & 63] : '=';
        q[3] = i + 2 < n ? a[v & 63] : '=';
        text_add(t, q);
    }
}

/* A user's item thumbnail as Base64 text, or NO_VALUE. */
int GetThumbNail(char *buf, const char *hash, const char *user, const char *dbFile, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    if (!db) return answer(buf, &t, 0, secondtime);
    sqlite3_stmt *st = NULL;
    if (sqlite3_prepare_v2(db, "SELECT Thumbnail FROM Items WHERE HashCode = ? AND ZUserID = ? LIMIT 1", -1, &st, NULL) == SQLITE_OK) {
        sqlite3_bind_text(st, 1, hash, -1, SQLITE_TRANSIENT);
        sqlite3_bind_text(st, 2, user, -1, SQLITE_TRANSIENT);
        if (sqlite3_step(st) == SQLITE_ROW && sqlite3_column_type(st, 0) != SQLITE_NULL)
            base64(&t, sqlite3_column_blob(st, 0), sqlite3_column_bytes(st, 0));
        sqlite3_finalize(st);
    }
    sqlite3_close(db);
    if (t.len == 0) text_add(&t, NO_VALUE);
    return answer(buf, &t, 1, secondtime);
}

/* ---------- MIME types and page templates ---------- */

int GetMimeType(char *buf, const char *fileExt, const char *dbFile, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    int n = 0;
    if (db) {
        n = rows(db, &t, "SELECT Mime FROM MimeTypes WHERE Ext = ? COLLATE NOCASE", "s", fileExt);
        sqlite3_close(db);
    }
    if (n <= 0) text_add(&t, "0");
    return answer(buf, &t, 1, secondtime);
}

int GetMimeTypes(char *buf, const char *dbFile, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text body = {0}, t = {0};
    int n = -1;
    if (db) {
        n = rows(db, &body, "SELECT Ext, Mime FROM MimeTypes ORDER BY Ext", NULL);
        sqlite3_close(db);
    }
    if (n >= 0) {
        header(&t, "MimeTypes", n);
        text_add(&t, text_str(&body));
    }
    free(body.s);
    return answer(buf, &t, n >= 0, secondtime);
}

int GetTemplateTags(char *buf, const char *dbFile, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text body = {0}, t = {0};
    int n = -1;
    if (db) {
        n = rows(db, &body, "SELECT Tag, Value FROM TemplateTags ORDER BY Tag", NULL);
        sqlite3_close(db);
    }
    if (n >= 0) {
        header(&t, "TemplateTags", n);
        text_add(&t, text_str(&body));
    }
    free(body.s);
    return answer(buf, &t, n >= 0, secondtime);
}

int GetTemplate(char *buf, const char *key, const char *dbFile, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    int n = 0;
    if (db) {
        n = rows(db, &t, "SELECT Content FROM Templates WHERE TemplateKey = ?", "s", key);
        sqlite3_close(db);
    }
    return answer(buf, &t, n > 0, secondtime);
}

int GetStyleSheet(char *buf, const char *key, const char *dbFile, int secondtime)
{
    sqlite3 *db = open_db(dbFile);
    text t = {0};
    int n = 0;
    if (db) {
        n = rows(db, &t, "SELECT Content FROM StyleSheets WHERE StyleSheetKey = ?", "s", key);
        sqlite3_close(db);
    }
    return answer(buf, &t, n > 0, secondtime);
}
