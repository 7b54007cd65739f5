-- The rows a fresh start needs.

INSERT INTO L_Dept (DeptID, DeptName, ParentID) VALUES (1, 'Production', 0);
SELECT setval('l_dept_deptid_seq', 1);

INSERT INTO L_JobTitle (JobTitleID, JobTitleName) VALUES (1, 'Engineer'), (2, 'Team Leader'), (3, 'Manager');
SELECT setval('l_jobtitle_jobtitleid_seq', 3);

INSERT INTO L_UserGroup (GroupID, GroupName) VALUES (1, 'Administrator'), (2, 'Engineer');
SELECT setval('l_usergroup_groupid_seq', 2);

INSERT INTO L_UserInfo (UserID, UserName, Password, GroupID, DeptID, Email, LS)
VALUES ('admin', 'Administrator', 'admin', 1, 1, 'admin@ls.example', 1);

INSERT INTO L_ModuleInfo (ModuleID, ModuleName) VALUES
    (1, 'Line Stop'), (2, 'Report Center'), (3, 'Maintenance'), (4, 'User Manager'), (5, 'Home');

INSERT INTO L_AuthInfo (AuthID, ModuleID, AuthName, DefaultHave) VALUES
    (101, 1, 'Detail Fill', FALSE),
    (102, 1, 'Break Down Time', FALSE),
    (103, 1, 'Team Build', TRUE),
    (104, 1, 'Work Around', TRUE),
    (105, 1, 'Reason Analysis', TRUE),
    (106, 1, 'Prevent Measure', TRUE),
    (107, 1, 'Effect Track', TRUE),
    (201, 2, 'Analysis Prevent Query', TRUE),
    (202, 2, 'Line Stop Query', TRUE),
    (203, 2, 'Line Stop Report', TRUE),
    (204, 2, 'Every Step Of Actions', TRUE),
    (301, 3, 'Line Info', FALSE),
    (302, 3, 'Product Category', FALSE),
    (303, 3, 'Product', FALSE),
    (304, 3, 'Product View', TRUE),
    (305, 3, 'Analysis Type', FALSE),
    (306, 3, 'Prevent Type', FALSE),
    (307, 3, 'Exception Record', FALSE),
    (401, 4, 'Account Manager', FALSE),
    (402, 4, 'Dept Manager', FALSE),
    (403, 4, 'Group Auth Manager', FALSE),
    (404, 4, 'Change Email', TRUE),
    (405, 4, 'Personal Information', TRUE),
    (501, 5, 'Home', TRUE);

-- The administrators hold every right; the engineers the default ones.
INSERT INTO L_GroupAuth (GroupID, AuthID) SELECT 1, AuthID FROM L_AuthInfo;
INSERT INTO L_GroupAuth (GroupID, AuthID) SELECT 2, AuthID FROM L_AuthInfo WHERE DefaultHave;

-- Master data

INSERT INTO L_StopReasonType (StopReasonTypeID, StopReasonTypeName) VALUES (1, 'Supplier'), (2, 'Internal');

INSERT INTO L_StopReason (StopReasonID, StopReasonName, StopReasonTypeID) VALUES
    (1, 'Supplier Quality', 1),
    (2, 'Supplier Delivery', 1),
    (3, 'Equipment Failure', 2),
    (4, 'Process Problem', 2),
    (5, 'Operator Error', 2);
SELECT setval('l_stopreason_stopreasonid_seq', 5);

-- Line stops and their steps

INSERT INTO L_TaskType (TaskType, TaskTypeName) VALUES
    (2, 'Team Leader'), (3, 'Work Around'), (4, 'Reason Analysis'), (5, 'Prevent Measure'), (6, 'Effect Track');

-- Reports
