using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SQLEndia.common
{
	/// <summary>
	/// プログレスバー画面：表示されたらタスクを別スレッドで実行し、終わったら閉じる
	/// </summary>
	public class ProgressForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.ProgressBar prgProgress;
		private System.Windows.Forms.Button cmdCancel;

		/// <summary>
		/// 実行するタスク
		/// </summary>
		private IProgress mobjTask;

		/// <summary>
		/// タスクで発生した例外
		/// </summary>
		private Exception mobjError = null;

		public ProgressForm(IProgress pobjTask)
		{
			InitializeComponent();
			mobjTask = pobjTask;
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.prgProgress = new System.Windows.Forms.ProgressBar();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(456, 24);
			// 
			// prgProgress
			// 
			this.prgProgress.Location = new System.Drawing.Point(12, 44);
			this.prgProgress.Name = "prgProgress";
			this.prgProgress.Size = new System.Drawing.Size(456, 24);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(190, 80);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(100, 36);
			this.cmdCancel.TabIndex = 0;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// ProgressForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(480, 150);
			this.ControlBox = false;
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.prgProgress);
			this.Controls.Add(this.lblMessage);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.ProgressForm_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// タイトル
		/// </summary>
		public string FormTitle
		{
			set
			{
				this.Text = value;
			}
		}

		/// <summary>
		/// メッセージ
		/// </summary>
		public string FormMessage
		{
			set
			{
				this.lblMessage.Text = value;
			}
		}

		/// <summary>
		/// コマンド実行：1 タスク開始, 2 キャンセル, 3 タスク終了
		/// </summary>
		private void Gen_Act_Cmd(int pintCmd)
		{
			try
			{
				switch (pintCmd)
				{
					case 1:
						mobjTask.MaxValueEvent += new MaxValueEventHandler(this.Task_MaxValue);
						mobjTask.ProgressEvent += new ProgressEventHandler(this.Task_Progress);
						mobjTask.FormMessageEvent += new FormMessageEventHandler(this.Task_FormMessage);
						new Thread(new ThreadStart(this.RunTask)).Start();
						break;
					case 2:
						cmdCancel.Enabled = false;
						mobjTask.ProgressCancel();
						break;
					case 3:
						if (mobjError != null)
						{
							MessageBox.Show(mobjError.Message, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						// Close() は他のモーダル画面がまだアクティブだと無視されるため、DialogResult で閉じる
						this.DialogResult = DialogResult.OK;
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// タスクを実行し、終わったら画面のスレッドで閉じる
		/// </summary>
		private void RunTask()
		{
			try
			{
				mobjTask.ProgressExecute();
			}
			catch (Exception ex)
			{
				mobjError = ex;
			}
			this.BeginInvoke(new MethodInvoker(this.Task_End));
		}

		private void Task_MaxValue(int i)
		{
			this.BeginInvoke(new MaxValueEventHandler(this.SetMaxValue), new object[] {i});
		}

		private void Task_Progress(int i)
		{
			this.BeginInvoke(new ProgressEventHandler(this.SetValue), new object[] {i});
		}

		private void Task_FormMessage(string message)
		{
			this.BeginInvoke(new FormMessageEventHandler(this.SetMessage), new object[] {message});
		}

		private void SetMaxValue(int i)
		{
			prgProgress.Maximum = i;
		}

		private void SetValue(int i)
		{
			prgProgress.Value = Math.Min(i, prgProgress.Maximum);
		}

		private void SetMessage(string message)
		{
			lblMessage.Text = message;
		}

		private void Task_End()
		{
			Gen_Act_Cmd(3);
		}

		private void ProgressForm_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}
	}
}
