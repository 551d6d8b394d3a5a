/*
 * Builds a fixed-size dialog, centred on screen, with a notice label and a close button; clicking
 * the button only closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Eltalio.NGantt
{
	/// <summary>
	/// 未授权提示窗口
	/// </summary>
	public class Advertisement : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblNotice;
		private System.Windows.Forms.Button btnClose;

		public Advertisement()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblNotice = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblNotice
			// 
			this.lblNotice.Location = new System.Drawing.Point(12, 12);
			this.lblNotice.Name = "lblNotice";
			this.lblNotice.Size = new System.Drawing.Size(296, 48);
			this.lblNotice.TabIndex = 0;
			this.lblNotice.Text = "本甘特图控件尚未注册，请联系供应商取得授权。";
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(233, 68);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// Advertisement
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(320, 100);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblNotice);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Advertisement";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "未授权";
			this.ResumeLayout(false);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
