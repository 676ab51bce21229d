-- The local database of the content-sharing client (sylelor.dat): properties, contacts, local
-- groups, shared items with their thumbnails, the links between them, MIME types and the page
-- templates. The build makes sylelor.dat from this file; the program copies it into the user's
-- folder.
CREATE TABLE Properties (
    Name  TEXT PRIMARY KEY,
    Value TEXT
);

CREATE TABLE Contacts (
    RecordID           INTEGER PRIMARY KEY AUTOINCREMENT,
    ZUserID            TEXT,
    DisplayName        TEXT,
    ContactUserID      TEXT,
    ZWSContactRecordID TEXT,
    Email              TEXT,
    BlockNotification  TEXT,
    ContactStatus      TEXT,
    PubKey             TEXT,
    DevGUID            TEXT,
    PublicIP           TEXT,
    Port               TEXT,
    NetManagerIP       TEXT,
    NetManagerPort     TEXT,
    LastVisit          TEXT,
    IsRegistered       TEXT,
    IsOnline           TEXT,
    PrivateIP          TEXT,
    DeviceFriendlyName TEXT
);

CREATE TABLE Groups (
    GroupID INTEGER PRIMARY KEY AUTOINCREMENT,
    ZUserID TEXT,
    Name    TEXT
);

CREATE TABLE GroupContacts (
    GroupID   INTEGER,
    ContactID INTEGER,
    PRIMARY KEY (GroupID, ContactID)
);

CREATE TABLE Items (
    RecordID      INTEGER PRIMARY KEY AUTOINCREMENT,
    ZUserID       TEXT,
    Security      TEXT,
    LocalPath     TEXT,
    HashCode      TEXT,
    DisplayName   TEXT,
    IsDir         TEXT,
    ParentHash    TEXT,
    LastModified  TEXT,
    Created       TEXT,
    FileSize      TEXT,
    Comment       TEXT,
    Unread        TEXT,
    Reserved      TEXT,
    Password      TEXT,
    PlainPath     TEXT,
    Thumbnail     BLOB,
    ThumbnailSize INTEGER DEFAULT 0
);

CREATE TABLE ItemGroups (
    ItemID  INTEGER,
    GroupID INTEGER,
    ZUserID TEXT,
    PRIMARY KEY (ItemID, GroupID)
);

CREATE TABLE ItemContacts (
    ItemID    INTEGER,
    ContactID INTEGER,
    ZUserID   TEXT,
    PRIMARY KEY (ItemID, ContactID)
);

CREATE TABLE MimeTypes (
    Ext  TEXT PRIMARY KEY,
    Mime TEXT
);

CREATE TABLE Templates (
    TemplateKey TEXT PRIMARY KEY,
    Content     TEXT
);

CREATE TABLE StyleSheets (
    StyleSheetKey TEXT PRIMARY KEY,
    Content       TEXT
);

CREATE TABLE TemplateTags (
    Tag   TEXT PRIMARY KEY,
    Value TEXT
);

INSERT INTO MimeTypes VALUES
    ('.htm', 'text/html'), ('.html', 'text/html'), ('.txt', 'text/plain'), ('.css', 'text/css'),
    ('.xml', 'text/xml'), ('.xsl', 'text/xml'), ('.js', 'application/x-javascript'),
    ('.jpg', 'image/jpeg'), ('.jpeg', 'image/jpeg'), ('.jpe', 'image/jpeg'), ('.gif', 'image/gif'),
    ('.png', 'image/png'), ('.bmp', 'image/bmp'), ('.ico', 'image/x-icon'), ('.tif', 'image/tiff'),
    ('.tiff', 'image/tiff'), ('.mp3', 'audio/mpeg'), ('.wav', 'audio/wav'), ('.wma', 'audio/x-ms-wma'),
    ('.mid', 'audio/mid'), ('.avi', 'video/avi'), ('.mpg', 'video/mpeg'), ('.mpeg', 'video/mpeg'),
    ('.mp4', 'video/mp4'), ('.wmv', 'video/x-ms-wmv'), ('.mov', 'video/quicktime'),
    ('.flv', 'video/x-flv'), ('.swf', 'application/x-shockwave-flash'), ('.pdf', 'application/pdf'),
    ('.zip', 'application/zip'), ('.rar', 'application/x-rar-compressed'),
    ('.doc', 'application/msword'), ('.xls', 'application/vnd.ms-excel'),
    ('.ppt', 'application/vnd.ms-powerpoint'), ('.rtf', 'application/rtf'),
    ('.exe', 'application/octet-stream');

-- The web service's path and the portal's address, as the program writes them when it first
-- makes its web-service client; the portal's links are read from here before the first sign-in.
INSERT INTO Properties (Name, Value) VALUES
    ('SylelorWebServicePath', 'http://www.service.example/webservice/ZWService.asmx'),
    ('DomainURL', 'http://www.portal.example/');
