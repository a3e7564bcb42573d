CREATE TABLE tmItemList (ID INTEGER, ItemName TEXT, strLimitLow TEXT, strLimtHight TEXT, Unit TEXT, ExpectString TEXT, KeyWord TEXT, ErrorCode TEXT, ToolPath TEXT, LogPath TEXT, CHECKFLAG TEXT, N1 INTEGER, Result TEXT, NeedTest TEXT);
CREATE TABLE tmUser (UserName TEXT, Password TEXT);
INSERT INTO tmUser VALUES ('admin', 'admin');
