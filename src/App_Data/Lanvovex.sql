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
    DateFieldB, originalWoForDist, IFNULL(originalQuantity, Quantity), OriginalPlannedDeliveryDate, OriginalRequestedDeliveryDate, CustomerOrderNumber, TextFieldC, IFNULL(Project, ''),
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
DELIMITER //
-- Dashboard bars: per related organization its name, its open orders (pending) and the orders delivered this month (billing).
CREATE PROCEDURE GalveRo_CurrentActivityGraphData(IN OrgId INT, IN IsClient BOOLEAN)
BEGIN
  SELECT o.OrganizationName,
    CAST((SELECT COUNT(*) FROM TableWorkOrder w WHERE w.CustomerId = r.CustomerId AND w.ContractorId = r.ContractorId
      AND w.originalWoForDist IS NULL AND w.ActualDelivaryDate IS NULL) AS INT) AS Pending,
    CAST((SELECT COUNT(*) FROM TableWorkOrder w WHERE w.CustomerId = r.CustomerId AND w.ContractorId = r.ContractorId
      AND w.ActualDelivaryDate >= DATE_FORMAT(NOW(), '%Y-%m-01') AND w.ActualDelivaryDate < '2099-01-01') AS INT) AS Billing
  FROM TableOrganizationRelations r
  JOIN TableOrganizations o ON o.OrganizationId = IF(IsClient, r.ContractorId, r.CustomerId)
  WHERE IF(IsClient, r.CustomerId, r.ContractorId) = OrgId
  ORDER BY o.OrganizationName;
END //
-- Alert-age charts: per alert of the user (in the order of HomeAlerts) its open markings aged MinDays..MaxDays days, normal and critical.
CREATE PROCEDURE GalveRo_ReadAlertGraphData(IN UserId INT, IN Mindays INT, IN MaxDays INT)
BEGIN
  SELECT CAST(SUM(m.MarkingId IS NOT NULL AND NOT a.IsCritical) AS INT) AS Counts, CAST(SUM(m.MarkingId IS NOT NULL AND a.IsCritical) AS INT) AS Criticals
  FROM TableAlertDefinitions a
  LEFT JOIN TableAlertMarkings m ON m.AlertId = a.AlertId AND m.UserId = a.UserId AND m.IsOpen
    AND DATEDIFF(NOW(), m.MarkDate) BETWEEN Mindays AND MaxDays
  WHERE a.UserId = UserId
  GROUP BY a.AlertId ORDER BY a.AlertId;
END //
-- AlertsRepeaterDataSource: the user's alerts with their open markings.
CREATE PROCEDURE HomeAlerts(IN UserId INT)
BEGIN
  SELECT a.AlertId, a.AlertName, a.IsCritical,
    (SELECT COUNT(*) FROM TableAlertMarkings m WHERE m.AlertId = a.AlertId AND m.UserId = a.UserId AND m.IsOpen) AS OpenCount
  FROM TableAlertDefinitions a WHERE a.UserId = UserId ORDER BY a.AlertId;
END //
-- AlertsListDataSource: the user's ten latest open markings.
CREATE PROCEDURE HomeAlertsList(IN UserId INT)
BEGIN
  SELECT m.MarkingId, m.MarkDate AS DateCreated, a.AlertName, a.IsCritical, w.WorkOrderId, w.CustomerWorkOrderNumber, w.ContractorWorkOrderNumber
  FROM TableAlertMarkings m JOIN TableAlertDefinitions a ON a.AlertId = m.AlertId JOIN TableWorkOrder w ON w.WorkOrderId = m.WorkOrderId
  WHERE m.UserId = UserId AND m.IsOpen ORDER BY m.MarkDate DESC, m.MarkingId DESC LIMIT 10;
END //
-- UploadPercentDataSource: the share of the organization's uploads of the last 30 days that had no error.
CREATE PROCEDURE HomeUploadPercent(IN OrganizationId INT)
BEGIN
  SELECT CAST(IFNULL(ROUND(100 * SUM(NOT IFNULL(l.isError, 0)) / COUNT(*)), 0) AS INT) AS UploadPercent, COUNT(*) AS Uploads
  FROM TableUploadsLogs l JOIN TableUsers u ON u.UserId = l.UserId
  WHERE u.OrganiztionId = OrganizationId AND l.ActivityDate >= NOW() - INTERVAL 30 DAY;
END //
-- OnTimeDeliveryDataSource: per partner the percentage of delivered rows delivered by the requested date.
CREATE PROCEDURE HomeOnTimeDelivery(IN Organization INT, IN IsClient BOOLEAN)
BEGIN
  SELECT o.OrganizationId, o.OrganizationName,
    CAST(ROUND(100 * SUM(DATE(w.ActualDelivaryDate) <= DATE(w.RequestedDelivaryDate)) / COUNT(*)) AS INT) AS Percentage
  FROM TableWorkOrder w JOIN TableOrganizations o ON o.OrganizationId = IF(IsClient, w.ContractorId, w.CustomerId)
  WHERE IF(IsClient, w.CustomerId, w.ContractorId) = Organization AND w.ActualDelivaryDate < '2099-01-01'
  GROUP BY o.OrganizationId, o.OrganizationName ORDER BY o.OrganizationName;
END //
-- SupplierYieldDataSource: per partner the delivered quantity as a percentage of delivered plus disqualified quantity.
CREATE PROCEDURE HomeSupplierYield(IN OrganizationId INT, IN IsClient BOOLEAN)
BEGIN
  SELECT o.OrganizationId, o.OrganizationName,
    CAST(ROUND(100 * SUM(IF(w.originalWOForDisqualify IS NULL, w.Quantity, 0)) / SUM(w.Quantity)) AS INT) AS Yield
  FROM TableWorkOrder w JOIN TableOrganizations o ON o.OrganizationId = IF(IsClient, w.ContractorId, w.CustomerId)
  WHERE IF(IsClient, w.CustomerId, w.ContractorId) = OrganizationId
    AND (w.ActualDelivaryDate < '2099-01-01' OR w.originalWOForDisqualify IS NOT NULL)
  GROUP BY o.OrganizationId, o.OrganizationName HAVING SUM(w.Quantity) > 0 ORDER BY o.OrganizationName;
END //
DELIMITER ;
-- Terms of the dashboard and the work-order list.
INSERT INTO Dict (DictTerm, en, he, InsertDate) VALUES
 ('Grid.Title', 'Work orders', 'הזמנות עבודה', NOW(3)),
 ('Grid.AddFilter', 'Add a filter...', 'הוספת סינון...', NOW(3)),
 ('Grid.Filter', 'Filter', 'סנן', NOW(3)),
 ('Grid.ClearFilter', 'Clear filter', 'נקה סינון', NOW(3)),
 ('Grid.CancelSort', 'Cancel sort', 'בטל מיון', NOW(3)),
 ('Grid.BalanceBy', 'Balance by', 'יתרה לפי', NOW(3)),
 ('Grid.RequestedDate', 'Requested date', 'תאריך מבוקש', NOW(3)),
 ('Grid.PlannedDate', 'Planned date', 'תאריך מתוכנן', NOW(3)),
 ('Grid.AddWorkOrder', 'Add a work order', 'הוספת הזמנה', NOW(3)),
 ('Grid.SentQuantity', 'Sent quantity', 'כמות שנשלחה', NOW(3)),
 ('Grid.SaveDist', 'Save distribution', 'שמור משלוח', NOW(3)),
 ('Grid.Cancel', 'Cancel', 'בטל', NOW(3)),
 ('Grid.Split', 'Split', 'פצל', NOW(3)),
 ('Grid.Edit', 'Edit', 'עריכה', NOW(3)),
 ('Grid.Attachments', 'Attachments', 'קבצים מצורפים', NOW(3)),
 ('Grid.SplitAmount', 'Amount', 'כמות', NOW(3)),
 ('Grid.Customer', 'Customer', 'לקוח', NOW(3)),
 ('Grid.Contractor', 'Contractor', 'ספק', NOW(3)),
 ('Grid.CustomerWorkOrderNumber', 'Customer order no.', 'מס׳ הזמנת לקוח', NOW(3)),
 ('Grid.SendDate', 'Sent', 'נשלח', NOW(3)),
 ('Grid.Distributions', 'Distributions', 'משלוחים', NOW(3)),
 ('Grid.RequestedDelivaryDate', 'Requested delivery', 'אספקה מבוקשת', NOW(3)),
 ('Grid.PlannedDelivaryDate', 'Planned delivery', 'אספקה מתוכננת', NOW(3)),
 ('Grid.Quantity', 'Quantity', 'כמות', NOW(3)),
 ('Grid.ActualDelivaryDate', 'Actual delivery', 'אספקה בפועל', NOW(3)),
 ('Grid.CustomerPriority', 'Priority', 'עדיפות', NOW(3)),
 ('Grid.ContractorWorkOrderNumber', 'Contractor order no.', 'מס׳ הזמנת ספק', NOW(3)),
 ('Grid.CustomerCatalougeCode', 'Catalogue code', 'מק״ט', NOW(3)),
 ('Grid.ProductDescription', 'Description', 'תיאור', NOW(3)),
 ('Grid.OrderNumber', 'Order no.', 'מס׳ הזמנה', NOW(3)),
 ('Grid.Project', 'Project', 'פרויקט', NOW(3)),
 ('Grid.Remarks', 'Remarks', 'הערות', NOW(3)),
 ('Grid.SplitId', 'Split', 'פיצול', NOW(3)),
 ('Grid.Balance', 'Balance', 'יתרה', NOW(3)),
 ('Home.CurrentActivity', 'Current activity', 'פעילות נוכחית', NOW(3)),
 ('Home.Pending', 'Pending', 'ממתין', NOW(3)),
 ('Home.Billing', 'Delivered this month', 'סופק החודש', NOW(3)),
 ('Home.Alerts', 'My alerts', 'ההתראות שלי', NOW(3)),
 ('Home.Alerts05', '0-5 days', '0-5 ימים', NOW(3)),
 ('Home.Alerts610', '6-10 days', '6-10 ימים', NOW(3)),
 ('Home.Alerts11', '11+ days', '11+ ימים', NOW(3)),
 ('Home.LatestAlerts', 'Latest alerts', 'התראות אחרונות', NOW(3)),
 ('Home.UploadPercent', 'Successful uploads (30 days)', 'העלאות מוצלחות (30 יום)', NOW(3)),
 ('Home.OnTimeDelivery', 'On-time delivery', 'אספקה בזמן', NOW(3)),
 ('Home.SupplierYield', 'Supplier yield', 'תפוקת ספקים', NOW(3));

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
 ('Inventory.UpdateDate', 'Updated', 'עודכן', NOW(3));

-- == Work-order forms, attachments, bulk update and disqualified material ==
-- The work order behind the change code of an alert mail's link (AlertChangeWorkOrder.aspx?ChangeId=); the alert mails write the codes.
CREATE TABLE AlertChangeCodes (ChangeId VARCHAR(50) NOT NULL PRIMARY KEY, WorkOrderId INT NOT NULL, DateCreated DATETIME(3), ChangedDate DATETIME(3), MarkingId INT);

DELIMITER //
-- BulkUpdate2's population: the open work orders of the organization and its partner (0: all partners) whose chosen date is in the range.
CREATE PROCEDURE BulkUpdate_Population(IN DateType VARCHAR(50), IN MinDate DATETIME(3), IN MaxDate DATETIME(3), IN Project VARCHAR(50),
    IN ContractorId INT, IN CustomerId INT, IN IsClient BOOLEAN)
BEGIN
  SELECT w.*, CASE WHEN IsClient THEN w.ContractorOrganizationName ELSE w.CustomerOrganizationName END AS PartnerName
  FROM WorkOrdersView w
  WHERE (w.CustomerId = CustomerId OR CustomerId = 0) AND (w.ContractorId = ContractorId OR ContractorId = 0)
    AND w.ActualDelivaryDate IS NULL AND (Project IS NULL OR w.Project = Project)
    AND CASE DateType WHEN 'RequestedDelivaryDate' THEN w.RequestedDelivaryDate WHEN 'SendDate' THEN w.SendDate ELSE w.PlannedDelivaryDate END
        >= MinDate
    AND CASE DateType WHEN 'RequestedDelivaryDate' THEN w.RequestedDelivaryDate WHEN 'SendDate' THEN w.SendDate ELSE w.PlannedDelivaryDate END
        < MaxDate + INTERVAL 1 DAY
  ORDER BY w.WorkOrderId;
END //
-- Shift a date by Days days; the first value is kept as the original one.
CREATE PROCEDURE BulkUpdate_PlannedDeliveryDate(IN WorkOrderId INT, IN Days INT)
BEGIN
  UPDATE TableWorkOrder w SET w.OriginalPlannedDeliveryDate = IFNULL(w.OriginalPlannedDeliveryDate, w.PlannedDelivaryDate),
    w.PlannedDelivaryDate = w.PlannedDelivaryDate + INTERVAL Days DAY, w.UpdateDate = NOW(3)
  WHERE w.WorkOrderId = WorkOrderId;
END //
CREATE PROCEDURE BulkUpdate_RequestedDeliveryDate(IN WorkOrderId INT, IN Days INT)
BEGIN
  UPDATE TableWorkOrder w SET w.OriginalRequestedDeliveryDate = IFNULL(w.OriginalRequestedDeliveryDate, w.RequestedDelivaryDate),
    w.RequestedDelivaryDate = w.RequestedDelivaryDate + INTERVAL Days DAY, w.UpdateDate = NOW(3)
  WHERE w.WorkOrderId = WorkOrderId;
END //
CREATE PROCEDURE BulkUpdate_Priority(IN WorkOrderId INT, IN Priority INT)
BEGIN
  UPDATE TableWorkOrder w SET w.CustomerPriority = Priority, w.UpdateDate = NOW(3) WHERE w.WorkOrderId = WorkOrderId;
END //
CREATE PROCEDURE BulkUpdate_Remarks(IN WorkOrderId INT, IN Remarks VARCHAR(4000))
BEGIN
  UPDATE TableWorkOrder w SET w.Remarks = Remarks, w.UpdateDate = NOW(3) WHERE w.WorkOrderId = WorkOrderId;
END //
-- Disqualified material of an organization, as customer (IsClient 1) or as contractor: the rows split off by a disqualification.
CREATE PROCEDURE GalveRo_GetDisqualifiedMaterial(IN OrgId INT, IN IsClient BOOLEAN)
BEGIN
  SELECT w.* FROM WorkOrdersView w
  WHERE w.disqualifyDate IS NOT NULL AND (CASE WHEN IsClient THEN w.CustomerId ELSE w.ContractorId END) = OrgId
  ORDER BY w.disqualifyDate DESC;
END //
-- Undo a disqualification: the row gets back its actual delivery date and is live material again.
CREATE PROCEDURE GalveRo_UndoDisqualify(IN WorkOrderId INT, IN UpdatedBy INT)
BEGIN
  UPDATE TableWorkOrder w SET w.ActualDelivaryDate = w.originalActualDeliveryDate, w.originalActualDeliveryDate = NULL,
    w.disqualifyDate = NULL, w.originalWOForDisqualify = NULL, w.UpdateBy = UpdatedBy, w.UpdateDate = NOW(3)
  WHERE w.WorkOrderId = WorkOrderId AND w.disqualifyDate IS NOT NULL;
END //
-- The alert mail's landing page: a new planned delivery date and a comment for the change code's work order.
CREATE PROCEDURE GalveRo_AlertChangeDatabyLandingPage(IN ChangeId VARCHAR(50), IN PlannedDeliveryDate DATETIME(3), IN TextFieldB VARCHAR(4000))
BEGIN
  IF NOT EXISTS (SELECT 1 FROM AlertChangeCodes a WHERE a.ChangeId = ChangeId) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown change code';
  END IF;
  UPDATE TableWorkOrder w JOIN AlertChangeCodes a ON a.WorkOrderId = w.WorkOrderId
  SET w.OriginalPlannedDeliveryDate = IFNULL(w.OriginalPlannedDeliveryDate, w.PlannedDelivaryDate), w.PlannedDelivaryDate = PlannedDeliveryDate,
    w.TextFieldB = TextFieldB, w.UpdateDate = NOW(3), a.ChangedDate = NOW(3)
  WHERE a.ChangeId = ChangeId;
END //
DELIMITER ;

-- Terms of the work-order forms (the inventory grid's edit form shares the field terms).
INSERT IGNORE INTO Dict (DictTerm, en, he, InsertDate) VALUES
 ('clientAddWo.Title', 'New work order', 'הזמנת עבודה חדשה', NOW(3)), ('clientAddWo.Add', 'Add', 'הוספה', NOW(3)),
 ('clientAddWo.Back', 'Back', 'חזרה', NOW(3)), ('clientAddWo.successAddWo', 'The work order was added', 'הזמנת העבודה נוספה', NOW(3)),
 ('clientAddWo.UnableToAddWoFrm', 'Unable to add the work order', 'לא ניתן להוסיף את הזמנת העבודה', NOW(3)),
 ('editWo.Title', 'Edit work order', 'עריכת הזמנת עבודה', NOW(3)), ('editWo.QuantitySent', 'Quantity sent', 'כמות שנשלחה', NOW(3)),
 ('editWo.Update', 'Update', 'עדכון', NOW(3)), ('editWo.Success', 'The work order was updated', 'הזמנת העבודה עודכנה', NOW(3)),
 ('editWo.Error', 'The work order could not be updated', 'לא ניתן לעדכן את הזמנת העבודה', NOW(3)),
 ('ContractoreditWoForm.ContractorId', 'Contractor', 'ספק', NOW(3)), ('ContractoreditWoForm.CustomerId', 'Customer', 'לקוח', NOW(3)),
 ('ClienteditWoForm.clientWoNum', 'Customer work order', 'הזמנת לקוח', NOW(3)), ('ContractoreditWoForm.contractorWoNum', 'Contractor work order', 'הזמנת ספק', NOW(3)),
 ('ContractoreditWoForm.Quantity', 'Quantity', 'כמות', NOW(3)), ('ContractoreditWoForm.CustomerPriority', 'Priority', 'עדיפות', NOW(3)),
 ('ContractoreditWoForm.SendDate', 'Send date', 'תאריך שליחה', NOW(3)), ('ContractoreditWoForm.RequestedDelivaryDate', 'Requested delivery date', 'תאריך אספקה מבוקש', NOW(3)),
 ('ContractoreditWoForm.PlannedDelivaryDate', 'Planned delivery date', 'תאריך אספקה מתוכנן', NOW(3)), ('ContractoreditWoForm.ActualDelivaryDate', 'Actual delivery date', 'תאריך אספקה בפועל', NOW(3)),
 ('ContractoreditWoForm.DateFieldA', 'Date A', 'תאריך א', NOW(3)), ('ContractoreditWoForm.DateFieldB', 'Date B', 'תאריך ב', NOW(3)),
 ('ContractoreditWoForm.OrderNumber', 'Order number', 'מספר הזמנה', NOW(3)), ('ContractoreditWoForm.Project', 'Project', 'פרויקט', NOW(3)),
 ('ContractoreditWoForm.ContractorLotNumber', 'Lot number', 'מספר אצווה', NOW(3)), ('ContractoreditWoForm.CustomerOrderNumber', 'Customer order number', 'מספר הזמנת לקוח', NOW(3)),
 ('ContractoreditWoForm.CustomerCatalougeCode', 'Customer catalogue code', 'מק"ט לקוח', NOW(3)), ('ContractoreditWoForm.ContractorCatalogueCode', 'Contractor catalogue code', 'מק"ט ספק', NOW(3)),
 ('ContractoreditWoForm.ProductDescription', 'Product description', 'תיאור מוצר', NOW(3)), ('ContractoreditWoForm.TextFieldA', 'Text A', 'טקסט א', NOW(3)),
 ('ContractoreditWoForm.TextFieldB', 'QC remarks', 'הערות בקרת איכות', NOW(3)), ('ContractoreditWoForm.TextFieldC', 'Text C', 'טקסט ג', NOW(3)),
 ('ContractoreditWoForm.Remarks', 'Remarks', 'הערות', NOW(3));

-- == Data transfer ==
-- Both organization codes are required of a template; validateCsvFieldsList skips the one naming the uploader's own side.
UPDATE Lookup_CsvFields SET Required = 1 WHERE CsvField_Name IN ('ContractorCode', 'CustomerCode');
INSERT INTO Dict (DictTerm, en, he, InsertDate) VALUES
 ('dataTransfer.Title', 'Data transfer', 'העברת נתונים', NOW(3)), ('dataTransfer.Upload', 'Upload work orders', 'העלאת הזמנות', NOW(3)),
 ('dataTransfer.Download', 'Download work orders', 'הורדת הזמנות', NOW(3)),
 ('WoDownload.Title', 'Download work orders', 'הורדת הזמנות', NOW(3)), ('WoDownload.Partner', 'Partner', 'שותף', NOW(3)),
 ('WoDownload.FromDate', 'Sent from date', 'נשלחו מתאריך', NOW(3)), ('WoDownload.BetweenDates', 'Sent between dates', 'נשלחו בין תאריכים', NOW(3)),
 ('WoDownload.Format', 'File format', 'סוג קובץ', NOW(3)), ('WoDownload.Download', 'Download', 'הורדה', NOW(3)), ('WoDownload.Cancel', 'Cancel', 'ביטול', NOW(3)),
 ('clientAddWoFile.Title', 'Upload work orders', 'העלאת הזמנות', NOW(3)), ('clientAddWoFile.Template', 'Template:', 'תבנית:', NOW(3)),
 ('clientAddWoFile.newTemplate', '(new template)', '(תבנית חדשה)', NOW(3)), ('clientAddWoFile.DeleteTemplate', 'Delete template', 'מחיקת תבנית', NOW(3)),
 ('clientAddWoFile.AreYouSureDeleteTemplate', 'Delete this template?', 'למחוק את התבנית?', NOW(3)),
 ('clientAddWoFile.FileRequired', 'Choose a file', 'יש לבחור קובץ', NOW(3)), ('clientAddWoFile.HasHeaders', 'The first line holds the column names', 'השורה הראשונה מכילה את שמות העמודות', NOW(3)),
 ('clientAddWoFile.badFileType', 'Choose a .csv or .xml file', 'יש לבחור קובץ csv או xml', NOW(3)),
 ('clientAddWoFile.MapColumns', 'New template: map the file''s columns to fields', 'תבנית חדשה: מיפוי עמודות הקובץ לשדות', NOW(3)),
 ('clientAddWoFile.FileColumn', 'File column', 'עמודה בקובץ', NOW(3)), ('clientAddWoFile.Field', 'Field', 'שדה', NOW(3)),
 ('clientAddWoFile.IsKey', 'Key', 'מפתח', NOW(3)), ('clientAddWoFile.AddField', 'Add', 'הוספה', NOW(3)), ('clientAddWoFile.ClearFields', 'Clear', 'ניקוי', NOW(3)),
 ('clientAddWoFile.SaveTemplate', 'Save template', 'שמירת תבנית', NOW(3)), ('clientAddWoFile.TemplateName', 'Template name', 'שם התבנית', NOW(3)),
 ('clientAddWoFile.Save', 'Save', 'שמירה', NOW(3)), ('clientAddWoFile.Next', 'Next', 'הבא', NOW(3)), ('clientAddWoFile.Import', 'Import', 'ייבוא', NOW(3)),
 ('clientAddWoFile.Previous', 'Previous', 'הקודם', NOW(3)), ('clientAddWoFile.Finish', 'Finish', 'סיום', NOW(3)),
 ('clientAddWoFile.DealFailed', 'failed.', 'נכשלה.', NOW(3));

-- == Alerts and messages ==
-- Alert definitions (CreateAlert): the owner, the actions, the events (a new row; changes of the chosen fields),
-- the name, the fields the mail shows and critical. AlertGetExistingAlertDefinition returns the columns in this order.
CREATE TABLE TableAlertDefinitions (
  AlertId INT NOT NULL AUTO_INCREMENT PRIMARY KEY, UserId INT NOT NULL,
  ActionEmail BOOLEAN NOT NULL DEFAULT 0, ActionMarkRow BOOLEAN NOT NULL DEFAULT 0, EventNewRow BOOLEAN NOT NULL DEFAULT 0,
  EventSplitId BOOLEAN NOT NULL DEFAULT 0, EventCustomerWorkOrderNumber BOOLEAN NOT NULL DEFAULT 0, EventContractorWorkOrderNumber BOOLEAN NOT NULL DEFAULT 0, EventContractorLotNumber BOOLEAN NOT NULL DEFAULT 0,
  EventSendDate BOOLEAN NOT NULL DEFAULT 0, EventRequestedDelivaryDate BOOLEAN NOT NULL DEFAULT 0, EventPlannedDelivaryDate BOOLEAN NOT NULL DEFAULT 0, EventActualDelivaryDate BOOLEAN NOT NULL DEFAULT 0,
  EventCustomerPriority BOOLEAN NOT NULL DEFAULT 0, EventQuantity BOOLEAN NOT NULL DEFAULT 0, EventCustomerCatalougeCode BOOLEAN NOT NULL DEFAULT 0, EventProductDescription BOOLEAN NOT NULL DEFAULT 0,
  EventTextFieldA BOOLEAN NOT NULL DEFAULT 0, EventTextFieldB BOOLEAN NOT NULL DEFAULT 0, EventRemarks BOOLEAN NOT NULL DEFAULT 0, EventOrderNumber BOOLEAN NOT NULL DEFAULT 0,
  EventUpdateDate BOOLEAN NOT NULL DEFAULT 0, EventDateCreated BOOLEAN NOT NULL DEFAULT 0, EventUpdateBy BOOLEAN NOT NULL DEFAULT 0, EventTotalSum BOOLEAN NOT NULL DEFAULT 0,
  EventContractorCatalogueCode BOOLEAN NOT NULL DEFAULT 0, EventDateFieldA BOOLEAN NOT NULL DEFAULT 0, EventDateFieldB BOOLEAN NOT NULL DEFAULT 0, EventoriginalWoForDist BOOLEAN NOT NULL DEFAULT 0,
  EventoriginalQuantity BOOLEAN NOT NULL DEFAULT 0, EventOriginalPlannedDeliveryDate BOOLEAN NOT NULL DEFAULT 0, EventOriginalRequestedDeliveryDate BOOLEAN NOT NULL DEFAULT 0, EventCustomerOrderNumber BOOLEAN NOT NULL DEFAULT 0,
  EventTextFieldC BOOLEAN NOT NULL DEFAULT 0, EventCurrentLifeCycleStage BOOLEAN NOT NULL DEFAULT 0, EventPreviousLifeCycleStage BOOLEAN NOT NULL DEFAULT 0,
  AlertName VARCHAR(255) NOT NULL DEFAULT '',
  EmailSplitId BOOLEAN NOT NULL DEFAULT 0, EmailCustomerWorkOrderNumber BOOLEAN NOT NULL DEFAULT 0, EmailContractorWorkOrderNumber BOOLEAN NOT NULL DEFAULT 0, EmailContractorLotNumber BOOLEAN NOT NULL DEFAULT 0,
  EmailSendDate BOOLEAN NOT NULL DEFAULT 0, EmailRequestedDelivaryDate BOOLEAN NOT NULL DEFAULT 0, EmailPlannedDelivaryDate BOOLEAN NOT NULL DEFAULT 0, EmailActualDelivaryDate BOOLEAN NOT NULL DEFAULT 0,
  EmailCustomerPriority BOOLEAN NOT NULL DEFAULT 0, EmailQuantity BOOLEAN NOT NULL DEFAULT 0, EmailCustomerCatalougeCode BOOLEAN NOT NULL DEFAULT 0, EmailProductDescription BOOLEAN NOT NULL DEFAULT 0,
  EmailTextFieldA BOOLEAN NOT NULL DEFAULT 0, EmailTextFieldB BOOLEAN NOT NULL DEFAULT 0, EmailRemarks BOOLEAN NOT NULL DEFAULT 0, EmailOrderNumber BOOLEAN NOT NULL DEFAULT 0,
  EmailUpdateDate BOOLEAN NOT NULL DEFAULT 0, EmailDateCreated BOOLEAN NOT NULL DEFAULT 0, EmailUpdateBy BOOLEAN NOT NULL DEFAULT 0, EmailTotalSum BOOLEAN NOT NULL DEFAULT 0,
  EmailContractorCatalogueCode BOOLEAN NOT NULL DEFAULT 0, EmailDateFieldA BOOLEAN NOT NULL DEFAULT 0, EmailDateFieldB BOOLEAN NOT NULL DEFAULT 0, EmailoriginalWoForDist BOOLEAN NOT NULL DEFAULT 0,
  EmailoriginalQuantity BOOLEAN NOT NULL DEFAULT 0, EmailOriginalPlannedDeliveryDate BOOLEAN NOT NULL DEFAULT 0, EmailOriginalRequestedDeliveryDate BOOLEAN NOT NULL DEFAULT 0, EmailCustomerOrderNumber BOOLEAN NOT NULL DEFAULT 0,
  EmailTextFieldC BOOLEAN NOT NULL DEFAULT 0,
  IsCritical BOOLEAN NOT NULL DEFAULT 0, EventChangedRow BOOLEAN NOT NULL DEFAULT 0, DateCreated DATETIME(3), UpdateDate DATETIME(3)
);
-- The partner organizations an alert covers: relations (TableOrganizationRelations.RelationId) of the owner's organization.
CREATE TABLE TableAlertOrganizations (AlertId INT NOT NULL, RelationId INT NOT NULL, PRIMARY KEY (AlertId, RelationId));
-- Changes of work orders, written by the triggers below: one row per changed field, 'NewRow' for a new work order.
-- Checked once an alert run has compared them with the alert definitions.
CREATE TABLE TableAlertChanges (
  ChangeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY, WorkOrderId INT NOT NULL, FieldName VARCHAR(50) NOT NULL,
  OldValue LONGTEXT, NewValue LONGTEXT, UpdateBy INT, ChangeDate DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  Checked BOOLEAN NOT NULL DEFAULT 0, KEY IX_Checked (Checked)
);
-- One row per alert, work order and run: SetNum numbers the rows of one alert in one run (AlertSet.aspx?SetNum=, the mail).
-- IsOpen: the row is marked for the user (ActionMarkRow) until closed (GalveRo_CloseRowMarking sets CloseDate);
-- rows of an alert that only mails are stored with IsOpen = 0 and no CloseDate.
CREATE TABLE TableAlertMarkings (
  MarkingId INT NOT NULL AUTO_INCREMENT PRIMARY KEY, AlertId INT NOT NULL, UserId INT NOT NULL, WorkOrderId INT NOT NULL,
  SetNum INT NOT NULL, Changes LONGTEXT, MarkDate DATETIME(3) NOT NULL, IsOpen BOOLEAN NOT NULL DEFAULT 1, CloseDate DATETIME(3),
  KEY IX_User (UserId, IsOpen), KEY IX_Set (SetNum)
);
-- Mails of the alert runs, sent by AlertSendPendingMails (SentDate).
CREATE TABLE TableAlertPendingMails (
  MailId INT NOT NULL AUTO_INCREMENT PRIMARY KEY, UserId INT NOT NULL, AlertId INT NOT NULL, SetNum INT NOT NULL,
  Recipient VARCHAR(100) NOT NULL, Subject VARCHAR(255) NOT NULL, Content LONGTEXT NOT NULL, DateCreated DATETIME(3) NOT NULL,
  SentDate DATETIME(3), KEY IX_Sent (SentDate)
);

DELIMITER //
CREATE TRIGGER TableWorkOrder_AlertInsert AFTER INSERT ON TableWorkOrder FOR EACH ROW
  INSERT INTO TableAlertChanges (WorkOrderId, FieldName, UpdateBy) VALUES (NEW.WorkOrderId, 'NewRow', NEW.UpdateBy) //
CREATE TRIGGER TableWorkOrder_AlertUpdate AFTER UPDATE ON TableWorkOrder FOR EACH ROW
  INSERT INTO TableAlertChanges (WorkOrderId, FieldName, OldValue, NewValue, UpdateBy)
  SELECT NEW.WorkOrderId, f, o, n, NEW.UpdateBy FROM (
    SELECT 'SplitId' f, OLD.SplitId <=> NEW.SplitId s, OLD.SplitId o, NEW.SplitId n
    UNION ALL SELECT 'CustomerWorkOrderNumber', OLD.CustomerWorkOrderNumber <=> NEW.CustomerWorkOrderNumber, OLD.CustomerWorkOrderNumber, NEW.CustomerWorkOrderNumber
    UNION ALL SELECT 'ContractorWorkOrderNumber', OLD.ContractorWorkOrderNumber <=> NEW.ContractorWorkOrderNumber, OLD.ContractorWorkOrderNumber, NEW.ContractorWorkOrderNumber
    UNION ALL SELECT 'ContractorLotNumber', OLD.ContractorLotNumber <=> NEW.ContractorLotNumber, OLD.ContractorLotNumber, NEW.ContractorLotNumber
    UNION ALL SELECT 'SendDate', OLD.SendDate <=> NEW.SendDate, DATE_FORMAT(OLD.SendDate, '%d/%m/%Y'), DATE_FORMAT(NEW.SendDate, '%d/%m/%Y')
    UNION ALL SELECT 'RequestedDelivaryDate', OLD.RequestedDelivaryDate <=> NEW.RequestedDelivaryDate, DATE_FORMAT(OLD.RequestedDelivaryDate, '%d/%m/%Y'), DATE_FORMAT(NEW.RequestedDelivaryDate, '%d/%m/%Y')
    UNION ALL SELECT 'PlannedDelivaryDate', OLD.PlannedDelivaryDate <=> NEW.PlannedDelivaryDate, DATE_FORMAT(OLD.PlannedDelivaryDate, '%d/%m/%Y'), DATE_FORMAT(NEW.PlannedDelivaryDate, '%d/%m/%Y')
    UNION ALL SELECT 'ActualDelivaryDate', OLD.ActualDelivaryDate <=> NEW.ActualDelivaryDate, DATE_FORMAT(OLD.ActualDelivaryDate, '%d/%m/%Y'), DATE_FORMAT(NEW.ActualDelivaryDate, '%d/%m/%Y')
    UNION ALL SELECT 'CustomerPriority', OLD.CustomerPriority <=> NEW.CustomerPriority, OLD.CustomerPriority, NEW.CustomerPriority
    UNION ALL SELECT 'Quantity', OLD.Quantity <=> NEW.Quantity, OLD.Quantity, NEW.Quantity
    UNION ALL SELECT 'CustomerCatalougeCode', OLD.CustomerCatalougeCode <=> NEW.CustomerCatalougeCode, OLD.CustomerCatalougeCode, NEW.CustomerCatalougeCode
    UNION ALL SELECT 'ProductDescription', OLD.ProductDescription <=> NEW.ProductDescription, OLD.ProductDescription, NEW.ProductDescription
    UNION ALL SELECT 'TextFieldA', OLD.TextFieldA <=> NEW.TextFieldA, OLD.TextFieldA, NEW.TextFieldA
    UNION ALL SELECT 'TextFieldB', OLD.TextFieldB <=> NEW.TextFieldB, OLD.TextFieldB, NEW.TextFieldB
    UNION ALL SELECT 'Remarks', OLD.Remarks <=> NEW.Remarks, OLD.Remarks, NEW.Remarks
    UNION ALL SELECT 'OrderNumber', OLD.OrderNumber <=> NEW.OrderNumber, OLD.OrderNumber, NEW.OrderNumber
    UNION ALL SELECT 'UpdateDate', OLD.UpdateDate <=> NEW.UpdateDate, DATE_FORMAT(OLD.UpdateDate, '%d/%m/%Y %H:%i'), DATE_FORMAT(NEW.UpdateDate, '%d/%m/%Y %H:%i')
    UNION ALL SELECT 'DateCreated', OLD.DateCreated <=> NEW.DateCreated, DATE_FORMAT(OLD.DateCreated, '%d/%m/%Y %H:%i'), DATE_FORMAT(NEW.DateCreated, '%d/%m/%Y %H:%i')
    UNION ALL SELECT 'UpdateBy', OLD.UpdateBy <=> NEW.UpdateBy, OLD.UpdateBy, NEW.UpdateBy
    UNION ALL SELECT 'TotalSum', OLD.TotalSum <=> NEW.TotalSum, OLD.TotalSum, NEW.TotalSum
    UNION ALL SELECT 'ContractorCatalogueCode', OLD.ContractorCatalogueCode <=> NEW.ContractorCatalogueCode, OLD.ContractorCatalogueCode, NEW.ContractorCatalogueCode
    UNION ALL SELECT 'DateFieldA', OLD.DateFieldA <=> NEW.DateFieldA, DATE_FORMAT(OLD.DateFieldA, '%d/%m/%Y'), DATE_FORMAT(NEW.DateFieldA, '%d/%m/%Y')
    UNION ALL SELECT 'DateFieldB', OLD.DateFieldB <=> NEW.DateFieldB, DATE_FORMAT(OLD.DateFieldB, '%d/%m/%Y'), DATE_FORMAT(NEW.DateFieldB, '%d/%m/%Y')
    UNION ALL SELECT 'originalWoForDist', OLD.originalWoForDist <=> NEW.originalWoForDist, OLD.originalWoForDist, NEW.originalWoForDist
    UNION ALL SELECT 'originalQuantity', OLD.originalQuantity <=> NEW.originalQuantity, OLD.originalQuantity, NEW.originalQuantity
    UNION ALL SELECT 'OriginalPlannedDeliveryDate', OLD.OriginalPlannedDeliveryDate <=> NEW.OriginalPlannedDeliveryDate, DATE_FORMAT(OLD.OriginalPlannedDeliveryDate, '%d/%m/%Y'), DATE_FORMAT(NEW.OriginalPlannedDeliveryDate, '%d/%m/%Y')
    UNION ALL SELECT 'OriginalRequestedDeliveryDate', OLD.OriginalRequestedDeliveryDate <=> NEW.OriginalRequestedDeliveryDate, DATE_FORMAT(OLD.OriginalRequestedDeliveryDate, '%d/%m/%Y'), DATE_FORMAT(NEW.OriginalRequestedDeliveryDate, '%d/%m/%Y')
    UNION ALL SELECT 'CustomerOrderNumber', OLD.CustomerOrderNumber <=> NEW.CustomerOrderNumber, OLD.CustomerOrderNumber, NEW.CustomerOrderNumber
    UNION ALL SELECT 'TextFieldC', OLD.TextFieldC <=> NEW.TextFieldC, OLD.TextFieldC, NEW.TextFieldC) x WHERE NOT s //

-- CreateUserAlert (CreateAlert.SubmitButton_Click): a new alert (ExistingAlertId 0) or the owner's alert changed; its organizations
-- are cleared for the page to add the checked ones. AlertId 0 with Answer when the alert is not the user's.
CREATE PROCEDURE CreateUserAlert(
    IN UserId INT, IN ExistingAlertId INT, IN ActionEmail BOOLEAN, IN ActionMarkRow BOOLEAN,
    IN EventNewRow BOOLEAN, IN EventChangedRow BOOLEAN, IN EventSplitId BOOLEAN, IN IsCritical BOOLEAN,
    IN EventCustomerWorkOrderNumber BOOLEAN, IN EventContractorWorkOrderNumber BOOLEAN, IN EventContractorLotNumber BOOLEAN, IN EventSendDate BOOLEAN,
    IN EventRequestedDelivaryDate BOOLEAN, IN EventPlannedDelivaryDate BOOLEAN, IN EventActualDelivaryDate BOOLEAN, IN EventCustomerPriority BOOLEAN,
    IN EventQuantity BOOLEAN, IN EventCustomerCatalougeCode BOOLEAN, IN EventProductDescription BOOLEAN, IN EventTextFieldA BOOLEAN,
    IN EventTextFieldB BOOLEAN, IN EventRemarks BOOLEAN, IN EventOrderNumber BOOLEAN, IN EventUpdateDate BOOLEAN,
    IN EventDateCreated BOOLEAN, IN EventUpdateBy BOOLEAN, IN EventTotalSum BOOLEAN, IN EventContractorCatalogueCode BOOLEAN,
    IN EventDateFieldA BOOLEAN, IN EventDateFieldB BOOLEAN, IN EventoriginalWoForDist BOOLEAN, IN EventoriginalQuantity BOOLEAN,
    IN EventOriginalPlannedDeliveryDate BOOLEAN, IN EventOriginalRequestedDeliveryDate BOOLEAN, IN EventCustomerOrderNumber BOOLEAN, IN EventTextFieldC BOOLEAN,
    IN EventCurrentLifeCycleStage BOOLEAN, IN EventPreviousLifeCycleStage BOOLEAN, IN EmailSplitId BOOLEAN, IN EmailCustomerWorkOrderNumber BOOLEAN,
    IN EmailContractorWorkOrderNumber BOOLEAN, IN EmailContractorLotNumber BOOLEAN, IN EmailSendDate BOOLEAN, IN EmailRequestedDelivaryDate BOOLEAN,
    IN EmailPlannedDelivaryDate BOOLEAN, IN EmailActualDelivaryDate BOOLEAN, IN EmailCustomerPriority BOOLEAN, IN EmailQuantity BOOLEAN,
    IN EmailCustomerCatalougeCode BOOLEAN, IN EmailProductDescription BOOLEAN, IN EmailTextFieldA BOOLEAN, IN EmailTextFieldB BOOLEAN,
    IN EmailRemarks BOOLEAN, IN EmailOrderNumber BOOLEAN, IN EmailUpdateDate BOOLEAN, IN EmailDateCreated BOOLEAN,
    IN EmailUpdateBy BOOLEAN, IN EmailTotalSum BOOLEAN, IN EmailContractorCatalogueCode BOOLEAN, IN EmailDateFieldA BOOLEAN,
    IN EmailDateFieldB BOOLEAN, IN EmailoriginalWoForDist BOOLEAN, IN EmailoriginalQuantity BOOLEAN, IN EmailOriginalPlannedDeliveryDate BOOLEAN,
    IN EmailOriginalRequestedDeliveryDate BOOLEAN, IN EmailCustomerOrderNumber BOOLEAN, IN EmailTextFieldC BOOLEAN, IN AlertName VARCHAR(255),
    OUT AlertId INT, OUT Answer VARCHAR(255))
BEGIN
  IF ExistingAlertId = 0 THEN
    INSERT INTO TableAlertDefinitions (UserId, DateCreated, UpdateDate,
      ActionEmail, ActionMarkRow, EventNewRow, EventChangedRow, IsCritical, EventSplitId,
      EventCustomerWorkOrderNumber, EventContractorWorkOrderNumber, EventContractorLotNumber, EventSendDate, EventRequestedDelivaryDate, EventPlannedDelivaryDate,
      EventActualDelivaryDate, EventCustomerPriority, EventQuantity, EventCustomerCatalougeCode, EventProductDescription, EventTextFieldA,
      EventTextFieldB, EventRemarks, EventOrderNumber, EventUpdateDate, EventDateCreated, EventUpdateBy,
      EventTotalSum, EventContractorCatalogueCode, EventDateFieldA, EventDateFieldB, EventoriginalWoForDist, EventoriginalQuantity,
      EventOriginalPlannedDeliveryDate, EventOriginalRequestedDeliveryDate, EventCustomerOrderNumber, EventTextFieldC, EventCurrentLifeCycleStage, EventPreviousLifeCycleStage,
      EmailSplitId, EmailCustomerWorkOrderNumber, EmailContractorWorkOrderNumber, EmailContractorLotNumber, EmailSendDate, EmailRequestedDelivaryDate,
      EmailPlannedDelivaryDate, EmailActualDelivaryDate, EmailCustomerPriority, EmailQuantity, EmailCustomerCatalougeCode, EmailProductDescription,
      EmailTextFieldA, EmailTextFieldB, EmailRemarks, EmailOrderNumber, EmailUpdateDate, EmailDateCreated,
      EmailUpdateBy, EmailTotalSum, EmailContractorCatalogueCode, EmailDateFieldA, EmailDateFieldB, EmailoriginalWoForDist,
      EmailoriginalQuantity, EmailOriginalPlannedDeliveryDate, EmailOriginalRequestedDeliveryDate, EmailCustomerOrderNumber, EmailTextFieldC, AlertName)
    VALUES (UserId, NOW(3), NOW(3),
      ActionEmail, ActionMarkRow, EventNewRow, EventChangedRow, IsCritical, EventSplitId,
      EventCustomerWorkOrderNumber, EventContractorWorkOrderNumber, EventContractorLotNumber, EventSendDate, EventRequestedDelivaryDate, EventPlannedDelivaryDate,
      EventActualDelivaryDate, EventCustomerPriority, EventQuantity, EventCustomerCatalougeCode, EventProductDescription, EventTextFieldA,
      EventTextFieldB, EventRemarks, EventOrderNumber, EventUpdateDate, EventDateCreated, EventUpdateBy,
      EventTotalSum, EventContractorCatalogueCode, EventDateFieldA, EventDateFieldB, EventoriginalWoForDist, EventoriginalQuantity,
      EventOriginalPlannedDeliveryDate, EventOriginalRequestedDeliveryDate, EventCustomerOrderNumber, EventTextFieldC, EventCurrentLifeCycleStage, EventPreviousLifeCycleStage,
      EmailSplitId, EmailCustomerWorkOrderNumber, EmailContractorWorkOrderNumber, EmailContractorLotNumber, EmailSendDate, EmailRequestedDelivaryDate,
      EmailPlannedDelivaryDate, EmailActualDelivaryDate, EmailCustomerPriority, EmailQuantity, EmailCustomerCatalougeCode, EmailProductDescription,
      EmailTextFieldA, EmailTextFieldB, EmailRemarks, EmailOrderNumber, EmailUpdateDate, EmailDateCreated,
      EmailUpdateBy, EmailTotalSum, EmailContractorCatalogueCode, EmailDateFieldA, EmailDateFieldB, EmailoriginalWoForDist,
      EmailoriginalQuantity, EmailOriginalPlannedDeliveryDate, EmailOriginalRequestedDeliveryDate, EmailCustomerOrderNumber, EmailTextFieldC, AlertName);
    SET AlertId = LAST_INSERT_ID();
    SET Answer = 'The alert was created';
  ELSEIF EXISTS (SELECT 1 FROM TableAlertDefinitions a WHERE a.AlertId = ExistingAlertId AND a.UserId = UserId) THEN
    UPDATE TableAlertDefinitions a SET a.UpdateDate = NOW(3),
      a.ActionEmail = ActionEmail, a.ActionMarkRow = ActionMarkRow, a.EventNewRow = EventNewRow, a.EventChangedRow = EventChangedRow,
      a.IsCritical = IsCritical, a.EventSplitId = EventSplitId, a.EventCustomerWorkOrderNumber = EventCustomerWorkOrderNumber, a.EventContractorWorkOrderNumber = EventContractorWorkOrderNumber,
      a.EventContractorLotNumber = EventContractorLotNumber, a.EventSendDate = EventSendDate, a.EventRequestedDelivaryDate = EventRequestedDelivaryDate, a.EventPlannedDelivaryDate = EventPlannedDelivaryDate,
      a.EventActualDelivaryDate = EventActualDelivaryDate, a.EventCustomerPriority = EventCustomerPriority, a.EventQuantity = EventQuantity, a.EventCustomerCatalougeCode = EventCustomerCatalougeCode,
      a.EventProductDescription = EventProductDescription, a.EventTextFieldA = EventTextFieldA, a.EventTextFieldB = EventTextFieldB, a.EventRemarks = EventRemarks,
      a.EventOrderNumber = EventOrderNumber, a.EventUpdateDate = EventUpdateDate, a.EventDateCreated = EventDateCreated, a.EventUpdateBy = EventUpdateBy,
      a.EventTotalSum = EventTotalSum, a.EventContractorCatalogueCode = EventContractorCatalogueCode, a.EventDateFieldA = EventDateFieldA, a.EventDateFieldB = EventDateFieldB,
      a.EventoriginalWoForDist = EventoriginalWoForDist, a.EventoriginalQuantity = EventoriginalQuantity, a.EventOriginalPlannedDeliveryDate = EventOriginalPlannedDeliveryDate, a.EventOriginalRequestedDeliveryDate = EventOriginalRequestedDeliveryDate,
      a.EventCustomerOrderNumber = EventCustomerOrderNumber, a.EventTextFieldC = EventTextFieldC, a.EventCurrentLifeCycleStage = EventCurrentLifeCycleStage, a.EventPreviousLifeCycleStage = EventPreviousLifeCycleStage,
      a.EmailSplitId = EmailSplitId, a.EmailCustomerWorkOrderNumber = EmailCustomerWorkOrderNumber, a.EmailContractorWorkOrderNumber = EmailContractorWorkOrderNumber, a.EmailContractorLotNumber = EmailContractorLotNumber,
      a.EmailSendDate = EmailSendDate, a.EmailRequestedDelivaryDate = EmailRequestedDelivaryDate, a.EmailPlannedDelivaryDate = EmailPlannedDelivaryDate, a.EmailActualDelivaryDate = EmailActualDelivaryDate,
      a.EmailCustomerPriority = EmailCustomerPriority, a.EmailQuantity = EmailQuantity, a.EmailCustomerCatalougeCode = EmailCustomerCatalougeCode, a.EmailProductDescription = EmailProductDescription,
      a.EmailTextFieldA = EmailTextFieldA, a.EmailTextFieldB = EmailTextFieldB, a.EmailRemarks = EmailRemarks, a.EmailOrderNumber = EmailOrderNumber,
      a.EmailUpdateDate = EmailUpdateDate, a.EmailDateCreated = EmailDateCreated, a.EmailUpdateBy = EmailUpdateBy, a.EmailTotalSum = EmailTotalSum,
      a.EmailContractorCatalogueCode = EmailContractorCatalogueCode, a.EmailDateFieldA = EmailDateFieldA, a.EmailDateFieldB = EmailDateFieldB, a.EmailoriginalWoForDist = EmailoriginalWoForDist,
      a.EmailoriginalQuantity = EmailoriginalQuantity, a.EmailOriginalPlannedDeliveryDate = EmailOriginalPlannedDeliveryDate, a.EmailOriginalRequestedDeliveryDate = EmailOriginalRequestedDeliveryDate, a.EmailCustomerOrderNumber = EmailCustomerOrderNumber,
      a.EmailTextFieldC = EmailTextFieldC, a.AlertName = AlertName
    WHERE a.AlertId = ExistingAlertId;
    DELETE FROM TableAlertOrganizations WHERE TableAlertOrganizations.AlertId = ExistingAlertId;
    SET AlertId = ExistingAlertId;
    SET Answer = 'The alert was updated';
  ELSE
    SET AlertId = 0;
    SET Answer = 'The alert was not found';
  END IF;
END //

-- AlertGetExistingAlertDefinition (CreateAlert.LoadExistingAlert reads the columns by position).
CREATE PROCEDURE AlertGetExistingAlertDefinition(IN AlertId INT)
BEGIN
  SELECT * FROM TableAlertDefinitions a WHERE a.AlertId = AlertId;
END //
CREATE PROCEDURE AlertIsRelationChecked(IN AlertId INT, IN RelationId INT, OUT Answer BOOLEAN)
BEGIN
  SET Answer = EXISTS (SELECT 1 FROM TableAlertOrganizations o WHERE o.AlertId = AlertId AND o.RelationId = RelationId);
END //
CREATE PROCEDURE AlertAddUserOrgConnectionForAlert(IN AlertId INT, IN UserOrgId INT)
BEGIN
  INSERT IGNORE INTO TableAlertOrganizations (AlertId, RelationId) VALUES (AlertId, UserOrgId);
END //

-- The alert run (Utils.CheckAlerts): the unchecked changes of work orders whose relation an alert covers, matching the
-- alert's events, become one row per alert and work order (numbered per alert as a set), marked when the alert marks rows,
-- and one pending mail per set when the alert mails (the work orders, their changes and the fields the alert's mail shows).
CREATE PROCEDURE Alert_InsertUpdateCheck()
BEGIN
  DECLARE LastChange INT;
  DECLARE BaseSet INT;
  DECLARE RunDate DATETIME(3) DEFAULT NOW(3);
  SELECT IFNULL(MAX(c.ChangeId), 0) INTO LastChange FROM TableAlertChanges c WHERE c.Checked = 0;
  SELECT IFNULL(MAX(m.SetNum), 0) INTO BaseSet FROM TableAlertMarkings m;
  INSERT INTO TableAlertMarkings (AlertId, UserId, WorkOrderId, SetNum, Changes, MarkDate, IsOpen)
  SELECT x.AlertId, x.UserId, x.WorkOrderId, BaseSet + DENSE_RANK() OVER (ORDER BY x.AlertId), x.Changes, RunDate, x.ActionMarkRow FROM (
  SELECT a.AlertId, a.UserId, c.WorkOrderId, a.ActionMarkRow,
    GROUP_CONCAT(IF(c.FieldName = 'NewRow', 'New row', CONCAT(c.FieldName, ': ', IFNULL(c.OldValue, ''), ' -> ', IFNULL(c.NewValue, '')))
      ORDER BY c.ChangeId SEPARATOR '; ') Changes
  FROM TableAlertChanges c
  JOIN TableWorkOrder w ON w.WorkOrderId = c.WorkOrderId
  JOIN TableAlertDefinitions a ON EXISTS (SELECT 1 FROM TableAlertOrganizations o
    JOIN TableOrganizationRelations r ON r.RelationId = o.RelationId
    WHERE o.AlertId = a.AlertId AND r.CustomerId = w.CustomerId AND r.ContractorId = w.ContractorId)
  WHERE c.Checked = 0 AND c.ChangeId <= LastChange AND (a.ActionEmail OR a.ActionMarkRow)
    AND CASE c.FieldName
        WHEN 'NewRow' THEN a.EventNewRow
        WHEN 'SplitId' THEN a.EventSplitId
        WHEN 'CustomerWorkOrderNumber' THEN a.EventCustomerWorkOrderNumber
        WHEN 'ContractorWorkOrderNumber' THEN a.EventContractorWorkOrderNumber
        WHEN 'ContractorLotNumber' THEN a.EventContractorLotNumber
        WHEN 'SendDate' THEN a.EventSendDate
        WHEN 'RequestedDelivaryDate' THEN a.EventRequestedDelivaryDate
        WHEN 'PlannedDelivaryDate' THEN a.EventPlannedDelivaryDate
        WHEN 'ActualDelivaryDate' THEN a.EventActualDelivaryDate
        WHEN 'CustomerPriority' THEN a.EventCustomerPriority
        WHEN 'Quantity' THEN a.EventQuantity
        WHEN 'CustomerCatalougeCode' THEN a.EventCustomerCatalougeCode
        WHEN 'ProductDescription' THEN a.EventProductDescription
        WHEN 'TextFieldA' THEN a.EventTextFieldA
        WHEN 'TextFieldB' THEN a.EventTextFieldB
        WHEN 'Remarks' THEN a.EventRemarks
        WHEN 'OrderNumber' THEN a.EventOrderNumber
        WHEN 'UpdateDate' THEN a.EventUpdateDate
        WHEN 'DateCreated' THEN a.EventDateCreated
        WHEN 'UpdateBy' THEN a.EventUpdateBy
        WHEN 'TotalSum' THEN a.EventTotalSum
        WHEN 'ContractorCatalogueCode' THEN a.EventContractorCatalogueCode
        WHEN 'DateFieldA' THEN a.EventDateFieldA
        WHEN 'DateFieldB' THEN a.EventDateFieldB
        WHEN 'originalWoForDist' THEN a.EventoriginalWoForDist
        WHEN 'originalQuantity' THEN a.EventoriginalQuantity
        WHEN 'OriginalPlannedDeliveryDate' THEN a.EventOriginalPlannedDeliveryDate
        WHEN 'OriginalRequestedDeliveryDate' THEN a.EventOriginalRequestedDeliveryDate
        WHEN 'CustomerOrderNumber' THEN a.EventCustomerOrderNumber
        WHEN 'TextFieldC' THEN a.EventTextFieldC
        ELSE 0 END
  GROUP BY a.AlertId, a.UserId, c.WorkOrderId) x;
  UPDATE TableAlertChanges c SET c.Checked = 1 WHERE c.Checked = 0 AND c.ChangeId <= LastChange;
  -- A mailed row of the work order's contractor gets a change code: its link leads to AlertChangeWorkOrder.aspx.
  INSERT INTO AlertChangeCodes (ChangeId, WorkOrderId, DateCreated, MarkingId)
  SELECT REPLACE(UUID(), '-', ''), m.WorkOrderId, RunDate, m.MarkingId FROM TableAlertMarkings m
  JOIN TableAlertDefinitions a ON a.AlertId = m.AlertId JOIN TableUsers u ON u.UserId = a.UserId
  JOIN TableWorkOrder w ON w.WorkOrderId = m.WorkOrderId
  WHERE m.MarkDate = RunDate AND m.SetNum > BaseSet AND a.ActionEmail AND u.OrganiztionId = w.ContractorId;
  INSERT INTO TableAlertPendingMails (UserId, AlertId, SetNum, Recipient, Subject, Content, DateCreated)
  SELECT a.UserId, a.AlertId, m.SetNum, MAX(u.Email), CONCAT(IF(a.IsCritical, 'Critical alert: ', 'Alert: '), a.AlertName),
    CONCAT('<p>', a.AlertName, '</p><table border="1">', GROUP_CONCAT(CONCAT('<tr><td>', CONCAT_WS('<br/>',
        CONCAT('Work order: ', IFNULL(w.CustomerWorkOrderNumber, ''), ' / ', IFNULL(w.ContractorWorkOrderNumber, ''),
          ' (', IFNULL(w.CustomerOrganizationName, ''), ' - ', IFNULL(w.ContractorOrganizationName, ''), ')'),
        m.Changes,
        IF(a.EmailSplitId, CONCAT('SplitId: ', w.SplitId), NULL),
        IF(a.EmailCustomerWorkOrderNumber, CONCAT('CustomerWorkOrderNumber: ', w.CustomerWorkOrderNumber), NULL),
        IF(a.EmailContractorWorkOrderNumber, CONCAT('ContractorWorkOrderNumber: ', w.ContractorWorkOrderNumber), NULL),
        IF(a.EmailContractorLotNumber, CONCAT('ContractorLotNumber: ', w.ContractorLotNumber), NULL),
        IF(a.EmailSendDate, CONCAT('SendDate: ', DATE_FORMAT(w.SendDate, '%d/%m/%Y')), NULL),
        IF(a.EmailRequestedDelivaryDate, CONCAT('RequestedDelivaryDate: ', DATE_FORMAT(w.RequestedDelivaryDate, '%d/%m/%Y')), NULL),
        IF(a.EmailPlannedDelivaryDate, CONCAT('PlannedDelivaryDate: ', DATE_FORMAT(w.PlannedDelivaryDate, '%d/%m/%Y')), NULL),
        IF(a.EmailActualDelivaryDate, CONCAT('ActualDelivaryDate: ', DATE_FORMAT(w.ActualDelivaryDate, '%d/%m/%Y')), NULL),
        IF(a.EmailCustomerPriority, CONCAT('CustomerPriority: ', w.CustomerPriority), NULL),
        IF(a.EmailQuantity, CONCAT('Quantity: ', w.Quantity), NULL),
        IF(a.EmailCustomerCatalougeCode, CONCAT('CustomerCatalougeCode: ', w.CustomerCatalougeCode), NULL),
        IF(a.EmailProductDescription, CONCAT('ProductDescription: ', w.ProductDescription), NULL),
        IF(a.EmailTextFieldA, CONCAT('TextFieldA: ', w.TextFieldA), NULL),
        IF(a.EmailTextFieldB, CONCAT('TextFieldB: ', w.TextFieldB), NULL),
        IF(a.EmailRemarks, CONCAT('Remarks: ', w.Remarks), NULL),
        IF(a.EmailOrderNumber, CONCAT('OrderNumber: ', w.OrderNumber), NULL),
        IF(a.EmailUpdateDate, CONCAT('UpdateDate: ', DATE_FORMAT(w.UpdateDate, '%d/%m/%Y %H:%i')), NULL),
        IF(a.EmailDateCreated, CONCAT('DateCreated: ', DATE_FORMAT(w.DateCreated, '%d/%m/%Y %H:%i')), NULL),
        IF(a.EmailUpdateBy, CONCAT('UpdateBy: ', w.UpdateBy), NULL),
        IF(a.EmailTotalSum, CONCAT('TotalSum: ', w.TotalSum), NULL),
        IF(a.EmailContractorCatalogueCode, CONCAT('ContractorCatalogueCode: ', w.ContractorCatalogueCode), NULL),
        IF(a.EmailDateFieldA, CONCAT('DateFieldA: ', DATE_FORMAT(w.DateFieldA, '%d/%m/%Y')), NULL),
        IF(a.EmailDateFieldB, CONCAT('DateFieldB: ', DATE_FORMAT(w.DateFieldB, '%d/%m/%Y')), NULL),
        IF(a.EmailoriginalWoForDist, CONCAT('originalWoForDist: ', w.originalWoForDist), NULL),
        IF(a.EmailoriginalQuantity, CONCAT('originalQuantity: ', w.originalQuantity), NULL),
        IF(a.EmailOriginalPlannedDeliveryDate, CONCAT('OriginalPlannedDeliveryDate: ', DATE_FORMAT(w.OriginalPlannedDeliveryDate, '%d/%m/%Y')), NULL),
        IF(a.EmailOriginalRequestedDeliveryDate, CONCAT('OriginalRequestedDeliveryDate: ', DATE_FORMAT(w.OriginalRequestedDeliveryDate, '%d/%m/%Y')), NULL),
        IF(a.EmailCustomerOrderNumber, CONCAT('CustomerOrderNumber: ', w.CustomerOrderNumber), NULL),
        IF(a.EmailTextFieldC, CONCAT('TextFieldC: ', w.TextFieldC), NULL),
        CONCAT('<a href="/IXVALIN/AlertChangeWorkOrder.aspx?ChangeId=', k.ChangeId, '">New planned date</a>')), '</td></tr>') ORDER BY m.MarkingId SEPARATOR ''),
      '</table><p><a href="/IXVALIN/AlertSet.aspx?SetNum=', m.SetNum, '">/IXVALIN/AlertSet.aspx?SetNum=', m.SetNum, '</a></p>'),
    RunDate
  FROM TableAlertMarkings m
  JOIN TableAlertDefinitions a ON a.AlertId = m.AlertId
  JOIN TableUsers u ON u.UserId = a.UserId
  JOIN WorkOrdersView w ON w.WorkOrderId = m.WorkOrderId
  LEFT JOIN AlertChangeCodes k ON k.MarkingId = m.MarkingId
  WHERE m.MarkDate = RunDate AND m.SetNum > BaseSet AND a.ActionEmail AND IFNULL(u.Email, '') <> ''
  GROUP BY a.UserId, a.AlertId, m.SetNum;
END //
-- Utils.SendPendingAlerts: the unsent mails (recipient, subject, content), stamped as sent.
CREATE PROCEDURE AlertSendPendingMails()
BEGIN
  DECLARE RunDate DATETIME(3) DEFAULT NOW(3);
  UPDATE TableAlertPendingMails SET SentDate = RunDate WHERE SentDate IS NULL;
  SELECT p.Recipient, p.Subject, p.Content FROM TableAlertPendingMails p WHERE p.SentDate = RunDate ORDER BY p.MailId;
END //
-- MyAlerts / OpenUserAlerts: a marking closed by its user.
CREATE PROCEDURE GalveRo_CloseRowMarking(IN MarkingId INT)
BEGIN
  UPDATE TableAlertMarkings m SET m.IsOpen = 0, m.CloseDate = NOW(3) WHERE m.MarkingId = MarkingId AND m.IsOpen = 1;
END //
-- AlertSet.UpdateAll: a work order's quantity and, by the side of the user, the customer's requested date and work-order
-- number or the contractor's planned date and work-order number (a date left out stays as it is).
CREATE PROCEDURE UpdateWorkOrder(IN WorkOrderId INT, IN Quantity DECIMAL(18,2), IN RelevantDate DATETIME(3), IN RelevantWONumber VARCHAR(50), IN IsClient BOOLEAN)
BEGIN
  UPDATE TableWorkOrder w SET w.Quantity = Quantity, w.UpdateDate = NOW(3),
    w.RequestedDelivaryDate = IF(IsClient, IFNULL(RelevantDate, w.RequestedDelivaryDate), w.RequestedDelivaryDate),
    w.CustomerWorkOrderNumber = IF(IsClient, RelevantWONumber, w.CustomerWorkOrderNumber),
    w.PlannedDelivaryDate = IF(IsClient, w.PlannedDelivaryDate, IFNULL(RelevantDate, w.PlannedDelivaryDate)),
    w.ContractorWorkOrderNumber = IF(IsClient, w.ContractorWorkOrderNumber, RelevantWONumber)
  WHERE w.WorkOrderId = WorkOrderId;
END //
DELIMITER ;

-- The term of Alerts.aspx's delete confirmation (Alerts.ConfirmDictMessage).
INSERT INTO Dict (DictTerm, en, he, InsertDate) VALUES ('Alert.SureDelete', 'Delete this alert?', 'למחוק את ההתראה?', NOW(3));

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
-- Data reports' SqlDataSources (parameters by name). Cancelled work orders carry ActualDelivaryDate 2099-01-01; TextFieldB holds the QC state.
DELIMITER //
-- Open work orders in QC of the organization (customer or contractor), by the date DateType picks (1 send, 2 requested, 3 planned).
CREATE PROCEDURE MaterialInQCReport(IN OrganizationId INT, IN DateType VARCHAR(10))
BEGIN
  SELECT w.WorkOrderId, cu.OrganizationName AS CustomerName, co.OrganizationName AS ContractorName, w.CustomerWorkOrderNumber, w.ContractorWorkOrderNumber,
    w.CustomerCatalougeCode, w.ProductDescription, w.Quantity,
    CASE DateType WHEN '1' THEN w.SendDate WHEN '2' THEN w.RequestedDelivaryDate ELSE w.PlannedDelivaryDate END AS ReportDate
  FROM TableWorkOrder w JOIN TableOrganizations cu ON cu.OrganizationId = w.CustomerId JOIN TableOrganizations co ON co.OrganizationId = w.ContractorId
  WHERE (w.CustomerId = OrganizationId OR w.ContractorId = OrganizationId) AND w.TextFieldB = 'QC' AND w.ActualDelivaryDate IS NULL
  ORDER BY ReportDate, w.WorkOrderId;
END //
-- Delivered work orders per customer and contractor: on time (by the requested date) and yield (delivered quantity of delivered plus disqualified).
CREATE PROCEDURE OtdYieldReport(IN OrganizationId INT, IN IsClient VARCHAR(1), IN Product LONGTEXT)
BEGIN
  SELECT cu.OrganizationName AS CustomerName, co.OrganizationName AS ContractorName, SUM(w.originalWOForDisqualify IS NULL) AS DeliveredOrders,
    SUM(CAST(w.ActualDelivaryDate AS DATE) <= CAST(w.RequestedDelivaryDate AS DATE)) AS OnTimeOrders,
    ROUND(100 * SUM(CAST(w.ActualDelivaryDate AS DATE) <= CAST(w.RequestedDelivaryDate AS DATE)) / SUM(w.originalWOForDisqualify IS NULL), 1) AS OTDPercent,
    ROUND(100 * SUM(CASE WHEN w.originalWOForDisqualify IS NULL THEN w.Quantity ELSE 0 END) / SUM(w.Quantity), 1) AS YieldPercent
  FROM TableWorkOrder w JOIN TableOrganizations cu ON cu.OrganizationId = w.CustomerId JOIN TableOrganizations co ON co.OrganizationId = w.ContractorId
  WHERE ((IsClient = '1' AND w.CustomerId = OrganizationId) OR (IsClient = '0' AND w.ContractorId = OrganizationId))
    AND (Product = 'All products' OR w.ProductDescription = Product)
    AND (w.ActualDelivaryDate < '2099-01-01' OR w.originalWOForDisqualify IS NOT NULL) AND w.RequestedDelivaryDate IS NOT NULL AND w.Quantity > 0
  GROUP BY cu.OrganizationName, co.OrganizationName ORDER BY CustomerName, ContractorName;
END //
-- Missing parts: the organization's open orders past their requested date, per part; then those orders as customer and as contractor.
CREATE PROCEDURE MissingPartsItems(IN OrganizationId INT)
BEGIN
  SELECT w.CustomerCatalougeCode, w.ProductDescription, COUNT(*) AS WorkOrders, SUM(w.Quantity) AS MissingQuantity, MIN(w.RequestedDelivaryDate) AS FirstRequestedDate
  FROM TableWorkOrder w
  WHERE w.CustomerId = OrganizationId AND w.ActualDelivaryDate IS NULL AND w.RequestedDelivaryDate < CURDATE() AND w.Quantity > 0
  GROUP BY w.CustomerCatalougeCode, w.ProductDescription ORDER BY FirstRequestedDate;
END //
CREATE PROCEDURE MissingPartsClientOrders(IN OrganizationId INT)
BEGIN
  SELECT w.WorkOrderId, co.OrganizationName AS ContractorName, w.CustomerWorkOrderNumber, w.CustomerCatalougeCode, w.ProductDescription, w.Quantity, w.RequestedDelivaryDate
  FROM TableWorkOrder w JOIN TableOrganizations co ON co.OrganizationId = w.ContractorId
  WHERE w.CustomerId = OrganizationId AND w.ActualDelivaryDate IS NULL AND w.RequestedDelivaryDate < CURDATE() AND w.Quantity > 0
  ORDER BY w.RequestedDelivaryDate;
END //
CREATE PROCEDURE MissingPartsContractorOrders(IN OrganizationId INT)
BEGIN
  SELECT w.WorkOrderId, cu.OrganizationName AS CustomerName, w.ContractorWorkOrderNumber, w.ContractorCatalogueCode, w.ProductDescription, w.Quantity, w.RequestedDelivaryDate
  FROM TableWorkOrder w JOIN TableOrganizations cu ON cu.OrganizationId = w.CustomerId
  WHERE w.ContractorId = OrganizationId AND w.ActualDelivaryDate IS NULL AND w.RequestedDelivaryDate < CURDATE() AND w.Quantity > 0
  ORDER BY w.RequestedDelivaryDate;
END //
-- Raw material at the contractor: work orders (not distributions) whose material was sent and which are not cancelled.
CREATE PROCEDURE RowMaterialInventoryControl(IN OrganizationId INT)
BEGIN
  SELECT w.WorkOrderId, cu.OrganizationName AS CustomerName, co.OrganizationName AS ContractorName, w.CustomerWorkOrderNumber, w.ContractorWorkOrderNumber,
    w.ContractorLotNumber, w.ProductDescription, w.SendDate, IFNULL(w.originalQuantity, w.Quantity) AS SentQuantity
  FROM TableWorkOrder w JOIN TableOrganizations cu ON cu.OrganizationId = w.CustomerId JOIN TableOrganizations co ON co.OrganizationId = w.ContractorId
  WHERE (w.CustomerId = OrganizationId OR w.ContractorId = OrganizationId) AND w.originalWoForDist IS NULL
    AND w.SendDate <= NOW(3) AND (w.ActualDelivaryDate IS NULL OR w.ActualDelivaryDate < '2099-01-01')
  ORDER BY w.SendDate, w.WorkOrderId;
END //
-- Open lines without material: not delivered and not yet sent, due (2 requested, 3 planned) between the dates.
CREATE PROCEDURE OpenLinesWithoutMaterial(IN DateType VARCHAR(10), IN StartDate DATETIME(3), IN EndDate DATETIME(3))
BEGIN
  SELECT w.WorkOrderId, cu.OrganizationName AS CustomerName, co.OrganizationName AS ContractorName, w.CustomerWorkOrderNumber, w.ContractorWorkOrderNumber,
    w.ProductDescription, w.Quantity, w.SendDate, w.RequestedDelivaryDate, w.PlannedDelivaryDate
  FROM TableWorkOrder w JOIN TableOrganizations cu ON cu.OrganizationId = w.CustomerId JOIN TableOrganizations co ON co.OrganizationId = w.ContractorId
  WHERE w.ActualDelivaryDate IS NULL AND (w.SendDate IS NULL OR w.SendDate > NOW(3))
    AND (CASE DateType WHEN '3' THEN w.PlannedDelivaryDate ELSE w.RequestedDelivaryDate END) BETWEEN StartDate AND EndDate
  ORDER BY CASE DateType WHEN '3' THEN w.PlannedDelivaryDate ELSE w.RequestedDelivaryDate END;
END //
DELIMITER ;
INSERT INTO Dict (DictTerm, en, he, InsertDate) VALUES
 ('Report.DeliveryDispatch', 'Delivery dispatch', 'תחזית אספקות', NOW(3)), ('Reports.OpenMaterialReport', 'Open material', 'חומר פתוח', NOW(3)),
 ('Reports.FutureInventoryReport', 'Future inventory', 'מלאי עתידי', NOW(3)), ('advancedRptPrams.ExceptionsReport', 'Exceptions report', 'דוח חריגים', NOW(3)),
 ('advancedRptPrams.TPTRawDataReport', 'TPT raw data', 'נתוני TPT גולמיים', NOW(3)),
 ('validationFailedNumeric', 'Numbers only', 'מספרים בלבד', NOW(3)), ('ValidationFailedDates', 'Not a valid date', 'תאריך לא תקין', NOW(3)),
 ('validationFailedPastOnly', 'The date must not be in the future', 'התאריך אינו יכול להיות עתידי', NOW(3)),
 ('validationFailedFutureOnly', 'The date must not be in the past', 'התאריך אינו יכול להיות בעבר', NOW(3)),
 ('validationFailedRequired', 'Required', 'שדה חובה', NOW(3)), ('validationFailedDateBiggerThenEqual', 'The end date is before the start date', 'תאריך הסיום מוקדם מתאריך ההתחלה', NOW(3));

-- == Chart reports, GalveRo reports and the exception views ==
-- TPT is the customer 25 / contractor 46 pair of the exception views. Raw material: an item whose code
-- (TextFieldA, else the contractor's catalogue code) starts with 'RM'.
DELIMITER //
CREATE FUNCTION TPT_isRM(TextFieldA LONGTEXT, ContractorCatalogueCode VARCHAR(50)) RETURNS INT DETERMINISTIC
RETURN CASE WHEN COALESCE(NULLIF(TextFieldA, ''), ContractorCatalogueCode) LIKE 'RM%' THEN 1 ELSE 0 END //
-- A TPT work order's life-cycle stage, the steps of ExceptionsProcessReport: 0 new, 1 planned before it is sent,
-- 2 sent and waiting for a quote, 3 quoted (planned) and waiting for the customer's approval (DateFieldB),
-- 4 approved and waiting for the delivery, 5 delivered (2099-01-01 marks a deleted order, not a delivery).
CREATE FUNCTION TPT_LifeCycleStage(SendDate DATETIME(3), PlannedDate DATETIME(3), DateFieldB DATETIME(3), ActualDate DATETIME(3)) RETURNS INT DETERMINISTIC
RETURN CASE WHEN ActualDate < '2099-01-01' THEN 5 WHEN DateFieldB IS NOT NULL THEN 4
  WHEN SendDate IS NOT NULL AND PlannedDate IS NOT NULL THEN 3 WHEN SendDate IS NOT NULL THEN 2
  WHEN PlannedDate IS NOT NULL THEN 1 ELSE 0 END //
DELIMITER ;

-- TPT raw data: each change of a TPT work order's life-cycle stage (TPTRawDataView, DataFlowReport_Special).
CREATE TABLE TableTPTRawData (
  Idx INT NOT NULL AUTO_INCREMENT PRIMARY KEY, WorkOrderId INT NOT NULL, `Date` DATETIME(3) NOT NULL,
  OldLifeCycleStage INT NOT NULL, NewLifeCycleStage INT NOT NULL, KEY IX_WorkOrder (WorkOrderId)
);

DELIMITER //
CREATE TRIGGER TPT_WorkOrderInserted AFTER INSERT ON TableWorkOrder FOR EACH ROW
BEGIN
  DECLARE s INT DEFAULT TPT_LifeCycleStage(NEW.SendDate, NEW.PlannedDelivaryDate, NEW.DateFieldB, NEW.ActualDelivaryDate);
  IF NEW.CustomerId = 25 AND NEW.ContractorId = 46 AND s > 0 THEN
    INSERT INTO TableTPTRawData (WorkOrderId, `Date`, OldLifeCycleStage, NewLifeCycleStage) VALUES (NEW.WorkOrderId, NOW(3), 0, s);
  END IF;
END //
CREATE TRIGGER TPT_WorkOrderUpdated AFTER UPDATE ON TableWorkOrder FOR EACH ROW
BEGIN
  DECLARE o INT DEFAULT TPT_LifeCycleStage(OLD.SendDate, OLD.PlannedDelivaryDate, OLD.DateFieldB, OLD.ActualDelivaryDate);
  DECLARE s INT DEFAULT TPT_LifeCycleStage(NEW.SendDate, NEW.PlannedDelivaryDate, NEW.DateFieldB, NEW.ActualDelivaryDate);
  IF NEW.CustomerId = 25 AND NEW.ContractorId = 46 AND s <> o THEN
    INSERT INTO TableTPTRawData (WorkOrderId, `Date`, OldLifeCycleStage, NewLifeCycleStage) VALUES (NEW.WorkOrderId, NOW(3), o, s);
  END IF;
END //
-- TPTRawDataView: the stage changes, each filter left out (NULL) when not chosen.
CREATE PROCEDURE TPT_GetRawData(IN `Date` DATE, IN DateTill DATE, IN OldLifeCycleStage INT, IN NewLifeCycleStage INT, IN WorkOrderId INT)
BEGIN
  SELECT r.Idx, r.WorkOrderId, w.CustomerWorkOrderNumber, w.ContractorWorkOrderNumber, r.`Date`, r.OldLifeCycleStage, r.NewLifeCycleStage
  FROM TableTPTRawData r JOIN TableWorkOrder w ON w.WorkOrderId = r.WorkOrderId
  WHERE (`Date` IS NULL OR r.`Date` >= `Date`) AND (DateTill IS NULL OR r.`Date` < DateTill + INTERVAL 1 DAY)
    AND (OldLifeCycleStage IS NULL OR r.OldLifeCycleStage = OldLifeCycleStage) AND (NewLifeCycleStage IS NULL OR r.NewLifeCycleStage = NewLifeCycleStage)
    AND (WorkOrderId IS NULL OR r.WorkOrderId = WorkOrderId)
  ORDER BY r.`Date`, r.Idx;
END //
-- DataFlowReport_Special: how many days TPT work orders spent in a stage, counted in buckets of Step days up to MaxNum ("MaxNum+").
-- The work orders are those whose date of DateType (1 sent, 2 requested, 3 planned, 4 actual) lies in the period and whose
-- TextFieldA / TextFieldC contain TextA / TextC. Current 0: stays that ended; 1: work orders still in the stage (days till now).
-- Stage 5 (delivered) is the whole way from the first stage to the delivery, which has no current part.
CREATE PROCEDURE Report_DataFlowReport_Special(IN Stage INT, IN DateType INT, IN StartDate DATETIME, IN EndDate DATETIME,
    IN Step INT, IN MaxNum INT, IN `Current` INT, IN TextA VARCHAR(100), IN TextC VARCHAR(100))
BEGIN
  DECLARE nLast INT DEFAULT CEIL(MaxNum / Step) + 1;
  WITH RECURSIVE b (n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM b WHERE n < nLast),
  s AS (SELECT r.WorkOrderId, r.`Date` AS Entered, (SELECT MIN(x.`Date`) FROM TableTPTRawData x
          WHERE x.WorkOrderId = r.WorkOrderId AND x.Idx > r.Idx AND x.OldLifeCycleStage = r.NewLifeCycleStage) AS Left_,
        (SELECT MIN(f.`Date`) FROM TableTPTRawData f WHERE f.WorkOrderId = r.WorkOrderId) AS First_
      FROM TableTPTRawData r JOIN TableWorkOrder w ON w.WorkOrderId = r.WorkOrderId
      WHERE r.NewLifeCycleStage = Stage
        AND CASE DateType WHEN 1 THEN w.SendDate WHEN 2 THEN w.RequestedDelivaryDate WHEN 3 THEN w.PlannedDelivaryDate
              ELSE w.ActualDelivaryDate END BETWEEN StartDate AND EndDate
        AND (IFNULL(TextA, '') = '' OR w.TextFieldA LIKE CONCAT('%', TextA, '%'))
        AND (IFNULL(TextC, '') = '' OR w.TextFieldC LIKE CONCAT('%', TextC, '%'))),
  d AS (SELECT CASE WHEN Stage = 5 THEN DATEDIFF(Entered, First_) ELSE DATEDIFF(IFNULL(Left_, NOW()), Entered) END AS Days FROM s
      WHERE CASE WHEN Stage = 5 THEN `Current` = 0 ELSE (Left_ IS NULL) = (`Current` = 1) END)
  SELECT CASE WHEN b.n = nLast THEN CONCAT((nLast - 1) * Step, '+') ELSE CONCAT((b.n - 1) * Step, ' - ', b.n * Step) END AS Label,
    CAST(b.n AS INT) AS X, CAST(COUNT(d.Days) AS INT) AS Y
  FROM b LEFT JOIN d ON LEAST(FLOOR(d.Days / Step) + 1, nLast) = b.n
  GROUP BY b.n ORDER BY b.n;
END //
DELIMITER ;

-- Disqualification reports (DisqualifyReasonsReport). The population: the work orders of my organization (as client when IsClient,
-- else as contractor) with the partner (0 = all), whose date of DateType (1 sent, 2 requested, 3 planned, 4 actual) lies between
-- DateStart and DateEnd, of the catalogue code ('' = all); deleted orders left out. A disqualified quantity is the split work order
-- made by clsWorkOrder.SplitWorkOrder (disqualifyDate set, actual date kept in originalActualDeliveryDate), with its reasons in
-- TableWorkOrderCancelReasons. QCStage: 0 all, 1 disqualified before the delivery, 2 after it. Submitted = all the quantity,
-- Disqualified = the disqualified quantity of the reason (0 = any) and QC stage.
DELIMITER //
CREATE PROCEDURE GalveRo_DisqualifyPopulation(IN CatalogueCode VARCHAR(50), IN UserOrgId INT, IN PartnerOrgId INT, IN IsClient BOOLEAN,
    IN DateType INT, IN DateStart DATETIME, IN DateEnd DATETIME, IN DisqualifyReason INT, IN QCStage INT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmpDisqualify;
  CREATE TEMPORARY TABLE tmpDisqualify AS
  SELECT w.WorkOrderId, IF(IsClient, w.ContractorId, w.CustomerId) AS PartnerId, w.Quantity AS Submitted,
    CASE WHEN w.disqualifyDate IS NOT NULL AND (IFNULL(QCStage, 0) = 0 OR QCStage = IF(w.originalActualDeliveryDate IS NULL, 1, 2))
      AND (IFNULL(DisqualifyReason, 0) = 0 OR EXISTS (SELECT 1 FROM TableWorkOrderCancelReasons c WHERE c.WorkOrderId = w.WorkOrderId AND c.CancelReason = DisqualifyReason))
      THEN w.Quantity ELSE 0 END AS Disqualified,
    CASE DateType WHEN 1 THEN w.SendDate WHEN 2 THEN w.RequestedDelivaryDate WHEN 3 THEN w.PlannedDelivaryDate
      ELSE IF(w.disqualifyDate IS NULL, w.ActualDelivaryDate, w.originalActualDeliveryDate) END AS ReportDate
  FROM TableWorkOrder w
  WHERE IF(IsClient, w.CustomerId, w.ContractorId) = UserOrgId AND (PartnerOrgId = 0 OR IF(IsClient, w.ContractorId, w.CustomerId) = PartnerOrgId)
    AND (IFNULL(CatalogueCode, '') = '' OR w.CustomerCatalougeCode = CatalogueCode OR w.ContractorCatalogueCode = CatalogueCode)
    AND (w.disqualifyDate IS NOT NULL OR w.ActualDelivaryDate IS NULL OR w.ActualDelivaryDate < '2099-01-01')
    AND CASE DateType WHEN 1 THEN w.SendDate WHEN 2 THEN w.RequestedDelivaryDate WHEN 3 THEN w.PlannedDelivaryDate
      ELSE IF(w.disqualifyDate IS NULL, w.ActualDelivaryDate, w.originalActualDeliveryDate) END BETWEEN DateStart AND DateEnd;
END //
-- Per reason: the population's submitted quantity and the quantity disqualified for that reason.
CREATE PROCEDURE GalveRo_DisqualifyReasonReport(IN CatalogueCode VARCHAR(50), IN UserOrgId INT, IN PartnerOrgId INT, IN IsClient BOOLEAN,
    IN DateType INT, IN DateStart DATETIME, IN DateEnd DATETIME, IN DisqualifyReason INT, IN QCStage INT)
BEGIN
  DECLARE total DECIMAL(18,2);
  CALL GalveRo_DisqualifyPopulation(CatalogueCode, UserOrgId, PartnerOrgId, IsClient, DateType, DateStart, DateEnd, DisqualifyReason, QCStage);
  SELECT IFNULL(SUM(t.Submitted), 0) INTO total FROM tmpDisqualify t;
  SELECT r.ReasonName, total AS Submitted, CAST(IFNULL(SUM(t.Disqualified), 0) AS DECIMAL(18,2)) AS Disqualified
  FROM TableCancelReasons r LEFT JOIN TableWorkOrderCancelReasons c ON c.CancelReason = r.ReasonId
    LEFT JOIN tmpDisqualify t ON t.WorkOrderId = c.WorkOrderId
  WHERE (r.OrganizationId IS NULL OR r.OrganizationId = UserOrgId) AND (IFNULL(DisqualifyReason, 0) = 0 OR r.ReasonId = DisqualifyReason)
  GROUP BY r.ReasonId, r.ReasonName ORDER BY r.ReasonId;
END //
-- Per partner organization: submitted and disqualified quantity (any QC stage).
CREATE PROCEDURE GalveRo_DisqualifyByOrganization(IN CatalogueCode VARCHAR(50), IN UserOrgId INT, IN PartnerOrgId INT, IN IsClient BOOLEAN,
    IN DateType INT, IN DateStart DATETIME, IN DateEnd DATETIME, IN DisqualifyReason INT)
BEGIN
  CALL GalveRo_DisqualifyPopulation(CatalogueCode, UserOrgId, PartnerOrgId, IsClient, DateType, DateStart, DateEnd, DisqualifyReason, 0);
  SELECT o.OrganizationName, CAST(SUM(t.Submitted) AS DECIMAL(18,2)) AS Submitted, CAST(SUM(t.Disqualified) AS DECIMAL(18,2)) AS Disqualified
  FROM tmpDisqualify t JOIN TableOrganizations o ON o.OrganizationId = t.PartnerId
  GROUP BY o.OrganizationId, o.OrganizationName ORDER BY o.OrganizationName;
END //
-- Over time (TrendType 1 month, 2 quarter, 3 year): the disqualified percentage of the submitted quantity.
CREATE PROCEDURE GalveRo_DisqualifyTrendsReport(IN CatalogueCode VARCHAR(50), IN UserOrgId INT, IN PartnerOrgId INT, IN IsClient BOOLEAN,
    IN DateType INT, IN DateStart DATETIME, IN DateEnd DATETIME, IN DisqualifyReason INT, IN TrendType INT, IN QCStage INT)
BEGIN
  CALL GalveRo_DisqualifyPopulation(CatalogueCode, UserOrgId, PartnerOrgId, IsClient, DateType, DateStart, DateEnd, DisqualifyReason, QCStage);
  SELECT CASE TrendType WHEN 2 THEN CONCAT(YEAR(t.ReportDate), ' Q', QUARTER(t.ReportDate)) WHEN 3 THEN CAST(YEAR(t.ReportDate) AS CHAR)
      ELSE DATE_FORMAT(t.ReportDate, '%m/%Y') END AS Period,
    CAST(IF(SUM(t.Submitted) > 0, 100 * SUM(t.Disqualified) / SUM(t.Submitted), 0) AS DECIMAL(18,2)) AS Percentage
  FROM tmpDisqualify t
  GROUP BY YEAR(t.ReportDate), IF(TrendType = 3, 0, IF(TrendType = 2, QUARTER(t.ReportDate), MONTH(t.ReportDate)))
  ORDER BY MIN(t.ReportDate);
END //
-- The grid (RowDisqualifyDataSource): each disqualified quantity of the population with its reasons, the quantity its work order was
-- submitted with (what is left of it and all its disqualified splits) and the disqualified percentage of that.
CREATE PROCEDURE GalveRo_DisqualifyRows(IN UserOrgId INT, IN PartnerOrgId INT, IN IsClient BOOLEAN, IN DateType INT,
    IN DateStart DATETIME, IN DateEnd DATETIME, IN Reason INT, IN QCStage INT)
BEGIN
  CALL GalveRo_DisqualifyPopulation('', UserOrgId, PartnerOrgId, IsClient, DateType, DateStart, DateEnd, Reason, QCStage);
  SELECT (SELECT GROUP_CONCAT(r.ReasonName ORDER BY r.ReasonId SEPARATOR ', ') FROM TableWorkOrderCancelReasons c
      JOIN TableCancelReasons r ON r.ReasonId = c.CancelReason WHERE c.WorkOrderId = w.WorkOrderId) AS Reasons,
    w.CustomerWorkOrderNumber, w.CustomerCatalougeCode, w.ContractorWorkOrderNumber, w.ContractorCatalogueCode, p.OrganizationName AS PartnerName,
    s.Submitted, w.Quantity AS Disqualified, CAST(IF(s.Submitted > 0, 100 * w.Quantity / s.Submitted, 0) AS DECIMAL(18,2)) AS Percentage,
    w.disqualifyDate AS DisqualifyDate
  FROM tmpDisqualify t JOIN TableWorkOrder w ON w.WorkOrderId = t.WorkOrderId
    LEFT JOIN TableOrganizations p ON p.OrganizationId = t.PartnerId
    JOIN (SELECT o.WorkOrderId, o.Quantity + IFNULL((SELECT SUM(x.Quantity) FROM TableWorkOrder x WHERE x.originalWOForDisqualify = o.WorkOrderId), 0) AS Submitted
          FROM TableWorkOrder o) s ON s.WorkOrderId = w.originalWOForDisqualify
  WHERE t.Disqualified > 0
  ORDER BY w.disqualifyDate;
END //
DELIMITER ;

-- OpenUserAlerts: the user's alerts and the rows they marked (the alerts area's TableAlertDefinitions and TableAlertMarkings).
DELIMITER //
CREATE PROCEDURE GalveRo_GetUserAlerts(IN UserId INT)
BEGIN
  SELECT a.AlertId, a.AlertName FROM TableAlertDefinitions a WHERE a.UserId = UserId ORDER BY a.AlertName;
END //
-- The user's markings: of the partner organization (0 = all), open (Status 1) or closed by the user (0), of the alert (NULL = all),
-- marked (LimitDate 1) or closed (2) between StartDate and EndDate (LimitDate 0: any time).
CREATE PROCEDURE GalveRo_OpenUserAlerts(IN UserId INT, IN OrganizationId INT, IN Status INT, IN LimitDate INT,
    IN StartDate DATETIME, IN EndDate DATETIME, IN AlertId INT)
BEGIN
  SELECT m.MarkingId, a.AlertName, IF(w.CustomerId = o.OrganizationId, cu.OrganizationName, co.OrganizationName) AS PartnerName,
    w.CustomerWorkOrderNumber, w.ContractorWorkOrderNumber, w.CustomerCatalougeCode, w.Quantity, m.MarkDate, m.CloseDate
  FROM TableAlertMarkings m JOIN TableAlertDefinitions a ON a.AlertId = m.AlertId JOIN TableWorkOrder w ON w.WorkOrderId = m.WorkOrderId
    JOIN TableUsers u ON u.UserId = m.UserId JOIN TableOrganizations o ON o.OrganizationId = u.OrganiztionId
    LEFT JOIN TableOrganizations cu ON cu.OrganizationId = w.ContractorId LEFT JOIN TableOrganizations co ON co.OrganizationId = w.CustomerId
  WHERE m.UserId = UserId AND IF(Status = 1, m.IsOpen, m.CloseDate IS NOT NULL) AND (AlertId IS NULL OR m.AlertId = AlertId)
    AND (OrganizationId = 0 OR OrganizationId IN (w.CustomerId, w.ContractorId))
    AND (LimitDate = 0 OR IF(LimitDate = 2, m.CloseDate, m.MarkDate) BETWEEN StartDate AND EndDate)
  ORDER BY m.MarkDate DESC;
END //
-- Dead inventory on a date: my open work orders (as client when IsClient = 1, else as contractor) sent by that date and not updated
-- since, of the partner (0 = all), the work-order numbers (NULL = all) contained.
CREATE PROCEDURE GalveRo_DeadInventoryReport(IN SendDate DATETIME, IN UserOrgId INT, IN IsClient INT, IN ContractorWorkOrderNumber VARCHAR(50),
    IN CustomerWorkOrderNumber VARCHAR(50), IN OrganizationId INT)
BEGIN
  SELECT p.OrganizationName AS PartnerName, w.CustomerWorkOrderNumber, w.ContractorWorkOrderNumber, w.CustomerCatalougeCode,
    w.ProductDescription, w.Quantity, w.SendDate, w.PlannedDelivaryDate, w.UpdateDate,
    DATEDIFF(NOW(), IFNULL(w.UpdateDate, w.SendDate)) AS IdleDays
  FROM TableWorkOrder w LEFT JOIN TableOrganizations p ON p.OrganizationId = IF(IsClient = 1, w.ContractorId, w.CustomerId)
  WHERE IF(IsClient = 1, w.CustomerId, w.ContractorId) = UserOrgId
    AND (OrganizationId = 0 OR IF(IsClient = 1, w.ContractorId, w.CustomerId) = OrganizationId)
    AND w.ActualDelivaryDate IS NULL AND w.SendDate <= SendDate AND IFNULL(w.UpdateDate, w.SendDate) <= SendDate
    AND (ContractorWorkOrderNumber IS NULL OR w.ContractorWorkOrderNumber LIKE CONCAT('%', ContractorWorkOrderNumber, '%'))
    AND (CustomerWorkOrderNumber IS NULL OR w.CustomerWorkOrderNumber LIKE CONCAT('%', CustomerWorkOrderNumber, '%'))
  ORDER BY w.SendDate;
END //
-- Missing orders: my open work orders (either side) that have no order number, their date of LimitDate (0 any; 1 sent, 2 requested,
-- 3 planned) between StartDate and EndDate, the work-order numbers (NULL = all) contained.
CREATE PROCEDURE GalveRo_MissingOrdersReport(IN OrganizationId INT, IN LimitDate INT, IN StartDate DATETIME, IN EndDate DATETIME,
    IN ContractorWOId VARCHAR(50), IN CustomerWOId VARCHAR(50))
BEGIN
  SELECT cu.OrganizationName AS CustomerName, co.OrganizationName AS ContractorName, w.CustomerWorkOrderNumber, w.ContractorWorkOrderNumber,
    w.CustomerCatalougeCode, w.Quantity, w.SendDate, w.RequestedDelivaryDate, w.PlannedDelivaryDate
  FROM TableWorkOrder w LEFT JOIN TableOrganizations cu ON cu.OrganizationId = w.CustomerId LEFT JOIN TableOrganizations co ON co.OrganizationId = w.ContractorId
  WHERE OrganizationId IN (w.CustomerId, w.ContractorId) AND w.ActualDelivaryDate IS NULL AND IFNULL(w.OrderNumber, '') = ''
    AND (LimitDate = 0 OR CASE LimitDate WHEN 1 THEN w.SendDate WHEN 2 THEN w.RequestedDelivaryDate ELSE w.PlannedDelivaryDate END BETWEEN StartDate AND EndDate)
    AND (ContractorWOId IS NULL OR w.ContractorWorkOrderNumber LIKE CONCAT('%', ContractorWOId, '%'))
    AND (CustomerWOId IS NULL OR w.CustomerWorkOrderNumber LIKE CONCAT('%', CustomerWOId, '%'))
  ORDER BY w.SendDate;
END //
-- Last order: for each partner and catalogue code of my organization the latest work order (by send date, NULL dates = no limit),
-- shown when it is open (Open 1) or delivered (0).
CREATE PROCEDURE GalveRo_LastOrderReport(IN StartDate DATETIME, IN EndDate DATETIME, IN `Open` INT, IN OrgId INT)
BEGIN
  SELECT cu.OrganizationName AS CustomerName, co.OrganizationName AS ContractorName, w.CustomerCatalougeCode, w.ProductDescription,
    w.CustomerWorkOrderNumber, w.ContractorWorkOrderNumber, w.Quantity, w.SendDate, w.PlannedDelivaryDate, w.ActualDelivaryDate
  FROM TableWorkOrder w LEFT JOIN TableOrganizations cu ON cu.OrganizationId = w.CustomerId LEFT JOIN TableOrganizations co ON co.OrganizationId = w.ContractorId
  WHERE OrgId IN (w.CustomerId, w.ContractorId) AND (w.ActualDelivaryDate IS NULL OR w.ActualDelivaryDate < '2099-01-01')
    AND (StartDate IS NULL OR w.SendDate >= StartDate) AND (EndDate IS NULL OR w.SendDate <= EndDate)
    AND (w.ActualDelivaryDate IS NULL) = (`Open` = 1)
    AND NOT EXISTS (SELECT 1 FROM TableWorkOrder x WHERE x.CustomerId = w.CustomerId AND x.ContractorId = w.ContractorId
      AND x.CustomerCatalougeCode <=> w.CustomerCatalougeCode AND (x.ActualDelivaryDate IS NULL OR x.ActualDelivaryDate < '2099-01-01')
      AND (StartDate IS NULL OR x.SendDate >= StartDate) AND (EndDate IS NULL OR x.SendDate <= EndDate)
      AND (x.SendDate > w.SendDate OR (x.SendDate = w.SendDate AND x.WorkOrderId > w.WorkOrderId)))
  ORDER BY w.SendDate DESC;
END //
DELIMITER ;

INSERT INTO Dict (DictTerm, en, he, InsertDate) VALUES ('reportsParams.AllReasons', 'All reasons', 'כל הסיבות', NOW(3));
