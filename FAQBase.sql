-- Schema of FAQBase.mdb, the knowledge base FAQ-Builder opens. The build makes the file with
-- sqlite3 (stubs/OleDb.cs reads it). NodeType: 1 topic, 0 question; ParentID 0 is the root.
CREATE TABLE FAQTable (
	NodeID INTEGER PRIMARY KEY AUTOINCREMENT,
	ParentID INTEGER NOT NULL DEFAULT 0,
	NodeName TEXT NOT NULL,
	NodeType INTEGER NOT NULL,
	AnswerText TEXT
);

-- Saved queries, run by name as stored procedures; ? parameters bind in order.
CREATE TABLE SavedQueries (Name TEXT PRIMARY KEY, SqlText TEXT NOT NULL);
INSERT INTO SavedQueries VALUES
	('AllRows', 'SELECT NodeID, ParentID, NodeName, NodeType FROM FAQTable ORDER BY NodeID'),
	('FillTree', 'SELECT NodeID, ParentID, NodeName, NodeType FROM FAQTable WHERE ParentID = ? ORDER BY NodeID'),
	('Sel_NodeType', 'SELECT NodeType FROM FAQTable WHERE NodeID = ?'),
	('Del_NodeName', 'DELETE FROM FAQTable WHERE NodeID = ?'),
	('Sel_Child', 'SELECT NodeID FROM FAQTable WHERE ParentID = ?'),
	('EditAnswer', 'UPDATE FAQTable SET NodeName = ?, AnswerText = ? WHERE NodeID = ?'),
	('EditQuest', 'UPDATE FAQTable SET NodeName = ? WHERE NodeID = ?');

INSERT INTO FAQTable (ParentID, NodeName, NodeType, AnswerText) VALUES
	(0, 'FAQ-Builder', 1, ''),
	(1, 'Как добавить вопрос?', 0, '{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 \u1042?\u1099?\u1073?\u1077?\u1088?\u1080?\u1090?\u1077? \u1090?\u1077?\u1084?\u1091? \u1080? \u1085?\u1072?\u1078?\u1084?\u1080?\u1090?\u1077? \b Ins\b0 .\par}');
