-- 設定データベース (CopypelnaSetting.cyls.sdf)。型と照合順序は Documents.sql と同じ決まり。
CREATE TABLE CPSetting (
    CPSetting_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    IsAutoKeyword int,
    CPUWeb int,
    CPUAnalysie int,
    CPUCopype int,
    HTMLNum int,
    PDFNum int,
    DomainNum int,
    IsFileIDMode int,
    CopypelnaPath nvarchar COLLATE NOCASE,
    FileIDText nvarchar COLLATE NOCASE
);
-- 同時処理数 (1-10) が空だと既定値を GetSystemInfo (kernel32) から求めるため、数値を入れた行を 1 行置く。他の値は空なら CPSetting の既定値になる
INSERT INTO CPSetting (CPUWeb, CPUAnalysie, CPUCopype) VALUES (2, 2, 2);
CREATE TABLE Domains (
    Domains_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    DomainName nvarchar COLLATE NOCASE,
    DomainUrl nvarchar COLLATE NOCASE,
    LangName nvarchar COLLATE NOCASE
);
CREATE TABLE LanguageData (
    LanguageData_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    LangName nvarchar COLLATE NOCASE
);
INSERT INTO LanguageData (LangName) VALUES ('日本語');
INSERT INTO LanguageData (LangName) VALUES ('English');
CREATE TABLE ReferenceText (
    ReferenceText_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    LangName nvarchar COLLATE NOCASE,
    RefStartText nvarchar COLLATE NOCASE,
    RefEndText nvarchar COLLATE NOCASE,
    RefStartNumText nvarchar COLLATE NOCASE,
    RefEndNumText nvarchar COLLATE NOCASE,
    RefStartTitle nvarchar COLLATE NOCASE,
    RefEndTitle nvarchar COLLATE NOCASE
);
CREATE TABLE UserData (
    UserData_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    UserID nvarchar COLLATE NOCASE,
    UserName nvarchar COLLATE NOCASE,
    UserKana nvarchar COLLATE NOCASE
);
