/*
 * Shows a borderless startup window with the title and version, and closes it later. A single
 * static reference holds the splash that is currently showing. ShowSplash creates and paints it,
 * and CloseSplash, called from frmMain's Load, closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SQLEndia
{
	/// <summary>
	/// 起動時のスプラッシュ画面
	/// </summary>
	public class frmSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblVersion;

		/// <summary>
		/// 表示中のスプラッシュ画面
		/// </summary>
		private static frmSplash mobjSplash = null;

		public frmSplash()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 28F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.lblTitle.ForeColor = System.Drawing.Color.Navy;
			this.lblTitle.Location = new System.Drawing.Point(10, 30);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(340, 50);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "BackEnd";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(10, 100);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(340, 30);
			this.lblVersion.TabIndex = 1;
			this.lblVersion.Text = "SQLワークベンチ　Ver." + GMain.VERSION + "　起動中…";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmSplash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.BackColor = System.Drawing.Color.PaleGreen;
			this.ClientSize = new System.Drawing.Size(360, 160);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BackEnd";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// スプラッシュ画面を表示し、起動処理の前に描画する
		/// </summary>
		public static void ShowSplash(Form owner)
		{
			mobjSplash = new frmSplash();
			mobjSplash.Owner = owner;
			mobjSplash.Show();
			// Refresh and DoEvents paint the window now, before the startup work that follows
			// keeps the message loop busy.
			mobjSplash.Refresh();
			Application.DoEvents();
		}

		/// <summary>
		/// スプラッシュ画面を閉じる
		/// </summary>
		public static void CloseSplash()
		{
			// The null check and the reset below mean a second call, or a call with no splash
			// showing, does nothing.
			if (mobjSplash != null)
			{
				mobjSplash.Close();
				mobjSplash.Dispose();
				mobjSplash = null;
			}
		}
	}
}
