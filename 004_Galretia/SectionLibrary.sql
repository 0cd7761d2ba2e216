-- The tables of a section library database (user and standard libraries) that the section library
-- update (TSectionDB) reads and writes, in SQLite's dialect: sections by name and group, with their
-- dimensions, properties, mesh triangles and outline polygons.
CREATE TABLE Sections (Id INTEGER PRIMARY KEY, SectionName TEXT NOT NULL, GroupName TEXT NOT NULL, OrderPref INTEGER DEFAULT 0);
CREATE TABLE Dimensions (Id INTEGER PRIMARY KEY, SectionID INTEGER NOT NULL REFERENCES Sections(Id) ON DELETE CASCADE, Name TEXT, Value REAL);
CREATE TABLE SectionProperties (Id INTEGER PRIMARY KEY, SectionID INTEGER NOT NULL REFERENCES Sections(Id) ON DELETE CASCADE, Name TEXT, Value REAL);
CREATE TABLE Triangle (Id INTEGER PRIMARY KEY, SectionID INTEGER NOT NULL REFERENCES Sections(Id) ON DELETE CASCADE, X1 REAL, Y1 REAL, X2 REAL, Y2 REAL, X3 REAL, Y3 REAL);
CREATE TABLE Polygon (Id INTEGER PRIMARY KEY, SectionID INTEGER NOT NULL REFERENCES Sections(Id) ON DELETE CASCADE, IsOpening INTEGER DEFAULT 0);
CREATE TABLE PolygonPoint (Id INTEGER PRIMARY KEY, PolygonID INTEGER NOT NULL REFERENCES Polygon(Id) ON DELETE CASCADE, X REAL, Y REAL);
