/*
 * Asks the user for a single-table or multi-table export, by button or by F1/F2, and Escape closes
 * the form. For a single-table export it hides itself and shows frmSQLData modally. For a
 * multi-table export it shows frmSelectTables; if tables were confirmed, it asks for an output
 * folder and runs a progress.SQLData task through common.Progress. Both paths end by closing and
 * disposing this form through command 1, and any exception is shown in an error box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using SQLEndia.common;

namespace SQLEndia
{
	public class frmSingleMultiTable : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdSingle;
		private System.Windows.Forms.Button cmdMulti;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSingleMultiTable()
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
			ResourceManager resources = new ResourceManager(typeof(frmSingleMultiTable));
			this.cmdSingle = new System.Windows.Forms.Button();
			this.cmdMulti = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdSingle
			// 
			this.cmdSingle.Location = new System.Drawing.Point(28, 24);
			this.cmdSingle.Name = "cmdSingle";
			this.cmdSingle.Size = new System.Drawing.Size(240, 56);
			this.cmdSingle.TabIndex = 0;
			this.cmdSingle.Text = "単一テーブル出力 （F１）";
			this.cmdSingle.Click += new System.EventHandler(this.cmdSingle_Click);
			// 
			// cmdMulti
			// 
			this.cmdMulti.Location = new System.Drawing.Point(28, 96);
			this.cmdMulti.Name = "cmdMulti";
			this.cmdMulti.Size = new System.Drawing.Size(240, 56);
			this.cmdMulti.TabIndex = 1;
			this.cmdMulti.Text = "マルチテーブル出力 （F２）";
			this.cmdMulti.Click += new System.EventHandler(this.cmdMulti_Click);
			// 
			// frmSingleMultiTable
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(294, 175);
			this.Controls.Add(this.cmdMulti);
			this.Controls.Add(this.cmdSingle);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSingleMultiTable";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "出力タイプ選択";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSingleMultiTable_KeyDown);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdSingle_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		private void cmdMulti_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);
		}

		private void Gen_Act_Cmd(int pintCmd)
		{
			System.Windows.Forms.FolderBrowserDialog objFolderDialog;
			common.Progress objProgress;
			System.Windows.Forms.Form objForm;
			string strMessage;

			try
			{
				switch (pintCmd)
				{
					// Codes outside 1 to 3 match no case and do nothing, because the switch has no
					// default.
					case 1:
						this.Close();
						this.Dispose();
						break;

					case 2:
						// Hidden while the child dialog runs, then closed through command 1 once
						// that dialog returns.
						this.Visible = false;
						objForm = new frmSQLData();
						objForm.ShowDialog();
						objForm.Dispose();
						Gen_Act_Cmd(1);
						break;

					case 3:
						this.Visible = false;
						objForm = new frmSelectTables();
						objForm.ShowDialog();
						objForm.Dispose();

						// Both checks are needed: frmSelectTables reassigns SelectedTables only on
						// confirm, so after a cancel an earlier non-empty list can remain, and
						// only QuitSTS tells the two cases apart.
						if (GVals.SelectedTables.Count > 0 && GJoin.QuitSTS != GJoin.QuitSTS_BATSU)
						{
							objFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
							objFolderDialog.Description = "データ出力フォルダを指定してください。";
							objFolderDialog.RootFolder = System.Environment.SpecialFolder.Desktop;
							objFolderDialog.SelectedPath = @"C:\";
							objFolderDialog.ShowNewFolderButton = true;
				
							// Cancelling the folder dialog skips the export but still falls
							// through to close this form.
							if (objFolderDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
							{
								// The task receives the chosen folder, and Execute runs it under
								// the progress window.
								progress.SQLData objTask = new progress.SQLData(objFolderDialog.SelectedPath);
								objProgress = new SQLEndia.common.Progress(objTask);
								objProgress.FormTitle = "マルチテーブルデータ出力中…しばらくお待ち下さい。";
								objProgress.FormMessage = "";
								objProgress.Execute();
							}
						}
						Gen_Act_Cmd(1);
						break;
				}
			}
			catch (Exception ex)
			{
				strMessage = ex.Message;
				MessageBox.Show(strMessage, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// KeyPreview is set, so these keys reach the form even while a button has focus.
		/// </summary>
		private void frmSingleMultiTable_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.F1:
					Gen_Act_Cmd(2);
					break;

				case Keys.F2:
					Gen_Act_Cmd(3);
					break;

				case Keys.Escape:
					Gen_Act_Cmd(1);
					break;
			}
		}
	}
}
