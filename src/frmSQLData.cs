/*
 * Exports the data of one table chosen from a drop-down list. On load, the combo box is filled
 * with every table name from GCom.GetAllTables and the first one is selected. On output, the user
 * picks a folder. The chosen table becomes the only entry of the shared GVals.SelectedTables list,
 * and a progress runner executes the SQLData export into that folder. After that the form closes
 * itself.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SQLEndia
{
	/// <summary>
	/// 単一テーブルのデータ出力画面
	/// </summary>
	public class frmSQLData : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTables;
		private System.Windows.Forms.ComboBox cmbTables;
		private System.Windows.Forms.Button cmdOutput;

		public frmSQLData()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblTables = new System.Windows.Forms.Label();
			this.cmbTables = new System.Windows.Forms.ComboBox();
			this.cmdOutput = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTables
			// 
			this.lblTables.Location = new System.Drawing.Point(12, 18);
			this.lblTables.Name = "lblTables";
			this.lblTables.Size = new System.Drawing.Size(80, 24);
			this.lblTables.Text = "テーブル";
			// 
			// cmbTables
			// 
			this.cmbTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTables.Location = new System.Drawing.Point(96, 16);
			this.cmbTables.Name = "cmbTables";
			this.cmbTables.Size = new System.Drawing.Size(260, 24);
			this.cmbTables.TabIndex = 0;
			// 
			// cmdOutput
			// 
			this.cmdOutput.Location = new System.Drawing.Point(136, 56);
			this.cmdOutput.Name = "cmdOutput";
			this.cmdOutput.Size = new System.Drawing.Size(100, 36);
			this.cmdOutput.TabIndex = 1;
			this.cmdOutput.Text = "出力";
			this.cmdOutput.Click += new System.EventHandler(this.cmdOutput_Click);
			// 
			// frmSQLData
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(370, 104);
			this.Controls.Add(this.cmdOutput);
			this.Controls.Add(this.cmbTables);
			this.Controls.Add(this.lblTables);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSQLData";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "単一テーブルデータ出力";
			this.Load += new System.EventHandler(this.frmSQLData_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// コマンド実行：1 テーブル一覧表示, 2 出力
		/// </summary>
		private void Gen_Act_Cmd(int pintCmd)
		{
			System.Windows.Forms.FolderBrowserDialog objFolderDialog;
			common.Progress objProgress;

			try
			{
				switch (pintCmd)
				{
					case 1:
						DataSet ds = GCom.GetAllTables();
						// A null DataSet leaves the list empty, and SelectedIndex is set only when
						// at least one name was added.
						if (ds != null)
						{
							foreach (DataRow dr in ds.Tables[0].Rows)
							{
								cmbTables.Items.Add(dr["TABLE_NAME"].ToString());
							}
							if (cmbTables.Items.Count > 0)
							{
								cmbTables.SelectedIndex = 0;
							}
						}
						break;
					case 2:
						objFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
						objFolderDialog.Description = "データ出力フォルダを指定してください。";
						objFolderDialog.ShowNewFolderButton = true;
						// フォルダを選ばなかった場合は何も出力しない
						if (objFolderDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
						{
							// A new list replaces the shared one, so any tables selected
							// elsewhere, such as for the join screens, are discarded and the
							// export sees exactly one table.
							GVals.SelectedTables = new ArrayList();
							GVals.SelectedTables.Add(cmbTables.SelectedItem.ToString());
							objProgress = new common.Progress(new progress.SQLData(objFolderDialog.SelectedPath));
							objProgress.FormTitle = "データ出力中…しばらくお待ち下さい。";
							objProgress.FormMessage = "";
							// The form is closed only after Execute returns; if it throws, the
							// catch below reports it and the form stays open.
							objProgress.Execute();
							this.Close();
							this.Dispose();
						}
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void frmSQLData_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void cmdOutput_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}
	}
}
