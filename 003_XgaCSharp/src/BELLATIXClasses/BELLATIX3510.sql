CREATE TABLE TEquipment (id int NOT NULL PRIMARY KEY, strName nvarchar(100), iEquipmentType int, bActive bit);
CREATE TABLE TEquipmentTypes (id int NOT NULL PRIMARY KEY, strName nvarchar(100), bActive bit);
CREATE TABLE TTests (id int NOT NULL PRIMARY KEY, dStart datetime, dEnd datetime, iOperator int, iEquipment int, iLogInterval int, bActive bit DEFAULT 1);
CREATE TABLE TUsers (id int NOT NULL PRIMARY KEY, strUserName nvarchar(100), strPassword nvarchar(100), iPrivileges int, bActive bit, strEmailOptions ntext);
