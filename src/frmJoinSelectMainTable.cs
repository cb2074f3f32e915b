/*
 * Lets the user pick the main table for an outer join from the tables in GVals.SelectedTables,
 * then opens frmJoinTableRelation as a modal dialog while this form is hidden. When that dialog
 * returns with QuitSTS_Modoru, this form is shown again so another main table can be chosen. Any
 * other result closes this form and keeps the QuitSTS the next screen left. The chosen table is
 * stored in GJoin and remembered as LastMainTable, so the next time the form opens it preselects
 * that table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SQLEndia
{
	/// <summary>
	/// 外部結合のメインテーブル選択画面
	/// </summary>
	public class frmJoinSelectMainTable : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstTables;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdQuit;
		/// <summary>
		/// Gen_Act_Cmd(1)以外で閉じた場合はtrueのままで、QuitSTSは-1になる
		/// </summary>
		private bool mblnBATSU = true;

		public frmJoinSelectMainTable()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.lstTables = new System.Windows.Forms.ListBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdQuit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.PaleGreen;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(4, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(312, 32);
			this.label1.Text = "メインテーブル";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstTables
			// 
			this.lstTables.ItemHeight = 16;
			this.lstTables.Location = new System.Drawing.Point(10, 48);
			this.lstTables.Name = "lstTables";
			this.lstTables.Size = new System.Drawing.Size(300, 212);
			this.lstTables.TabIndex = 0;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(50, 272);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(100, 40);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "決定";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdQuit
			// 
			this.cmdQuit.Location = new System.Drawing.Point(170, 272);
			this.cmdQuit.Name = "cmdQuit";
			this.cmdQuit.Size = new System.Drawing.Size(100, 40);
			this.cmdQuit.TabIndex = 2;
			this.cmdQuit.Text = "戻る";
			this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
			// 
			// frmJoinSelectMainTable
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(320, 324);
			this.Controls.Add(this.cmdQuit);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.lstTables);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmJoinSelectMainTable";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "メインテーブル選択";
			this.Load += new System.EventHandler(this.frmJoinSelectMainTable_Load);
			this.Closed += new System.EventHandler(this.frmJoinSelectMainTable_Closed);
			this.ResumeLayout(false);
		}

		private void frmJoinSelectMainTable_Closed(object sender, System.EventArgs e)
		{
			// Case 3 sets QuitSTS_Modoru before closing and case 2 leaves the next screen's status
			// in place; both close through case 1, which clears the flag so this handler does not
			// overwrite them.
			if(this.mblnBATSU == true)
			{
				GJoin.QuitSTS = GJoin.QuitSTS_BATSU;
			}
		}

		/// <summary>
		/// コマンド実行：1 閉じる, 2 決定, 3 戻る, 4 初期表示
		/// </summary>
		private void Gen_Act_Cmd(int pintCmd)
		{
			try
			{
				switch(pintCmd)
				{
					case 1:
						// Must be cleared before Close, because Close raises the Closed event
						// straight away and the handler reads this flag.
						this.mblnBATSU = false;
						this.Close();
						this.Dispose();
						break;
					case 2:
						// If nothing is selected, SelectedItem is null and the exception is shown
						// in the error box below.
						GJoin.OUTTER_JOIN_MainTable = this.lstTables.SelectedItem.ToString();
						GJoin.LastMainTable = GJoin.OUTTER_JOIN_MainTable;
						this.Visible = false;
						frmJoinTableRelation objRelation = new frmJoinTableRelation();
						objRelation.ShowDialog();
						objRelation.Dispose();
						// 0は次の画面から戻った場合なので、この画面をもう一度表示する
						if(GJoin.QuitSTS == GJoin.QuitSTS_Modoru)
						{
							this.Visible = true;
						}
						else
						{
							this.Gen_Act_Cmd(1);
						}
						break;
					case 3:
						this.Visible = false;
						GJoin.QuitSTS = GJoin.QuitSTS_Modoru;
						this.Gen_Act_Cmd(1);
						break;
					case 4:
						this.lstTables.Items.Clear();
						for(int i = 0; i < GVals.SelectedTables.Count; i++)
						{
							this.lstTables.Items.Add(GVals.SelectedTables[i].ToString());
						}
						// 前回のメインテーブルがあれば選択し、なければ先頭を選択する
						this.lstTables.SelectedIndex = Math.Max(this.lstTables.Items.IndexOf(GJoin.LastMainTable), 0);
						break;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"エラー情報",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void frmJoinSelectMainTable_Load(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(4);
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(2);
		}

		private void cmdQuit_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(3);
		}
	}
}
