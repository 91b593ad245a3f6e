-- Lannoza database: schemas, tables, fixed ERM rows, the 22 stored procedures and the first
-- administrator. Run once against an empty database, e.g.
--   sqlcmd -S localhost -d Lannoza -i db/Lannoza.sql -v AdminLogin=<login>
-- The sqlcmd variable AdminLogin is the login of the first administrator (Security.Users.UserLogin)
-- as the program sees it: the Windows user name without the "DOMAIN\" part (under Mono, the user
-- name).

CREATE SCHEMA Security
GO
CREATE SCHEMA Conf
GO
CREATE SCHEMA Data
GO

-- Users and access ------------------------------------------------------------------------

CREATE TABLE Security.Users (
    UserId          int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Users PRIMARY KEY,
    UserName        nvarchar(60)  NOT NULL CONSTRAINT CK_Users_UserName CHECK (UserName <> ''),
    UserEmail       nvarchar(60)  NULL,
    UserADLogin     nvarchar(20)  NULL,
    UserLogin       nvarchar(20)  NULL,
    HashedPassword  nvarchar(50)  NULL,
    IsEnabled       bit           NOT NULL,
    IsDeleted       bit           NOT NULL,
    IsAdministrator bit           NOT NULL CONSTRAINT DF_Users_IsAdministrator DEFAULT 0,
    Created         datetime      NOT NULL,
    Modified        datetime      NULL
);

CREATE TABLE Security.ADUsers (
    ADUserId    int IDENTITY(1,1) NOT NULL CONSTRAINT PK_ADUsers PRIMARY KEY,
    LogDate     datetime     NOT NULL,
    UserADLogin nvarchar(20) NULL
);

CREATE TABLE Security.LoginHistory (
    LoginHistoryId int IDENTITY(1,1) NOT NULL CONSTRAINT PK_LoginHistory PRIMARY KEY,
    UserId         int      NOT NULL,
    [TimeStamp]    datetime NOT NULL
);
GO

-- Model groups, models, segments and versions ------------------------------------------------

CREATE TABLE Conf.ModelGroups (
    ModelGroupId         int IDENTITY(1,1) NOT NULL CONSTRAINT PK_ModelGroups PRIMARY KEY,
    ModelGroupName       nvarchar(60)  NOT NULL,
    Description          nvarchar(300) NULL,
    CreatedByUserId      int           NULL,
    CreatedDate          datetime      NULL,
    LastModifiedByUserId int           NULL,
    LastModifiedDate     datetime      NULL
);

CREATE TABLE Conf.Models (
    ModelId          int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Models PRIMARY KEY,
    ModelGroupId     int           NOT NULL CONSTRAINT FK_Models_ModelGroups REFERENCES Conf.ModelGroups (ModelGroupId),
    ModelName        nvarchar(60)  NOT NULL,
    ModelDescription nvarchar(120) NULL,
    ModelWatermark   nvarchar(36)  NULL,
    IsProtected      bit           NOT NULL CONSTRAINT DF_Models_IsProtected DEFAULT 0,
    IsERM            bit           NOT NULL CONSTRAINT DF_Models_IsERM DEFAULT 0
);

CREATE TABLE Conf.Segments (
    SegmentId          int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Segments PRIMARY KEY,
    SegmentName        nvarchar(60)  NOT NULL,
    SegmentDescription nvarchar(120) NULL,
    IsEnabled          bit           NOT NULL CONSTRAINT DF_Segments_IsEnabled DEFAULT 1
);

CREATE TABLE Conf.VersionMajor (
    MajorId              int IDENTITY(1,1) NOT NULL CONSTRAINT PK_VersionMajor PRIMARY KEY,
    ModelGroupId         int           NOT NULL CONSTRAINT FK_VersionMajor_ModelGroups REFERENCES Conf.ModelGroups (ModelGroupId),
    MajorVersionNumber   int           NOT NULL,
    MajorVersionName     nvarchar(60)  NULL,
    Description          nvarchar(128) NULL,
    CreatedByUserId      int           NULL,
    CreateDate           datetime      NOT NULL,
    LastModifiedByUserId int           NULL,
    LastModified         datetime      NULL,
    [Open]               bit           NOT NULL CONSTRAINT DF_VersionMajor_Open DEFAULT 0
);

CREATE TABLE Conf.VersionMinor (
    MinorId            int IDENTITY(1,1) NOT NULL CONSTRAINT PK_VersionMinor PRIMARY KEY,
    ModelId            int           NOT NULL CONSTRAINT FK_VersionMinor_Models REFERENCES Conf.Models (ModelId),
    MajorId            int           NOT NULL CONSTRAINT FK_VersionMinor_VersionMajor REFERENCES Conf.VersionMajor (MajorId),
    MinorVersionNumber int           NOT NULL,
    PublishDate        datetime      NOT NULL,
    PublishedByUserId  int           NOT NULL,
    SegmentId          int           NOT NULL CONSTRAINT FK_VersionMinor_Segments REFERENCES Conf.Segments (SegmentId),
    BasedOnMinorId     int           NULL,
    Comment            nvarchar(256) NULL,
    Submitted          datetime      NULL,
    SubmittedByUserId  int           NULL
);
GO

CREATE TABLE Security.UserAccess (
    UserId    int NOT NULL CONSTRAINT FK_UserAccess_Users REFERENCES Security.Users (UserId),
    SegmentId int NOT NULL CONSTRAINT FK_UserAccess_Segments REFERENCES Conf.Segments (SegmentId),
    CONSTRAINT PK_UserAccess PRIMARY KEY (UserId, SegmentId)
);
GO

-- Data tables (sheets) and the template metadata ------------------------------------------------

-- TableName is 'Schema.Table'. SheetName is the upper-cased Excel sheet name. IsTable: 1 = Excel
-- table, 0 = named range. SheetPositionIndex is set (1..n) only for the sheets of a generated
-- template.
CREATE TABLE Conf.DataTables (
    TableId               int IDENTITY(1,1) NOT NULL CONSTRAINT PK_DataTables PRIMARY KEY,
    TableName             nvarchar(64)  NOT NULL,
    TableDescription      nvarchar(128) NULL,
    SheetName             nvarchar(32)  NULL,
    SelectCommand         nvarchar(max) NULL,
    InsertCommand         nvarchar(max) NULL,
    DeleteCommand         nvarchar(max) NULL,
    AfterInsertCommand    nvarchar(max) NULL,
    IsProtected           bit           NOT NULL CONSTRAINT DF_DataTables_IsProtected DEFAULT 0,
    IsTable               bit           NOT NULL CONSTRAINT DF_DataTables_IsTable DEFAULT 1,
    SheetPositionIndex    int           NULL,
    CanCopy               bit           NOT NULL CONSTRAINT DF_DataTables_CanCopy DEFAULT 0,
    MainDescriptionColumn nvarchar(64)  NULL,
    [Enabled]             bit           NOT NULL CONSTRAINT DF_DataTables_Enabled DEFAULT 1
);

CREATE TABLE Conf.ModelDataTables (
    ModelId int NOT NULL,
    TableId int NOT NULL CONSTRAINT FK_ModelDataTables_DataTables REFERENCES Conf.DataTables (TableId),
    CONSTRAINT PK_ModelDataTables PRIMARY KEY (ModelId, TableId)
);

-- One template per model (ModelId is set by Data.attachTemplateToModel).
CREATE TABLE Conf.GeneratedTemplates (
    GeneratedTemplateId int IDENTITY(1,1) NOT NULL CONSTRAINT PK_GeneratedTemplates PRIMARY KEY,
    TemplateName        nvarchar(64)  NOT NULL,
    TemplateDescription nvarchar(120) NULL,
    ModelId             int           NULL,
    CreatedBy           nvarchar(20)  NULL,
    Created             datetime      NULL,
    ModifiedBy          nvarchar(20)  NULL,
    Modified            datetime      NULL
);

-- ColumnTypeId: 0 = String, 1 = Date, 2 = Number, 3 = List of Values.
CREATE TABLE Conf.DataColumns (
    DataColumnId   int IDENTITY(1,1) NOT NULL CONSTRAINT PK_DataColumns PRIMARY KEY,
    TableId        int          NOT NULL CONSTRAINT FK_DataColumns_DataTables REFERENCES Conf.DataTables (TableId),
    ColumnName     nvarchar(64) NOT NULL,
    ColumnTypeId   int          NOT NULL,
    IsCalculated   bit          NOT NULL CONSTRAINT DF_DataColumns_IsCalculated DEFAULT 0,
    ColumnPosition int          NOT NULL
);

CREATE TABLE Conf.GeneratedListValues (
    ValueId       int IDENTITY(1,1) NOT NULL CONSTRAINT PK_GeneratedListValues PRIMARY KEY,
    DataColumnId  int           NOT NULL CONSTRAINT FK_GeneratedListValues_DataColumns REFERENCES Conf.DataColumns (DataColumnId),
    Value         nvarchar(256) NOT NULL,
    ValuePosition int           NOT NULL
);
GO

-- ERM data tables -------------------------------------------------------------------------------
-- UniqueId: asset 'yyyymmdd-hhmmss-NNNN'; risk = asset id + '-' + 6 characters (residual risk and
-- risk management rows share their risk's id); action = risk id + '-' + 6 characters.
-- LastModifiedDate holds text 'dd.mm.yyyy' (CONVERT style 104).

CREATE TABLE Data.AssetList (
    AssetListId      int IDENTITY(1,1) NOT NULL CONSTRAINT PK_AssetList PRIMARY KEY,
    UniqueId         nvarchar(60)  NOT NULL,
    AssetName        nvarchar(255) NULL,
    MinorId          int           NOT NULL,
    LastModifiedDate nvarchar(10)  NULL
);

CREATE TABLE Data.Risk (
    RiskId           int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Risk PRIMARY KEY,
    UniqueId         nvarchar(60)  NOT NULL,
    Title            nvarchar(255) NULL,
    MinorId          int           NOT NULL,
    LastModifiedDate nvarchar(10)  NULL
);

CREATE TABLE Data.ResidualRisk (
    ResidualRiskId   int IDENTITY(1,1) NOT NULL CONSTRAINT PK_ResidualRisk PRIMARY KEY,
    UniqueId         nvarchar(60)  NOT NULL,
    MinorId          int           NOT NULL,
    LastModifiedDate nvarchar(10)  NULL
);

CREATE TABLE Data.RiskManagement (
    RiskManagementId int IDENTITY(1,1) NOT NULL CONSTRAINT PK_RiskManagement PRIMARY KEY,
    UniqueId         nvarchar(60)  NOT NULL,
    MinorId          int           NOT NULL,
    LastModifiedDate nvarchar(10)  NULL
);

CREATE TABLE Data.RiskAction (
    RiskActionId     int IDENTITY(1,1) NOT NULL CONSTRAINT PK_RiskAction PRIMARY KEY,
    UniqueId         nvarchar(60)  NOT NULL,
    Title            nvarchar(255) NULL,
    MinorId          int           NOT NULL,
    LastModifiedDate nvarchar(10)  NULL
);
GO

-- The ERM tables' registry rows. An ERM model (Conf.Models.IsERM = 1) uses them through
-- Conf.ModelDataTables rows. The asset sheet must be called 'ASSETS' (DataCollection.GetParentAssets).
INSERT INTO Conf.DataTables (TableName, TableDescription, SheetName, SelectCommand, InsertCommand, DeleteCommand, IsProtected, IsTable, CanCopy, MainDescriptionColumn, [Enabled])
VALUES ('Data.AssetList', 'Assets', 'ASSETS',
        'select UniqueId,AssetName,LastModifiedDate from Data.AssetList where MinorId = @MinorId order by UniqueId',
        'insert into Data.AssetList (UniqueId,AssetName,MinorId,LastModifiedDate) values (@UniqueId,@AssetName,@MinorId,@LastModifiedDate)',
        'delete from Data.AssetList where MinorId = @MinorId and UniqueId = @UniqueId',
        0, 1, 1, 'AssetName', 1);
INSERT INTO Conf.DataTables (TableName, TableDescription, SheetName, SelectCommand, InsertCommand, DeleteCommand, IsProtected, IsTable, CanCopy, MainDescriptionColumn, [Enabled])
VALUES ('Data.Risk', 'Risks', 'RISKS',
        'select UniqueId,Title,LastModifiedDate from Data.Risk where MinorId = @MinorId order by UniqueId',
        'insert into Data.Risk (UniqueId,Title,MinorId,LastModifiedDate) values (@UniqueId,@Title,@MinorId,@LastModifiedDate)',
        'delete from Data.Risk where MinorId = @MinorId and UniqueId = @UniqueId',
        0, 1, 1, 'Title', 1);
INSERT INTO Conf.DataTables (TableName, TableDescription, SheetName, SelectCommand, InsertCommand, DeleteCommand, IsProtected, IsTable, CanCopy, MainDescriptionColumn, [Enabled])
VALUES ('Data.ResidualRisk', 'Residual risks', 'RESIDUALRISKS',
        'select UniqueId,LastModifiedDate from Data.ResidualRisk where MinorId = @MinorId order by UniqueId',
        'insert into Data.ResidualRisk (UniqueId,MinorId,LastModifiedDate) values (@UniqueId,@MinorId,@LastModifiedDate)',
        'delete from Data.ResidualRisk where MinorId = @MinorId and UniqueId = @UniqueId',
        0, 1, 0, NULL, 1);
INSERT INTO Conf.DataTables (TableName, TableDescription, SheetName, SelectCommand, InsertCommand, DeleteCommand, IsProtected, IsTable, CanCopy, MainDescriptionColumn, [Enabled])
VALUES ('Data.RiskManagement', 'Risk management', 'RISKMANAGEMENT',
        'select UniqueId,LastModifiedDate from Data.RiskManagement where MinorId = @MinorId order by UniqueId',
        'insert into Data.RiskManagement (UniqueId,MinorId,LastModifiedDate) values (@UniqueId,@MinorId,@LastModifiedDate)',
        'delete from Data.RiskManagement where MinorId = @MinorId and UniqueId = @UniqueId',
        0, 1, 0, NULL, 1);
INSERT INTO Conf.DataTables (TableName, TableDescription, SheetName, SelectCommand, InsertCommand, DeleteCommand, IsProtected, IsTable, CanCopy, MainDescriptionColumn, [Enabled])
VALUES ('Data.RiskAction', 'Risk actions', 'RISKACTIONS',
        'select UniqueId,Title,LastModifiedDate from Data.RiskAction where MinorId = @MinorId order by UniqueId',
        'insert into Data.RiskAction (UniqueId,Title,MinorId,LastModifiedDate) values (@UniqueId,@Title,@MinorId,@LastModifiedDate)',
        'delete from Data.RiskAction where MinorId = @MinorId and UniqueId = @UniqueId',
        0, 1, 1, 'Title', 1);
GO

-- The first administrator.
INSERT INTO Security.Users (UserName, UserLogin, IsEnabled, IsDeleted, IsAdministrator, Created)
VALUES ('$(AdminLogin)', '$(AdminLogin)', 1, 0, 1, GETDATE());
GO

-- Template generator procedures (GeneratorAndEditorSQL) ------------------------------------------

-- @Action 'I' adds a template, 'U' changes the name and description of @TemplateId.
CREATE PROCEDURE Data.saveTemplateBasicInfo
    @Action nvarchar(1),
    @TemplateId int,
    @Name nvarchar(64),
    @Desc nvarchar(120),
    @User nvarchar(20),
    @Message nvarchar(1024) OUTPUT
AS
BEGIN
    SET @Message = '';
    IF @Action = 'I'
    BEGIN
        INSERT INTO Conf.GeneratedTemplates (TemplateName, TemplateDescription, CreatedBy, Created)
        VALUES (@Name, @Desc, @User, GETDATE());
    END
    ELSE IF @Action = 'U'
    BEGIN
        UPDATE Conf.GeneratedTemplates
        SET TemplateName = @Name, TemplateDescription = @Desc, ModifiedBy = @User, Modified = GETDATE()
        WHERE GeneratedTemplateId = @TemplateId;
    END
    ELSE
    BEGIN
        SET @Message = 'Unknown action ' + ISNULL(@Action, 'NULL');
    END
END
GO

-- Links the newest template of that name to the model.
CREATE PROCEDURE Data.attachTemplateToModel
    @TemplateName nvarchar(64),
    @ModelId int,
    @Message nvarchar(1024) OUTPUT
AS
BEGIN
    SET @Message = '';
    UPDATE Conf.GeneratedTemplates
    SET ModelId = @ModelId
    WHERE GeneratedTemplateId = (SELECT MAX(GeneratedTemplateId) FROM Conf.GeneratedTemplates WHERE TemplateName = @TemplateName);
END
GO

-- 'I' registers a sheet's table, 'U' changes it (also after a rename), 'D' removes it with its
-- model links, columns and list values (the physical table is already dropped by the caller).
CREATE PROCEDURE Data.modDataTables
    @Action nvarchar(1),
    @TableId int,
    @TableName nvarchar(64),
    @TableDesc nvarchar(128),
    @SheetName nvarchar(32),
    @SelectCommand nvarchar(max),
    @InsertCommand nvarchar(max),
    @DeleteCommand nvarchar(max),
    @IsProtected int,
    @IsTable int,
    @SheetPositionIndex int,
    @Message nvarchar(1024) OUTPUT
AS
BEGIN
    SET @Message = '';
    IF @Action = 'I'
    BEGIN
        INSERT INTO Conf.DataTables (TableName, TableDescription, SheetName, SelectCommand, InsertCommand, DeleteCommand, IsProtected, IsTable, SheetPositionIndex, CanCopy, [Enabled])
        VALUES (@TableName, @TableDesc, @SheetName, @SelectCommand, @InsertCommand, @DeleteCommand, @IsProtected, @IsTable, @SheetPositionIndex, 1, 1);
    END
    ELSE IF @Action = 'U'
    BEGIN
        UPDATE Conf.DataTables
        SET TableName = @TableName, TableDescription = @TableDesc, SheetName = @SheetName,
            SelectCommand = @SelectCommand, InsertCommand = @InsertCommand, DeleteCommand = @DeleteCommand,
            IsProtected = @IsProtected, IsTable = @IsTable, SheetPositionIndex = @SheetPositionIndex
        WHERE TableId = @TableId;
    END
    ELSE IF @Action = 'D'
    BEGIN
        DELETE FROM Conf.GeneratedListValues
        WHERE DataColumnId IN (SELECT DataColumnId FROM Conf.DataColumns WHERE TableId = @TableId);
        DELETE FROM Conf.DataColumns WHERE TableId = @TableId;
        DELETE FROM Conf.ModelDataTables WHERE TableId = @TableId;
        DELETE FROM Conf.DataTables WHERE TableId = @TableId;
    END
    ELSE
    BEGIN
        SET @Message = 'Unknown action ' + ISNULL(@Action, 'NULL');
    END
END
GO

CREATE PROCEDURE Data.attachDataTableToModel
    @TableId int,
    @ModelId int,
    @Message nvarchar(1024) OUTPUT
AS
BEGIN
    SET @Message = '';
    IF NOT EXISTS (SELECT 1 FROM Conf.ModelDataTables WHERE ModelId = @ModelId AND TableId = @TableId)
    BEGIN
        INSERT INTO Conf.ModelDataTables (ModelId, TableId) VALUES (@ModelId, @TableId);
    END
END
GO

CREATE PROCEDURE Data.getIdForDataTableName
    @TableName nvarchar(64),
    @TableId int OUTPUT
AS
BEGIN
    SET @TableId = NULL;
    SELECT @TableId = TableId FROM Conf.DataTables WHERE TableName = @TableName;
END
GO

-- 'I' adds a column to a sheet's table, 'U' changes it, 'D' removes it with its list values.
-- The sheet's first column is its description column in the Data and User Activities windows.
CREATE PROCEDURE Data.modDataColumn
    @Action nvarchar(1),
    @DataColumnId int,
    @TableId int,
    @ColumnName nvarchar(64),
    @ColumnTypeId int,
    @IsCalculated int,
    @ColumnPosition int,
    @Message nvarchar(1024) OUTPUT
AS
BEGIN
    SET @Message = '';
    IF @Action = 'I'
    BEGIN
        INSERT INTO Conf.DataColumns (TableId, ColumnName, ColumnTypeId, IsCalculated, ColumnPosition)
        VALUES (@TableId, @ColumnName, @ColumnTypeId, @IsCalculated, @ColumnPosition);
    END
    ELSE IF @Action = 'U'
    BEGIN
        UPDATE Conf.DataColumns
        SET ColumnName = @ColumnName, ColumnTypeId = @ColumnTypeId, IsCalculated = @IsCalculated, ColumnPosition = @ColumnPosition
        WHERE DataColumnId = @DataColumnId;
    END
    ELSE IF @Action = 'D'
    BEGIN
        DELETE FROM Conf.GeneratedListValues WHERE DataColumnId = @DataColumnId;
        DELETE FROM Conf.DataColumns WHERE DataColumnId = @DataColumnId;
    END
    ELSE
    BEGIN
        SET @Message = 'Unknown action ' + ISNULL(@Action, 'NULL');
    END

    IF (@Action = 'I' OR @Action = 'U') AND @ColumnPosition = 1
    BEGIN
        UPDATE Conf.DataTables SET MainDescriptionColumn = @ColumnName WHERE TableId = @TableId;
    END
END
GO

CREATE PROCEDURE Data.getDataColumnId
    @TableId int,
    @ColumnName nvarchar(64),
    @DataColumnId int OUTPUT
AS
BEGIN
    SET @DataColumnId = NULL;
    SELECT @DataColumnId = DataColumnId FROM Conf.DataColumns WHERE TableId = @TableId AND ColumnName = @ColumnName;
END
GO

-- 'I' adds an allowed value of a list column, 'U' changes it, 'D' removes it.
CREATE PROCEDURE Data.modValueOfGeneratedList
    @Action nvarchar(1),
    @ValueId int,
    @Value nvarchar(256),
    @DataColumnId int,
    @ValuePosition int,
    @Message nvarchar(1024) OUTPUT
AS
BEGIN
    SET @Message = '';
    IF @Action = 'I'
    BEGIN
        INSERT INTO Conf.GeneratedListValues (DataColumnId, Value, ValuePosition)
        VALUES (@DataColumnId, @Value, @ValuePosition);
    END
    ELSE IF @Action = 'U'
    BEGIN
        UPDATE Conf.GeneratedListValues
        SET Value = @Value, DataColumnId = @DataColumnId, ValuePosition = @ValuePosition
        WHERE ValueId = @ValueId;
    END
    ELSE IF @Action = 'D'
    BEGIN
        DELETE FROM Conf.GeneratedListValues WHERE ValueId = @ValueId;
    END
    ELSE
    BEGIN
        SET @Message = 'Unknown action ' + ISNULL(@Action, 'NULL');
    END
END
GO

CREATE PROCEDURE Conf.getModelWatermark
    @ModelId int,
    @ModelWatermark nvarchar(120) OUTPUT
AS
BEGIN
    SET @ModelWatermark = NULL;
    SELECT @ModelWatermark = ModelWatermark FROM Conf.Models WHERE ModelId = @ModelId;
END
GO

-- Groups that still have a model without a template, and the group of the template being edited.
CREATE PROCEDURE Conf.getModelGroupsWithoutGeneratedTemplate
    @CurrentTemplateModelGroupId int
AS
BEGIN
    SELECT mg.ModelGroupId, mg.ModelGroupName, mg.Description
    FROM Conf.ModelGroups mg
    WHERE mg.ModelGroupId = @CurrentTemplateModelGroupId
       OR EXISTS (SELECT 1 FROM Conf.Models m
                  WHERE m.ModelGroupId = mg.ModelGroupId
                    AND m.ModelId NOT IN (SELECT t.ModelId FROM Conf.GeneratedTemplates t WHERE t.ModelId IS NOT NULL))
    ORDER BY mg.ModelGroupName;
END
GO

-- The group's models without a template, and the model of the template being edited.
CREATE PROCEDURE Conf.getModelsWithoutGeneratedTemplate
    @ModelGroupId int,
    @CurrentTemplateModelId int
AS
BEGIN
    SELECT m.ModelId, m.ModelName, m.ModelDescription, m.ModelWatermark
    FROM Conf.Models m
    WHERE m.ModelGroupId = @ModelGroupId
      AND (m.ModelId = @CurrentTemplateModelId
           OR m.ModelId NOT IN (SELECT t.ModelId FROM Conf.GeneratedTemplates t WHERE t.ModelId IS NOT NULL))
    ORDER BY m.ModelName;
END
GO

-- Templates attached to a model, with the model and its group.
CREATE PROCEDURE Conf.getEditableTemplates
AS
BEGIN
    SELECT t.GeneratedTemplateId, t.TemplateName, t.TemplateDescription,
           mg.ModelGroupId, mg.ModelGroupName, mg.Description AS ModelGroupDescription,
           m.ModelId, m.ModelName, m.ModelDescription, m.ModelWatermark
    FROM Conf.GeneratedTemplates t
    JOIN Conf.Models m ON m.ModelId = t.ModelId
    JOIN Conf.ModelGroups mg ON mg.ModelGroupId = m.ModelGroupId
    ORDER BY t.TemplateName;
END
GO

-- The template's sheets: its model's tables that have a sheet position. InputAreaTypeId is the
-- window's index (0 = Table, 1 = Named Range), the inverse of IsTable.
CREATE PROCEDURE Conf.getTemplateSheets
    @TemplateId int
AS
BEGIN
    SELECT dt.SheetName,
           dt.TableId AS SheetTableId,
           dt.TableDescription AS SheetDescription,
           dt.IsProtected AS IsProtectedBit,
           CASE WHEN dt.IsTable = 1 THEN 0 ELSE 1 END AS InputAreaTypeId,
           dt.SheetPositionIndex
    FROM Conf.GeneratedTemplates t
    JOIN Conf.ModelDataTables mdt ON mdt.ModelId = t.ModelId
    JOIN Conf.DataTables dt ON dt.TableId = mdt.TableId
    WHERE t.GeneratedTemplateId = @TemplateId
      AND dt.SheetPositionIndex > 0
    ORDER BY dt.SheetPositionIndex;
END
GO

CREATE PROCEDURE Conf.getTemplateSheetColumns
    @SheetTableId int
AS
BEGIN
    SELECT ColumnPosition, DataColumnId, ColumnName, ColumnTypeId, IsCalculated AS IsCalculatedBit
    FROM Conf.DataColumns
    WHERE TableId = @SheetTableId
    ORDER BY ColumnPosition;
END
GO

CREATE PROCEDURE Conf.getTemplateColumnListOfValues
    @DataColumnId int
AS
BEGIN
    SELECT ValueId, Value, ValuePosition
    FROM Conf.GeneratedListValues
    WHERE DataColumnId = @DataColumnId
    ORDER BY ValuePosition;
END
GO

-- 1 when the stored table name differs from @UIsheetName, ignoring case.
CREATE PROCEDURE Conf.TemplateDataTableIsRenamed
    @TableId int,
    @UIsheetName nvarchar(64),
    @IsRenamed bit OUTPUT
AS
BEGIN
    IF EXISTS (SELECT 1 FROM Conf.DataTables WHERE TableId = @TableId AND UPPER(TableName) = UPPER(@UIsheetName))
        SET @IsRenamed = 0;
    ELSE
        SET @IsRenamed = 1;
END
GO

CREATE PROCEDURE Data.getDataTableName
    @TableId int,
    @TableName nvarchar(64) OUTPUT
AS
BEGIN
    SET @TableName = NULL;
    SELECT @TableName = TableName FROM Conf.DataTables WHERE TableId = @TableId;
END
GO

-- 1 when the stored column name differs from @UIcolumnName, ignoring case.
CREATE PROCEDURE Conf.templateDataColumnIsRenamed
    @ColumnId int,
    @UIcolumnName nvarchar(64),
    @IsRenamed bit OUTPUT
AS
BEGIN
    IF EXISTS (SELECT 1 FROM Conf.DataColumns WHERE DataColumnId = @ColumnId AND UPPER(ColumnName) = UPPER(@UIcolumnName))
        SET @IsRenamed = 0;
    ELSE
        SET @IsRenamed = 1;
END
GO

CREATE PROCEDURE Data.getDataColumnName
    @ColumnId int,
    @ColumnName nvarchar(64) OUTPUT
AS
BEGIN
    SET @ColumnName = NULL;
    SELECT @ColumnName = ColumnName FROM Conf.DataColumns WHERE DataColumnId = @ColumnId;
END
GO

CREATE PROCEDURE Data.getDataColumnParentTableName
    @ColumnId int,
    @TableName nvarchar(64) OUTPUT
AS
BEGIN
    SET @TableName = NULL;
    SELECT @TableName = dt.TableName
    FROM Conf.DataColumns c
    JOIN Conf.DataTables dt ON dt.TableId = c.TableId
    WHERE c.DataColumnId = @ColumnId;
END
GO

-- Moves the template's sheet tables and the template itself to another model. The tables are
-- renamed afterwards by the caller (sp_rename, then Data.modDataTables 'U').
CREATE PROCEDURE Conf.moveDataTablesBetweenModels
    @TemplateToMoveId int,
    @FromModelId int,
    @ToModelId int
AS
BEGIN
    UPDATE Conf.ModelDataTables
    SET ModelId = @ToModelId
    WHERE ModelId = @FromModelId
      AND TableId IN (SELECT TableId FROM Conf.DataTables WHERE SheetPositionIndex > 0);

    UPDATE Conf.GeneratedTemplates
    SET ModelId = @ToModelId
    WHERE GeneratedTemplateId = @TemplateToMoveId;
END
GO

-- 1 when a table Data.<@SheetName> exists.
CREATE PROCEDURE Conf.doesSheetTableExist
    @SheetName nvarchar(32),
    @TableExists bit OUTPUT
AS
BEGIN
    IF OBJECT_ID('Data.' + @SheetName) IS NOT NULL
        SET @TableExists = 1;
    ELSE
        SET @TableExists = 0;
END
GO
