-- The language database (walang.mdb) of the client: the texts its screens and messages ask
-- for, in Korean and English. The build makes walang.mdb from this script with sqlite3.
-- One text column per LanguageType; TYPE of a message is its CaldemexMessage.MessageType
-- (0 Information, 1 Warning, 2 Error, 3 Question).

CREATE TABLE [C_LANG_FORM] (
    [SYSID] INTEGER NOT NULL,
    [LANG_CODE] TEXT NOT NULL,
    [KOR_LANG] TEXT,
    [ENG_LANG] TEXT,
    [USER_LANG1] TEXT,
    [USER_LANG2] TEXT,
    [USER_LANG3] TEXT,
    [USER_LANG4] TEXT,
    [USER_LANG5] TEXT,
    [USER_LANG6] TEXT,
    [USER_LANG7] TEXT,
    [USER_LANG8] TEXT,
    [USER_LANG9] TEXT,
    [USER_LANG10] TEXT,
    [USER_LANG11] TEXT,
    [USER_LANG12] TEXT,
    [USER_LANG13] TEXT
);

CREATE TABLE [C_LANG_TOOLTIP] (
    [SYSID] INTEGER NOT NULL,
    [LANG_CODE] TEXT NOT NULL,
    [KOR_LANG] TEXT,
    [ENG_LANG] TEXT,
    [USER_LANG1] TEXT,
    [USER_LANG2] TEXT,
    [USER_LANG3] TEXT,
    [USER_LANG4] TEXT,
    [USER_LANG5] TEXT,
    [USER_LANG6] TEXT,
    [USER_LANG7] TEXT,
    [USER_LANG8] TEXT,
    [USER_LANG9] TEXT,
    [USER_LANG10] TEXT,
    [USER_LANG11] TEXT,
    [USER_LANG12] TEXT,
    [USER_LANG13] TEXT
);

CREATE TABLE [C_LANG_MESSAGE] (
    [SYSID] INTEGER NOT NULL,
    [LANG_CODE] TEXT NOT NULL,
    [TYPE] INTEGER NOT NULL,
    [KOR_LANG] TEXT,
    [ENG_LANG] TEXT,
    [USER_LANG1] TEXT,
    [USER_LANG2] TEXT,
    [USER_LANG3] TEXT,
    [USER_LANG4] TEXT,
    [USER_LANG5] TEXT,
    [USER_LANG6] TEXT,
    [USER_LANG7] TEXT,
    [USER_LANG8] TEXT,
    [USER_LANG9] TEXT,
    [USER_LANG10] TEXT,
    [USER_LANG11] TEXT,
    [USER_LANG12] TEXT,
    [USER_LANG13] TEXT
);

CREATE TABLE [C_SYS_COMMON_D] (
    [CODEM] TEXT NOT NULL,
    [CODED] TEXT NOT NULL,
    [CODE] TEXT,
    [SORT] INTEGER,
    [KOR_LANG] TEXT,
    [ENG_LANG] TEXT,
    [USER_LANG1] TEXT,
    [USER_LANG2] TEXT,
    [USER_LANG3] TEXT,
    [USER_LANG4] TEXT,
    [USER_LANG5] TEXT,
    [USER_LANG6] TEXT,
    [USER_LANG7] TEXT,
    [USER_LANG8] TEXT,
    [USER_LANG9] TEXT,
    [USER_LANG10] TEXT,
    [USER_LANG11] TEXT,
    [USER_LANG12] TEXT,
    [USER_LANG13] TEXT
);

CREATE TABLE [C_SYS_OPTION_D_LIST] (
    [OPTIONCODEM] TEXT NOT NULL,
    [OPTIONCODED] TEXT NOT NULL,
    [OPTIONLISTCD] TEXT NOT NULL,
    [SORTORDER] INTEGER,
    [KOR_LANG] TEXT,
    [ENG_LANG] TEXT,
    [USER_LANG1] TEXT,
    [USER_LANG2] TEXT,
    [USER_LANG3] TEXT,
    [USER_LANG4] TEXT,
    [USER_LANG5] TEXT,
    [USER_LANG6] TEXT,
    [USER_LANG7] TEXT,
    [USER_LANG8] TEXT,
    [USER_LANG9] TEXT,
    [USER_LANG10] TEXT,
    [USER_LANG11] TEXT,
    [USER_LANG12] TEXT,
    [USER_LANG13] TEXT
);

CREATE TABLE [P_PTC_PROTOCOLOPTION_LIST] (
    [POCODE] TEXT NOT NULL,
    [POLISTCD] TEXT NOT NULL,
    [SORTORDER] INTEGER,
    [KOR_LANG] TEXT,
    [ENG_LANG] TEXT,
    [USER_LANG1] TEXT,
    [USER_LANG2] TEXT,
    [USER_LANG3] TEXT,
    [USER_LANG4] TEXT,
    [USER_LANG5] TEXT,
    [USER_LANG6] TEXT,
    [USER_LANG7] TEXT,
    [USER_LANG8] TEXT,
    [USER_LANG9] TEXT,
    [USER_LANG10] TEXT,
    [USER_LANG11] TEXT,
    [USER_LANG12] TEXT,
    [USER_LANG13] TEXT
);

INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_All','전체','All');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_Area','구역','Area');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_Cancel','취소','Cancel');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_Devices','장치','Devices');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_DoorName','출입문 이름','Door name');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_DoorSearch','출입문 검색','Door search');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_EmployeeName','직원 이름','Employee name');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_EmployeeSearch','직원 검색','Employee search');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_EventSearch','이벤트 검색','Event search');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_EventType','이벤트 종류','Event type');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_LiftName','엘리베이터 이름','Lift name');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_LiftSearch','엘리베이터 검색','Lift search');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_Login','로그인','Log in');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_Password','비밀번호','Password');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_UserId','사용자 ID','User ID');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_Ok','확인','OK');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_ReportDate','보고서 날짜','Report date');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_Revoke','해제','Revoke');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_Visitor_Name','방문자 이름','Visitor name');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Cmn_VisitorSearch','방문자 검색','Visitor search');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Task_RegVisitor_3','방문자 카드','Visitor card');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Tool_Close','닫기','Close');
INSERT INTO [C_LANG_FORM] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Tool_Help','도움말','Help');

INSERT INTO [C_LANG_TOOLTIP] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Tool_Close','창을 닫습니다','Closes the window');
INSERT INTO [C_LANG_TOOLTIP] ([SYSID],[LANG_CODE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Tool_Help','도움말을 엽니다','Opens the help');

INSERT INTO [C_LANG_MESSAGE] ([SYSID],[LANG_CODE],[TYPE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Wrn_SearchWord_Format',1,'검색어에 사용할 수 없는 문자가 있습니다.','The search word has characters that cannot be used.');
INSERT INTO [C_LANG_MESSAGE] ([SYSID],[LANG_CODE],[TYPE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Info_Proccessing_Status',0,'@@Value 진행 중','@@Value in progress');
INSERT INTO [C_LANG_MESSAGE] ([SYSID],[LANG_CODE],[TYPE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Info_Proccessing_Message',0,'@@Value 중입니다. 잠시 기다려 주십시오.','Please wait while the @@Value completes.');
INSERT INTO [C_LANG_MESSAGE] ([SYSID],[LANG_CODE],[TYPE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Err_Action_Failed',2,'처리할 수 없는 오류가 발생했습니다.','An error occurred that could not be handled.');
INSERT INTO [C_LANG_MESSAGE] ([SYSID],[LANG_CODE],[TYPE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Wrn_Login_EmptyUserId',1,'사용자 ID를 입력하십시오.','Enter a user ID.');
INSERT INTO [C_LANG_MESSAGE] ([SYSID],[LANG_CODE],[TYPE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Err_Login_UnAuthorized',2,'사용자 ID 또는 비밀번호가 올바르지 않습니다.','The user ID or password is wrong.');
INSERT INTO [C_LANG_MESSAGE] ([SYSID],[LANG_CODE],[TYPE],[KOR_LANG],[ENG_LANG]) VALUES (1,'Err_Login_ServerNotReachable',2,'서버에 연결할 수 없습니다.','The server cannot be reached.');
