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

-- == Work-order forms, attachments, bulk update and disqualified material ==

-- == Data transfer ==

-- == Alerts and messages ==

-- == Organizations, suppliers, users and administration ==
-- The administrator's organization gets the payment type and classification editOrg and WebingAdmin read.
UPDATE TableOrganizations SET PaymentTypeId = 1 WHERE OrganizationId = 1;
INSERT INTO TableOrganizationClassifications VALUES (1, 1);
INSERT INTO LookupClassifications VALUES (2, 'Machining'), (3, 'Electronics'), (4, 'Assembly');

-- The two demo organizations whose data the administrator's page clears (ADMIN/default.aspx).
INSERT INTO TableOrganizations (OrganizationName, IsClient, IsContractor, PaymentTypeId, ContactPersonEmail, DateCreated) VALUES
  ('Dordaren', 1, 0, 1, 'demo@dordaren.example', NOW(3)), ('Evrera', 0, 1, 1, 'demo@evrera.example', NOW(3));
INSERT INTO TableOrganizationClassifications SELECT OrganizationId, 1 FROM TableOrganizations WHERE OrganizationName IN ('Dordaren', 'Evrera');

-- SP_ClearDordaren / SP_ClearEvrera: clear the demo organization's work orders (and their markings), so its demo starts again.
DELIMITER //
CREATE PROCEDURE SP_ClearDordaren()
BEGIN
  DELETE m FROM TableUserWorkOrderMarkings m JOIN TableWorkOrder w ON w.WorkOrderId = m.WorkOrderId
    JOIN TableOrganizations o ON o.OrganizationId IN (w.CustomerId, w.ContractorId) WHERE o.OrganizationName = 'Dordaren';
  DELETE w FROM TableWorkOrder w JOIN TableOrganizations o ON o.OrganizationId IN (w.CustomerId, w.ContractorId) WHERE o.OrganizationName = 'Dordaren';
END //
CREATE PROCEDURE SP_ClearEvrera()
BEGIN
  DELETE m FROM TableUserWorkOrderMarkings m JOIN TableWorkOrder w ON w.WorkOrderId = m.WorkOrderId
    JOIN TableOrganizations o ON o.OrganizationId IN (w.CustomerId, w.ContractorId) WHERE o.OrganizationName = 'Evrera';
  DELETE w FROM TableWorkOrder w JOIN TableOrganizations o ON o.OrganizationId IN (w.CustomerId, w.ContractorId) WHERE o.OrganizationName = 'Evrera';
END //
DELIMITER ;


-- A customer and a contractor have one relation: a second insert fails (SubContractorCard shows lblRelationExistsErr).
ALTER TABLE TableOrganizationRelations ADD UNIQUE KEY UX_Relation (CustomerId, ContractorId);

-- Terms of these pages.
INSERT INTO Dict (DictTerm, en, he, InsertDate) VALUES
 ('Client.ContactPerson', 'Contact person', 'איש קשר', NOW(3)),
 ('Client.ContactPersonEmail', 'Email', 'דואר אלקטרוני', NOW(3)),
 ('Client.OpenOrders', 'Open orders', 'הזמנות פתוחות', NOW(3)),
 ('Client.OpenQuantity', 'Open quantity', 'כמות פתוחה', NOW(3)),
 ('Client.OrganizationName', 'Client', 'לקוח', NOW(3)),
 ('Client.Title', 'My clients', 'הלקוחות שלי', NOW(3)),
 ('Client.lblErrDelete', 'The relation has open orders and was not deleted', 'לקשר יש הזמנות פתוחות והוא לא נמחק', NOW(3)),
 ('Client.lblNoMessages', 'No relations yet', 'אין עדיין קשרים', NOW(3)),
 ('Client.lblSuccessDelete', 'The relation was deleted', 'הקשר נמחק', NOW(3)),
 ('ClientsCard.Close', 'Close', 'סגירה', NOW(3)),
 ('ClientsCard.DefaultCost', 'Default cost', 'עלות ברירת מחדל', NOW(3)),
 ('ClientsCard.DefaultPeriodDays', 'Default period (days)', 'משך ברירת מחדל (ימים)', NOW(3)),
 ('ClientsCard.DeviationParam', 'Deviation', 'סטייה', NOW(3)),
 ('ClientsCard.Email', 'Email', 'דואר אלקטרוני', NOW(3)),
 ('ClientsCard.Phone', 'Phone', 'טלפון', NOW(3)),
 ('ClientsCard.Save', 'Save', 'שמירה', NOW(3)),
 ('ClientsCard.Title', 'Client', 'לקוח', NOW(3)),
 ('ClientsCard.lblContactPerson', 'Contact person', 'איש קשר', NOW(3)),
 ('ClientsCard.lblContractorNumber', 'Client code', 'קוד לקוח', NOW(3)),
 ('ClientsCard.lblRelationExistsErr', 'This relation exists already', 'הקשר כבר קיים', NOW(3)),
 ('ClientsCard.lblSubContractor', 'Client', 'לקוח', NOW(3)),
 ('ClientsCard.lblSuccessfullSaving', 'Saved', 'נשמר', NOW(3)),
 ('DictEdit.Filter', 'Filter', 'סינון', NOW(3)),
 ('SubContractorCard.Close', 'Close', 'סגירה', NOW(3)),
 ('SubContractorCard.DefaultCost', 'Default cost', 'עלות ברירת מחדל', NOW(3)),
 ('SubContractorCard.DefaultPeriodDays', 'Default period (days)', 'משך ברירת מחדל (ימים)', NOW(3)),
 ('SubContractorCard.DeviationParam', 'Deviation', 'סטייה', NOW(3)),
 ('SubContractorCard.Email', 'Email', 'דואר אלקטרוני', NOW(3)),
 ('SubContractorCard.Phone', 'Phone', 'טלפון', NOW(3)),
 ('SubContractorCard.Save', 'Save', 'שמירה', NOW(3)),
 ('SubContractorCard.Title', 'Supplier', 'ספק', NOW(3)),
 ('SubContractorCard.lblContactPerson', 'Contact person', 'איש קשר', NOW(3)),
 ('SubContractorCard.lblContractorNumber', 'Supplier code', 'קוד ספק', NOW(3)),
 ('SubContractorCard.lblRelationExistsErr', 'This relation exists already', 'הקשר כבר קיים', NOW(3)),
 ('SubContractorCard.lblSubContractor', 'Supplier', 'ספק', NOW(3)),
 ('SubContractorCard.lblSuccessfullSaving', 'Saved', 'נשמר', NOW(3)),
 ('SubContractors.ContactPerson', 'Contact person', 'איש קשר', NOW(3)),
 ('SubContractors.ContactPersonEmail', 'Email', 'דואר אלקטרוני', NOW(3)),
 ('SubContractors.OpenOrders', 'Open orders', 'הזמנות פתוחות', NOW(3)),
 ('SubContractors.OpenQuantity', 'Open quantity', 'כמות פתוחה', NOW(3)),
 ('SubContractors.OrganizationName', 'Supplier', 'ספק', NOW(3)),
 ('SubContractors.Title', 'My suppliers', 'הספקים שלי', NOW(3)),
 ('SubContractors.lblErrDelete', 'The relation has open orders and was not deleted', 'לקשר יש הזמנות פתוחות והוא לא נמחק', NOW(3)),
 ('SubContractors.lblNoMessages', 'No relations yet', 'אין עדיין קשרים', NOW(3)),
 ('SubContractors.lblSuccessDelete', 'The relation was deleted', 'הקשר נמחק', NOW(3)),
 ('UserCard.Address', 'Address', 'כתובת', NOW(3)),
 ('UserCard.Close', 'Close', 'סגירה', NOW(3)),
 ('UserCard.Culture', 'Language', 'שפה', NOW(3)),
 ('UserCard.DateFormat', 'Date format', 'תבנית תאריך', NOW(3)),
 ('UserCard.Email', 'Email', 'דואר אלקטרוני', NOW(3)),
 ('UserCard.Encoding', 'File encoding', 'קידוד קבצים', NOW(3)),
 ('UserCard.FullName', 'Full name', 'שם מלא', NOW(3)),
 ('UserCard.Organization', 'Organization', 'ארגון', NOW(3)),
 ('UserCard.Password', 'Password', 'סיסמה', NOW(3)),
 ('UserCard.Phone', 'Phone', 'טלפון', NOW(3)),
 ('UserCard.Role', 'Role', 'תפקיד', NOW(3)),
 ('UserCard.RowsInGrid', 'Rows per grid', 'שורות בטבלה', NOW(3)),
 ('UserCard.Save', 'Save', 'שמירה', NOW(3)),
 ('UserCard.UserName', 'User name', 'שם משתמש', NOW(3)),
 ('UserCard.lblUpdatingUserMsgErr', 'This user name is taken', 'שם המשתמש תפוס', NOW(3)),
 ('UserCard.lblUpdatingUserMsgSucc', 'The user was saved', 'המשתמש נשמר', NOW(3)),
 ('UserInfo.Address', 'Address', 'כתובת', NOW(3)),
 ('UserInfo.CanChangeTitle', 'You can change your details here', 'כאן ניתן לשנות את הפרטים שלך', NOW(3)),
 ('UserInfo.Close', 'Close', 'סגירה', NOW(3)),
 ('UserInfo.Email', 'Email', 'דואר אלקטרוני', NOW(3)),
 ('UserInfo.FullName', 'Full name', 'שם מלא', NOW(3)),
 ('UserInfo.NumRowsInGridview', 'Rows per grid', 'שורות בטבלה', NOW(3)),
 ('UserInfo.Organization', 'Organization', 'ארגון', NOW(3)),
 ('UserInfo.Password', 'New password', 'סיסמה חדשה', NOW(3)),
 ('UserInfo.Phone', 'Phone', 'טלפון', NOW(3)),
 ('UserInfo.Role', 'Role', 'תפקיד', NOW(3)),
 ('UserInfo.Save', 'Save', 'שמירה', NOW(3)),
 ('UserInfo.UserName', 'User name', 'שם משתמש', NOW(3)),
 ('UserInfo.succLabel', 'Your details were saved', 'הפרטים נשמרו', NOW(3)),
 ('Users.Email', 'Email', 'דואר אלקטרוני', NOW(3)),
 ('Users.FullName', 'Full name', 'שם מלא', NOW(3)),
 ('Users.NewUser', 'New user', 'משתמש חדש', NOW(3)),
 ('Users.Organization', 'Organization', 'ארגון', NOW(3)),
 ('Users.Role', 'Role', 'תפקיד', NOW(3)),
 ('Users.UserName', 'User name', 'שם משתמש', NOW(3)),
 ('WebingAdmin.ContactPerson', 'Contact person', 'איש קשר', NOW(3)),
 ('WebingAdmin.ContactPersonEmail', 'Email', 'דואר אלקטרוני', NOW(3)),
 ('WebingAdmin.IsClient', 'Client', 'לקוח', NOW(3)),
 ('WebingAdmin.IsContractor', 'Contractor', 'ספק', NOW(3)),
 ('WebingAdmin.OrganizationName', 'Organization', 'ארגון', NOW(3)),
 ('WebingAdmin.lblClassification', 'Classification', 'סיווג', NOW(3)),
 ('WebingAdmin.lblErrMsg', 'The organization has relations or orders and was not deleted', 'לארגון יש קשרים או הזמנות והוא לא נמחק', NOW(3)),
 ('WebingAdmin.lblNoOrgFound', 'No organization found', 'לא נמצאו ארגונים', NOW(3)),
 ('WebingAdmin.lblOrgName', 'Name', 'שם', NOW(3)),
 ('WebingAdmin.lblSortingCriteria', 'Search organizations:', 'חיפוש ארגונים:', NOW(3)),
 ('WebingAdmin.lblSuccessMsg', 'The organization was deleted', 'הארגון נמחק', NOW(3)),
 ('adminDefault.ClearDordarenButton', 'Clear Dordaren demo data', 'ניקוי נתוני ההדגמה של Dordaren', NOW(3)),
 ('adminDefault.ClearEvreraButton', 'Clear Evrera demo data', 'ניקוי נתוני ההדגמה של Evrera', NOW(3)),
 ('adminDefault.Label1', 'Administrators'' notes', 'הערות מנהלים', NOW(3)),
 ('adminDefault.SelectTitleLabel', 'Administration', 'ניהול', NOW(3)),
 ('adminDefault.lblEdit', 'Edit', 'עריכה', NOW(3)),
 ('adminDefault.lblUpdate', 'Save', 'שמירה', NOW(3)),
 ('adminDefault.txtAdminText', 'Notes for the administrators.', 'הערות למנהלים.', NOW(3)),
 ('contractorSearch.AddSupplier', 'Add supplier', 'הוספת ספק', NOW(3)),
 ('contractorSearch.Classification', 'Classification', 'סיווג', NOW(3)),
 ('contractorSearch.ContactPerson', 'Contact person', 'איש קשר', NOW(3)),
 ('contractorSearch.OrganizationName', 'Supplier', 'ספק', NOW(3)),
 ('contractorSearch.Relations', 'Relations', 'קשרים', NOW(3)),
 ('contractorSearch.Tag', 'Tags', 'תגיות', NOW(3)),
 ('contractorSearch.WebSite', 'Web site', 'אתר אינטרנט', NOW(3)),
 ('contractorSearch.orgNameLit', 'Name', 'שם', NOW(3)),
 ('contractorSearch.submitMe', 'Search', 'חיפוש', NOW(3)),
 ('editOrg.Cancel', 'Cancel', 'ביטול', NOW(3)),
 ('editOrg.CheckBoxClient', 'Client', 'לקוח', NOW(3)),
 ('editOrg.CheckBoxContractor', 'Contractor', 'ספק', NOW(3)),
 ('editOrg.Label1', 'Classification', 'סיווג', NOW(3)),
 ('editOrg.Save', 'Save', 'שמירה', NOW(3)),
 ('editOrg.lblContactPerson', 'Contact person', 'איש קשר', NOW(3)),
 ('editOrg.lblContactPersonPhone', 'Contact phone', 'טלפון איש קשר', NOW(3)),
 ('editOrg.lblEMail', 'Contact email', 'דואר אלקטרוני איש קשר', NOW(3)),
 ('editOrg.lblOrgAddress', 'Address', 'כתובת', NOW(3)),
 ('editOrg.lblOrgName', 'Name', 'שם', NOW(3)),
 ('editOrg.lblPaymentTypeId', 'Payment type', 'סוג תשלום', NOW(3)),
 ('editOrg.lblTag', 'Tags', 'תגיות', NOW(3)),
 ('editOrg.lblWebSite', 'Web site', 'אתר אינטרנט', NOW(3));


-- == Reports: parameters and viewer, advanced reports, data reports ==

-- == Chart reports, GalveRo reports and the exception views ==
