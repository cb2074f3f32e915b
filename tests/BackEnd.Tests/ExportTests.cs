/*
 * Exercises SQLData, which writes the rows of each table in GVals.SelectedTables to a .sql file in
 * a folder, with one statement per line. It is driven directly through Run, and through the
 * Progress and frmSQLData windows. Run attaches the three event handlers before calling
 * ProgressExecute, as the task expects. xUnit builds a new instance for each test, so each test
 * gets its own temporary folder from the field initializer. The main test executes the written
 * file line by line and compares the rows, so quotes, backslashes, NULL, dates, booleans and
 * decimals must all round-trip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SQLEndia;
using SQLEndia.common;
using SQLEndia.progress;
using Xunit;

namespace BackEnd.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// A unique folder per test instance, so files left by one test can't satisfy another
        /// test's File.Exists checks.
        /// </summary>
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "backend-export-" + Guid.NewGuid().ToString("N"))).FullName;
        List<string> messages = new List<string>();

        /// <summary>Runs the task with its handlers attached, as ProgressForm attaches them.</summary>
        void Run(SQLData task, params string[] tables)
        {
            GVals.SelectedTables = new ArrayList(tables);
            task.MaxValueEvent += i => { };
            task.ProgressEvent += i => { };
            // Messages are trimmed before they are stored; the cancel test expects exactly one
            // message, the first table's name.
            task.FormMessageEvent += m => messages.Add(m.Trim());
            task.ProgressExecute();
        }

        /// <summary>
        /// Joins the rows, in ID order, into one string with dates in sortable ISO form, so the
        /// rows before export and after reload compare as plain strings.
        /// </summary>
        static string Rows(string table) =>
            string.Join("|", GCom.GetDataSet("SELECT * FROM " + table + " ORDER BY ID").Tables[0].Rows.Cast<DataRow>()
                .Select(r => string.Join(",", r.ItemArray.Select(v => v is DateTime d ? d.ToString("s") : v.ToString()))));

        [Theory]
        [InlineData("MySQL", "DATETIME")]
        [InlineData("PostgreSQL", "TIMESTAMP")]
        public void ExportedRowsLoadBackIntoTheirDatabase(string kind, string date)
        {
            Db.Use(kind);
            // The C# text \\\\ is the SQL literal \\. MySQL reads that literal as one stored
            // backslash.
            Db.Table("BE_EXP1", "ID INT, TXT VARCHAR(40), N VARCHAR(10), D " + date + ", B BOOLEAN, R DECIMAL(6,2)",
                "1, 'it''s a \\\\ back', NULL, '2021-02-03 04:05:06', TRUE, 1.5",
                "2, 'x', 'y', NULL, FALSE, -2");
            // PostgreSQL takes backslashes in literals as they stand, so row 1 is rewritten with
            // one backslash to match what MySQL stores.
            if (kind == "PostgreSQL") GCom.ExecuteSQL("UPDATE BE_EXP1 SET TXT = 'it''s a \\ back' WHERE ID = 1");
            // An empty table, for which no file may be written.
            Db.Table("BE_EXP0", "ID INT");
            string before = Rows("BE_EXP1");
            Assert.Contains("it's a \\ back", before);

            Run(new SQLData(folder), "BE_EXP1", "BE_EXP0");

            Assert.False(File.Exists(Path.Combine(folder, "BE_EXP0.sql")));
            // Empties the table so that the reload alone has to recreate every row.
            GCom.ExecuteSQL("DELETE FROM BE_EXP1");
            foreach (string line in File.ReadAllLines(Path.Combine(folder, "BE_EXP1.sql")))
                GCom.ExecuteSQL(line);
            Assert.Equal(before, Rows("BE_EXP1"));
        }

        [Fact]
        public void CancelStopsAfterTheCurrentTable()
        {
            Db.Use("MySQL");
            Db.Table("BE_EXP1", "ID INT", "1");
            Db.Table("BE_EXP2", "ID INT", "2");
            SQLData task = new SQLData(folder);
            // Cancels from the first message: the task finishes the table it is on and starts no
            // other.
            task.FormMessageEvent += m => task.ProgressCancel();

            Run(task, "BE_EXP1", "BE_EXP2");

            Assert.Equal(new[] { "BE_EXP1" }, messages);
            Assert.True(File.Exists(Path.Combine(folder, "BE_EXP1.sql")));
            Assert.False(File.Exists(Path.Combine(folder, "BE_EXP2.sql")));
        }

        [Fact]
        public void AnUnknownDatabaseKindIsNotSupported()
        {
            Db.Use("MySQL");
            // DBType is changed after Use, so the connection stays valid and only the unknown kind
            // can cause the throw.
            GVals.DBType = "DB2";
            Assert.Throws<NotSupportedException>(() => Run(new SQLData(folder), "BE_EXP1"));
        }

        [Fact]
        public void AnEmptyTableExportEndsWhileTheExportDialogIsStillTheActiveWindow()
        {
            Db.Use("MySQL");
            Db.Table("BE_EXP0", "ID INT");
            GVals.SelectedTables = new ArrayList();
            try
            {
                // The export dialog runs modally. The second step acts on the message form with an
                // OK button that appears once the export ends.
                Ui.Drive(() => new frmSQLData().ShowDialog(),
                    ("frmSQLData", f =>
                    {
                        Ui.Get<ComboBox>(f, "cmbTables").SelectedItem = "BE_EXP0";
                        X11.SetActive(f);   // the window manager has not activated the progress window yet
                        Ui.Cmd(f, 2);
                    }),
                    ("DialogForm", f => f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick()));
            }
            finally
            {
                // Clears _NET_ACTIVE_WINDOW even when the test fails, so later tests don't see a
                // stale active form.
                X11.SetActive(null);
            }
            // The table chosen in the dialog replaces the earlier empty selection.
            Assert.Equal(new ArrayList { "BE_EXP0" }, GVals.SelectedTables);
        }

        [Fact]
        public void TheProgressWindowRunsTheTaskAndShowsItsError()
        {
            Db.Use("MySQL");
            Db.Table("BE_EXP1", "ID INT", "1");
            GVals.SelectedTables = new ArrayList { "BE_EXP1" };
            // With no steps, Drive only guards: the task must finish and the progress window must
            // close by itself.
            Ui.Drive(() => new Progress(new SQLData(folder)).Execute());
            Assert.True(File.Exists(Path.Combine(folder, "BE_EXP1.sql")));

            GVals.SelectedTables = new ArrayList { "BE_NO_SUCH_TABLE" };
            // A missing table makes the progress window show an error message box. Its title is
            // checked below.
            var shown = Ui.Drive(() => new Progress(new SQLData(folder)).Execute(), Ui.Message);
            Assert.StartsWith("エラー情報:", shown[0]);
        }
    }
}
