/*
 * Dialog that picks an inner or outer join and drives the next steps. Each button hides this form,
 * clears the earlier join content when the join type changes, records the type in GJoin and opens
 * frmSelectTables modally. Command 4 then clears that content if the table selection differs from
 * GJoin.LastSelectTables. If tables were chosen and the table dialog was not cancelled, it opens
 * frmJoinTableRelation for an inner join or frmJoinSelectMainTable for an outer join. A QuitSTS of
 * QuitSTS_Modoru from that dialog shows this form again, and any other status closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace SQLEndia
{
	/// <summary>
	/// frmJoinSelect の概要の説明です。
	/// </summary>
	public class frmJoinSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdOutter;
		private System.Windows.Forms.Button cmdInner;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmJoinSelect()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmJoinSelect));
			this.cmdOutter = new System.Windows.Forms.Button();
			this.cmdInner = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdOutter
			// 
			this.cmdOutter.Location = new System.Drawing.Point(27, 95);
			this.cmdOutter.Name = "cmdOutter";
			this.cmdOutter.Size = new System.Drawing.Size(240, 56);
			this.cmdOutter.TabIndex = 3;
			this.cmdOutter.Text = "OUTTER　JOIN";
			this.cmdOutter.Click += new System.EventHandler(this.cmdOutter_Click);
			// 
			// cmdInner
			// 
			this.cmdInner.Location = new System.Drawing.Point(27, 23);
			this.cmdInner.Name = "cmdInner";
			this.cmdInner.Size = new System.Drawing.Size(240, 56);
			this.cmdInner.TabIndex = 2;
			this.cmdInner.Text = "INNER　JOIN";
			this.cmdInner.Click += new System.EventHandler(this.cmdInner_Click);
			// 
			// frmJoinSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(294, 175);
			this.Controls.Add(this.cmdOutter);
			this.Controls.Add(this.cmdInner);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmJoinSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ジョインタイプ選択";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmJoinSelect_KeyDown);
			this.ResumeLayout(false);
		}
		private void Gen_Act_Cmd(int pintCmd)
		{
			bool blnWFlg;
			int i;
			int j;
			string wStr;
			Form objForm;
			try
			{
				switch(pintCmd)
				{
					case 1:
						this.Close();
						this.Dispose();
						break;
					case 2:
						this.Visible=false;
						if(GJoin.LastJoinType==GJoin.JoinType_OUTTER)
						{
							GCom.ClearLastJoinContent();
						}
						GJoin.JoinType=GJoin.JoinType_INNER;
						GJoin.LastJoinType=GJoin.JoinType_INNER;
						objForm=new frmSelectTables();
						objForm.ShowDialog();
						objForm.Dispose();
						this.Gen_Act_Cmd(4);
						// With no tables chosen, or a cancel status from the table dialog, this
						// form is shown again instead of going on.
						if(GVals.SelectedTables.Count==0 || GJoin.QuitSTS==GJoin.QuitSTS_BATSU)
						{
							this.Visible=true;
							return;
						}
						objForm=new frmJoinTableRelation();
						objForm.ShowDialog();
						objForm.Dispose();
						if(GJoin.QuitSTS==GJoin.QuitSTS_Modoru)
						{
							this.Visible=true;
						}
						else
						{
							this.Gen_Act_Cmd(1);
						}
						break;
					case 3:
						this.Visible=false;
						if(GJoin.LastJoinType==GJoin.JoinType_INNER)
						{
							GCom.ClearLastJoinContent();
						}
						GJoin.JoinType=GJoin.JoinType_OUTTER;
						GJoin.LastJoinType=GJoin.JoinType_OUTTER;
						objForm=new frmSelectTables();
						objForm.ShowDialog();
						objForm.Dispose();
						this.Gen_Act_Cmd(4);
						if(GVals.SelectedTables.Count==0 || GJoin.QuitSTS==GJoin.QuitSTS_BATSU)
						{
							this.Visible=true;
							return;
						}
						objForm=new frmJoinSelectMainTable();
						objForm.ShowDialog();
						objForm.Dispose();
						if(GJoin.QuitSTS==GJoin.QuitSTS_Modoru)
						{
							this.Visible=true;
						}
						else
						{
							this.Gen_Act_Cmd(1);
						}
						break;
					case 4:
						// The comparison ignores order: if the counts are equal and every selected
						// name is found in the last list, the earlier content is kept. blnWFlg
						// first means "found", then is reset to false for the next name or set
						// true to mark a difference. E.g. [A,B] against [B,A] keeps the content,
						// [A,C] against [A,B] clears it, and different counts always clear it.
						if(GVals.SelectedTables.Count==GJoin.LastSelectTables.Count)
						{
							blnWFlg=false;
							for(i=0;i<GVals.SelectedTables.Count;i++)
							{
								for (j = 0; j < GJoin.LastSelectTables.Count; j++)
								{
									if(GVals.SelectedTables[i].ToString() == GJoin.LastSelectTables[j].ToString())
									{
										blnWFlg=true;
										break;
									}
								}
								if(blnWFlg==false)
								{
									blnWFlg=true;
									break;
								}
								else
								{
									blnWFlg=false;
								}
							}
							if(blnWFlg==true)
							{
								GCom.ClearLastJoinContent();
							}
						}
						else
						{
							GCom.ClearLastJoinContent();
						}
						break;
				}
			}
			catch(Exception ex)
			{
				wStr=ex.Message;
				MessageBox.Show(wStr,"エラー情報",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		private void cmdInner_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(2);
		}
		private void cmdOutter_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(3);
		}
		/// <summary>
		/// Escape closes the dialog directly and changes no join state.
		/// </summary>
		private void frmJoinSelect_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==System.Windows.Forms.Keys.Escape)
			{
				this.Close();
				this.Dispose();
			}
		}

	}
}
