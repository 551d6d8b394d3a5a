/*
 * Panel that turns on the Selectable control style in its constructor so it can take focus.
 */
using System;
using System.Windows.Forms;

namespace Eltalio.NGantt
{
	/// <summary>
	/// 甘特图绘图面板，可获得焦点以接收鼠标滚轮
	/// </summary>
	public class GanttPanel : System.Windows.Forms.Panel
	{
		public GanttPanel()
		{
			this.SetStyle(ControlStyles.Selectable, true);
		}
	}
}
