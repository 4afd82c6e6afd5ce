-- The sample dive database for the Jet stand-in (stubs/OleDb.cs): sqlite3 FILE < stubs/d9.sql
-- Pressures in millibar, depths in metres, temperatures in degrees Celsius.
CREATE TABLE Dive (ID INTEGER PRIMARY KEY, StartTime DATETIME, EndTime DATETIME, Location TEXT, Site TEXT, Buddy TEXT,
    Comment TEXT, BottomTemp REAL, MaxDepth REAL, AvgDepth REAL, StartPressure REAL, EndPressure REAL, WorkPressure REAL,
    Oxygen REAL, Helium REAL, CylinderSize REAL, CylinderUnits INTEGER);
CREATE TABLE Profile (DiveID INTEGER, Seconds INTEGER, Depth REAL);
CREATE TABLE Deco (DiveID INTEGER, Seconds INTEGER, Depth REAL);

INSERT INTO Dive VALUES
    (1, '2026-06-14 10:00:00', '2026-06-14 10:50:00', 'Red Sea', 'Thistlegorm', 'Jana', 'Wreck', 24, 30, 20, 200000, 50000, 232000, 32, 0, 12, 0),
    (2, '2026-07-02 09:30:00', '2026-07-02 10:10:00', 'Florida', 'Molasses Reef', 'Tom', NULL, 27, 15, 10, 200000, 100000, 207000, 21, 0, 80, 1),
    (3, '2026-05-20 14:00:00', '2026-05-20 14:20:00', 'Lake Bled', 'Island', NULL, 'Pressure not logged', 8, 12, 6, 0, 0, 0, 21, 0, 15, 0);

INSERT INTO Profile VALUES
    (1, 0, 0), (1, 300, 25), (1, 900, 30), (1, 1800, 22), (1, 2700, 6), (1, 3000, 0),
    (2, 0, 0), (2, 600, 15), (2, 1800, 12), (2, 2400, 0),
    (3, 0, 0), (3, 300, 12), (3, 900, 8), (3, 1200, 0);

INSERT INTO Deco VALUES (1, 2400, 6), (1, 2700, 3);
