/*
 * Builds a small project tree dated from today and links its tasks finish-to-start. It shows the
 * tree in an editable NGantt that fills the form, with the view starting three days before today.
 * Double-clicks on a row or a bar write the selected task's name to the console.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Eltalio.NGantt;

namespace Example
{
	/// <summary>
	/// 示例窗口：承载一个 NGantt 控件并显示一棵示例任务树。
	/// </summary>
	public class ExampleForm : System.Windows.Forms.Form
	{
		private NGantt gantt;

		public ExampleForm()
		{
			DateTime day = DateTime.Today;

			// Only this root goes into GanttObjectList; the children are reached through Children,
			// and Expand true shows them.
			GanttObject parent = NewObject("P", "项目", day, day.AddDays(14), 112f, null);
			parent.Expand = true;
			GanttObject design = NewObject("P1", "设计", day, day.AddDays(4), 32f, parent);
			design.ActualStartDate = day;
			design.ActualEndDate = day.AddDays(4);
			design.ActualWorkDays = 4;
			design.ActualWorkTime = 30f;
			design.CompleteSign = "1";
			GanttObject build = NewObject("P2", "开发", day.AddDays(4), day.AddDays(11), 56f, parent);
			build.ActualStartDate = day.AddDays(4);
			GanttObject test = NewObject("P3", "测试", day.AddDays(11), day.AddDays(14), 24f, parent);
			// Start and end are equal, so PlanWorkDays is 0; the Marker style below draws the task
			// as an icon.
			GanttObject release = NewObject("P4", "发布", day.AddDays(14), day.AddDays(14), 0f, parent);
			release.ObjectStyle = ObjectStyles.Marker;
			// The parent's actual figures are set here to match the finished design task.
			parent.ActualStartDate = day;
			parent.ActualEndDate = day.AddDays(4);
			parent.ActualWorkTime = 30f;
			// Each call adds a predecessor entry to the later task, giving lines design→build,
			// build→test and test→release.
			AddFS(design, build);
			AddFS(build, test);
			AddFS(test, release);

			gantt = new NGantt();
			gantt.Dock = DockStyle.Fill;
			gantt.CanModify = true;
			// Starting three days back places today at x = 3 × day width.
			gantt.CurrentDay = day.AddDays(-3);
			gantt.SelectRowDoubleClick += new EventHandler(gantt_SelectRowDoubleClick);
			gantt.SelectGanttItemDoubleClick += new EventHandler(gantt_SelectGanttItemDoubleClick);
			this.Controls.Add(gantt);
			this.ClientSize = new System.Drawing.Size(1000, 300);
			this.Text = "NGantt 示例";

			ArrayList list = new ArrayList();
			list.Add(parent);
			gantt.GanttObjectList = list;
		}

		private static GanttObject NewObject(string code, string name, DateTime start, DateTime end, float hours, GanttObject parent)
		{
			GanttObject obj = new GanttObject();
			obj.ObjectCode = code;
			obj.ObjectName = name;
			obj.PlanStartDate = start;
			obj.PlanEndDate = end;
			// Whole days only, e.g. day to day+4 gives 4.
			obj.PlanWorkDays = (end - start).Days;
			obj.PlanWorkTime = hours;
			if(parent != null)
			{
				obj.Parent = parent;
				// Sets both link directions: Level and the chart read Parent, and the tree is
				// walked through Children.
				parent.Children.Add(obj);
			}
			return obj;
		}

		/// <summary>
		/// 后续任务的关系项指向其前置任务
		/// </summary>
		private static void AddFS(GanttObject previous, GanttObject next)
		{
			GanttRelation relation = new GanttRelation();
			relation.Relation = "FS";
			relation.Previous = true;
			relation.RelationObject = previous;
			next.RelationList.Add(relation);
		}

		private void gantt_SelectRowDoubleClick(object sender, EventArgs e)
		{
			if(gantt.SelectGanttObject != null)
				Console.WriteLine("行双击：" + gantt.SelectGanttObject.ObjectName);
		}

		private void gantt_SelectGanttItemDoubleClick(object sender, EventArgs e)
		{
			Console.WriteLine("任务条双击：" + gantt.SelectGanttObject.ObjectName);
		}

		/// <summary>
		/// Windows Forms requires a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new ExampleForm());
		}
	}
}
