-- Metadata tables of the application's database and the procedure that fills Sys_TableColumns.
CREATE TABLE Sys_Tables (
    TableId varchar(50) NOT NULL PRIMARY KEY,
    TableName varchar(100),
    TableDesc varchar(200),
    TableType char(1),
    IsInMemory char(1),
    IsCreate char(1),
    SysType varchar(2),
    Remark varchar(200)
);

CREATE TABLE Sys_TableColumns (
    TableId varchar(50) NOT NULL,
    ColumnId varchar(50) NOT NULL,
    DataType varchar(50),
    CharNum int,
    ColPrecision int,
    ColDecimal int,
    AllowNull char(1),
    DefValue varchar(200),
    ColDesc varchar(200),
    PrimaryKey char(1),
    AutoGen char(1),
    PRIMARY KEY (TableId, ColumnId)
);

DELIMITER //
CREATE PROCEDURE sp_UpdateTableColumns_2005(TableID varchar(50))
BEGIN
    DELETE FROM Sys_TableColumns WHERE Sys_TableColumns.TableId = TableID;
    INSERT INTO Sys_TableColumns (TableId, ColumnId, DataType, CharNum, ColPrecision, ColDecimal,
        AllowNull, DefValue, ColDesc, PrimaryKey, AutoGen)
    SELECT TableID, c.COLUMN_NAME, c.DATA_TYPE, c.CHARACTER_MAXIMUM_LENGTH, c.NUMERIC_PRECISION, c.NUMERIC_SCALE,
        CASE c.IS_NULLABLE WHEN 'YES' THEN 'Y' ELSE 'N' END, c.COLUMN_DEFAULT, c.COLUMN_COMMENT,
        CASE c.COLUMN_KEY WHEN 'PRI' THEN 'Y' ELSE 'N' END,
        CASE WHEN c.EXTRA LIKE '%auto_increment%' THEN 'Y' ELSE 'N' END
    FROM information_schema.columns c
    WHERE c.TABLE_SCHEMA = DATABASE() AND c.TABLE_NAME = TableID;
END //
DELIMITER ;
