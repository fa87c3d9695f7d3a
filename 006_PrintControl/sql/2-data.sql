-- First rows PrintControl needs to start and be used (load after 1-schema.sql, same database).

-- The single registration record (OptionBLL.GetRegInfo takes the first row); no code entered.
INSERT INTO RegInfo (CompanyName, RegCode) VALUES ('', '');

-- The administrator the code's own auto-logon uses: admin with an empty password, stored as
-- AdminsBLL.Validate checks it (5-character salt + upper-case hex MD5 of salt + password).
INSERT INTO Admins (AdminName, AdminPWD, RealName, IsDisabled, IsAdmin)
VALUES ('admin', CONCAT('5A1C0', UPPER(MD5(CONCAT('5A1C0', '')))), 'admin', 0, 1);

-- Config 1: the server template (ServersBLL takes the lowest "S" template for a new server).
-- Config 2: the group template and global default (UsersBLL/GroupsBLL fall back to config 2;
-- GroupsBLL takes the lowest "G" config as template for a new group).
INSERT INTO Configs (ConfigID, ConfigName, ConfigType, IsTemplate, TargetID, ConfigDesc, AddBy, AddIP)
VALUES (1, 'Server', 'S', 'Y', 0, '', 'admin', ''),
       (2, 'Group', 'G', 'Y', 0, '', 'admin', '');
-- Their policy sections as the server and group property pages show them: all users, printers,
-- files and functions allowed, no time limits, no charge, unlimited quota.
INSERT INTO ConfigUser (ConfigID, AllowOrDenyAllUser) VALUES (1, 'A');
INSERT INTO ConfigPrinter (ConfigID, AllowOrDenyAllPrinter) VALUES (2, 'A');
INSERT INTO ConfigTime (ConfigID, NoPrintFlag) VALUES (1, 'N'), (2, 'N');
INSERT INTO ConfigFile (ConfigID, AllowOrDenyAllFile, MaxFileSize, MaxPages, MaxCost, DenyKeywords)
VALUES (1, 'A', 0, 0, 0, ''), (2, 'A', 0, 0, 0, '');
INSERT INTO ConfigFunction (ConfigID, ColorCopy, MonoCopy, ColorPrint, MonoPrint, Scan, Fax)
VALUES (1, 'Y', 'Y', 'Y', 'Y', 'Y', 'Y'), (2, 'Y', 'Y', 'Y', 'Y', 'Y', 'Y');
INSERT INTO ConfigFee (ConfigID, SimpMode, FeePerPage, AdvMode, DuplexDown, DuplexDownType)
VALUES (1, 'Y', 0, 'N', 0, '%');
INSERT INTO ConfigQuota (ConfigID, QuotaValue, QuotaType, AllowOver, OverType, MaxOver)
VALUES (2, 0, 'U', 'N', '%', 0);

-- The five job notifications OptionNotify.aspx edits (print start, success, failure, audit
-- needed, audit passed), all off.
INSERT INTO OptionNotify (NotifyAt, UsePopup, UseEmail, UsePrintBlank, NofityText, InUse)
VALUES ('1', 'N', 'N', 'N', '', 'N'), ('2', 'N', 'N', 'N', '', 'N'), ('3', 'N', 'N', 'N', '', 'N'),
       ('4', 'N', 'N', 'N', '', 'N'), ('5', 'N', 'N', 'N', '', 'N');

-- Paper types (the pages only edit existing ones; A4 is Constant.DefaultPaperType).
INSERT INTO PaperTypes (PaperTypeCode, PaperTypeName, PaperWidth, PaperHeight, SizeLevel, IsDeleted)
VALUES ('A3', 'A3', 297, 420, 'L', 'N'), ('A4', 'A4', 210, 297, 'S', 'N');

-- A few file types for the file-type policy.
INSERT INTO FileTypes (FileTypeSuffix, FileTypeName, FileTypeDesc, FileTypeIcon, IsDeleted)
VALUES ('doc', 'Word', '', '', 'N'), ('xls', 'Excel', '', '', 'N'), ('pdf', 'PDF', '', '', 'N'),
       ('txt', 'Text', '', '', 'N');

-- The single settings records of the printer status monitor pages (their Dal only updates an
-- existing row), and its alert codes (PrinterInforHelper.codeContent), none reported yet.
INSERT INTO AlertSetting (GetDataDuration, DeliverAlertType, DeliverReportDuration, DeliverReportType, LastDeliverTime)
VALUES (0, 0, 0, 0, 0);
INSERT INTO PrintCount (GetDataDuration, DeliverReportDuration, DeliverReportType) VALUES (0, 0, 0);
INSERT INTO SuppliesSetting (GetDataDuration, Threshold, DeliverReportType) VALUES (0, 0, 0);
INSERT INTO InputSetting (GetDataDuration, Threshold, DeliverReportType) VALUES (0, 0, 0);
INSERT INTO AlertTypeList (AlertCode, IsAlerted, AlertLevel)
SELECT c, 'N', 0 FROM (SELECT 1 c UNION SELECT 2 UNION SELECT 3 UNION SELECT 4 UNION SELECT 5 UNION SELECT 6
    UNION SELECT 7 UNION SELECT 8 UNION SELECT 501 UNION SELECT 502 UNION SELECT 503 UNION SELECT 504
    UNION SELECT 801 UNION SELECT 802 UNION SELECT 803 UNION SELECT 804 UNION SELECT 805 UNION SELECT 806
    UNION SELECT 807 UNION SELECT 808 UNION SELECT 901 UNION SELECT 902 UNION SELECT 903 UNION SELECT 1001
    UNION SELECT 1002 UNION SELECT 1101 UNION SELECT 1102 UNION SELECT 1103 UNION SELECT 1104 UNION SELECT 1105
    UNION SELECT 1106 UNION SELECT 1107 UNION SELECT 1108 UNION SELECT 1109 UNION SELECT 1110 UNION SELECT 1111
    UNION SELECT 1112 UNION SELECT 1113 UNION SELECT 1114 UNION SELECT 1301 UNION SELECT 1302 UNION SELECT 1303
    UNION SELECT 1501 UNION SELECT 1502 UNION SELECT 1503 UNION SELECT 1504 UNION SELECT 1505 UNION SELECT 1506
    UNION SELECT 1507) codes;
