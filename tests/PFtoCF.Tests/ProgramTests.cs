/*
 * Runs PFtoCF's Main on a profiles file and on the SQLite database beside the test assembly, then
 * checks the lines Main writes back into that same file. The constructor empties the three test
 * tables and reloads firetest.sql before each test, so no test sees another's data. Run writes the
 * input file, invokes Main by reflection and reads the file back. Line builds the input rows, and
 * the expected output is each row with a thickness and a test name appended.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Xunit;

namespace PFtoCF.Tests
{
    // PFtoCF through its Main, on the database shipped next to it holding the README's fire tests.
    public class ProgramTests
    {
        static readonly string Dir = AppContext.BaseDirectory;

        public ProgramTests()
        {
            // The deletes run before the script, so rows changed by the UPDATE and INSERT in
            // ALaterRNTestNamesItsOwnThickness are gone before the next test starts.
            Sql("DELETE FROM EnsayosCV; DELETE FROM EnsayosRN; DELETE FROM Temperaturas; " + File.ReadAllText(Path.Combine(Dir, "firetest.sql")));
        }

        static void Sql(string text)
        {
            using var cnn = new SqliteConnection("Data Source=" + Path.Combine(Dir, "test.al2db"));
            cnn.Open();
            var cmd = cnn.CreateCommand();
            cmd.CommandText = text;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// The row has 17 tab-separated columns: name and type, ten zeros, a 4, then the four given
        /// values.
        /// </summary>
        static string Line(string name, string type, string amV, string kshAmV, string tCrit, string rf) =>
            name + "\t" + type + "\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t4\t" + amV + "\t" + kshAmV + "\t" + tCrit + "\t" + rf;

        static string[] Run(params string[] lines)
        {
            string file = Path.Combine(Dir, "profiles.ef");
            File.WriteAllLines(file, lines);
            // Main is a non-public static method, so it is found with NonPublic | Static, and the
            // string array is wrapped as its single argument.
            Assembly.Load("PFtoCF").GetType("PFtoCF.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { file } });
            return File.ReadAllLines(file);
        }

        [Fact]
        public void EachProfileLineGetsItsThicknessAndTest()
        {
            string cv = Line("IPE 300", "4", "187", "140", "550", "60"), rn = Line("L 100x10", "6", "200", "200", "550", "60");
            // CV: at 1486 µm the steel ends at 549.5 ºC, within 1 ºC below 550 (worked out apart).
            // RN: (60 + 20) * 200 / (8 + 0.02 * 550) = 842 µm.
            Assert.Equal(new[] { "header", cv + "\t1486\tCoating A", rn + "\t842\tCoating B", "" }, Run("header", cv, rn));
        }

        [Fact]
        public void NoPaintNoTestAndShortLines()
        {
            string light = Line("HEB 1000", "4", "50", "40", "600", "15"), uncovered = Line("X", "5", "187", "140", "550", "60");
            // The short line and the header come back unchanged, and the expected output ends with
            // an empty line.
            Assert.Equal(new[] { "header", "short\tline", light + "\t0\tpaint unnecessary", uncovered + "\t-1\tNo data for this case", "" },
                Run("header", "short\tline", light, uncovered));
            // The log is read from the current directory, where the in-process Main writes it.
            Assert.Contains("Invalid number of columns", File.ReadAllText("PFtoCF.log"));
        }

        [Fact]
        public void ALaterRNTestNamesItsOwnThickness()
        {
            // Coating B passes but at 842 µm exceeds its 500 µm maximum; Coating C gives the 842 µm.
            Sql("UPDATE EnsayosRN SET RangoEspesorMax = 500; INSERT INTO EnsayosRN (Ensayo, Nombre, RangoEspesorMin, RangoEspesorMax, TempCritMax, FFormaMin, FFormaMax, pL, k, a0, a2, a5) " +
                "VALUES ('Ensayo 2', 'Coating C', 200, 3000, 750, 50, 400, 1, 1, -20, 8, 0.02)");
            string rn = Line("L 100x10", "6", "200", "200", "550", "60");
            Assert.Equal(new[] { "header", rn + "\t842\tCoating C", "" }, Run("header", rn));
        }

        [Fact]
        public void ALineWithANonNumberIsKeptAndTheRestWorkedOut()
        {
            string bad = Line("IPE 300", "4", "x", "140", "550", "60"), rn = Line("L 100x10", "6", "200", "200", "550", "60");
            // The row holding "x" is kept as it was, with nothing appended, and the next row is
            // still worked out.
            Assert.Equal(new[] { "header", bad, rn + "\t842\tCoating B", "" }, Run("header", bad, rn));
        }

        [Fact]
        public void WrongNumberOfArgumentsOnlyLogs()
        {
            string work = Directory.CreateTempSubdirectory().FullName;
            // Runs in an empty temp directory, so the only file left afterwards shows that the run
            // wrote nothing but its log.
            var run = Process.Start(new ProcessStartInfo("dotnet", new[] { Path.Combine(Dir, "PFtoCF.dll"), "a", "b" }) { WorkingDirectory = work });
            run.WaitForExit();
            Assert.Equal(0, run.ExitCode);
            Assert.Equal(new[] { Path.Combine(work, "PFtoCF.log") }, Directory.GetFiles(work));
            Assert.Contains("\tInvalid number of arguments", File.ReadAllText(Path.Combine(work, "PFtoCF.log")));
        }
    }
}
