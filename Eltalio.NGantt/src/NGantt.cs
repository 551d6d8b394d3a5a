/*
 * Displays a task tree as a seven-column table on the left and a scrollable Gantt chart under a
 * calendar header on the right. Assigning GanttObjectList flattens the expanded tasks into
 * m_GanttObjecCanShowList. Painting the table draws the rows that fit, starting at m_CurRow, and
 * records each row's rectangle for click hit-testing. Painting the chart draws a day, week or
 * month background that starts at m_CurrentDay, with m_CalendarDayWidth pixels per day. Both
 * panels share the drag state doing, doType and MouseP: a press starts a drag, moves draw a
 * preview strip, and the release either resizes a table column or shifts a leaf task's plan dates
 * by whole days, then rolls the new ranges up through its parents. A one-minute timer re-runs a
 * registration check after each list assignment and shows a modal dialog while the check fails.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Eltalio.NGantt;

namespace Eltalio.NGantt
{
	/// <summary>
	/// NGantt 的摘要说明。
	/// </summary>
	public partial class NGantt : System.Windows.Forms.UserControl
	{
		#region 字段
		/// <summary>
		/// Dates whose year is not after this are treated as unset: the table leaves such actual
		/// dates blank, and UpdateParentDate skips them when it works out a parent's range.
		/// </summary>
		const int baseYear = 1900;
		private GanttPanel palGanttTable;
		private System.Windows.Forms.Splitter splitter1;
		private GanttPanel palGanttOP;
		private GanttPanel palCalendar;
		private System.Windows.Forms.Panel palRight;
		private System.Windows.Forms.Panel palTip;
		private System.Windows.Forms.HScrollBar myHScrollBar;
		private System.Windows.Forms.VScrollBar myVScrollBar;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ContextMenu CalendarMenu;
		private System.Windows.Forms.MenuItem menuItemDay;
		private System.Windows.Forms.MenuItem menuItemWeek;
		private System.Windows.Forms.MenuItem menuItemMonth;
		private System.Windows.Forms.ContextMenu GanttOPMenu;
		private System.Windows.Forms.MenuItem menuItemGanttText;
		private System.Windows.Forms.MenuItem menuItemTooltip;

		/// <summary>
		/// Created by CreateGraphics inside the mouse handlers and disposed in their finally
		/// blocks, so it is null between events and must not be kept for painting.
		/// </summary>
		private Graphics myGraphics;
		private SolidBrush solidBrush;
		private Pen penTableTitle;//表格标题线笔
		private Pen penTableDetail;//表格详细线笔

		private System.Drawing.Brush BackColor_Brush;//背景色画刷
		private System.Drawing.Brush TitleBack_Brush;//标题背景色画刷
		private System.Drawing.Brush DefaultItmeBack_Brush;//默认项背景色画刷
		private System.Drawing.Brush DefaultItmeFore_Brush;//默认项前景色画刷
		private System.Drawing.Brush SelectItemBack_Brush;//选择项背景色画刷
		private System.Drawing.Brush SelectItmeFore_Brush;//选择项前景色画刷
		/// <summary>
		/// Scroll bar value seen by the previous Scroll event; myVScrollBar_Scroll turns thumb
		/// drags and page steps into a row delta from the difference to it.
		/// </summary>
		private int	PreVScrollValue =0 ;//垂直斜动条前一次值
		private DateTime m_CurrentDay;//当前日期
		/// <summary>
		/// The source task tree as assigned; only its top level is listed here, and children are
		/// reached through each GanttObject's Children.
		/// </summary>
		private IList m_GanttObjecList;//原始项目集合
		/// <summary>
		/// Pre-order flattening of the tree holding only the tasks whose ancestors are all
		/// expanded; row i of the table and chart is element i of this list.
		/// </summary>
		private IList m_GanttObjecCanShowList;//可显示项目集合
		/// <summary>
		/// GanttObjectShow entries for the table rows drawn by the latest paint, with their top and
		/// width, used by palGanttTable_MouseDown to find the clicked row.
		/// </summary>
		private IList m_GanttObjecTableShowList;//表格显示项目集合
		/// <summary>
		/// Bar rectangles (plan and actual) for the chart; palGanttOP_MouseDown and
		/// palGanttOP_MouseMove hit-test against it, and both return at once when it is empty.
		/// </summary>
		private IList m_GanttObjectShowList;//甘特图显示项目集合
		private bool m_CanModify = false;//是否允许修改
		private GanttObject m_SelectGanttObject;//当前选择项目
		private GanttObjectShow m_CurGanttObjectTableShow;//表格当前选择项目
		private GanttObjectShow m_CurGanttObjectOPShow;//甘特图当前选择项
		/// <summary>
		/// Index in m_GanttObjecCanShowList of the first visible row; changed only by
		/// myVScrollBar_Scroll.
		/// </summary>
		private int m_CurRow = 0;//垂直滚动条的当前值
		/// <summary>
		/// Rows that fit below the title, recomputed and capped to the list count on every table
		/// paint; the vertical scroll handler uses it as its clamp.
		/// </summary>
		private int m_TotalShowRow = 0;//列表一屏总计显示行数
		private System.Windows.Forms.ContextMenu PopMenu;
		private System.Windows.Forms.MenuItem PopMenuItem1;
		private System.Windows.Forms.MenuItem PopMenuItem2;
		private System.Windows.Forms.MenuItem PopMenuItem3;

		/// <summary>
		/// Sum of the seven column widths, recomputed by DrawGanttTableTitle; DrawGanttObject uses
		/// it as the clickable width of each row, so the title must be drawn first.
		/// </summary>
		private int ColumnsWidth = 0;//当前列总宽度
		private int m_TableDefaultWidth = 200;//表格缺省宽度
		private Font NormalFont;//一般字体
		private Font SelectedFont;//选择状态字体
		private Color m_TitleBackColor;//标题背景色
		private Color RowDefaultBackColor = Color.WhiteSmoke;//行缺省背景色
		private Color RowDefaultForeColor = Color.Black;//行缺省前景色
		private Color SelectRowBackColor = Color.RoyalBlue;//选择行背景色
		private Color SelectRowForeColor = Color.White;//选择行前景色
		public Color SplitterBackColor = Color.WhiteSmoke;//分隔线条背景色

		private int m_TableColumnWidth_ObjectName;//论理表格各列宽度
		private int m_TableColumnWidth_PlanStartDate;
		private int m_TableColumnWidth_PlanEndDate;
		private int m_TableColumnWidth_PlanWorkTime;
		private int m_TableColumnWidth_ActualStratDate;
		private int m_TableColumnWidth_ActualEndDate;
		private int m_TableColumnWidth_ActualWorkTime;

		private string m_TableColumnName_ObjectName;//论理表格各列标题
		private string m_TableColumnName_PlanStartDate;
		private string m_TableColumnName_PlanEndDate;
		private string m_TableColumnName_PlanWorkTime;
		private string m_TableColumnName_ActualStratDate;
		private string m_TableColumnName_ActualEndDate;
		private string m_TableColumnName_ActualWorkTime;

		private string m_DateFormat = "yyyy-MM-dd";//表格中日期列的格式
	
		private StringFormat drawFormat = new StringFormat();//文本格式

		/// <summary>
		/// 项目缺省样式
		/// </summary>
		public System.Drawing.Bitmap NormalImage;
		public System.Drawing.Bitmap ExpandImage;
		public System.Drawing.Bitmap MarkerImage;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Horizontal indent per tree level in pixels: a level-2 task has its icon at 2*16+2 = 34
		/// and its name at 2*16+20 = 52.
		/// </summary>
		private int LevelWidth = 16;

		/// <summary>
		/// 控件缺省样式
		/// </summary>
		private int m_CalendarDayWidth = 20;//甘特图中每日宽度
		/// <summary>
		/// The table title and the calendar header share this height, so the first table row and
		/// the first chart row start at the same y.
		/// </summary>
		private int m_CalendarTitleHeight = 2 * GanttObjectStyle.RowHeight;//列表控件标题高度
		/// <summary>
		/// Divides the calendar header into an upper band for the larger unit and a lower band for
		/// the smaller one.
		/// </summary>
		private int m_CalendarMidHeight = GanttObjectStyle.RowHeight;//列表控件中部高度
		private Color m_CalendarTitleBackColor = Color.WhiteSmoke;//列表控件标题背景色
		private Color m_CalendarHolidayBackColor = Color.Yellow;//列表控件节日背景色

		/// <summary>
		/// 其它自用变量
		/// </summary>
		private int CalendarStyle = GanttCalendarStyle.Day;//当前缺省格式
		/// <summary>
		/// One field for both panels: 11 to 17 are the table column boundaries in left-to-right
		/// order, 0 to 3 are MovingType values for chart drags; it is set on mouse move and read on
		/// press, move and release.
		/// </summary>
		private int doType = 0;
		/// <summary>
		/// Mouse position where the current drag began; the preview and the final change both come
		/// from the x difference to it.
		/// </summary>
		private Point MouseP;//移动变量
		/// <summary>
		/// True from the press that starts a column resize or bar drag until the next mouse-up on
		/// either panel.
		/// </summary>
		private bool doing = false;//是否在调整对象过程

		private Pen pen;//画日期分隔符笔
		private Pen penLine;//画共享节点线笔
		private Brush HolidayBack_Brush;//节日背景色画刷
		private Brush HolidayLine_Brush;//节日分隔符颜色画刷
		private Brush PlanBarBack_Brush;//计划条背景色画刷
		private Brush ActualBarBack_Brush;//实际条背景色画刷
		private Brush CompleteBarBack_Brush;//已完工部分背景色画刷
		
		/// <summary>
		/// Horizontal scroll value from the last non-zero Scroll event; the day shift is the
		/// difference between the new value and this one.
		/// </summary>
		private int PreHScrollValue = 0;//水平滚动条变化前位置
		private System.Windows.Forms.ToolTip myToolTip;
		private System.Windows.Forms.Panel panelMove;
		private System.Windows.Forms.PictureBox picMove;
		private System.Windows.Forms.Panel panelTMove;
		
		private bool	m_GanttTextShow	= true;//是否显示名称
		private bool	m_GanttToolTipShow = true;//是否显示提示

		/// <summary>
		/// Result of SetIsRegist; while false, each timer tick checks again.
		/// </summary>
		private bool IsRegist;//是否已授权
		private Advertisement advist;//未授权提示窗口
		

		#endregion

		#region 属性

		/// <summary>
		/// Setting this neither repaints nor changes menuItemGanttText.Checked; InitGanttOP copies
		/// the flag into the menu check, and the menu handler writes the field back.
		/// </summary>
		public bool GanttTextShow
		{
			get{return m_GanttTextShow;}
			set{m_GanttTextShow = value;}
		}

		/// <summary>
		/// Read by palGanttOP_MouseMove on every hover; when false, the chart's tooltip text is set
		/// to empty.
		/// </summary>
		public bool GanttToolTipShow
		{
			get{return m_GanttToolTipShow;}
			set{m_GanttToolTipShow = value;}
		}

		/// <summary>
		/// Shows or hides the third item of the table's context menu, which opens the task
		/// information dialog.
		/// </summary>
		public bool MenuObjectInforVisible
		{
			get
			{return PopMenuItem3.Visible;}
			set
			{PopMenuItem3.Visible = value;}
		}

		/// <summary>
		/// Handed to the ObjectShow dialog in PopMenuItem3_Click.
		/// </summary>
		public bool CanModify
		{
			set{m_CanModify = value;}
			get{return m_CanModify;}
		}

		/// <summary>
		/// The date in the leftmost day column of the calendar and chart; palCalendar is docked
		/// inside palGanttOP, so refreshing palGanttOP redraws the header as well.
		/// </summary>
		public System.DateTime CurrentDay
		{
			set
			{
				m_CurrentDay = value;
				palGanttOP.Refresh();
			}
			get {return m_CurrentDay;}
		}

		/// <summary>
		/// Pixels per day; it is held at 1 or more because the calendar and background code divide
		/// the panel width by it.
		/// </summary>
		public int CalendarDayWidth
		{
			get{return m_CalendarDayWidth;}
			set
			{
				m_CalendarDayWidth = value;
				if(m_CalendarDayWidth < 1)
					m_CalendarDayWidth = 1;

				palGanttOP.Refresh();
			}
		}

		/// <summary>
		/// Rebuilds the flattened list from the new tree before storing it; a null value empties
		/// the display, since the flattened list is cleared and the scroll maximum falls to 0.
		/// </summary>
		public System.Collections.IList GanttObjectList
		{
			get{return m_GanttObjecList;}
			set
			{
				if(value != null)
				{
					// SetCanShowList only appends, so the list is cleared first to avoid duplicate
					// rows from an earlier tree.
					m_GanttObjecCanShowList.Clear();
					SetCanShowList(value);
					timer1.Enabled = true;
				}
				else
					m_GanttObjecCanShowList.Clear();
				// Called after the rebuild because the scroll range depends on the new row count.
				SetVscroll();
				m_GanttObjecList = value;
				palGanttTable.Refresh();
				palGanttOP.Refresh();

				// Forces the next timer tick, one interval after this assignment, to run the
				// registration check again.
				IsRegist = false;
			}
		}

		/// <summary>
		/// Setting this does not repaint; the table highlights the row on its next paint, because
		/// DrawGanttObject compares each row against this reference.
		/// </summary>
		public GanttObject SelectGanttObject
		{
			get{return m_SelectGanttObject ;}
			set{m_SelectGanttObject = value;}
		}

		/// <summary>
		/// Format string for every date in the table and tooltips and for the info dialog; an
		/// invalid format would throw from DateTime.ToString during paint.
		/// </summary>
		public string DateFormat
		{
			get{return m_DateFormat;}
			set{m_DateFormat = value;}
		}

		/// <summary>
		/// Each of the seven width properties repaints only the table; users can also change the
		/// same fields by dragging the header boundaries.
		/// </summary>
		public int TableColumnWidth_ObjectName
		{
			get{return m_TableColumnWidth_ObjectName;}
			set
			{
				m_TableColumnWidth_ObjectName = value;
				palGanttTable.Refresh();
			}
		}

		public int TableColumnWidth_PlanStartDate
		{
			get{return m_TableColumnWidth_PlanStartDate;}
			set
			{
				m_TableColumnWidth_PlanStartDate = value;
				palGanttTable.Refresh();
			}
		}

		public int TableColumnWidth_PlanEndDate
		{
			get{return m_TableColumnWidth_PlanEndDate;}
			set
			{
				m_TableColumnWidth_PlanEndDate = value;
				palGanttTable.Refresh();
			}
		}

		public int TableColumnWidth_PlanWorkTime
		{
			get{return m_TableColumnWidth_PlanWorkTime;}
			set
			{
				m_TableColumnWidth_PlanWorkTime = value;
				palGanttTable.Refresh();
			}
		}

		public int TableColumnWidth_ActualStratDate
		{
			get{return m_TableColumnWidth_ActualStratDate;}
			set
			{
				m_TableColumnWidth_ActualStratDate = value;
				palGanttTable.Refresh();
			}
		}

		public int TableColumnWidth_ActualEndDate
		{
			get{return m_TableColumnWidth_ActualEndDate;}
			set
			{
				m_TableColumnWidth_ActualEndDate = value;
				palGanttTable.Refresh();
			}
		}

		public int TableColumnWidth_ActualWorkTime
		{
			get{return m_TableColumnWidth_ActualWorkTime;}
			set
			{
				m_TableColumnWidth_ActualWorkTime = value;
				palGanttTable.Refresh();
			}
		}

		/// <summary>
		/// The seven title properties are drawn centered in their columns by DrawGanttTableTitle;
		/// changing one repaints only the table.
		/// </summary>
		public string TableColumnName_ObjectName
		{
			get{return m_TableColumnName_ObjectName;}
			set
			{
				m_TableColumnName_ObjectName = value;
				palGanttTable.Refresh();
			}
		}

		public string TableColumnName_PlanStartDate
		{
			get{return m_TableColumnName_PlanStartDate;}
			set
			{
				m_TableColumnName_PlanStartDate = value;
				palGanttTable.Refresh();
			}
		}

		public string TableColumnName_PlanEndDate
		{
			get{return m_TableColumnName_PlanEndDate;}
			set
			{
				m_TableColumnName_PlanEndDate = value;
				palGanttTable.Refresh();
			}
		}

		public string TableColumnName_PlanWorkTime
		{
			get{return m_TableColumnName_PlanWorkTime;}
			set
			{
				m_TableColumnName_PlanWorkTime = value;
				palGanttTable.Refresh();
			}
		}

		public string TableColumnName_ActualStratDate
		{
			get{return m_TableColumnName_ActualStratDate;}
			set
			{
				m_TableColumnName_ActualStratDate = value;
				palGanttTable.Refresh();
			}
		}

		public string TableColumnName_ActualEndDate
		{
			get{return m_TableColumnName_ActualEndDate;}
			set
			{
				m_TableColumnName_ActualEndDate = value;
				palGanttTable.Refresh();
			}
		}

		public string TableColumnName_ActualWorkTime
		{
			get{return m_TableColumnName_ActualWorkTime;}
			set
			{
				m_TableColumnName_ActualWorkTime = value;
				palGanttTable.Refresh();
			}
		}

		/// <summary>
		/// Sets the calendar color, the table title color and a new title brush together, so both
		/// header areas keep the same color; the getter returns the calendar color.
		/// </summary>
		public Color TitleBackColor
		{
			get{return m_CalendarTitleBackColor;}
			set
			{
				m_CalendarTitleBackColor = value;
				palCalendar.BackColor = value;
				m_TitleBackColor = value;
				TitleBack_Brush = new SolidBrush(m_TitleBackColor );
				palGanttTable.Refresh();
				palCalendar.Refresh();
			}
		}

		#endregion

		#region 定义事件

		/// <summary>
		/// 被选中项双击事件
		/// </summary>
		public event EventHandler SelectGanttItemDoubleClick;
		public event EventHandler SelectRowDoubleClick;
		/// <summary>
		/// Raised by palGanttOP_MouseDown with the selected GanttObject, not the control, as
		/// sender.
		/// </summary>
		protected virtual void DoSelectGanttItemDoubleClick(Object sender, EventArgs e)
		{
			if (SelectGanttItemDoubleClick != null)
				SelectGanttItemDoubleClick(sender, e);
		}

		/// <summary>
		/// Raised from palGanttTable_MouseUp on a left double-click, with the table panel as
		/// sender.
		/// </summary>
		protected virtual void DoSelectRowDoubleClick(Object sender, EventArgs e)
		{
			if (SelectRowDoubleClick != null)
				SelectRowDoubleClick(sender, e);
		}

		#endregion


		#region windows 窗体设计器生成的代码


		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// timer1 and imageList1 were created with components as their container, so
			// components.Dispose releases them.
			if( disposing )
			{
				timer1 = null;

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NGantt));
			this.palGanttTable = new Eltalio.NGantt.GanttPanel();
			this.PopMenu = new System.Windows.Forms.ContextMenu();
			this.PopMenuItem1 = new System.Windows.Forms.MenuItem();
			this.PopMenuItem2 = new System.Windows.Forms.MenuItem();
			this.PopMenuItem3 = new System.Windows.Forms.MenuItem();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.palGanttOP = new Eltalio.NGantt.GanttPanel();
			this.GanttOPMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemGanttText = new System.Windows.Forms.MenuItem();
			this.menuItemTooltip = new System.Windows.Forms.MenuItem();
			this.palCalendar = new Eltalio.NGantt.GanttPanel();
			this.CalendarMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemDay = new System.Windows.Forms.MenuItem();
			this.menuItemWeek = new System.Windows.Forms.MenuItem();
			this.menuItemMonth = new System.Windows.Forms.MenuItem();
			this.palRight = new System.Windows.Forms.Panel();
			this.myVScrollBar = new System.Windows.Forms.VScrollBar();
			this.palTip = new System.Windows.Forms.Panel();
			this.myHScrollBar = new System.Windows.Forms.HScrollBar();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.palGanttOP.SuspendLayout();
			this.palRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// palGanttTable
			// 
			this.palGanttTable.BackColor = System.Drawing.Color.WhiteSmoke;
			this.palGanttTable.Dock = System.Windows.Forms.DockStyle.Left;
			this.palGanttTable.Location = new System.Drawing.Point(0, 0);
			this.palGanttTable.Name = "palGanttTable";
			this.palGanttTable.Size = new System.Drawing.Size(256, 266);
			this.palGanttTable.TabIndex = 0;
			this.palGanttTable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.palGanttTable_MouseUp);
			this.palGanttTable.Paint += new System.Windows.Forms.PaintEventHandler(this.palGanttTable_Paint);
			this.palGanttTable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.palGanttTable_MouseMove);
			this.palGanttTable.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.palGanttTable_MouseWheel);
			this.palGanttTable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.palGanttTable_MouseDown);
			// 
			// PopMenu
			// 
			this.PopMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.PopMenuItem1,
																					this.PopMenuItem2,
																					this.PopMenuItem3});
			// 
			// PopMenuItem1
			// 
			this.PopMenuItem1.Index = 0;
			this.PopMenuItem1.Text = "展开子任务";
			this.PopMenuItem1.Click += new System.EventHandler(this.PopMenuItem1_Click);
			// 
			// PopMenuItem2
			// 
			this.PopMenuItem2.Index = 1;
			this.PopMenuItem2.Text = "收缩子任务";
			this.PopMenuItem2.Click += new System.EventHandler(this.PopMenuItem2_Click);
			// 
			// PopMenuItem3
			// 
			this.PopMenuItem3.Index = 2;
			this.PopMenuItem3.Text = "任务信息...";
			this.PopMenuItem3.Click += new System.EventHandler(this.PopMenuItem3_Click);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(256, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 266);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// palGanttOP
			// 
			this.palGanttOP.BackColor = System.Drawing.Color.WhiteSmoke;
			this.palGanttOP.ContextMenu = this.GanttOPMenu;
			this.palGanttOP.Controls.Add(this.palCalendar);
			this.palGanttOP.Dock = System.Windows.Forms.DockStyle.Fill;
			this.palGanttOP.Location = new System.Drawing.Point(259, 0);
			this.palGanttOP.Name = "palGanttOP";
			this.palGanttOP.Size = new System.Drawing.Size(339, 266);
			this.palGanttOP.TabIndex = 2;
			this.palGanttOP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.palGanttOP_MouseUp);
			this.palGanttOP.Paint += new System.Windows.Forms.PaintEventHandler(this.palGanttOP_Paint);
			this.palGanttOP.MouseMove += new System.Windows.Forms.MouseEventHandler(this.palGanttOP_MouseMove);
			this.palGanttOP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.palGanttOP_MouseDown);
			// 
			// GanttOPMenu
			// 
			this.GanttOPMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItemGanttText,
																						this.menuItemTooltip});
			// 
			// menuItemGanttText
			// 
			this.menuItemGanttText.Checked = true;
			this.menuItemGanttText.Index = 0;
			this.menuItemGanttText.Text = "显示任务名称";
			this.menuItemGanttText.Click += new System.EventHandler(this.menuItemGanttText_Click);
			// 
			// menuItemTooltip
			// 
			this.menuItemTooltip.Checked = true;
			this.menuItemTooltip.Index = 1;
			this.menuItemTooltip.Text = "显示提示信息";
			this.menuItemTooltip.Click += new System.EventHandler(this.menuItemTooltip_Click);
			// 
			// palCalendar
			// 
			this.palCalendar.ContextMenu = this.CalendarMenu;
			this.palCalendar.Dock = System.Windows.Forms.DockStyle.Top;
			this.palCalendar.Location = new System.Drawing.Point(0, 0);
			this.palCalendar.Name = "palCalendar";
			this.palCalendar.Size = new System.Drawing.Size(339, 40);
			this.palCalendar.TabIndex = 0;
			this.palCalendar.Paint += new System.Windows.Forms.PaintEventHandler(this.palCalendar_Paint);
			// 
			// CalendarMenu
			// 
			this.CalendarMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemDay,
																						 this.menuItemWeek,
																						 this.menuItemMonth});
			// 
			// menuItemDay
			// 
			this.menuItemDay.Checked = true;
			this.menuItemDay.Index = 0;
			this.menuItemDay.Text = "以日显示";
			this.menuItemDay.Click += new System.EventHandler(this.menuItemDay_Click);
			// 
			// menuItemWeek
			// 
			this.menuItemWeek.Index = 1;
			this.menuItemWeek.Text = "以周显示";
			this.menuItemWeek.Click += new System.EventHandler(this.menuItemWeek_Click);
			// 
			// menuItemMonth
			// 
			this.menuItemMonth.Index = 2;
			this.menuItemMonth.Text = "以月显示";
			this.menuItemMonth.Click += new System.EventHandler(this.menuItemMonth_Click);
			// 
			// palRight
			// 
			this.palRight.Controls.Add(this.myVScrollBar);
			this.palRight.Controls.Add(this.palTip);
			this.palRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.palRight.Location = new System.Drawing.Point(582, 0);
			this.palRight.Name = "palRight";
			this.palRight.Size = new System.Drawing.Size(16, 266);
			this.palRight.TabIndex = 3;
			// 
			// myVScrollBar
			// 
			this.myVScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myVScrollBar.Location = new System.Drawing.Point(0, 0);
			this.myVScrollBar.Name = "myVScrollBar";
			this.myVScrollBar.Size = new System.Drawing.Size(16, 250);
			this.myVScrollBar.TabIndex = 2;
			this.myVScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.myVScrollBar_Scroll);
			// 
			// palTip
			// 
			this.palTip.BackColor = System.Drawing.Color.WhiteSmoke;
			this.palTip.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.palTip.Location = new System.Drawing.Point(0, 250);
			this.palTip.Name = "palTip";
			this.palTip.Size = new System.Drawing.Size(16, 16);
			this.palTip.TabIndex = 1;
			// 
			// myHScrollBar
			// 
			this.myHScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.myHScrollBar.Location = new System.Drawing.Point(259, 250);
			this.myHScrollBar.Name = "myHScrollBar";
			this.myHScrollBar.Size = new System.Drawing.Size(323, 16);
			this.myHScrollBar.TabIndex = 4;
			this.myHScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.myHScrollBar_Scroll);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// timer1
			// 
			this.timer1.Interval = 60000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// NGantt
			// 
			this.Controls.Add(this.myHScrollBar);
			this.Controls.Add(this.palRight);
			this.Controls.Add(this.palGanttOP);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.palGanttTable);
			this.Name = "NGantt";
			this.Size = new System.Drawing.Size(598, 266);
			this.palGanttOP.ResumeLayout(false);
			this.palRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region 功能区

		#region 整体

		/// <summary>
		/// Narrows the day width by one pixel but stops at 2.
		/// </summary>
		public void zoomout()//鼠标滚轮控制
		{
			if(m_CalendarDayWidth > 2)
			{
				m_CalendarDayWidth -= 1;
				palGanttOP.Refresh();
			}
		}

		/// <summary>
		/// Widens the day width with no upper limit.
		/// </summary>
		public void zoomin()
		{
			m_CalendarDayWidth += 1;
			palGanttOP.Refresh();
		}

		/// <summary>
		/// 设置垂直斜动条的可选择项
		/// </summary>
		private void SetVscroll()
		{
			// Rows that fit under the title, rounded up by one; for example, with a 20-pixel row
			// and a 40-pixel title in a 266-pixel control, it is 226 / 20 + 1 = 12.
			int TotalShowRow = (this.Height - m_CalendarTitleHeight) / GanttObjectStyle.RowHeight + 1;
			if(m_GanttObjecCanShowList == null)
				myVScrollBar.Maximum = 0;
			else
			{
				// With 30 rows, 12 fitting and a LargeChange of 10, Maximum is 30 - 12 + 10 = 28;
				// a scroll bar's Value can reach Maximum - LargeChange + 1, here 19, so the last
				// rows can be brought into view.
				if(m_GanttObjecCanShowList.Count < TotalShowRow)
					myVScrollBar.Maximum = 0;
				else
					myVScrollBar.Maximum = m_GanttObjecCanShowList.Count - TotalShowRow + myVScrollBar.LargeChange;
			}
		}

		//计算表格所有可显项（执行项目） 
		private void SetCanShowList(IList list)
		{
			// Depth-first, parent before children, skipping the subtree of any collapsed task: A
			// (expanded) with A1 and A2, then B (collapsed) with B1, gives A, A1, A2, B.
			for(int i = 0 ; i < list.Count ; i ++)
			{
				GanttObject ngo = (GanttObject)list[i];
				m_GanttObjecCanShowList.Add(ngo);
				if(ngo.Expand)
					SetCanShowList(ngo.Children);
			}
		}

		/// <summary>
		/// 表头垂直滚动条控制 
		/// </summary>
		private void myVScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Small steps move m_CurRow by one; every other scroll type moves it by the change in
			// Value since the previous event.
			int PreCurRow = m_CurRow;
			if(e.Type == ScrollEventType.SmallDecrement)//向上滚动一行
			{
				if(m_CurRow > 0)
					m_CurRow -- ;
			}
			else
			{
				if(e.Type == ScrollEventType.SmallIncrement)//向下滚动一行
				{
					// The row limit is Count - m_TotalShowRow + 2; with 30 rows and 12 shown,
					// m_CurRow stops at 20.
					if(m_CurRow < m_GanttObjecCanShowList.Count - m_TotalShowRow + 2)
						m_CurRow ++ ;
				}
				else
				{
					// For example, a thumb drag from Value 5 to 9 advances the first row by 4, and
					// a result below 0 is raised to 0.
					m_CurRow = m_CurRow + e.NewValue - PreVScrollValue;
					if(m_CurRow < 0)
						m_CurRow = 0;
				}

				if(m_CurRow > m_GanttObjecCanShowList.Count - m_TotalShowRow + 2)
					m_CurRow = m_GanttObjecCanShowList.Count - m_TotalShowRow + 2;
			}

			// Stored for every event type, so the next thumb or page delta is measured from where
			// the bar now is.
			PreVScrollValue = e.NewValue;

			// Repaints the whole control only when the first row changed, so the table and chart
			// stay in step.
			if(PreCurRow != m_CurRow)
				this.Refresh();
		}

		/// <summary>
		/// 滚轮事件处理
		/// </summary>
		private void palGanttTable_MouseWheel(object sender, MouseEventArgs e)
		{
			ScrollEventArgs es;
			// A negative Delta, wheel turned toward the user, moves the bar down one unit; a
			// positive one moves it up, each kept within Minimum and Maximum.
			if(e.Delta < 0)
			{
				if(myVScrollBar.Value + 1 <= myVScrollBar.Maximum)
					myVScrollBar.Value = myVScrollBar.Value + 1;
				es = new ScrollEventArgs(ScrollEventType.SmallIncrement,myVScrollBar.Value);

			}
			else
			{
				if(myVScrollBar.Value - 1 >= myVScrollBar.Minimum)
					myVScrollBar.Value = myVScrollBar.Value - 1;
				es = new ScrollEventArgs(ScrollEventType.SmallDecrement,myVScrollBar.Value);
			}
			// Goes through the scroll handler so that m_CurRow and PreVScrollValue change the same
			// way as for a click on the bar's arrows.
			myVScrollBar_Scroll(sender, es);

		}

		#endregion

		#region 任务表区

		#region 初始化

		/// <summary>
		/// 初始化工作表 
		/// </summary>
		private void InitGanttTable()
		{

			//初始化工作表区宽度
			palGanttTable.Width = m_TableDefaultWidth;
			// SplitterBackColor is read only here, so changing it later does not recolor the
			// splitter.
			splitter1.BackColor = SplitterBackColor;

			//初始化画笔画刷
			solidBrush = new SolidBrush(Color.Black);
			penTableTitle = new Pen(solidBrush,1);
			penTableDetail = new Pen(Color.Silver,1);

			//初始化显示格式
			drawFormat.FormatFlags = StringFormatFlags.NoWrap;

			//初始化标题背景色画刷
			TitleBack_Brush = new SolidBrush(m_TitleBackColor);

			//初始化行选择项背景色画刷
			DefaultItmeBack_Brush = new SolidBrush(RowDefaultBackColor);
			DefaultItmeFore_Brush = new SolidBrush(RowDefaultForeColor);
			SelectItemBack_Brush = new SolidBrush(SelectRowBackColor);
			SelectItmeFore_Brush = new SolidBrush(SelectRowForeColor);

			//初始化移动量
			panelTMove.BackColor= Color.LightPink;
			// Two pixels shorter than the title band so the resize preview strip stays inside the
			// header and leaves its border visible.
			panelTMove.Height = m_CalendarTitleHeight - 2;
			panelTMove.Visible = false;
			palGanttTable.Controls.Add(panelTMove);

		}

		#endregion

		#region 画图

		/// <summary>
		/// 画表格标题区
		/// </summary>
		/// <param name="e">绘图部件</param>
		public void DrawGanttTableTitle(System.Windows.Forms.PaintEventArgs e)
		{
			//初始化
			e.Graphics.Clear(RowDefaultBackColor);

			//计算表头总宽度
			ColumnsWidth = m_TableColumnWidth_ObjectName 
				+ m_TableColumnWidth_PlanStartDate
				+ m_TableColumnWidth_PlanEndDate
				+ m_TableColumnWidth_PlanWorkTime
				+ m_TableColumnWidth_ActualStratDate
				+ m_TableColumnWidth_ActualEndDate
				+ m_TableColumnWidth_ActualWorkTime;

			//画表头背景色
			e.Graphics.FillRectangle(   this.TitleBack_Brush , 0 , 0 ,ColumnsWidth , m_CalendarTitleHeight );
			e.Graphics.DrawRectangle( penTableTitle , 0 , 0 , ColumnsWidth , m_CalendarTitleHeight - 1 );

			int Left = 0;
			int Padding = 0;

			SizeF TitleSize = e.Graphics.MeasureString(this.m_TableColumnName_ObjectName , NormalFont);
			// Centers each title: a 100-pixel column with a 40-pixel title gets (100 - 40) / 2 =
			// 30 pixels of left padding; a title wider than its column gets 1 so it starts at the
			// left edge and is cut off by NoWrap.
			Padding = (m_TableColumnWidth_ObjectName - Convert.ToInt32(TitleSize.Width)) / 2;
			Padding = (Padding <= 0) ? 1 : Padding;
			e.Graphics.DrawString(m_TableColumnName_ObjectName , NormalFont , solidBrush, 
				new RectangleF(Left + Padding , 10 , m_TableColumnWidth_ObjectName - Padding , m_CalendarTitleHeight) , drawFormat);
			Left += m_TableColumnWidth_ObjectName;
			e.Graphics.DrawLine( penTableTitle , Left , 0 , Left , this.m_CalendarTitleHeight - 1 );

			TitleSize = e.Graphics.MeasureString(this.m_TableColumnName_PlanStartDate , NormalFont);
			Padding = (m_TableColumnWidth_PlanStartDate - Convert.ToInt32(TitleSize.Width)) / 2;
			Padding = (Padding <= 0) ? 1 : Padding;
			e.Graphics.DrawString(m_TableColumnName_PlanStartDate , NormalFont , solidBrush , 
				new RectangleF(Left + Padding , 10 , m_TableColumnWidth_PlanStartDate - Padding , m_CalendarTitleHeight) , drawFormat);
			Left += m_TableColumnWidth_PlanStartDate;
			e.Graphics.DrawLine( penTableTitle , Left , 0 , Left , this.m_CalendarTitleHeight - 1 );

			TitleSize = e.Graphics.MeasureString(this.m_TableColumnName_PlanEndDate , NormalFont);
			Padding = (m_TableColumnWidth_PlanEndDate - Convert.ToInt32(TitleSize.Width)) / 2;
			Padding = (Padding <= 0) ? 1 : Padding;
			e.Graphics.DrawString(m_TableColumnName_PlanEndDate , NormalFont , solidBrush, 
				new RectangleF(Left + Padding , 10 , m_TableColumnWidth_PlanEndDate - Padding , m_CalendarTitleHeight), drawFormat);
			Left += m_TableColumnWidth_PlanEndDate;
			e.Graphics.DrawLine( penTableTitle , Left , 0 , Left , this.m_CalendarTitleHeight - 1 );

			TitleSize = e.Graphics.MeasureString(this.m_TableColumnName_PlanWorkTime , NormalFont);
			Padding = (m_TableColumnWidth_PlanWorkTime - Convert.ToInt32(TitleSize.Width)) / 2;
			Padding = (Padding <= 0) ? 1 : Padding;
			e.Graphics.DrawString(m_TableColumnName_PlanWorkTime , NormalFont , solidBrush, 
				new RectangleF(Left + Padding , 10 , m_TableColumnWidth_PlanWorkTime - Padding , m_CalendarTitleHeight), drawFormat);
			Left += m_TableColumnWidth_PlanWorkTime;
			e.Graphics.DrawLine( penTableTitle , Left , 0 , Left , this.m_CalendarTitleHeight - 1 );

			TitleSize = e.Graphics.MeasureString(this.m_TableColumnName_ActualStratDate , NormalFont);
			Padding = (m_TableColumnWidth_ActualStratDate - Convert.ToInt32(TitleSize.Width)) / 2;
			Padding = (Padding <= 0) ? 1 : Padding;
			e.Graphics.DrawString(m_TableColumnName_ActualStratDate , NormalFont , solidBrush, 
				new RectangleF(Left + Padding , 10 , m_TableColumnWidth_ActualStratDate - Padding , m_CalendarTitleHeight), drawFormat);
			Left += m_TableColumnWidth_ActualStratDate;
			e.Graphics.DrawLine( penTableTitle , Left , 0 , Left , this.m_CalendarTitleHeight - 1 );

			TitleSize = e.Graphics.MeasureString(this.m_TableColumnName_ActualEndDate , NormalFont);
			Padding = (m_TableColumnWidth_ActualEndDate - Convert.ToInt32(TitleSize.Width)) / 2;
			Padding = (Padding <= 0) ? 1 : Padding;
			e.Graphics.DrawString(m_TableColumnName_ActualEndDate , NormalFont , solidBrush, 
				new RectangleF(Left + Padding , 10 , m_TableColumnWidth_ActualEndDate - Padding , m_CalendarTitleHeight), drawFormat);
			Left += m_TableColumnWidth_ActualEndDate;
			e.Graphics.DrawLine( penTableTitle , Left , 0 , Left , this.m_CalendarTitleHeight - 1 );

			TitleSize = e.Graphics.MeasureString(this.m_TableColumnName_ActualWorkTime , NormalFont);
			Padding = (m_TableColumnWidth_ActualWorkTime - Convert.ToInt32(TitleSize.Width)) / 2;
			Padding = (Padding <= 0) ? 1 : Padding;
			e.Graphics.DrawString(m_TableColumnName_ActualWorkTime , NormalFont , solidBrush, 
				new RectangleF(Left + Padding , 10 , m_TableColumnWidth_ActualWorkTime - Padding , m_CalendarTitleHeight), drawFormat);

			//画表体区背景色
			Left = 0;
			// Each column body is outlined from the title down to the control's Height, so the
			// grid reaches the bottom whether or not rows exist.
			e.Graphics.DrawRectangle( penTableDetail , Left , m_CalendarTitleHeight , this.m_TableColumnWidth_ObjectName , Height);
			Left += m_TableColumnWidth_ObjectName;
			e.Graphics.DrawRectangle( penTableDetail , Left , m_CalendarTitleHeight , this.m_TableColumnWidth_PlanStartDate , Height);
			Left += m_TableColumnWidth_PlanStartDate;
			e.Graphics.DrawRectangle( penTableDetail , Left , m_CalendarTitleHeight , this.m_TableColumnWidth_PlanEndDate , Height);
			Left += m_TableColumnWidth_PlanEndDate;
			e.Graphics.DrawRectangle( penTableDetail , Left , m_CalendarTitleHeight , this.m_TableColumnWidth_PlanWorkTime , Height);
			Left += m_TableColumnWidth_PlanWorkTime;
			e.Graphics.DrawRectangle( penTableDetail , Left , m_CalendarTitleHeight , this.m_TableColumnWidth_ActualStratDate , Height);
			Left += m_TableColumnWidth_ActualStratDate;
			e.Graphics.DrawRectangle( penTableDetail , Left , m_CalendarTitleHeight , this.m_TableColumnWidth_ActualEndDate , Height);
			Left += m_TableColumnWidth_ActualEndDate;
			e.Graphics.DrawRectangle( penTableDetail , Left , m_CalendarTitleHeight , this.m_TableColumnWidth_ActualWorkTime , Height);

			//画详细行分隔线
			int RowCount = (Height - m_CalendarTitleHeight)/GanttObjectStyle.RowHeight + 1;
			// Draws a separator every RowHeight below the title, across ColumnsWidth only, for the
			// same count of rows DrawGanttObject can fill.
			for(int i=1;i<RowCount;i++)
			{
				e.Graphics.DrawLine(penTableDetail , 0 , m_CalendarTitleHeight + GanttObjectStyle.RowHeight * i , ColumnsWidth , m_CalendarTitleHeight + GanttObjectStyle.RowHeight * i );
			}
		}

		/// <summary>
		/// 画表格体区 
		/// </summary>
		/// <param name="e">绘图对象</param>
		public void DrawGanttObject(System.Windows.Forms.PaintEventArgs e)
		{
			int Left = 0;
			int Top = 0;
			// Recomputed on every paint so it follows control resizing; it is capped to the row
			// count below so that short lists do not leave an empty range.
			m_TotalShowRow = (Height - m_CalendarTitleHeight)/GanttObjectStyle.RowHeight + 1;
			if(m_GanttObjecCanShowList == null)
				return;
			if(m_GanttObjecCanShowList.Count < m_TotalShowRow)
				m_TotalShowRow = m_GanttObjecCanShowList.Count;

			try
			{
				m_GanttObjecTableShowList.Clear();
				for(int i=m_CurRow;i<m_TotalShowRow + m_CurRow ;i++)
				{
					// Skips indexes past the end of the list and rows whose top would lie below
					// the control's height.
					if(i< m_GanttObjecCanShowList.Count && Height - m_CalendarTitleHeight > (i - m_CurRow) * GanttObjectStyle.RowHeight)
					{
						//画背景
						GanttObject ngo = (GanttObject)m_GanttObjecCanShowList[i];
						// Text and icons are drawn 5 pixels below the row's top line; the stored
						// PlanTop below excludes that offset so that hit-testing uses the whole
						// row.
						Top = (i - m_CurRow) * GanttObjectStyle.RowHeight + m_CalendarTitleHeight + 5;
						Left = 0;
						// The selected task is drawn with ExpandImage and SelectedFont;
						// palGanttTable_MouseDown paints the same two styles directly when the
						// selection changes.
						if(SelectGanttObject == ngo)
						{
							e.Graphics.DrawImage(ExpandImage, ngo.Level * LevelWidth + 2 , Top );
							e.Graphics.DrawString(ngo.ObjectName , SelectedFont , solidBrush, 
								new RectangleF(ngo.Level * LevelWidth + 20, Top, m_TableColumnWidth_ObjectName - ngo.Level * LevelWidth - 20, GanttObjectStyle.RowHeight) , drawFormat);
						}
						else
						{
							e.Graphics.DrawImage(NormalImage, ngo.Level * LevelWidth + 2 , Top 	);
							e.Graphics.DrawString(ngo.ObjectName , NormalFont , solidBrush, 
								new RectangleF(ngo.Level * LevelWidth + 20, Top, m_TableColumnWidth_ObjectName - ngo.Level * LevelWidth - 20, GanttObjectStyle.RowHeight) , drawFormat);
						}
					
						Left += m_TableColumnWidth_ObjectName;

						e.Graphics.DrawString(ngo.PlanStartDate.ToString(m_DateFormat)
							, NormalFont , solidBrush, 
							new RectangleF(Left + 2 , Top , m_TableColumnWidth_PlanStartDate , GanttObjectStyle.RowHeight)
							, drawFormat);
						Left += m_TableColumnWidth_PlanStartDate;

						e.Graphics.DrawString(ngo.PlanEndDate.ToString(m_DateFormat)
							, NormalFont , solidBrush, 
							new RectangleF(Left + 2 , Top , m_TableColumnWidth_PlanEndDate , GanttObjectStyle.RowHeight)
							, drawFormat);
						Left += m_TableColumnWidth_PlanEndDate;

						e.Graphics.DrawString(ngo.PlanWorkTime.ToString()
							, NormalFont , solidBrush, 
							new RectangleF(Left + 2 , Top , m_TableColumnWidth_PlanWorkTime , GanttObjectStyle.RowHeight)
							, drawFormat);
						Left += m_TableColumnWidth_PlanWorkTime;

						// An actual date in or before baseYear counts as unset and leaves the cell
						// empty; work times are printed in every case.
						if(ngo.ActualStartDate.Year > baseYear)
							e.Graphics.DrawString(ngo.ActualStartDate.ToString(m_DateFormat), NormalFont , solidBrush, 
							new RectangleF(Left + 2 , Top , m_TableColumnWidth_ActualStratDate , GanttObjectStyle.RowHeight)
							, drawFormat);
						Left += m_TableColumnWidth_ActualStratDate; 

						if(ngo.ActualEndDate.Year > baseYear)
							e.Graphics.DrawString(ngo.ActualEndDate.ToString(m_DateFormat), NormalFont , solidBrush, 
							new RectangleF(Left + 2 , Top , m_TableColumnWidth_ActualEndDate , GanttObjectStyle.RowHeight)
							, drawFormat);
						Left += m_TableColumnWidth_ActualEndDate; 

						e.Graphics.DrawString(ngo.ActualWorkTime.ToString()
							, NormalFont , solidBrush, 
							new RectangleF(Left + 2 , Top , m_TableColumnWidth_ActualWorkTime , GanttObjectStyle.RowHeight)
							, drawFormat);

						// Records the row's rectangle, x from 0 across ColumnsWidth and the row's
						// top, so a later click can be matched to its task.
						GanttObjectShow ngos = new GanttObjectShow();
						ngos.PlanLeft = 0;
						ngos.PlanTop = (i - m_CurRow) * GanttObjectStyle.RowHeight + m_CalendarTitleHeight;
						ngos.PlanWidth = ColumnsWidth;
						ngos.ThisGanttObject = ngo;
						m_GanttObjecTableShowList.Add(ngos);
					}
				}
			}
			catch(Exception err)
			{
				// A failure while drawing is shown to the user rather than raised out of the Paint
				// event.
				MessageBox.Show(err.Message);
			}
			
		}

		/// <summary>
		/// 画任务表面板
		/// </summary>
		private void palGanttTable_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The title must come first because it sets ColumnsWidth, which the rows use for their
			// hit rectangles.
			DrawGanttTableTitle(e);
			DrawGanttObject(e);
		}

		#endregion

		#region 选择对象

		/// <summary>
		/// 任务表区鼠标放开事件处理
		/// </summary>
		private void palGanttTable_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(doing)
				{
					// Cases 11 to 17 are the column boundaries from left to right; the width
					// changes by the pixel distance between press and release.
					switch(doType)
					{
						case 11:
							if(e.X < MouseP.X)
							{
								int m = MouseP.X - e.X;
								// Dragging the name boundary from 120 to 60 leaves 60 pixels;
								// dragging it to 30 gives 30, which is raised to the 50-pixel
								// minimum, while the other columns stop at 2.
								m_TableColumnWidth_ObjectName -= m;
								if(m_TableColumnWidth_ObjectName < 50)
									m_TableColumnWidth_ObjectName =50;
								palGanttTable.Refresh();
							}
							if(e.X > MouseP.X)
							{
								int m = e.X - MouseP.X;
								m_TableColumnWidth_ObjectName += m;
								palGanttTable.Refresh();
							}
							break;
						case 12:
						if(e.X < MouseP.X)
						{
							int m = MouseP.X - e.X;
							m_TableColumnWidth_PlanStartDate -= m;
							if(m_TableColumnWidth_PlanStartDate < 2)
								m_TableColumnWidth_PlanStartDate =2;
							palGanttTable.Refresh();
						}
						if(e.X > MouseP.X)
						{
							int m = e.X - MouseP.X;
							m_TableColumnWidth_PlanStartDate += m;
							palGanttTable.Refresh();
						}
						break;
						case 13:
						if(e.X < MouseP.X)
						{
							int m = MouseP.X - e.X;
							m_TableColumnWidth_PlanEndDate -= m;
							if(m_TableColumnWidth_PlanEndDate < 2)
								m_TableColumnWidth_PlanEndDate =2;
							palGanttTable.Refresh();
						}
						if(e.X > MouseP.X)
						{
							int m = e.X - MouseP.X;
							m_TableColumnWidth_PlanEndDate += m;
							palGanttTable.Refresh();
						}
						break;
						case 14:
						if(e.X < MouseP.X)
						{
							int m = MouseP.X - e.X;
							m_TableColumnWidth_PlanWorkTime -= m;
							if(m_TableColumnWidth_PlanWorkTime < 2)
								m_TableColumnWidth_PlanWorkTime =2;
							palGanttTable.Refresh();
						}
						if(e.X > MouseP.X)
						{
							int m = e.X - MouseP.X;
							m_TableColumnWidth_PlanWorkTime += m;
							palGanttTable.Refresh();
						}
						break;
						case 15:
						if(e.X < MouseP.X)
						{
							int m = MouseP.X - e.X;
							m_TableColumnWidth_ActualStratDate -= m;
							if(m_TableColumnWidth_ActualStratDate < 2)
								m_TableColumnWidth_ActualStratDate =2;
							palGanttTable.Refresh();
						}
						if(e.X > MouseP.X)
						{
							int m = e.X - MouseP.X;
							m_TableColumnWidth_ActualStratDate += m;
							palGanttTable.Refresh();
						}
						break;
						case 16:
						if(e.X < MouseP.X)
						{
							int m = MouseP.X - e.X;
							m_TableColumnWidth_ActualEndDate -= m;
							if(m_TableColumnWidth_ActualEndDate < 2)
								m_TableColumnWidth_ActualEndDate =2;
							palGanttTable.Refresh();
						}
						if(e.X > MouseP.X)
						{
							int m = e.X - MouseP.X;
							m_TableColumnWidth_ActualEndDate += m;
							palGanttTable.Refresh();
						}
						break;
						case 17:
						if(e.X < MouseP.X)
						{
							int m = MouseP.X - e.X;
							m_TableColumnWidth_ActualWorkTime -= m;
							if(m_TableColumnWidth_ActualWorkTime < 2)
								m_TableColumnWidth_ActualWorkTime =2;
							palGanttTable.Refresh();
						}
						if(e.X > MouseP.X)
						{
							int m = e.X - MouseP.X;
							m_TableColumnWidth_ActualWorkTime += m;
							palGanttTable.Refresh();
						}
						break;
					}//switch

				}//if

				// The drag state is cleared on every release, including clicks that started no
				// drag.
				doing = false;
				panelTMove.Visible = false;
				this.Cursor = Cursors.Default;

				//响应双击
				if(e.Button == MouseButtons.Left & e.Clicks == 2)
					DoSelectRowDoubleClick(sender,e);

			}//try

			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// 任务表区鼠标移动事件处理
		/// </summary>
		private void palGanttTable_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int Left = 0 ;
			try
			{
				// Giving the table panel focus lets it receive the wheel events handled by
				// palGanttTable_MouseWheel.
				palGanttTable.Focus();

				if(doing == false)
				{
					// A boundary is hit when X is at it or one pixel left of it: with name and
					// plan-start widths of 120 and 80, X of 119 or 120 gives 11 and X of 199 or
					// 200 gives 12; elsewhere in the title doType returns to NoMiving.
					if(e.Y >=0 & e.Y < this.m_CalendarTitleHeight)
					{
						Left = this.m_TableColumnWidth_ObjectName ;
						if(e.X >= Left - 1 & e.X < Left +1)
							doType = 11;
						else
						{
							Left += this.m_TableColumnWidth_PlanStartDate ;
							if(e.X >= Left - 1 & e.X < Left +1)
								doType = 12;
							else
							{
								Left += this.m_TableColumnWidth_PlanEndDate ;
								if(e.X >= Left - 1 & e.X < Left +1)
									doType = 13;
								else
								{
									Left += this.m_TableColumnWidth_PlanWorkTime ;
									if(e.X >= Left - 1 & e.X < Left +1)
										doType = 14;
									else
									{
										Left += this.m_TableColumnWidth_ActualStratDate ;
										if(e.X >= Left - 1 & e.X < Left +1)
											doType = 15;
										else
										{
											Left += this.m_TableColumnWidth_ActualEndDate ;
											if(e.X >= Left - 1 & e.X < Left +1)
												doType = 16;
											else
											{
												Left += this.m_TableColumnWidth_ActualWorkTime ;
												if(e.X >= Left - 1 & e.X < Left +1)
													doType = 17;
												else
													doType = (int)MovingType.NoMiving;
											}

										}

									}

								}

							}

						}

						// Any value above 10 is a column boundary, so the split cursor shows the
						// user that a press will start a resize.
						if(doType > 10)
							this.Cursor = Cursors.VSplit;
						else
							this.Cursor = Cursors.Default;
					}
					else
						this.Cursor = Cursors.Default;
				}
				
				// Works out the boundary being dragged again from the current widths and places
				// panelTMove between it and the mouse as a preview; widths change only on release.
				if(doing == true)//移动表列线条
				{
					switch(doType)
					{
						case 11:
							Left = m_TableColumnWidth_ObjectName ;
							break;
						case 12:
							Left= m_TableColumnWidth_ObjectName +
								this.m_TableColumnWidth_PlanStartDate ;
							break;
						case 13:
							Left= m_TableColumnWidth_ObjectName +
								this.m_TableColumnWidth_PlanStartDate +
								this.m_TableColumnWidth_PlanEndDate ;
							break;
						case 14:
							Left= m_TableColumnWidth_ObjectName +
								this.m_TableColumnWidth_PlanStartDate +
								this.m_TableColumnWidth_PlanEndDate +
								this.m_TableColumnWidth_PlanWorkTime ;
							break;
						case 15:
							Left= m_TableColumnWidth_ObjectName +
								this.m_TableColumnWidth_PlanStartDate +
								this.m_TableColumnWidth_PlanEndDate +
								this.m_TableColumnWidth_PlanWorkTime +
								this.m_TableColumnWidth_ActualStratDate ;
							break;
						case 16:
							Left= m_TableColumnWidth_ObjectName +
								this.m_TableColumnWidth_PlanStartDate +
								this.m_TableColumnWidth_PlanEndDate +
								this.m_TableColumnWidth_PlanWorkTime +
								this.m_TableColumnWidth_ActualStratDate +
								this.m_TableColumnWidth_ActualEndDate ;
							break;
						case 17:
							Left= m_TableColumnWidth_ObjectName +
								this.m_TableColumnWidth_PlanStartDate +
								this.m_TableColumnWidth_PlanEndDate +
								this.m_TableColumnWidth_PlanWorkTime +
								this.m_TableColumnWidth_ActualStratDate +
								this.m_TableColumnWidth_ActualEndDate +
								this.m_TableColumnWidth_ActualWorkTime;
							break;
					}

					// Dragging left puts the strip to the left of the boundary, ending at it;
					// dragging right starts it at the boundary, in both cases as wide as the
					// distance moved.
					if(e.X < MouseP.X)
					{
						panelTMove.Visible = true;
						int m = MouseP.X - e.X;
						panelTMove.Left = Left - m;
						panelTMove.Top = 1;
						panelTMove.Width = m;
					}
					if(e.X > MouseP.X)
					{
						panelTMove.Visible = true;
						int m = e.X - MouseP.X;
						panelTMove.Left = Left ;
						panelTMove.Top = 1;
						panelTMove.Width = m;
					}
				}
			}
			catch(Exception ee)
			{
				throw new Exception(ee.Message);
			}
		}

		/// <summary>
		/// 任务表区鼠标按下事件处理
		/// </summary>
		private void palGanttTable_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// A press on a column boundary in the title starts a resize; doType was already
				// set by the preceding mouse move over the same spot.
				if(doing == false && e.Y >=0 & e.Y < this.m_CalendarTitleHeight)
				{
					int Left = 0 ;
					

					Left = this.m_TableColumnWidth_ObjectName ;
					if(e.X >= Left - 1 & e.X < Left +1)
					{
						MouseP.X = e.X;
						MouseP.Y = e.Y;
						doing = true;
					}

					Left += this.m_TableColumnWidth_PlanStartDate ;
					if(e.X >= Left - 1 & e.X < Left +1)
					{
						MouseP.X = e.X;
						MouseP.Y = e.Y;
						doing = true;
					}

					Left += this.m_TableColumnWidth_PlanEndDate ;
					if(e.X >= Left - 1 & e.X < Left +1)
					{
						MouseP.X = e.X;
						MouseP.Y = e.Y;
						doing = true;
					}

					Left += this.m_TableColumnWidth_PlanWorkTime ;
					if(e.X >= Left - 1 & e.X < Left +1)
					{
						MouseP.X = e.X;
						MouseP.Y = e.Y;
						doing = true;
					}

					Left += this.m_TableColumnWidth_ActualStratDate ;
					if(e.X >= Left - 1 & e.X < Left +1)
					{
						MouseP.X = e.X;
						MouseP.Y = e.Y;
						doing = true;
					}

					Left += this.m_TableColumnWidth_ActualEndDate ;
					if(e.X >= Left - 1 & e.X < Left +1)
					{
						MouseP.X = e.X;
						MouseP.Y = e.Y;
						doing = true;
					}

					Left += this.m_TableColumnWidth_ActualWorkTime ;
					if(e.X >= Left - 1 & e.X < Left +1)
					{
						MouseP.X = e.X;
						MouseP.Y = e.Y;
						doing = true;
					}
				}

				// Without a drag, the press selects the row under the mouse by searching the
				// rectangles recorded in the last paint.
				if(doing == false)
				{
					if(this.m_GanttObjecTableShowList.Count == 0)
						return;
				
					myGraphics = palGanttTable.CreateGraphics();

					GanttObjectShow preNos = null;
					for(int i = 0;i < m_GanttObjecTableShowList.Count ;i ++)
					{
						GanttObjectShow nos = (GanttObjectShow)m_GanttObjecTableShowList[i];
						if( e.X >= nos.PlanLeft & e.X < nos.PlanLeft + nos.PlanWidth & e.Y >= nos.PlanTop & e.Y < nos.PlanTop + GanttObjectStyle.RowHeight)
						{
							if(e.Clicks == 1)
							{
								// The old selection is redrawn in the normal style only if its row
								// is among the visible rows; otherwise the next full paint takes
								// care of it.
								if(m_SelectGanttObject != null && m_SelectGanttObject != nos.ThisGanttObject)
								{
									for(int j = 0;j < m_GanttObjecTableShowList.Count ;j ++)
									{
										GanttObjectShow nos1 = (GanttObjectShow)m_GanttObjecTableShowList[j];
										if(m_SelectGanttObject == nos1.ThisGanttObject)
										{
											preNos = nos1;
											break;
										}
									}

									if(preNos != null)
									{
										myGraphics.FillRectangle(this.BackColor_Brush , preNos.ThisGanttObject.Level * LevelWidth + 1, preNos.PlanTop + 2 , m_TableColumnWidth_ObjectName - preNos.ThisGanttObject.Level * LevelWidth - 1, GanttObjectStyle.RowHeight - 2);
										myGraphics.DrawImage(NormalImage, preNos.ThisGanttObject.Level * LevelWidth + 2 , preNos.PlanTop + 5 );
										myGraphics.DrawString(preNos.ThisGanttObject.ObjectName , NormalFont , solidBrush, 
											new RectangleF(preNos.ThisGanttObject.Level * LevelWidth + 20, preNos.PlanTop + 5, m_TableColumnWidth_ObjectName - preNos.ThisGanttObject.Level * LevelWidth - 20, GanttObjectStyle.RowHeight) , drawFormat);
									}

								}

								m_SelectGanttObject = nos.ThisGanttObject;
								// The new row is painted in the selected style straight onto the
								// panel instead of by a full refresh, and is remembered so that a
								// repeat press on it draws nothing.
								if(m_CurGanttObjectTableShow != nos)
								{
									myGraphics.FillRectangle(this.BackColor_Brush , nos.ThisGanttObject.Level * LevelWidth + 1, nos.PlanTop + 2 , m_TableColumnWidth_ObjectName - nos.ThisGanttObject.Level * LevelWidth - 1, GanttObjectStyle.RowHeight - 2);
									myGraphics.DrawImage(ExpandImage , m_SelectGanttObject.Level * LevelWidth + 2 , nos.PlanTop + 5 );
									myGraphics.DrawString(m_SelectGanttObject.ObjectName , SelectedFont , solidBrush, 
										new RectangleF(nos.ThisGanttObject.Level * LevelWidth + 20, nos.PlanTop + 5, m_TableColumnWidth_ObjectName - nos.ThisGanttObject.Level * LevelWidth - 20, GanttObjectStyle.RowHeight) , drawFormat);
									m_CurGanttObjectTableShow = nos;
								}
							}

							// The expand and collapse items are shown only for tasks that have
							// children, and the menu opens at the click point in this control's
							// coordinates.
							if(e.Button == MouseButtons.Right & e.Clicks == 1)
							{
								if(m_SelectGanttObject.Children.Count > 0)
								{
									PopMenuItem1.Visible = true;
									PopMenuItem2.Visible = true;
								}
								else
								{
									PopMenuItem1.Visible = false;
									PopMenuItem2.Visible = false;
								}
								PopMenu.Show(this,new Point(e.X,e.Y));
							}

							// Stops at the first matching row, so one press selects at most one
							// task.
							return;
						}
					}
				}

			}
			catch(Exception er)
			{
				throw new Exception(er.Message);
			}
			finally
			{
				// The surface made in this handler is released when it ends.
				if(myGraphics != null) myGraphics.Dispose();
				myGraphics = null;
			}
			
		}

		/// <summary>
		/// 展开显示下级任务
		/// </summary>
		private void PopMenuItem1_Click(object sender, System.EventArgs e)
		{
			// Marks the task expanded and rebuilds the whole flattened list from the root, so the
			// children appear in tree order under their parent.
			if(SelectGanttObject.Children.Count > 0)
			{
				this.Cursor = Cursors.WaitCursor;
				SelectGanttObject.Expand = true;
				m_GanttObjecCanShowList.Clear();
				SetCanShowList(m_GanttObjecList);
				palGanttTable.Refresh();
				palGanttOP.Refresh();		
				this.Cursor = Cursors.Default;

			}
		}

		/// <summary>
		/// 收缩下级任务
		/// </summary>
		private void PopMenuItem2_Click(object sender, System.EventArgs e)
		{
			if(SelectGanttObject.Children.Count > 0)
			{
				this.Cursor = Cursors.WaitCursor;
				SelectGanttObject.Expand = false;
				m_GanttObjecCanShowList.Clear();
				SetCanShowList(m_GanttObjecList);
				palGanttTable.Refresh();
				palGanttOP.Refresh();
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// 查看对象信息 
		/// </summary>
		private void PopMenuItem3_Click(object sender, System.EventArgs e)
		{
			// The dialog is modal; the table and chart are repainted only when it reports a change
			// through ModifyStyle.
			ObjectShow frm = new ObjectShow(m_SelectGanttObject);
			frm.CanModify = m_CanModify;
			frm.DateFormat = m_DateFormat;
			frm.ShowDialog();
			// 任务信息修改后重画表格及甘特图
			if(frm.ModifyStyle > 0)
			{
				palGanttTable.Refresh();
				palGanttOP.Refresh();
			}
		}

		#endregion

		#endregion

		#endregion

		#region 甘特表控件

		#region 画日历
		/// <summary>
		/// 初始化Calendar 表
		/// </summary>
		private void InitCalendar()
		{
			
			// Matches the calendar height to the table title so the first rows of both panels line
			// up.
			palCalendar.Height = m_CalendarTitleHeight;
			palCalendar.BackColor = m_CalendarTitleBackColor;
		}

		/// <summary>
		/// 画日历表中的线条
		/// </summary>
		private void DrawLine(System.Windows.Forms.PaintEventArgs e)
		{
			// Lines along the top, across the middle band boundary and along the bottom of the
			// header.
			e.Graphics.DrawLine( penTableTitle , 0 , 0 , palCalendar.Width, 0);
			e.Graphics.DrawLine( penTableTitle , 0 , m_CalendarMidHeight , palCalendar.Width, m_CalendarMidHeight);
			e.Graphics.DrawLine( penTableTitle , 0 , palCalendar.Height - 1 , palCalendar.Width - 1, palCalendar.Height - 1 );
		}

		/// <summary>
		/// 画日历表中的标题
		/// </summary>
		private void DrawTitle(System.Windows.Forms.PaintEventArgs e)
		{
			int j , m , k , n;
			// A new font is made for each paint and disposed at the end of this method.
			Font TitleFont = new Font("Tahoma", 8.0F, FontStyle.Regular);

			// Day view: m is the number of day columns that fit, plus one for a partly visible
			// last column.
			if(CalendarStyle == GanttCalendarStyle.Day)
			{
				j = m_CurrentDay.Day;
				m = palCalendar.Width / m_CalendarDayWidth + 1;
				k = (int)m_CurrentDay.DayOfWeek;
				// The week label starts at the Sunday on or before the current day, at a negative
				// x: on a Wednesday (k = 3) with 20-pixel days it starts at -58, so only its tail
				// shows.
				e.Graphics.DrawString(m_CurrentDay.AddDays(-k).ToShortDateString() , TitleFont , solidBrush , new RectangleF(m_CalendarDayWidth * (-k) + 2 , 2 , m_CalendarDayWidth * 7 , m_CalendarMidHeight) , drawFormat);
				for(n = 0 ;n<m ; n++)
				{
					if(m_CurrentDay.AddDays(n).DayOfWeek == DayOfWeek.Sunday)
					{
						//画日期
						e.Graphics.DrawLine( penTableTitle , m_CalendarDayWidth * n, 0, m_CalendarDayWidth * n, m_CalendarTitleHeight);
						// Each Sunday gets a full-height line and a week label seven days wide;
						// the other days get only a tick in the lower band, and every day gets its
						// day-of-month number.
						e.Graphics.DrawString(m_CurrentDay.AddDays(n).ToShortDateString() , TitleFont , solidBrush , new RectangleF(m_CalendarDayWidth * n + 2 , 2 , m_CalendarDayWidth * 7 , m_CalendarMidHeight) , drawFormat);
					}
					else
					{
						e.Graphics.DrawLine( penTableTitle , m_CalendarDayWidth * n, m_CalendarMidHeight, m_CalendarDayWidth * n, m_CalendarTitleHeight);
					}
				
					//画天
					j = m_CurrentDay.AddDays(n).Day;
					e.Graphics.DrawString(j.ToString() , TitleFont , solidBrush , new RectangleF(m_CalendarDayWidth * n + 2 , 2 + m_CalendarMidHeight , m_CalendarDayWidth , m_CalendarMidHeight) , drawFormat);
				}
			}

			// Week view: the upper band shows months and the lower band marks each Sunday with its
			// day number.
			if(CalendarStyle == GanttCalendarStyle.Week)
			{
				j = m_CurrentDay.Day;
				m = palCalendar.Width / m_CalendarDayWidth + 1;
				k = (int)m_CurrentDay.DayOfWeek;

				// Labels the month containing the current day at about Day columns to the left, so
				// when the 1st is off screen its label still shows partly.
				if(m_CurrentDay.Day != 1)
					e.Graphics.DrawString(m_CurrentDay.AddDays(-j+1).ToShortDateString() , TitleFont , solidBrush , new RectangleF(m_CalendarDayWidth * (-j) + 2 , 2 , m_CalendarDayWidth * 4 * 7 , m_CalendarMidHeight) , drawFormat);
				if(k != 0)
					e.Graphics.DrawString(m_CurrentDay.AddDays(-k).Day.ToString() , TitleFont , solidBrush , new RectangleF(m_CalendarDayWidth * (-k) + 2 , 2 + m_CalendarMidHeight, m_CalendarDayWidth * 7 , m_CalendarMidHeight) , drawFormat);

				for(n = 0 ;n<m ; n++)
				{
					if(m_CurrentDay.AddDays(n).DayOfWeek == DayOfWeek.Sunday)
					{
						e.Graphics.DrawLine( penTableTitle , m_CalendarDayWidth * n, m_CalendarMidHeight, m_CalendarDayWidth * n, m_CalendarTitleHeight);
						j = m_CurrentDay.AddDays(n).Day;
						e.Graphics.DrawString(j.ToString() , TitleFont , solidBrush , new RectangleF(m_CalendarDayWidth * n + 2 , 2 + m_CalendarMidHeight , m_CalendarDayWidth * 7 , m_CalendarMidHeight) , drawFormat);
					}
					if(m_CurrentDay.AddDays(n).Day == 1)
					{
						e.Graphics.DrawLine( penTableTitle , m_CalendarDayWidth * n, 0, m_CalendarDayWidth * n, m_CalendarMidHeight);
						e.Graphics.DrawString(m_CurrentDay.AddDays(n).ToShortDateString() , TitleFont , solidBrush , new RectangleF(m_CalendarDayWidth * n + 2 , 2 , m_CalendarDayWidth * 4 * 7 , m_CalendarMidHeight) , drawFormat);
					}
				}
			}

			// Month view: m first holds the day of the year to place the year label off to the
			// left, then is reused as the loop counter over n visible days.
			if(CalendarStyle == GanttCalendarStyle.Month)
			{
				j = m_CurrentDay.Day;
				m = m_CurrentDay.DayOfYear;
				n = palCalendar.Width / m_CalendarDayWidth + 1;
				k = (int)m_CurrentDay.DayOfWeek;

				if(m_CurrentDay.DayOfYear != 1)
					e.Graphics.DrawString(m_CurrentDay.AddDays(-m+1).ToShortDateString() , TitleFont , solidBrush , new RectangleF(m_CalendarDayWidth * (-m) + 2 , 2 , m_CalendarDayWidth * 12 * 31 , m_CalendarMidHeight) , drawFormat);
				if(m_CurrentDay.Day != 1)
					e.Graphics.DrawString(m_CurrentDay.AddDays(-j+1).Month.ToString() , TitleFont , solidBrush , new RectangleF(m_CalendarDayWidth * (-j+1) + 2 , 2 + m_CalendarMidHeight, m_CalendarDayWidth * 30 , m_CalendarMidHeight) , drawFormat);

				// Each 1st of a month gets a lower-band line and the month number; each 1st of
				// January also gets an upper-band line and its date.
				for(m = 0 ;m<n ; m++)
				{
					if(m_CurrentDay.AddDays(m).Day == 1)
					{
						//画下面的分隔符
						e.Graphics.DrawLine( penTableTitle , m_CalendarDayWidth * m, m_CalendarMidHeight, m_CalendarDayWidth * m, m_CalendarTitleHeight);
						//绘制字符
						j = m_CurrentDay.AddDays(m).Month;
						e.Graphics.DrawString(j.ToString() , TitleFont , solidBrush , new RectangleF(m_CalendarDayWidth * m + 2 , 2 + m_CalendarMidHeight , m_CalendarDayWidth * 30 , m_CalendarMidHeight) , drawFormat);
					}
					if(m_CurrentDay.AddDays(m).DayOfYear == 1)
					{
						//画上面的分隔符
						e.Graphics.DrawLine( penTableTitle , m_CalendarDayWidth * m, 0, m_CalendarDayWidth * m, m_CalendarMidHeight);
						//绘制字符
						e.Graphics.DrawString(m_CurrentDay.AddDays(m).ToShortDateString() , TitleFont , solidBrush , new RectangleF(m_CalendarDayWidth * m + 2 , 2 , m_CalendarDayWidth * 12 * 30 , m_CalendarMidHeight) , drawFormat);
					}
				}

			}
			TitleFont.Dispose();
		}
		
		/// <summary>
		/// 画日历面板
		/// </summary>
		private void palCalendar_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawLine(e);
			DrawTitle(e);
		}
		#endregion

		#region 画图
		/// <summary>
		/// 初始化甘特图 
		/// </summary>
		private void InitGanttOP()
		{
			//初始化画笔
			SolidBrush blackBrush = new SolidBrush(Color.Black);
			// One black brush serves both the dotted date separators and penLine, which is as
			// thick as GanttLineStyle.Height.
			HolidayLine_Brush = blackBrush;
			pen = new Pen(HolidayLine_Brush , 1);
			penLine = new Pen(blackBrush,GanttLineStyle.Height);

			pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			//初始化画刷
			HolidayBack_Brush = new SolidBrush(m_CalendarHolidayBackColor);
			PlanBarBack_Brush = new SolidBrush(GanttObjectStyle.BackColor);
			ActualBarBack_Brush = new SolidBrush(GanttObjectStyle.ActualBackColor);
			CompleteBarBack_Brush = new SolidBrush(GanttObjectStyle.CompletedColor);

			//初始化背景色
			palGanttOP.BackColor = Gantts.BackColor;

			//初始化水平斜动条
			myHScrollBar.LargeChange = 7;
			// Each unit of the horizontal bar is one day in myHScrollBar_Scroll, so the
			// LargeChange of 7 set above makes a page step move one week.
			myHScrollBar.SmallChange = 1;

			//初始化移动量
			panelMove.BackColor= Color.RoyalBlue;
			// panelMove is the drag preview for ordinary bars, so it takes the bar height; picMove
			// is the preview for marker tasks.
			panelMove.Height = GanttObjectStyle.Height;
			palGanttOP.Controls.Add(panelMove);

			//初始化要动标志
			picMove.Image = imageList1.Images[2];
			picMove.SizeMode = PictureBoxSizeMode.AutoSize;
			palGanttOP.Controls.Add(picMove);

			//初始化菜单项
			menuItemTooltip.Checked = GanttToolTipShow;
			// The menu checks are set from the two flags so that they match values assigned before
			// this runs.
			menuItemGanttText.Checked = GanttTextShow;
		}

		/// <summary>
		/// 画甘特图背景
		/// </summary>
		/// <param name="e">画板对象</param>
		public void SetGanttBackGround(System.Windows.Forms.PaintEventArgs e)
		{
			// Uses the same visible day count as the calendar header, so the separators line up
			// with its columns.
			int i = palCalendar.Width / m_CalendarDayWidth + 1;

			if(CalendarStyle == GanttCalendarStyle.Day)
			{
				for(int j = 0 ; j < i ; j++)
				{
					if(m_CurrentDay.AddDays(j).DayOfWeek == DayOfWeek.Sunday)
					{
						// For a Sunday in column j, the fill starts one column earlier and is two
						// columns wide, shading Saturday and Sunday; a Sunday in column 0 leaves
						// only its own half visible.
						e.Graphics.FillRectangle(HolidayBack_Brush , m_CalendarDayWidth * (j-1) , m_CalendarTitleHeight , m_CalendarDayWidth * 2 , palGanttOP.Height);
						e.Graphics.DrawLine( pen , m_CalendarDayWidth * j , m_CalendarTitleHeight , m_CalendarDayWidth * j , palGanttOP.Height );
					}
				}	
			}

			if(CalendarStyle == GanttCalendarStyle.Week)
			{
				for(int j = 0 ; j < i ; j++)
				{
					if(m_CurrentDay.AddDays(j).Day == 1)
					{
						e.Graphics.DrawLine( pen , m_CalendarDayWidth * j , m_CalendarTitleHeight , m_CalendarDayWidth * j , palGanttOP.Height );
					}
				}
			}

			if(CalendarStyle == GanttCalendarStyle.Month)
			{
				for(int j = 0 ; j < i ; j++)
				{
					if(m_CurrentDay.AddDays(j).DayOfYear == 1)
					{
						e.Graphics.DrawLine( pen , m_CalendarDayWidth * j , m_CalendarTitleHeight , m_CalendarDayWidth * j , palGanttOP.Height );
					}
				}
			}
		}

		/// <summary>
		/// 画甘特图图面
		/// </summary>
		/// <param name="e">画板对象</param>
		private void palGanttOP_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The background is drawn first so that the bars painted next lie on top of it.
			SetGanttBackGround(e);
			SetGanttObject(e);
		}
		#endregion

		#region 选择对象
		/// <summary>
		/// 日历表水平滚动条事件处理 
		/// </summary>
		private void myHScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// At value 0 only an arrow step back moves, one day earlier; any other event landing
			// on 0 leaves both the date and PreHScrollValue unchanged.
			if(e.NewValue == 0)
			{
				if(e.Type == ScrollEventType.SmallDecrement)
					m_CurrentDay = m_CurrentDay.AddDays(-1);
			}
			else
			{
				// Otherwise the date moves by the change in value: from 5 to 12 is 7 days later,
				// from 5 to 2 is 3 days earlier, and an arrow step forward is exactly one day.
				if(e.NewValue >= PreHScrollValue)
				{
					if(e.Type == ScrollEventType.SmallIncrement)
						m_CurrentDay = m_CurrentDay.AddDays(1);
					else
						m_CurrentDay = m_CurrentDay.AddDays( e.NewValue - PreHScrollValue);
				}
				else
					m_CurrentDay = m_CurrentDay.AddDays(e.NewValue - PreHScrollValue);

				PreHScrollValue = e.NewValue;
			}

			palGanttOP.Refresh();
		}


		/// <summary>
		/// 甘特图控件鼠标按下事件响应
		/// </summary>
		private void palGanttOP_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(m_GanttObjectShowList.Count == 0)
					return;
				if(doing == false)
				{
					// The plan bar is tested before the actual bar of the same entry, and edges
					// are excluded since all the comparisons are strict.
					for(int i = 0 ; i < m_GanttObjectShowList.Count ; i ++)
					{
						GanttObjectShow ngos = (GanttObjectShow)m_GanttObjectShowList[i];
						if( e.X > ngos.PlanLeft & e.X < ngos.PlanLeft + ngos.PlanWidth & e.Y > ngos.PlanTop & e.Y < ngos.PlanTop + GanttObjectStyle.Height)
						{
							if(e.Button == MouseButtons.Left)
							{
								// Simulates a left click at x = 10 and the same y on the table, so
								// the table row at that height becomes selected and highlighted;
								// this relies on both panels placing rows at the same y.
								palGanttTable_MouseDown(palGanttTable , new MouseEventArgs(MouseButtons.Left , 1 , 10 , e.Y , 0));

								m_SelectGanttObject = ngos.ThisGanttObject;
								m_CurGanttObjectOPShow = ngos;
								if(e.Clicks == 1)
								{
									// Only leaf tasks can be dragged, because a parent's dates are
									// recalculated from its children by UpdateParentDate; the kind
									// of drag is the doType set by the last hover.
									if(m_SelectGanttObject.Children.Count == 0)
									{
										MouseP.X = e.X;
										MouseP.Y = e.Y;
										doing = true;
									}
								}
								else
									DoSelectGanttItemDoubleClick(m_SelectGanttObject,e);
							}
							return;
						}
						else if( e.X > ngos.ActualLeft & e.X < ngos.ActualLeft + ngos.ActualWidth & e.Y > ngos.ActualTop & e.Y < ngos.ActualTop + GanttObjectStyle.ActualHeight)
						{
							if(e.Button == MouseButtons.Left)
							{
								palGanttTable_MouseDown(palGanttTable , new MouseEventArgs(MouseButtons.Left , 1 , 10 , e.Y , 0));

								m_SelectGanttObject = ngos.ThisGanttObject;
								m_CurGanttObjectOPShow = ngos;
								if(e.Clicks == 2)
									DoSelectGanttItemDoubleClick(m_SelectGanttObject,e);
							}
							return;
						}
					}
					this.Cursor = Cursors.Default;
				}

			}
			catch(Exception er)
			{
				throw new Exception(er.Message);
			}
			
		}

		/// <summary>
		/// 甘特图控件鼠标移动事件响应
		/// </summary>
		private void palGanttOP_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				palGanttTable.Focus();

				if(m_GanttObjectShowList.Count == 0)
					return;

				// Created on every move and disposed in the finally block below.
				myGraphics = palGanttOP.CreateGraphics();

				if(doing == false)
				{
					for(int i = 0 ; i < m_GanttObjectShowList.Count ; i ++)
					{
						GanttObjectShow ngos = (GanttObjectShow)m_GanttObjectShowList[i];
						if( e.X > ngos.PlanLeft & e.X < ngos.PlanLeft + ngos.PlanWidth & e.Y > ngos.PlanTop & e.Y < ngos.PlanTop + GanttObjectStyle.Height)
						{
							if(m_GanttToolTipShow)
							{
								// A multi-line summary of plan and actual dates and work times,
								// with a completed note when CompleteSign is "1".
								string ss = "任务：" + ngos.ThisGanttObject.ObjectName + "\r\n" ;
								ss += "计划开工：" + ngos.ThisGanttObject.PlanStartDate.ToString(m_DateFormat) + "   工期：" + ngos.ThisGanttObject.PlanWorkTime + "\r\n" ;
								ss += "计划完工：" + ngos.ThisGanttObject.PlanEndDate.ToString(m_DateFormat) + "\r\n" ;
								ss += "实际开工：" + ngos.ThisGanttObject.ActualStartDate.ToString(m_DateFormat) + "   工期：" + ngos.ThisGanttObject.ActualWorkTime + "\r\n" ;
								ss += "实际完工：" + ngos.ThisGanttObject.ActualEndDate.ToString(m_DateFormat) ;
								ss += (ngos.ThisGanttObject.CompleteSign == "1" ? "   已完工" : "");

								// Assigned only when the text differs, so moving within one bar
								// does not set the same tooltip again.
								if(myToolTip.GetToolTip(palGanttOP) != ss)
									myToolTip.SetToolTip(palGanttOP,ss);
							}
							else
								myToolTip.SetToolTip(palGanttOP,"");

							if(ngos.ThisGanttObject.Children.Count == 0)
							{
								// A marker always moves as a whole, so it has no edge zones.
								if(ngos.ThisGanttObject.ObjectStyle == ObjectStyles.Marker)
								{
									// doType holds MovingType MoveToLeft, MoveToRight or
									// WholeMove as an int, which the switch in MouseMove and
									// MouseUp reads.
									doType = (int)MovingType.WholeMove;
									this.Cursor = Cursors.NoMoveHoriz;
								}
								else
								{
									// Edges are 5-pixel zones: for a bar at 100 that is 60 wide, X
									// from 101 to 104 moves the start, 156 to 159 moves the end,
									// and anything between moves the whole bar.
									if(e.X < ngos.PlanLeft + 5)
									{
										doType = (int)MovingType.MoveToLeft;
										this.Cursor = Cursors.PanWest;
									}
									else if(e.X > ngos.PlanLeft + ngos.PlanWidth - 5)
									{
										doType = (int)MovingType.MoveToRight;
										this.Cursor = Cursors.PanEast;
									}
									else
									{
										doType = (int)MovingType.WholeMove;
										this.Cursor = Cursors.NoMoveHoriz;
									}
								}
							}
							return;
						}
						else if( e.X > ngos.ActualLeft & e.X < ngos.ActualLeft + ngos.ActualWidth & e.Y > ngos.ActualTop & e.Y < ngos.ActualTop + GanttObjectStyle.ActualHeight)
						{
							if(m_GanttToolTipShow)
							{
								string ss = "任务：" + ngos.ThisGanttObject.ObjectName + "\r\n" ;
								ss += "计划开工：" + ngos.ThisGanttObject.PlanStartDate.ToString(m_DateFormat) + "   工期：" + ngos.ThisGanttObject.PlanWorkTime + "\r\n" ;
								ss += "计划完工：" + ngos.ThisGanttObject.PlanEndDate.ToString(m_DateFormat) + "\r\n" ;
								ss += "实际开工：" + ngos.ThisGanttObject.ActualStartDate.ToString(m_DateFormat) + "   工期：" + ngos.ThisGanttObject.ActualWorkTime + "\r\n" ;
								ss += "实际完工：" + ngos.ThisGanttObject.ActualEndDate.ToString(m_DateFormat) ;
								ss += (ngos.ThisGanttObject.CompleteSign == "1" ? "   已完工" : "");


								if(myToolTip.GetToolTip(palGanttOP) != ss)
									myToolTip.SetToolTip(palGanttOP,ss);
							}
							else
								myToolTip.SetToolTip(palGanttOP,"");

							return;
						}
						else
						{
							// Runs for each bar that is missed, but the loop returns on the first
							// hit, so the cursor stays default only when no bar is under the
							// mouse.
							if(!doing)
								this.Cursor = Cursors.Default;
						}
					}
				}

				if(doing == true)
				{
					switch(doType)
					{
						// Dragging the start left shows a strip before the bar as long as the
						// drag; dragging it right shows a strip over the part of the bar that will
						// be cut off.
						case (int)MovingType.MoveToLeft:
							if(e.X < MouseP.X)
							{
								int m = MouseP.X - e.X;
								panelMove.Left = m_CurGanttObjectOPShow.PlanLeft - m;
								panelMove.Top = m_CurGanttObjectOPShow.PlanTop ;
								panelMove.Width = m;
								panelMove.Visible = true;
							}
							if(e.X > MouseP.X)
							{
								int m = e.X - MouseP.X;
								panelMove.Left = m_CurGanttObjectOPShow.PlanLeft ;
								panelMove.Top = m_CurGanttObjectOPShow.PlanTop ;
								panelMove.Width = m;
								panelMove.Visible = true;
							}
							break;

						// Mirrors the start-edge case: growing shows a strip after the bar's end,
						// shrinking shows one over the part that will be removed.
						case (int)MovingType.MoveToRight:
							if(e.X > MouseP.X)
							{
								int m = e.X - MouseP.X;
								panelMove.Left = m_CurGanttObjectOPShow.PlanLeft + m_CurGanttObjectOPShow.PlanWidth;
								panelMove.Top = m_CurGanttObjectOPShow.PlanTop ;
								panelMove.Width = m;
								panelMove.Visible = true;
							}
							if(e.X < MouseP.X)
							{
								int m = MouseP.X - e.X;
								panelMove.Left = m_CurGanttObjectOPShow.PlanLeft + m_CurGanttObjectOPShow.PlanWidth - m;
								panelMove.Top = m_CurGanttObjectOPShow.PlanTop ;
								panelMove.Width = m;
								panelMove.Visible = true;
							}
							break;
						// The whole-bar preview is a copy of the bar moved by the drag distance;
						// markers move picMove instead, and its width is left as set by AutoSize.
						case (int)MovingType.WholeMove:
							if(e.X < MouseP.X)
							{
								int m = MouseP.X - e.X;

                                if (m_CurGanttObjectOPShow.ThisGanttObject.ObjectStyle ==
                                    ObjectStyles.Marker)
                                {
                                    picMove.Visible = true;
                                    picMove.Left = m_CurGanttObjectOPShow.PlanLeft - m;
                                    picMove.Top = m_CurGanttObjectOPShow.PlanTop ;
                                }
                                else
                                {
                                    panelMove.Visible = true;
                                    panelMove.Left = m_CurGanttObjectOPShow.PlanLeft - m;
                                    panelMove.Top = m_CurGanttObjectOPShow.PlanTop ;
                                    panelMove.Width = m_CurGanttObjectOPShow.PlanWidth;
                                }
							}
							else if(e.X > MouseP.X)
							{
								int m = e.X - MouseP.X;
								
                                if (m_CurGanttObjectOPShow.ThisGanttObject.ObjectStyle ==
                                    ObjectStyles.Marker)
                                {
                                    picMove.Visible = true;
                                    picMove.Left = m_CurGanttObjectOPShow.PlanLeft + m;
                                    picMove.Top = m_CurGanttObjectOPShow.PlanTop ;
                                }
                                else
                                {
                                    panelMove.Visible = true;
                                    panelMove.Left = m_CurGanttObjectOPShow.PlanLeft + m;
                                    panelMove.Top = m_CurGanttObjectOPShow.PlanTop ;
                                    panelMove.Width = m_CurGanttObjectOPShow.PlanWidth;
                                }
							}
							break;
					}
				}
			}
			catch(Exception er)
			{
				throw new Exception(er.Message);
			}
			finally
			{
				// The surface made in this handler is released when it ends.
				if(myGraphics != null) myGraphics.Dispose();
				myGraphics = null;
			}
		}

		/// <summary>
		/// 甘特图控件鼠标放开事件
		/// </summary>
		private void palGanttOP_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(doing == true)
			{
				switch(doType)
				{
					case (int)MovingType.MoveToLeft:
						if(e.X < MouseP.X)
						{
							// Pixels become whole days by integer division: with 20-pixel days a
							// 45-pixel drag is 2 days, and a 15-pixel drag is 0 days, which
							// changes nothing but still repaints.
							int m = (MouseP.X - e.X)/m_CalendarDayWidth;
							SelectGanttObject.PlanStartDate = SelectGanttObject.PlanStartDate.AddDays(-m);
							UpdateParentDate(SelectGanttObject);

							palGanttOP.Refresh();
							palGanttTable.Refresh();
						}

						if(e.X > MouseP.X)
						{
							int m = (e.X - MouseP.X)/m_CalendarDayWidth;
							SelectGanttObject.PlanStartDate = SelectGanttObject.PlanStartDate.AddDays(m);
							// Moving the start past the end stops it at the end date, so the plan
							// range never becomes negative.
							if(SelectGanttObject.PlanStartDate > SelectGanttObject.PlanEndDate)
								SelectGanttObject.PlanStartDate = SelectGanttObject.PlanEndDate;
							UpdateParentDate(SelectGanttObject);

							palGanttOP.Refresh();
							palGanttTable.Refresh();
						}

						break;
					case (int)MovingType.MoveToRight:
						if(e.X > MouseP.X)
						{
							int m = (e.X - MouseP.X)/m_CalendarDayWidth;
							SelectGanttObject.PlanEndDate = SelectGanttObject.PlanEndDate.AddDays(m);
							UpdateParentDate(SelectGanttObject);

							palGanttOP.Refresh();
							palGanttTable.Refresh();
						}
						if(e.X < MouseP.X)
						{
							int m = (MouseP.X - e.X)/m_CalendarDayWidth;
							SelectGanttObject.PlanEndDate = SelectGanttObject.PlanEndDate.AddDays(-m);
							// Moving the end before the start stops it at the start date.
							if(SelectGanttObject.PlanStartDate > SelectGanttObject.PlanEndDate)
								SelectGanttObject.PlanEndDate = SelectGanttObject.PlanStartDate;
							UpdateParentDate(SelectGanttObject);

							palGanttOP.Refresh();
							palGanttTable.Refresh();
						}
						break;
					case (int)MovingType.WholeMove:
						// Start and end move by the same number of days, so the work span is kept.
						if(e.X < MouseP.X)
						{
							int m = (MouseP.X - e.X)/m_CalendarDayWidth;
							SelectGanttObject.PlanStartDate = SelectGanttObject.PlanStartDate.AddDays(-m);
							SelectGanttObject.PlanEndDate = SelectGanttObject.PlanEndDate.AddDays(-m);
							UpdateParentDate(SelectGanttObject);

							palGanttOP.Refresh();
							palGanttTable.Refresh();
						}
						else if(e.X > MouseP.X)
						{
							int m = (e.X - MouseP.X)/m_CalendarDayWidth;
							SelectGanttObject.PlanStartDate = SelectGanttObject.PlanStartDate.AddDays(m);
							SelectGanttObject.PlanEndDate = SelectGanttObject.PlanEndDate.AddDays(m);
							UpdateParentDate(SelectGanttObject);

							palGanttOP.Refresh();
							palGanttTable.Refresh();
						}
						break;
				}
			}

			// Cleared on every release, even when no drag was in progress, and both preview
			// controls are hidden.
			doing = false;
			panelMove.Visible = false;
            picMove.Visible = false;
			this.Cursor = Cursors.Default;
		}
		#endregion

		/// <summary>
		/// 当子对象向前（向后）移动时，将结果更新到所有的上级对象。 
		/// </summary>
		private void UpdateParentDate (GanttObject child)
		{
            // Recomputes the parent's plan and actual ranges from all of its children, then
            // repeats one level up until a task with no parent is reached.
            if (child.Parent == null)
                return;

            DateTime pStart = child.PlanStartDate;
            DateTime pEnd = child.PlanEndDate;
            DateTime aStart = child.ActualStartDate;
            DateTime aEnd = child.ActualEndDate;
            for (int i = 0; i < child.Parent.Children.Count; i++)
            {
                GanttObject go = (GanttObject)child.Parent.Children[i];
                // Plan range is the earliest start and latest end among the children, seeded from
                // this child: siblings planned over days 3 to 5 and 1 to 4 give a parent range of
                // 1 to 5.
                if (go.PlanStartDate < pStart)
                    if (go.PlanStartDate.Year > baseYear)
                        pStart = go.PlanStartDate;

                if (go.PlanEndDate > pEnd)
                    if (go.PlanEndDate.Year > baseYear)
                        pEnd = go.PlanEndDate;

                // When the running actual start is still unset (year of baseYear or earlier), the
                // first sibling with a real actual start replaces it. This way an unset seed cannot
                // win the "earliest" comparison below.
                if (go.ActualStartDate.Year > baseYear && aStart.Year <= baseYear)
                    aStart = go.ActualStartDate;

                if (go.ActualEndDate.Year > baseYear && aEnd.Year <= baseYear)
                    aEnd = go.ActualEndDate;

                if (go.ActualStartDate.Year > baseYear && go.ActualStartDate < aStart)
                    aStart = go.ActualStartDate;

                if (go.ActualEndDate.Year > baseYear && go.ActualEndDate > aEnd)
                    aEnd = go.ActualEndDate;
            }
            // All four parent dates are overwritten; if no child has a set actual date, the parent
            // gets this child's unset values.
            child.Parent.PlanStartDate = pStart;
            child.Parent.PlanEndDate = pEnd;
            child.Parent.ActualStartDate = aStart;
            child.Parent.ActualEndDate = aEnd;

            // Recursion carries the change to every ancestor, so a root task's range covers
            // everything below it.
            UpdateParentDate(child.Parent);
        }

		/// <summary>
		/// 定时处理：系统进行授权检查
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Each tick runs only while IsRegist is false; once the check passes, ticks do nothing
			// until GanttObjectList is assigned again.
			if (!IsRegist)
			{
				SetIsRegist();
				if( !IsRegist )
				{

					// Ticks can still arrive while the modal dialog runs its own message loop;
					// advist stays non-null until the dialog closes, so a second dialog is not
					// opened.
					if(advist == null)
					{
						advist = new Advertisement();
						advist.ShowDialog();
						advist = null;
					}

				}
			}
		}

		private void SetIsRegist()
		{
			// IsRegist is true only when the string Crypts.EncryptString makes from the board id,
			// the fixed text and the stored Subscriber value equals the stored SubscriptionCode.
			string hdid = Hardware.GetboardID();
			Crypts cs = new Crypts();
			string subscriber = RegUtility.ReadString("SoftWare\\Eltalio\\Gantt\\", "Subscriber" , 4);
			string code = RegUtility.ReadString("SoftWare\\Eltalio\\Gantt\\", "SubscriptionCode" , 4);

			string Reg3 = cs.EncryptString(hdid + "Gantt" + subscriber);

			if (Reg3 != code)
				this.IsRegist = false;
			else
				this.IsRegist = true;

		}

		/// <summary>
		/// 设置日历为日视图状态 
		/// </summary>
		private void menuItemDay_Click(object sender, System.EventArgs e)
		{
			// Day view resets the day width to 20 pixels; any zoom done before is lost.
			CalendarStyle = GanttCalendarStyle.Day;
			this.menuItemDay.Checked = true;
			this.menuItemWeek.Checked = false;
			this.menuItemMonth.Checked = false;
			m_CalendarDayWidth = 20;
			palCalendar.Refresh();
			palGanttOP.Refresh();

		}

		/// <summary>
		/// 设置日历为周视图状态 
		/// </summary>
		private void menuItemWeek_Click(object sender, System.EventArgs e)
		{
			// Week view resets the day width to 3 pixels, so a week is 21 pixels wide.
			CalendarStyle = GanttCalendarStyle.Week;
			this.menuItemWeek.Checked = true;
			this.menuItemMonth.Checked = false;
			this.menuItemDay.Checked = false;
			m_CalendarDayWidth = 3;
			palCalendar.Refresh();
			palGanttOP.Refresh();
		}

		/// <summary>
		/// 设置日历为月视图状态 
		/// </summary>
		private void menuItemMonth_Click(object sender, System.EventArgs e)
		{
			// Month view resets the day width to 1 pixel, so a year spans about 365 pixels.
			CalendarStyle = GanttCalendarStyle.Month;
			this.menuItemMonth.Checked = true;
			this.menuItemDay.Checked = false;
			this.menuItemWeek.Checked = false;
			m_CalendarDayWidth = 1;
			palCalendar.Refresh();
			palGanttOP.Refresh();
		}

		/// <summary>
		/// Ordinal positions of the seven table columns, in the order they are drawn from left to
		/// right.
		/// </summary>
		private enum TableColumn
		{
			ObjectName = 0 , PlanStartDate = 1 , PlanEndDate = 2 , PlanWorkTime = 3 , 
			ActualStartDate = 4 , ActualEndDate = 5 , ActualWorkTime = 6 
		}

		/// <summary>
		/// MoveToLeft, MoveToRight and WholeMove are stored in doType as ints for chart drags, and
		/// NoMiving clears it; the table's column resize uses 11 to 17, outside these values.
		/// </summary>
		public enum MovingType
		{
			NoMiving = 0 , MoveToLeft = 1 , MoveToRight = 2 , WholeMove = 3 , CreateNewPlan = 10 , WaiteForSelectedMode = 100
		}

		/// <summary>
		/// 设置是否显示任务名称
		/// </summary>
		private void menuItemGanttText_Click(object sender, System.EventArgs e)
		{
			// The check mark is toggled first, then copied into the flag, so the menu and
			// m_GanttTextShow stay equal.
			menuItemGanttText.Checked = !menuItemGanttText.Checked;
			if(menuItemGanttText.Checked)
				m_GanttTextShow = true;
			else
				m_GanttTextShow = false;

			palGanttOP.Refresh();
		}

		/// <summary>
		/// 设置是否显示提示信息
		/// </summary>
		private void menuItemTooltip_Click(object sender, System.EventArgs e)
		{
			// The flag is read on the next hover in palGanttOP_MouseMove; turning it off makes
			// that handler set an empty tooltip.
			menuItemTooltip.Checked = !menuItemTooltip.Checked;
			if(menuItemTooltip.Checked)
				m_GanttToolTipShow = true;
			else
				m_GanttToolTipShow = false;

			palGanttOP.Refresh();
		}
		#endregion
	}
}
