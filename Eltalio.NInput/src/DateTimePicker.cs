/*
 * Borderless popup form holding a month calendar. The caller sets SelectDateTime and FormLocation,
 * shows the form modally, and reads SelectDateTime back once a click on a date closes it. Load
 * places the form and seeds the calendar, so both properties must be set before the form is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Eltalio.NInput;

namespace Eltalio.NInput
{
	/// <summary>
	/// DateTimePicker 的摘要说明。
	/// </summary>
	public class DateTimePicker : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.MonthCalendar ctlDate;
		private System.DateTime m_SelectDateTime;
		private System.Drawing.Point FormPoint;

		public System.Drawing.Point FormLocation
		{
			get {return FormPoint;}
			set{FormPoint = value;}
		}

		public System.DateTime SelectDateTime
		{
			get {return m_SelectDateTime;}
			set{m_SelectDateTime = value;}
		}
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DateTimePicker()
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.ctlDate = new System.Windows.Forms.MonthCalendar();
			this.SuspendLayout();
			// 
			// ctlDate
			// 
			this.ctlDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlDate.Location = new System.Drawing.Point(0, 0);
			this.ctlDate.Name = "ctlDate";
			this.ctlDate.TabIndex = 1;
			this.ctlDate.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.ctlDate_DateSelected);
			// 
			// DateTimePicker
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(274, 146);
			this.Controls.Add(this.ctlDate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "DateTimePicker";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DateTimePicker";
			this.Load += new System.EventHandler(this.DateTimePicker_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void ctlDate_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			m_SelectDateTime = this.ctlDate.SelectionStart; 
			// Closing ends the modal dialog; the caller still reads SelectDateTime afterwards,
			// as it is a plain field.
			this.Close();
		}

		private void DateTimePicker_Load(object sender, System.EventArgs e)
		{
			// StartPosition is Manual, so this point is used exactly as given.
			this.Location = FormPoint;
			// An unset DateTime (year 1) falls under 1900 and opens on today. After Load the
			// property holds today, so a caller that reads it without a date click gets today.
			if (m_SelectDateTime.Year < 1900) m_SelectDateTime = System.DateTime.Today;
			this.ctlDate.SetDate(m_SelectDateTime); 
		}

	}
}
