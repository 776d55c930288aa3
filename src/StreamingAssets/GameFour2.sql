-- The game's database, in its plainest working form: the build makes StreamingAssets/GameFour2.db
-- from this text with the sqlite3 program. Ids run 0..524: 0..523 for normal draws, 524 for the
-- special job that the trophies name. Names are numbered placeholders.

CREATE TABLE Job(id INTEGER PRIMARY KEY, name TEXT, iconNo INTEGER, iconColor INTEGER, effectNo INTEGER, effectVal INTEGER);
CREATE TABLE SpecialTrophy(name TEXT, iconNo INTEGER, iconColor INTEGER, effectNo INTEGER, effectVal INTEGER);
CREATE TABLE Enemy(id INTEGER PRIMARY KEY, name TEXT);
CREATE TABLE Power(id INTEGER PRIMARY KEY, name TEXT);
CREATE TABLE Challenge(id INTEGER PRIMARY KEY, name TEXT);
CREATE TABLE MiddlePosition(id INTEGER PRIMARY KEY, name TEXT);
CREATE TABLE Comprehension(id INTEGER PRIMARY KEY, name TEXT);
CREATE TABLE Life(id INTEGER PRIMARY KEY, name TEXT);
CREATE TABLE Place(id INTEGER PRIMARY KEY, name TEXT);
CREATE TABLE PreJob(id INTEGER PRIMARY KEY, bad TEXT, normal TEXT, good TEXT);
CREATE TABLE StatusList(ID INTEGER PRIMARY KEY, Pedigree INTEGER, Sports INTEGER, Music INTEGER, Illust INTEGER, Literature INTEGER, Machine INTEGER, Communication INTEGER, Education INTEGER, Medicine INTEGER, Entertainment INTEGER, Nature INTEGER, Craftsman INTEGER, Physical INTEGER, Servant INTEGER, Brain INTEGER, Food INTEGER, Creator INTEGER, ForeignCo INTEGER, Aesthetics INTEGER, Business INTEGER, Mathematics INTEGER, Law INTEGER, Individual INTEGER, Curiosity INTEGER, Fantasy INTEGER);

-- icons and circles below the six sprites of each; effect values in every band of the panel frames
INSERT INTO Job WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 524)
	SELECT i, '職業' || i, i % 6, i / 6 % 6, 1 + i % 2, CASE i % 5 WHEN 0 THEN 1 WHEN 1 THEN 2 + i % 8 WHEN 2 THEN 10 + i % 21 WHEN 3 THEN 31 + i % 69 ELSE 100 + i % 50 END FROM n;
INSERT INTO SpecialTrophy WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 48)
	SELECT 'トロフィー' || i, i % 6, i / 6 % 6, 1 + i % 2, CASE i % 5 WHEN 0 THEN 1 WHEN 1 THEN 2 + i % 8 WHEN 2 THEN 10 + i % 21 WHEN 3 THEN 31 + i % 69 ELSE 100 + i % 50 END FROM n ORDER BY i;
INSERT INTO Enemy WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 524) SELECT i, '敵' || i FROM n;
INSERT INTO Power WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 524) SELECT i, '力' || i FROM n;
INSERT INTO Challenge WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 524) SELECT i, '挑戦' || i FROM n;
INSERT INTO MiddlePosition WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 524) SELECT i, '立場' || i FROM n;
INSERT INTO Comprehension WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 524) SELECT i, '悟り' || i FROM n;
INSERT INTO Life WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 524) SELECT i, '生活' || i FROM n;
INSERT INTO Place WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 524) SELECT i, '場所' || i FROM n;
INSERT INTO PreJob WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 524)
	SELECT i, 'イマイチな', 'ふつうの', 'すごい' FROM n;

-- Row 0 requires nothing, so every trait set meets a row. Row i requires 1 to 3 points of trait
-- i % 25 and, for even i, one point of trait (7i + 3) % 25.
INSERT INTO StatusList WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 524)
	SELECT i,
		(i > 0) * ((i % 25 = 0) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 0)),
		(i > 0) * ((i % 25 = 1) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 1)),
		(i > 0) * ((i % 25 = 2) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 2)),
		(i > 0) * ((i % 25 = 3) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 3)),
		(i > 0) * ((i % 25 = 4) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 4)),
		(i > 0) * ((i % 25 = 5) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 5)),
		(i > 0) * ((i % 25 = 6) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 6)),
		(i > 0) * ((i % 25 = 7) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 7)),
		(i > 0) * ((i % 25 = 8) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 8)),
		(i > 0) * ((i % 25 = 9) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 9)),
		(i > 0) * ((i % 25 = 10) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 10)),
		(i > 0) * ((i % 25 = 11) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 11)),
		(i > 0) * ((i % 25 = 12) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 12)),
		(i > 0) * ((i % 25 = 13) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 13)),
		(i > 0) * ((i % 25 = 14) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 14)),
		(i > 0) * ((i % 25 = 15) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 15)),
		(i > 0) * ((i % 25 = 16) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 16)),
		(i > 0) * ((i % 25 = 17) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 17)),
		(i > 0) * ((i % 25 = 18) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 18)),
		(i > 0) * ((i % 25 = 19) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 19)),
		(i > 0) * ((i % 25 = 20) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 20)),
		(i > 0) * ((i % 25 = 21) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 21)),
		(i > 0) * ((i % 25 = 22) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 22)),
		(i > 0) * ((i % 25 = 23) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 23)),
		(i > 0) * ((i % 25 = 24) * (1 + i % 3) + (i % 2 = 0 AND (i * 7 + 3) % 25 = 24))
	FROM n;
