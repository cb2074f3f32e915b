/*
 * Shows the fields and conditions chosen for a multi-table join, opens sub-dialogs to edit them,
 * and builds the finished SELECT text into GVals.MultiSQL. Every button handler and the Load
 * handler pass a command number to Gen_Act_Cmd, and some commands call others: 2 runs 9 then 1,
 * and 6 runs 7 and 8. State is shared with the other dialogs through members of GJoin and GVals.
 * Each sub-dialog sets GJoin.QuitSTS, and this form reads it after ShowDialog returns to decide
 * whether to close or show itself again.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace SQLEndia
{
	/// <summary>
	/// frmJoinTableRelation の概要の説明です。
	/// </summary>
	public class frmJoinTableRelation : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstFields;
		private System.Windows.Forms.Button cmdFields;
		private System.Windows.Forms.Button cmdJyoken;
		private System.Windows.Forms.ListBox lstJyoken;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdQuit;
		/// <summary>
		/// Stays true until command 1 clears it, so the Closed handler can tell a close made
		/// through command 1 from any other close.
		/// </summary>
		private bool mblnBATSU = true;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmJoinTableRelation()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmJoinTableRelation));
			this.lstFields = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdFields = new System.Windows.Forms.Button();
			this.cmdJyoken = new System.Windows.Forms.Button();
			this.lstJyoken = new System.Windows.Forms.ListBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdQuit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstFields
			// 
			this.lstFields.ItemHeight = 16;
			this.lstFields.Location = new System.Drawing.Point(10, 48);
			this.lstFields.Name = "lstFields";
			this.lstFields.Size = new System.Drawing.Size(570, 180);
			this.lstFields.TabIndex = 0;
			this.lstFields.SelectedIndexChanged += new System.EventHandler(this.lstFields_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.PaleGreen;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.label1.Location = new System.Drawing.Point(4, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(582, 32);
			this.label1.TabIndex = 1;
			this.label1.Text = "ジョイン結合情報";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmdFields
			// 
			this.cmdFields.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdFields.Location = new System.Drawing.Point(264, 236);
			this.cmdFields.Name = "cmdFields";
			this.cmdFields.TabIndex = 3;
			this.cmdFields.Text = "フィールド";
			this.cmdFields.Click += new System.EventHandler(this.cmdFields_Click);
			// 
			// cmdJyoken
			// 
			this.cmdJyoken.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdJyoken.Location = new System.Drawing.Point(264, 460);
			this.cmdJyoken.Name = "cmdJyoken";
			this.cmdJyoken.TabIndex = 5;
			this.cmdJyoken.Text = "条件";
			this.cmdJyoken.Click += new System.EventHandler(this.cmdJyoken_Click);
			// 
			// lstJyoken
			// 
			this.lstJyoken.ItemHeight = 16;
			this.lstJyoken.Location = new System.Drawing.Point(10, 272);
			this.lstJyoken.Name = "lstJyoken";
			this.lstJyoken.Size = new System.Drawing.Size(570, 180);
			this.lstJyoken.TabIndex = 4;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(186, 496);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(100, 40);
			this.cmdOK.TabIndex = 6;
			this.cmdOK.Text = "作成";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdQuit
			// 
			this.cmdQuit.Location = new System.Drawing.Point(322, 496);
			this.cmdQuit.Name = "cmdQuit";
			this.cmdQuit.Size = new System.Drawing.Size(100, 40);
			this.cmdQuit.TabIndex = 7;
			this.cmdQuit.Text = "戻る";
			this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
			// 
			// frmJoinTableRelation
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(592, 549);
			this.Controls.Add(this.cmdQuit);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdJyoken);
			this.Controls.Add(this.lstJyoken);
			this.Controls.Add(this.cmdFields);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lstFields);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmJoinTableRelation";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ジョイン情報";
			this.Load += new System.EventHandler(this.frmJoinTableRelation_Load);
			this.Closed += new System.EventHandler(this.frmJoinTableRelation_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		private void lstFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void frmJoinTableRelation_Closed(object sender, System.EventArgs e)
		{
			// Any close not made through command 1 reports the BATSU status to whoever opened this
			// form; command 1 leaves the status its caller set.
			if(mblnBATSU == true)
			{
				GJoin.QuitSTS = GJoin.QuitSTS_BATSU;
			}
		}

		/// <summary>
		/// コマンド実行
		/// </summary>
		/// <param name="pintCmd">コマンド番号</param>
		private void Gen_Act_Cmd(int pintCmd)
		{
			try
			{
				// Commands: 1 close, 2 create, 3 back, 4 fields, 5 conditions, 6 refresh both
				// lists, 7 refresh fields list, 8 refresh conditions list, 9 build SQL. Each
				// nested call has its own try block, so an exception in an inner command is shown
				// there and the outer command continues.
				switch(pintCmd)
				{
						//画面終了処理
					case 1:
						// Cleared before Close so the Closed handler does not overwrite QuitSTS
						// with the BATSU status.
						mblnBATSU = false;
						this.Close();
						this.Dispose();
						break;
						//作成
					case 2:
						this.Visible = false;

						//完成SQL文作成
						Gen_Act_Cmd(9);

						// Command 9 catches its own exceptions, so a failure while building the
						// SQL shows a message but these steps and the close still run.
						GJoin.LastJoinType = GJoin.JoinType;
						GJoin.LastSelectTables = GVals.SelectedTables;

						//復帰コード
						GJoin.QuitSTS = GJoin.QuitSTS_KAKUTEI;
						Gen_Act_Cmd(1);
						break;
						//戻る
					case 3:
						this.Visible = false;
						GJoin.QuitSTS = GJoin.QuitSTS_Modoru;
						Gen_Act_Cmd(1);
						break;
						//フィールド
					case 4:
						this.Visible = false;
						frmJoinSelectFields frmFields = new frmJoinSelectFields();
						frmFields.ShowDialog();
						// The sub-dialog reports through GJoin.QuitSTS. For any other value this
						// form stays hidden and open.
						switch(GJoin.QuitSTS)
						{
								//ボタン変更:メイン画面戻る
							case GJoin.QuitSTS_BATSU:
								Gen_Act_Cmd(1);
								break;
								//ボタン変更:このフォームに戻る
							case GJoin.QuitSTS_KAKUTEI:
								this.Visible = true;
								Gen_Act_Cmd(7);
								break;
							default:
								break;
						}
						break;
						//条件
					case 5:
						this.Visible = false;

						// For a join type other than these two, no dialog opens and QuitSTS keeps
						// its earlier value before it is checked below.
						switch(GJoin.JoinType)
						{
								//内部結合条件
							case GJoin.JoinType_INNER:
								frmJoinRelationAdd frmJoinRelationAdd = new frmJoinRelationAdd();
								frmJoinRelationAdd.ShowDialog();
								break;
								//外部結合条件
							case GJoin.JoinType_OUTTER:
								frmJoinSelectJoinTable frmJoinSelectJoinTable= new frmJoinSelectJoinTable();
								frmJoinSelectJoinTable.ShowDialog();
								break;
							default:
								break;
						}
						//ボタン変更:メイン画面戻る
						if(GJoin.QuitSTS == GJoin.QuitSTS_BATSU)
						{
							Gen_Act_Cmd(1);
						}
							//ボタン変更:このフォームに戻る
						else if((GJoin.QuitSTS == GJoin.QuitSTS_Modoru) || (GJoin.QuitSTS == GJoin.QuitSTS_KAKUTEI))
						{
							// Only the conditions list is refreshed, because this branch edits
							// conditions alone.
							this.Visible = true;
							Gen_Act_Cmd(8);
						}
						break;
						//各ボタンの状態調整
					case 6:
						Gen_Act_Cmd(7);
						Gen_Act_Cmd(8);
						break;
						//フィールド設定結果表示
					case 7:
						lstFields.Items.Clear();
						// The list is rebuilt from GJoin.SelectFields each time, so it always
						// mirrors the shared collection.
						for(int intFieldCnt = 0; intFieldCnt < GJoin.SelectFields.Count; intFieldCnt++)
						{
							lstFields.Items.Add(GJoin.SelectFields[intFieldCnt].ToString());
						}
						break;
						//抽出条件設定結果表示
					case 8:
						lstJyoken.Items.Clear();
						for(int intJyokenCnt = 0; intJyokenCnt < GJoin.SelectJyoken.Count; intJyokenCnt++)
						{
							lstJyoken.Items.Add(GJoin.SelectJyoken[intJyokenCnt].ToString());
						}
						break;
						//完成SQL文作成
					case 9:
						string strCol = "";
						string strTable = "";
						int intCnt = 0;

						StringBuilder SQL = new StringBuilder();
						SQL.Append("SELECT ");
						// With no chosen fields, all columns are selected.
						if(GJoin.SelectFields.Count == 0)
						{
							SQL.Append("* ");
						}
						else
						{
							for(intCnt = 0; intCnt < GJoin.SelectFields.Count; intCnt++)
							{
								if(intCnt == 0)
								{
									SQL.Append(GJoin.SelectFields[intCnt].ToString() + " ");
								}
								else
								{
									SQL.Append("," + GJoin.SelectFields[intCnt].ToString() + " ");
								}
							}
						}
						SQL.Append("FROM ");
						switch(GJoin.JoinType)
						{
								//内部結合
							case GJoin.JoinType_INNER:
								// For an inner join the tables are listed comma-separated, and all
								// conditions go into WHERE below.
								for(intCnt = 0; intCnt < GVals.SelectedTables.Count; intCnt++)
								{
									if(intCnt == 0)
									{
										SQL.Append(GVals.SelectedTables[intCnt].ToString() + " ");
									}
									else
									{
										SQL.Append("," + GVals.SelectedTables[intCnt].ToString() + " ");
									}
								}
								break;
								//外部結合
							case GJoin.JoinType_OUTTER:
								// Trace: main table A, tables A and B, conditions "A.id=B.id" and
								// "A.k=@変数1". For table A, the first condition has only one "A."
								// and is skipped; the second contains "@変数". For table B, the
								// first condition is emitted. The result is "SELECT * FROM A LEFT
								// JOIN B ON A.id=B.id WHERE A.k=@変数1 ".
								SQL.Append(GJoin.OUTTER_JOIN_MainTable + " ");

								bool blnGuard = true;

								for(int intForCnt = 0; intForCnt < GVals.SelectedTables.Count; intForCnt++)
								{
									blnGuard = true;
									strTable = GVals.SelectedTables[intForCnt].ToString();
									for(int intColCnt = 0; intColCnt < GJoin.SelectJyoken.Count; intColCnt++)
									{
										strCol = GJoin.SelectJyoken[intColCnt].ToString();
										if(strCol.IndexOf("@変数") < 0 && strCol.IndexOf(strTable + ".") > -1) 
										{
											// A condition mentioning the main table is used only
											// when that table is not the main one, or when the
											// main table's prefix appears more than once in the
											// condition.
											if((GJoin.OUTTER_JOIN_MainTable != strTable) || (strCol.IndexOf(GJoin.OUTTER_JOIN_MainTable + ".") != strCol.LastIndexOf(GJoin.OUTTER_JOIN_MainTable + ".")))
											{
												// The first matching condition for a table opens its
												// LEFT JOIN. Later matches for the same table are
												// appended with AND.
												if(blnGuard == true)
												{
													blnGuard = false;
													SQL.Append("LEFT JOIN " + strTable + " ON " + strCol + " ");
												}
												else
												{
													SQL.Append("AND " + strCol + " ");
												}
											}
										}
									}
								}
								break;
							default:
								break;
						}
						switch(GJoin.JoinType)
						{
								//内部結合
							case GJoin.JoinType_INNER:
								for(intCnt = 0; intCnt <  GJoin.SelectJyoken.Count; intCnt++)
								{
									if(intCnt == 0)
									{
										SQL.Append("WHERE ");
										SQL.Append(GJoin.SelectJyoken[intCnt].ToString() + " ");
									}
									else
									{
										SQL.Append("AND " + GJoin.SelectJyoken[intCnt].ToString() + " ");
									}
								}
								break;
								//外部結合
							case GJoin.JoinType_OUTTER:
								bool blnFirst = true;
								// In an outer join, only conditions containing "@変数" go into
								// WHERE. The others were already placed in ON clauses.
								for(intCnt = 0; intCnt <  GJoin.SelectJyoken.Count; intCnt++)
								{
									strCol = GJoin.SelectJyoken[intCnt].ToString();
									if(strCol.IndexOf("@変数") > -1)
									{
										if(blnFirst == true)
										{
											blnFirst = false;
											SQL.Append("WHERE ");
											SQL.Append(strCol + " ");
										}
										else
										{
											SQL.Append("AND " + strCol + " ");
										}
									}
								}
								break;
							default:
								break;
						}
						// The statement is stored only in GVals.MultiSQL. Each part ends with a
						// trailing space.
						GVals.MultiSQL = SQL.ToString();
						break;
					default:
						break;
				}
			}
			catch(Exception exp)
			{
				string strMessage = exp.Message;
				// The message box shows only the exception message.
				MessageBox.Show(strMessage,"エラー情報",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// フィールドボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdFields_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(4);
		}

		/// <summary>
		/// 条件ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdJyoken_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(5);
		}

		/// <summary>
		/// OKボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		/// <summary>
		/// 戻るボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdQuit_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);
		}

		private void frmJoinTableRelation_Load(object sender, System.EventArgs e)
		{
			// The lists are filled from GJoin state that already exists before the form is shown.
			Gen_Act_Cmd(6);
		}
	}
}
