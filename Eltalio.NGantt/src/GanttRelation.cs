/*
 * Links a task to another task under a type string. The chart draws a line only for entries whose
 * Previous flag is true, starting from RelationObject.
 */
using System;

namespace Eltalio.NGantt
{
	/// <summary>
	/// 任务关系
	/// </summary>
	public class GanttRelation
	{
		private string m_Relation = "FS";//关系类型：FS、SS、FF、SF
		private bool m_Previous = false;//RelationObject 是否为本任务的前置任务
		private GanttObject m_RelationObject;//关系任务

		public string Relation
		{
			get{return m_Relation;}
			set{m_Relation = value;}
		}

		public bool Previous
		{
			get{return m_Previous;}
			set{m_Previous = value;}
		}

		public GanttObject RelationObject
		{
			get{return m_RelationObject;}
			set{m_RelationObject = value;}
		}
	}
}
