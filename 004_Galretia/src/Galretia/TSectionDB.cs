/*
 * Decides whether a section library update is newer than the one already applied, by parsing the
 * version text after "SLDBU" in each name. It also merges one section database into another
 * through a sequence of Jet SQL statements run on a TDataBaseConnection. IsNewerUpdate extracts
 * the two versions and passes them to IsNewerVersion, which compares them field by field through
 * CompareNumbers. CompleteUserDBWithStandardDB copies the missing sections and their child rows,
 * building each insert with CreateInsertQuery. OverwriteUserDBWithStandardDB runs that merge in
 * reverse on a temporary copy of the standard file, prunes the copy and copies it over the user
 * file. The remaining members forward to TObjectHelper.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using SysUtils = Borland.Vcl.Units.SysUtils;
using Registry = Borland.Vcl.Units.Registry;
using UpdateDB = GalreTia.Units.UpdateDB;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GalreTia
{
	[TUnitName("GalreTia.UpdateDB")]
	public partial class TSectionDB
	{
		/// <summary>
		/// Returns 0 when __n5c13c701d68c16d38d30a747 gives 0 for the two strings. Otherwise it
		/// returns the IsNewerVersion result for the text after "SLDBU", or -1 when either string
		/// lacks "SLDBU". A positive result means updatestring carries the higher version.
		/// </summary>
		[TMethod(4u)]
		internal static int IsNewerUpdate(dj Self, string updatestring, string deeldatabasestring)
		{
			int pos1; int pos2; int nadatabase;

			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(updatestring, deeldatabasestring) == 0)
			{
				nadatabase = 0;
			}
			else
			{
				nadatabase = -1;
				pos1 = SysUtils.AnsiPos("SLDBU", updatestring);
				pos2 = SysUtils.AnsiPos("SLDBU", deeldatabasestring);

				try
				{
					if ((pos1 != 0) && (pos2 != 0))
					{
						// AnsiPos is 1-based, so adding the marker length and subtracting 1 gives
						// the 0-based index just past "SLDBU". A marker at the very start gives 1
						// + 5 - 1 = 5.
						pos1 = (pos1 + "SLDBU".Length) - 1;
						pos2 = (pos2 + "SLDBU".Length) - 1;

						// TrimEnd with a char array strips any trailing run of '.', 's', 'q' and
						// 'l' characters, so "SLDBU12345678v2.sql" leaves "12345678v2".
						string parstring1 = updatestring.Substring(pos1).TrimEnd(".sql".ToCharArray());
						string parstring2 = deeldatabasestring.Substring(pos2).TrimEnd(".sql".ToCharArray());

						nadatabase = IsNewerVersion(Self, parstring1, parstring2);
					}
				}
				catch (Exception e)
				{
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = e;

					// The error is shown here and still rethrown, so the caller has to handle it
					// as well.
					Dialogs.ShowMessage("Error in finding new updates for section library");

					throw;
				}
			}

			return nadatabase;
		}

		/// <summary>
		/// Compares two version strings laid out as 4 digits, 2 digits and 2 digits, optionally
		/// followed by 'v' and a number at index 8, returning 1, -1 or 0. A string shorter than 8
		/// characters or with a non-numeric field throws, and the error is reported and rethrown.
		/// </summary>
		[TMethod(4u)]
		internal static int IsNewerVersion(dj Self, string a, string b)
		{
			int nummer1; int nummer2; int result;

			try
			{
				nummer1 = SysUtils.StrToInt(a.Substring(0, 4));
				nummer2 = SysUtils.StrToInt(b.Substring(0, 4));

				result = CompareNumbers(nummer1, nummer2);

				if (result == 0)
				{
					nummer1 = SysUtils.StrToInt(a.Substring(4, 2));
					nummer2 = SysUtils.StrToInt(b.Substring(4, 2));

					result = CompareNumbers(nummer1, nummer2);

					if (result == 0)
					{
						nummer1 = SysUtils.StrToInt(a.Substring(6, 2));
						nummer2 = SysUtils.StrToInt(b.Substring(6, 2));

						result = CompareNumbers(nummer1, nummer2);

						if (result == 0)
						{
							// This is only reached when the first eight digits match. If both
							// strings are exactly 8 characters long, the result stays 0.
							if (((a != null) && (a.Length > 8)) || ((b != null) && (b.Length > 8)))
							{
								// A tail that starts with 'v' on neither side is treated as a
								// format error.
								if ((a.IndexOf('v')) != 8 && (b.IndexOf('v')) != 8)
								{
									throw (new Exception("Error in updating section database: Wrong update formatting"));
								}

								// When only one side has a 'v' suffix, that side counts as newer:
								// "12345678v3" against "12345678" gives 1.
								if (((a.IndexOf('v')) == 8) ^ ((b.IndexOf('v')) == 8))
								{
									result = ((a.IndexOf('v')) == 8) ? 1 : -1;
								}
								else
								{
									// Both sides have a suffix, so the numbers after 'v' decide,
									// and they are compared as numbers: "v10" beats "v9".
									nummer1 = SysUtils.StrToInt(a.Substring(9));
									nummer2 = SysUtils.StrToInt(b.Substring(9));

									result = CompareNumbers(nummer1, nummer2);
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = e;

				Dialogs.ShowMessage("Error in updating section database: Wrong update formatting");

				throw;
			}

			return result;
		}

		/// <summary>
		/// Turns the order of two integers into 1 (first greater), -1 (second greater) or 0
		/// (equal).
		/// </summary>
		private static int CompareNumbers(int nummer1, int nummer2)
		{
			int result;

			if (nummer1 > nummer2)
				result = 1;
			else if (nummer2 > nummer1)
				result = -1;
			else
				result = 0;

			return result;
		}

		/// <summary>
		/// Builds an INSERT ... SELECT whose select list is FieldNames in order, one per line, with
		/// a comma after every name but the last. For fields A, B, C, table T and source N the
		/// lines are "INSERT INTO T SELECT ", "A, ", "B, ", "C FROM N". With one field, stop is -1
		/// and the loop is skipped. The caller owns the returned list.
		/// </summary>
		[TMethod(4u)]
		internal static TStringList CreateInsertQuery(dj Self, TStrings FieldNames, string MainTable, string TableToInsert)
		{
			int i; int stop; TStringList InsertQuery;

			InsertQuery = new TStringList();
			InsertQuery.Add("INSERT INTO " + MainTable + " SELECT ");
			i = 0; stop = FieldNames.Count - 2;
			if (i <= stop)
				do
				{
					InsertQuery.Add(FieldNames.get_Strings(i) + ", ");
					i++;
				} while (i != stop + 1);

			InsertQuery.Add(FieldNames.get_Strings(FieldNames.Count - 1) + " FROM " + TableToInsert);

			return InsertQuery;
		}

		/// <summary>
		/// Copies sections present in the standard database and missing from the user database,
		/// matched on SectionName and GroupName, together with their dimensions, properties,
		/// triangles, polygons and polygon points, and gives them new ids. Errors are shown and then
		/// rethrown, so the overwrite does not copy a half-merged library over the user's.
		/// </summary>
		[TMethod(4u)]
		public static void CompleteUserDBWithStandardDB(dj Self, TDataBaseConnection UserDatabase, string StandardDBPath, [DefaultParameterValue(true)] bool WithEvo)
		{
			try
			{
				TStringList SQLCommandList;

				TEvolutionForm EvoBox = new TEvolutionForm((Component)null);

				try
				{
					EvoBox.Initialisation();

					EvoBox.SetTitle("Section library");

					if (WithEvo)
						EvoBox.Show();

					EvoBox.SetComment("Updating library");
					// The child tables' foreign keys are dropped here and only re-created, with on
					// delete cascade, after every copy step has run.
					UserDatabase.RunChangeQuery("ALTER TABLE Polygon DROP CONSTRAINT [fk_Polygon_Sections]");
					UserDatabase.RunChangeQuery("ALTER TABLE Triangle DROP CONSTRAINT [fk_Triangle_Sections]");
					UserDatabase.RunChangeQuery("ALTER TABLE Dimensions DROP CONSTRAINT [fk_Dimensions_Sections]");
					UserDatabase.RunChangeQuery("ALTER TABLE SectionProperties DROP CONSTRAINT [fk_SectionProperties_Sections]");
					UserDatabase.RunChangeQuery("ALTER TABLE PolygonPoint DROP CONSTRAINT [fk_PolygonPoint_Polygon]");

					SQLCommandList = new TStringList();
					SQLCommandList.Clear();
					SQLCommandList.Add("SELECT A.* INTO TempTable");
					// The bracketed [;database=path] prefix is Jet syntax for reading a table from
					// another database file. The left join keeps the standard sections that have
					// no SectionName and GroupName match in the user database.
					SQLCommandList.Add("FROM [;database=" + StandardDBPath + "].Sections A LEFT JOIN Sections B");
					SQLCommandList.Add("ON A.SectionName = B.SectionName AND  A.GroupName = B.GroupName");
					SQLCommandList.Add("WHERE B.SectionName IS NULL");

					// With ParamCheck off, SQL run through this query is not scanned for ':'
					// parameter markers, such as the colon after a drive letter in StandardDBPath.
					UserDatabase.ADOQuery.ParamCheck = false;
					UserDatabase.RunChangeQuery(SQLCommandList);
					EvoBox.SetEvolution1(5);

					// NewSections loses its Id column, so the insert below takes fresh ids from
					// Sections. TempTable keeps the standard ids that the mapping needs.
					UserDatabase.RunChangeQuery("SELECT * INTO NewSections FROM TempTable");
					UserDatabase.RunChangeQuery("ALTER TABLE NewSections DROP Id");

					// Every copied section gets OrderPref 0 when the user table has that column.
					if ((UserDatabase.FieldExists("OrderPref", "Sections")))
						UserDatabase.RunChangeQuery("UPDATE NewSections SET OrderPref = 0");

					TStrings FieldNamesS = UserDatabase.GetCommonFieldNames("Sections", "NewSections");
					SQLCommandList = CreateInsertQuery(Self, FieldNamesS, "Sections", "NewSections");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("ALTER TABLE TempTable ALTER COLUMN Id float");
					SQLCommandList.Clear();
					// NewIndexes pairs each standard Id (OldID) with the Id that the same
					// SectionName and GroupName now have in Sections (NewID). Every child table
					// below is remapped through it.
					SQLCommandList.Add("SELECT TempTable.Id as OldID, Sections.Id as NewID INTO NewIndexes ");
					SQLCommandList.Add("FROM Sections, TempTable ");
					SQLCommandList.Add("WHERE Sections.SectionName = TempTable.SectionName AND  Sections.GroupName = TempTable.GroupName");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("DROP TABLE NewSections");
					UserDatabase.RunChangeQuery("DROP TABLE TempTable");
					EvoBox.SetEvolution1(15);

					SQLCommandList.Clear();
					// Each child table follows one pattern: copy the standard rows of the new
					// sections, drop their Id, rewrite SectionID from OldID to NewID, insert the
					// common columns, then drop the staging table.
					SQLCommandList.Add("SELECT A.* INTO NewDimensions");
					SQLCommandList.Add("FROM [;database=" + StandardDBPath + "].Dimensions A, NewIndexes");
					SQLCommandList.Add("WHERE A.SectionID = NewIndexes.OldID");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("ALTER TABLE NewDimensions DROP Id");
					UserDatabase.RunChangeQuery("UPDATE NewDimensions INNER JOIN NewIndexes ON NewDimensions.SectionID = NewIndexes.OldID SET NewDimensions.SectionID = NewIndexes.NewID");

					FieldNamesS = UserDatabase.GetCommonFieldNames("Dimensions", "NewDimensions");
					SQLCommandList = CreateInsertQuery(Self, FieldNamesS, "Dimensions", "NewDimensions");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("DROP TABLE NewDimensions");
					EvoBox.SetEvolution1(25);

					SQLCommandList.Clear();
					SQLCommandList.Add("SELECT A.* INTO NewProp");
					SQLCommandList.Add("FROM [;database=" + StandardDBPath + "].SectionProperties A, NewIndexes");
					SQLCommandList.Add("WHERE A.SectionID = NewIndexes.OldID");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("ALTER TABLE NewProp DROP Id");
					UserDatabase.RunChangeQuery("UPDATE NewProp INNER JOIN NewIndexes ON NewProp.SectionID = NewIndexes.OldID SET NewProp.SectionID = NewIndexes.NewID;");

					FieldNamesS = UserDatabase.GetCommonFieldNames("SectionProperties", "NewProp");
					SQLCommandList = CreateInsertQuery(Self, FieldNamesS, "SectionProperties", "NewProp");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("DROP TABLE NewProp");
					EvoBox.SetEvolution1(35);

					SQLCommandList.Clear();
					SQLCommandList.Add("SELECT A.* INTO NewTriangle");
					SQLCommandList.Add("FROM [;database=" + StandardDBPath + "].Triangle A, NewIndexes");
					SQLCommandList.Add("WHERE A.SectionID = NewIndexes.OldID");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("ALTER TABLE NewTriangle DROP Id");
					UserDatabase.RunChangeQuery("UPDATE NewTriangle INNER JOIN NewIndexes ON NewTriangle.SectionID = NewIndexes.OldID SET NewTriangle.SectionID = NewIndexes.NewID;");

					FieldNamesS = UserDatabase.GetCommonFieldNames("Triangle", "NewTriangle");
					SQLCommandList = CreateInsertQuery(Self, FieldNamesS, "Triangle", "NewTriangle");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("DROP TABLE NewTriangle");
					EvoBox.SetEvolution1(50);

					SQLCommandList.Clear();
					// Polygons need a second mapping because PolygonPoint refers to them.
					// TempTable keeps their standard Ids, while NewPolygon is the Id-less copy
					// that gets inserted.
					SQLCommandList.Add("SELECT A.* INTO TempTable");
					SQLCommandList.Add("FROM [;database=" + StandardDBPath + "].Polygon A, NewIndexes");
					SQLCommandList.Add("WHERE A.SectionID = NewIndexes.OldID");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("SELECT * INTO NewPolygon FROM TempTable");
					UserDatabase.RunChangeQuery("ALTER TABLE NewPolygon DROP Id");
					UserDatabase.RunChangeQuery("UPDATE NewPolygon INNER JOIN NewIndexes ON NewPolygon.SectionID = NewIndexes.OldID SET NewPolygon.SectionID = NewIndexes.NewID;");
					// LastID holds the highest Polygon Id before the insert, or 0 for an empty
					// table, so the rows added next can be told apart by Id > LastID.
					UserDatabase.RunChangeQuery("SELECT IIF(MAX(Id) IS NULL, 0, MAX(Id)) AS LastID INTO PolygonLast FROM Polygon");

					FieldNamesS = UserDatabase.GetCommonFieldNames("Polygon", "NewPolygon");
					SQLCommandList = CreateInsertQuery(Self, FieldNamesS, "Polygon", "NewPolygon");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("ALTER TABLE TempTable ALTER COLUMN Id float");

					SQLCommandList.Clear();
					SQLCommandList.Add("SELECT TempTable.Id as OldID, Polygon.Id as NewID INTO NewPolygonIDs ");
					SQLCommandList.Add("FROM Polygon, TempTable, NewIndexes, PolygonLast ");
					// NewPolygonIDs pairs each copied polygon (Id past LastID, section already
					// remapped) with its source: same section, same place among that section's polygons.
					SQLCommandList.Add("WHERE Polygon.Id > PolygonLast.LastID AND Polygon.SectionID = NewIndexes.NewID AND TempTable.SectionID = NewIndexes.OldID");
					// Example: LastID is 100, and a section's standard polygons are 7 and 9, with
					// copies 101 and 102. 7 has no lower source Id and 101 has no lower new Id
					// above 100, so 7 pairs with 101 and 9 with 102.
					SQLCommandList.Add("AND (SELECT COUNT(*) FROM TempTable T WHERE T.SectionID = TempTable.SectionID AND T.Id < TempTable.Id) = (SELECT COUNT(*) FROM Polygon P WHERE P.SectionID = Polygon.SectionID AND P.Id > PolygonLast.LastID AND P.Id < Polygon.Id)");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("DROP TABLE PolygonLast");

					UserDatabase.RunChangeQuery("DROP TABLE NewPolygon");
					UserDatabase.RunChangeQuery("DROP TABLE TempTable");
					EvoBox.SetEvolution1(70);

					SQLCommandList.Clear();
					SQLCommandList.Add("SELECT A.* INTO NewPolPoints");
					// Polygon points are copied through NewPolygonIDs rather than NewIndexes,
					// because they refer to polygons, not sections.
					SQLCommandList.Add("FROM [;database=" + StandardDBPath + "].PolygonPoint A, NewPolygonIDs");
					SQLCommandList.Add("WHERE A.PolygonID = NewPolygonIDs.OldID");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("ALTER TABLE NewPolPoints DROP Id");
					UserDatabase.RunChangeQuery("UPDATE NewPolPoints INNER JOIN NewPolygonIDs ON NewPolPoints.PolygonID = NewPolygonIDs.OldID SET NewPolPoints.PolygonID = NewPolygonIDs.NewID;");

					FieldNamesS = UserDatabase.GetCommonFieldNames("PolygonPoint", "NewPolPoints");
					SQLCommandList = CreateInsertQuery(Self, FieldNamesS, "PolygonPoint", "NewPolPoints");

					UserDatabase.RunChangeQuery(SQLCommandList);
					UserDatabase.RunChangeQuery("DROP TABLE NewPolPoints");
					UserDatabase.RunChangeQuery("DROP TABLE NewPolygonIDs");
					EvoBox.SetEvolution1(95);

					// Once the staging tables are gone, the constraints return with on delete
					// cascade, so a later delete from Sections also removes the matching rows in
					// these tables.
					UserDatabase.RunChangeQuery("DROP TABLE NewIndexes");
					UserDatabase.RunChangeQuery("ALTER TABLE Polygon ADD CONSTRAINT fk_Polygon_Sections foreign key (SectionId) references Sections(Id) on delete cascade");
					UserDatabase.RunChangeQuery("ALTER TABLE Triangle ADD CONSTRAINT fk_Triangle_Sections foreign key (SectionId) references Sections(Id) on delete cascade");
					UserDatabase.RunChangeQuery("ALTER TABLE Dimensions ADD CONSTRAINT fk_Dimensions_Sections foreign key (SectionId) references Sections(Id) on delete cascade");
					UserDatabase.RunChangeQuery("ALTER TABLE SectionProperties ADD CONSTRAINT fk_SectionProperties_Sections foreign key (SectionId) references Sections(Id) on delete cascade");
					UserDatabase.RunChangeQuery("ALTER TABLE PolygonPoint ADD CONSTRAINT fk_PolygonPoint_Polygon foreign key (PolygonId) references Polygon(Id) on delete cascade");
					EvoBox.SetEvolution1(100);
				}
				finally
				{
					// The progress form is hidden and freed even when a step throws.
					EvoBox.Hide();
					EvoBox.Free();
				}
			}
			catch (Exception E)
			{
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;

				Exception E1;

				E1 = E;

				// The exception is shown with its message and then rethrown to the caller.
				Dialogs.ShowMessage("Problem in TSectionDB.CompleteUserSectionDBWithStandardDB" + "\n\r" + E1.Message);

				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
				throw;
			}
		}

		/// <summary>
		/// Rebuilds the user database from the standard one while keeping the user's set of
		/// sections. The standard file is copied to a temporary file, the user's extra sections are
		/// merged into that copy, standard sections the user lacks are deleted, and the copy
		/// replaces the user file.
		/// </summary>
		[TMethod(4u)]
		public static void OverwriteUserDBWithStandardDB(dj Self, string UserDBPath, string StandardDBPath)
		{
			try
			{
				TEvolutionForm EvoBox = new TEvolutionForm((Component)null);

				try
				{
					EvoBox.Initialisation();
					EvoBox.SetTitle("Section library");
					EvoBox.Show();

					EvoBox.SetComment("Updating library");

					TStringList SQLCommandList;
					TDataSet idCursor;
					int n;
					string TheTempPath = Galretia.Units.GeneralTools.TheTempPath() + "TempDB.mdb";

					// Passing false to CopyFile lets it overwrite a temporary file that already
					// exists.
					Windows.CopyFile(StandardDBPath, TheTempPath, false);

					TDataBaseConnection TempData = new TDataBaseConnection(TheTempPath);

					try
					{
						// The direction is reversed here: the temporary copy of the standard file
						// is the target and the user file is the source. No second progress form
						// is shown.
						CompleteUserDBWithStandardDB(Self, TempData, UserDBPath, false);

						EvoBox.SetEvolution1(30);

						SQLCommandList = new TStringList();
						// After the merge, any section in the copy whose SectionName and GroupName
						// are missing from the user file is a standard section the user does not
						// have.
						SQLCommandList.Add("SELECT A.Id");
						SQLCommandList.Add("FROM Sections A LEFT JOIN [;database=" + UserDBPath + "].Sections B");
						SQLCommandList.Add("ON A.SectionName = B.SectionName AND  A.GroupName = B.GroupName");
						SQLCommandList.Add("WHERE B.SectionName IS NULL");

						idCursor = TempData.RunSearchQuery(SQLCommandList);

						if (idCursor.RecordCount > 0)
						{
							SQLCommandList.Clear();
							// Ids are added one per line, with a leading comma after the first,
							// for example "DELETE FROM Sections WHERE Id IN (", "12", ", 15", ")".
							// The cascade constraints remove their child rows too.
							SQLCommandList.Add("DELETE FROM Sections WHERE Id IN (");

							idCursor.First();

							for (n = 0; n < idCursor.RecordCount; n++)
							{
								if (n == 0)
									SQLCommandList.Add(SysUtils.IntToStr(idCursor.FindField("Id").AsInteger));
								else
									SQLCommandList.Add(", " + SysUtils.IntToStr(idCursor.FindField("Id").AsInteger));

								idCursor.Next();

								// Progress runs from 30 to 95. With 4 ids, the first step sets 30
								// + round(0.25 * 65) = 46 and the last sets 95.
								EvoBox.SetEvolution1(30 + (long)System.Math.Round((n + 1) / (double)idCursor.RecordCount * 65));
							}
							SQLCommandList.Add(")");

							TempData.RunChangeQuery(SQLCommandList);
						}

						// The connection is closed before the temporary file is copied over the
						// user database and deleted.
						TempData.CloseConnection();

						EvoBox.SetEvolution1(98);

						Windows.CopyFile(TheTempPath, UserDBPath, false);

						EvoBox.SetEvolution1(100);

						Windows.DeleteFile(TheTempPath);
					}
					finally
					{
						TempData.Free();
					}
				}
				finally
				{
					EvoBox.Hide();
					EvoBox.Free();
				}
			}
			catch (Exception E)
			{
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;

				Exception E1;

				E1 = E;
				// Unlike in CompleteUserDBWithStandardDB, the exception is not rethrown, so the
				// caller returns normally after the message.
				Dialogs.ShowMessage("Problem in TSectionDB.OverwriteUserSectionDBWithStandardDB" + "\n\r" + E1.Message);

				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
			}
		}

		/// <summary>
		/// Free, ClassType and the members below forward to TObjectHelper with this object or Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Forces UpdateDB's static constructor, and through it the static initializers of the
		/// units it lists, to run before TSectionDB is used.
		/// </summary>
		static TSectionDB()
		{
			RuntimeHelpers.RunClassConstructor(typeof(UpdateDB).TypeHandle);
		}

		[TMethod(4u)]
		public static string ClassName(dj Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(dj Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b ClassParent(dj Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(dj Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(dj Self, __na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(dj Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(dj Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
