using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SQLEndia
{
	/// <summary>
	/// ジョインの出力フィールド選択画面
	/// </summary>
	public class frmJoinSelectFields : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstSrc;
		private System.Windows.Forms.ListBox lstDes;
		private System.Windows.Forms.Button cmdToRight;
		private System.Windows.Forms.Button cmdToLeft;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdQuit;
		/// <summary>
		/// Gen_Act_Cmd(1)以外で閉じた場合はtrueのままで、QuitSTSは-1になる
		/// </summary>
		private bool mblnBATSU = true;

		public frmJoinSelectFields()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.lstSrc = new System.Windows.Forms.ListBox();
			this.lstDes = new System.Windows.Forms.ListBox();
			this.cmdToRight = new System.Windows.Forms.Button();
			this.cmdToLeft = new System.Windows.Forms.Button();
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
			this.label1.Size = new System.Drawing.Size(602, 32);
			this.label1.Text = "フィールド選択";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstSrc
			// 
			this.lstSrc.HorizontalScrollbar = true;
			this.lstSrc.ItemHeight = 16;
			this.lstSrc.Location = new System.Drawing.Point(8, 48);
			this.lstSrc.Name = "lstSrc";
			this.lstSrc.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSrc.Size = new System.Drawing.Size(248, 324);
			this.lstSrc.TabIndex = 0;
			// 
			// lstDes
			// 
			this.lstDes.HorizontalScrollbar = true;
			this.lstDes.ItemHeight = 16;
			this.lstDes.Location = new System.Drawing.Point(352, 48);
			this.lstDes.Name = "lstDes";
			this.lstDes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstDes.Size = new System.Drawing.Size(248, 324);
			this.lstDes.TabIndex = 1;
			// 
			// cmdToRight
			// 
			this.cmdToRight.Location = new System.Drawing.Point(275, 140);
			this.cmdToRight.Name = "cmdToRight";
			this.cmdToRight.Size = new System.Drawing.Size(60, 24);
			this.cmdToRight.TabIndex = 2;
			this.cmdToRight.Text = ">";
			this.cmdToRight.Click += new System.EventHandler(this.cmdToRight_Click);
			// 
			// cmdToLeft
			// 
			this.cmdToLeft.Location = new System.Drawing.Point(275, 188);
			this.cmdToLeft.Name = "cmdToLeft";
			this.cmdToLeft.Size = new System.Drawing.Size(60, 24);
			this.cmdToLeft.TabIndex = 3;
			this.cmdToLeft.Text = "<";
			this.cmdToLeft.Click += new System.EventHandler(this.cmdToLeft_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(190, 384);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(100, 40);
			this.cmdOK.TabIndex = 4;
			this.cmdOK.Text = "決定";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdQuit
			// 
			this.cmdQuit.Location = new System.Drawing.Point(320, 384);
			this.cmdQuit.Name = "cmdQuit";
			this.cmdQuit.Size = new System.Drawing.Size(100, 40);
			this.cmdQuit.TabIndex = 5;
			this.cmdQuit.Text = "戻る";
			this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
			// 
			// frmJoinSelectFields
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(610, 436);
			this.Controls.Add(this.cmdQuit);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdToLeft);
			this.Controls.Add(this.cmdToRight);
			this.Controls.Add(this.lstDes);
			this.Controls.Add(this.lstSrc);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmJoinSelectFields";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "フィールド選択";
			this.Load += new System.EventHandler(this.frmJoinSelectFields_Load);
			this.Closed += new System.EventHandler(this.frmJoinSelectFields_Closed);
			this.ResumeLayout(false);
		}

		private void frmJoinSelectFields_Closed(object sender, System.EventArgs e)
		{
			if(this.mblnBATSU == true)
			{
				GJoin.QuitSTS = GJoin.QuitSTS_BATSU;
			}
		}

		/// <summary>
		/// コマンド実行：1 閉じる, 2 決定, 3 戻る, 4 右へ, 5 左へ, 6 初期表示
		/// </summary>
		private void Gen_Act_Cmd(int pintCmd)
		{
			try
			{
				switch(pintCmd)
				{
					case 1:
						this.mblnBATSU = false;
						this.Close();
						this.Dispose();
						break;
					case 2:
						this.Visible = false;
						GJoin.SelectFields = new ArrayList(this.lstDes.Items);
						GJoin.QuitSTS = GJoin.QuitSTS_KAKUTEI;
						this.Gen_Act_Cmd(1);
						break;
					case 3:
						// 戻るでもジョイン情報画面に戻る。フィールドは変わらない。
						this.Visible = false;
						GJoin.QuitSTS = GJoin.QuitSTS_KAKUTEI;
						this.Gen_Act_Cmd(1);
						break;
					case 4:
						GCom.MoveListBoxFromTo(this.lstSrc, this.lstDes);
						break;
					case 5:
						GCom.MoveListBoxFromTo(this.lstDes, this.lstSrc);
						break;
					case 6:
						this.lstSrc.Items.Clear();
						this.lstDes.Items.Clear();
						for(int i = 0; i < GVals.SelectedTables.Count; i++)
						{
							string strTable = GVals.SelectedTables[i].ToString();
							DataSet ds = GCom.GetAllColumns(strTable);
							for(int j = 0; ds != null && j < ds.Tables[0].Rows.Count; j++)
							{
								string strField = strTable + "." + ds.Tables[0].Rows[j]["COLUMN_NAME"].ToString();
								if(!GJoin.SelectFields.Contains(strField))
								{
									GCom.AddListBoxByString(this.lstSrc, strField);
								}
							}
						}
						for(int i = 0; i < GJoin.SelectFields.Count; i++)
						{
							this.lstDes.Items.Add(GJoin.SelectFields[i].ToString());
						}
						break;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"エラー情報",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void frmJoinSelectFields_Load(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(6);
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(2);
		}

		private void cmdQuit_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(3);
		}

		private void cmdToRight_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(4);
		}

		private void cmdToLeft_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(5);
		}
	}
}
