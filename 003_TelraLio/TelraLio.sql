-- TelraLio's data file: the tables of TelraLio.mdb and the rows a new installation starts with.
-- The Jet stand-in (stubs/JetOleDb) makes TelraLio.mdb (a SQLite file) from this file when it is missing.
-- Declared types give the .NET types the code reads: INT = Jet Long (Int32), INTEGER PRIMARY KEY = AutoNumber,
-- CURRENCY = Currency (Decimal), YESNO = Yes/No (Boolean), DATETIME = Date/Time (ISO text), TEXT = Text/Memo.

CREATE TABLE [Transactions] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [CardNum] TEXT, [ValidityDate] TEXT,
  [CardIssuerCode] INT, [CardFinancerCode] INT, [CardBrandCode] INT, [CardName] TEXT,
  [TransSum] CURRENCY, [CreditTypeCode] INT, [NumOfPayments] INT,
  [FirstPayment] CURRENCY, [OtherPayments] CURRENCY, [StarsSum] CURRENCY,
  [ApprovalID] TEXT, [IntOT] TEXT, [CVV] INT, [HolderID] TEXT,
  [DealTypeCode] INT, [CurrencyTypeCode] INT, [ClubCode] TEXT, [ExtraInfo] TEXT,
  [CustomerPhoneNumber] TEXT, [CustomerName] TEXT, [CustomerAddress] TEXT,
  [SaveDate] DATETIME, [J] INT, [ShortCardNum] TEXT, [sid] INT, [serverID] INT, [EODID] INT);

CREATE TABLE [ShvaErr] ([ErrCode] INT, [ErrDescription] TEXT);

CREATE TABLE [CreditCodes] ([CreditCode] INT, [CreditName] TEXT);

CREATE TABLE [CreditTypes] ([CreditCode] INT, [PayCode] INT, [PayDescription] TEXT);

CREATE TABLE [CreditSettings] (
  [AllowMSR] YESNO, [PrintType] INT, [AutoPrint] INT, [ShvaPath] TEXT, [ComPort] INT, [ComSettings] TEXT,
  [AutoTransTime] TEXT, [LastAutoRunDate] DATETIME, [TerminalNumber] TEXT, [TerminalPassword] TEXT, [PINPAD] TEXT);

CREATE TABLE [BusinessDetails] (
  [BusinessName] TEXT, [BusinessNumber] TEXT, [Address] TEXT, [City] TEXT, [PhoneNumber] TEXT, [FaxNumber] TEXT,
  [CellNumber] TEXT, [LogoImage] TEXT, [PrintFooter] TEXT, [CF] INT, [HideHeader] YESNO, [GTG] INT, [UK] TEXT);

CREATE TABLE [ShvaSettings] (
  [TerminalName] TEXT, [TerminalID] TEXT, [AshVersion] TEXT, [IsracardNumber] TEXT, [CalNumber] TEXT,
  [DinersNumber] TEXT, [AmexNumber] TEXT, [LeumiCardNumber] TEXT);

CREATE TABLE [CheckSettings] ([Type] TEXT, [MerchantNo] INT, [TerminalNo] INT, [DNS] TEXT, [PrintType] INT);

CREATE TABLE [CheckTransaction] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [ReqID] TEXT, [TransDate] DATETIME, [TransactionCode] TEXT, [BankID] INT, [BranchID] INT, [AccountNum] TEXT,
  [CheckType] INT, [SecureDigit] INT, [CheckNum] TEXT, [Total] CURRENCY, [PaymentDate] DATETIME, [CreditType] TEXT,
  [ID1] TEXT, [ID2] TEXT, [ID3] TEXT, [DOB1] DATETIME, [DOB2] DATETIME, [DOB3] DATETIME,
  [Phone1] TEXT, [Phone2] TEXT, [ZipCode] TEXT, [RefNo] TEXT, [sid] INT, [CancelationDate] DATETIME);

CREATE TABLE [CheckTransaction_Pays] ([TransID] INT, [PayNo] INT, [CheckNum] TEXT, [Total] CURRENCY, [PaymentDate] DATETIME);

CREATE TABLE [CheckParams] ([ParmName] TEXT, [ParmValue] TEXT, [AlertType] INT);

CREATE TABLE [Billing_Header] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [BllingDate] DATETIME, [Decription] TEXT, [ExtraInfo] TEXT, [SourceFile] TEXT, [IsInProcess] YESNO, [PrintTrans] YESNO);

CREATE TABLE [Billing_Details] (
  [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
  [BillingID] INT, [RowNo] INT, [CardNum] TEXT, [ValidityDate] TEXT, [TransSum] CURRENCY, [CVV] TEXT,
  [HolderID] TEXT, [ClubCode] TEXT, [CustomerName] TEXT, [CustomerAddress] TEXT, [CustomerPhoneNumber] TEXT,
  [ExtraInfo] TEXT, [CustomerID] INT, [CurrencyTypeCode] INT, [CardName] TEXT, [ApprovalID] TEXT, [TransID] INT,
  [RetCode] INT, [SaveDate] DATETIME, [InvoiceID] INT, [CustomerEmail] TEXT);

-- One settings row each (the code only updates them). ShvaPath is the Shva folder, where trans95.exe lies
-- (the build puts it in bin/Shva; an absolute path, as Mono maps only absolute backslash paths): {InstallFolder}
-- is replaced by this file's folder when the database is made.
INSERT INTO [CreditSettings] VALUES (0, 0, -1, '{InstallFolder}/Shva', 99, '9600,N,8,1', '', NULL, '', '', '');

-- Not registered: GTG is 1 only after a registration
INSERT INTO [BusinessDetails] VALUES ('', '', '', '', '', '', '', '', '', NULL, 0, 0, '');

INSERT INTO [ShvaSettings] VALUES ('', '', '', '', '', '', '', '');

INSERT INTO [CheckSettings] VALUES ('1', 1000001, 1, 'http://127.0.0.1:8097/', 0);

-- Card issuers (Shva result position 59; one card image each, in this order)
INSERT INTO [CreditCodes] VALUES (1, 'ישראכרט');
INSERT INTO [CreditCodes] VALUES (2, 'ויזה כאל');
INSERT INTO [CreditCodes] VALUES (3, 'דיינרס');
INSERT INTO [CreditCodes] VALUES (4, 'אמריקן אקספרס');
INSERT INTO [CreditCodes] VALUES (5, 'JCB');
INSERT INTO [CreditCodes] VALUES (6, 'לאומי קארד');

-- Credit types per issuer: 1 regular, 2 credit+30, 3 immediate debit, 4 club credit, 5 super credit, 6 credit,
-- 8 payments, 9 club payments
INSERT INTO [CreditTypes] VALUES (1, 1, 'רגיל');
INSERT INTO [CreditTypes] VALUES (1, 2, 'קרדיט+30');
INSERT INTO [CreditTypes] VALUES (1, 3, 'חיוב מיידי');
INSERT INTO [CreditTypes] VALUES (1, 6, 'קרדיט');
INSERT INTO [CreditTypes] VALUES (1, 8, 'תשלומים');
INSERT INTO [CreditTypes] VALUES (2, 1, 'רגיל');
INSERT INTO [CreditTypes] VALUES (2, 3, 'חיוב מיידי');
INSERT INTO [CreditTypes] VALUES (2, 4, 'קרדיט מועדון');
INSERT INTO [CreditTypes] VALUES (2, 5, 'סופר קרדיט');
INSERT INTO [CreditTypes] VALUES (2, 6, 'קרדיט');
INSERT INTO [CreditTypes] VALUES (2, 8, 'תשלומים');
INSERT INTO [CreditTypes] VALUES (2, 9, 'תשלומי מועדון');
INSERT INTO [CreditTypes] VALUES (3, 1, 'רגיל');
INSERT INTO [CreditTypes] VALUES (3, 3, 'חיוב מיידי');
INSERT INTO [CreditTypes] VALUES (3, 4, 'קרדיט מועדון');
INSERT INTO [CreditTypes] VALUES (3, 6, 'קרדיט');
INSERT INTO [CreditTypes] VALUES (3, 8, 'תשלומים');
INSERT INTO [CreditTypes] VALUES (3, 9, 'תשלומי מועדון');
INSERT INTO [CreditTypes] VALUES (4, 1, 'רגיל');
INSERT INTO [CreditTypes] VALUES (4, 2, 'קרדיט+30');
INSERT INTO [CreditTypes] VALUES (4, 6, 'קרדיט');
INSERT INTO [CreditTypes] VALUES (4, 8, 'תשלומים');
INSERT INTO [CreditTypes] VALUES (5, 1, 'רגיל');
INSERT INTO [CreditTypes] VALUES (5, 8, 'תשלומים');
INSERT INTO [CreditTypes] VALUES (6, 1, 'רגיל');
INSERT INTO [CreditTypes] VALUES (6, 3, 'חיוב מיידי');
INSERT INTO [CreditTypes] VALUES (6, 5, 'סופר קרדיט');
INSERT INTO [CreditTypes] VALUES (6, 6, 'קרדיט');
INSERT INTO [CreditTypes] VALUES (6, 8, 'תשלומים');

-- Shva answer codes. The clearing stand-ins decline with 1, 33 (card number fails the Luhn check),
-- 36 (expiry date passed) and 39.
-- The program itself handles 3, 4, 6, 9 (manual approval), 15, 25, 26, 32 (transmit first), 41-47 and 57-59.
INSERT INTO [ShvaErr] VALUES (1, 'כרטיס חסום');
INSERT INTO [ShvaErr] VALUES (3, 'התקשר לחברת האשראי');
INSERT INTO [ShvaErr] VALUES (4, 'סירוב');
INSERT INTO [ShvaErr] VALUES (6, 'ת.ז. או CVV שגויים');
INSERT INTO [ShvaErr] VALUES (9, 'לא הצליח להתקשר, התקשר לחברת האשראי');
INSERT INTO [ShvaErr] VALUES (15, 'יש לקבל אישור מחברת האשראי');
INSERT INTO [ShvaErr] VALUES (25, 'קובץ העסקאות מלא, יש לבצע שידור');
INSERT INTO [ShvaErr] VALUES (26, 'יש לבצע שידור לשבא');
INSERT INTO [ShvaErr] VALUES (32, 'תנועות ישנות, בצע שידור או בקשה לאישור עבור כל עסקה');
INSERT INTO [ShvaErr] VALUES (33, 'כרטיס לא תקין');
INSERT INTO [ShvaErr] VALUES (36, 'כרטיס פג תוקף');
INSERT INTO [ShvaErr] VALUES (39, 'מספר ביקורת לא תקין');
INSERT INTO [ShvaErr] VALUES (41, 'מעל תקרה, אסור לפנות לקבלת אישור');
INSERT INTO [ShvaErr] VALUES (42, 'כרטיס חסום בחנות, אסור לפנות לקבלת אישור');
INSERT INTO [ShvaErr] VALUES (43, 'אקראית, אסור לפנות לקבלת אישור');
INSERT INTO [ShvaErr] VALUES (44, 'מסוף לא רשאי לבקש אישור ללא עסקה');
INSERT INTO [ShvaErr] VALUES (45, 'מסוף לא רשאי לבקש אישור ביוזמתו');
INSERT INTO [ShvaErr] VALUES (46, 'מסוף חייב לבקש אישור, אסור לפנות לקבלת אישור');
INSERT INTO [ShvaErr] VALUES (47, 'חובה להקיש מספר סודי, אסור לפנות לקבלת אישור');
INSERT INTO [ShvaErr] VALUES (57, 'לא הוקש מספר תעודת זהות');
INSERT INTO [ShvaErr] VALUES (58, 'לא הוקש CVV2');
INSERT INTO [ShvaErr] VALUES (59, 'לא הוקשו מספר תעודת זהות ו-CVV2');
