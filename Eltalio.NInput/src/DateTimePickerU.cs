/*
 * Date entry control made of a text box and a button that opens the DateTimePicker popup below the
 * box and writes the chosen date back in DateFormat. CheckDate normalizes typed text on Enter, on
 * leaving the control and before the popup opens. It accepts eight-character yyyyMMdd text, or 10-
 * and 11-character text that Convert.ToDateTime parses, and clears anything else. Key downs in the
 * box are passed on through the control's own KeyDown event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Eltalio.NInput;

namespace Eltalio.NInput
{
	/// <summary>
	/// DateTimePickerU 的摘要说明。
	/// </summary>
	public class DateTimePickerU : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button butPicker;
		private System.Windows.Forms.TextBox DateBox;

		/// <summary>
		/// Hides the inherited KeyDown. DoKeyDown raises it for keys pressed in DateBox, after
		/// Enter has already run CheckDate.
		/// </summary>
		public new event System.Windows.Forms.KeyEventHandler KeyDown;

		protected virtual void DoKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (KeyDown != null)
				KeyDown(sender, e);
		}

		private System.ComponentModel.Container components = null;
		private string m_DateFormat = "yyyy-MM-dd";

		public DateTimePickerU()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public string DateFormat
		{
			get{ return m_DateFormat; }
			set{ m_DateFormat = value;}
		}
	
		/// <summary>
		/// Raw box text, unchecked until CheckDate runs.
		/// </summary>
		public string Value 
		{
			get{return this.DateBox.Text;}
			set{this.DateBox.Text = value;}
		}



		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DateTimePickerU));
			this.butPicker = new System.Windows.Forms.Button();
			this.DateBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// butPicker
			// 
			this.butPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.butPicker.Image = ((System.Drawing.Image)(resources.GetObject("butPicker.Image")));
			this.butPicker.Location = new System.Drawing.Point(162, 2);
			this.butPicker.Name = "butPicker";
			this.butPicker.Size = new System.Drawing.Size(16, 17);
			this.butPicker.TabIndex = 5;
			this.butPicker.TabStop = false;
			this.butPicker.Click += new System.EventHandler(this.butPicker_Click);
			// 
			// DateBox
			// 
			this.DateBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DateBox.Location = new System.Drawing.Point(0, 0);
			this.DateBox.Multiline = true;
			this.DateBox.Name = "DateBox";
			this.DateBox.Size = new System.Drawing.Size(180, 22);
			this.DateBox.TabIndex = 4;
			this.DateBox.Text = "";
			this.DateBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DateBox_KeyDown);
			this.DateBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DateBox_KeyPress);
			// 
			// DateTimePickerU
			// 
			this.Controls.Add(this.butPicker);
			this.Controls.Add(this.DateBox);
			this.Name = "DateTimePickerU";
			this.Size = new System.Drawing.Size(180, 22);
			this.Leave += new System.EventHandler(this.DateTimePickerU_Leave);
			this.ResumeLayout(false);

		}
		#endregion

		private void butPicker_Click(object sender, System.EventArgs e)
		{
			try
			{
				DateTimePicker DateForm = new DateTimePicker();
				// Only non-empty text that passes CheckDate seeds the calendar; otherwise it opens on
				// today.
				if (CheckDate() && this.DateBox.Text.Trim() != "") DateForm.SelectDateTime = Convert.ToDateTime(this.DateBox.Text);
				System.Drawing.Point mPoint = Common.FormClientScreen(this.DateBox,DateForm);
				DateForm.FormLocation = mPoint;
				DateForm.ShowDialog();
				// The box gets the clicked date, or otherwise the seeded date or today that Load
				// left in SelectDateTime.
				this.DateBox.Text = DateForm.SelectDateTime.ToString(this.m_DateFormat); 
				DateForm.Dispose();
				this.DateBox.Focus();
			}
			catch
			{
				// Any failure while seeding, showing or formatting clears the box.
				this.DateBox.Text = "";
			}
		}

		private void DateBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		private void DateBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				CheckDate();

			DoKeyDown(sender,e);
		}

		private bool CheckDate()
		{
			try
			{
				// Empty text counts as valid and stays empty.
				if (this.DateBox.Text.Trim() != "")
				{
					// Eight characters are read as four year, two month and two day characters and
					// rebuilt with dashes. Any length other than 8, 10 or 11 clears the box and
					// fails.
					if ((this.DateBox.Text.Trim().Length == 8)|(this.DateBox.Text.Trim().Length == 10)|(this.DateBox.Text.Trim().Length == 11))
					{
						DateTime dtTemp;
						if (this.DateBox.Text.Trim().Length == 8)
						{
							string StrTemp;
							StrTemp = this.DateBox.Text.Trim().Substring(0,4) + "-" + this.DateBox.Text.Trim().Substring(4,2) + "-" + this.DateBox.Text.Trim().Substring(6,2);
							dtTemp = Convert.ToDateTime(StrTemp);
						}
						else
							dtTemp = Convert.ToDateTime(this.DateBox.Text);
                          
						this.DateBox.Text = dtTemp.ToString(this.m_DateFormat);
						return true;
					}
					else
					{
						this.DateBox.Text = ""; 
						return false;
					}
				}
				else
					return true;

			}
			catch
			{
				this.DateBox.Text = "";
				return false;
			}
		}


		private void DateTimePickerU_Leave(object sender, System.EventArgs e)
		{
			// CheckDate has already cleared bad text, so after the warning the focus returns to an
			// empty box.
			if (!(CheckDate()))
			{
				MessageBox.Show("Date is error!","Renronix information",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				this.Focus();
			}
		}
	}
}
