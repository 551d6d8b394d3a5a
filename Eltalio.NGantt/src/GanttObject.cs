/*
 * Holds one task of a Gantt tree: code, name, drawing style, planned and actual dates, day and
 * hour totals, a completion flag, tree links and relations. Parent and Children are separate
 * fields with no code keeping them in step, so callers set both, as the example and tests do.
 * Level walks the Parent chain up to the root. Dates that are never set keep DateTime's default
 * value, and the chart skips bars whose dates fail its baseYear check.
 */
using System;
using System.Collections;

namespace Eltalio.NGantt
{
	/// <summary>
	/// 甘特图任务项
	/// </summary>
	public class GanttObject
	{
		private string m_ObjectCode = "";//任务编码
		private string m_ObjectName = "";//任务名称
		/// <summary>
		/// Bar by default; set to ObjectStyles.Marker to have the chart draw the marker image in
		/// place of a bar.
		/// </summary>
		private string m_ObjectStyle = ObjectStyles.Bar;//任务样式
		private DateTime m_PlanStartDate;//计划开工
		private DateTime m_PlanEndDate;//计划完工
		private DateTime m_ActualStartDate;//实际开工
		private DateTime m_ActualEndDate;//实际完工
		private int m_PlanWorkDays = 0;//计划工期
		private int m_ActualWorkDays = 0;//实际工期
		private float m_PlanWorkTime = 0f;//计划工时
		private float m_ActualWorkTime = 0f;//实际工时
		/// <summary>
		/// The chart compares with the exact string "1"; any other value, including this default
		/// "0", paints the actual bar in the in-progress colour.
		/// </summary>
		private string m_CompleteSign = "0";//完工标志，"1" 为已完工
		private bool m_Expand = false;//是否展开下级任务
		/// <summary>
		/// Untyped lists; the chart casts RelationList items to GanttRelation, so only such objects
		/// may be added there.
		/// </summary>
		private IList m_Children = new ArrayList();//下级任务
		private GanttObject m_Parent;//上级任务
		private IList m_RelationList = new ArrayList();//任务关系

		public string ObjectCode
		{
			get{return m_ObjectCode;}
			set{m_ObjectCode = value;}
		}

		public string ObjectName
		{
			get{return m_ObjectName;}
			set{m_ObjectName = value;}
		}

		public string ObjectStyle
		{
			get{return m_ObjectStyle;}
			set{m_ObjectStyle = value;}
		}

		public DateTime PlanStartDate
		{
			get{return m_PlanStartDate;}
			set{m_PlanStartDate = value;}
		}

		public DateTime PlanEndDate
		{
			get{return m_PlanEndDate;}
			set{m_PlanEndDate = value;}
		}

		public DateTime ActualStartDate
		{
			get{return m_ActualStartDate;}
			set{m_ActualStartDate = value;}
		}

		public DateTime ActualEndDate
		{
			get{return m_ActualEndDate;}
			set{m_ActualEndDate = value;}
		}

		public int PlanWorkDays
		{
			get{return m_PlanWorkDays;}
			set{m_PlanWorkDays = value;}
		}

		public int ActualWorkDays
		{
			get{return m_ActualWorkDays;}
			set{m_ActualWorkDays = value;}
		}

		public float PlanWorkTime
		{
			get{return m_PlanWorkTime;}
			set{m_PlanWorkTime = value;}
		}

		public float ActualWorkTime
		{
			get{return m_ActualWorkTime;}
			set{m_ActualWorkTime = value;}
		}

		public string CompleteSign
		{
			get{return m_CompleteSign;}
			set{m_CompleteSign = value;}
		}

		public bool Expand
		{
			get{return m_Expand;}
			set{m_Expand = value;}
		}

		public IList Children
		{
			get{return m_Children;}
			set{m_Children = value;}
		}

		public GanttObject Parent
		{
			get{return m_Parent;}
			set{m_Parent = value;}
		}

		/// <summary>
		/// 任务所在层次，顶层任务为 0
		/// </summary>
		public int Level
		{
			get
			{
				if(m_Parent == null)
					return 0;
				// Each ancestor adds one recursive call. For example, A under root P gives P.Level
				// 0 and A.Level 1. Parent links must end at a null parent for the recursion to
				// stop.
				return m_Parent.Level + 1;
			}
		}

		public IList RelationList
		{
			get{return m_RelationList;}
			set{m_RelationList = value;}
		}
	}
}
