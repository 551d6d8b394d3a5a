/*
 * Constructs the NGantt control. The constructor creates the row lists, the helper panels and
 * tooltip, the icons and fonts, and the default column widths and titles, then calls the three
 * Init methods. SetGanttObject paints the chart rows from m_CurRow down and stores each row's
 * drawn position in m_GanttObjectShowList. It then draws relation lines from those stored
 * positions only, so a predecessor outside the visible rows gets no line.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Eltalio.NGantt
{
	/// <summary>
	/// NGantt 的构造及甘特图图面绘制。
	/// </summary>
	public partial class NGantt
	{
		public NGantt()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			//初始化项目集合
			m_GanttObjecCanShowList = new ArrayList();
			m_GanttObjecTableShowList = new ArrayList();
			m_GanttObjectShowList = new ArrayList();

			//初始化移动量及提示
			panelMove = new System.Windows.Forms.Panel();
			picMove = new System.Windows.Forms.PictureBox();
			panelTMove = new System.Windows.Forms.Panel();
			myToolTip = new System.Windows.Forms.ToolTip(this.components);
			panelMove.Visible = false;
			picMove.Visible = false;

			//初始化项目图标
			NormalImage = (Bitmap)imageList1.Images[0];
			ExpandImage = (Bitmap)imageList1.Images[1];
			// Index 2 is the milestone icon; its width becomes a marker's PlanWidth in
			// SetGanttObject.
			MarkerImage = (Bitmap)imageList1.Images[2];

			//初始化字体及颜色
			NormalFont = new Font(this.Font, FontStyle.Regular);
			SelectedFont = new Font(this.Font, FontStyle.Bold);
			BackColor_Brush = new SolidBrush(RowDefaultBackColor);
			m_TitleBackColor = m_CalendarTitleBackColor;
			// Every chart x coordinate is measured from this day, so the chart opens with today at
			// x 0.
			m_CurrentDay = DateTime.Today;

			//初始化表格各列宽度及标题
			m_TableColumnWidth_ObjectName = 150;
			m_TableColumnWidth_PlanStartDate = 80;
			m_TableColumnWidth_PlanEndDate = 80;
			m_TableColumnWidth_PlanWorkTime = 60;
			m_TableColumnWidth_ActualStratDate = 80;
			m_TableColumnWidth_ActualEndDate = 80;
			m_TableColumnWidth_ActualWorkTime = 60;
			m_TableColumnName_ObjectName = "任务名称";
			m_TableColumnName_PlanStartDate = "计划开工";
			m_TableColumnName_PlanEndDate = "计划完工";
			m_TableColumnName_PlanWorkTime = "计划工时";
			m_TableColumnName_ActualStratDate = "实际开工";
			m_TableColumnName_ActualEndDate = "实际完工";
			m_TableColumnName_ActualWorkTime = "实际工时";

			InitGanttTable();
			InitCalendar();
			InitGanttOP();
		}

		/// <summary>
		/// 日期在甘特图中的横坐标：距当前日期的整天数乘以每日宽度
		/// </summary>
		private int GetDayLeft(DateTime day)
		{
			// The time of day is dropped on both sides and only whole days count. Example: day
			// 2024-03-04, current day 2024-03-01 and width 20 give 3 × 20 = 60. Days before the
			// current day give negative x.
			return (day.Date - m_CurrentDay.Date).Days * m_CalendarDayWidth;
		}

		/// <summary>
		/// 画甘特图任务条，并记录各行显示位置
		/// </summary>
		/// <param name="e">画板对象</param>
		public void SetGanttObject(System.Windows.Forms.PaintEventArgs e)
		{
			// The list is cleared first so no position from an earlier paint survives. If the
			// source list is null, the method returns with the list left empty.
			m_GanttObjectShowList.Clear();
			if(m_GanttObjecCanShowList == null)
				return;

			// Rows follow the task table: the same first row and the same row tops.
			for(int i = m_CurRow ; i < m_GanttObjecCanShowList.Count ; i ++)
			{
				// Rows use the same first row and row height as the table. For example, the third
				// visible row (i − m_CurRow = 2) starts 40 pixels below the calendar title.
				int RowTop = (i - m_CurRow) * GanttObjectStyle.RowHeight + m_CalendarTitleHeight;
				// The loop stops at the first row that starts below the panel, so rows beyond that
				// get no entry.
				if(RowTop > palGanttOP.Height)
					break;

				GanttObject ngo = (GanttObject)m_GanttObjecCanShowList[i];
				GanttObjectShow ngos = new GanttObjectShow();
				ngos.ThisGanttObject = ngo;
				// Bars start 3 pixels into the row. The actual bar starts one pixel below the
				// 8-pixel planned bar, which puts it 12 pixels into the row.
				ngos.PlanTop = RowTop + 3;
				ngos.ActualTop = ngos.PlanTop + GanttObjectStyle.Height + 1;

				//画计划条，里程碑画为标志图
				if(ngo.PlanStartDate.Year > baseYear && ngo.PlanEndDate.Year > baseYear)
				{
					ngos.PlanLeft = GetDayLeft(ngo.PlanStartDate);
					if(ngo.ObjectStyle == ObjectStyles.Marker)
					{
						ngos.PlanWidth = MarkerImage.Width;
						e.Graphics.DrawImage(MarkerImage , ngos.PlanLeft , ngos.PlanTop);
					}
					else
					{
						// Width in whole days. Example: A runs 03-04 to 03-08 at 20 per day, so
						// the width is 140 − 60 = 80. Equal dates give width 0.
						ngos.PlanWidth = GetDayLeft(ngo.PlanEndDate) - ngos.PlanLeft;
						e.Graphics.FillRectangle(PlanBarBack_Brush , ngos.PlanLeft , ngos.PlanTop , ngos.PlanWidth , GanttObjectStyle.Height);
					}
				}

				//画实际条，已完工任务用完工颜色
				if(ngo.ActualStartDate.Year > baseYear && ngo.ActualEndDate.Year > baseYear)
				{
					ngos.ActualLeft = GetDayLeft(ngo.ActualStartDate);
					ngos.ActualWidth = GetDayLeft(ngo.ActualEndDate) - ngos.ActualLeft;
					// Only CompleteSign "1" selects the completed brush.
					e.Graphics.FillRectangle(ngo.CompleteSign == "1" ? CompleteBarBack_Brush : ActualBarBack_Brush , ngos.ActualLeft , ngos.ActualTop , ngos.ActualWidth , GanttObjectStyle.ActualHeight);
				}

				//画任务名称
				if(m_GanttTextShow)
					e.Graphics.DrawString(ngo.ObjectName , NormalFont , solidBrush , ngos.PlanLeft + ngos.PlanWidth + 4 , ngos.PlanTop , drawFormat);

				// The entry is added even when no bar was drawn, so relation lookup can still
				// match the row.
				m_GanttObjectShowList.Add(ngos);
			}

			//画任务关系线：从前置任务的结束（FS、FF）或开始（SS、SF）到本任务的开始（FS、SS）或结束（FF、SF）
			for(int i = 0 ; i < m_GanttObjectShowList.Count ; i ++)
			{
				GanttObjectShow ngos = (GanttObjectShow)m_GanttObjectShowList[i];
				for(int j = 0 ; j < ngos.ThisGanttObject.RelationList.Count ; j ++)
				{
					GanttRelation objRelation = (GanttRelation)ngos.ThisGanttObject.RelationList[j];
					// Only entries that point to a predecessor draw a line, so each line is drawn
					// once, from the successor's list.
					if(!objRelation.Previous)
						continue;
					GanttObjectShow pre = null;
					// Linear search over the visible rows; a predecessor not found here gets no
					// line.
					for(int k = 0 ; k < m_GanttObjectShowList.Count ; k ++)
					{
						if(((GanttObjectShow)m_GanttObjectShowList[k]).ThisGanttObject == objRelation.RelationObject)
						{
							pre = (GanttObjectShow)m_GanttObjectShowList[k];
							break;
						}
					}
					if(pre == null)
						continue;

					// FS example: A ends at 60 + 80 = 140 and B starts at 140. The horizontal leg
					// therefore has zero length, and only the drop from A's middle to B's top
					// shows.
					int x1 = (objRelation.Relation == "FS" || objRelation.Relation == "FF") ? pre.PlanLeft + pre.PlanWidth : pre.PlanLeft;
					int x2 = (objRelation.Relation == "FS" || objRelation.Relation == "SS") ? ngos.PlanLeft : ngos.PlanLeft + ngos.PlanWidth;
					int y1 = pre.PlanTop + GanttObjectStyle.Height / 2;
					// The line ends at the top edge of a successor drawn lower, and at the bottom
					// edge of one drawn higher.
					int y2 = (ngos.PlanTop > pre.PlanTop) ? ngos.PlanTop : ngos.PlanTop + GanttObjectStyle.Height;
					// Elbow shape: a horizontal leg at the predecessor's mid-height, then a
					// vertical leg at x2.
					e.Graphics.DrawLine(penLine , x1 , y1 , x2 , y1);
					e.Graphics.DrawLine(penLine , x2 , y1 , x2 , y2);
				}
			}
		}
	}
}
