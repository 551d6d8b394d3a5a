/*
 * Records where one task was painted: the left, top and width in pixels of its planned bar and its
 * actual bar, plus the task itself. The chart rebuilds these on every paint and reads them back to
 * draw relation lines; the tests read them to locate bars.
 */
using System;

namespace Eltalio.NGantt
{
	/// <summary>
	/// 任务项在表格或甘特图中的显示位置
	/// </summary>
	public class GanttObjectShow
	{
		private int m_PlanLeft = 0;
		private int m_PlanTop = 0;
		/// <summary>
		/// For a milestone this is the marker image width, not a span of days.
		/// </summary>
		private int m_PlanWidth = 0;
		private int m_ActualLeft = 0;
		private int m_ActualTop = 0;
		private int m_ActualWidth = 0;
		private GanttObject m_ThisGanttObject;

		public int PlanLeft
		{
			get{return m_PlanLeft;}
			set{m_PlanLeft = value;}
		}

		public int PlanTop
		{
			get{return m_PlanTop;}
			set{m_PlanTop = value;}
		}

		public int PlanWidth
		{
			get{return m_PlanWidth;}
			set{m_PlanWidth = value;}
		}

		public int ActualLeft
		{
			get{return m_ActualLeft;}
			set{m_ActualLeft = value;}
		}

		public int ActualTop
		{
			get{return m_ActualTop;}
			set{m_ActualTop = value;}
		}

		public int ActualWidth
		{
			get{return m_ActualWidth;}
			set{m_ActualWidth = value;}
		}

		public GanttObject ThisGanttObject
		{
			get{return m_ThisGanttObject;}
			set{m_ThisGanttObject = value;}
		}
	}
}
