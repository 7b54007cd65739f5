-- PostgreSQL tables for what the code reads and writes.

-- Users and rights

CREATE TABLE L_Dept (
    DeptID serial PRIMARY KEY,
    DeptName varchar(100) NOT NULL,
    ParentID int NOT NULL DEFAULT 0
);

CREATE TABLE L_UserGroup (
    GroupID serial PRIMARY KEY,
    GroupName varchar(50) NOT NULL
);

CREATE TABLE L_JobTitle (
    JobTitleID serial PRIMARY KEY,
    JobTitleName varchar(50) NOT NULL
);

-- LS is the user type: 1 a user of this system, 0 an account not enabled for it.
CREATE TABLE L_UserInfo (
    UserID varchar(50) PRIMARY KEY,
    UserName varchar(50) NOT NULL,
    Password varchar(100) NOT NULL,
    GroupID int NOT NULL REFERENCES L_UserGroup,
    DeptID int REFERENCES L_Dept,
    JobTitleID int REFERENCES L_JobTitle,
    Email varchar(100),
    LS int NOT NULL DEFAULT 1
);

CREATE TABLE L_ModuleInfo (
    ModuleID int PRIMARY KEY,
    ModuleName varchar(50) NOT NULL
);

-- AuthName is the title of the page the right opens.
CREATE TABLE L_AuthInfo (
    AuthID int PRIMARY KEY,
    ModuleID int NOT NULL REFERENCES L_ModuleInfo,
    AuthName varchar(50) NOT NULL UNIQUE,
    Description varchar(200),
    DefaultHave boolean NOT NULL DEFAULT FALSE
);

CREATE TABLE L_GroupAuth (
    GroupID int NOT NULL REFERENCES L_UserGroup ON DELETE CASCADE,
    AuthID int NOT NULL REFERENCES L_AuthInfo,
    PRIMARY KEY (GroupID, AuthID)
);

-- Master data

CREATE TABLE L_LineInfo (
    LineID serial PRIMARY KEY,
    LineName varchar(50) NOT NULL UNIQUE
);

CREATE TABLE L_ProductType (
    ProductTypeID serial PRIMARY KEY,
    ProductTypeName varchar(50) NOT NULL UNIQUE
);

-- A category still used by a product cannot be deleted.
CREATE TABLE L_ProductInfo (
    ProductID serial PRIMARY KEY,
    ProductName varchar(50) NOT NULL UNIQUE,
    ProductTypeID int NOT NULL REFERENCES L_ProductType
);

-- StopReasonTypeID 1 is the supplier kind: such a stop names its suppliers (SupplierID varchar(20), the key of
-- the outside supplier system, which keeps the suppliers and their names; see stubs/SupplierService).
CREATE TABLE L_StopReasonType (
    StopReasonTypeID int PRIMARY KEY,
    StopReasonTypeName varchar(50) NOT NULL
);

CREATE TABLE L_StopReason (
    StopReasonID serial PRIMARY KEY,
    StopReasonName varchar(50) NOT NULL UNIQUE,
    StopReasonTypeID int NOT NULL REFERENCES L_StopReasonType
);

-- Analysis and prevention categories; StopReasonID -1 = a general category, offered for every stop reason.
-- Hit counts how often the category was chosen.
CREATE TABLE L_AnalysisType (
    AnalysisTypeID serial PRIMARY KEY,
    AnalysisTypeName varchar(100) NOT NULL,
    StopReasonID int NOT NULL DEFAULT -1,
    Hit int NOT NULL DEFAULT 0
);

CREATE TABLE L_PreventType (
    PreventTypeID serial PRIMARY KEY,
    PreventTypeName varchar(100) NOT NULL,
    StopReasonID int NOT NULL DEFAULT -1,
    Hit int NOT NULL DEFAULT 0
);

-- Line stops and their steps

-- A line stop, created by the production-file import at CurrState 0. CurrState 0 detail fill, 1 team build,
-- 2 work-around, 3 analysis, 4 prevention, 5 effect tracking, 6 finished. RoundTime (stop to start) and
-- StopTime (the break-down time, filled in by the user) are minutes. Updater filled in the details at
-- FillLineStopDetailsInfoTime; TeamLeader built the team.
CREATE TABLE L_StopInfoDetail (
    LineStopID varchar(20) PRIMARY KEY,
    LineID int REFERENCES L_LineInfo,
    ProductID int REFERENCES L_ProductInfo,
    LineStopTime timestamp,
    LineStartTime timestamp,
    RoundTime int,
    StopTime int,
    DeptID int REFERENCES L_Dept,
    Updater varchar(50) REFERENCES L_UserInfo,
    FillLineStopDetailsInfoTime timestamp,
    TeamLeader varchar(50) REFERENCES L_UserInfo,
    CurrState int NOT NULL DEFAULT 0,
    IsClosed boolean NOT NULL DEFAULT FALSE
);

-- The task types (team roles) of L_TaskList.
CREATE TABLE L_TaskType (
    TaskType int PRIMARY KEY,
    TaskTypeName varchar(50) NOT NULL
);

-- A member's task on a stop: TaskType 2 team leader, 3 work-around, 4 analysis, 5 prevention,
-- 6 effect tracking; TaskState 1 to fill, 2 to edit again.
CREATE TABLE L_TaskList (
    LineStopID varchar(20) NOT NULL REFERENCES L_StopInfoDetail,
    UserID varchar(50) NOT NULL REFERENCES L_UserInfo,
    TaskType int NOT NULL,
    TaskState int NOT NULL DEFAULT 1,
    PRIMARY KEY (LineStopID, UserID, TaskType)
);

-- The stop reason of a stop with its description; ReasonDo is reset to 0 when the reason changes.
CREATE TABLE L_StopReasonMemo (
    LineStopID varchar(20) NOT NULL REFERENCES L_StopInfoDetail,
    StopReasonID int NOT NULL REFERENCES L_StopReason,
    StopReasonMemo text,
    ReasonDo int NOT NULL DEFAULT 0,
    PRIMARY KEY (LineStopID, StopReasonID)
);

-- The suppliers of a supplier-related stop reason (StopReasonTypeID 1).
CREATE TABLE L_SupplierStopReason (
    LineStopID varchar(20) NOT NULL REFERENCES L_StopInfoDetail,
    StopReasonID int NOT NULL REFERENCES L_StopReason,
    SupplierID varchar(20) NOT NULL,
    PRIMARY KEY (LineStopID, StopReasonID, SupplierID)
);

-- A record of a production file whose line or product is not in the master data.
CREATE TABLE L_ExceptionRecord (
    RecordID serial PRIMARY KEY,
    LineName varchar(100),
    ProductName varchar(100),
    LineStopTime timestamp,
    LineStartTime timestamp,
    FileName varchar(260),
    RecordTime timestamp NOT NULL DEFAULT now()
);

-- The work-around of a stop.
CREATE TABLE L_Round (
    RoundID serial PRIMARY KEY,
    LineStopID varchar(20) NOT NULL UNIQUE REFERENCES L_StopInfoDetail,
    RoundContent text,
    UpdaterID varchar(50) REFERENCES L_UserInfo,
    UpdateTime timestamp NOT NULL DEFAULT now()
);

-- The analysis of a stop reason. A redo adds the next HistoryVersion; State 0 open, then the effect
-- tracking's verdict: 1 passed, 2 returned.
CREATE TABLE L_Analysis (
    AnalysisID serial PRIMARY KEY,
    LineStopID varchar(20) NOT NULL REFERENCES L_StopInfoDetail,
    StopReasonID int NOT NULL,
    AnalysisContent text,
    UpdaterID varchar(50) REFERENCES L_UserInfo,
    HistoryVersion int NOT NULL DEFAULT 1,
    State int NOT NULL DEFAULT 0,
    UpdateTime timestamp NOT NULL DEFAULT now()
);

-- The analysis categories (L_AnalysisType) an analysis is filed under.
CREATE TABLE L_AnalysisTypeLink (
    AnalysisID int NOT NULL REFERENCES L_Analysis ON DELETE CASCADE,
    AnalysisTypeID int NOT NULL,
    PRIMARY KEY (AnalysisID, AnalysisTypeID)
);

-- The correction and prevention measure of an analysis; HistoryVersion and State as for the analyses.
CREATE TABLE L_Prevent (
    PreventID serial PRIMARY KEY,
    LineStopID varchar(20) NOT NULL REFERENCES L_StopInfoDetail,
    StopReasonID int NOT NULL,
    AnalysisID int NOT NULL REFERENCES L_Analysis,
    PreventContent text,
    UpdaterID varchar(50) REFERENCES L_UserInfo,
    HistoryVersion int NOT NULL DEFAULT 1,
    State int NOT NULL DEFAULT 0,
    UpdateTime timestamp NOT NULL DEFAULT now()
);

-- The prevention categories (L_PreventType) a measure is filed under.
CREATE TABLE L_PreventTypeLink (
    PreventID int NOT NULL REFERENCES L_Prevent ON DELETE CASCADE,
    PreventTypeID int NOT NULL,
    PRIMARY KEY (PreventID, PreventTypeID)
);

-- A finish sign-off of a prevention measure; RemindCount counts the overdue reminders sent.
CREATE TABLE L_FinishedDate (
    FinishedID serial PRIMARY KEY,
    PreventID int NOT NULL REFERENCES L_Prevent,
    UserID varchar(50) REFERENCES L_UserInfo,
    PreFinishedDate timestamp NOT NULL,
    FinishedDate timestamp,
    Memo text,
    HistoryMemo text,
    RemindCount int NOT NULL DEFAULT 0
);

-- A file uploaded for a step of a stop (Step 1 detail fill ... 6 effect tracking); Path as the page
-- stores it, relative to the Attachment folder's page.
CREATE TABLE L_Attachment (
    AttachmentID serial PRIMARY KEY,
    LineStopID varchar(20) NOT NULL REFERENCES L_StopInfoDetail,
    StopReasonID int,
    Step int,
    Path varchar(400) NOT NULL
);

-- An effect tracking of a stop: the tracker's memo and whether every item passed.
CREATE TABLE L_TrackContent (
    TrackID serial PRIMARY KEY,
    LineStopID varchar(20) NOT NULL REFERENCES L_StopInfoDetail,
    UserID varchar(50) REFERENCES L_UserInfo,
    TrackContent text,
    IsAgree boolean NOT NULL DEFAULT TRUE,
    TrackTime timestamp NOT NULL DEFAULT now()
);

-- The analysis and prevention pairs a tracking judged.
CREATE TABLE L_TrackDetail (
    TrackID int NOT NULL REFERENCES L_TrackContent ON DELETE CASCADE,
    AnalysisID int NOT NULL REFERENCES L_Analysis,
    PreventID int NOT NULL REFERENCES L_Prevent
);

-- Reports
