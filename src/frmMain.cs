/*
 * Main window of the SQL workbench: a rich-text SQL editor above a read-only result grid, with a
 * status label at the bottom. Every menu item routes to one numbered command in Gen_Act_Cmd. The
 * other dialogs hand their results back through shared static state in GVals and GJoin, which this
 * form reads after each ShowDialog returns. Commands that need a database go through CheckDB
 * first, and generated SQL goes through SetContent so it is always recolored. Each executed
 * statement is logged, then either shown in the grid or reported as a processed-row count.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using com.primos.util.sql;

namespace SQLEndia
{
	/// <summary>
	/// メイン画面：SQLエディタと結果一覧
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuDB;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuSQL;
		private System.Windows.Forms.MenuItem mnuRun;
		private System.Windows.Forms.MenuItem mnuConvert;
		private System.Windows.Forms.MenuItem mnuSingleSQL;
		private System.Windows.Forms.MenuItem mnuJoinSQL;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mnuFind;
		private System.Windows.Forms.MenuItem mnuSqlColor;
		private System.Windows.Forms.MenuItem mnuProgramColor;
		private System.Windows.Forms.MenuItem mnuNoColor;
		private System.Windows.Forms.MenuItem mnuTool;
		private System.Windows.Forms.MenuItem mnuExport;
		private System.Windows.Forms.MenuItem mnuQuickView;
		private System.Windows.Forms.RichTextBox txtContent;
		private System.Windows.Forms.Splitter splMain;
		private System.Windows.Forms.DataGrid grdResult;
		private System.Windows.Forms.Label lblMessage;

		/// <summary>
		/// 起動処理が終わったらtrue。表示時にスプラッシュ画面を閉じる。
		/// </summary>
		public bool IsMainThread = false;

		public frmMain()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuDB = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.mnuSQL = new System.Windows.Forms.MenuItem();
			this.mnuRun = new System.Windows.Forms.MenuItem();
			this.mnuConvert = new System.Windows.Forms.MenuItem();
			this.mnuSingleSQL = new System.Windows.Forms.MenuItem();
			this.mnuJoinSQL = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuFind = new System.Windows.Forms.MenuItem();
			this.mnuSqlColor = new System.Windows.Forms.MenuItem();
			this.mnuProgramColor = new System.Windows.Forms.MenuItem();
			this.mnuNoColor = new System.Windows.Forms.MenuItem();
			this.mnuTool = new System.Windows.Forms.MenuItem();
			this.mnuExport = new System.Windows.Forms.MenuItem();
			this.mnuQuickView = new System.Windows.Forms.MenuItem();
			this.txtContent = new System.Windows.Forms.RichTextBox();
			this.splMain = new System.Windows.Forms.Splitter();
			this.grdResult = new System.Windows.Forms.DataGrid();
			this.lblMessage = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.grdResult)).BeginInit();
			this.SuspendLayout();
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuFile, this.mnuSQL, this.mnuEdit, this.mnuTool});
			this.mnuFile.Text = "ファイル(&F)";
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.mnuDB, this.mnuExit});
			this.mnuDB.Text = "DB接続(&D)";
			this.mnuDB.Click += new System.EventHandler(this.mnuDB_Click);
			this.mnuExit.Text = "終了(&X)";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			this.mnuSQL.Text = "SQL(&S)";
			this.mnuSQL.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuRun, this.mnuConvert, this.mnuSingleSQL, this.mnuJoinSQL});
			this.mnuRun.Text = "実行(&R)";
			this.mnuRun.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.mnuRun.Click += new System.EventHandler(this.mnuRun_Click);
			this.mnuConvert.Text = "SELECT変換(&C)";
			this.mnuConvert.Click += new System.EventHandler(this.mnuConvert_Click);
			this.mnuSingleSQL.Text = "単一テーブルSQL(&T)";
			this.mnuSingleSQL.Click += new System.EventHandler(this.mnuSingleSQL_Click);
			this.mnuJoinSQL.Text = "ジョインSQL(&J)";
			this.mnuJoinSQL.Click += new System.EventHandler(this.mnuJoinSQL_Click);
			this.mnuEdit.Text = "編集(&E)";
			this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuFind, this.mnuSqlColor, this.mnuProgramColor, this.mnuNoColor});
			this.mnuFind.Text = "検索・置換(&F)";
			this.mnuFind.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.mnuFind.Click += new System.EventHandler(this.mnuFind_Click);
			this.mnuSqlColor.Text = "色付け：SQL";
			this.mnuSqlColor.Click += new System.EventHandler(this.mnuSqlColor_Click);
			this.mnuProgramColor.Text = "色付け：プログラム";
			this.mnuProgramColor.Click += new System.EventHandler(this.mnuProgramColor_Click);
			this.mnuNoColor.Text = "色付けなし";
			this.mnuNoColor.Click += new System.EventHandler(this.mnuNoColor_Click);
			this.mnuTool.Text = "ツール(&T)";
			this.mnuTool.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.mnuExport, this.mnuQuickView});
			this.mnuExport.Text = "データ出力(&O)";
			this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
			this.mnuQuickView.Text = "クイックビュー(&Q)";
			this.mnuQuickView.Click += new System.EventHandler(this.mnuQuickView_Click);
			// 
			// txtContent
			// 
			this.txtContent.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtContent.Font = GVals.ContentFont;
			this.txtContent.Name = "txtContent";
			this.txtContent.Size = new System.Drawing.Size(800, 260);
			this.txtContent.TabIndex = 0;
			this.txtContent.Text = "";
			// 
			// splMain
			// 
			this.splMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.splMain.Name = "splMain";
			this.splMain.Size = new System.Drawing.Size(800, 4);
			// 
			// grdResult
			// 
			this.grdResult.DataMember = "";
			this.grdResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdResult.Name = "grdResult";
			this.grdResult.ReadOnly = true;
			this.grdResult.TabIndex = 1;
			// 
			// lblMessage
			// 
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(800, 22);
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(800, 560);
			this.Controls.Add(this.grdResult);
			this.Controls.Add(this.splMain);
			this.Controls.Add(this.txtContent);
			this.Controls.Add(this.lblMessage);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.Menu = this.mnuMain;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BackEnd Ver." + GMain.VERSION;
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdResult)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// コマンド実行：1 DB接続, 2 終了, 3 実行, 4 SELECT変換, 5 単一テーブルSQL, 6 ジョインSQL,
		/// 7 検索・置換, 8 SQL色付け, 9 プログラム色付け, 10 色付けなし, 11 データ出力, 12 クイックビュー
		/// </summary>
		private void Gen_Act_Cmd(int pintCmd)
		{
			string strSQL;
			try
			{
				switch (pintCmd)
				{
					case 1:
						new frmSelectDB().ShowDialog();
						// frmSelectDB sets IsDBValid only after a successful connection test, so a
						// cancelled or failed dialog leaves the title unchanged.
						if (GVals.IsDBValid)
						{
							this.Text = "BackEnd Ver." + GMain.VERSION + " - [" + GVals.DBType + "]";
						}
						break;
					case 2:
						this.Close();
						break;
					case 3:
						strSQL = txtContent.Text.Trim();
						// Empty input is checked first, so an empty editor returns without showing
						// the missing-DB prompt.
						if (strSQL.Length == 0 || !CheckDB())
						{
							return;
						}
						if (GCom.IsSingleSQL(strSQL))
						{
							RunSQL(strSQL);
						}
						else
						{
							// 複数文は1行に1文にして、順に実行する
							StringReader sr = new StringReader(GCom.SetStringInFrontBackOfChar(SQLUtil.SQLToSingleLine(strSQL), ";", "\r\n"));
							string strLine = sr.ReadLine();
							while (strLine != null)
							{
								if (strLine.Trim().Length > 0)
								{
									// The try block wraps the whole loop, so an exception stops
									// the remaining statements, but the ones already run are not
									// undone.
									RunSQL(strLine);
								}
								strLine = sr.ReadLine();
							}
						}
						break;
					case 4:
						strSQL = txtContent.Text.Trim();
						// The text is already trimmed, so leading whitespace does not defeat the
						// check, and ToUpper makes lowercase "update" match too.
						if (strSQL.ToUpper().StartsWith("UPDATE"))
						{
							SetContent(GCom.ConvertUpdateToSelect(strSQL));
						}
						else if (strSQL.ToUpper().StartsWith("INSERT"))
						{
							// Only the INSERT conversion is gated on a database connection; the
							// UPDATE conversion runs without one.
							if (CheckDB())
							{
								SetContent(GCom.ConvertInsertToSelect(strSQL));
							}
						}
						else
						{
							MessageBox.Show("UPDATE文またはINSERT文を入力してください。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						break;
					case 5:
						if (CheckDB())
						{
							new frmSingleTableSQL().ShowDialog();
							// SingleSQL is read after the dialog closes; an empty string means no
							// SQL was produced and the editor is left as it is.
							if (GVals.SingleSQL.Length > 0)
							{
								SetContent(GVals.SingleSQL);
							}
						}
						break;
					case 6:
						if (CheckDB())
						{
							// Reset before opening, so a QuitSTS_KAKUTEI left from an earlier join
							// session cannot refill the editor when this session is abandoned.
							GJoin.QuitSTS = GJoin.QuitSTS_Modoru;
							new frmJoinSelect().ShowDialog();
							// 作成まで進んだ場合だけエディタに入れる
							if (GJoin.QuitSTS == GJoin.QuitSTS_KAKUTEI)
							{
								SetContent(GVals.MultiSQL);
							}
						}
						break;
					case 7:
						new frmFind().ShowDialog();
						// FindCmdType 1 finds and 2 replaces; any other value set by frmFind
						// leaves the editor untouched.
						if (GVals.FindCmdType == 1)
						{
							GCom.FindContent(txtContent, GVals.FindContent);
						}
						else if (GVals.FindCmdType == 2)
						{
							GCom.ReplaceContent(txtContent, GVals.FindContent, GVals.ReplaceContent);
						}
						break;
					case 8:
						GCom.SetSqlColor(txtContent);
						break;
					case 9:
						GCom.SetProgramColor(txtContent);
						break;
					case 10:
						GCom.SetContentColor(txtContent, Color.Black);
						break;
					case 11:
						if (CheckDB())
						{
							new frmSingleMultiTable().ShowDialog();
						}
						break;
					case 12:
						if (CheckDB())
						{
							frmQuickView frm = new frmQuickView();
							// The list control is looked up by its name "lstTables" on the
							// quick-view form and switched to list view before the table names are
							// added.
							ListView lstTables = (ListView)frm.Controls["lstTables"];
							lstTables.View = View.List;
							DataSet ds = GCom.GetAllTables();
							if (ds != null)
							{
								foreach (DataRow dr in ds.Tables[0].Rows)
								{
									lstTables.Items.Add(dr["TABLE_NAME"].ToString());
								}
							}
							frm.StartPosition = FormStartPosition.Manual;
							// The quick view opens modeless, placed against the main window's
							// right edge and top, so it stays usable beside the editor.
							frm.Location = new Point(this.Right, this.Top);
							frm.Show();
						}
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// DBが選択されていなければ知らせる
		/// </summary>
		private bool CheckDB()
		{
			// Shows the prompt when no database is set, then returns the same flag, so callers
			// only need to test the return value.
			if (!GVals.IsDBValid)
			{
				MessageBox.Show("DB接続でデータベースを選択してください。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return GVals.IsDBValid;
		}

		/// <summary>
		/// 1文を実行する。SELECTは結果一覧に表示する。
		/// </summary>
		private void RunSQL(string pstrSQL)
		{
			// Each statement is logged before it runs, so statements that fail are logged too.
			GCom.WriteLog(pstrSQL);
			if (pstrSQL.Trim().ToUpper().StartsWith("SELECT"))
			{
				DataSet ds = GCom.GetDataSet(pstrSQL);
				// Old table styles are cleared before rebinding, so column layouts from a previous
				// result do not carry over to a new table.
				grdResult.TableStyles.Clear();
				grdResult.SetDataBinding(ds, ds.Tables[0].TableName);
				GCom.MakeDataGridAutoExtend(grdResult);
				lblMessage.Text = ds.Tables[0].Rows.Count + "件を表示しました。";
			}
			else
			{
				// The value returned by ExecuteSQL is shown as the number of rows processed.
				lblMessage.Text = GCom.ExecuteSQL(pstrSQL) + "件を処理しました。";
			}
		}

		/// <summary>
		/// SQLをエディタに入れて色付けする
		/// </summary>
		private void SetContent(string pstrSQL)
		{
			txtContent.Text = pstrSQL;
			GCom.SetSqlColor(txtContent);
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// frmSplash.CloseSplash does nothing when no splash is showing.
			if (IsMainThread)
			{
				frmSplash.CloseSplash();
			}
		}

		private void mnuDB_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		private void mnuRun_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);
		}

		private void mnuConvert_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(4);
		}

		private void mnuSingleSQL_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(5);
		}

		private void mnuJoinSQL_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(6);
		}

		private void mnuFind_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(7);
		}

		private void mnuSqlColor_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(8);
		}

		private void mnuProgramColor_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(9);
		}

		private void mnuNoColor_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(10);
		}

		private void mnuExport_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(11);
		}

		private void mnuQuickView_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(12);
		}
	}
}
