-- レポートデータベース (Base_LorsaZo.cylr.sdf) と文献集データベース (Base_LorsaZo.cyll.sdf) に共通の表。
-- 型は Mono.Data.Sqlite が読み返す型を決める: int → Int32、float → Double、datetime → DateTime、nvarchar/ntext → String。
-- 文字列は SQL Server Compact と同じく大文字小文字を区別せずに比べる (COLLATE NOCASE)。
CREATE TABLE ReportData (
    ReportData_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Keyword nvarchar COLLATE NOCASE,
    PageTitle nvarchar COLLATE NOCASE,
    FileName nvarchar COLLATE NOCASE,
    FilePath nvarchar COLLATE NOCASE,
    Comment nvarchar COLLATE NOCASE,
    MimeType nvarchar COLLATE NOCASE,
    UserID nvarchar COLLATE NOCASE,
    UserName nvarchar COLLATE NOCASE,
    UserKana nvarchar COLLATE NOCASE,
    SubjectName nvarchar COLLATE NOCASE,
    LOFilePath nvarchar COLLATE NOCASE,
    TextData ntext COLLATE NOCASE,
    CopypeRate float,
    DataType int,
    Status int,
    DeleteFlag int DEFAULT 0,
    CreateDate datetime,
    ModifyDate datetime,
    LOReportData_ID int
);
CREATE TABLE AmbiguousData (
    AmbiguousData_ID nvarchar COLLATE NOCASE PRIMARY KEY,
    ReportData_ID int,
    FromPoint int,
    ToPoint int,
    OriginalString nvarchar COLLATE NOCASE,
    AmbiguousString nvarchar COLLATE NOCASE,
    RefFlag int,
    DeleteFlag int DEFAULT 0
);
CREATE INDEX IX_AmbiguousData_ReportData_ID ON AmbiguousData (ReportData_ID);
CREATE INDEX IX_AmbiguousData_OriginalString ON AmbiguousData (OriginalString);
CREATE INDEX IX_AmbiguousData_AmbiguousString ON AmbiguousData (AmbiguousString);
