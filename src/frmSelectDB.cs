/*
 * Database connection dialog. The user picks a database type, which loads that type's stored
 * connection string into an editable box. The connection can be tested on its own, and Confirm
 * runs the same test before writing the type, string and index into GVals and marking the
 * connection valid. Because a failed test throws, the shared state changes only after a successful
 * connection. frmMain reads that state after this dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SQLEndia
{
	/// <summary>
	/// データベース選択画面：種類と接続文字列を選び、接続テストして確定する
	/// </summary>
	public class frmSelectDB : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblDBType;
		private System.Windows.Forms.ComboBox cmbDBType;
		private System.Windows.Forms.Label lblDBString;
		private System.Windows.Forms.TextBox txtDBString;
		private System.Windows.Forms.Button cmdTest;
		private System.Windows.Forms.Button cmdOK;

		public frmSelectDB()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblDBType = new System.Windows.Forms.Label();
			this.cmbDBType = new System.Windows.Forms.ComboBox();
			this.lblDBString = new System.Windows.Forms.Label();
			this.txtDBString = new System.Windows.Forms.TextBox();
			this.cmdTest = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDBType
			// 
			this.lblDBType.Location = new System.Drawing.Point(12, 16);
			this.lblDBType.Name = "lblDBType";
			this.lblDBType.Size = new System.Drawing.Size(120, 24);
			this.lblDBType.Text = "データベース";
			// 
			// cmbDBType
			// 
			this.cmbDBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDBType.Items.AddRange(new object[] {GVals.SQLServer, GVals.Oracle, GVals.ODBC, GVals.MySQL, GVals.PostgreSQL});
			this.cmbDBType.Location = new System.Drawing.Point(140, 14);
			this.cmbDBType.Name = "cmbDBType";
			this.cmbDBType.Size = new System.Drawing.Size(200, 24);
			this.cmbDBType.TabIndex = 0;
			this.cmbDBType.SelectedIndexChanged += new System.EventHandler(this.cmbDBType_SelectedIndexChanged);
			// 
			// lblDBString
			// 
			this.lblDBString.Location = new System.Drawing.Point(12, 52);
			this.lblDBString.Name = "lblDBString";
			this.lblDBString.Size = new System.Drawing.Size(120, 24);
			this.lblDBString.Text = "接続文字列";
			// 
			// txtDBString
			// 
			this.txtDBString.Location = new System.Drawing.Point(12, 78);
			this.txtDBString.Multiline = true;
			this.txtDBString.Name = "txtDBString";
			this.txtDBString.Size = new System.Drawing.Size(536, 80);
			this.txtDBString.TabIndex = 1;
			// 
			// cmdTest
			// 
			this.cmdTest.Location = new System.Drawing.Point(168, 172);
			this.cmdTest.Name = "cmdTest";
			this.cmdTest.Size = new System.Drawing.Size(100, 40);
			this.cmdTest.TabIndex = 2;
			this.cmdTest.Text = "接続テスト";
			this.cmdTest.Click += new System.EventHandler(this.cmdTest_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(292, 172);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(100, 40);
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "確定";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmSelectDB
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(560, 224);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdTest);
			this.Controls.Add(this.txtDBString);
			this.Controls.Add(this.lblDBString);
			this.Controls.Add(this.cmbDBType);
			this.Controls.Add(this.lblDBType);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectDB";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DB接続";
			this.Load += new System.EventHandler(this.frmSelectDB_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// コマンド実行：1 初期表示, 2 接続文字列表示, 3 接続テスト, 4 確定
		/// </summary>
		private void Gen_Act_Cmd(int pintCmd)
		{
			try
			{
				switch (pintCmd)
				{
					case 1:
						// The last confirmed index is restored. The explicit call below fills the
						// connection string even when setting the index raises no change event.
						cmbDBType.SelectedIndex = GVals.DBIndex;
						Gen_Act_Cmd(2);
						break;
					case 2:
						// The case labels require GVals' database names to be constant strings.
						// Choosing a type replaces any edited text with that type's stored string.
						switch (cmbDBType.SelectedItem.ToString())
						{
							case GVals.SQLServer:
								txtDBString.Text = GVals.SQLServerString;
								break;
							case GVals.Oracle:
								txtDBString.Text = GVals.OracleString;
								break;
							case GVals.ODBC:
								txtDBString.Text = GVals.ODBCString;
								break;
							case GVals.MySQL:
								txtDBString.Text = GVals.MySQLString;
								break;
							case GVals.PostgreSQL:
								txtDBString.Text = GVals.PostgreSQLString;
								break;
						}
						break;
					case 3:
						// A failed connection surfaces as an exception caught below, so the
						// success message appears only when the test returns normally.
						GCom.TestDBConnection(txtDBString.Text, cmbDBType.SelectedItem.ToString());
						MessageBox.Show("接続に成功しました。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						break;
					case 4:
						// 接続できた場合だけ選択を確定する
						GCom.TestDBConnection(txtDBString.Text, cmbDBType.SelectedItem.ToString());
						// If the test above throws, none of these values change and the dialog
						// stays open, so a bad connection string is never stored.
						GVals.DBType = cmbDBType.SelectedItem.ToString();
						GVals.DBString = txtDBString.Text;
						GVals.DBIndex = cmbDBType.SelectedIndex;
						GVals.IsDBValid = true;
						GVals.DB_KAKUTEI_CLICK = true;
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

		private void frmSelectDB_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void cmbDBType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		private void cmdTest_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(4);
		}
	}
}
