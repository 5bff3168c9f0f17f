-- SYS.Cmn schema for SQL Server (the MSSQL branch; not runnable on these machines)

IF OBJECT_ID('tab_ispara', 'U') IS NOT NULL DROP TABLE tab_ispara;
CREATE TABLE tab_ispara (
  ParaID varchar(50) NOT NULL PRIMARY KEY,
  ParaPrefix varchar(20) NOT NULL DEFAULT '',
  ParaNo int NOT NULL DEFAULT 0
);

INSERT INTO tab_ispara (ParaID, ParaPrefix, ParaNo) VALUES ('SO', 'SO', 0);
INSERT INTO tab_ispara (ParaID, ParaPrefix, ParaNo) VALUES ('PO', 'PO', 0);
