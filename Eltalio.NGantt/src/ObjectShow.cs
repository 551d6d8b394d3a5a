/*
 * Edits one GanttObject in place through a two-tab dialog. The constructor stores the object, and
 * Load copies its fields into the General tab and its RelationList into a read-only dependency
 * list. The OK handler first validates the input, then writes each changed field back and records
 * a change level in m_ModifyStyle. When a date, duration, hours value or the milestone flag
 * changed, it walks the Parent chain and widens each ancestor's date span and adds the hour
 * offsets. Load reads DateFormat and CanModify, so callers set them before the form is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Eltalio.NGantt
{
	/// <summary>
	/// Class ObjectShow.
	/// </summary>
	public class ObjectShow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtObjectCode;
		private System.Windows.Forms.TextBox txtObjectName;
		private System.Windows.Forms.CheckBox chkObjectStyle;
		private System.Windows.Forms.CheckBox chkCompleteSign;
		/// <summary>
		/// DateTimePickerU values are read and written as strings in the code below, and an empty
		/// string stands for no date.
		/// </summary>
		private Eltalio.NInput.DateTimePickerU datPlanStart;
		private Eltalio.NInput.DateTimePickerU datPlanEnd;
		private Eltalio.NInput.DateTimePickerU datActualStart;
		private Eltalio.NInput.DateTimePickerU datActualEnd;
		private System.Windows.Forms.Button btnNormalSure;
		private System.Windows.Forms.Button btnNormalExit;
		/// <summary>
		/// The two WorkDays boxes are read-only and are filled from date differences, while the
		/// WorkTime boxes take typed hours.
		/// </summary>
		private Eltalio.NInput.NumricText txtPlanWorkDays;
		private Eltalio.NInput.NumricText txtPlanWorkTime;
		private Eltalio.NInput.NumricText txtActualWorkDays;
		private Eltalio.NInput.NumricText txtActualWorkTime;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnMod;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button btnRelaExit;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region 引 Variables Defined ..................................................
		/// <summary>
		/// The task being edited: OK writes straight into this object, and into its ancestors when
		/// the change level reaches 2.
		/// </summary>
		private GanttObject m_GanttObject;
		/// <summary>
		/// InitGeneral applies this once at Load and forces it to false for tasks that have
		/// children.
		/// </summary>
		private bool m_CanModify;
		/// <summary>
		/// Used to show stored dates, to format the pickers and to write today's date into an empty
		/// actual end.
		/// </summary>
		private string m_DateFormat;
		/// <summary>
		/// Rewritten on every OK click before any comparison and exposed through ModifyStyle, so it
		/// reflects only the last save.
		/// </summary>
		private int m_ModifyStyle = 0;
		/// <summary>
		/// Dates with a year at or below this are treated as unset in the roll-up and save code.
		/// </summary>
		private int baseYear = 1990;
		/// <summary>
		/// The hours difference from the last save (new minus old), which UpdateParentObject adds
		/// to every ancestor; it stays 0 when the hours did not change.
		/// </summary>
		private float PlanTimeOffset = 0f,ActualTimeOffset = 0f;
		#endregion 

		#region 引 Exteral Property ..................................................
		/// <summary>
		/// Setting this after Load has no effect on the controls, because InitGeneral reads it only
		/// once.
		/// </summary>
		public bool CanModify
		{
			set { m_CanModify = value; }
			get { return m_CanModify; }
		}
		public string DateFormat
		{
			set { m_DateFormat = value; }
			get { return m_DateFormat; }
		}
		public int ModifyStyle
		{
			set { m_ModifyStyle = value; }
			get { return m_ModifyStyle; }
		}
		#endregion 

		#region 引 Public Method ..................................................
		/// <summary>
		/// Only stores the task; nothing is read from it until the Load event runs InitGeneral and
		/// InitRelation.
		/// </summary>
		public ObjectShow(GanttObject ganttObject)
		{
			m_GanttObject = ganttObject;
			InitializeComponent();
		}
		#endregion 

		#region 引 Default ...........................................................
		/// <summary>
		/// Clean up any resources being used.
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
		#endregion 


		/// <summary>
		/// Builds the fixed layout and wires the Click handlers for OK and both exit buttons, the
		/// KeyDown handler on the plan end picker and the Load handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ObjectShow));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.btnNormalSure = new System.Windows.Forms.Button();
			this.btnNormalExit = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkCompleteSign = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtActualWorkTime = new Eltalio.NInput.NumricText();
			this.txtActualWorkDays = new Eltalio.NInput.NumricText();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.datActualEnd = new Eltalio.NInput.DateTimePickerU();
			this.datActualStart = new Eltalio.NInput.DateTimePickerU();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtPlanWorkTime = new Eltalio.NInput.NumricText();
			this.txtPlanWorkDays = new Eltalio.NInput.NumricText();
			this.datPlanEnd = new Eltalio.NInput.DateTimePickerU();
			this.datPlanStart = new Eltalio.NInput.DateTimePickerU();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.chkObjectStyle = new System.Windows.Forms.CheckBox();
			this.txtObjectName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtObjectCode = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnMod = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnRelaExit = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(6, 6);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(522, 318);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.btnNormalSure);
			this.tabPage1.Controls.Add(this.btnNormalExit);
			this.tabPage1.Controls.Add(this.panel1);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(514, 293);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "常规";
			// 
			// btnNormalSure
			// 
			this.btnNormalSure.Location = new System.Drawing.Point(350, 258);
			this.btnNormalSure.Name = "btnNormalSure";
			this.btnNormalSure.TabIndex = 13;
			this.btnNormalSure.Text = "确定";
			this.btnNormalSure.Click += new System.EventHandler(this.btnNormalSure_Click);
			// 
			// btnNormalExit
			// 
			this.btnNormalExit.Location = new System.Drawing.Point(434, 258);
			this.btnNormalExit.Name = "btnNormalExit";
			this.btnNormalExit.TabIndex = 14;
			this.btnNormalExit.Text = "退出";
			this.btnNormalExit.Click += new System.EventHandler(this.btnNormalExit_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.chkCompleteSign);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.chkObjectStyle);
			this.panel1.Controls.Add(this.txtObjectName);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.txtObjectCode);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(4, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(506, 244);
			this.panel1.TabIndex = 0;
			// 
			// chkCompleteSign
			// 
			this.chkCompleteSign.Location = new System.Drawing.Point(6, 218);
			this.chkCompleteSign.Name = "chkCompleteSign";
			this.chkCompleteSign.Size = new System.Drawing.Size(100, 18);
			this.chkCompleteSign.TabIndex = 12;
			this.chkCompleteSign.Text = "标记为已完工";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.txtActualWorkTime);
			this.groupBox2.Controls.Add(this.txtActualWorkDays);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.datActualEnd);
			this.groupBox2.Controls.Add(this.datActualStart);
			this.groupBox2.Location = new System.Drawing.Point(4, 132);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(497, 70);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "实际";
			// 
			// txtActualWorkTime
			// 
			this.txtActualWorkTime.DecimalPlaces = 0;
			this.txtActualWorkTime.Location = new System.Drawing.Point(310, 38);
			this.txtActualWorkTime.Name = "txtActualWorkTime";
			this.txtActualWorkTime.Size = new System.Drawing.Size(180, 21);
			this.txtActualWorkTime.TabIndex = 11;
			this.txtActualWorkTime.Text = "";
			this.txtActualWorkTime.Value = new decimal(new int[] {
																	   0,
																	   0,
																	   0,
																	   0});
			// 
			// txtActualWorkDays
			// 
			this.txtActualWorkDays.DecimalPlaces = 0;
			this.txtActualWorkDays.Location = new System.Drawing.Point(70, 40);
			this.txtActualWorkDays.Name = "txtActualWorkDays";
			this.txtActualWorkDays.ReadOnly = true;
			this.txtActualWorkDays.Size = new System.Drawing.Size(180, 21);
			this.txtActualWorkDays.TabIndex = 10;
			this.txtActualWorkDays.Text = "";
			this.txtActualWorkDays.Value = new decimal(new int[] {
																	  0,
																	  0,
																	  0,
																	  0});
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(256, 42);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(54, 18);
			this.label7.TabIndex = 8;
			this.label7.Text = "实际工时";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(11, 42);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(54, 18);
			this.label8.TabIndex = 6;
			this.label8.Text = "实际工期";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(255, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(54, 18);
			this.label9.TabIndex = 4;
			this.label9.Text = "实际完成";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(12, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(54, 18);
			this.label10.TabIndex = 1;
			this.label10.Text = "实际开始";
			// 
			// datActualEnd
			// 
			this.datActualEnd.DateFormat = "yyyy-MM-dd";
			this.datActualEnd.Location = new System.Drawing.Point(310, 12);
			this.datActualEnd.Name = "datActualEnd";
			this.datActualEnd.Size = new System.Drawing.Size(180, 22);
			this.datActualEnd.TabIndex = 9;
			this.datActualEnd.Value = "";
			// 
			// datActualStart
			// 
			this.datActualStart.DateFormat = "yyyy-MM-dd";
			this.datActualStart.Location = new System.Drawing.Point(70, 13);
			this.datActualStart.Name = "datActualStart";
			this.datActualStart.Size = new System.Drawing.Size(180, 22);
			this.datActualStart.TabIndex = 8;
			this.datActualStart.Value = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtPlanWorkTime);
			this.groupBox1.Controls.Add(this.txtPlanWorkDays);
			this.groupBox1.Controls.Add(this.datPlanEnd);
			this.groupBox1.Controls.Add(this.datPlanStart);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(5, 56);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(497, 70);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "计划";
			// 
			// txtPlanWorkTime
			// 
			this.txtPlanWorkTime.DecimalPlaces = 2;
			this.txtPlanWorkTime.Location = new System.Drawing.Point(310, 40);
			this.txtPlanWorkTime.Name = "txtPlanWorkTime";
			this.txtPlanWorkTime.Size = new System.Drawing.Size(180, 21);
			this.txtPlanWorkTime.TabIndex = 7;
			this.txtPlanWorkTime.Text = "";
			this.txtPlanWorkTime.Value = new decimal(new int[] {
																   0,
																   0,
																   0,
																   0});
			// 
			// txtPlanWorkDays
			// 
			this.txtPlanWorkDays.DecimalPlaces = 0;
			this.txtPlanWorkDays.Location = new System.Drawing.Point(68, 40);
			this.txtPlanWorkDays.Name = "txtPlanWorkDays";
			this.txtPlanWorkDays.ReadOnly = true;
			this.txtPlanWorkDays.Size = new System.Drawing.Size(180, 21);
			this.txtPlanWorkDays.TabIndex = 6;
			this.txtPlanWorkDays.Text = "";
			this.txtPlanWorkDays.Value = new decimal(new int[] {
																   0,
																   0,
																   0,
																   0});
			// 
			// datPlanEnd
			// 
			this.datPlanEnd.DateFormat = "yyyy-MM-dd";
			this.datPlanEnd.Location = new System.Drawing.Point(310, 14);
			this.datPlanEnd.Name = "datPlanEnd";
			this.datPlanEnd.Size = new System.Drawing.Size(180, 22);
			this.datPlanEnd.TabIndex = 5;
			this.datPlanEnd.Value = "";
			this.datPlanEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.datPlanEnd_KeyDown);
			// 
			// datPlanStart
			// 
			this.datPlanStart.DateFormat = "yyyy-MM-dd";
			this.datPlanStart.Location = new System.Drawing.Point(68, 14);
			this.datPlanStart.Name = "datPlanStart";
			this.datPlanStart.Size = new System.Drawing.Size(180, 22);
			this.datPlanStart.TabIndex = 4;
			this.datPlanStart.Value = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(256, 43);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(54, 18);
			this.label6.TabIndex = 8;
			this.label6.Text = "计划工时";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(11, 43);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(54, 18);
			this.label5.TabIndex = 6;
			this.label5.Text = "计划工期";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(255, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(54, 18);
			this.label4.TabIndex = 4;
			this.label4.Text = "计划完成";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(11, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 18);
			this.label3.TabIndex = 1;
			this.label3.Text = "计划开始";
			// 
			// chkObjectStyle
			// 
			this.chkObjectStyle.Location = new System.Drawing.Point(312, 4);
			this.chkObjectStyle.Name = "chkObjectStyle";
			this.chkObjectStyle.Size = new System.Drawing.Size(98, 18);
			this.chkObjectStyle.TabIndex = 3;
			this.chkObjectStyle.Text = "标记为里程碑";
			// 
			// txtObjectName
			// 
			this.txtObjectName.Location = new System.Drawing.Point(61, 28);
			this.txtObjectName.Name = "txtObjectName";
			this.txtObjectName.Size = new System.Drawing.Size(441, 21);
			this.txtObjectName.TabIndex = 2;
			this.txtObjectName.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(5, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 18);
			this.label2.TabIndex = 3;
			this.label2.Text = "任务名称";
			// 
			// txtObjectCode
			// 
			this.txtObjectCode.Location = new System.Drawing.Point(61, 2);
			this.txtObjectCode.Name = "txtObjectCode";
			this.txtObjectCode.Size = new System.Drawing.Size(189, 21);
			this.txtObjectCode.TabIndex = 1;
			this.txtObjectCode.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "任务编码";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.listView1);
			this.tabPage2.Controls.Add(this.btnAdd);
			this.tabPage2.Controls.Add(this.btnMod);
			this.tabPage2.Controls.Add(this.btnDel);
			this.tabPage2.Controls.Add(this.btnRelaExit);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(514, 293);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "任务关系";
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3,
																						this.columnHeader4});
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new System.Drawing.Point(4, 4);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(504, 238);
			this.listView1.TabIndex = 8;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "任务编码";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "任务名称";
			this.columnHeader2.Width = 220;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "类型";
			this.columnHeader3.Width = 100;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "前置任务";
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(178, 258);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.TabIndex = 7;
			this.btnAdd.Text = "新增";
			this.btnAdd.Visible = false;
			// 
			// btnMod
			// 
			this.btnMod.Location = new System.Drawing.Point(262, 258);
			this.btnMod.Name = "btnMod";
			this.btnMod.TabIndex = 6;
			this.btnMod.Text = "修改";
			this.btnMod.Visible = false;
			// 
			// btnDel
			// 
			this.btnDel.Location = new System.Drawing.Point(346, 258);
			this.btnDel.Name = "btnDel";
			this.btnDel.TabIndex = 5;
			this.btnDel.Text = "删除";
			this.btnDel.Visible = false;
			// 
			// btnRelaExit
			// 
			this.btnRelaExit.Location = new System.Drawing.Point(430, 258);
			this.btnRelaExit.Name = "btnRelaExit";
			this.btnRelaExit.TabIndex = 3;
			this.btnRelaExit.Text = "退出";
			this.btnRelaExit.Click += new System.EventHandler(this.btnRelaExit_Click);
			// 
			// ObjectShow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(532, 329);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ObjectShow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "任务信息...";
			this.Load += new System.EventHandler(this.ObjectShow_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Fills the General tab first, then the relation list; the two steps share no state.
		/// </summary>
		private void ObjectShow_Load(object sender, System.EventArgs e)
		{
			InitGeneral();
			InitRelation();
		}
		/// <summary>
		/// The dialog is closed directly rather than given a DialogResult, so callers read the
		/// changes from the GanttObject and ModifyStyle.
		/// </summary>
		private void btnNormalExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Everything runs inside one try, so a failure such as a null code or name shows the
		/// warning and leaves the later controls at their designer defaults.
		/// </summary>
		private void InitGeneral()
		{
			try
			{
				// A task with children only shows its rolled-up values, so editing is turned off
				// whatever the caller set in CanModify.
				if(m_GanttObject.Children.Count > 0)
					m_CanModify = false;
				// A read-only view hides OK and disables the whole panel, so only the exit buttons
				// still act.
				btnNormalSure.Visible = m_CanModify;
				panel1.Enabled = m_CanModify;
				// The pickers get the same format that is used for the date strings assigned
				// below, so shown text and stored dates agree.
				datPlanStart.DateFormat = m_DateFormat;
				datPlanEnd.DateFormat = m_DateFormat;
				datActualStart.DateFormat = m_DateFormat;
				datActualEnd.DateFormat = m_DateFormat;
				txtObjectCode.Text = m_GanttObject.ObjectCode.ToString();
				txtObjectName.Text = m_GanttObject.ObjectName.ToString();
				// Only the exact string "1" marks a milestone or a completed task; any other value
				// shows as unchecked.
				if(m_GanttObject.ObjectStyle == ObjectStyles.Marker)
					chkObjectStyle.Checked = true;
				else
					chkObjectStyle.Checked = false;
				// A year of 1900 or earlier is shown as an empty picker; MinValue is used for an
				// unset date.
				if(m_GanttObject.PlanStartDate.Year > 1900)
					datPlanStart.Value = m_GanttObject.PlanStartDate.ToString(m_DateFormat);
				else
					datPlanStart.Value = "";
				if(m_GanttObject.PlanEndDate.Year >1900)
					datPlanEnd.Value = m_GanttObject.PlanEndDate.ToString(m_DateFormat);
				else
					datPlanEnd.Value = "";
				txtPlanWorkDays.Text = m_GanttObject.PlanWorkDays.ToString();
				// Invariant culture gives a '.' decimal point, which matches the invariant parse
				// of this box in btnNormalSure_Click.
				txtPlanWorkTime.Text = m_GanttObject.PlanWorkTime.ToString(CultureInfo.InvariantCulture);
				if(m_GanttObject.ActualStartDate.Year > 1900)
					datActualStart.Value = m_GanttObject.ActualStartDate.ToString(m_DateFormat);
				else
					datActualStart.Value = "";
				if(m_GanttObject.ActualEndDate.Year > 1900)
					datActualEnd.Value = m_GanttObject.ActualEndDate.ToString(m_DateFormat);
				else
					datActualEnd.Value = "";
				txtActualWorkDays.Text = m_GanttObject.ActualWorkDays.ToString();
				txtActualWorkTime.Text = m_GanttObject.ActualWorkTime.ToString(CultureInfo.InvariantCulture);
				// Only "1" checks the box; the save writes back "1" or "0".
				if(m_GanttObject.CompleteSign == "1")
					chkCompleteSign.Checked = true;
				else
					chkCompleteSign.Checked = false;
			}
			catch(Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message,"错误信息",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Fills the dependency list from RelationList. Tags use index i, so the list must be empty
		/// before this runs, which holds when it is only called once from Load. An unknown relation
		/// code shows a blank type.
		/// </summary>
		private void InitRelation()
		{
			for(int i=0;i < m_GanttObject.RelationList.Count;i++)
			{
				GanttRelation objRelation = (GanttRelation)m_GanttObject.RelationList[i];
				string strRelation;
				// Maps the four relation codes to display labels for the third column.
				switch(objRelation.Relation)
				{
					case "FS":
						strRelation = "结束--开始(FS)";
						break;
					case "SS":
						strRelation = "开始--开始(SS)";
						break;
					case "FF":
						strRelation = "结束--结束(FF)";
						break;
					case "SF":
						strRelation = "开始--结束(SF)";
						break;
					default:
						strRelation = "";
						break;
				}
				string strPrevious;
				// A true Previous flag puts a check mark in the fourth column.
				if(objRelation.Previous)
					strPrevious = "√";
				else
					strPrevious = "";
				// RelationObject must not be null, since the code and name are read without a
				// check.
				System.Windows.Forms.ListViewItem objListViewItem = new ListViewItem(new string[]{objRelation.RelationObject.ObjectCode,objRelation.RelationObject.ObjectName,strRelation,strPrevious},-1);
				listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[]{objListViewItem});
				listView1.Items[i].Tag = objRelation; 
			}
		}
		private void datPlanStart_ValueChanged(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// All checks run before any field is written, so a rejected input leaves the GanttObject
		/// untouched. After that, each field is compared and written on its own. An exception
		/// during that phase leaves the fields already written in place, and the dialog stays open.
		/// </summary>
		private void btnNormalSure_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(txtObjectCode.Text.Trim() == "")
				{
					System.Windows.Forms.MessageBox.Show("任务编码不能为空!");
					return;
				}
				if(txtObjectName.Text.Trim() == "")
				{
					System.Windows.Forms.MessageBox.Show("任务名称不能为空!");
					return;
				}
				// Blank numeric boxes become "0" so that the Convert calls below have text to
				// parse.
				if(txtPlanWorkDays.Text.Trim() == "") txtPlanWorkDays.Text = "0";
				if(txtPlanWorkTime.Text.Trim() == "") txtPlanWorkTime.Text = "0";
				if(txtActualWorkDays.Text.Trim() == "") txtActualWorkDays.Text = "0";
				if(txtActualWorkTime.Text.Trim() == "") txtActualWorkTime.Text = "0";
				if(datPlanStart.Value.Trim() == "")
				{
					System.Windows.Forms.MessageBox.Show("计划开工不能为空!");
					return;
				}
				if(datPlanEnd.Value.Trim() == "")
				{
					System.Windows.Forms.MessageBox.Show("计划完工不能为空!");
					return;
				}
				// Convert.ToDateTime parses with the current culture, so m_DateFormat must be a
				// form that culture can read back, or the outer catch shows the parse error.
				if(Convert.ToDateTime(datPlanStart.Value) > Convert.ToDateTime(datPlanEnd.Value))
				{
					System.Windows.Forms.MessageBox.Show("计划开工不能大于计划完工!");
					return;
				}
				// An actual end with no start is rejected rather than inferred.
				if(datActualEnd.Value.Trim() != "" && datActualStart.Value.Trim() == "")
				{
					System.Windows.Forms.MessageBox.Show("应输入实际开工!");
					return;
				}
				// A start with no end is closed at today, so the actual duration can be computed
				// and the order check below still applies.
				if(datActualStart.Value.Trim() != "" && datActualEnd.Value.Trim() == "")
					datActualEnd.Value = DateTime.Today.ToString(m_DateFormat);
				if (datActualStart.Value.Trim() != "" && datActualEnd.Value.Trim() != "" && 
					Convert.ToDateTime(datActualStart.Value) > Convert.ToDateTime(datActualEnd.Value))
				{
					System.Windows.Forms.MessageBox.Show("实际开工不能大于实际完工!");
					return;
				}
				// Resets the offsets and the change level for this save. 0 means nothing changed,
				// 1 means only text or the completed flag changed, and 2 means a date, duration,
				// hours or the milestone flag changed. Only level 2 rolls up to the parents.
				PlanTimeOffset = 0;
				ActualTimeOffset = 0;
				m_ModifyStyle = 0;

				// Code and name are stored trimmed, so text differing only in outer spaces does
				// not count as a change.
				if(m_GanttObject.ObjectCode != txtObjectCode.Text.Trim())
				{
					m_GanttObject.ObjectCode = txtObjectCode.Text.Trim();
					m_ModifyStyle = 1;
				}
				if(m_GanttObject.ObjectName != txtObjectName.Text.Trim())
				{
					m_GanttObject.ObjectName = txtObjectName.Text.Trim();
					m_ModifyStyle = 1;
				}
				string strCompleteSign ;
				if(chkCompleteSign.Checked == true)
					strCompleteSign = "1";
				else
					strCompleteSign = "0";
				if(m_GanttObject.CompleteSign != strCompleteSign)
				{
					m_GanttObject.CompleteSign = strCompleteSign;
					m_ModifyStyle = 1;
				}
				string strObjectStyle ;
				if(chkObjectStyle.Checked == true)
					strObjectStyle = ObjectStyles.Marker;
				else
					strObjectStyle = ObjectStyles.Bar;
				if(m_GanttObject.ObjectStyle != strObjectStyle)
				{
					m_GanttObject.ObjectStyle = strObjectStyle;
					// Milestone, date and hour changes set level 2 after the text checks, so a
					// level-1 change can never lower it.
					m_ModifyStyle = 2;
				}
				// The picker text is parsed again for each comparison and each write, using the
				// current culture as in the order checks above.
				if(m_GanttObject.PlanStartDate != Convert.ToDateTime(datPlanStart.Value))
				{
					m_GanttObject.PlanStartDate = Convert.ToDateTime(datPlanStart.Value);
					m_ModifyStyle = 2;
				}
				if(m_GanttObject.PlanEndDate != Convert.ToDateTime(datPlanEnd.Value))
				{
					m_GanttObject.PlanEndDate = Convert.ToDateTime(datPlanEnd.Value);
					m_ModifyStyle = 2;
				}
				// The plan duration is always recomputed from the dates, and any typed value is
				// ignored. 2024-03-01 to 2024-03-11 gives 10 days, because the end day is not
				// counted.
				TimeSpan ts = Convert.ToDateTime(datPlanEnd.Value).Subtract(Convert.ToDateTime(datPlanStart.Value));
				// The recomputed days are written into the box first, so the comparison and the
				// save below both use them.
				txtPlanWorkDays.Text=ts.Days.ToString();
				if(m_GanttObject.PlanWorkDays != Convert.ToInt32(txtPlanWorkDays.Text))
				{
					m_GanttObject.PlanWorkDays = Convert.ToInt32(txtPlanWorkDays.Text);
					m_ModifyStyle = 2;
				}
				// The hours are rounded to two decimals and back to float before comparing, so a
				// value that rounds to the stored hours is not treated as a change.
				float fltPlanWorkTime = Convert.ToSingle(Math.Round(Convert.ToSingle(txtPlanWorkTime.Text.Trim(), CultureInfo.InvariantCulture),2));
				// This is an exact float comparison. Both sides have passed through the same
				// two-decimal rounding when they were saved here.
				if(m_GanttObject.PlanWorkTime != fltPlanWorkTime)
				{
					PlanTimeOffset = fltPlanWorkTime - m_GanttObject.PlanWorkTime;
					m_GanttObject.PlanWorkTime = fltPlanWorkTime;
					m_ModifyStyle = 2;
				}
				// A blank picker clears a stored actual start only when its year is after
				// baseYear; otherwise the stored value is left as it is.
				if(datActualStart.Value.Trim() != "")
				{
					if(m_GanttObject.ActualStartDate != Convert.ToDateTime(datActualStart.Value))
					{
						m_GanttObject.ActualStartDate = Convert.ToDateTime(datActualStart.Value);
						m_ModifyStyle = 2;
					}
				}else if(m_GanttObject.ActualStartDate.Year > baseYear)
				{
					// Clearing the picker replaces a real stored date with the year-1 value parsed
					// from this string, which InitGeneral shows as an empty picker.
					m_GanttObject.ActualStartDate = Convert.ToDateTime("0001.1.1");
					m_ModifyStyle = 2;
				}
				if(datActualEnd.Value.Trim() != "")
				{
					if(m_GanttObject.ActualEndDate != Convert.ToDateTime(datActualEnd.Value))
					{
						m_GanttObject.ActualEndDate = Convert.ToDateTime(datActualEnd.Value);
						m_ModifyStyle = 2;
					}
				}else if(m_GanttObject.ActualEndDate.Year > baseYear)
				{
					m_GanttObject.ActualEndDate = Convert.ToDateTime("0001.1.1");
					m_ModifyStyle = 2;
				}
				// A start entered without an end also reaches this step, because the end was
				// already filled with today above.
				if(datActualStart.Value.Trim() != "" && datActualEnd.Value.Trim() != "")
				{
					ts = Convert.ToDateTime(datActualEnd.Value).Subtract(Convert.ToDateTime(datActualStart.Value));
					txtActualWorkDays.Text=ts.Days.ToString();
				}
				// When either actual date is blank, the days left in the read-only box are saved
				// unchanged.
				if(m_GanttObject.ActualWorkDays != Convert.ToInt32(txtActualWorkDays.Text))
				{
					m_GanttObject.ActualWorkDays = Convert.ToInt32(txtActualWorkDays.Text); 
            	    m_ModifyStyle = 2;
				}
				float fltActualWorkTime = Convert.ToSingle(Math.Round(Convert.ToSingle(txtActualWorkTime.Text.Trim(), CultureInfo.InvariantCulture),2));
				if(m_GanttObject.ActualWorkTime != fltActualWorkTime)
				{
					ActualTimeOffset = fltActualWorkTime - m_GanttObject.ActualWorkTime;
					m_GanttObject.ActualWorkTime = fltActualWorkTime; 
            		m_ModifyStyle = 2;
				}

				// The roll-up runs only after every field of this task is written, because
				// UpdateParentObject reads the task's new dates.
				if (m_ModifyStyle == 2)
					UpdateParentObject(m_GanttObject);
			}
			catch(Exception err)
			{
				// The dialog stays open after the message, so the user can correct the input and
				// press OK again.
				System.Windows.Forms.MessageBox.Show(err.Message);
			}
		}
		/// <summary>
		/// Recomputes the parent's plan and actual date span from all its children, then recurses
		/// to the root. Dates with a year at or below baseYear count as unset and are skipped. Hour
		/// totals are not re-summed; the parent only gets the offset of this one edit added.
		/// </summary>
		private void UpdateParentObject(GanttObject child)
		{
			if(child.Parent == null)
				return ;
			// The running values start from the edited task's own dates, and each child of the
			// parent can only widen them.
			DateTime dtPlanStart = child.PlanStartDate;
			DateTime dtPlanEnd = child.PlanEndDate;
			DateTime dtActualStart = child.ActualStartDate;
			DateTime dtActualEnd = child.ActualEndDate;
			for(int i=0;i < child.Parent.Children.Count;i++)
			{
				GanttObject obj = (GanttObject)child.Parent.Children[i];
				// For example, children planned 2024-03-01..03-10 and 2024-03-05..03-20 give the
				// parent 03-01..03-20, and 19 plan days below.
				if(obj.PlanStartDate < dtPlanStart)
					if(obj.PlanStartDate.Year > baseYear)
						dtPlanStart = obj.PlanStartDate;
				if(obj.PlanEndDate > dtPlanEnd)
					if(obj.PlanEndDate.Year > baseYear)
						dtPlanEnd = obj.PlanEndDate;
				// Seeds the actual start from the first child that has one while the running value
				// is still unset, so an unset start cannot win the minimum comparison below.
				if(obj.ActualStartDate.Year > baseYear & dtActualStart.Year < baseYear)
					dtActualStart = obj.ActualStartDate;
				if(obj.ActualEndDate.Year > baseYear & dtActualEnd.Year < baseYear)
					dtActualEnd = obj.ActualEndDate;
				// After seeding, these keep the earliest real actual start and the latest real
				// actual end among the children.
				if(obj.ActualStartDate.Year > baseYear & obj.ActualStartDate < dtActualStart)
					dtActualStart = obj.ActualStartDate;
				if(obj.ActualEndDate.Year > baseYear & obj.ActualEndDate > dtActualEnd)
					dtActualEnd = obj.ActualEndDate;
			} 
			// The plan dates are assigned whatever their year. The day count below is rewritten
			// only when both dates are real.
			child.Parent.PlanStartDate = dtPlanStart;
			child.Parent.PlanEndDate = dtPlanEnd;
			// The parent's duration is only rewritten when both ends are real dates; otherwise the
			// old day count stays.
			if(child.Parent.PlanStartDate.Year > baseYear  & child.Parent.PlanEndDate.Year > baseYear)
			{
				TimeSpan tmpTimeSpan = child.Parent.PlanEndDate - child.Parent.PlanStartDate; 
				child.Parent.PlanWorkDays = tmpTimeSpan.Days;
			}
			child.Parent.ActualStartDate = dtActualStart;
			child.Parent.ActualEndDate = dtActualEnd;
			if(child.Parent.ActualStartDate.Year > baseYear & child.Parent.ActualEndDate.Year > baseYear)
			{
				TimeSpan tmpTimeSpan = child.Parent.ActualEndDate - child.Parent.ActualStartDate; 
				child.Parent.ActualWorkDays = tmpTimeSpan.Days;
			}
			// The offset is the new hours minus the old ones on the edited task, e.g. 8 changed to
			// 12.5 gives 4.5. Every ancestor gets +4.5, so the offsets must be reset before each
			// save.
			if(PlanTimeOffset != 0)
				child.Parent.PlanWorkTime = child.Parent.PlanWorkTime + PlanTimeOffset;
			if(ActualTimeOffset != 0)
				child.Parent.ActualWorkTime = child.Parent.ActualWorkTime + ActualTimeOffset;
			// The parent that was just updated becomes the child, so each ancestor is widened by
			// its own children and gets the offset once; the recursion stops at the root, whose
			// Parent is null.
			UpdateParentObject(child.Parent);
		}
		/// <summary>
		/// Shows the plan duration at once on Enter, using the same end-minus-start rule that is
		/// applied on save.
		/// </summary>
		private void datPlanEnd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Enter with both plan pickers filled updates the days; other keys and blank
			// pickers leave the box as it is.
			if(e.KeyCode == System.Windows.Forms.Keys.Enter && datPlanStart.Value.Trim() != "" && datPlanEnd.Value.Trim() != "")
			{
				TimeSpan ts = Convert.ToDateTime(datPlanEnd.Value).Subtract(Convert.ToDateTime(datPlanStart.Value));
				txtPlanWorkDays.Text=ts.Days.ToString();
			}
		}
		/// <summary>
		/// Closes the whole form, as the General tab's exit button does; nothing is written from
		/// this tab.
		/// </summary>
		private void btnRelaExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

	}
}
