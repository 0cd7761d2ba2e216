/*
 * Appends a coating thickness to each row of a tab-separated data file, given as the only
 * command-line argument, and then writes the file back in place. For each 17-column row it first
 * simulates unprotected steel heating under the ISO 834 fire curve. Only when that steel ends
 * above the row's critical temperature does it ask two methods for a thickness. The CV method
 * bisects over thickness and re-runs a protected-steel heating simulation, using conductivity
 * tables from the EnsayosCV and Temperaturas tables; the RN method evaluates closed-form
 * regressions with coefficients from EnsayosRN. The smaller result is appended with the name of
 * its test. Shared state lives in static fields that each row overwrites in a fixed order:
 * CalculoEspesorEQ resets the per-row flags, then the CV pass runs, then the RN pass, so rows must
 * be processed one at a time.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace PFtoCF
{
    /// <summary>
    /// Never instantiated for its work: every method and every piece of state is static, and
    /// results pass between methods through these fields rather than through return values.
    /// </summary>
    class Program
    {

        public Program() { }

        /// <summary>
        /// Database file test.al2db in the executable's folder; the trailing semicolon belongs to
        /// the string and closes the Data source clause when it is spliced into sConnEQ below.
        /// </summary>
        static String pathBBDD = AppDomain.CurrentDomain.BaseDirectory + @"\test.al2db;";
        /// <summary>
        /// OLE DB connection string for the ACE 12.0 provider with a database password; each query
        /// method assigns it to cnn right before filling a DataSet.
        /// </summary>
        static String sConnEQ = @"Provider=Microsoft.ACE.OLEDB.12.0;Data source=" + pathBBDD + "Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
        /// <summary>
        /// Single connection shared by every query. OleDbDataAdapter.Fill opens a closed connection
        /// and closes it again afterwards, which is what keeps ConnectionString assignable before
        /// each later query.
        /// </summary>
        static OleDbConnection cnn = new OleDbConnection();

        // Contadores de pasos por los ensayos.
        static bool pasoCVE1 = false, pasoCVE2 = false, pasoCVE3 = false, pasoCVE4 = false, pasoCVE5 = false, pasoRNE1 = false, pasoRNE2 = false, pasoRNE3 = false, pasoRNE4 = false, pasoRNE5 = false, pasoRNE6 = false, pasoRNE7 = false, pasoRNE8 = false;

        // Matrices para almacenar los datos de cada uno de los ensayos.
        static Double[,] mEnsayos = new Double[5, 2];
        /// <summary>
        /// Conductivity tables for CV tests 1 to 5: column 0 holds a temperature and column 1 a
        /// Lambda value, at the test's minimum (Min) or maximum (Max) thickness, in the order
        /// Temperaturas returns them. The 21-row size is a hard limit; a 22nd matching row throws
        /// IndexOutOfRangeException. mEnsayos above holds the minimum and maximum thickness of test
        /// n in row n−1.
        /// </summary>
        static Double[,] mEns1Min = new Double[21, 2], mEns1Max = new Double[21, 2];
        static Double[,] mEns2Min = new Double[21, 2], mEns2Max = new Double[21, 2];
        static Double[,] mEns3Min = new Double[21, 2], mEns3Max = new Double[21, 2];
        static Double[,] mEns4Min = new Double[21, 2], mEns4Max = new Double[21, 2];
        static Double[,] mEns5Min = new Double[21, 2], mEns5Max = new Double[21, 2];
        /// <summary>
        /// Lambda table for the thickness the bisection is trying now. InterpolarValoresEQ builds
        /// it and CalculoEspesorPinturaCV reads it, treating row i as the value at 25 + 50·i °C, so
        /// rows 0 to 20 cover 25 to 1025 °C.
        /// </summary>
        static Double[,] mInterpol = new Double[21, 2];

        /// <summary>
        /// Filled by CalculoEnsayosEspesorCV at indexes 1 to 5, one per test; index 0 is not
        /// written, and mTempCritMax is set only for test 1.
        /// </summary>
        static Double[] mEspesorMin = new Double[6], mEspesorMax = new Double[6], mRangoEspMin = new Double[6], mRangoEspMax = new Double[6], mTempCritMax = new Double[6];

        // Variables.
        static Double AmV, TempCritica;
        /// <summary>
        /// Fire duration in minutes, from column 16. Both heating loops multiply it by 60 to step
        /// in seconds, while calcularRNEsp takes it directly in minutes.
        /// </summary>
        static int Tiempo;
        /// <summary>
        /// Column 0 of the current row; it tags the log lines and is passed to perfilenEnsayo,
        /// which switches on typeProfile instead.
        /// </summary>
        static String profile;

        // Varibles para el Método de Variación Cte. del Espesor.
        static Double dResCVE1, dResCVE2, dResCVE3, dResCVE4, dResCVE5;
        /// <summary>
        /// RN result per test: a thickness in microns, −1 when the computed value exceeded the
        /// test's range, or 0 when the test did not pass its checks for this row.
        /// </summary>
        static Double dResRNE1, dResRNE2, dResRNE3, dResRNE4, dResRNE5, dResRNE6, dResRNE7, dResRNE8;
        /// <summary>
        /// Free-text observation per RN test, such as a clamp to the minimum or an omission by the
        /// user.
        /// </summary>
        static String sResRNE1, sResRNE2, sResRNE3, sResRNE4, sResRNE5, sResRNE6, sResRNE7, sResRNE8;
        /// <summary>
        /// Test names from the Nombre column. InterpolarValoresEQ sets 1 to 5 for the CV pass and
        /// ComprobarEnsayoEspesorRN sets 1 to 8 for the RN pass, which nulls them first. The CV
        /// pass copies its winning name into sResAuxCV before that, so the order of the two passes
        /// matters.
        /// </summary>
        static String sNameEnsayo1, sNameEnsayo2, sNameEnsayo3, sNameEnsayo4, sNameEnsayo5, sNameEnsayo6, sNameEnsayo7, sNameEnsayo8;

        // Variables para el Método de Regresión Numérica los cálculos.
        static Double ResAuxCV, ResAuxRN;
        /// <summary>
        /// Name of the test that produced ResAuxCV or ResAuxRN; CalculoEspesorEQ writes it as the
        /// second result column.
        /// </summary>
        static String sResAuxCV, sResAuxRN;

        /// <summary>
        /// Ensayo column of the EnsayosCV or EnsayosRN row being processed; InterpolarValoresEQ
        /// declares a local of the same name that hides this one.
        /// </summary>
        static String nEnsayo, nameEnsayo;

        // Datos de la BD para el calculo numérico RN.
        static Double RangoEspesorMin, RangoEspesorMax, FFormaMin, FFormaMax, TempCritMax;
        /// <summary>
        /// One flag per profile family, copied from the current test row by loadRecordCV or
        /// loadRecordRN; perfilenEnsayo maps the input row's type code onto them.
        /// </summary>
        static Boolean pI_Tipo1, pI_Tipo2, pI_Tipo3, pII_Tipo1, pII_Tipo2, pII_Tipo3, pU_Simple, pUU_Open, pUU_Closed, pT, pL, pCuadrado, pRectangular, pTLF_chs, pTLF_shs, pTLC_chs, pTLC_shs;
        /// <summary>
        /// Regression coefficients of the current EnsayosRN row; calcularRNEsp scales a0 to a7 by k
        /// before solving for thickness.
        /// </summary>
        static Double k, a0, a1, a2, a3, a4, a5, a6, a7;
        /// <summary>
        /// Type code from column 1 of the input row, as text ("1" to "13"); perfilenEnsayo switches
        /// on it.
        /// </summary>
        static String typeProfile;
        /// <summary>
        /// ePerfil, ffValido and tempCritValido hold the outcome of the three checks on the latest
        /// test row; OmitirEnsayo holds that row's column of the same name.
        /// </summary>
        static Boolean ePerfil, ffValido, tempCritValido, OmitirEnsayo;
        /// <summary>
        /// CVEnVal is cleared at the start of each bisection step and set by InterpolarValoresEQ
        /// when test n validates, so after the CV pass it reflects the last call. checkTestN is set
        /// to true for each input row and is cleared when test n is rejected; from then on the test
        /// is skipped for the rest of that row.
        /// </summary>
        static Boolean CVE1Val, CVE2Val, CVE3Val, CVE4Val, CVE5Val, checkTest1, checkTest2, checkTest3, checkTest4, checkTest5;

        /// <summary>
        /// Log shared by all methods, opened in Main; readFile and writeFile close it on an
        /// IOException.
        /// </summary>
        static StreamWriter log;

        /// <summary>
        /// Section factor the calculations actually use, set by ffenEnsayo: AmV itself, or
        /// FFormaMin when AmV is below the test's range.
        /// </summary>
        static Double AmVCalculo;

        /// <summary>
        /// Takes exactly one argument, the path of the data file. Any other count is logged and the
        /// process exits with code 0 without touching a file.
        /// </summary>
        static void Main(string[] args)

        {
            // Path relative to the current working directory, not the executable's folder; the
            // StreamWriter overwrites any earlier log on each run.
            log = new StreamWriter("PFtoCF.log");

            if (args.Length == 1)
            {
                String lines;
                String _pathFile = args[0];
                // If reading fails, lines is null and the input file is left as it is.
                lines = readFile(_pathFile);
                if (lines != null)
                {
                    // The whole output is built in memory before this point, so a failure while
                    // processing rows leaves the original file unchanged.
                    writeFile(lines, _pathFile);
                }
            }
            else
            {
                log.WriteLine(DateTime.Now + "\tInvalid number of arguments");
                log.Close();
                Environment.Exit(0);
            }

            // Flushes the log. A Close that already ran in readFile or writeFile on an IOException
            // makes this second one a no-op.
            log.Close();
        }

        /// <summary>
        ///     Lee el fichero .ef y devuelve su contenido.
        /// </summary>
        /// <param name="_pathFile">Fichero a leer.</param>
        /// <returns>Contenido del fichero leído.</returns>
        private static String readFile(String _pathFile)
        {
            // lines accumulates the complete output text: the header line first, then each data
            // line followed by its result columns.
            String lines = null, line;
            String[] split = null;
            try
            {
                // A missing file raises FileNotFoundException, which derives from IOException, so
                // the catch below returns null and Main leaves everything as it is.
                StreamReader file = new StreamReader(_pathFile);

                // Read the head of the file (fist line) for leave the format in the output file.
                lines = file.ReadLine() + "\r\n";

                // Read the file for extract params for the calculation.
                while ((line = file.ReadLine()) != null)
                {
                    // The original line is kept verbatim, and the result columns are added after
                    // it.
                    lines = lines + line;
                    split = line.Split('\t');
                    // Only rows with exactly 17 tab-separated columns are computed. A row that has
                    // already been processed carries 19 columns, so running the tool again logs
                    // such rows as invalid and copies them unchanged.
                    if (split.Length == 17)
                    {
                        try
                        {
                            // Adds two columns: the thickness (0 when no coating is needed, −1
                            // when there is no data) and the test name or a note. A result of 350
                            // from a named test gives the line, a tab, 350, a tab and that name.
                            lines = lines + "\t" + CalculoEspesorEQ(split) + "\r\n";
                        }
                        catch (FormatException e)
                        {
                            // Only FormatException is handled here, as raised when columns 13 to
                            // 16 are not numbers in invariant culture. The line then ends with no
                            // result columns, and processing continues with the next row.
                            log.WriteLine(DateTime.Now + "\t" + e.Message);
                            lines = lines + "\r\n";
                        }
                    }
                    else
                    {
                        log.WriteLine(DateTime.Now + "\tInvalid format of line. Invalid number of columns.");
                        lines = lines + "\r\n";
                    }
                    split = null;
                }

                file.Close();

            }
            catch (IOException e)
            {
                // Null tells Main not to rewrite the input file; the log is closed here as well.
                lines = null;
                log.WriteLine(DateTime.Now + "\t" + e.Message);
                log.Close();
            }

            return lines;
        }

        /// <summary>
        ///     Escribe en el fichero .ef (ya leido) el resultado del proceso.
        /// </summary>
        /// <param name="_textOutput">Texto a escribir</param>
        /// <param name="_pathFile">Path del fichero a modificar. El texto será escrito en el mismo fichero.</param>
        private static void writeFile(String _textOutput, String _pathFile)
        {

            try
            {
                // Opening a StreamWriter on a path truncates the file, so the input is replaced by
                // the computed text.
                StreamWriter file = new StreamWriter(_pathFile);

                // WriteLine adds one more line break after text that already ends with one, so the
                // file gains a trailing empty line.
                file.WriteLine(_textOutput);

                file.Close();
            }
            catch (IOException e)
            {
                log.WriteLine(DateTime.Now + "\t" + e.Message);
                log.Close();
            }

        }

        /// <summary>
        /// Cargar el registro completo de un ensayo en las variables globales correspondientes, valores de RN.
        /// </summary>
        /// <param name="_record"></param>
        private static void loadRecordRN(DataRow _record)
        {
            // Copies one EnsayosRN row into the shared fields that perfilenEnsayo, ffenEnsayo,
            // tempCritenEnsayo and calcularRNEsp read. A DBNull in a numeric or boolean column
            // makes Convert throw InvalidCastException; the catch in CalculoEnsayosEspesorRN turns
            // that into no RN result.
            nameEnsayo = Convert.ToString(_record["Nombre"]);
            OmitirEnsayo = Convert.ToBoolean(_record["OmitirEnsayo"]);
            RangoEspesorMin = Convert.ToDouble(_record["RangoEspesorMin"]);
            RangoEspesorMax = Convert.ToDouble(_record["RangoEspesorMax"]);
            FFormaMin = Convert.ToDouble(_record["FFormaMin"]);
            FFormaMax = Convert.ToDouble(_record["FFormaMax"]);
            TempCritMax = Convert.ToDouble(_record["TempCritMax"]);
            pI_Tipo1 = Convert.ToBoolean(_record["pI_Tipo1"]);
            pI_Tipo2 = Convert.ToBoolean(_record["pI_Tipo2"]);
            pI_Tipo3 = Convert.ToBoolean(_record["pI_Tipo3"]);
            pII_Tipo1 = Convert.ToBoolean(_record["pII_Tipo1"]);
            pII_Tipo2 = Convert.ToBoolean(_record["pII_Tipo2"]);
            pII_Tipo3 = Convert.ToBoolean(_record["pII_Tipo3"]);
            pU_Simple = Convert.ToBoolean(_record["pU_Simple"]);
            pUU_Open = Convert.ToBoolean(_record["pUU_Open"]);
            pUU_Closed = Convert.ToBoolean(_record["pUU_Closed"]);
            pT = Convert.ToBoolean(_record["pT"]);
            pL = Convert.ToBoolean(_record["pL"]);
            pCuadrado = Convert.ToBoolean(_record["pCuadrado"]);
            pRectangular = Convert.ToBoolean(_record["pRectangular"]);
            pTLF_chs = Convert.ToBoolean(_record["pTLF_chs"]);
            pTLF_shs = Convert.ToBoolean(_record["pTLF_shs"]);
            pTLC_chs = Convert.ToBoolean(_record["pTLC_chs"]);
            pTLC_shs = Convert.ToBoolean(_record["pTLC_shs"]);
            a0 = Convert.ToDouble(_record["a0"]);
            a1 = Convert.ToDouble(_record["a1"]);
            a2 = Convert.ToDouble(_record["a2"]);
            a3 = Convert.ToDouble(_record["a3"]);
            a4 = Convert.ToDouble(_record["a4"]);
            a5 = Convert.ToDouble(_record["a5"]);
            a6 = Convert.ToDouble(_record["a6"]);
            a7 = Convert.ToDouble(_record["a7"]);
            k = Convert.ToDouble(_record["k"]);
        }

        private static void loadRecordCV(DataRow _record)
        {
            // Same copy as loadRecordRN for an EnsayosCV row, without the regression coefficients.
            // It feeds the validation checks in InterpolarValoresEQ; the bisection takes its range
            // from CalculoEnsayosEspesorCV's own reads.
            nameEnsayo = Convert.ToString(_record["Nombre"]);
            OmitirEnsayo = Convert.ToBoolean(_record["OmitirEnsayo"]);
            RangoEspesorMin = Convert.ToDouble(_record["RangoEspesorMin"]);
            RangoEspesorMax = Convert.ToDouble(_record["RangoEspesorMax"]);
            FFormaMin = Convert.ToDouble(_record["FFormaMin"]);
            FFormaMax = Convert.ToDouble(_record["FFormaMax"]);
            TempCritMax = Convert.ToDouble(_record["TempCritMax"]);
            pI_Tipo1 = Convert.ToBoolean(_record["pI_Tipo1"]);
            pI_Tipo2 = Convert.ToBoolean(_record["pI_Tipo2"]);
            pI_Tipo3 = Convert.ToBoolean(_record["pI_Tipo3"]);
            pII_Tipo1 = Convert.ToBoolean(_record["pII_Tipo1"]);
            pII_Tipo2 = Convert.ToBoolean(_record["pII_Tipo2"]);
            pII_Tipo3 = Convert.ToBoolean(_record["pII_Tipo3"]);
            pU_Simple = Convert.ToBoolean(_record["pU_Simple"]);
            pUU_Open = Convert.ToBoolean(_record["pUU_Open"]);
            pUU_Closed = Convert.ToBoolean(_record["pUU_Closed"]);
            pT = Convert.ToBoolean(_record["pT"]);
            pL = Convert.ToBoolean(_record["pL"]);
            pCuadrado = Convert.ToBoolean(_record["pCuadrado"]);
            pRectangular = Convert.ToBoolean(_record["pRectangular"]);
            pTLF_chs = Convert.ToBoolean(_record["pTLF_chs"]);
            pTLF_shs = Convert.ToBoolean(_record["pTLF_shs"]);
            pTLC_chs = Convert.ToBoolean(_record["pTLC_chs"]);
            pTLC_shs = Convert.ToBoolean(_record["pTLC_shs"]);
        }

        /// <summary>
        /// Solves the regression time = k·(a0 + a1·d + a2·d/A + a3·T + a4·T·d + a5·T·d/A + a6·T/A +
        /// a7/A) for thickness d. Here time is _tiempo in minutes, T is _tsc (the critical
        /// temperature) and A is _AmV (the section factor used).
        /// </summary>
        private static Double calcularRNEsp(String _numberEnsayo, Double _a0, Double _a1, Double _a2, Double _a3, Double _a4, Double _a5, Double _a6, Double _a7, Double _k, Double _tiempo, Double _tsc, Double _AmV)
        {
            Double aux0, aux1, aux2, aux3, aux4, aux5, aux6, aux7;
            Double esp;

            // Multiplying every coefficient by k is the same as multiplying the whole model by k.
            aux0 = _a0 * _k;
            aux1 = _a1 * _k;
            aux2 = _a2 * _k;
            aux3 = _a3 * _k;
            aux4 = _a4 * _k;
            aux5 = _a5 * _k;
            aux6 = _a6 * _k;
            aux7 = _a7 * _k;

            // The terms without d form the numerator and the terms with d form the divisor. Worked
            // case with k = 1, a0 = 10, a1 = 2 and all others 0: a time of 60 gives (60 − 10) / 2
            // = 25. An A of 0 or a zero divisor gives infinity or NaN rather than an exception,
            // since the arithmetic is in doubles.
            esp = (_tiempo - aux0 - aux3 * _tsc - aux6 * (_tsc / _AmV) - aux7 * (1 / _AmV)) / (aux1 + aux2 / _AmV + aux4 * _tsc + aux5 * (_tsc / _AmV));

            // The lowercase key matches what CalculoEnsayosEspesorRN passes in. For test 3 the
            // thickness is shifted down by 80 and floored at 0, so 150 becomes 70 and 60 becomes
            // 0.
            if (_numberEnsayo == "ensayo 3")
            {
                if (esp - 80 > 0)
                {
                    esp = esp - 80;
                }
                else
                {
                    esp = 0;
                }
            }

            return esp;

        }

        /// <summary>
        /// Sets ePerfil from the input row's type code and the profile flags of the test row last
        /// loaded; both parameters are ignored. Codes 5, 7 and 10 never match, and a code not
        /// listed, such as "9", leaves ePerfil as it was.
        /// </summary>
        private static void perfilenEnsayo(String _nEnsayo, String _profile)
        {
            switch (typeProfile)
            {

                case "1":

                    if (pCuadrado || pRectangular)
                    {
                        ePerfil = true;
                    }
                    else
                    {
                        ePerfil = false;
                    }

                    break;

                // Codes 2 and 3 are both accepted through the same T flag.
                case "2":
                case "3":

                    if (pT)
                    {
                        ePerfil = true;
                    }
                    else
                    {
                        ePerfil = false;
                    }

                    break;

                case "4":

                    if (pI_Tipo1)
                    {
                        ePerfil = true;
                    }
                    else
                    {
                        ePerfil = false;
                    }

                    break;

                case "5":

                    ePerfil = false;

                    break;

                case "6":

                    if (pL)
                    {
                        ePerfil = true;
                    }

                    else
                    {
                        ePerfil = false;
                    }


                    break;

                case "7":

                    ePerfil = false;

                    break;

                case "8":

                    if (pU_Simple)
                    {
                        ePerfil = true;
                    }
                    else
                    {
                        ePerfil = false;
                    }

                    break;

                case "10":

                    ePerfil = false;

                    break;

                case "11":

                    // Code 11 accepts either chs flag and code 13 either shs flag.
                    if (pTLC_chs || pTLF_chs)
                    {
                        ePerfil = true;
                    }
                    else
                    {
                        ePerfil = false;
                    }

                    break;

                case "13":

                    if (pTLC_shs || pTLF_shs)
                    {
                        ePerfil = true;
                    }
                    else
                    {
                        ePerfil = false;
                    }

                    break;

            }
        }

        private static void ffenEnsayo(String _nEnsayo, Double ffUser)
        {
            // Inside [FFormaMin, FFormaMax] the section factor is used as given. Below the minimum
            // it still counts as valid but is raised to FFormaMin; above the maximum it is
            // rejected. For a range of 50 to 300: 120 gives 120, 30 is valid and uses 50, 350 is
            // invalid.
            if (ffUser >= FFormaMin & ffUser <= FFormaMax)
            {
                ffValido = true;
                AmVCalculo = ffUser;
            }
            else if (ffUser < FFormaMin)
            {
                ffValido = true;
                AmVCalculo = FFormaMin;
            }
            else
            {
                // AmVCalculo is still updated on rejection, but callers only go on to compute when
                // ffValido is true.
                ffValido = false;
                AmVCalculo = ffUser;
            }
        }

        private static void tempCritenEnsayo(String _nEnsayo, Double tempCritProfile)
        {
            // Equality passes: a critical temperature equal to TempCritMax is accepted.
            if (tempCritProfile <= TempCritMax)
            {
                tempCritValido = true;
            }
            else
            {
                tempCritValido = false;
            }
        }

        /// <summary>
        /// Formats seconds as hh:mm:ss with at least two digits per field; for example, 3725 s
        /// gives 01:02:05. Convert.ToInt32 rounds halves to even, so 59.5 becomes 60 and gives
        /// 00:01:00. Hours from 100 up print with three digits.
        /// </summary>
        public static string ConvertToTime(Double timeSeconds)
        {
            int sec = Convert.ToInt32(timeSeconds);
            int hours = sec / 3600;
            sec = sec % 3600;
            int min = sec / 60;
            sec = sec % 60;
            String strSec = sec.ToString();
            String strMin = min.ToString();
            String strHours = hours.ToString();

            // Pads single digits only; values from 10 up are left as they are.
            if (hours < 10) { strHours = strHours.Insert(0, "0"); }
            if (min < 10) { strMin = strMin.Insert(0, "0"); }
            if (sec < 10) { strSec = strSec.Insert(0, "0"); }

            return (strHours + ":" + strMin + ":" + strSec);
        }

        /// <summary>
        /// Steps the heating of unprotected steel under the ISO 834 curve in 5-second steps up to
        /// the row's duration, and returns the final steel temperature in °C. The heat flux is a
        /// linear term 25·(Tg − Ts) plus radiation with the Stefan–Boltzmann constant and factor
        /// beta = 0.7. It is multiplied by the column 14 factor and the step, then divided by 7850
        /// times the temperature-dependent specific heat.
        /// </summary>
        private static Double CalculoSinProteccion(String[] split)
        {

            // Declaración de Variables y Constantes.
            Double e, beta;
            Double p = 7850d;
            beta = 0.7;
            e = 25d;
            Double y, Kshadow, x, halfy;
            Double t_x = 5;
            // Column 14 (logged as Ksh[Amv/V]) multiplies the flux directly. With invariant
            // culture the decimal separator must be a point.
            Kshadow = Convert.ToDouble(split[14], CultureInfo.InvariantCulture);
            Double Tg, Tebs, Tchoza, Tg1, qrad, qtot, dTsdt;

            // Column 16 in minutes. Convert.ToInt16 accepts only whole numbers up to 32767; "90.5"
            // throws FormatException.
            int inc_Time = Convert.ToInt16(split[16], CultureInfo.InvariantCulture);

            Tebs = 0;
            dTsdt = 0;
            Tg = 0;
            Tchoza = 20;
            Tg1 = 0;
            qtot = 0;
            halfy = 0;

            // Total seconds, converted to Int16 again. From 547 minutes upward (547·60 = 32820 s)
            // the conversion throws OverflowException.
            y = Convert.ToInt16(inc_Time * 60);

            // Ejecución:

            for (x = 0; x <= y; x += t_x)
            {

                // Worked value: at x = 60 s, halfy is 1 minute, so Tg = 20 + 345·log10(9) ≈ 349
                // °C; at x = 0 the log term is 0 and Tg is 20 °C.
                halfy = x / 60;

                /*
                * Aplicación de la función logaritmica introduciendo
                * como elemento el tiempo como minutos y no como segundos, por ello el x/60.
                */

                Tg = 20 + 345 * Math.Log10((8 * halfy + 1));

                // At t = 0 the steel starts at the gas temperature of 20 °C, and the specific heat
                // is taken at 20 °C. The constant 440.46 is 425 + 0.773·20, so the result is
                // 440.46 − 0.676 + 0.018 ≈ 439.8.
                if (x == 0)
                {
                    Tebs = 440.46 - 0.00169 * Math.Pow(20, 2) + 2.22E-06 * Math.Pow(20, 3);

                    Tchoza = Tg;
                }
                else
                {
                    // Applies the increment computed in the previous step before the specific heat
                    // is re-evaluated; the increment from the final pass is therefore not added to
                    // the returned temperature.
                    Tchoza = Tchoza + dTsdt;
                    // Specific heat in four bands: a cubic below 600 °C, a rising branch up to 735
                    // °C (at 700 °C: 666 + 13002/38 ≈ 1008), a falling branch up to 900 °C, then a
                    // constant 650.
                    if (Tchoza < 600)
                    {
                        Tebs = 425 + .773 * Tchoza - .00169 * Math.Pow(Tchoza, 2) + 2.22E-06 * Math.Pow(Tchoza, 3);
                    }
                    else if (Tchoza >= 600 & Tchoza < 735)
                    {
                        Tebs = 666 + 13002 / (738 - Tchoza);
                    }
                    else if (Tchoza >= 735 & Tchoza < 900)
                    {
                        Tebs = 545 + 17820 / (Tchoza - 731);
                    }
                    else
                    {
                        Tebs = 650;
                    }
                }

                // Calculo del valor de Tg1.

                Tg1 = e * (Tg - Tchoza);

                // Calculo de la componente de radiación.

                qrad = 5.67 * Math.Pow(10, -8) * 1 * beta * (Math.Pow(Tg + 273, 4) - Math.Pow(Tchoza + 273, 4));

                // Net flux into the steel: the linear term plus radiation. Both shrink as the
                // steel temperature approaches the gas temperature, so heating slows over time.
                qtot = Tg1 + qrad;

                // Incremento de temperatura del acero.

                dTsdt = 1 / (p * Tebs) * Kshadow * qtot * t_x;
            }

            // Final steel temperature; CalculoEspesorEQ compares it with the critical temperature
            // to decide whether a coating is needed at all.
            return (Tchoza);

        }

        /// <summary>
        /// Computes the result columns for one 17-column row. It uses column 0 (profile), 1 (type
        /// code), 13 (section factor), 14 (Kshadow factor), 15 (critical temperature) and 16
        /// (minutes). It returns the thickness and test name from the smaller of the two methods,
        /// "-1" with a note when neither has data, or "0" with "paint unnecessary" when the
        /// unprotected steel does not exceed the critical temperature.
        /// </summary>
        private static String CalculoEspesorEQ(String[] split)
        {
            profile = Convert.ToString(split[0]);
            typeProfile = Convert.ToString(split[1]);
            AmV = Convert.ToDouble(split[13], CultureInfo.InvariantCulture);
            TempCritica = Convert.ToDouble(split[15], CultureInfo.InvariantCulture);
            // Parsed as Int16, so a duration with decimals throws FormatException, which readFile
            // catches for this row.
            Tiempo = Convert.ToInt16(split[16], CultureInfo.InvariantCulture);

            // Variables
            Double T_GAS_2;

            log.WriteLine("\n");
            // The column values are concatenated into the format string itself, and {0} is filled
            // with the profile.
            log.WriteLine(DateTime.Now + " {0}-Profile type: " + split[1] + " B: " + split[2] + " H: " + split[3] + " Tw: " + split[4] + " Tf: " + split[5] + " R: " + split[6] + " Exp.Faces: " + split[12], profile);
            log.WriteLine(DateTime.Now + " {0}-Am/V: " + split[13] + " Ksh[Amv/V]: " + split[14], profile);
            log.WriteLine(DateTime.Now + " {0}-Crit. Temp.: " + split[15] + " RF: " + split[16], profile);

            // Runs before any database access; rows that need no coating never open the database.
            T_GAS_2 = CalculoSinProteccion(split);
            log.WriteLine(DateTime.Now + " {0}-Temperature unprotected: {1} ºC", profile, T_GAS_2.ToString("###0.00"));

            // Re-enables all five CV tests for this row. InterpolarValoresEQ clears a flag when
            // its test is rejected, and that exclusion must not carry over to the next row.
            checkTest1 = true;
            checkTest2 = true;
            checkTest3 = true;
            checkTest4 = true;
            checkTest5 = true;

            // Strictly greater: steel that ends exactly at the critical temperature needs no
            // coating.
            if (T_GAS_2 > TempCritica)
            {
                CalculoEnsayosEspesorCV();
                CalculoEnsayosEspesorRN();
                // −1 is each method's no-result value. When both give a value, the CV result wins
                // ties: CV 400 with RN 400 gives CV, while CV 450 with RN 420 gives RN.
                if (ResAuxCV == -1 && ResAuxRN == -1)
                {
                    log.WriteLine(DateTime.Now + " {0}-Result -1: No data for this case",profile);
                    return "-1\tNo data for this case";
                }
                else if (ResAuxCV > -1 && ResAuxRN == -1)
                {
                    log.WriteLine(DateTime.Now + " {0}-Result {1}: λ Variable Method - Test: {2}", profile, ResAuxCV.ToString("###0"), sResAuxCV);
                    // "###0" writes the thickness as a whole number, so 349.6 prints as 350.
                    return (ResAuxCV.ToString("###0") + "\t" + sResAuxCV);
                }
                else if (ResAuxCV == -1 && ResAuxRN > -1)
                {
                    log.WriteLine(DateTime.Now + " {0}-Result {1}: Numerical Regression Method - Test: {2}", profile, ResAuxRN.ToString("###0"), sResAuxRN);
                    return (ResAuxRN.ToString("###0") + "\t" + sResAuxRN);
                }
                else if (ResAuxCV <= ResAuxRN)
                {
                    log.WriteLine(DateTime.Now + " {0}-Result {1}: λ Variable Method - Test: {2}", profile, ResAuxCV.ToString("###0"), sResAuxCV);
                    return (ResAuxCV.ToString("###0") + "\t" + sResAuxCV);
                }
                else
                {
                    log.WriteLine(DateTime.Now + " {0}-Result {1}: Numerical Regression Method - Test: {2}", profile, ResAuxRN.ToString("###0"), sResAuxRN);
                    return (ResAuxRN.ToString("###0") + "\t" + sResAuxRN);
                }
            }
            else
            {
                // Returned as the literal pair "0" and "paint unnecessary", without a {0} profile
                // tag in the log.
                log.WriteLine(DateTime.Now + " Paint unnecessary");
                return ("0" + "\t" + "paint unnecessary");
            }
        }

        /// <summary>
        /// Runs the bisection in CalculoEspesorPinturaCV for each usable test row of EnsayosCV. It
        /// then picks the smallest positive thickness among the tests that validated and leaves it
        /// in ResAuxCV, with its name in sResAuxCV. An exception anywhere in the reads or
        /// simulations sets ResAuxCV to −1.
        /// </summary>
        private static void CalculoEnsayosEspesorCV()
        {
            Double _EspMin, _EspMax, _RangoEspMin, _RangoEspMax, _TempCritMax;
            Double Cp, Densidad, Steel;
            int IncTiempo;
            // This local hides the static OmitirEnsayo, which loadRecordCV writes inside
            // InterpolarValoresEQ; the check below uses the local.
            Boolean OmitirEnsayo = false;

            try
            {
                // Set the data necesary for the analysis.
                Steel = 7850;
                // Cp times Densidad forms the numerator of Factor_Hex and Steel (steel density)
                // part of its denominator; IncTiempo is the heating step in seconds.
                Cp = 1000;
                Densidad = 1000;
                IncTiempo = 60;

                // ConnectionString can only be assigned while cnn is closed; Fill returns it to
                // the closed state after each query.
                cnn.ConnectionString = sConnEQ;
                OleDbDataAdapter ad = new OleDbDataAdapter("SELECT * FROM EnsayosCV", cnn);
                DataSet ds = new DataSet();
                ad.Fill(ds, "EnsayosCV");
                DataTable dt = ds.Tables[0];


                foreach (DataRow item in dt.Rows)
                {

                    // Rows whose Ensayo value is not one of "Ensayo 1" to "Ensayo 5" fall through
                    // to default and are ignored.
                    nEnsayo = Convert.ToString(item["Ensayo"]);

                    // For each Test, set the threshold of the thickness, obtain if the test have to be omitted. Some of them this values are modified if necessary.
                    _EspMin = Convert.ToDouble(item["EspesorMin"]);
                    _EspMax = Convert.ToDouble(item["EspesorMax"]);
                    _RangoEspMax = Convert.ToDouble(item["RangoEspesorMax"]);
                    _RangoEspMin = Convert.ToDouble(item["RangoEspesorMin"]);
                    _TempCritMax = Convert.ToDouble(item["TempCritMax"]);
                    OmitirEnsayo = Convert.ToBoolean(item["OmitirEnsayo"]);

                    // An odd upper bound is raised by one before it bounds the bisection, so 301
                    // becomes 302; an even bound such as 300 is kept.
                    if (_RangoEspMax % 2 != 0)
                    {
                        _RangoEspMax = _RangoEspMax + 1;
                    }

                    switch (nEnsayo)
                    {

                        case "Ensayo 1":
                            // checkTest1 can already be false here when an earlier bisection's
                            // InterpolarValoresEQ call, which validates every test row, rejected
                            // test 1. Its bisection is then skipped.
                            if (!OmitirEnsayo && checkTest1) 
                            {
                                CalculoEspesorPinturaCV(nEnsayo, Cp, Densidad, Steel, IncTiempo, _EspMin, _EspMax, _RangoEspMin, _RangoEspMax, _TempCritMax);
                                mEspesorMin[1] = _EspMin;
                                mEspesorMax[1] = _EspMax;
                                mRangoEspMin[1] = _RangoEspMin;
                                mRangoEspMax[1] = _RangoEspMax;
                                mTempCritMax[1] = _TempCritMax;
                            }
                            break;

                        // Same as test 1 for tests 2 to 5, each storing at its own index; only
                        // test 1 also records mTempCritMax.
                        case "Ensayo 2":
                            if (!OmitirEnsayo && checkTest2)
                            {
                                CalculoEspesorPinturaCV(nEnsayo, Cp, Densidad, Steel, IncTiempo, _EspMin, _EspMax, _RangoEspMin, _RangoEspMax, _TempCritMax);
                                mEspesorMin[2] = _EspMin;
                                mEspesorMax[2] = _EspMax;
                                mRangoEspMin[2] = _RangoEspMin;
                                mRangoEspMax[2] = _RangoEspMax;
                            }
                            break;

                        case "Ensayo 3":
                            if (!OmitirEnsayo && checkTest3)
                            {
                                CalculoEspesorPinturaCV(nEnsayo, Cp, Densidad, Steel, IncTiempo, _EspMin, _EspMax, _RangoEspMin, _RangoEspMax, _TempCritMax);
                                mEspesorMin[3] = _EspMin;
                                mEspesorMax[3] = _EspMax;
                                mRangoEspMin[3] = _RangoEspMin;
                                mRangoEspMax[3] = _RangoEspMax;
                            }
                            break;

                        case "Ensayo 4":
                            if (!OmitirEnsayo && checkTest4)
                            {
                                CalculoEspesorPinturaCV(nEnsayo, Cp, Densidad, Steel, IncTiempo, _EspMin, _EspMax, _RangoEspMin, _RangoEspMax, _TempCritMax);
                                mEspesorMin[4] = _EspMin;
                                mEspesorMax[4] = _EspMax;
                                mRangoEspMin[4] = _RangoEspMin;
                                mRangoEspMax[4] = _RangoEspMax;
                            }
                            break;

                        case "Ensayo 5":
                            if (!OmitirEnsayo && checkTest5)
                            {
                                CalculoEspesorPinturaCV(nEnsayo, Cp, Densidad, Steel, IncTiempo, _EspMin, _EspMax, _RangoEspMin, _RangoEspMax, _TempCritMax);
                                mEspesorMin[5] = _EspMin;
                                mEspesorMax[5] = _EspMax;
                                mRangoEspMin[5] = _RangoEspMin;
                                mRangoEspMax[5] = _RangoEspMax;
                            }
                            break;

                        default:
                            break;

                    }

                }

                // Lógica para obtener el espesor mínimo.
                // Espesor mínimo obtenido de los ensayos válidos.

                ResAuxCV = -1;

                // The CVEnVal flags come from the last InterpolarValoresEQ call of the final
                // bisection. A valid test 1 seeds ResAuxCV. A later valid test takes over when
                // ResAuxCV is still −1 and its own result is not −1, or when its result is
                // positive and smaller. With 1 → 420, 2 → −1 and 3 → 380, the result is 380 from
                // test 3.
                if (CVE1Val)
                {
                    ResAuxCV = dResCVE1;
                    sResAuxCV = sNameEnsayo1;
                }
                else
                {   
                    // Marks test 1 as having no result for this row when it did not validate.
                    dResCVE1 = -1;
                }


                // The same rule is repeated for tests 3, 4 and 5 below.
                if(CVE2Val)
                {
                    if (ResAuxCV == -1 && dResCVE2 != -1)
                    {
                        ResAuxCV = dResCVE2;
                        sResAuxCV = sNameEnsayo2;
                    }
                    else if (dResCVE2 > 0 & dResCVE2 < ResAuxCV)
                    {
                        ResAuxCV = dResCVE2;
                        sResAuxCV = sNameEnsayo2;
                    }
                }

                if(CVE3Val)
                {
                    if (ResAuxCV == -1 && dResCVE3 != -1)
                    {
                        ResAuxCV = dResCVE3;
                        sResAuxCV = sNameEnsayo3;
                    }
                    else if (dResCVE3 > 0 & dResCVE3 < ResAuxCV)
                    {
                        ResAuxCV = dResCVE3;
                        sResAuxCV = sNameEnsayo3;
                    }
                }

                if(CVE4Val)
                {
                    if (ResAuxCV == -1 && dResCVE4 != -1)
                    {
                        ResAuxCV = dResCVE4;
                        sResAuxCV = sNameEnsayo4;
                    }
                    else if (dResCVE4 > 0 & dResCVE4 < ResAuxCV)
                    {
                        ResAuxCV = dResCVE4;
                        sResAuxCV = sNameEnsayo4;
                    }
                }

                if(CVE5Val)
                {
                    if (ResAuxCV == -1 && dResCVE5 != -1)
                    {
                        ResAuxCV = dResCVE5;
                        sResAuxCV = sNameEnsayo5;
                    }
                    else if (dResCVE5 > 0 & dResCVE5 < ResAuxCV)
                    {
                        ResAuxCV = dResCVE5;
                        sResAuxCV = sNameEnsayo5;
                    }
                }

                // Clears the per-pass rejection markers set by InterpolarValoresEQ so the next row
                // starts without them.
                pasoCVE1 = false;
                pasoCVE2 = false;
                pasoCVE3 = false;
                pasoCVE4 = false;
                pasoCVE5 = false;

            }
            catch (Exception er)
            {
                log.WriteLine(DateTime.Now + "\t" + er.Message);
                // Any failure, such as a database error, a DBNull conversion or a table with too
                // many rows, leaves this row without a CV result.
                ResAuxCV = -1;
            }
            finally
            {
                // Runs on success and on failure, so the shared connection is closed before the RN
                // pass reuses it.
                cnn.Close();
            }

        }

        /// <summary>
        /// Bisects the thickness in whole microns between _dRangoEspMin and _dRangoEspMax. Each
        /// step rebuilds the Lambda table for the midpoint thickness and simulates protected steel
        /// under ISO 834 for Tiempo minutes. It stops when the steel ends in (TCrit − 1, TCrit] or
        /// the bounds are one micron apart, and stores the thickness in dResCVEn (−1 when it lies
        /// outside the test's range).
        /// </summary>
        private static void CalculoEspesorPinturaCV(String _nensayo, Double dCp, Double dDensidad, Double dSteel, int _iIncTiempo, Double _dEspesorMin, Double _dEspesorMax, Double _dRangoEspMin, Double _dRangoEspMax, Double _dTempCritMax)
        {
            /* Set and/or Declare variables*/

            Double Thicmax, Thickmin, y, incT, Factor_Hex, minutos;
            Double T, T1, Tg, Tg0, Termino1, Tss, Tss1, Tss0, TCrit, TSCT;
            Boolean _isEthic = false;
            Double aux;

            // The bounds start at the test's range; Thicmax already has the odd-to-even adjustment
            // applied by the caller.
            Thickmin = _dRangoEspMin;
            Thicmax = _dRangoEspMax;
            TCrit = TempCritica;
            do
            {
                aux = 0;
                Termino1 = 0;
                Tg = 20;
                Tss = 20;
                Tss1 = 0;
                Factor_Hex = 0;
                minutos = 0;
                TSCT = Tss;
                T = 0;
                // Cleared before each InterpolarValoresEQ call so the flags only reflect the tests
                // validated in this step.
                CVE1Val = false;
                CVE2Val = false;
                CVE3Val = false;
                CVE4Val = false;
                CVE5Val = false;
                // Midpoint truncated to a whole micron: bounds 100 and 601 give 350.
                y = Convert.ToInt32(Math.Truncate((Thickmin + Thicmax) / 2));
                _isEthic = false;

                // Refills mInterpol for thickness y. As side effects it sets AmVCalculo, the
                // CVEnVal flags and possibly clears checkTestN, and it queries the database on
                // every bisection step.
                InterpolarValoresEQ(_nensayo, y);

                // Step length in seconds for the heating loop below.
                incT = _iIncTiempo;

                // Calculo del tiempo máximo de la curva standard ISO 834. Variable "Tiempo" es en minutos y se pasa a segundos.

                T = Tiempo * 60;

                // Previous-step steel and gas temperatures; Termino1 uses their differences.
                Tss0 = 0;
                Tg0 = 0;

                // T1 runs from 0 to Tiempo·60 s inclusive, so 60 minutes in 60-second steps gives
                // 61 passes.
                for (T1 = 0; T1 <= T; T1 += incT)
                {
                    minutos = T1 / 60;

                    // Temperatura del gas según la curva ISO 834.
                    Tg = 20 + 345 * Math.Log10(8 * minutos + 1);

                    // While the mean of steel and gas temperatures is at or below the first
                    // tabulated temperature, the first Lambda applies; this also gives Tss1 a
                    // value before the first increment.
                    if (TSCT <= mInterpol[0, 0])
                    {
                        Tss1 = mInterpol[0, 1];
                    }

                    // At t = 0 the steel is set to the gas temperature of 20 °C, and aux is the
                    // specific heat at 20 °C (≈ 439.8). Factor_Hex is
                    // Cp·Densidad/(aux·Steel)·thickness in metres·AmVCalculo; for example, y =
                    // 1000 µm and AmVCalculo 200 give 1e6/(439.8·7850)·0.001·200 ≈ 0.058.
                    if (T1 == 0)
                    {
                        aux = 440.46 - 0.00169 * Math.Pow(20, 2) + 2.22E-06 * Math.Pow(20, 3);
                        Tss = Tg;
                        Factor_Hex = dCp * dDensidad / (aux * dSteel) * (y / 1000000) * AmVCalculo;
                        Termino1 = 0;
                    }
                    else
                    {
                        // Incremento de temperatura del acero; nunca negativo.

                        Termino1 = Tss1 * AmVCalculo / (y / 1000000 * dSteel * aux) * ((Tg - Tss0) / (1 + Factor_Hex / 3)) * incT - (Math.Exp(Factor_Hex / 10) - 1) * (Tg - Tg0);
                        // The first term is Lambda·A/V over (thickness·Steel·aux), times the
                        // gas-steel gap divided by 1 + Factor_Hex/3, times the step. The second
                        // subtracts (e^(Factor_Hex/10) − 1) times the rise in gas temperature,
                        // which can make the total negative early in the fire.
                        if (Termino1 < 0)
                            Termino1 = 0;

                        // Steel temperature after this step; it feeds the specific heat, the mean
                        // temperature and the final range check.
                        Tss = Tss + Termino1;

                        // Calor específico del acero según la temperatura.

                        if (Tss < 600)
                        {
                            // Same four-band specific heat as in CalculoSinProteccion; aux is then
                            // used by the next step's Termino1 and by Factor_Hex below.
                            aux = ((425 + 0.773 * Tss) - 0.00169 * Math.Pow(Tss, 2)) + 2.22E-06 * Math.Pow(Tss, 3);
                        }
                        else if (Tss >= 600 && Tss < 735)
                        {
                            aux = 666 + 13002 / (738 - Tss);
                        }
                        else if (Tss >= 735 && Tss < 900)
                        {
                            aux = 545 + 17820 / (Tss - 731);
                        }
                        else
                        {
                            aux = 650;
                        }

                        // Recomputed with the new specific heat so that the next step's increment
                        // uses the current value.
                        Factor_Hex = dCp * dDensidad / (aux * dSteel) * (y / 1000000) * AmVCalculo;

                        // Temperatura media entre el acero y el gas.

                        TSCT = ((Tss + Tg) / 2);

                        /* Interpolación de valores "Tabla de INTERPOLACION" */

                        if (TSCT < 25)
                        {
                            // Below 25 °C the first row applies unchanged.
                            Tss1 = mInterpol[0, 1];
                           
                        }
                        else if (TSCT >= 25 && TSCT < 75)
                        {
                            // Each band interpolates linearly between rows i and i+1 over 50 °C,
                            // taking row i as the value at 25 + 50·i °C; the stored temperature
                            // column is not consulted. A mean of 100 °C gives row 1 + (25/50)·(row
                            // 2 − row 1), the midpoint of rows 1 and 2.
                            Tss1 = mInterpol[0, 1] + ((TSCT - 25) * ((mInterpol[1, 1] - mInterpol[0, 1]) / 50));
                            
                        }
                        else if (TSCT >= 75 && TSCT < 125)
                        {
                            Tss1 = mInterpol[1, 1] + ((TSCT - 75) * ((mInterpol[2, 1] - mInterpol[1, 1]) / 50));
                        }
                        else if (TSCT >= 125 && TSCT < 175)
                        {
                            Tss1 = mInterpol[2, 1] + ((TSCT - 125) * ((mInterpol[3, 1] - mInterpol[2, 1]) / 50));
                        }
                        else if (TSCT >= 175 && TSCT < 225)
                        {
                            Tss1 = mInterpol[3, 1] + ((TSCT - 175) * ((mInterpol[4, 1] - mInterpol[3, 1]) / 50));
                        }
                        else if (TSCT >= 225 && TSCT < 275)
                        {
                            Tss1 = mInterpol[4, 1] + ((TSCT - 225) * ((mInterpol[5, 1] - mInterpol[4, 1]) / 50));
                        }
                        else if (TSCT >= 275 && TSCT < 325)
                        {
                            Tss1 = mInterpol[5, 1] + ((TSCT - 275) * ((mInterpol[6, 1] - mInterpol[5, 1]) / 50));
                        }
                        else if (TSCT >= 325 && TSCT < 375)
                        {
                            Tss1 = mInterpol[6, 1] + ((TSCT - 325) * ((mInterpol[7, 1] - mInterpol[6, 1]) / 50));
                        }
                        else if (TSCT >= 375 && TSCT < 425)
                        {
                            Tss1 = mInterpol[7, 1] + ((TSCT - 375) * ((mInterpol[8, 1] - mInterpol[7, 1]) / 50));
                        }
                        else if (TSCT >= 425 && TSCT < 475)
                        {
                            Tss1 = mInterpol[8, 1] + ((TSCT - 425) * ((mInterpol[9, 1] - mInterpol[8, 1]) / 50));
                        }
                        else if (TSCT >= 475 && TSCT < 525)
                        {
                            Tss1 = mInterpol[9, 1] + ((TSCT - 475) * ((mInterpol[10, 1] - mInterpol[9, 1]) / 50));
                        }
                        else if (TSCT >= 525 && TSCT < 575)
                        {
                            Tss1 = mInterpol[10, 1] + ((TSCT - 525) * ((mInterpol[11, 1] - mInterpol[10, 1]) / 50));
                        }
                        else if (TSCT >= 575 && TSCT < 625)
                        {
                            Tss1 = mInterpol[11, 1] + ((TSCT - 575) * ((mInterpol[12, 1] - mInterpol[11, 1]) / 50));
                        }
                        else if (TSCT >= 625 && TSCT < 675)
                        {
                            Tss1 = mInterpol[12, 1] + ((TSCT - 625) * ((mInterpol[13, 1] - mInterpol[12, 1]) / 50));
                        }
                        else if (TSCT >= 675 && TSCT < 725)
                        {
                            Tss1 = mInterpol[13, 1] + ((TSCT - 675) * ((mInterpol[14, 1] - mInterpol[13, 1]) / 50));
                        }
                        else if (TSCT >= 725 && TSCT < 775)
                        {
                            Tss1 = mInterpol[14, 1] + ((TSCT - 725) * ((mInterpol[15, 1] - mInterpol[14, 1]) / 50));
                        }
                        else if (TSCT >= 775 && TSCT < 825)
                        {
                            Tss1 = mInterpol[15, 1] + ((TSCT - 775) * ((mInterpol[16, 1] - mInterpol[15, 1]) / 50));
                        }
                        else if (TSCT >= 825 && TSCT < 875)
                        {
                            Tss1 = mInterpol[16, 1] + ((TSCT - 825) * ((mInterpol[17, 1] - mInterpol[16, 1]) / 50));
                        }
                        else if (TSCT >= 875 && TSCT < 925)
                        {
                            Tss1 = mInterpol[17, 1] + ((TSCT - 875) * ((mInterpol[18, 1] - mInterpol[17, 1]) / 50));
                        }
                        else if (TSCT >= 925 && TSCT < 975)
                        {
                            Tss1 = mInterpol[18, 1] + ((TSCT - 925) * ((mInterpol[19, 1] - mInterpol[18, 1]) / 50));
                        }
                        else if (TSCT >= 975 && TSCT < 1025)
                        {
                            Tss1 = mInterpol[19, 1] + ((TSCT - 975) * ((mInterpol[20, 1] - mInterpol[19, 1]) / 50));
                        }
                        else if (TSCT >= 1025)
                        {
                            // From 1025 °C upward the last row applies unchanged.
                            Tss1 = mInterpol[20, 1];
                        }

                        // Final de Tabla de INTERPOLACION.


                    }

                    // Saved after the step so the next step's differences use this step's values.
                    Tss0 = Tss;
                    Tg0 = Tg;

                    System.Convert.ToDateTime(ConvertToTime(T1));

                }

                // Range comprobation.
                // Si la temperatura del acero alcanza la temperatura crítica, o el rango de espesores se agota, se valida el espesor para el ensayo.

                if ((Tss > TCrit - 1 && Tss <= TCrit) || (y == Math.Truncate(_dRangoEspMin) || y == Math.Truncate(_dRangoEspMax)) || (Thickmin + 1) == Thicmax)
                {

                    // Steel ending in (TCrit − 1, TCrit] accepts thickness y when it is below the
                    // upper range bound, and otherwise stores −1. With TCrit 550: 549.5 accepts;
                    // 549 and 550.2 do not.
                    if (Tss > TCrit - 1 && Tss <= TCrit)
                    {

                        _isEthic = true;

                        switch (_nensayo)
                        {

                            case ("Ensayo 1"):

                                // The same acceptance rule is repeated for each test below, each
                                // writing its own dResCVEn.
                                if (y < _dRangoEspMax)
                                {
                                    dResCVE1 = y;
                                }
                                else
                                {
                                    dResCVE1 = -1;
                                    log.WriteLine(DateTime.Now + " {0} Ensayo 1 (LV)-{1} thickness exceeds the maximum thickness provided by the test", profile, y.ToString("#,##0"));
                                }

                                break;

                            case ("Ensayo 2"):

                                if (y < _dRangoEspMax)
                                {
                                    dResCVE2 = y;
                                }
                                else
                                {
                                    dResCVE2 = -1;
                                    log.WriteLine(DateTime.Now + "\tEnsayo 2 (LV)-{0} thickness exceeds the maximum thickness provided by the test", y.ToString("#,##0"));
                                }

                                break;

                            case ("Ensayo 3"):

                                if (y < _dRangoEspMax)
                                {
                                    dResCVE3 = y;
                                }
                                else
                                {
                                    dResCVE3 = -1;
                                    log.WriteLine(DateTime.Now + "\tEnsayo 3 (LV)-{0} thickness exceeds the maximum thickness provided by the test", y.ToString("#,##0"));
                                }

                                break;

                            case ("Ensayo 4"):

                                if (y < _dRangoEspMax)
                                {
                                    dResCVE4 = y;
                                }
                                else
                                {
                                    dResCVE4 = -1;
                                    log.WriteLine(DateTime.Now + "\tEnsayo 4 (LV)-{0} thickness exceeds the maximum thickness provided by the test", y.ToString("#,##0"));
                                }

                                break;

                            case ("Ensayo 5"):

                                if (y < _dRangoEspMax)
                                {
                                    dResCVE5 = y;
                                }
                                else
                                {
                                    dResCVE5 = -1;
                                    log.WriteLine(DateTime.Now + "\tEnsayo 5 (LV)-{0} thickness exceeds the maximum thickness provided by the test", y.ToString("#,##0"));
                                }

                                break;

                        }

                    }
                    else if ((Thickmin + 1) == Thicmax)
                    {

                        // Bounds one micron apart with no exact hit. If the lower bound never
                        // moved, the range minimum is assigned. Otherwise Thickmin is assigned,
                        // unless Thickmin + 1 reaches the test's EspesorMax, which gives −1.
                        switch (_nensayo)
                        {

                            case ("Ensayo 1"):

                                // Exact comparison of doubles; it matches when Thickmin still
                                // holds its starting value.
                                if (Thickmin == _dRangoEspMin)
                                {
                                    dResCVE1 = Thickmin;
                                    log.WriteLine(DateTime.Now + " {0}-Test 1 (LV)-Calculated thickness less than the minimum thickness. Minimum thickness is assigned.: {1}", profile, Thickmin.ToString("###0.00"));
                                }
                                else
                                {
                                    // _dEspesorMax is the test's EspesorMax column, not the
                                    // possibly adjusted range bound.
                                    if ((Thickmin + 1) >= _dEspesorMax)
                                    {
                                        dResCVE1 = -1;
                                        log.WriteLine(DateTime.Now + " {0}-Test 1 (LV)-Maximum thickness of the test reached.",profile);
                                    }
                                    else { dResCVE1 = Thickmin; }
                                }

                                break;

                            case ("Ensayo 2"):

                                if (Thickmin == _dRangoEspMin)
                                {
                                    dResCVE2 = Thickmin;
                                    log.WriteLine(DateTime.Now + " {0}-Test 2 (LV)-Calculated thickness less than the minimum thickness. Minimum thickness is assigned.: {1}", profile, Thickmin.ToString("###0.00"));

                                }
                                else
                                {
                                    if ((Thickmin + 1) >= _dEspesorMax)
                                    {
                                        dResCVE2 = -1;
                                        log.WriteLine(DateTime.Now + " {0}-Test 2 (LV)-Maximum thickness of the test reached.",profile);
                                    }
                                    else { dResCVE2 = Thickmin; }
                                }

                                break;

                            case ("Ensayo 3"):

                                if (Thickmin == _dRangoEspMin)
                                {
                                    dResCVE3 = Thickmin;
                                    log.WriteLine(DateTime.Now + " {0} Test 3 (LV)-Calculated thickness less than the minimum thickness. Minimum thickness is assigned.: {1}", profile, Thickmin.ToString("###0.00"));
                                }
                                else
                                {
                                    if ((Thickmin + 1) >= _dEspesorMax)
                                    {
                                        dResCVE3 = -1;
                                        log.WriteLine(DateTime.Now + " {0}-Test 3 (LV)-Maximum thickness of the test reached.",profile);
                                    }
                                    else { dResCVE3 = Thickmin; }
                                }

                                break;

                            case ("Ensayo 4"):

                                if (Thickmin == _dRangoEspMin)
                                {
                                    dResCVE4 = Thickmin;
                                    log.WriteLine(DateTime.Now + " {0}-Test 4 (CV)-Calculated thickness less than the minimum thickness. Minimum thickness is assigned.: {1}", profile, Thickmin.ToString("###0.00"));
                                }
                                else
                                {
                                    if ((Thickmin + 1) >= _dEspesorMax)
                                    {
                                        dResCVE4 = -1;
                                        log.WriteLine(DateTime.Now + " {0}-Test 4 (LV)-Maximum thickness of the test reached.",profile);
                                    }
                                    else { dResCVE4 = Thickmin; }
                                }

                                break;

                            case ("Ensayo 5"):

                                if (Thickmin == _dRangoEspMin)
                                {
                                    dResCVE5 = Thickmin;
                                    log.WriteLine(DateTime.Now + " {0}-Test 5 (CV)-Calculated thickness less than the minimum thickness. Minimum thickness is assigned.: ", profile, Thickmin.ToString("###0.00"));
                                }
                                else
                                {
                                    if ((Thickmin + 1) >= _dEspesorMax)
                                    {
                                        dResCVE5 = -1;
                                        log.WriteLine(DateTime.Now + " {0}-Test 5 (LV)-Maximum thickness of the test reached.",profile);
                                    }
                                    else dResCVE5 = Thickmin;
                                }

                                break;

                        }

                        // Ends the do-while once a result, including −1, has been assigned.
                        _isEthic = true;

                    }
                }
                else
                {
                    // Steel ending above TCrit moves the lower bound up to y; otherwise the upper
                    // bound moves down. With range 100 to 600 and y = 350: steel above TCrit gives
                    // next y 475, and below gives 225.
                    if (TCrit < Tss)
                    {
                        Thickmin = y;
                    }
                    else
                    {
                        Thicmax = y;
                    }
                }
            } while (!_isEthic);
        }

        /// <summary>
        /// Evaluates every EnsayosRN row named "Ensayo 1" to "Ensayo 8" through
        /// ComprobarEnsayoEspesorRN. It then picks the smallest positive thickness among the tests
        /// that passed and leaves it in ResAuxRN (−1 when none), with the test name in sResAuxRN.
        /// </summary>
        private static void CalculoEnsayosEspesorRN()
        {

            // Resets every per-test result so that a test missing from the table counts as not
            // passed for this row. The CV pass has already copied its winning name, so nulling
            // these does not affect it.
            sNameEnsayo1 = null;
            sNameEnsayo2 = null;
            sNameEnsayo3 = null;
            sNameEnsayo4 = null;
            sNameEnsayo5 = null;
            sNameEnsayo6 = null;
            sNameEnsayo7 = null;
            sNameEnsayo8 = null;

            dResRNE1 = 0;
            dResRNE2 = 0;
            dResRNE3 = 0;
            dResRNE4 = 0;
            dResRNE5 = 0;
            dResRNE6 = 0;
            dResRNE7 = 0;
            dResRNE8 = 0;

            sResRNE1 = null;
            sResRNE2 = null;
            sResRNE3 = null;
            sResRNE4 = null;
            sResRNE5 = null;
            sResRNE6 = null;
            sResRNE7 = null;
            sResRNE8 = null;

            pasoRNE1 = false;
            pasoRNE2 = false;
            pasoRNE3 = false;
            pasoRNE4 = false;
            pasoRNE5 = false;
            pasoRNE6 = false;
            pasoRNE7 = false;
            pasoRNE8 = false;

            log.WriteLine(DateTime.Now + " {0}-Starting numerical regression method",profile);
            try
            {

                cnn.ConnectionString = sConnEQ;

                // Read once per input row, unlike the CV tables, which are re-read on each
                // bisection step.
                OleDbDataAdapter ad = new OleDbDataAdapter("SELECT * FROM EnsayosRN", cnn);
                DataSet ds = new DataSet();
                ad.Fill(ds, "EnsayosRN");
                DataTable dt = ds.Tables[0];

                foreach (DataRow item in dt.Rows)
                {

                    nEnsayo = Convert.ToString(item["Ensayo"]);

                    // Rows whose Ensayo value is not one of the eight names are ignored.
                    switch (nEnsayo)
                    {
                        case "Ensayo 1":

                            // loadRecordRN must run first, because ComprobarEnsayoEspesorRN and
                            // its checks read the fields it sets.
                            loadRecordRN(item);
                            log.WriteLine(DateTime.Now + " {0}-Test 1 (RN)", profile);
                            // The current per-test values go in as copies; the method writes its
                            // results back to the matching globals through its own switch.
                            ComprobarEnsayoEspesorRN(sNameEnsayo1, "ensayo 1", sResRNE1, dResRNE1, pasoRNE1);
                 
                            break;

                        case "Ensayo 2":

                            loadRecordRN(item);
                            log.WriteLine(DateTime.Now + " {0}-Test 2 (RN)", profile);
                            ComprobarEnsayoEspesorRN(sNameEnsayo2, "ensayo 2", sResRNE2, dResRNE2, pasoRNE2);
                         
                            break;

                        case "Ensayo 3":

                            loadRecordRN(item);
                            log.WriteLine(DateTime.Now + " {0}-Test 3 (RN)", profile);
                            ComprobarEnsayoEspesorRN(sNameEnsayo3, "ensayo 3", sResRNE3, dResRNE3, pasoRNE3);

                            break;

                        case "Ensayo 4":

                            loadRecordRN(item);
                            log.WriteLine(DateTime.Now + " {0}-Test 4 (RN)", profile);
                            ComprobarEnsayoEspesorRN(sNameEnsayo4, "ensayo 4", sResRNE4, dResRNE4, pasoRNE4);

                            break;

                        case "Ensayo 5":

                            loadRecordRN(item);
                            log.WriteLine(DateTime.Now + " {0}-Test 5 (RN)", profile);
                            ComprobarEnsayoEspesorRN(sNameEnsayo5, "ensayo 5", sResRNE5, dResRNE5, pasoRNE5);

                            break;

                        case "Ensayo 6":

                            loadRecordRN(item);
                            log.WriteLine(DateTime.Now + " {0}-Test 6 (RN)", profile);
                            ComprobarEnsayoEspesorRN(sNameEnsayo6, "ensayo 6", sResRNE6, dResRNE6, pasoRNE6);

                            break;

                        case "Ensayo 7":

                            loadRecordRN(item);
                            log.WriteLine(DateTime.Now + " {0}-Test 7 (RN)", profile);
                            ComprobarEnsayoEspesorRN(sNameEnsayo7, "ensayo 7", sResRNE7, dResRNE7, pasoRNE7);

                            break;

                        case "Ensayo 8":

                            loadRecordRN(item);
                            log.WriteLine(DateTime.Now + " {0}-Test 8 (RN)", profile);
                            ComprobarEnsayoEspesorRN(sNameEnsayo8, "ensayo 8", sResRNE8, dResRNE8, pasoRNE8);

                            break;

                    }

                }

                // 0 means no candidate yet. A passed test whose thickness exceeded its range makes
                // the candidate −1.
                ResAuxRN = 0;
                sResAuxRN = null;

                // Comprobar 1  < 2  < 3  < 4  < 5  < 6  < 7  < 8
                if (pasoRNE1)
                {
                    // A passing test 1 always seeds the candidate, even with −1.
                    ResAuxRN = dResRNE1;
                    sResAuxRN = sNameEnsayo1;
                }
                else
                {
                    if (sResRNE1 == null) { log.WriteLine(DateTime.Now + " {0}-No data for test 1 (RN).",profile); }
                }
                sResRNE1 = "\n ·No data for this test.";

                // A passing test 2 becomes the candidate when none exists, replaces a −1 candidate
                // when its own value is above −1, or replaces a positive candidate when it is
                // positive and smaller. With 2 → 800, 5 → −1 and 7 → 650, the result is 650. Tests
                // 3 to 8 follow the same rule.
                if (pasoRNE2)
                {
                    if (ResAuxRN == 0)
                    {
                        ResAuxRN = dResRNE2;
                        sResAuxRN = sNameEnsayo2;
                    }
                    else if (ResAuxRN == -1)
                    {
                        if(dResRNE2 > -1)
                        {
                            ResAuxRN = dResRNE2;
                            sResAuxRN = sNameEnsayo2;
                        }
                    }
                    else
                    {
                        if (dResRNE2 > 0 & dResRNE2 < ResAuxRN)
                        {
                            ResAuxRN = dResRNE2;
                            sResAuxRN = sNameEnsayo2;
                        }
                    }
                }
                else
                {
                    if (sResRNE2 == null) { log.WriteLine(DateTime.Now + " {0}-No data for test 2 (RN).",profile); }
                        sResRNE2 = "\n ·No data for this test.";
                }

                if (pasoRNE3)
                {
                    if (ResAuxRN == 0)
                    {
                        ResAuxRN = dResRNE3;
                        sResAuxRN = sNameEnsayo3;
                    }
                    else if (ResAuxRN == -1)
                    {
                        if (dResRNE3 > -1)
                        {
                            ResAuxRN = dResRNE3;
                            sResAuxRN = sNameEnsayo3;
                        }
                    }
                    else
                    {
                        if (dResRNE3 > 0 & dResRNE3 < ResAuxRN)
                        {
                            ResAuxRN = dResRNE3;
                            sResAuxRN = sNameEnsayo3;
                        }
                    }
                }
                else
                {
                    if (sResRNE3 == null) { log.WriteLine(DateTime.Now + " {0}-No data for test 3 (RN).",profile); }
                        sResRNE3 = "\n .No data for this test.";
                }

                if (pasoRNE4)
                {
                    if (ResAuxRN == 0)
                    {
                        ResAuxRN = dResRNE4;
                        sResAuxRN = sNameEnsayo4;
                    }
                    else if (ResAuxRN == -1)
                    {
                        if (dResRNE4 > -1)
                        {
                            ResAuxRN = dResRNE4;
                            sResAuxRN = sNameEnsayo4;
                        }
                    }
                    else
                    {
                        if (dResRNE4 > 0 & dResRNE4 < ResAuxRN)
                        {
                            ResAuxRN = dResRNE4;
                            sResAuxRN = sNameEnsayo4;
                        }
                    }
                }
                else
                {
                    if (sResRNE4 == null) { log.WriteLine(DateTime.Now + " {0}-No data for test 4 (RN).",profile); }
                        sResRNE4 = "\n ·No data for this test.";
                }

                if (pasoRNE5)
                {
                    if (ResAuxRN == 0)
                    {
                        ResAuxRN = dResRNE5;
                        sResAuxRN = sNameEnsayo5;
                    }
                    else if (ResAuxRN == -1)
                    {
                        if (dResRNE5 > -1)
                        {
                            ResAuxRN = dResRNE5;
                            sResAuxRN = sNameEnsayo5;
                        }
                    }
                    else
                    {
                        if (dResRNE5 > 0 & dResRNE5 < ResAuxRN)
                        {
                            ResAuxRN = dResRNE5;
                            sResAuxRN = sNameEnsayo5;
                        }
                    }
                }
                else
                {
                    if (sResRNE5 == null) { log.WriteLine(DateTime.Now + " {0}-No data for test 5 (RN).",profile); }
                        sResRNE5 = "\n ·No data for this test";
                }

                if (pasoRNE6)
                {
                    if (ResAuxRN == 0)
                    {
                        ResAuxRN = dResRNE6;
                        sResAuxRN = sNameEnsayo6;
                    }
                    else if (ResAuxRN == -1)
                    {
                        if (dResRNE6 > -1)
                        {
                            ResAuxRN = dResRNE6;
                            sResAuxRN = sNameEnsayo6;
                        }
                    }
                    else
                    {
                        if (dResRNE6 > 0 & dResRNE6 < ResAuxRN)
                        {
                            ResAuxRN = dResRNE6;
                            sResAuxRN = sNameEnsayo6;
                        }
                    }
                }
                else
                {
                    if (sResRNE6 == null) { log.WriteLine(DateTime.Now + " {0}-No data for test 6 (RN).",profile); }
                        sResRNE6 = "\n ·No data for this test.";
                }

                if (pasoRNE7)
                {
                    if (ResAuxRN == 0)
                    {
                        ResAuxRN = dResRNE7;
                        sResAuxRN = sNameEnsayo7;
                    }
                    else if (ResAuxRN == -1)
                    {
                        if (dResRNE7 > -1)
                        {
                            ResAuxRN = dResRNE7;
                            sResAuxRN = sNameEnsayo7;
                        }
                    }
                    else
                    {
                        if (dResRNE7 > 0 & dResRNE7 < ResAuxRN)
                        {
                            ResAuxRN = dResRNE7;
                            sResAuxRN = sNameEnsayo7;
                        }
                    }
                }
                else
                {
                    if (sResRNE7 == null) { log.WriteLine(DateTime.Now + " {0}-No data for test 7 (RN).",profile); }
                        sResRNE7 = "\n ·No data for this test.";
                }

                if (pasoRNE8)
                {
                    if (ResAuxRN == 0)
                    {
                        ResAuxRN = dResRNE8;
                        sResAuxRN = sNameEnsayo8;
                    }
                    else if (ResAuxRN == -1)
                    {
                        if (dResRNE8 > -1)
                        {
                            ResAuxRN = dResRNE8;
                            sResAuxRN = sNameEnsayo8;
                        }
                    }
                    else
                    {
                        if (dResRNE8 > 0 & dResRNE8 < ResAuxRN)
                        {
                            ResAuxRN = dResRNE8;
                            sResAuxRN = sNameEnsayo8;
                        }
                    }
                }
                else
                {
                    if (sResRNE8 == null) { log.WriteLine(DateTime.Now + " {0}-No data for test 8 (RN).",profile); }
                        sResRNE8 = "\n ·No data for this test.";
                }

                // With no candidate the value becomes −1, the no-result value CalculoEspesorEQ
                // tests for.
                if (ResAuxRN == 0)
                {
                    ResAuxRN = -1;
                }


            }
            catch (Exception er)
            {
                log.WriteLine(DateTime.Now + "\t" + er.Message);
                // Any database or conversion failure during the RN pass leaves this line with no
                // RN result.
                ResAuxRN = -1;

            }

        }

        /// <summary>
        /// Calcula los valores finales de los ensayos de espesores de RN.
        /// </summary>
        /// <param name="_sNameEnsayoN">Nombre del tipo de test.</param>
        /// <param name="_sNumberEnsayo">Número del tipo de test.</param>
        /// <param name="_sResRNEn">Variable "cadena" para la las observaciones del test.</param>
        /// <param name="_dResRNEn">Valor calculado para el ensayo.</param>
        /// <param name="_pasoRNEn">Variable para controlar la pasada o no del ensayo.</param>
        private static void ComprobarEnsayoEspesorRN(String _sNameEnsayoN, String _sNumberEnsayo, String _sResRNEn, Double _dResRNEn, Boolean _pasoRNEn)
        {

            // The name comes from the Nombre column just loaded by loadRecordRN.
            _sNameEnsayoN = nameEnsayo;
            // An omitted test still reaches the write-back switch, so its globals receive the note
            // and keep a result of 0 and not passed.
            if (!OmitirEnsayo)
            {

                // Comprobar perfil.
                perfilenEnsayo(_sNumberEnsayo, profile);

                // Comprobar ff, direct parameter
                ffenEnsayo(_sNumberEnsayo, AmV);

                // Comprobar tempCrit.
                tempCritenEnsayo(_sNumberEnsayo, TempCritica);

                // All three checks must hold. The section factor used is AmVCalculo, which may
                // have been raised to FFormaMin. ePerfil can keep an earlier value when the type
                // code is not listed in perfilenEnsayo.
                if (ePerfil & ffValido & tempCritValido)
                {

                    // Calcular espesor.
                    _dResRNEn = calcularRNEsp(_sNumberEnsayo, a0, a1, a2, a3, a4, a5, a6, a7, k, Tiempo, TempCritica, AmVCalculo);

                    // Obtencion de los valores minimos y maximos en espesor.
                    if (_dResRNEn < RangoEspesorMin)
                    {
                        // Below the test's range the thickness is raised to RangoEspesorMin, for
                        // example 120 with a minimum of 200 gives 200.
                        _dResRNEn = RangoEspesorMin;
                        _sResRNEn = _sResRNEn + "\n ·Minimun thickness of test " + nameEnsayo;
                        log.WriteLine(DateTime.Now + "{0}-Minimun thickness of test", profile);
                    }
                    else if (_dResRNEn > RangoEspesorMax)
                    {
                        // Above the range the value goes into the note and is replaced by −1, but
                        // the test is still marked as passed.
                        _sResRNEn = _sResRNEn + "\n ·The thickness " + _dResRNEn.ToString("#,##0") + " µ exceeds the maximun thickness of this test.";
                        log.WriteLine(DateTime.Now + "{0}-The thickness " + _dResRNEn.ToString("#,##0") + " µ exceed the maximun thickness of this test.", profile);
                        _dResRNEn = -1;
                    }

                    log.WriteLine(DateTime.Now + "{0}-Result Test 1 (RN): {1}", profile, _dResRNEn);
                    // A test counts as passed whenever all three checks held, whatever the range
                    // clamp produced.
                    _pasoRNEn = true;

                }

            }
            else
            {
                log.WriteLine(DateTime.Now + "{0}-Test omitted by user (RN)", profile);
                _sResRNEn = " ·Test omitted by user";
            }

            // Parameters are copies, so this switch is what stores the results in the per-test
            // globals that CalculoEnsayosEspesorRN reads. Its keys must match the lowercase names
            // the caller passes.
            switch (_sNumberEnsayo)
            {

                case "ensayo 1":

                    sNameEnsayo1 = _sNameEnsayoN;
                    sResRNE1 = _sResRNEn;
                    dResRNE1 = _dResRNEn;
                    pasoRNE1 = _pasoRNEn;
                    break;

                case "ensayo 2":

                    sNameEnsayo2 = _sNameEnsayoN;
                    sResRNE2 = _sResRNEn;
                    dResRNE2 = _dResRNEn;
                    pasoRNE2 = _pasoRNEn;
                    break;

                case "ensayo 3":

                    sNameEnsayo3 = _sNameEnsayoN;
                    sResRNE3 = _sResRNEn;
                    dResRNE3 = _dResRNEn;
                    pasoRNE3 = _pasoRNEn;
                    break;

                case "ensayo 4":

                    sNameEnsayo4 = _sNameEnsayoN;
                    sResRNE4 = _sResRNEn;
                    dResRNE4 = _dResRNEn;
                    pasoRNE4 = _pasoRNEn;
                    break;

                case "ensayo 5":

                    sNameEnsayo5 = _sNameEnsayoN;
                    sResRNE5 = _sResRNEn;
                    dResRNE5 = _dResRNEn;
                    pasoRNE5 = _pasoRNEn;
                    break;

                case "ensayo 6":

                    sNameEnsayo6 = _sNameEnsayoN;
                    sResRNE6 = _sResRNEn;
                    dResRNE6 = _dResRNEn;
                    pasoRNE6 = _pasoRNEn;
                    break;

                case "ensayo 7":

                    sNameEnsayo7 = _sNameEnsayoN;
                    sResRNE7 = _sResRNEn;
                    dResRNE7 = _dResRNEn;
                    pasoRNE7 = _pasoRNEn;
                    break;

                case "ensayo 8":

                    sNameEnsayo8 = _sNameEnsayoN;
                    sResRNE8 = _sResRNEn;
                    dResRNE8 = _dResRNEn;
                    pasoRNE8 = _pasoRNEn;
                    break;
            }

        }

        /// <summary>
        /// Re-reads EnsayosCV and Temperaturas, validates every CV test row for the current input
        /// row, and loads the Lambda tables at each passing test's minimum and maximum thickness.
        /// It then fills mInterpol for test _ensayo at thickness _pMicras by interpolating linearly
        /// between those two tables.
        /// </summary>
        private static void InterpolarValoresEQ(String _ensayo, Double _pMicras)
        {
            // This local nEnsayo hides the static field of the same name, so the static keeps the
            // value set by CalculoEnsayosEspesorCV.
            String nEnsayo, sEspesor;
            Double dEspesor, _EspMax, lambda;
            int x = 0;

            // Assigning the string here relies on cnn being closed, which holds because Fill
            // closes it after each query.
            cnn.ConnectionString = sConnEQ;
            OleDbDataAdapter ad = new OleDbDataAdapter("SELECT * FROM EnsayosCV", cnn);
            DataSet ds = new DataSet();
            ad.Fill(ds, "EnsayosCV");

            // Same shared connection, filled again after the first query has closed it.
            OleDbDataAdapter ad2 = new OleDbDataAdapter("SELECT * FROM Temperaturas", cnn);
            DataSet ds2 = new DataSet();
            ad2.Fill(ds2, "Temperaturas");

            DataTable dt = ds.Tables[0];
            DataTable dt2 = ds2.Tables[0];

            foreach (DataRow item in dt.Rows)
            {
                nEnsayo = Convert.ToString(item["Ensayo"]);

                // Row counters restart for each test row. Rows are stored in the order
                // Temperaturas returns them, and the bisection reads row i as 25 + 50·i °C, so
                // each test and thickness needs its rows in that order, with at most 21.
                int ie1Min = 0;
                int ie2Max = 0;

                switch (nEnsayo)
                {
                    case "Ensayo 1":
                        // Reset first, so a check skipped for this row does not inherit a true
                        // value from the previous test row.
                        ffValido = false;
                        ePerfil = false;
                        tempCritValido = false;

                        // Overwrites the shared profile flags and range fields that the checks
                        // below read.
                        loadRecordCV(item);
                        sEspesor = Convert.ToString(item["Nombre"]);
                        sNameEnsayo1 = sEspesor;

                        // A test already excluded for this input row, or marked as omitted, is
                        // skipped entirely and keeps its old tables.
                        if (!OmitirEnsayo && checkTest1)
                        {

                            // Each check runs only when the previous one passed. ffenEnsayo also
                            // sets AmVCalculo, which the heating loop reads after this method
                            // returns, so the value used is the one from the last test row that
                            // reached that check.
                            perfilenEnsayo("ensayo 1", profile);
                            if (!ePerfil) { log.WriteLine(DateTime.Now + " {0}-Test 1 (LV)-The profile is not contemplated in test.", profile); }
                            if (ePerfil)
                            {
                                // On success AmVCalculo is now this test's working section factor.
                                ffenEnsayo("Ensayo 1", AmV);
                                if (!ffValido) { log.WriteLine(DateTime.Now + "{0}-Test 1 (LV)-The Form Factor {1} is not contemplated in test.", profile, AmV); }
                            }
                            if (ePerfil && ffValido)
                            {
                                // Comprobar si la tempertura de la tabla de perfiles esta dentro de la curva
                                tempCritenEnsayo("Ensayo 1", TempCritica);
                                if (!tempCritValido) { log.WriteLine(DateTime.Now + " {0}-Test 1 (LV)-The critical temperature {1} is not contemplated in test.", profile, TempCritica); }
                            }

                            if (ePerfil & ffValido & tempCritValido)
                            {
                                // The test's thickness pair, which also serves as the
                                // interpolation endpoints in mEnsayos row 0.
                                dEspesor = Convert.ToDouble(item["EspesorMin"]);
                                _EspMax = Convert.ToDouble(item["EspesorMax"]);
                                mEnsayos[0, 0] = dEspesor;
                                mEnsayos[0, 1] = _EspMax;

                                // Scans the whole Temperaturas table on each call.
                                foreach (DataRow _item in dt2.Rows)
                                {
                                    nEnsayo = Convert.ToString(_item["Nombre"]);
                                    lambda = Convert.ToDouble(_item["Espesor"]);

                                    // The Espesor column picks the table: rows at the minimum
                                    // thickness go to mEns1Min and rows at the maximum go to
                                    // mEns1Max. Rows at other thicknesses are ignored, and when
                                    // both thicknesses are equal only the Min table fills.
                                    if (nEnsayo == sEspesor & lambda == dEspesor)
                                    {
                                        mEns1Min[ie1Min, 0] = Convert.ToInt32(_item["Temperatura"]);
                                        mEns1Min[ie1Min, 1] = Convert.ToDouble(_item["Lambda"]);
                                        ie1Min += 1;
                                    }
                                    else if (nEnsayo == sEspesor & lambda == _EspMax)
                                    {
                                        mEns1Max[ie2Max, 0] = Convert.ToInt32(_item["Temperatura"]);
                                        mEns1Max[ie2Max, 1] = Convert.ToDouble(_item["Lambda"]);
                                        ie2Max += 1;
                                    }
                                }

                                // Tells the caller that test 1 validated in this call.
                                CVE1Val = true;
                            }
                            else
                            {
                                // Excludes test 1 for the rest of this input row: later calls skip
                                // it, and CalculoEnsayosEspesorCV does not start its bisection.
                                checkTest1 = false;

                                // Records the rejection for this pass; CalculoEnsayosEspesorCV
                                // clears it at the end.
                                if (!pasoCVE1)
                                {
                                    pasoCVE1 = true;
                                }
                            }
                        }

                        break;

                    // Same validation and loading as test 1, into mEns2Min, mEns2Max and mEnsayos
                    // row 1.
                    case "Ensayo 2":

                        ffValido = false;
                        ePerfil = false;
                        tempCritValido = false;

                        loadRecordCV(item);
                        sEspesor = Convert.ToString(item["Nombre"]);
                        sNameEnsayo2 = sEspesor;

                        if (!OmitirEnsayo && checkTest2)
                        {

                            perfilenEnsayo("ensayo 2", profile);
                            if (!ePerfil) { log.WriteLine(DateTime.Now + " {0}-Test 2 (LV)-The profile is not contemplated in test.", profile); }
                            if (ePerfil)
                            {
                                ffenEnsayo("Ensayo 2", AmV);
                                if (!ffValido) { log.WriteLine(DateTime.Now + "{0}-Test 2 (LV)-The Form Factor {1} is not contemplated in test.", profile, AmV); }
                            }
                            if (ePerfil && ffValido)
                            {
                                tempCritenEnsayo("Ensayo 2", TempCritica);
                                if (!tempCritValido) { log.WriteLine(DateTime.Now + " {0}-Test 2 (LV)-The critical temperature {1} is not contemplated in test.", profile, TempCritica); }
                            }

                            if (ePerfil && ffValido && tempCritValido)
                            {
                                dEspesor = Convert.ToDouble(item["EspesorMin"]);
                                _EspMax = Convert.ToDouble(item["EspesorMax"]);
                                mEnsayos[1, 0] = dEspesor;
                                mEnsayos[1, 1] = _EspMax;

                                foreach (DataRow _item in dt2.Rows)
                                {
                                    nEnsayo = Convert.ToString(_item["Nombre"]);
                                    lambda = Convert.ToDouble(_item["Espesor"]);

                                    if (nEnsayo == sEspesor & lambda == dEspesor)
                                    {
                                        mEns2Min[ie1Min, 0] = Convert.ToInt32(_item["Temperatura"]);
                                        mEns2Min[ie1Min, 1] = Convert.ToDouble(_item["Lambda"]);
                                        ie1Min += 1;
                                    }
                                    else if (nEnsayo == sEspesor & lambda == _EspMax)
                                    {
                                        mEns2Max[ie2Max, 0] = Convert.ToInt32(_item["Temperatura"]);
                                        mEns2Max[ie2Max, 1] = Convert.ToDouble(_item["Lambda"]);
                                        ie2Max += 1;
                                    }

                                }

                                CVE2Val = true;
                            }
                            else
                            {
                                checkTest2 = false;

                                if (!pasoCVE2)
                                {
                                    pasoCVE2 = true;
                                }
                            }
                        }

                        break;

                    // Same validation and loading as test 1, into mEns3Min, mEns3Max and mEnsayos
                    // row 2.
                    case "Ensayo 3":

                        ffValido = false;
                        ePerfil = false;
                        tempCritValido = false;

                        loadRecordCV(item);
                        sEspesor = Convert.ToString(item["Nombre"]);
                        sNameEnsayo3 = sEspesor;

                        if (!OmitirEnsayo && checkTest3)
                        {

                            perfilenEnsayo("ensayo 3", profile);
                            if (!ePerfil) { log.WriteLine(DateTime.Now + " {0}-Test 3 (LV)-The profile is not contemplated in test.", profile); }
                            if (ePerfil)
                            {
                                ffenEnsayo("Ensayo 3", AmV);
                                if (!ffValido) { log.WriteLine(DateTime.Now + "{0}-Test 3 (LV)-The Form Factor {1} is not contemplated in test.", profile, AmV); }
                            }
                            if (ePerfil && ffValido)
                            {
                                tempCritenEnsayo("Ensayo 3", TempCritica);
                                if (!tempCritValido) { log.WriteLine(DateTime.Now + " {0}-Test 3 (LV)-The critical temperature {1} is not contemplated in test.", profile, TempCritica); }
                            }

                            if (ePerfil && ffValido && tempCritValido)
                            {

                                dEspesor = Convert.ToDouble(item["EspesorMin"]);
                                _EspMax = Convert.ToDouble(item["EspesorMax"]);
                                mEnsayos[2, 0] = dEspesor;
                                mEnsayos[2, 1] = _EspMax;

                                foreach (DataRow _item in dt2.Rows)
                                {
                                    nEnsayo = Convert.ToString(_item["Nombre"]);
                                    lambda = Convert.ToDouble(_item["Espesor"]);

                                    if (nEnsayo == sEspesor & lambda == dEspesor)
                                    {
                                        mEns3Min[ie1Min, 0] = Convert.ToInt32(_item["Temperatura"]);
                                        mEns3Min[ie1Min, 1] = Convert.ToDouble(_item["Lambda"]);
                                        ie1Min += 1;
                                    }
                                    else if (nEnsayo == sEspesor & lambda == _EspMax)
                                    {
                                        mEns3Max[ie2Max, 0] = Convert.ToInt32(_item["Temperatura"]);
                                        mEns3Max[ie2Max, 1] = Convert.ToDouble(_item["Lambda"]);
                                        ie2Max += 1;
                                    }

                                }

                                CVE3Val = true;
                            }
                            else
                            {
                                checkTest3 = false;

                                if (!pasoCVE3)
                                {
                                    pasoCVE3 = true;
                                }
                            }
                        }

                        break;

                    // Same validation and loading as test 1, into mEns4Min, mEns4Max and mEnsayos
                    // row 3.
                    case "Ensayo 4":

                        ffValido = false;
                        ePerfil = false;
                        tempCritValido = false;

                        loadRecordCV(item);
                        sEspesor = Convert.ToString(item["Nombre"]);
                        sNameEnsayo4 = sEspesor;

                        if (!OmitirEnsayo && checkTest4)
                        {

                            perfilenEnsayo("ensayo 4", profile);
                            if (!ePerfil) { log.WriteLine(DateTime.Now + " {0}-Test 4 (LV)-The profile is not contemplated in test.", profile); }
                            if (ePerfil)
                            {
                                ffenEnsayo("Ensayo 4", AmV);
                                if (!ffValido) { log.WriteLine(DateTime.Now + "{0}-Test 4 (LV)-The Form Factor {1} is not contemplated in test.", profile, AmV); }
                            }
                            if (ePerfil && ffValido)
                            {
                                tempCritenEnsayo("Ensayo 4", TempCritica);
                                if (!tempCritValido) { log.WriteLine(DateTime.Now + " {0}-Test 4 (LV)-The critical temperature {1} is not contemplated in test.", profile, TempCritica); }
                            }


                            if (ePerfil && ffValido && tempCritValido)
                            {
                                dEspesor = Convert.ToDouble(item["EspesorMin"]);
                                _EspMax = Convert.ToDouble(item["EspesorMax"]);
                                mEnsayos[3, 0] = dEspesor;
                                mEnsayos[3, 1] = _EspMax;

                                foreach (DataRow _item in dt2.Rows)
                                {
                                    nEnsayo = Convert.ToString(_item["Nombre"]);
                                    lambda = Convert.ToDouble(_item["Espesor"]);

                                    if (nEnsayo == sEspesor & lambda == dEspesor)
                                    {
                                        mEns4Min[ie1Min, 0] = Convert.ToInt32(_item["Temperatura"]);
                                        mEns4Min[ie1Min, 1] = Convert.ToDouble(_item["Lambda"]);
                                        ie1Min += 1;
                                    }
                                    else if (nEnsayo == sEspesor & lambda == _EspMax)
                                    {
                                        mEns4Max[ie2Max, 0] = Convert.ToInt32(_item["Temperatura"]);
                                        mEns4Max[ie2Max, 1] = Convert.ToDouble(_item["Lambda"]);
                                        ie2Max += 1;
                                    }

                                }

                                CVE4Val = true;
                            }
                            else
                            {
                                checkTest4 = false;

                                if (!pasoCVE4)
                                {
                                    pasoCVE4 = true;
                                }

                            }
                        }

                        break;

                    // Same validation and loading as test 1, into mEns5Min, mEns5Max and mEnsayos
                    // row 4.
                    case "Ensayo 5":

                        ffValido = false;
                        ePerfil = false;
                        tempCritValido = false;

                        loadRecordCV(item);
                        sEspesor = Convert.ToString(item["Nombre"]);
                        sNameEnsayo5 = sEspesor;

                        if (!OmitirEnsayo && checkTest5)
                        {

                            perfilenEnsayo("ensayo 5", profile);
                            if (!ePerfil) { log.WriteLine(DateTime.Now + " {0}-Test 5 (LV)-The profile is not contemplated in test.", profile); }
                            if (ePerfil)
                            {
                                ffenEnsayo("Ensayo 5", AmV);
                                if (!ffValido) { log.WriteLine(DateTime.Now + "{0}-Test 5 (LV)-The Form Factor {1} is not contemplated in test.", profile, AmV); }
                            }
                            if (ePerfil && ffValido)
                            {
                                tempCritenEnsayo("Ensayo 5", TempCritica);
                                if (!tempCritValido) { log.WriteLine(DateTime.Now + " {0}-Test 5 (LV)-The critical temperature {1} is not contemplated in test.", profile, TempCritica); }
                            }

                            if (ePerfil && ffValido && tempCritValido)
                            {
                                dEspesor = Convert.ToDouble(item["EspesorMin"]);
                                _EspMax = Convert.ToDouble(item["EspesorMax"]);
                                mEnsayos[4, 0] = dEspesor;
                                mEnsayos[4, 1] = _EspMax;

                                foreach (DataRow _item in dt2.Rows)
                                {
                                    nEnsayo = Convert.ToString(_item["Nombre"]);
                                    lambda = Convert.ToDouble(_item["Espesor"]);

                                    if (nEnsayo == sEspesor & lambda == dEspesor)
                                    {
                                        mEns5Min[ie1Min, 0] = Convert.ToInt32(_item["Temperatura"]);
                                        mEns5Min[ie1Min, 1] = Convert.ToDouble(_item["Lambda"]);
                                        ie1Min += 1;
                                    }
                                    else if (nEnsayo == sEspesor & lambda == _EspMax)
                                    {
                                        mEns5Max[ie2Max, 0] = Convert.ToInt32(_item["Temperatura"]);
                                        mEns5Max[ie2Max, 1] = Convert.ToDouble(_item["Lambda"]);
                                        ie2Max += 1;
                                    }

                                }

                                CVE5Val = true;
                            }
                            else
                            {
                                checkTest5 = false;

                                if (!pasoCVE5)
                                {
                                    pasoCVE5 = true;
                                }
                            }
                        }

                        break;
                }

            }

            // Only the test being bisected gets its interpolation. When that test has been
            // excluded, mInterpol keeps what the previous call left in it.
            switch (_ensayo)
            {

                case "Ensayo 1":
                    if (checkTest1)
                    {
                        for (x = 0; x < 21; x++)
                        {
                            mInterpol[x, 0] = mEns1Min[x, 0];
                            // Linear in thickness for each temperature row: Lambda = LambdaMin +
                            // (d − dMin)·(LambdaMax − LambdaMin)/(dMax − dMin). With dMin 500 at
                            // 0.10, dMax 1500 at 0.20 and d 1000, the result is 0.15. Equal
                            // thicknesses divide by zero and give infinity or NaN.
                            mInterpol[x, 1] = mEns1Min[x, 1] + ((_pMicras - mEnsayos[0, 0]) * ((mEns1Max[x, 1] - mEns1Min[x, 1]) / (mEnsayos[0, 1] - mEnsayos[0, 0])));
                        }
                    }
                    break;

                case "Ensayo 2":

                    if (checkTest2)
                    {
                        for (x = 0; x < 21; x++)
                        {
                            mInterpol[x, 0] = mEns2Min[x, 0];
                            // Same formula for tests 2 to 5, each with its own row of mEnsayos.
                            mInterpol[x, 1] = mEns2Min[x, 1] + ((_pMicras - mEnsayos[1, 0]) * ((mEns2Max[x, 1] - mEns2Min[x, 1]) / (mEnsayos[1, 1] - mEnsayos[1, 0])));
                        }
                    }
                    break;

                case "Ensayo 3":

                    if (checkTest3)
                    {
                        for (x = 0; x < 21; x++)
                        {
                            mInterpol[x, 0] = mEns3Min[x, 0];
                            mInterpol[x, 1] = mEns3Min[x, 1] + ((_pMicras - mEnsayos[2, 0]) * ((mEns3Max[x, 1] - mEns3Min[x, 1]) / (mEnsayos[2, 1] - mEnsayos[2, 0])));

                        }
                    }
                    break;

                case "Ensayo 4":

                    if (checkTest4)
                    {
                        for (x = 0; x < 21; x++)
                        {
                            mInterpol[x, 0] = mEns4Min[x, 0];
                            mInterpol[x, 1] = mEns4Min[x, 1] + ((_pMicras - mEnsayos[3, 0]) * ((mEns4Max[x, 1] - mEns4Min[x, 1]) / (mEnsayos[3, 1] - mEnsayos[3, 0])));

                        }
                    }
                    break;

                case "Ensayo 5":

                    if (checkTest5)
                    {
                        for (x = 0; x < 21; x++)
                        {
                            mInterpol[x, 0] = mEns5Min[x, 0];
                            mInterpol[x, 1] = mEns5Min[x, 1] + ((_pMicras - mEnsayos[4, 0]) * ((mEns5Max[x, 1] - mEns5Min[x, 1]) / (mEnsayos[4, 1] - mEnsayos[4, 0])));

                        }
                    }
                    break;
            }

        }
    }
}
