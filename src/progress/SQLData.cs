/*
 * Exports each table in GVals.SelectedTables as a progress worker. Run reads all rows of a table
 * through GCom.GetDataSet. It passes them to SQLUtil.DataSetToInsertSQL with a per-table file path
 * and the dialect chosen by GVals.DBType. Before each table it reports a percentage and the padded
 * table name to the progress events.
 */
using System;
using SQLEndia.common;
using System.Data;
using com.primos.util;
using com.primos.util.sql;
using com.primos.db;

namespace SQLEndia.progress
{
    /// <summary>
    /// バックアップの実行
    /// </summary>
    public class SQLData : IProgressImpl
    {

        /// <summary>
        /// バックアップ出力先
        /// </summary>
        private string mstrFilePath = "/";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="outpath">エクスポートのファイル出力先パス</param>
        public SQLData(string outpath)
        {
            // A null or empty path keeps "/". Table names are later appended to the converted path
            // with no separator added.
            if (!StringUtil.isNullOrZeroLength(outpath))
            {
                mstrFilePath = FileUtil.convertFilePath(outpath);
            }
        }


        /// <summary>
        /// バックアップの実行
        /// </summary>
        protected override void Run()
        {
            base.Run();

            DataSet ds;
            int maxValue = 100;
            double progressValue = 1;
            String sql = "";

            SetProgressMaxValue(maxValue);

            int i = 1;
            // j is a double so i / j divides in floating point. With no tables the loop never
            // runs.
            double j = GVals.SelectedTables.Count;
            foreach (string tableName in GVals.SelectedTables)
            {
                // With 4 tables this gives 25, 50, 75 and 100, reported before each export, so the
                // bar reaches 100 as the last table starts.
                progressValue = i / j * maxValue;
                i += 1;
                this.SetProgressEventValue((int)progressValue);
                this.SetProgressMessageValue(StringUtil.rightSpace(tableName, 30));
                sql = "SELECT * FROM " + tableName + " ";
                ds = GCom.GetDataSet(sql);
                // A null result or a table with no rows writes no file.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    switch (GVals.DBType)
                    {
                        case "SQLServer":
                            SQLUtil.DataSetToInsertSQL(tableName, mstrFilePath + tableName + ".sql", ds, DBType.SQLSERVER);
                            break;
                        case "Oracle":
                            SQLUtil.DataSetToInsertSQL(tableName, mstrFilePath + tableName + ".sql", ds, DBType.ORACLE);
                            break;
                        case "MySQL":
                            SQLUtil.DataSetToInsertSQL(tableName, mstrFilePath + tableName + ".sql", ds, DBType.MYSQL);
                            break;
                        case "PostgreSQL":
                            SQLUtil.DataSetToInsertSQL(tableName, mstrFilePath + tableName + ".sql", ds, DBType.POSTGRE);
                            break;
                        case "ODBC":
                            SQLUtil.DataSetToInsertSQL(tableName, mstrFilePath + tableName + ".sql", ds, DBType.ODBC);
                            break;

                        default:
                            // An unknown DBType throws out of Run, ending the export at that
                            // table.
                            throw new NotSupportedException("該当データベースタイプはサポートされていません。");
                    }
                }
                // Cancel takes effect only between tables, after the current export finishes.
                if (!isContinue)
                {
                    break;
                }
            }
            // This also runs after a cancel, so the bar still ends at the maximum.
            SetProgressEventValue(maxValue);
        }


    }
}
