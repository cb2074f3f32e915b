using System;
using System.Drawing;
using System.Windows.Forms;

namespace SQLEndia
{
	/// <summary>
	/// 検索・置換画面：結果はGVals.FindCmdType（1 検索, 2 置換, 0 ボタン以外で閉じた）に入る
	/// </summary>
	public class frmFind : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFind;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.Label lblReplace;
		private System.Windows.Forms.TextBox txtReplace;
		private System.Windows.Forms.Button cmdFind;
		private System.Windows.Forms.Button cmdReplace;

		public frmFind()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblFind = new System.Windows.Forms.Label();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.lblReplace = new System.Windows.Forms.Label();
			this.txtReplace = new System.Windows.Forms.TextBox();
			this.cmdFind = new System.Windows.Forms.Button();
			this.cmdReplace = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFind
			// 
			this.lblFind.Location = new System.Drawing.Point(12, 16);
			this.lblFind.Name = "lblFind";
			this.lblFind.Size = new System.Drawing.Size(80, 24);
			this.lblFind.Text = "検索文字";
			// 
			// txtFind
			// 
			this.txtFind.Location = new System.Drawing.Point(96, 14);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(260, 24);
			this.txtFind.TabIndex = 0;
			// 
			// lblReplace
			// 
			this.lblReplace.Location = new System.Drawing.Point(12, 52);
			this.lblReplace.Name = "lblReplace";
			this.lblReplace.Size = new System.Drawing.Size(80, 24);
			this.lblReplace.Text = "置換文字";
			// 
			// txtReplace
			// 
			this.txtReplace.Location = new System.Drawing.Point(96, 50);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(260, 24);
			this.txtReplace.TabIndex = 1;
			// 
			// cmdFind
			// 
			this.cmdFind.Location = new System.Drawing.Point(80, 90);
			this.cmdFind.Name = "cmdFind";
			this.cmdFind.Size = new System.Drawing.Size(100, 36);
			this.cmdFind.TabIndex = 2;
			this.cmdFind.Text = "検索";
			this.cmdFind.Click += new System.EventHandler(this.cmdFind_Click);
			// 
			// cmdReplace
			// 
			this.cmdReplace.Location = new System.Drawing.Point(196, 90);
			this.cmdReplace.Name = "cmdReplace";
			this.cmdReplace.Size = new System.Drawing.Size(100, 36);
			this.cmdReplace.TabIndex = 3;
			this.cmdReplace.Text = "置換";
			this.cmdReplace.Click += new System.EventHandler(this.cmdReplace_Click);
			// 
			// frmFind
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(370, 140);
			this.Controls.Add(this.cmdReplace);
			this.Controls.Add(this.cmdFind);
			this.Controls.Add(this.txtReplace);
			this.Controls.Add(this.lblReplace);
			this.Controls.Add(this.txtFind);
			this.Controls.Add(this.lblFind);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFind";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "検索・置換";
			this.Load += new System.EventHandler(this.frmFind_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// コマンド実行：1 初期表示, 2 検索, 3 置換
		/// </summary>
		private void Gen_Act_Cmd(int pintCmd)
		{
			try
			{
				switch (pintCmd)
				{
					case 1:
						GVals.FindCmdType = 0;
						txtFind.Text = GVals.FindContent;
						txtReplace.Text = GVals.ReplaceContent;
						break;
					case 2:
					case 3:
						// 空の検索文字では検索が終わらないので受け付けない
						if (txtFind.Text.Length == 0)
						{
							MessageBox.Show("検索文字を入力してください。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						GVals.FindCmdType = pintCmd - 1;
						GVals.FindContent = txtFind.Text;
						GVals.ReplaceContent = txtReplace.Text;
						this.Close();
						this.Dispose();
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void frmFind_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void cmdFind_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		private void cmdReplace_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);
		}
	}
}
