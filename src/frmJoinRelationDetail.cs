/*
 * Dialog where the user builds join conditions between two tables. On Load it fills the two column
 * lists from the table names GJoin holds for the current join type and shows the stored conditions
 * that belong to this pair. The add buttons compose strings such as "A.ID = B.AID" from the two
 * selections, and OK copies the listed conditions into GJoin.SelectJyoken. Every button and the
 * Load event go through Gen_Act_Cmd with a command number. The caller learns how the dialog ended
 * by reading GJoin.QuitSTS after it closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace SQLEndia
{
	/// <summary>
	/// frmJoinRelationDetail の概要の説明です。
	/// </summary>
	public class frmJoinRelationDetail : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblTable1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox lstTable1;
		private System.Windows.Forms.ListBox lstTable2;
		private System.Windows.Forms.Label lblTable2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstDetail;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdDel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdQuit;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button cmdFutou;
		private System.Windows.Forms.Button cmdXiaoyu;
		private System.Windows.Forms.Button cmdDayu;
		/// <summary>
		/// Stays true unless the form closes through Gen_Act_Cmd(1); while true, the Closed handler
		/// treats the close, such as the title bar button, as going back.
		/// </summary>
		private bool mblnBATSU = true;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmJoinRelationDetail()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmJoinRelationDetail));
			this.label1 = new System.Windows.Forms.Label();
			this.lblTable1 = new System.Windows.Forms.Label();
			this.lstTable1 = new System.Windows.Forms.ListBox();
			this.lstTable2 = new System.Windows.Forms.ListBox();
			this.lblTable2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lstDetail = new System.Windows.Forms.ListBox();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdDel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdQuit = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.cmdFutou = new System.Windows.Forms.Button();
			this.cmdXiaoyu = new System.Windows.Forms.Button();
			this.cmdDayu = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.label1.Location = new System.Drawing.Point(15, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(320, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "テーブル①";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTable1
			// 
			this.lblTable1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.lblTable1.ForeColor = System.Drawing.Color.Maroon;
			this.lblTable1.Location = new System.Drawing.Point(15, 70);
			this.lblTable1.Name = "lblTable1";
			this.lblTable1.Size = new System.Drawing.Size(320, 23);
			this.lblTable1.TabIndex = 1;
			this.lblTable1.Text = "テーブル①";
			this.lblTable1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstTable1
			// 
			this.lstTable1.ItemHeight = 16;
			this.lstTable1.Location = new System.Drawing.Point(15, 98);
			this.lstTable1.Name = "lstTable1";
			this.lstTable1.Size = new System.Drawing.Size(320, 212);
			this.lstTable1.TabIndex = 2;
			// 
			// lstTable2
			// 
			this.lstTable2.ItemHeight = 16;
			this.lstTable2.Location = new System.Drawing.Point(360, 98);
			this.lstTable2.Name = "lstTable2";
			this.lstTable2.Size = new System.Drawing.Size(320, 212);
			this.lstTable2.TabIndex = 5;
			// 
			// lblTable2
			// 
			this.lblTable2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.lblTable2.ForeColor = System.Drawing.Color.Maroon;
			this.lblTable2.Location = new System.Drawing.Point(360, 70);
			this.lblTable2.Name = "lblTable2";
			this.lblTable2.Size = new System.Drawing.Size(320, 23);
			this.lblTable2.TabIndex = 4;
			this.lblTable2.Text = "テーブル①";
			this.lblTable2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.label3.Location = new System.Drawing.Point(360, 42);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(320, 23);
			this.label3.TabIndex = 3;
			this.label3.Text = "テーブル①";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(300, 320);
			this.label2.Name = "label2";
			this.label2.TabIndex = 6;
			this.label2.Text = "結合明細";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstDetail
			// 
			this.lstDetail.ItemHeight = 16;
			this.lstDetail.Location = new System.Drawing.Point(15, 354);
			this.lstDetail.Name = "lstDetail";
			this.lstDetail.Size = new System.Drawing.Size(665, 116);
			this.lstDetail.TabIndex = 7;
			// 
			// cmdAdd
			// 
			this.cmdAdd.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdAdd.Location = new System.Drawing.Point(140, 476);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.TabIndex = 8;
			this.cmdAdd.Text = "追加 =";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdDel
			// 
			this.cmdDel.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdDel.Location = new System.Drawing.Point(488, 476);
			this.cmdDel.Name = "cmdDel";
			this.cmdDel.TabIndex = 9;
			this.cmdDel.Text = "削除";
			this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(244, 510);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(100, 40);
			this.cmdOK.TabIndex = 10;
			this.cmdOK.Text = "確定";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdQuit
			// 
			this.cmdQuit.Location = new System.Drawing.Point(364, 510);
			this.cmdQuit.Name = "cmdQuit";
			this.cmdQuit.Size = new System.Drawing.Size(100, 40);
			this.cmdQuit.TabIndex = 11;
			this.cmdQuit.Text = "戻る";
			this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.PaleGreen;
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label4.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.label4.Location = new System.Drawing.Point(4, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(685, 32);
			this.label4.TabIndex = 12;
			this.label4.Text = "結合詳細";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdFutou
			// 
			this.cmdFutou.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdFutou.Location = new System.Drawing.Point(227, 476);
			this.cmdFutou.Name = "cmdFutou";
			this.cmdFutou.TabIndex = 13;
			this.cmdFutou.Text = "追加 <>";
			this.cmdFutou.Click += new System.EventHandler(this.cmdFutou_Click);
			// 
			// cmdXiaoyu
			// 
			this.cmdXiaoyu.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdXiaoyu.Location = new System.Drawing.Point(401, 476);
			this.cmdXiaoyu.Name = "cmdXiaoyu";
			this.cmdXiaoyu.TabIndex = 15;
			this.cmdXiaoyu.Text = "追加 <=";
			this.cmdXiaoyu.Click += new System.EventHandler(this.cmdXiaoyu_Click);
			// 
			// cmdDayu
			// 
			this.cmdDayu.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdDayu.Location = new System.Drawing.Point(314, 476);
			this.cmdDayu.Name = "cmdDayu";
			this.cmdDayu.TabIndex = 14;
			this.cmdDayu.Text = "追加 >=";
			this.cmdDayu.Click += new System.EventHandler(this.cmdDayu_Click);
			// 
			// frmJoinRelationDetail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(694, 557);
			this.Controls.Add(this.cmdXiaoyu);
			this.Controls.Add(this.cmdDayu);
			this.Controls.Add(this.cmdFutou);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmdQuit);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdDel);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.lstDetail);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstTable2);
			this.Controls.Add(this.lblTable2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lstTable1);
			this.Controls.Add(this.lblTable1);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmJoinRelationDetail";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "結合詳細";
			this.Load += new System.EventHandler(this.frmJoinRelationDetail_Load);
			this.Closed += new System.EventHandler(this.frmJoinRelationDetail_Closed);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Runs on every close, but only a close not routed through command 1 reaches the
		/// assignment, so a status already set by OK or Back is kept.
		/// </summary>
		private void frmJoinRelationDetail_Closed(object sender, System.EventArgs e)
		{
			if(this.mblnBATSU == true)
					{
						GJoin.QuitSTS=GJoin.QuitSTS_Modoru;
					}
		}
		/// <summary>
		/// Command dispatcher: 1 close, 2 confirm, 3 back, 4/7/8/9 add a condition with =,
		/// &lt;&gt;, &gt;=, &lt;=, 5 delete, 6 load. Any exception from a command is caught at the
		/// end and shown in a message box instead of propagating.
		/// </summary>
		private void Gen_Act_Cmd(int pintCmd)
		{
			int i;
			string wStr;
			string strFutou;
			string strDayu;
			string strXiaoyu;
			string strMessage;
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
						// The form is hidden first. Each lstDetail item is then passed to
						// GCom.AddArrayListByString with GJoin.SelectJyoken, the status is set,
						// and command 1 closes the form.
						this.Visible = false;
						for(i=0;i<this.lstDetail.Items.Count;i++)
						{
							GCom.AddArrayListByString(GJoin.SelectJyoken , this.lstDetail.Items[i].ToString());
						}
						GJoin.QuitSTS=GJoin.QuitSTS_KAKUTEI;
						this.Gen_Act_Cmd(1);
						break;
					case 3:
						this.Visible = false;
						GJoin.QuitSTS=GJoin.QuitSTS_Modoru;
						this.Gen_Act_Cmd(1);
						break;
					case 4:
						// A condition with the "@変数" placeholder on both sides is refused and
						// nothing is added; commands 7, 8 and 9 open with the same check and
						// differ only in the operator.
						if(this.lstTable1.SelectedItem.ToString()=="@変数" && this.lstTable2.SelectedItem.ToString()=="@変数")
						{
							MessageBox.Show("＠変数＝＠変数という条件はできません。","規則違反",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							return;
						}
						wStr="";
						// With one side on the placeholder, the other side's column is written
						// first, e.g. table2 "B" column "AID" gives "B.AID = @変数"; otherwise
						// table1 "A" column "ID" gives "A.ID = B.AID".
						if(this.lstTable1.SelectedItem.ToString()=="@変数")
						{
							wStr=this.lblTable2.Text + "." + this.lstTable2.SelectedItem.ToString() + " = @変数";
						}
						else if(this.lstTable2.SelectedItem.ToString()=="@変数")
						{
							wStr=this.lblTable1.Text + "." + this.lstTable1.SelectedItem.ToString() + " = @変数";
						}
						else
						{
							wStr=this.lblTable1.Text + "." + this.lstTable1.SelectedItem.ToString() + " = " + this.lblTable2.Text + "." + this.lstTable2.SelectedItem.ToString();
						}
						// The new condition goes only to lstDetail; it reaches GJoin.SelectJyoken
						// when OK runs command 2.
						GCom.AddListBoxByString(this.lstDetail , wStr);
						break;
					case 5:
						// Deletion removes the item from GJoin.SelectJyoken at once, so it stays
						// removed even if the dialog is then left with Back.
						GJoin.SelectJyoken.Remove(this.lstDetail.SelectedItem);
						this.lstDetail.Items.Remove(this.lstDetail.SelectedItem);
						break;
					case 6:
						// Only the inner and outer join types set the labels; for any other value
						// they keep their designer text.
						switch(GJoin.JoinType)
						{
							case GJoin.JoinType_INNER:
								this.lblTable1.Text=GJoin.INNER_JOIN_Table1;
								this.lblTable2.Text=GJoin.INNER_JOIN_Table2;
								break;
							case GJoin.JoinType_OUTTER:
								this.lblTable1.Text=GJoin.OUTTER_JOIN_MainTable;
								this.lblTable2.Text=GJoin.OUTTER_JOIN_JoinTable;
								break;
						}
						GCom.SetListBoxByColumns(this.lstTable1 , this.lblTable1.Text);
						if(this.lblTable1.Text.Trim()!=this.lblTable2.Text.Trim())
						{
							GCom.SetListBoxByColumns(this.lstTable2 , this.lblTable2.Text);
						}
						else
						{
							// A self join takes the same columns on both sides.
							this.lstTable2.Items.AddRange(this.lstTable1.Items);
						}
						// Inserting the placeholder after the columns are loaded makes it index 0
						// in both lists, and selecting index 0 gives the add commands a selection
						// on each side.
						this.lstTable1.Items.Insert(0 , "@変数");
						this.lstTable2.Items.Insert(0 , "@変数");
						this.lstTable1.SelectedIndex=0;
						this.lstTable2.SelectedIndex=0;
						this.lstDetail.Items.Clear();
						wStr="";
						for(i=0;i<GJoin.SelectJyoken.Count;i++)
						{
							wStr=GJoin.SelectJyoken[i].ToString();
							// A stored condition is shown if it contains both "table1." and
							// "table2.", or one of them plus "@変数"; these are substring tests, and
							// && binds before ||.
							if(wStr.IndexOf(this.lblTable1.Text + ".")>-1 && wStr.IndexOf(this.lblTable2.Text + ".")>-1 || (wStr.IndexOf(this.lblTable1.Text + ".")>-1 && wStr.IndexOf("@変数")>-1) || (wStr.IndexOf(this.lblTable2.Text + ".")>-1 && wStr.IndexOf("@変数")>-1))
							{
								// In a self join both prefixes are equal, so the test above
								// matches any condition naming the table once. Here the prefix
								// must occur twice: "A.ID = A.PID" (at 0 and 7) is shown, but
								// "A.ID = B.X" is not unless it contains "@変数".
								if(this.lblTable1.Text==this.lblTable2.Text)
								{
									if(wStr.IndexOf(this.lblTable1.Text + ".")!=wStr.LastIndexOf(this.lblTable1.Text + ".") || wStr.IndexOf(this.lblTable2.Text + ".")!=wStr.LastIndexOf(this.lblTable2.Text + ".") || wStr.IndexOf("@変数")>-1)
									{
										this.lstDetail.Items.Add(GJoin.SelectJyoken[i].ToString());
									}
								}
								else
								{
									this.lstDetail.Items.Add(GJoin.SelectJyoken[i].ToString());
								}
							}
						}
						// Selecting the first row lets Delete act at once; with no matching
						// conditions nothing is selected.
						if(this.lstDetail.Items.Count>0)
						{
							this.lstDetail.SelectedIndex=0;
						}
						break;
					case 7:
						if(this.lstTable1.SelectedItem.ToString()=="@変数" && this.lstTable2.SelectedItem.ToString()=="@変数")
						{
							MessageBox.Show("＠変数＝＠変数という条件はできません。","規則違反",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							return;
						}
						strFutou="";
						if(this.lstTable1.SelectedItem.ToString()=="@変数")
						{
							strFutou=this.lblTable2.Text + "." + this.lstTable2.SelectedItem.ToString() + " <> @変数";
						}
						else if(this.lstTable2.SelectedItem.ToString()=="@変数")
						{
							strFutou=this.lblTable1.Text + "." + this.lstTable1.SelectedItem.ToString() + " <> @変数";
						}
						else
						{
							strFutou=this.lblTable1.Text + "." + this.lstTable1.SelectedItem.ToString() + " <> " + this.lblTable2.Text + "." + this.lstTable2.SelectedItem.ToString();
						}
						GCom.AddListBoxByString(this.lstDetail , strFutou);
						break;
					case 8:
						if(this.lstTable1.SelectedItem.ToString()=="@変数" && this.lstTable2.SelectedItem.ToString()=="@変数")
						{
							MessageBox.Show("＠変数＝＠変数という条件はできません。","規則違反",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							return;
						}
						strDayu="";
						if(this.lstTable1.SelectedItem.ToString()=="@変数")
						{
							strDayu=this.lblTable2.Text + "." + this.lstTable2.SelectedItem.ToString() + " >= @変数";
						}
						else if(this.lstTable2.SelectedItem.ToString()=="@変数")
						{
							strDayu=this.lblTable1.Text + "." + this.lstTable1.SelectedItem.ToString() + " >= @変数";
						}
						else
						{
							strDayu=this.lblTable1.Text + "." + this.lstTable1.SelectedItem.ToString() + " >= " + this.lblTable2.Text + "." + this.lstTable2.SelectedItem.ToString();
						}
						GCom.AddListBoxByString(this.lstDetail , strDayu);
						break;
					case 9:
						if(this.lstTable1.SelectedItem.ToString()=="@変数" && this.lstTable2.SelectedItem.ToString()=="@変数")
						{
							MessageBox.Show("＠変数＝＠変数という条件はできません。","規則違反",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							return;
						}
						strXiaoyu="";
						if(this.lstTable1.SelectedItem.ToString()=="@変数")
						{
							strXiaoyu=this.lblTable2.Text + "." + this.lstTable2.SelectedItem.ToString() + " <= @変数";
						}
						else if(this.lstTable2.SelectedItem.ToString()=="@変数")
						{
							strXiaoyu=this.lblTable1.Text + "." + this.lstTable1.SelectedItem.ToString() + " <= @変数";
						}
						else
						{
							strXiaoyu=this.lblTable1.Text + "." + this.lstTable1.SelectedItem.ToString() + " <= " + this.lblTable2.Text + "." + this.lstTable2.SelectedItem.ToString();
						}
						GCom.AddListBoxByString(this.lstDetail , strXiaoyu);
						break;
				}
			}
			catch(Exception ex)
			{
				strMessage=ex.Message;
				MessageBox.Show(strMessage,"エラー情報",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(2);
		}
		private void cmdQuit_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(3);
		}
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(4);
		}
		private void cmdDel_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(5);
		}
		private void frmJoinRelationDetail_Load(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(6);
		}
		private void cmdFutou_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(7);
		}
		private void cmdDayu_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(8);
		}
		private void cmdXiaoyu_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(9);
		}
	}
}
