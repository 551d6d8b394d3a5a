using System;
using System.Drawing;

namespace Eltalio.NGantt
{
	/// <summary>
	/// 任务项缺省样式
	/// </summary>
	public class GanttObjectStyle
	{
		/// <summary>
		/// Rows step down by RowHeight. The plan bar sits 3 pixels into its row, and the actual bar
		/// Height + 1 pixels below the plan bar.
		/// </summary>
		public const int RowHeight = 20;//行高
		public const int Height = 8;//计划条高度
		public const int ActualHeight = 5;//实际条高度
		public static Color BackColor = Color.CornflowerBlue;//计划条背景色
		public static Color ActualBackColor = Color.Orange;//实际条背景色
		public static Color CompletedColor = Color.SeaGreen;//已完工实际条背景色
	}

	/// <summary>
	/// 任务关系线样式
	/// </summary>
	public class GanttLineStyle
	{
		public const int Height = 1;//线宽
	}

	/// <summary>
	/// 日历显示格式
	/// </summary>
	public class GanttCalendarStyle
	{
		public const int Day = 0;
		public const int Week = 1;
		public const int Month = 2;
	}

	/// <summary>
	/// 任务样式
	/// </summary>
	public class ObjectStyles
	{
		/// <summary>
		/// Compared with GanttObject.ObjectStyle as strings; any other value draws a plain bar.
		/// </summary>
		public const string Marker = "1";//里程碑
		public const string Bar = "0";//任务条
	}

	/// <summary>
	/// 甘特图缺省样式
	/// </summary>
	public class Gantts
	{
		public static Color BackColor = Color.White;//甘特图背景色
	}
}
