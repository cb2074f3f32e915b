/*
 * Checks GCom's data access against each local database kind that Db.Use picks from setup.ini. It
 * covers affected-row counts, record counts, data sets and their table names, table and column
 * listings, refusal to run while GVals.IsDBValid is false, logging of a failed connection test,
 * and turning an insert into a select. Each test points the shared static GVals at a kind and
 * rebuilds its own tables. Because that state is global, tests must not run in parallel, and
 * TestUtil's assembly attribute turns parallel runs off.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using SQLEndia;
using Xunit;

namespace BackEnd.Tests
{
    public class DbTests
    {
        [Theory]
        [InlineData("MySQL")]
        [InlineData("PostgreSQL")]
        [InlineData("ODBC")]
        [InlineData("Oracle")]
        public void ReadsAndWritesThroughEachLocalKind(string kind)
        {
            Db.Use(kind);
            // Two rows are inserted, so the unfiltered update below must report 2 affected rows.
            Db.Table("BE_ITEM", "ID INT, NAME VARCHAR(20)", "1, 'A'", "2, 'B'");

            Assert.Equal(2, GCom.ExecuteSQL("UPDATE BE_ITEM SET NAME = 'C'"));
            Assert.Equal(2, GCom.GetRecordCount("BE_ITEM"));
            DataSet ds = GCom.GetDataSet("select * from BE_ITEM where ID = 2");
            // The data set's table takes the name of the table in the FROM clause, not a default
            // name.
            Assert.Equal("BE_ITEM", ds.Tables[0].TableName);
            Assert.Equal("C", ds.Tables[0].Rows[0][1]);
            if (kind == "MySQL" || kind == "PostgreSQL")
            {
                // PostgreSQL folds unquoted identifiers to lower case, so its catalog lists
                // be_item.
                string table = kind == "MySQL" ? "BE_ITEM" : "be_item";
                Assert.Contains(table, GCom.GetAllTables().Tables[0].Rows.Cast<DataRow>().Select(r => r["TABLE_NAME"].ToString()));
                // ToUpper evens out how each server cases column names. The expected order ID,
                // NAME is the order of the CREATE TABLE.
                Assert.Equal(new[] { "ID", "NAME" }, GCom.GetAllColumns(table).Tables[0].Rows.Cast<DataRow>().Select(r => r["COLUMN_NAME"].ToString().ToUpper()));
            }
        }

        [Fact]
        public void WithNoDatabaseChosenNothingRuns()
        {
            GVals.IsDBValid = false;
            Assert.Null(GCom.GetDataSet("SELECT 1"));
            Assert.Equal(-1, GCom.ExecuteSQL("DELETE FROM BE_ITEM"));
        }

        [Fact]
        public void AFailedConnectionTestIsLoggedAndRethrown()
        {
            string log = DateTime.Now.ToString("yyyyMMdd") + ".log";
            // The log's length is taken before the attempt, so only text written by this test is
            // searched. The log is named after today's date in the working directory.
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            Assert.ThrowsAny<Exception>(() => GCom.TestDBConnection("SERVER=localhost;DATABASE=backend;USER ID=backend;PASSWORD=wrong;", "PostgreSQL"));
            Assert.Contains("password", File.ReadAllText(log).Substring((int)before));
            // An unknown kind throws NotSupportedException before any connection is made.
            Assert.Throws<NotSupportedException>(() => GCom.TestDBConnection("", "DB2"));
        }

        [Fact]
        public void ConvertInsertToSelectLeavesTheDateOutAndFindsTheRow()
        {
            Db.Use("MySQL");
            Db.Table("BE_HIRE", "ID INT, NAME VARCHAR(20), HIRED DATETIME");
            // The name holds a doubled quote and a comma, and the statement spans two lines. The
            // select below finds the row only if both survive the conversion.
            string insert = "insert into BE_HIRE (ID, NAME, HIRED)\r\nvalues (7, 'O''Neil, Jr', '2020-01-02 03:04:05')";
            GCom.ExecuteSQL(insert);

            string select = GCom.ConvertInsertToSelect(insert);

            // The DATETIME column is dropped from the select's conditions.
            Assert.DoesNotContain("HIRED", select);
            Assert.Equal(1, GCom.GetDataSet(select).Tables[0].Rows.Count);
        }
    }
}
