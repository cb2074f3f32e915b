/*
 * Drives the join wizard from frmMain through its chain of modal forms. It then checks the SQL
 * left in GVals.MultiSQL, in the editor and in GJoin. Each Ui.Drive step names a form and acts on
 * it, so the order of steps is the order in which forms must open; a step whose form never appears
 * fails the test. Tables and Condition build the steps that repeat: one for the table picker and
 * one for each column pair in the condition form. The constructor clears SelectedTables and
 * LastMainTable, which are static and would otherwise carry over from earlier tests.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using SQLEndia;
using Xunit;

namespace BackEnd.Tests
{
    public class JoinTests
    {
        /// <summary>
        /// A fresh main window per test; its editor is reached through the private txtContent
        /// field.
        /// </summary>
        frmMain main = new frmMain();
        RichTextBox Editor => Ui.Get<RichTextBox>(main, "txtContent");

        public JoinTests()
        {
            GVals.SelectedTables = new ArrayList();
            GJoin.LastMainTable = "";
        }

        /// <summary>frmSelectTables: moves the tables to the right one at a time, so their order is known, and confirms.</summary>
        static (string, System.Action<Form>) Tables(params string[] tables) => ("frmSelectTables", f =>
        {
            foreach (string table in tables)
            {
                Ui.Select(f, "lstSrc", table);
                Ui.Cmd(f, 4);
            }
            Ui.Cmd(f, 2);
        });

        static (string, System.Action<Form>) Condition(string column1, string column2) => ("frmJoinRelationDetail", f =>
        {
            Ui.Select(f, "lstTable1", column1);
            Ui.Select(f, "lstTable2", column2);
            Ui.Cmd(f, 4);
        });

        [Theory]
        [InlineData("MySQL")]
        [InlineData("PostgreSQL")]
        public void BuildsAnInnerJoinThatRuns(string kind)
        {
            Db.Use(kind);
            Db.EmpDept();
            // PostgreSQL lists unquoted names in lower case, so the list items and the expected
            // SQL differ by kind.
            string emp = kind == "MySQL" ? "EMP" : "emp", dept = kind == "MySQL" ? "DEPT" : "dept";
            string ename = emp + "." + (kind == "MySQL" ? "ENAME" : "ename"), dname = dept + "." + (kind == "MySQL" ? "DNAME" : "dname");
            string deptno = kind == "MySQL" ? "DEPTNO" : "deptno";

            Ui.Drive(() => Ui.Cmd(main, 6),
                ("frmJoinSelect", f => Ui.Cmd(f, 2)),
                Tables(emp, dept),
                ("frmJoinTableRelation", f => Ui.Cmd(f, 4)),
                ("frmJoinSelectFields", f =>
                {
                    Ui.Select(f, "lstSrc", ename);
                    Ui.Cmd(f, 4);
                    Ui.Select(f, "lstSrc", dname);
                    Ui.Cmd(f, 4);
                    Ui.Cmd(f, 2);
                }),
                ("frmJoinTableRelation", f => Ui.Cmd(f, 5)),
                ("frmJoinRelationAdd", f =>
                {
                    Ui.Select(f, "lstTable1", emp);
                    Ui.Select(f, "lstTable2", dept);
                    Ui.Cmd(f, 2);
                }),
                Condition(deptno, deptno),
                ("frmJoinRelationDetail", f => Ui.Cmd(f, 2)),
                ("frmJoinTableRelation", f => Ui.Cmd(f, 2)));

            // Expected text, exact to the space: a space before each comma and one at the end.
            string sql = "SELECT " + ename + " ," + dname + " FROM " + emp + " ," + dept + " WHERE " + emp + "." + deptno + " = " + dept + "." + deptno + " ";
            Assert.Equal(sql, GVals.MultiSQL);
            Assert.Equal(sql, Editor.Text);
            // Only KING (10) and FORD (20) have a department. NOBODY's 30 is not in DEPT, so the
            // inner join gives 2 rows.
            Assert.Equal(2, GCom.GetDataSet(sql).Tables[0].Rows.Count);
        }

        [Fact]
        public void BuildsAnOuterJoinAfterGoingBackOnce()
        {
            Db.Use("MySQL");
            Db.EmpDept();

            // After the first pass goes back, the table picker is confirmed without moving
            // anything. The outer join then still uses EMP and DEPT from the first choice.
            Ui.Drive(() => Ui.Cmd(main, 6),
                ("frmJoinSelect", f => Ui.Cmd(f, 3)),
                Tables("EMP", "DEPT"),
                ("frmJoinSelectMainTable", f => Ui.Cmd(f, 3)),
                ("frmJoinSelect", f => Ui.Cmd(f, 3)),
                ("frmSelectTables", f => Ui.Cmd(f, 2)),
                ("frmJoinSelectMainTable", f =>
                {
                    Ui.Select(f, "lstTables", "EMP");
                    Ui.Cmd(f, 2);
                }),
                ("frmJoinTableRelation", f => Ui.Cmd(f, 5)),
                ("frmJoinSelectJoinTable", f =>
                {
                    Ui.Select(f, "lstTables", "DEPT");
                    Ui.Cmd(f, 2);
                }),
                Condition("DEPTNO", "DEPTNO"),
                Condition("ENAME", GJoin.VAR),
                ("frmJoinRelationDetail", f => Ui.Cmd(f, 2)),
                ("frmJoinTableRelation", f => Ui.Cmd(f, 2)));

            Assert.Equal("SELECT * FROM EMP LEFT JOIN DEPT ON EMP.DEPTNO = DEPT.DEPTNO WHERE EMP.ENAME = @変数 ", Editor.Text);
            // The main table picked in the wizard stays in GJoin.LastMainTable after the wizard
            // ends.
            Assert.Equal("EMP", GJoin.LastMainTable);
        }

        [Fact]
        public void BuildsASelfJoinConditionFromTwoColumnsOfOneTable()
        {
            Db.Use("MySQL");
            Db.EmpDept();

            Ui.Drive(() => Ui.Cmd(main, 6),
                ("frmJoinSelect", f => Ui.Cmd(f, 2)),
                Tables("EMP"),
                ("frmJoinTableRelation", f => Ui.Cmd(f, 5)),
                ("frmJoinRelationAdd", f => Ui.Cmd(f, 2)),
                Condition("EMPNO", "DEPTNO"),
                ("frmJoinRelationDetail", f => Ui.Cmd(f, 2)),
                ("frmJoinTableRelation", f => Ui.Cmd(f, 2)));

            Assert.Equal("SELECT * FROM EMP WHERE EMP.EMPNO = EMP.DEPTNO ", Editor.Text);
        }

        [Fact]
        public void MoveAllLeftEmptiesTheChosenTablesOfAnEarlierChoice()
        {
            Db.Use("MySQL");
            Db.EmpDept();
            GVals.SelectedTables = new ArrayList { "EMP", "DEPT" };
            frmSelectTables form = new frmSelectTables();
            form.Show();
            // The earlier choice in GVals.SelectedTables fills the right-hand list when the form
            // is shown.
            Assert.Equal(2, Ui.Get<ListBox>(form, "lstDes").Items.Count);

            // Moves every item back to the left-hand list, and EMP reappears there.
            Ui.Get<Button>(form, "cmdToLeftAll").PerformClick();

            Assert.Empty(Ui.Get<ListBox>(form, "lstDes").Items);
            Assert.Contains("EMP", Ui.Get<ListBox>(form, "lstSrc").Items.Cast<string>());
            form.Close();
        }

        [Fact]
        public void AJoinClosedFromTheTitleBarLeavesTheEditorAsItWas()
        {
            Db.Use("MySQL");
            Db.EmpDept();
            Editor.Text = "SELECT 1";

            Ui.Drive(() => Ui.Cmd(main, 6),
                ("frmJoinSelect", f => Ui.Cmd(f, 2)),
                ("frmSelectTables", f => f.Close()),
                ("frmJoinSelect", f => Ui.Cmd(f, 2)),
                Tables("EMP"),
                ("frmJoinTableRelation", f => Ui.Cmd(f, 4)),
                ("frmJoinSelectFields", f => Ui.Cmd(f, 3)),
                ("frmJoinTableRelation", f => f.Close()));

            // Closing the last form from its title bar leaves QuitSTS at QuitSTS_BATSU and does
            // not change the editor.
            Assert.Equal(GJoin.QuitSTS_BATSU, GJoin.QuitSTS);
            Assert.Equal("SELECT 1", Editor.Text);
        }
    }
}
