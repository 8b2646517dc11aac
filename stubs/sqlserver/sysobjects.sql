-- Stand-in for SQL Server's catalogue view sysobjects: name and type (U table, V view, P procedure).
CREATE VIEW sysobjects AS
SELECT t.TABLE_NAME AS name, CASE t.TABLE_TYPE WHEN 'VIEW' THEN 'V' ELSE 'U' END AS type
FROM information_schema.tables t
WHERE t.TABLE_SCHEMA = DATABASE() AND t.TABLE_NAME <> 'sysobjects'
UNION ALL
SELECT r.ROUTINE_NAME, 'P'
FROM information_schema.routines r
WHERE r.ROUTINE_SCHEMA = DATABASE() AND r.ROUTINE_TYPE = 'PROCEDURE';
