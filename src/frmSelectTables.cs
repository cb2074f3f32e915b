/*
 * Lets the user move table names between a source list and a destination list, then stores the
 * chosen names in GVals.SelectedTables. Every button and the Load event go through Gen_Act_Cmd
 * with an integer command code. Confirming records GJoin.QuitSTS_KAKUTEI and clears mblnBATSU. Any
 * other close leaves mblnBATSU set, so the Closed handler records GJoin.QuitSTS_BATSU. Callers
 * read those two globals after the dialog returns.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using SQLEndia.common;

namespace SQLEndia
{
	public class frmSelectTables : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstSrc;
		private System.Windows.Forms.ListBox lstDes;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdToRight;
		private System.Windows.Forms.Button cmdToLeft;
		private System.Windows.Forms.Button cmdToRightAll;
		private System.Windows.Forms.Button cmdToLeftAll;
		/// <summary>
		/// Stays true unless command 2 confirms, so closing by the window button or any other route
		/// counts as a cancel in frmSelectTables_Closed.
		/// </summary>
		private bool mblnBATSU = true;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSelectTables()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof (frmSelectTables));
			this.lstSrc = new System.Windows.Forms.ListBox();
			this.lstDes = new System.Windows.Forms.ListBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdToRight = new System.Windows.Forms.Button();
			this.cmdToLeft = new System.Windows.Forms.Button();
			this.cmdToRightAll = new System.Windows.Forms.Button();
			this.cmdToLeftAll = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstSrc
			// 
			this.lstSrc.ItemHeight = 16;
			this.lstSrc.Location = new System.Drawing.Point(8, 16);
			this.lstSrc.Name = "lstSrc";
			this.lstSrc.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSrc.Size = new System.Drawing.Size(248, 324);
			this.lstSrc.TabIndex = 0;
			// 
			// lstDes
			// 
			this.lstDes.ItemHeight = 16;
			this.lstDes.Location = new System.Drawing.Point(352, 16);
			this.lstDes.Name = "lstDes";
			this.lstDes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstDes.Size = new System.Drawing.Size(248, 324);
			this.lstDes.TabIndex = 1;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(260, 352);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(88, 40);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "決定";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdToRight
			// 
			this.cmdToRight.Location = new System.Drawing.Point(275, 80);
			this.cmdToRight.Name = "cmdToRight";
			this.cmdToRight.Size = new System.Drawing.Size(60, 24);
			this.cmdToRight.TabIndex = 3;
			this.cmdToRight.Text = ">";
			this.cmdToRight.Click += new System.EventHandler(this.cmdToRight_Click);
			// 
			// cmdToLeft
			// 
			this.cmdToLeft.Location = new System.Drawing.Point(275, 128);
			this.cmdToLeft.Name = "cmdToLeft";
			this.cmdToLeft.Size = new System.Drawing.Size(60, 24);
			this.cmdToLeft.TabIndex = 4;
			this.cmdToLeft.Text = "<";
			this.cmdToLeft.Click += new System.EventHandler(this.cmdToLeft_Click);
			// 
			// cmdToRightAll
			// 
			this.cmdToRightAll.Location = new System.Drawing.Point(275, 176);
			this.cmdToRightAll.Name = "cmdToRightAll";
			this.cmdToRightAll.Size = new System.Drawing.Size(60, 24);
			this.cmdToRightAll.TabIndex = 5;
			this.cmdToRightAll.Text = ">>";
			this.cmdToRightAll.Click += new System.EventHandler(this.cmdToRightAll_Click);
			// 
			// cmdToLeftAll
			// 
			this.cmdToLeftAll.Location = new System.Drawing.Point(275, 224);
			this.cmdToLeftAll.Name = "cmdToLeftAll";
			this.cmdToLeftAll.Size = new System.Drawing.Size(60, 24);
			this.cmdToLeftAll.TabIndex = 6;
			this.cmdToLeftAll.Text = "<<";
			this.cmdToLeftAll.Click += new System.EventHandler(this.cmdToLeftAll_Click);
			// 
			// frmSelectTables
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(610, 405);
			this.Controls.Add(this.cmdToLeftAll);
			this.Controls.Add(this.cmdToRightAll);
			this.Controls.Add(this.cmdToLeft);
			this.Controls.Add(this.cmdToRight);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.lstDes);
			this.Controls.Add(this.lstSrc);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectTables";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "テーブル選択";
			this.Load += new System.EventHandler(this.frmSelectTables_Load);
			this.Closed += new System.EventHandler(this.frmSelectTables_Closed);
			this.ResumeLayout(false);
		}
		#endregion

		private void frmSelectTables_Load(object sender, System.EventArgs e)
		{
			//すべてのテーブルを取り出して、テーブル一覧に表示する。
			Gen_Act_Cmd(1);
		}

		/// <summary>
		/// Command codes: 0 clears both lists, 1 reloads all tables and restores the previous
		/// choice, 2 confirms, 3 moves every table right, 4 moves the selected source items right,
		/// 5 moves the selected destination items left. An unknown code throws
		/// NotSupportedException, which this method's own catch turns into an error box like any
		/// other failure.
		/// </summary>
		private void Gen_Act_Cmd(int pintCmd)
		{
			System.Data.DataSet objDataSet = null;
			bool blnFlag = false;
			int i;
			int j;
			int k;
			int l;
			int m;
			int n;
			int o;
			int p;
			int q;
			int r;
			int s;
			int t;
			string strMessage;

			try
			{
				switch (pintCmd)
				{
					case 0:
						this.lstSrc.Items.Clear();
						this.lstDes.Items.Clear();
						this.lstSrc.HorizontalScrollbar = true;
						this.lstDes.HorizontalScrollbar = true;

						break;

					case 1:
						// Clearing first keeps the lists from doubling.
						this.Gen_Act_Cmd(0);

						//すべてのテーブルを取り出す。
						objDataSet = GCom.GetAllTables();

						// With no result the source list stays empty, and the restore steps below
						// simply find nothing to select or move.
						if (objDataSet != null)
						{
							// Only the first table of the result is read, and each row must have a
							// TABLE_NAME column.
							j = objDataSet.Tables[0].Rows.Count;

							for (i = 0; i < j; i++)
							{
								this.lstSrc.Items.Add(objDataSet.Tables[0].Rows[i]["TABLE_NAME"].ToString());
							}
						}

						//前回選択したテーブルの表示を選択状態にする。
						for (k = 0; k < GVals.SelectedTables.Count; k++)
						{
							// Names are compared as text, and a saved name that is no longer in
							// the list is skipped silently. For example, with saved {A, C} and
							// source {A, B, C}, rows A and C are selected, and command 4 then
							// leaves source {B} and destination {A, C}.
							for (l = 0; l < this.lstSrc.Items.Count; l++)
							{
								if (this.lstSrc.Items[l].ToString() == GVals.SelectedTables[k].ToString())
								{
									this.lstSrc.SetSelected(l, true);
								}
							}
						}

						//複数テーブル間のJoin関係に基づいて、以前選択されたテーブルは取得し、「選択されたテーブル」に表示する
						this.Gen_Act_Cmd(4);

						break;

					case 2:
						// An empty destination only warns; the form stays open and the saved
						// selection is unchanged.
						if (this.lstDes.Items.Count == 0)
						{
							MessageBox.Show("何でも選ばれません。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						else
						{
							//選択したテーブルをグロール値で記録する。
							GVals.SelectedTables = new System.Collections.ArrayList();
							// Replaces the global list with the destination items in their
							// on-screen order.
							for (m = 0; m < this.lstDes.Items.Count; m++)
							{
								GVals.SelectedTables.Add(this.lstDes.Items[m]);
							}

							GJoin.QuitSTS = GJoin.QuitSTS_KAKUTEI;
							// Must be cleared before Close, because Close raises Closed, which
							// would otherwise overwrite the status with QuitSTS_BATSU.
							this.mblnBATSU = false;
							this.Close();
							this.Dispose();
						}

						break;

					case 3:
						//すべてのテーブルを取り出して、「選択されたテーブル」に表示する。
						this.Gen_Act_Cmd(0);

						// Queries the tables again rather than moving the existing items, so the
						// source list ends empty and the destination list holds every table in
						// query order.
						objDataSet = GCom.GetAllTables();
						if (objDataSet != null)
						{
							n = objDataSet.Tables[0].Rows.Count;
							for (o = 0; o < n; o++)
							{
								this.lstDes.Items.Add(objDataSet.Tables[0].Rows[o]["TABLE_NAME"].ToString());
							}
						}
						break;

					case 4:
						//リスト1の項目リストをリスト2に追加する。
						for (p = 0; p < this.lstSrc.SelectedItems.Count; p++)
						{
							// Reset for each selected item, so only an exact text match already in
							// the destination list blocks the add.
							blnFlag = true;

							//すでにリスト2に入る場合は、追加しない。
							for (q = 0; q < this.lstDes.Items.Count; q++)
							{
								if (this.lstSrc.SelectedItems[p].ToString() == this.lstDes.Items[q].ToString())
								{
									blnFlag = false;
									break;
								}
							}
							if (blnFlag)
							{
								this.lstDes.Items.Add(this.lstSrc.SelectedItems[p]);
							}
						}

						//リスト１をリスト２のlogcal値により、クリアする。
						for (r = 0; r < this.lstDes.Items.Count; r++)
						{
							// Removal happens only after the add loop has finished, because
							// removing source items while iterating would change
							// lstSrc.SelectedItems mid-loop. Every destination item is removed
							// from the source list, and this removal is what turns the copy into a
							// move.
							this.lstSrc.Items.Remove(this.lstDes.Items[r]);
						}
						break;

					case 5:

						//配列2の項目リストを配列1に追加する。

						for (s = 0; s < this.lstDes.SelectedItems.Count; s++)
						{
							blnFlag = true;

							//すでに配列1に入る場合は、追加しない。
							for (t = 0; t < this.lstSrc.Items.Count; t++)
							{
								if (this.lstDes.SelectedItems[s].ToString() == this.lstSrc.Items[t].ToString())
								{
									blnFlag = false;
									break;
								}
							}

							if (blnFlag)
							{
								this.lstSrc.Items.Add(this.lstDes.SelectedItems[s]);
							}
						}

						//リスト２をリスト１のlogcal値により、クリアする。
						for (t = 0; t < this.lstSrc.Items.Count; t++)
						{
							// Mirrors command 4: every name now in the source list is removed from
							// the destination list.
							this.lstDes.Items.Remove(this.lstSrc.Items[t]);
						}
						break;

					default:
						throw (new NotSupportedException("「" + pintCmd + "」サポートできないコマンドです。"));
				}
			}
			catch (Exception ex)
			{
				// Errors are shown and swallowed, so a failed command leaves the form open with
				// whatever partial list changes were already made.
				strMessage = ex.Message;
				MessageBox.Show(strMessage, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Selects every destination row and then runs the single-move command; unlike the
		/// "&gt;&gt;" button, this moves the existing items back without querying the database.
		/// </summary>
		private void cmdToLeftAll_Click(object sender, System.EventArgs e)
		{
			//全部選択状態を解除する（左から右へ選択したテーブルは解除する）。
			for (int i = 0; i < this.lstDes.Items.Count; i++)
			{
				this.lstDes.SetSelected(i, true);
			}
			Gen_Act_Cmd(5);
		}

		private void cmdToRightAll_Click(object sender, System.EventArgs e)
		{
			//すべて選択状態になる（全テーブル一覧は「選択されたテーブル」リストに追加する）。
			Gen_Act_Cmd(3);
		}

		private void cmdToRight_Click(object sender, System.EventArgs e)
		{
			//左から右に一行を表示するために使われる。
			Gen_Act_Cmd(4);
		}

		private void cmdToLeft_Click(object sender, System.EventArgs e)
		{
			//右から左に一行を表示するために使われる。
			Gen_Act_Cmd(5);
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			//決定する
			Gen_Act_Cmd(2);
		}

		private void frmSelectTables_Closed(object sender, System.EventArgs e)
		{
			// Only the cancel status is written here; the confirmed status is set by command 2
			// before the form closes.
			if (this.mblnBATSU)
			{
				GJoin.QuitSTS = GJoin.QuitSTS_BATSU;
			}
		}
	}
}
