-- レポートデータベース (Base_LorsaZo.cylr.sdf) だけにある表。Documents.sql の後に実行する。
CREATE TABLE CompData (
    CompData_ID nvarchar COLLATE NOCASE PRIMARY KEY,
    FromAmbiguousData_ID nvarchar COLLATE NOCASE,
    ToAmbiguousData_ID nvarchar COLLATE NOCASE,
    Type int,
    FromReport_ID int,
    ToReport_ID int
);
CREATE INDEX IX_CompData_FromReport_ID ON CompData (FromReport_ID);
CREATE INDEX IX_CompData_ToReport_ID ON CompData (ToReport_ID);
CREATE TABLE SpiderChartData (
    SpiderChartData_ID nvarchar COLLATE NOCASE PRIMARY KEY,
    Group_ID nvarchar COLLATE NOCASE,
    FromReportData_ID int,
    ToReportData_ID int,
    CopypeRate float
);
CREATE TABLE Keywords (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Keyword nvarchar COLLATE NOCASE,
    Type nvarchar COLLATE NOCASE,
    Num int,
    LangID nvarchar COLLATE NOCASE
);
CREATE TABLE Domains (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    DomainName nvarchar COLLATE NOCASE,
    Keyword nvarchar COLLATE NOCASE,
    Num int,
    LangID nvarchar COLLATE NOCASE
);
CREATE TABLE Librarys (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    LibraryName nvarchar COLLATE NOCASE,
    LibraryPath nvarchar COLLATE NOCASE
);
CREATE TABLE OldSubject (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    SubjectName nvarchar COLLATE NOCASE,
    SubjectPath nvarchar COLLATE NOCASE
);
CREATE TABLE PickKeywords (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    TextData nvarchar COLLATE NOCASE,
    CountData int
);
CREATE TABLE NowSetting (
    NowSetting_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Keywords ntext COLLATE NOCASE,
    Domains ntext COLLATE NOCASE,
    Urls ntext COLLATE NOCASE,
    DomainCheck int,
    DomainNum int,
    HTMLCheck int,
    HTMLNum int,
    PDFCheck int,
    PDFNum int,
    IsAutoKeyword int,
    LangName nvarchar COLLATE NOCASE,
    SiteOnly int
);
CREATE TABLE Urls (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Url nvarchar COLLATE NOCASE
);
