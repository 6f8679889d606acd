-- Schema of the two databases the jobs use: sfa (the SFA system) and procloud (the product cloud).
-- Loading it drops and recreates both. Tables are named as their classes in ZENDARIX.Project.Dtos, columns as their properties.

DROP DATABASE IF EXISTS sfa;
CREATE DATABASE sfa CHARACTER SET utf8mb4;
USE sfa;

CREATE TABLE `OR_Person` (
  `Id` DECIMAL(18,4),
  `PsnNum` TEXT,
  `Name` TEXT,
  `CodeDepartment` TEXT
);

CREATE TABLE `AC_SysUsers` (
  `Id` DECIMAL(18,4),
  `UserName` TEXT
);

CREATE TABLE `REF_User_Roles` (
  `IdSysUsers` DECIMAL(18,4),
  `IdSysRoles` DECIMAL(18,4)
);

CREATE TABLE `AC_SysRoles` (
  `Id` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `Code` TEXT,
  `Name` TEXT,
  `RoleGroup` TEXT,
  `BuName` TEXT,
  `RFlags` INT
);

CREATE TABLE `BA_SysEnType` (
  `Id` DECIMAL(18,4),
  `IdParent` DECIMAL(18,4),
  `Name` TEXT,
  `Describe` TEXT
);

CREATE TABLE `BA_SysArea` (
  `Id` DECIMAL(18,4),
  `idSysArea` DECIMAL(18,4),
  `Name` TEXT,
  `PinYinName` TEXT,
  `CityCode` TEXT,
  `lng` FLOAT,
  `Lat` FLOAT,
  `MergerName` TEXT,
  `ZipCode` TEXT,
  `ShortName` TEXT,
  `BaiDuCode` TEXT,
  `LevelType` TINYINT UNSIGNED,
  `OrderBy` TINYINT UNSIGNED
);

CREATE TABLE `OR_Department` (
  `CodeDepartment` TEXT,
  `Code` TEXT,
  `CreateTime` DATETIME,
  `Name` TEXT,
  `iGrade` TINYINT UNSIGNED,
  `bEnd` TINYINT(1)
);

CREATE TABLE `CUS_Customer` (
  `Id` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `IdCreater` DECIMAL(18,4),
  `Creater` TEXT,
  `CreateTime` DATETIME,
  `IdModifier` DECIMAL(18,4),
  `Modifier` TEXT,
  `ModifyTime` DATETIME,
  `IdDeleter` DECIMAL(18,4),
  `Deleter` TEXT,
  `DeleteTime` DATETIME,
  `Ps` TINYINT(1),
  `CusCode` TEXT,
  `CustomerTypeId` DECIMAL(18,4),
  `SalesRepresentativer` DECIMAL(18,4),
  `BusinessDivision` DECIMAL(18,4),
  `AreaId` DECIMAL(18,4),
  `CompanyName` TEXT,
  `Province` DECIMAL(18,4),
  `City` DECIMAL(18,4),
  `Address` TEXT,
  `Longtiude` TEXT,
  `Latitude` TEXT,
  `Tel` TEXT,
  `PostCode` TEXT,
  `Nature` DECIMAL(18,4),
  `SAPCode` TEXT,
  `OpenAccountData` DATETIME,
  `DisplayRackNumber` TEXT,
  `Distributor` DECIMAL(18,4),
  `RegisteredCapital` DECIMAL(18,4),
  `DistributorType` TEXT,
  `LegalPerson` TEXT,
  `BusinessOwner` TEXT,
  `CompetingGoods` TEXT,
  `CompetingGoodsJson` TEXT,
  `PriceDiscount` DECIMAL(18,4),
  `FirstPurchaseAmount` DECIMAL(18,4),
  `EndYearPurchaseAmount` DECIMAL(18,4),
  `SigningDate` DATETIME,
  `CustomerAbility` TEXT,
  `CustomerAbilityJson` TEXT,
  `Level` TEXT,
  `BusinessType` TEXT,
  `BusinessMemo` TEXT,
  `Scale` DECIMAL(18,4),
  `Industry` DECIMAL(18,4),
  `AnnualPurchasingVolum` DECIMAL(18,4),
  `TeminalCompetingGoods` TEXT,
  `GoodsTypeId` TEXT,
  `GoodsAmount` DECIMAL(18,4),
  `TeminalLevel` TEXT,
  `ProductDemand` TEXT,
  `Brand` TEXT,
  `InfomationSource` TEXT,
  `Type` DECIMAL(18,4),
  `Memo` TEXT,
  `Status` TINYINT(1),
  `CustomerType` TINYINT(1),
  `FunnelStatus` DECIMAL(18,4),
  `visitStage` DECIMAL(18,4),
  `ProcessInstanceId` TEXT,
  `ApprovalStatus` DECIMAL(18,4),
  `IsSyncYida` TINYINT(1),
  `UpdateTime` DATETIME
);

CREATE TABLE `CUS_Contacts` (
  `Id` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `IdCreater` DECIMAL(18,4),
  `Creater` TEXT,
  `CreateTime` DATETIME,
  `PS` TINYINT(1),
  `SN` TEXT,
  `IdDivision` DECIMAL(18,4),
  `IdCustomer` DECIMAL(18,4),
  `SalesPersonId` DECIMAL(18,4),
  `Name` TEXT,
  `IdDeptType` DECIMAL(18,4),
  `DeptDescribe` TEXT,
  `IdPositionType` DECIMAL(18,4),
  `PositionDescribe` TEXT,
  `Landline` TEXT,
  `MobilePhone` TEXT,
  `Mail` TEXT,
  `Project` TEXT,
  `State` TINYINT(1),
  `IsSyncYida` TINYINT(1),
  `YidaId` TEXT
);

CREATE TABLE `Enum_ValueOpe` (
  `Id` DECIMAL(18,4)
);

CREATE TABLE `DataPerm_FormColInfo` (
  `Id` DECIMAL(18,4)
);

CREATE TABLE `Ref_FormCol_Variablecs` (
  `Id` DECIMAL(18,4)
);

CREATE TABLE `SFA_Product` (
  `Id` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `Creater` TEXT,
  `CreateTime` DATETIME,
  `Ps` TINYINT(1),
  `BuId` DECIMAL(18,4),
  `ProductCode` TEXT,
  `ProductName` TEXT,
  `ProductInfo` TEXT,
  `ProductPrice` DECIMAL(18,4),
  `State` TINYINT(1),
  `IsSync` TINYINT(1)
);

CREATE TABLE `YD_SyncPromotionMeetingRecord` (
  `Id` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `Title` TEXT,
  `PresentSkuId` TEXT,
  `PresentName` TEXT,
  `PresentCount` INT,
  `IsDongjie` TINYINT(1),
  `NoDongjieMemo` TEXT,
  `IsReturn` TINYINT(1),
  `NoReturnMemo` TEXT,
  `IsSync` TINYINT(1),
  `NoSyncMemo` TEXT
);

CREATE TABLE `OR_PersonExtension` (
  `Id` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `UserId` TEXT,
  `IdPerson` DECIMAL(18,4),
  `ManagerUserid` TEXT,
  `SAPCode` TEXT,
  `OfficeSpace` TEXT,
  `PostLevel` TEXT,
  `CostCenter` TEXT,
  `SalesArea` TEXT
);

CREATE TABLE `DV_DayVisitRecord` (
  `Id` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `IdCreater` DECIMAL(18,4),
  `Creater` TEXT,
  `CreateTime` DATETIME,
  `Ps` TINYINT(1),
  `BuId` DECIMAL(18,4),
  `VisitCustomerId` DECIMAL(18,4),
  `VisitTime` TEXT,
  `InAddress` TEXT,
  `InTime` DATETIME,
  `InLongitude` TEXT,
  `InLatitude` TEXT,
  `OutAddress` TEXT,
  `OutTime` DATETIME,
  `OutLongitude` TEXT,
  `OutLatitude` TEXT,
  `VisitState` DECIMAL(18,4),
  `DayVisitNumber` TEXT,
  `IdVisitType` DECIMAL(18,4),
  `IdProject` DECIMAL(18,4),
  `IdVisitStage` DECIMAL(18,4),
  `VisitPlan` TEXT,
  `TargetAmount` DECIMAL(18,4),
  `IsKnowChannel` TINYINT(1),
  `IdChannelType` DECIMAL(18,4),
  `ChannelName` TEXT,
  `IdCompetingGoods` DECIMAL(18,4),
  `GoodsMemo` TEXT,
  `IdContacts` TEXT,
  `IsWithCustomer` TINYINT(1),
  `IdDealer` DECIMAL(18,4),
  `IdTerminal` DECIMAL(18,4),
  `IsSupplier` TINYINT(1),
  `IsAgainVisit` TINYINT(1),
  `Reason` TEXT,
  `AgainVisitTime` TEXT,
  `IsUseProduct` TINYINT(1),
  `IdProduct` DECIMAL(18,4),
  `VisitResult` TEXT,
  `VisitSum` TEXT,
  `Memo` TEXT,
  `CcIdStr` TEXT,
  `PredictAmount` DECIMAL(18,4),
  `PredictOrderDate` TEXT,
  `OrderAmount` DECIMAL(18,4),
  `IdCustJing` DECIMAL(18,4),
  `LoseOrder` TEXT,
  `CcCheckTime` DATETIME
);

CREATE TABLE `DV_VisitStage` (
  `Id` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `Sn` DECIMAL(18,4),
  `Ps` TINYINT(1),
  `CreateTime` DATETIME,
  `Name` TEXT,
  `Definition` TEXT,
  `Describe` TEXT,
  `IdType` DECIMAL(18,4)
);

DROP DATABASE IF EXISTS procloud;
CREATE DATABASE procloud CHARACTER SET utf8mb4;
USE procloud;

CREATE TABLE `dt_article_category` (
  `id` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `title` TEXT,
  `class_list` TEXT,
  `class_layer` DECIMAL(18,4)
);

CREATE TABLE `dt_channel_article_goods` (
  `id` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `category_id` DECIMAL(18,4),
  `goods_no` TEXT,
  `title` TEXT,
  `sell_price` DECIMAL(18,4),
  `zhaiyao` TEXT,
  `content` TEXT,
  `status` DECIMAL(18,4)
);
