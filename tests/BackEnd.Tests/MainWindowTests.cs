/*
 * Drives frmMain through its private Gen_Act_Cmd method and its private controls. The tests cover
 * choosing a database, running a script and a query into the grid, find and replace, turning an
 * UPDATE into a SELECT, the single-table template and the quick view. Each test gets a new frmMain
 * from the field initializer and sets its database with Db.Use. Modal dialogs are handled by
 * Ui.Drive steps in the order they are expected to open, and each message box text is returned as
 * title:text.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SQLEndia;
using Xunit;

namespace BackEnd.Tests
{
    public class MainWindowTests
    {
        frmMain main = new frmMain();
        RichTextBox Editor => Ui.Get<RichTextBox>(main, "txtContent");

        [Fact]
        public void TheSelectionDialogConnectsOnlyWhenTheTestPasses()
        {
            Db.Use("PostgreSQL");
            GVals.IsDBValid = false;
            var shown = Ui.Drive(() => Ui.Cmd(main, 1),
                ("frmSelectDB", f =>
                {
                    Ui.Get<ComboBox>(f, "cmbDBType").SelectedItem = "MySQL";
                    // Appending x spoils the MySQL string, so the next action shows an error
                    // message box, whose title is checked below.
                    Ui.Get<TextBox>(f, "txtDBString").Text += "x";
                    Ui.Cmd(f, 4);
                }),
                Ui.Message,
                ("frmSelectDB", f =>
                {
                    Ui.Cmd(f, 2);
                    Ui.Cmd(f, 4);
                }));
            Assert.StartsWith("エラー情報:", shown[0]);
            // The saved MySQL string ends up in DBString, not the copy edited with x.
            Assert.Equal("MySQL", GVals.DBType);
            Assert.Equal(GVals.MySQLString, GVals.DBString);
            Assert.Equal(3, GVals.DBIndex);
            Assert.True(GVals.IsDBValid && GVals.DB_KAKUTEI_CLICK);
            // The main window's title ends with the chosen kind in brackets.
            Assert.EndsWith("[MySQL]", main.Text);
        }

        [Fact]
        public void RunsAScriptThenShowsASelectInTheGrid()
        {
            Db.Use("PostgreSQL");
            Db.Table("BE_RUN", "ID INT, NAME VARCHAR(20)");
            // Two statements: one holds a semicolon inside quotes and the other spans two lines.
            // Both rows load only if the script is split at semicolons outside literals.
            Editor.Text = "INSERT INTO BE_RUN VALUES (1, 'a;b');\r\nINSERT INTO BE_RUN\r\nVALUES (2, 'c');";
            Ui.Cmd(main, 3);
            Editor.Text = "SELECT * FROM BE_RUN ORDER BY ID";
            Ui.Cmd(main, 3);

            DataGrid grid = Ui.Get<DataGrid>(main, "grdResult");
            DataTable table = ((DataSet)grid.DataSource).Tables[0];
            // PostgreSQL returns the column name in lower case, so rows are read through "name".
            Assert.Equal(new object[] { "a;b", "c" }, table.Rows.Cast<DataRow>().Select(r => r["name"]));
            // The grid's table style is mapped to the table named in the query.
            Assert.Equal("BE_RUN", grid.TableStyles[0].MappingName);
        }

        [Fact]
        public void AnSqlErrorOrNoDatabaseIsRefusedWithAMessage()
        {
            Db.Use("MySQL");
            Editor.Text = "SELECT * FROM BE_NO_SUCH_TABLE";
            // An unknown table gives an error message box. Running the same command with no valid
            // database then gives a second message.
            var shown = Ui.Drive(() => Ui.Cmd(main, 3), Ui.Message);
            GVals.IsDBValid = false;
            shown.AddRange(Ui.Drive(() => Ui.Cmd(main, 3), Ui.Message));
            Assert.StartsWith("エラー情報:", shown[0]);
            Assert.Contains("DB接続", shown[1]);
        }

        [Fact]
        public void FindsAndReplacesInTheEditorAndRefusesAnEmptyFindText()
        {
            Editor.Text = "select a from t where a = 1";
            Ui.Drive(() => Ui.Cmd(main, 7),
                ("frmFind", f =>
                {
                    // An empty find text is refused with a message box, and the form stays open
                    // for the next step.
                    Ui.Get<TextBox>(f, "txtFind").Text = "";
                    Ui.Cmd(f, 2);
                }),
                Ui.Message,
                ("frmFind", f =>
                {
                    Ui.Get<TextBox>(f, "txtFind").Text = "A";
                    Ui.Get<TextBox>(f, "txtReplace").Text = "bb";
                    // The find text A matches the lower-case a, so the search ignores case, and
                    // both a's become bb.
                    Ui.Cmd(f, 3);
                }));
            Assert.Equal("select bb from t where bb = 1", Editor.Text);

            Ui.Drive(() => Ui.Cmd(main, 7), ("frmFind", f =>
            {
                Ui.Get<TextBox>(f, "txtFind").Text = "BB";
                Ui.Cmd(f, 2);
            }));
            // Index 7 is the first b: "select " takes 7 characters. Matches found by the second
            // search are painted red.
            Editor.Select(7, 1);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), Editor.SelectionColor.ToArgb());
        }

        [Fact]
        public void ConvertsAnUpdateInTheEditorToItsSelect()
        {
            Editor.Text = "UPDATE EMP SET SAL = 1 WHERE ID = 5";
            Ui.Cmd(main, 4);
            // Everything from WHERE onward is kept, followed by a trailing space.
            Assert.Equal("SELECT * FROM EMP WHERE ID = 5 ", Editor.Text);
        }

        [Fact]
        public void PutsTheSingleTableTemplateIntoTheEditor()
        {
            Db.Use("MySQL");
            Db.Table("BE_ONE", "ID INT");
            Ui.Drive(() => Ui.Cmd(main, 5), ("frmSingleTableSQL", f =>
            {
                Ui.Get<ComboBox>(f, "cmbTables").SelectedItem = "BE_ONE";
                Ui.Cmd(f, 2);
            }));
            Assert.Equal("SELECT * FROM BE_ONE", Editor.Text);
        }

        [Fact]
        public void QuickViewListsTheTables()
        {
            Db.Use("PostgreSQL");
            Db.Table("BE_QUICK", "ID INT");
            Ui.Cmd(main, 12);
            // The quick view opens without blocking, so the test finds it among the open forms and
            // closes it itself.
            Form view = Application.OpenForms.Cast<Form>().Last(f => f is frmQuickView);
            // Lower case because PostgreSQL folds the unquoted table name.
            Assert.Contains("be_quick", Ui.Get<ListView>(view, "lstTables").Items.Cast<ListViewItem>().Select(i => i.Text));
            view.Close();
        }
    }
}
