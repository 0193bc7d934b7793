-- LANVOVEX schema for MariaDB (sql_mode MSSQL names), standing in for the SQL Server database.

CREATE TABLE TableOrganizations (
  OrganizationId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrganizationName VARCHAR(50), IsClient BOOLEAN, IsContractor BOOLEAN, Address VARCHAR(50),
  ContactPerson VARCHAR(50), ContactPersonPhone VARCHAR(50), ContactPersonEmail LONGTEXT, PaymentTypeId INT,
  Tag VARCHAR(100), AnnualSum DECIMAL(18,0), LicenseAmount INT, PaymentForUpgrading DECIMAL(18,0),
  ProffessionDescription VARCHAR(50), UpdateDate DATETIME(3), DateCreated DATETIME(3), UpdateBy INT,
  WebSite VARCHAR(50), Remarks VARCHAR(100)
);

CREATE TABLE TableOrganizationRelations (
  RelationId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CustomerId INT, ContractorId INT, CustomerCode VARCHAR(50), ContarctorCode VARCHAR(50),
  DefaultTimeDurationDays DECIMAL(10,4), DefaultTimeDurationWeeks INT, DefaultTimeDurationMonth INT,
  DefaultCost DECIMAL(18,2), DataOwnerId INT, DefaultDeviationParameter INT,
  UpdateDate DATETIME(3), DateCreated DATETIME(3), UpdateBy INT
);

CREATE TABLE TableOrganizationClassifications (OrganizationId INT NOT NULL PRIMARY KEY, ClassificationId INT);

CREATE TABLE TableUsers (
  UserId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserName VARCHAR(50), Password VARCHAR(50), FullName VARCHAR(100), Address VARCHAR(100), Email VARCHAR(100),
  Phone VARCHAR(50), Culture VARCHAR(10), DefaultDateFormat VARCHAR(50), OrganiztionId INT, RollId INT,
  DefaultLinesinGrid INT, EncodingId INT, DateCreated DATETIME(3), UpdateDate DATETIME(3), UpdateBy INT
);

CREATE TABLE TableUserLogins (
  Idx INT NOT NULL AUTO_INCREMENT PRIMARY KEY, UserId INT NOT NULL, IPAddress VARCHAR(50),
  LoginDate DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3)
);

CREATE TABLE TableUploadsLogs (
  Idx INT NOT NULL AUTO_INCREMENT PRIMARY KEY, UserId INT NOT NULL, errors LONGTEXT, isError BOOLEAN,
  received INT, updated INT, ActivityDate DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3)
);

CREATE TABLE TableWorkOrder (
  WorkOrderId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SplitId INT, CustomerId INT, ContractorId INT, CustomerWorkOrderNumber VARCHAR(50), ContractorWorkOrderNumber VARCHAR(50),
  ContractorLotNumber VARCHAR(50), SendDate DATETIME(3), RequestedDelivaryDate DATETIME(3), PlannedDelivaryDate DATETIME(3),
  ActualDelivaryDate DATETIME(3), CustomerPriority INT, Quantity DECIMAL(18,2), CustomerCatalougeCode VARCHAR(50),
  ProductDescription LONGTEXT, TextFieldA LONGTEXT, TextFieldB LONGTEXT, Remarks LONGTEXT, OrderNumber VARCHAR(50),
  UpdateDate DATETIME(3), DateCreated DATETIME(3), UpdateBy INT, TotalSum DOUBLE, ContractorCatalogueCode VARCHAR(50),
  DateFieldA DATETIME(3), DateFieldB DATETIME(3), originalWoForDist INT, originalQuantity DECIMAL(18,2),
  OriginalPlannedDeliveryDate DATETIME(3), OriginalRequestedDeliveryDate DATETIME(3), CustomerOrderNumber LONGTEXT,
  TextFieldC LONGTEXT, debate BOOLEAN NOT NULL DEFAULT 0, Project VARCHAR(50) NOT NULL DEFAULT '',
  originalActualDeliveryDate DATETIME(3), disqualifyDate DATETIME(3), originalWOForDisqualify INT,
  NewForAlert BOOLEAN NOT NULL DEFAULT 0,
  KEY IX_Customer (CustomerId), KEY IX_Contractor (ContractorId), KEY IX_Dist (originalWoForDist)
);

CREATE TABLE Table_Attachments (ID INT NOT NULL PRIMARY KEY);

CREATE TABLE TableUserWorkOrderMarkings (UserId INT NOT NULL, WorkOrderId INT NOT NULL, PRIMARY KEY (UserId, WorkOrderId));

CREATE TABLE TableMessages (
  MsgId INT NOT NULL AUTO_INCREMENT PRIMARY KEY, OrganizationId INT, UserId INT, MsgTitle VARCHAR(100), MsgText LONGTEXT,
  DisplayMsg BOOLEAN, ExpirationDate DATETIME(3), DateCreated DATETIME(3), UpdateDate DATETIME(3), UpdatedBy INT
);

CREATE TABLE TableMessagesRelations (
  MsgId INT NOT NULL, OrganizationId INT NOT NULL, DisplayMsg BOOLEAN, DateCreated DATETIME(3), UpdateDate DATETIME(3),
  UpdatedBy INT, PRIMARY KEY (MsgId, OrganizationId)
);

CREATE TABLE Lookup_CsvFields (Idx INT NOT NULL PRIMARY KEY, CsvField_Name VARCHAR(50), Required BOOLEAN);

CREATE TABLE TableCsvTemplates (
  idx INT NOT NULL AUTO_INCREMENT PRIMARY KEY, userId INT NOT NULL, templateName VARCHAR(50), dateAdded DATETIME(3)
);

CREATE TABLE TableCsvTemplateForUser (
  Idx INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  templateId INT NOT NULL, CsvTemplate_FieldId INT, CsvTemplate_FieldOrder INT, MappedColName VARCHAR(50), IsKey BOOLEAN,
  FileColumnName VARCHAR(50),
  FOREIGN KEY (templateId) REFERENCES TableCsvTemplates (idx) ON DELETE CASCADE
);

CREATE TABLE Lookup_Encodings (Idx INT NOT NULL PRIMARY KEY, Encoding_Name VARCHAR(50));
CREATE TABLE LookupRolls (RollId INT NOT NULL PRIMARY KEY, RollDescription VARCHAR(50));
CREATE TABLE LookupClassifications (ClassificationId INT NOT NULL PRIMARY KEY, ClassificationDescription VARCHAR(50));
CREATE TABLE LookupDataOwners (DataOwnerId INT NOT NULL PRIMARY KEY, DataOwnerDescription VARCHAR(50));
CREATE TABLE LookupPaymentTypes (PaymentTypeId INT NOT NULL PRIMARY KEY, PaymentTypeDescription VARCHAR(50));
CREATE TABLE TableMailTemplates (MailTemplateId INT NOT NULL PRIMARY KEY, TemplateHtml LONGTEXT);
CREATE TABLE logTbl (Idx INT NOT NULL PRIMARY KEY, Message LONGTEXT, isError BOOLEAN, timeReceived DATETIME(3));
CREATE TABLE Dict (DictTerm VARCHAR(255) NOT NULL PRIMARY KEY, en LONGTEXT, he LONGTEXT, ru LONGTEXT, InsertDate DATETIME(3));

CREATE VIEW WorkOrdersView AS
SELECT w.*, cu.OrganizationName AS CustomerOrganizationName, co.OrganizationName AS ContractorOrganizationName,
  CAST(NULL AS INT) AS CurrentLifeCycleStage, CAST(NULL AS INT) AS PreviousLifeCycleStage
FROM TableWorkOrder w
LEFT JOIN TableOrganizations cu ON cu.OrganizationId = w.CustomerId
LEFT JOIN TableOrganizations co ON co.OrganizationId = w.ContractorId;

-- CUD of WorkOrdersView rows (lqCyberioDataContext): parameters in the order of its [Function] methods.
DELIMITER //
CREATE PROCEDURE InsertWorkOrderView(
    IN WorkOrderId INT, IN SplitId INT, IN CustomerId INT, IN ContractorId INT,
    IN CustomerWorkOrderNumber VARCHAR(50), IN ContractorWorkOrderNumber VARCHAR(50), IN ContractorLotNumber VARCHAR(50), IN SendDate DATETIME(3),
    IN RequestedDelivaryDate DATETIME(3), IN PlannedDelivaryDate DATETIME(3), IN ActualDelivaryDate DATETIME(3), IN CustomerPriority INT,
    IN Quantity DECIMAL(18,2), IN CustomerCatalougeCode VARCHAR(50), IN ProductDescription LONGTEXT, IN TextFieldA LONGTEXT,
    IN TextFieldB LONGTEXT, IN Remarks LONGTEXT, IN OrderNumber VARCHAR(50), IN UpdateDate DATETIME(3),
    IN DateCreated DATETIME(3), IN UpdateBy INT, IN TotalSum DOUBLE, IN ContractorCatalogueCode VARCHAR(50),
    IN DateFieldA DATETIME(3), IN DateFieldB DATETIME(3), IN originalWoForDist INT, IN originalQuantity DECIMAL(18,2),
    IN OriginalPlannedDeliveryDate DATETIME(3), IN OriginalRequestedDeliveryDate DATETIME(3), IN CustomerOrderNumber LONGTEXT, IN ContractorOrganizationName VARCHAR(50),
    IN CustomerOrganizationName VARCHAR(50), IN TextFieldC LONGTEXT, IN Project VARCHAR(50), IN originalActualDeliveryDate DATETIME(3),
    IN disqualifyDate DATETIME(3), IN originalWOForDisqualify INT)
BEGIN
  INSERT INTO TableWorkOrder (SplitId, CustomerId, ContractorId, CustomerWorkOrderNumber, ContractorWorkOrderNumber, ContractorLotNumber, SendDate, RequestedDelivaryDate,
    PlannedDelivaryDate, ActualDelivaryDate, CustomerPriority, Quantity, CustomerCatalougeCode, ProductDescription, TextFieldA, TextFieldB,
    Remarks, OrderNumber, UpdateDate, DateCreated, UpdateBy, TotalSum, ContractorCatalogueCode, DateFieldA,
    DateFieldB, originalWoForDist, originalQuantity, OriginalPlannedDeliveryDate, OriginalRequestedDeliveryDate, CustomerOrderNumber, TextFieldC, Project,
    originalActualDeliveryDate, disqualifyDate, originalWOForDisqualify)
  VALUES (SplitId, CustomerId, ContractorId, CustomerWorkOrderNumber, ContractorWorkOrderNumber, ContractorLotNumber, SendDate, RequestedDelivaryDate,
    PlannedDelivaryDate, ActualDelivaryDate, CustomerPriority, Quantity, CustomerCatalougeCode, ProductDescription, TextFieldA, TextFieldB,
    Remarks, OrderNumber, UpdateDate, DateCreated, UpdateBy, TotalSum, ContractorCatalogueCode, DateFieldA,
    DateFieldB, originalWoForDist, originalQuantity, OriginalPlannedDeliveryDate, OriginalRequestedDeliveryDate, CustomerOrderNumber, TextFieldC, IFNULL(Project, ''),
    originalActualDeliveryDate, disqualifyDate, originalWOForDisqualify);
END //
CREATE PROCEDURE UpdateWorkOrderView(
    IN WorkOrderId INT, IN SplitId INT, IN CustomerId INT, IN ContractorId INT,
    IN CustomerWorkOrderNumber VARCHAR(50), IN ContractorWorkOrderNumber VARCHAR(50), IN ContractorLotNumber VARCHAR(50), IN SendDate DATETIME(3),
    IN RequestedDelivaryDate DATETIME(3), IN PlannedDelivaryDate DATETIME(3), IN ActualDelivaryDate DATETIME(3), IN CustomerPriority INT,
    IN Quantity DECIMAL(18,2), IN CustomerCatalougeCode VARCHAR(50), IN ProductDescription LONGTEXT, IN TextFieldA LONGTEXT,
    IN TextFieldB LONGTEXT, IN Remarks LONGTEXT, IN OrderNumber VARCHAR(50), IN UpdateDate DATETIME(3),
    IN DateCreated DATETIME(3), IN UpdateBy INT, IN TotalSum DOUBLE, IN ContractorCatalogueCode VARCHAR(50),
    IN DateFieldA DATETIME(3), IN DateFieldB DATETIME(3), IN originalWoForDist INT, IN originalQuantity DECIMAL(18,2),
    IN OriginalPlannedDeliveryDate DATETIME(3), IN OriginalRequestedDeliveryDate DATETIME(3), IN CustomerOrderNumber LONGTEXT, IN ContractorOrganizationName VARCHAR(50),
    IN CustomerOrganizationName VARCHAR(50), IN TextFieldC LONGTEXT, IN Project VARCHAR(50), IN originalActualDeliveryDate DATETIME(3),
    IN disqualifyDate DATETIME(3), IN originalWOForDisqualify INT)
BEGIN
  UPDATE TableWorkOrder w SET w.SplitId = SplitId, w.CustomerId = CustomerId, w.ContractorId = ContractorId, w.CustomerWorkOrderNumber = CustomerWorkOrderNumber,
    w.ContractorWorkOrderNumber = ContractorWorkOrderNumber, w.ContractorLotNumber = ContractorLotNumber, w.SendDate = SendDate, w.RequestedDelivaryDate = RequestedDelivaryDate,
    w.PlannedDelivaryDate = PlannedDelivaryDate, w.ActualDelivaryDate = ActualDelivaryDate, w.CustomerPriority = CustomerPriority, w.Quantity = Quantity,
    w.CustomerCatalougeCode = CustomerCatalougeCode, w.ProductDescription = ProductDescription, w.TextFieldA = TextFieldA, w.TextFieldB = TextFieldB,
    w.Remarks = Remarks, w.OrderNumber = OrderNumber, w.UpdateDate = UpdateDate, w.DateCreated = DateCreated,
    w.UpdateBy = UpdateBy, w.TotalSum = TotalSum, w.ContractorCatalogueCode = ContractorCatalogueCode, w.DateFieldA = DateFieldA,
    w.DateFieldB = DateFieldB, w.originalWoForDist = originalWoForDist, w.originalQuantity = originalQuantity, w.OriginalPlannedDeliveryDate = OriginalPlannedDeliveryDate,
    w.OriginalRequestedDeliveryDate = OriginalRequestedDeliveryDate, w.CustomerOrderNumber = CustomerOrderNumber, w.TextFieldC = TextFieldC, w.Project = IFNULL(Project, ''),
    w.originalActualDeliveryDate = originalActualDeliveryDate, w.disqualifyDate = disqualifyDate, w.originalWOForDisqualify = originalWOForDisqualify
  WHERE w.WorkOrderId = WorkOrderId;
END //
CREATE PROCEDURE DeleteWorkOrderView(
    IN WorkOrderId INT, IN SplitId INT, IN CustomerId INT, IN ContractorId INT,
    IN CustomerWorkOrderNumber VARCHAR(50), IN ContractorWorkOrderNumber VARCHAR(50), IN ContractorLotNumber VARCHAR(50), IN SendDate DATETIME(3),
    IN RequestedDelivaryDate DATETIME(3), IN PlannedDelivaryDate DATETIME(3), IN ActualDelivaryDate DATETIME(3), IN CustomerPriority INT,
    IN Quantity DECIMAL(18,2), IN CustomerCatalougeCode VARCHAR(50), IN ProductDescription LONGTEXT, IN TextFieldA LONGTEXT,
    IN TextFieldB LONGTEXT, IN Remarks LONGTEXT, IN OrderNumber VARCHAR(50), IN UpdateDate DATETIME(3),
    IN DateCreated DATETIME(3), IN UpdateBy INT, IN TotalSum DOUBLE, IN ContractorCatalogueCode VARCHAR(50),
    IN DateFieldA DATETIME(3), IN DateFieldB DATETIME(3), IN originalWoForDist INT, IN originalQuantity DECIMAL(18,2),
    IN OriginalPlannedDeliveryDate DATETIME(3), IN OriginalRequestedDeliveryDate DATETIME(3), IN CustomerOrderNumber LONGTEXT, IN ContractorOrganizationName VARCHAR(50),
    IN CustomerOrganizationName VARCHAR(50), IN TextFieldC LONGTEXT, IN Project VARCHAR(50), IN originalActualDeliveryDate DATETIME(3),
    IN disqualifyDate DATETIME(3), IN originalWOForDisqualify INT)
BEGIN
  DELETE FROM TableWorkOrder WHERE TableWorkOrder.WorkOrderId = WorkOrderId;
END //
DELIMITER ;

-- Lookup rows the code relies on.
INSERT INTO LookupRolls VALUES (10, 'Operation'), (20, 'Management'), (30, 'IT'), (40, 'CustomerAdmin'), (60, 'Admin');
INSERT INTO Lookup_Encodings VALUES (1, 'windows-1255'), (2, 'utf-8');
-- Default CSV layout: the column order of the download (WoDownload), then the other fields the import reads.
INSERT INTO Lookup_CsvFields VALUES
  (1, 'ContractorCode', 0), (2, 'ContractorCatalogueCode', 0), (3, 'ContractorWorkOrderNumber', 0), (4, 'ContractorLotNumber', 0),
  (5, 'CustomerCode', 0), (6, 'CustomerCatalougeCode', 0), (7, 'CustomerPriority', 0), (8, 'CustomerWorkOrderNumber', 0),
  (9, 'RequestedDelivaryDate', 0), (10, 'SendDate', 0), (11, 'PlannedDelivaryDate', 0), (12, 'ActualDelivaryDate', 0),
  (13, 'ProductDescription', 0), (14, 'Quantity', 1), (15, 'SplitId', 0), (16, 'TextFieldA', 0), (17, 'TextFieldB', 0),
  (18, 'TextFieldC', 0), (19, 'DateFieldA', 0), (20, 'DateFieldB', 0), (21, 'Remarks', 0), (22, 'OrderNumber', 0),
  (23, 'Project', 0), (24, 'OriginalActualDeliveryDate', 0), (25, 'DisqualifyDate', 0), (26, 'originalWOForDisqualify', 0);
INSERT INTO LookupClassifications VALUES (1, 'General');
INSERT INTO LookupPaymentTypes VALUES (1, 'Monthly'), (2, 'Annual');
INSERT INTO LookupDataOwners VALUES (1, 'Customer'), (2, 'Contractor');
-- Utils.MailTemplate.AddContractor; [Content] is replaced by the mail body.
INSERT INTO TableMailTemplates VALUES (1, '<html><body><h3>LANVOVEX</h3><div>[Content]</div><p>LANVOVEX team</p></body></html>');

-- Administrator (sign in as admin / admin).
INSERT INTO TableOrganizations (OrganizationId, OrganizationName, IsClient, IsContractor, DateCreated) VALUES (1, 'LANVOVEX Admin', 1, 1, NOW(3));
INSERT INTO TableUsers (UserId, UserName, Password, FullName, Culture, OrganiztionId, RollId, DateCreated)
  VALUES (1, 'admin', 'admin', 'Administrator', 'en', 1, 60, NOW(3));

-- Terms of the sign-in page, the frame and its menu (Dictionary.Translate adds any other term on first use).
INSERT INTO Dict (DictTerm, en, he, InsertDate) VALUES
 ('Login.Title', 'Sign in', 'כניסה למערכת', NOW(3)), ('Login.UserName', 'User name', 'שם משתמש', NOW(3)),
 ('Login.Password', 'Password', 'סיסמה', NOW(3)), ('Login.Login', 'Sign in', 'כניסה', NOW(3)),
 ('Login.FaildMessage', 'Wrong user name or password', 'שם משתמש או סיסמה שגויים', NOW(3)),
 ('Master.LastUpload', 'Last upload', 'העלאה אחרונה', NOW(3)), ('Master.LastLogin', 'Previous login', 'כניסה קודמת', NOW(3)),
 ('Master.UserInfo', 'User details', 'פרטי משתמש', NOW(3)), ('Master.ContractorView', 'Contractor view', 'תצוגת ספק', NOW(3)),
 ('Master.ClientView', 'Client view', 'תצוגת לקוח', NOW(3)), ('Master.ContactMe', 'Contact me', 'צרו איתי קשר', NOW(3)),
 ('Master.Logout', 'Sign out', 'יציאה', NOW(3)), ('Master.DisqualifiedMaterial', 'Disqualified material', 'חומר פסול', NOW(3)),
 ('Master.SearchSupplier', 'Search suppliers', 'חיפוש ספקים', NOW(3)), ('Master.Messages', 'Messages', 'הודעות', NOW(3)),
 ('Master.AllMessages', 'All messages', 'כל ההודעות', NOW(3)), ('Master.DemoNext', 'Next step', 'השלב הבא', NOW(3)),
 ('Menu.Home', 'Home', 'דף הבית', NOW(3)), ('Menu.Inventory', 'Inventory', 'מלאי', NOW(3)),
 ('Menu.InventoryCustomer', 'My orders (client)', 'ההזמנות שלי (לקוח)', NOW(3)), ('Menu.InventorySupplier', 'My orders (contractor)', 'ההזמנות שלי (ספק)', NOW(3)),
 ('Menu.DataViewsCustomer', 'Reports', 'דוחות', NOW(3)), ('Menu.DataViewsSupplier', 'Reports', 'דוחות', NOW(3)),
 ('Menu.DataTransfer', 'Data transfer', 'העברת נתונים', NOW(3)), ('Menu.DataTransferCustomer', 'Data transfer', 'העברת נתונים', NOW(3)),
 ('Menu.DataTransferSupplier', 'Download work orders', 'הורדת הזמנות', NOW(3)), ('Menu.MySuppliers', 'My suppliers', 'הספקים שלי', NOW(3)),
 ('Menu.MyClients', 'My clients', 'הלקוחות שלי', NOW(3)), ('Menu.ExceptionsReport', 'Exceptions report', 'דוח חריגים', NOW(3)),
 ('Menu.ApprovedMaterials', 'Approved materials', 'חומרים מאושרים', NOW(3)), ('Menu.Messages', 'Messages', 'הודעות', NOW(3)),
 ('Menu.UserInfo', 'My details', 'הפרטים שלי', NOW(3)), ('Menu.Alerts', 'Alerts', 'התראות', NOW(3)),
 ('Menu.AdvancedReports', 'Advanced reports', 'דוחות מתקדמים', NOW(3)), ('Menu.SearchSuppliers', 'Search suppliers', 'חיפוש ספקים', NOW(3));

-- == Home pages: the dashboard and the work-order list ==

-- == Work-order inventory grids ==

-- Disqualification reasons (DeleteReasonsDataSource of the inventory pages): OrganizationId NULL = offered to every organization.
CREATE TABLE TableCancelReasons (ReasonId INT NOT NULL AUTO_INCREMENT PRIMARY KEY, OrganizationId INT, ReasonName VARCHAR(100) NOT NULL);
-- The reasons ticked when a quantity of a work order is disqualified.
CREATE TABLE TableWorkOrderCancelReasons (
  Idx INT NOT NULL AUTO_INCREMENT PRIMARY KEY, WorkOrderId INT NOT NULL, CancelReason INT NOT NULL,
  DateCreated DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3), KEY IX_WorkOrder (WorkOrderId)
);
INSERT INTO TableCancelReasons (OrganizationId, ReasonName) VALUES
  (NULL, 'Dimensions out of tolerance'), (NULL, 'Surface defect'), (NULL, 'Wrong material'), (NULL, 'Missing documents');

DELIMITER //
-- The edit form's new dates must come in sequence: nothing is delivered (requested, planned, actual) before it is sent.
-- A date not handed in is NULL; the send date then is the stored one. Answer 'OK' or the message shown to the user.
CREATE PROCEDURE CheckDatesOnUpdate(IN WorkOrderId INT, IN NewSendDate DATETIME(3), IN NewRequestedDelivaryDate DATETIME(3),
    IN NewPlannedDelivaryDate DATETIME(3), IN NewActualDelivaryDate DATETIME(3), IN NewDateFieldA DATETIME(3), IN NewDateFieldB DATETIME(3),
    IN NewOriginalPlannedDeliveryDate DATETIME(3), IN NewOriginalRequestedDeliveryDate DATETIME(3), OUT Answer VARCHAR(64))
BEGIN
  DECLARE sent DATETIME(3);
  IF NOT EXISTS (SELECT 1 FROM TableWorkOrder w WHERE w.WorkOrderId = WorkOrderId) THEN
    SET Answer = 'Work order not found';
  ELSE
    SELECT DATE(COALESCE(NewSendDate, w.SendDate)) INTO sent FROM TableWorkOrder w WHERE w.WorkOrderId = WorkOrderId;
    SET Answer = CASE
      WHEN DATE(NewRequestedDelivaryDate) < sent THEN 'Requested delivery date is before the send date'
      WHEN DATE(NewPlannedDelivaryDate) < sent THEN 'Planned delivery date is before the send date'
      WHEN DATE(NewActualDelivaryDate) < sent THEN 'Actual delivery date is before the send date'
      WHEN DATE(NewOriginalRequestedDeliveryDate) < sent THEN 'Original requested date is before the send date'
      WHEN DATE(NewOriginalPlannedDeliveryDate) < sent THEN 'Original planned date is before the send date'
      ELSE 'OK' END;
  END IF;
END //
-- Deleted work orders carry the actual delivery date 2099-01-01 (clsWorkOrder.CONST_DateDeleted); the real one is kept.
CREATE PROCEDURE MarkOrderAsDeleted(IN OrderId INT, IN UpdatedBy INT)
BEGIN
  UPDATE TableWorkOrder SET originalActualDeliveryDate = ActualDelivaryDate, ActualDelivaryDate = '2099-01-01',
    UpdateBy = UpdatedBy, UpdateDate = NOW(3)
  WHERE WorkOrderId = OrderId;
END //
CREATE PROCEDURE ToggleDebateValue(IN OrderId INT, IN UpdatedBy INT)
BEGIN
  UPDATE TableWorkOrder SET debate = NOT debate, UpdateBy = UpdatedBy, UpdateDate = NOW(3) WHERE WorkOrderId = OrderId;
END //
CREATE PROCEDURE GalveRo_AddWOCancelReason(IN WorkOrderId INT, IN CancelReason INT)
BEGIN
  INSERT INTO TableWorkOrderCancelReasons (WorkOrderId, CancelReason) VALUES (WorkOrderId, CancelReason);
END //
-- Rows a user marked (TableUserWorkOrderMarkings) are shown in colour.
CREATE PROCEDURE IsRowMarked(IN OrderId INT, IN UserId INT, OUT IsMarked BOOLEAN)
BEGIN
  SET IsMarked = EXISTS (SELECT 1 FROM TableUserWorkOrderMarkings m WHERE m.WorkOrderId = OrderId AND m.UserId = UserId);
END //
-- The disqualification reasons an organization is offered: its own and the common ones.
CREATE PROCEDURE GalveRo_GetCancelReasons(IN OrganizationId INT)
BEGIN
  SELECT r.ReasonId, r.ReasonName FROM TableCancelReasons r
  WHERE r.OrganizationId IS NULL OR r.OrganizationId = OrganizationId ORDER BY r.ReasonId;
END //
DELIMITER ;

-- Terms of the inventory pages and their edit form (IGNORE: other areas may add the same terms).
INSERT IGNORE INTO Dict (DictTerm, en, he, InsertDate) VALUES
 ('Master.Title', 'LANVOVEX', 'LANVOVEX', NOW(3)),
 ('Inventory.New', 'New', 'חדש', NOW(3)), ('Inventory.Edit', 'Edit', 'עריכה', NOW(3)),
 ('Inventory.Split', 'Split', 'פיצול', NOW(3)),
 ('Inventory.SplitQuantity', 'Quantity to split off', 'כמות לפיצול', NOW(3)),
 ('Inventory.Cancel', 'Cancel', 'ביטול', NOW(3)),
 ('Inventory.Close', 'Close', 'סגירה', NOW(3)),
 ('Inventory.Disqualify', 'Disqualify', 'פסילה', NOW(3)),
 ('Inventory.DisqualifyReasons', 'Reasons', 'סיבות', NOW(3)),
 ('Inventory.Disqualified', 'The quantity was disqualified', 'הכמות נפסלה', NOW(3)),
 ('Inventory.DisqualifyErrorText', 'Enter a quantity and tick at least one reason', 'יש להזין כמות ולסמן לפחות סיבה אחת', NOW(3)),
 ('Inventory.DeleteSelected', 'Delete selected', 'מחיקת המסומנים', NOW(3)),
 ('Inventory.ToggleDebate', 'Toggle debate', 'סימון מחלוקת', NOW(3)),
 ('Inventory.Loading', 'Loading...', 'טוען...', NOW(3)),
 ('Inventory.Contractor', 'Contractor', 'ספק', NOW(3)),
 ('Inventory.Customer', 'Customer', 'לקוח', NOW(3)),
 ('Inventory.OpenQuantity', 'Open quantity', 'כמות פתוחה', NOW(3)),
 ('Inventory.RequestedBalance', 'Balance by requested date', 'יתרה לפי תאריך מבוקש', NOW(3)),
 ('Inventory.PlannedBalance', 'Balance by planned date', 'יתרה לפי תאריך מתוכנן', NOW(3)),
 ('Inventory.Debate', 'Debate', 'מחלוקת', NOW(3)),
 ('Inventory.SentQuantity', 'Sent quantity', 'כמות שנשלחה', NOW(3)),
 ('Inventory.UpdateDate', 'Updated', 'עודכן', NOW(3)),
 ('ClienteditWoForm.clientWoNum', 'Customer work order', 'הזמנת לקוח', NOW(3)),
 ('ContractoreditWoForm.contractorWoNum', 'Contractor work order', 'הזמנת ספק', NOW(3)),
 ('ContractoreditWoForm.ContractorId', 'Partner', 'שותף', NOW(3)),
 ('ContractoreditWoForm.Quantity', 'Quantity', 'כמות', NOW(3)),
 ('ContractoreditWoForm.CustomerPriority', 'Priority', 'עדיפות', NOW(3)),
 ('ContractoreditWoForm.SendDate', 'Send date', 'תאריך שליחה', NOW(3)),
 ('ContractoreditWoForm.RequestedDelivaryDate', 'Requested delivery', 'אספקה מבוקשת', NOW(3)),
 ('ContractoreditWoForm.PlannedDelivaryDate', 'Planned delivery', 'אספקה מתוכננת', NOW(3)),
 ('ContractoreditWoForm.ActualDelivaryDate', 'Actual delivery', 'אספקה בפועל', NOW(3)),
 ('ContractoreditWoForm.DateFieldA', 'Date A', 'תאריך א', NOW(3)),
 ('ContractoreditWoForm.DateFieldB', 'Date B', 'תאריך ב', NOW(3)),
 ('ContractoreditWoForm.ContractorLotNumber', 'Lot number', 'מספר מנה', NOW(3)),
 ('ContractoreditWoForm.OrderNumber', 'Order number', 'מספר הזמנה', NOW(3)),
 ('ContractoreditWoForm.CustomerOrderNumber', 'Customer order number', 'מספר הזמנת לקוח', NOW(3)),
 ('ContractoreditWoForm.CustomerCatalougeCode', 'Customer catalogue code', 'מק"ט לקוח', NOW(3)),
 ('ContractoreditWoForm.ContractorCatalogueCode', 'Contractor catalogue code', 'מק"ט ספק', NOW(3)),
 ('ContractoreditWoForm.ProductDescription', 'Product description', 'תיאור מוצר', NOW(3)),
 ('ContractoreditWoForm.TextFieldA', 'Text A', 'טקסט א', NOW(3)),
 ('ContractoreditWoForm.TextFieldB', 'QC stage', 'שלב בקרת איכות', NOW(3)),
 ('ContractoreditWoForm.TextFieldC', 'Text C', 'טקסט ג', NOW(3)),
 ('ContractoreditWoForm.Remarks', 'Remarks', 'הערות', NOW(3));

-- == Work-order forms, attachments, bulk update and disqualified material ==

-- == Data transfer ==

-- == Alerts and messages ==

-- == Organizations, suppliers, users and administration ==

-- == Reports: parameters and viewer, advanced reports, data reports ==

-- == Chart reports, GalveRo reports and the exception views ==
