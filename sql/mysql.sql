-- SYS.Cmn schema for MySQL / MariaDB

DROP TABLE IF EXISTS tab_cargoclass;
CREATE TABLE tab_cargoclass (
  CategoriesID int NOT NULL PRIMARY KEY,
  ParentID int NOT NULL DEFAULT 0,
  CategoriesName varchar(50) NOT NULL,
  Cid varchar(50) NOT NULL DEFAULT '',
  IsDeleted char(1) NOT NULL DEFAULT '1'
) DEFAULT CHARSET=utf8mb4;

INSERT INTO tab_cargoclass (CategoriesID, ParentID, CategoriesName, Cid, IsDeleted) VALUES
  (3, 1, '饮料', '01003', '1'),
  (1, 0, '食品', '01', '1'),
  (2, 1, '零食', '01002', '1'),
  (4, 0, '停用分类', '02', '0');

-- 系统自动订单编号: ParaNo is the last number given
DROP TABLE IF EXISTS tab_ispara;
CREATE TABLE tab_ispara (
  ParaID varchar(50) NOT NULL PRIMARY KEY,
  ParaPrefix varchar(20) NOT NULL DEFAULT '',
  ParaNo int NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

INSERT INTO tab_ispara (ParaID, ParaPrefix, ParaNo) VALUES
  ('SO', 'SO', 0),
  ('PO', 'PO', 0);
