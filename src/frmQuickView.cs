/*
 * Shows a resizable window whose only control is a list view filling the client area; the form
 * builds its controls and loads its icon from resources but loads no data and handles no events.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using SQLEndia.common;

namespace SQLEndia
{
	public class frmQuickView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Docked to fill, so the list resizes with the form; no columns or items are added here.
		/// </summary>
		private System.Windows.Forms.ListView lstTables;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmQuickView()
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
			ResourceManager resources = new ResourceManager(typeof (frmQuickView));
			this.lstTables = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// lstTables
			// 
			this.lstTables.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstTables.Location = new System.Drawing.Point(0, 0);
			this.lstTables.Name = "lstTables";
			this.lstTables.Size = new System.Drawing.Size(292, 273);
			this.lstTables.TabIndex = 0;
			// 
			// frmQuickView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.lstTables);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmQuickView";
			this.Text = "クイックビュー";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
