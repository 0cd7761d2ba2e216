/*
 * Tests the section library merges of TSectionDB on small library files built from the schema
 * script. Each merge fact builds a standard and a user library with Library, runs one merge and
 * then checks the result by counting rows with SQL through Count. The last fact reaches the
 * private update file name comparison through reflection.
 */
using System;
using System.IO;
using Galretia;
using GalreTia;
using Xunit;

public class SectionDatabaseTests
{
	/// <summary>A library file of the shipped schema with the given statements run on it.</summary>
	static string Library(string rows)
	{
		string file = Path.GetTempFileName();
		TDataBaseConnection db = new TDataBaseConnection(file);
		// Line comments are cut out before splitting on semicolons, so a semicolon inside a
		// comment can't break a statement; '.' stops at the line end, so only the comment goes.
		string schema = System.Text.RegularExpressions.Regex.Replace(File.ReadAllText("SectionLibrary.sql"), "--.*", "");
		// The rows follow the schema text directly, so the schema's last statement needs its
		// closing semicolon to stay apart from the first row; empty pieces left by a trailing
		// semicolon are skipped.
		foreach (string s in (schema + rows).Split(';'))
			if (s.Trim() != "") db.RunChangeQuery(s);
		// Released before the file is opened again by the fact.
		db.Free();
		return file;
	}

	static int Count(TDataBaseConnection db, string select)
	{
		Borland.Vcl.TStringList q = new Borland.Vcl.TStringList();
		q.Add(select);
		return db.RunSearchQuery(q).RecordCount;
	}

	[Fact]
	public void UserLibraryGetsTheMissingStandardSections()
	{
		// Standard: IPE200 with one dimension, a three point outline and a one point opening;
		// IPE100 has no rows of its own.
		string standard = Library(@"
			INSERT INTO Sections VALUES (1, 'IPE100', 'IPE', 3); INSERT INTO Sections VALUES (2, 'IPE200', 'IPE', 4);
			INSERT INTO Dimensions VALUES (1, 2, 'H', 200); INSERT INTO Polygon VALUES (1, 2, 0);
			INSERT INTO PolygonPoint VALUES (1, 1, 0, 0); INSERT INTO PolygonPoint VALUES (2, 1, 1, 0); INSERT INTO PolygonPoint VALUES (3, 1, 1, 2);
			INSERT INTO Polygon VALUES (2, 2, 1); INSERT INTO PolygonPoint VALUES (4, 2, 0.5, 0.5)");
		string user = Library(@"
			INSERT INTO Sections VALUES (1, 'Mine', 'Own', 0); INSERT INTO Sections VALUES (2, 'IPE100', 'IPE', 0);
			INSERT INTO Polygon VALUES (1, 1, 0); INSERT INTO PolygonPoint VALUES (1, 1, 5, 5);
			INSERT INTO Polygon VALUES (2, 2, 0); INSERT INTO PolygonPoint VALUES (2, 2, 7, 7)");
		TDataBaseConnection db = new TDataBaseConnection(user);
		// Expected: IPE200 added with OrderPref 0 instead of 4, with all its rows, IPE100 not
		// doubled and still holding its one polygon, and no helper table left behind.
		TSectionDB.CompleteUserDBWithStandardDB(TSectionDB.dj.Instance, db, standard, false);
		Assert.Equal(3, Count(db, "SELECT * FROM Sections"));
		Assert.Equal(1, Count(db, "SELECT * FROM Sections WHERE SectionName = 'IPE200' AND OrderPref = 0"));
		Assert.Equal(1, Count(db, "SELECT * FROM Dimensions D JOIN Sections S ON D.SectionID = S.Id WHERE S.SectionName = 'IPE200'"));
		Assert.Equal(3, Count(db, "SELECT * FROM PolygonPoint P JOIN Polygon G ON P.PolygonID = G.Id JOIN Sections S ON G.SectionID = S.Id WHERE S.SectionName = 'IPE200' AND G.IsOpening = 0"));
		Assert.Equal(1, Count(db, "SELECT * FROM PolygonPoint P JOIN Polygon G ON P.PolygonID = G.Id WHERE G.IsOpening = 1"));
		Assert.Equal(1, Count(db, "SELECT * FROM Polygon G JOIN Sections S ON G.SectionID = S.Id WHERE S.SectionName = 'IPE100'"));
		Assert.Equal(0, Count(db, "SELECT name FROM sqlite_master WHERE name IN ('TempTable', 'NewIndexes', 'NewPolygonIDs')"));
		db.Free();
	}

	[Fact]
	public void OverwriteTakesTheStandardRowsOfTheUserSectionsAndDeletesTheOthersWithTheirRows()
	{
		string standard = Library(@"
			INSERT INTO Sections VALUES (1, 'IPE100', 'IPE', 3); INSERT INTO Sections VALUES (2, 'IPE200', 'IPE', 4);
			INSERT INTO Dimensions VALUES (1, 1, 'H', 100); INSERT INTO Dimensions VALUES (2, 2, 'H', 200);
			INSERT INTO SectionProperties VALUES (1, 2, 'A', 28.5); INSERT INTO Triangle VALUES (1, 2, 0, 0, 1, 0, 0, 1);
			INSERT INTO Polygon VALUES (1, 1, 0); INSERT INTO PolygonPoint VALUES (1, 1, 0, 0);
			INSERT INTO Polygon VALUES (2, 2, 0); INSERT INTO PolygonPoint VALUES (2, 2, 1, 1)");
		string user = Library(@"
			INSERT INTO Sections VALUES (1, 'Mine', 'Own', 0); INSERT INTO Sections VALUES (2, 'IPE100', 'IPE', 0);
			INSERT INTO Dimensions VALUES (1, 1, 'H', 55); INSERT INTO Dimensions VALUES (2, 2, 'H', 99)");
		// Expected: the user's two sections stay and IPE200 is not added; IPE100 gets the
		// standard's dimension 100 and polygon, Mine keeps 55.
		TSectionDB.OverwriteUserDBWithStandardDB(TSectionDB.dj.Instance, user, standard);
		TDataBaseConnection db = new TDataBaseConnection(user);
		Assert.Equal(2, Count(db, "SELECT * FROM Sections"));
		Assert.Equal(1, Count(db, "SELECT * FROM Dimensions D JOIN Sections S ON D.SectionID = S.Id WHERE S.SectionName = 'IPE100' AND D.Value = 100"));
		Assert.Equal(1, Count(db, "SELECT * FROM Dimensions D JOIN Sections S ON D.SectionID = S.Id WHERE S.SectionName = 'Mine' AND D.Value = 55"));
		Assert.Equal(1, Count(db, "SELECT * FROM PolygonPoint P JOIN Polygon G ON P.PolygonID = G.Id JOIN Sections S ON G.SectionID = S.Id WHERE S.SectionName = 'IPE100'"));
		// Collects every row whose polygon or section no longer exists; none may be left.
		string orphans = "SELECT Id FROM PolygonPoint WHERE PolygonID NOT IN (SELECT Id FROM Polygon)";
		foreach (string table in new[] { "Dimensions", "SectionProperties", "Triangle", "Polygon" })
			orphans += " UNION ALL SELECT Id FROM " + table + " WHERE SectionID NOT IN (SELECT Id FROM Sections)";
		Assert.Equal(0, Count(db, orphans));
		db.Free();
	}

	[Fact]
	public void OverwriteLeavesTheUserLibraryWhenTheMergeFails()
	{
		// The standard already holds a table named TempTable, one of the helper names of the
		// merge, so the merge fails.
		string standard = Library("INSERT INTO Sections VALUES (1, 'IPE100', 'IPE', 3); CREATE TABLE TempTable (Id INTEGER)");
		string user = Library("INSERT INTO Sections VALUES (1, 'Mine', 'Own', 0)");
		// Silences the failure's message so the fact runs without a dialog.
		Borland.Vcl.Units.Dialogs.MessageHandler = s => { };
		TSectionDB.OverwriteUserDBWithStandardDB(TSectionDB.dj.Instance, user, standard);
		TDataBaseConnection db = new TDataBaseConnection(user);
		Assert.Equal(1, Count(db, "SELECT * FROM Sections WHERE SectionName = 'Mine'"));
		db.Free();
	}

	[Fact]
	public void UpdateFileNamesCompareByDateThenVersion()
	{
		// The two names differ only by the v2 suffix, which makes the first newer; equal names
		// give 0.
		Assert.Equal(1, Invoke("IsNewerUpdate", "xSLDBU20120315v2.sql", "xSLDBU20120315.sql"));
		Assert.Equal(-1, Invoke("IsNewerUpdate", "xSLDBU20110315.sql", "xSLDBU20120101.sql"));
		Assert.Equal(0, Invoke("IsNewerUpdate", "xSLDBU20120315.sql", "xSLDBU20120315.sql"));
	}

	static int Invoke(string name, params string[] args)
	{
		// Looks up the private static method by name; the first argument is
		// TSectionDB.dj.Instance, then the two file names, and the result is an int.
		return (int)typeof(TSectionDB).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
			.Invoke(null, new object[] { TSectionDB.dj.Instance, args[0], args[1] });
	}
}
