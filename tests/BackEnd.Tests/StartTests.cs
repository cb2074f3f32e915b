/*
 * Runs the built BackEnd.exe under mono in a copied folder. It checks that startup fills setup.ini
 * and writes the version to the registry. The other tests call GCom's SQL text helpers,
 * SetSqlColor and INIUtil directly. The program is a separate process that keeps running, so the
 * test polls the ini file and then kills the process.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using com.primos.util;
using Microsoft.Win32;
using SQLEndia;
using Xunit;

namespace BackEnd.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartRewritesSetupIniAndRecordsTheVersion()
        {
            // A copy of the build output, so the setup.ini that Db.Use reads for other tests is
            // left unchanged.
            string dir = Path.Combine(Path.GetTempPath(), "backend-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(Db.Dir))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            string ini = Path.Combine(dir, "setup.ini");
            // Holds a value with an equals sign that must be kept, an empty ODBC value, and no
            // entries for the other kinds.
            File.WriteAllText(ini, "[setup]\nMySQL = server=localhost;database=x=y\nODBC = \n");

            Process p = Process.Start(new ProcessStartInfo("mono", "BackEnd.exe") { WorkingDirectory = dir, UseShellExecute = false });
            try
            {
                // Polls up to 300 times every 100 ms, about 30 seconds, for the PostgreSQL key to
                // appear. It then waits half a second more before checking that the process is
                // still running.
                for (int i = 0; i < 300 && !File.ReadAllText(ini).Contains("PostgreSQL = "); i++) Thread.Sleep(100);
                Thread.Sleep(500);
                Assert.False(p.HasExited);
            }
            finally
            {
                p.Kill();
            }
            typeof(GVals).TypeInitializer.Invoke(null, null);   // back to the defaults that other tests changed
            INIUtil read = new INIUtil(ini);
            Assert.Equal("server=localhost;database=x=y", read.ReadString("setup", "MySQL"));
            // The empty ODBC value is replaced with the default string, while MySQL's non-empty
            // value is kept as written.
            Assert.Equal(GVals.ODBCString, read.ReadString("setup", "ODBC"));
            Assert.Equal(GVals.SQLServerString, read.ReadString("setup", "SQLServer"));
            Assert.Equal(GVals.OracleString, read.ReadString("setup", "Oracle"));
            Assert.Equal(GVals.PostgreSQLString, read.ReadString("setup", "PostgreSQL"));
            Assert.Equal(GMain.VERSION, Registry.CurrentUser.OpenSubKey("Software\\SQLEndia").GetValue("ver"));
        }

        [Fact]
        public void IsSingleSQLIgnoresSemicolonsInQuotesAndAtTheEnd()
        {
            // The semicolon inside quotes and the trailing one followed by spaces don't count as
            // separators.
            Assert.True(GCom.IsSingleSQL("SELECT * FROM T WHERE A = 'x;y' ;  "));
            Assert.False(GCom.IsSingleSQL("DELETE FROM T; DELETE FROM U"));
        }

        [Fact]
        public void SetStringInFrontBackOfCharPutsOneStatementALine()
        {
            // A CRLF follows each semicolon outside quotes, and the spaces after it are dropped.
            // The one inside 'a;b' is left alone, and the last statement also gets a CRLF.
            Assert.Equal("INSERT INTO T VALUES ('a;b');\r\nDELETE FROM U;\r\nSELECT 1\r\n",
                GCom.SetStringInFrontBackOfChar("INSERT INTO T VALUES ('a;b');  DELETE FROM U; SELECT 1 ", ";", "\r\n"));
        }

        [Fact]
        public void ConvertUpdateToSelectKeepsTheWhereAndItsLiterals()
        {
            Assert.Equal("SELECT * FROM EMP WHERE NAME = 'A B' AND ID = 5 ",
                GCom.ConvertUpdateToSelect("UPDATE EMP\r\nSET SAL = 1\r\nWHERE NAME = 'A B' AND ID = 5"));
            // WHERE is found in any case. SET and its assignments are dropped, while the table and
            // the condition keep their own case.
            Assert.Equal("SELECT * FROM emp where ename = 'King' ", GCom.ConvertUpdateToSelect("update emp set deptno = 10 where ename = 'King'"));
            // With no WHERE, only the table remains.
            Assert.Equal("SELECT * FROM EMP ", GCom.ConvertUpdateToSelect("UPDATE EMP SET SAL = 1"));
            // A statement that is not an UPDATE yields an empty string.
            Assert.Equal("", GCom.ConvertUpdateToSelect("DELETE FROM EMP"));
        }

        [Fact]
        public void SetSqlColorPaintsKeywordsButNotInsideWordsOrLiterals()
        {
            RichTextBox txt = new RichTextBox { Text = "SELECT ASSET FROM T WHERE X = 'FROM'" };
            GCom.SetSqlColor(txt);
            // Returns the colour of the single character at index i.
            Func<int, Color> at = i => { txt.Select(i, 1); return txt.SelectionColor; };
            Assert.Equal(Color.Blue.ToArgb(), at(0).ToArgb());           // SELECT
            // ASSET starts at index 7 and stays black even though it begins with AS.
            Assert.Equal(Color.Black.ToArgb(), at(7).ToArgb());          // AS of ASSET
            Assert.Equal(Color.Blue.ToArgb(), at(13).ToArgb());          // FROM
            // Index 32 is the R inside the quoted 'FROM', which is painted as a literal.
            Assert.Equal(Color.Red.ToArgb(), at(32).ToArgb());           // 'FROM'
        }

        [Fact]
        public void IniValuesKeepTheirEqualsSignsAndMissingOnesAreEmpty()
        {
            string ini = Path.GetTempFileName();
            // Adds a key of the same name in another section, spaces around the value, and equals
            // signs inside it.
            File.WriteAllText(ini, "[other]\nMySQL = no\n[setup]\n MySQL = a=b;c \n");
            Assert.Equal("a=b;c", new INIUtil(ini).ReadString("setup", "MySQL"));
            Assert.Equal("", new INIUtil(ini).ReadString("setup", "ODBC"));
            // A missing file reads as an empty string rather than throwing.
            Assert.Equal("", new INIUtil(ini + ".none").ReadString("setup", "MySQL"));
        }
    }
}
