/*
 * xUnit tests that drive the NGantt control through its private handlers, fields and menu items,
 * looked up by name. Sample builds P with children A, B and milestone M: B follows A
 * finish-to-start and is marked complete. Sample also sets the view to start on 2024-03-01 and
 * loads the list. Each test creates a Sample in a using block so its host form is disposed.
 * Expected pixel values assume 20-pixel days, 20-pixel rows and table rows starting at y 40.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Eltalio.NGantt;
using Xunit;

namespace EltalioTests
{
	/// <summary>
	/// 示例任务树：P（2024-03-04 至 03-14）下有 A、B（A 的 FS 后续，已完工）和里程碑 M
	/// </summary>
	public class Sample : IDisposable
	{
		public NGantt Gantt = new NGantt();
		public Form Host;
		public GanttObject P, A, B, M;

		public Sample()
		{
			// Numbers are days of March 2024: P spans 4–14, A 4–8, B 8–12, and M is a zero-length
			// milestone on the 14th.
			P = Task("P", "项目", 4, 14, 40f, null);
			P.Expand = true;
			A = Task("A", "设计", 4, 8, 16f, P);
			B = Task("B", "开发", 8, 12, 16f, P);
			// Only B gets actual dates; with CompleteSign "1" its actual bar uses the completed
			// colour.
			B.ActualStartDate = new DateTime(2024, 3, 8);
			B.ActualEndDate = new DateTime(2024, 3, 10);
			B.CompleteSign = "1";
			M = Task("M", "发布", 14, 14, 8f, P);
			M.ObjectStyle = ObjectStyles.Marker;
			// B holds the predecessor link to A, so the chart draws the FS line from A's end to
			// B's start.
			GanttRelation r = new GanttRelation();
			r.Relation = "FS";
			r.Previous = true;
			r.RelationObject = A;
			B.RelationList.Add(r);

			Host = Ui.Host(Gantt);
			Gantt.CanModify = true;
			// With the view on the 1st and 20 pixels a day, the 4th lies at x 60 and the 8th at x
			// 140.
			Gantt.CurrentDay = new DateTime(2024, 3, 1);
			ArrayList list = new ArrayList();
			list.Add(P);
			Gantt.GanttObjectList = list;
			// Lets pending paint messages run; the bar list is filled only while painting.
			Application.DoEvents();
		}

		static GanttObject Task(string code, string name, int start, int end, float hours, GanttObject parent)
		{
			GanttObject o = new GanttObject();
			o.ObjectCode = code;
			o.ObjectName = name;
			o.PlanStartDate = new DateTime(2024, 3, start);
			o.PlanEndDate = new DateTime(2024, 3, end);
			// Plan days are the difference of the day numbers, e.g. 8 − 4 = 4 for A.
			o.PlanWorkDays = end - start;
			o.PlanWorkTime = hours;
			if(parent != null)
			{
				o.Parent = parent;
				parent.Children.Add(o);
			}
			return o;
		}

		public Control Panel(string name)
		{
			return Ui.Get<Control>(Gantt, name);
		}

		/// <summary>
		/// These strings are the control's private field names, with their spelling as it stands.
		/// </summary>
		public IList Rows { get { return Ui.Get<IList>(Gantt, "m_GanttObjecTableShowList"); } }
		public IList Bars { get { return Ui.Get<IList>(Gantt, "m_GanttObjectShowList"); } }

		public GanttObjectShow Bar(GanttObject o)
		{
			// Returns null for a task without a painted row, e.g. after collapsing its parent or
			// scrolling it off.
			foreach(GanttObjectShow s in Bars)
				if(s.ThisGanttObject == o)
					return s;
			return null;
		}

		public void Mouse(string panel, string what, MouseButtons button, int clicks, int x, int y)
		{
			// Example: Mouse("GanttOP", "Down", …) targets palGanttOP_MouseDown with the
			// palGanttOP panel as sender. DoEvents then lets any repaint run.
			Ui.Call(Gantt, "pal" + panel + "_Mouse" + what, Panel("pal" + panel), new MouseEventArgs(button, clicks, x, y, 0));
			Application.DoEvents();
		}

		public void Drag(string panel, int x1, int y, int x2)
		{
			// A plain move, a press, a move with the button held and a release, all at the same y.
			// Together they act as a drag along one row.
			Mouse(panel, "Move", MouseButtons.None, 0, x1, y);
			Mouse(panel, "Down", MouseButtons.Left, 1, x1, y);
			Mouse(panel, "Move", MouseButtons.Left, 0, x2, y);
			Mouse(panel, "Up", MouseButtons.Left, 1, x2, y);
		}

		public MenuItem Menu(string name)
		{
			return Ui.Get<MenuItem>(Gantt, name);
		}

		public void Dispose()
		{
			Host.Dispose();
		}
	}

	public class NGanttTests
	{
		[Fact]
		public void GanttObjectListShowsTableRowsAndBars()
		{
			using(Sample s = new Sample())
			{
				// Four rows because P is expanded: the root first, then its children in insertion
				// order.
				Assert.Equal(4, s.Rows.Count);
				GanttObject[] order = { s.P, s.A, s.B, s.M };
				for(int i = 0; i < 4; i++)
				{
					GanttObjectShow row = (GanttObjectShow)s.Rows[i];
					Assert.Same(order[i], row.ThisGanttObject);
					// Table rows start at 40 and step by the 20-pixel row height.
					Assert.Equal(40 + 20 * i, row.PlanTop);
				}
				Assert.Equal(1, s.A.Level);

				GanttObjectShow a = s.Bar(s.A), b = s.Bar(s.B), m = s.Bar(s.M);
				// A: (4 − 1) × 20 = 60, width (8 − 4) × 20 = 80. B actual: (8 − 1) × 20 = 140,
				// width (10 − 8) × 20 = 40.
				Assert.Equal(60, a.PlanLeft);
				Assert.Equal(80, a.PlanWidth);
				Assert.Equal(140, b.ActualLeft);
				Assert.Equal(40, b.ActualWidth);
				Assert.Equal(s.Gantt.MarkerImage.Width, m.PlanWidth);

				Control op = s.Panel("palGanttOP");
				// Renders the chart panel into a bitmap so single pixels can be checked.
				Bitmap bmp = new Bitmap(op.Width, op.Height);
				op.DrawToBitmap(bmp, new Rectangle(0, 0, op.Width, op.Height));
				// Samples 30 pixels into A's bar and 2 pixels down, inside the 8-pixel plan bar. B
				// is sampled inside its 5-pixel actual bar.
				Assert.Equal(GanttObjectStyle.BackColor.ToArgb(), bmp.GetPixel(a.PlanLeft + 30, a.PlanTop + 2).ToArgb());
				Assert.Equal(GanttObjectStyle.CompletedColor.ToArgb(), bmp.GetPixel(b.ActualLeft + 10, b.ActualTop + 2).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(m.PlanLeft + 8, m.PlanTop + 8).ToArgb());
				// FS 关系线：从 A 的结束竖直落到 B 的开始
				Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(a.PlanLeft + a.PlanWidth, (a.PlanTop + b.PlanTop) / 2 + 4).ToArgb());
			}
		}

		[Fact]
		public void CalendarMenuSwitchesDayWeekAndMonth()
		{
			using(Sample s = new Sample())
			{
				// Week view sets 3 pixels a day and moves the menu check marks. After a repaint, A
				// starts at 3 days × 3 = 9.
				s.Menu("menuItemWeek").PerformClick();
				Assert.Equal(GanttCalendarStyle.Week, Ui.Get<int>(s.Gantt, "CalendarStyle"));
				Assert.True(s.Menu("menuItemWeek").Checked);
				Assert.False(s.Menu("menuItemDay").Checked);
				Assert.Equal(3, s.Gantt.CalendarDayWidth);
				// Bar positions are only recorded on repaint, so the new width shows up after
				// this.
				Application.DoEvents();
				Assert.Equal(9, s.Bar(s.A).PlanLeft);

				s.Menu("menuItemMonth").PerformClick();
				Assert.Equal(GanttCalendarStyle.Month, Ui.Get<int>(s.Gantt, "CalendarStyle"));
				// Month view uses 1 pixel a day; switching back to Day restores 20.
				Assert.Equal(1, s.Gantt.CalendarDayWidth);

				s.Menu("menuItemDay").PerformClick();
				Assert.Equal(GanttCalendarStyle.Day, Ui.Get<int>(s.Gantt, "CalendarStyle"));
				Assert.False(s.Menu("menuItemMonth").Checked);
				Assert.Equal(20, s.Gantt.CalendarDayWidth);
			}
		}

		[Fact]
		public void RowMenuCollapsesAndExpandsChildren()
		{
			using(Sample s = new Sample())
			{
				// 未选中任何行时右击叶任务：选中它，菜单不含展开、收缩
				ContextMenu menu = Ui.Get<ContextMenu>(s.Gantt, "PopMenu");
				// The right-click shows the context menu and blocks. This Popup handler queues a
				// call to the menu's Hide method through BeginInvoke so the test can continue.
				EventHandler hide = delegate { s.Gantt.BeginInvoke((MethodInvoker)delegate { Ui.Call(menu, "Hide"); }); };
				menu.Popup += hide;
				// y 65 falls in A's row (P is 40–60, A 60–80, B 80–100), so the right-click
				// selects A.
				s.Mouse("GanttTable", "Down", MouseButtons.Right, 1, 10, 65);
				menu.Popup -= hide;
				Assert.Same(s.A, s.Gantt.SelectGanttObject);
				// PopMenuItem1 expands and PopMenuItem2 collapses; the expand item is hidden for a
				// task without children.
				Assert.False(s.Menu("PopMenuItem1").Visible);

				s.Mouse("GanttTable", "Down", MouseButtons.Left, 1, 10, 45);
				Assert.Same(s.P, s.Gantt.SelectGanttObject);
				// Collapsing P leaves only P's row in the table and P's bar in the chart.
				s.Menu("PopMenuItem2").PerformClick();
				Assert.False(s.P.Expand);
				Assert.Single(s.Rows);
				Assert.Single(s.Bars);
				s.Menu("PopMenuItem1").PerformClick();
				Assert.True(s.P.Expand);
				Assert.Equal(4, s.Rows.Count);
			}
		}

		[Fact]
		public void ClickSelectsAndDoubleClickRaisesEvents()
		{
			using(Sample s = new Sample())
			{
				object row = null, item = null;
				s.Gantt.SelectRowDoubleClick += delegate { row = s.Gantt.SelectGanttObject; };
				s.Gantt.SelectGanttItemDoubleClick += delegate(object sender, EventArgs e) { item = sender; };

				// 先由属性选中，再点另一行
				s.Gantt.SelectGanttObject = s.A;
				// x 200 lies past the 150-pixel name column, yet y 85 still selects B's row.
				s.Mouse("GanttTable", "Down", MouseButtons.Left, 1, 200, 85);
				Assert.Same(s.B, s.Gantt.SelectGanttObject);
				// A button release reporting two clicks raises SelectRowDoubleClick while B is
				// selected.
				s.Mouse("GanttTable", "Up", MouseButtons.Left, 2, 200, 85);
				Assert.Same(s.B, row);

				GanttObjectShow a = s.Bar(s.A);
				// A single click on A's bar selects A but does not raise the item double-click, so
				// item stays null.
				s.Mouse("GanttOP", "Down", MouseButtons.Left, 1, a.PlanLeft + 30, a.PlanTop + 4);
				s.Mouse("GanttOP", "Up", MouseButtons.Left, 1, a.PlanLeft + 30, a.PlanTop + 4);
				Assert.Same(s.A, s.Gantt.SelectGanttObject);
				Assert.Null(item);

				// 实际条也可选择和双击
				GanttObjectShow b = s.Bar(s.B);
				// A two-click press on B's actual bar selects B and raises the item event with B
				// as sender. The clicks leave A's dates unchanged.
				s.Mouse("GanttOP", "Down", MouseButtons.Left, 2, b.ActualLeft + 10, b.ActualTop + 2);
				Assert.Same(s.B, s.Gantt.SelectGanttObject);
				Assert.Same(s.B, item);
				Assert.Equal(4, s.A.PlanStartDate.Day);
			}
		}

		[Fact]
		public void DraggingTitleBorderResizesColumn()
		{
			using(Sample s = new Sample())
			{
				int name = s.Gantt.TableColumnWidth_ObjectName;
				// y 10 is in the title area. The drag starts on the name column's right border and
				// ends 30 pixels further right.
				s.Drag("GanttTable", name, 10, name + 30);
				Assert.Equal(name + 30, s.Gantt.TableColumnWidth_ObjectName);

				int border = name + 30 + s.Gantt.TableColumnWidth_PlanStartDate;
				// Dragging the next border 200 pixels left from width 80 leaves that column at 2
				// pixels.
				s.Drag("GanttTable", border, 10, border - 200);
				Assert.Equal(2, s.Gantt.TableColumnWidth_PlanStartDate);

				// 任务名称列至少 50 宽
				s.Drag("GanttTable", name + 30, 10, 0);
				Assert.Equal(50, s.Gantt.TableColumnWidth_ObjectName);
			}
		}

		[Fact]
		public void DraggingLeafBarMovesItByWholeDaysAndParentFollows()
		{
			using(Sample s = new Sample())
			{
				// A 的实际日期是基准年的占位值，P 的实际开工取 B 的
				s.A.ActualStartDate = s.A.ActualEndDate = new DateTime(1900, 1, 1);
				// Grabbing 40 pixels into A and moving 45 pixels: at 20 per day that is 2 whole
				// days, so A becomes 6–10.
				GanttObjectShow a = s.Bar(s.A);
				s.Drag("GanttOP", a.PlanLeft + 40, a.PlanTop + 4, a.PlanLeft + 85);
				// P's actual start comes from B's 03-08. P's plan start follows A's new start,
				// 03-06, now the earliest child start.
				Assert.Equal(new DateTime(2024, 3, 8), s.P.ActualStartDate);
				Assert.Equal(new DateTime(2024, 3, 6), s.A.PlanStartDate);
				Assert.Equal(new DateTime(2024, 3, 10), s.A.PlanEndDate);
				Assert.Equal(new DateTime(2024, 3, 6), s.P.PlanStartDate);

				a = s.Bar(s.A);
				// Grabbing 2 pixels from the left end moves only the start: −40 pixels is −2 days,
				// back to 03-04, and P follows.
				s.Drag("GanttOP", a.PlanLeft + 2, a.PlanTop + 4, a.PlanLeft - 38);
				Assert.Equal(new DateTime(2024, 3, 4), s.A.PlanStartDate);
				Assert.Equal(new DateTime(2024, 3, 4), s.P.PlanStartDate);

				a = s.Bar(s.A);
				// Grabbing 2 pixels from the right end moves only the end: +120 pixels is +6 days,
				// 03-10 to 03-16, and P's end follows.
				s.Drag("GanttOP", a.PlanLeft + a.PlanWidth - 2, a.PlanTop + 4, a.PlanLeft + a.PlanWidth + 118);
				Assert.Equal(new DateTime(2024, 3, 16), s.A.PlanEndDate);
				Assert.Equal(new DateTime(2024, 3, 16), s.P.PlanEndDate);

				// 左端拖过完工日时开工日停在完工日
				a = s.Bar(s.A);
				// +400 pixels is 20 days, well past A's 03-16 end.
				s.Drag("GanttOP", a.PlanLeft + 2, a.PlanTop + 4, a.PlanLeft + 400);
				Assert.Equal(s.A.PlanEndDate, s.A.PlanStartDate);

				// 有下级的任务不能拖动
				GanttObjectShow p = s.Bar(s.P);
				// The expected dates are P's values after the steps above: the earliest child
				// start is B's 03-08 and the latest end is A's 03-16.
				s.Drag("GanttOP", p.PlanLeft + 40, p.PlanTop + 4, p.PlanLeft + 100);
				Assert.Equal(new DateTime(2024, 3, 8), s.P.PlanStartDate);
				Assert.Equal(new DateTime(2024, 3, 16), s.P.PlanEndDate);
			}
		}

		[Fact]
		public void ScrollbarsAndWheelMoveDaysAndRows()
		{
			using(Sample s = new Sample())
			{
				HScrollBar h = Ui.Get<HScrollBar>(s.Gantt, "myHScrollBar");
				// The expected dates are checked after each scroll step: one day forward to 03-02,
				// the large increment to 03-09, then one day back to 03-08.
				Ui.Call(s.Gantt, "myHScrollBar_Scroll", h, new ScrollEventArgs(ScrollEventType.SmallIncrement, 1));
				Assert.Equal(new DateTime(2024, 3, 2), s.Gantt.CurrentDay);
				Ui.Call(s.Gantt, "myHScrollBar_Scroll", h, new ScrollEventArgs(ScrollEventType.LargeIncrement, 8));
				Assert.Equal(new DateTime(2024, 3, 9), s.Gantt.CurrentDay);
				Ui.Call(s.Gantt, "myHScrollBar_Scroll", h, new ScrollEventArgs(ScrollEventType.SmallDecrement, 0));
				Assert.Equal(new DateTime(2024, 3, 8), s.Gantt.CurrentDay);
				Application.DoEvents();
				// With the view on 03-08, A's start on 03-04 lies 4 days to the left: −4 × 20 =
				// −80.
				Assert.Equal(-80, s.Bar(s.A).PlanLeft);

				// 一屏四行：向下最多滚两行
				s.Host.ClientSize = new Size(900, 100);
				s.Gantt.GanttObjectList = s.Gantt.GanttObjectList;
				VScrollBar v = Ui.Get<VScrollBar>(s.Gantt, "myVScrollBar");
				// One small increment moves A to the top of both the table and the chart.
				Ui.Call(s.Gantt, "myVScrollBar_Scroll", v, new ScrollEventArgs(ScrollEventType.SmallIncrement, 1));
				Application.DoEvents();
				Assert.Same(s.A, ((GanttObjectShow)s.Rows[0]).ThisGanttObject);
				Assert.Same(s.A, ((GanttObjectShow)s.Bars[0]).ThisGanttObject);
				// From m_CurRow 1, two −120 wheel notches would reach 3, but the control stops at
				// 2. One +120 notch brings A back to the top.
				Ui.Call(s.Gantt, "palGanttTable_MouseWheel", null, new MouseEventArgs(MouseButtons.None, 0, 10, 50, -120));
				Ui.Call(s.Gantt, "palGanttTable_MouseWheel", null, new MouseEventArgs(MouseButtons.None, 0, 10, 50, -120));
				Assert.Equal(2, Ui.Get<int>(s.Gantt, "m_CurRow"));
				Ui.Call(s.Gantt, "palGanttTable_MouseWheel", null, new MouseEventArgs(MouseButtons.None, 0, 10, 50, 120));
				Application.DoEvents();
				Assert.Same(s.A, ((GanttObjectShow)s.Rows[0]).ThisGanttObject);
			}
		}

		[Fact]
		public void ZoomChangesDayWidth()
		{
			using(Sample s = new Sample())
			{
				// zoomin adds one pixel per day, giving 21, so A's 4 days span 84.
				s.Gantt.zoomin();
				Assert.Equal(21, s.Gantt.CalendarDayWidth);
				Assert.Equal(84, s.Bar(s.A).PlanWidth);
				// Two zoomouts take 21 down to 19.
				s.Gantt.zoomout();
				s.Gantt.zoomout();
				Assert.Equal(19, s.Gantt.CalendarDayWidth);
				// Setting 0 reads back as 1, and a zoomout from 2 leaves 2.
				s.Gantt.CalendarDayWidth = 0;
				Assert.Equal(1, s.Gantt.CalendarDayWidth);
				s.Gantt.CalendarDayWidth = 2;
				s.Gantt.zoomout();
				Assert.Equal(2, s.Gantt.CalendarDayWidth);
			}
		}

		/// <summary>
		/// Renders c and counts the pixels in r darker than half brightness; the tests use this to
		/// tell whether text was drawn.
		/// </summary>
		static int Dark(Control c, Rectangle r)
		{
			Bitmap bmp = new Bitmap(c.Width, c.Height);
			c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
			int n = 0;
			for(int x = r.Left; x < r.Right; x++)
				for(int y = r.Top; y < r.Bottom; y++)
					if(bmp.GetPixel(x, y).GetBrightness() < 0.5f)
						n++;
			return n;
		}

		[Fact]
		public void ChartMenuTurnsNamesAndTooltipsOffAndOn()
		{
			using(Sample s = new Sample())
			{
				Control op = s.Panel("palGanttOP");
				ToolTip tip = Ui.Get<ToolTip>(s.Gantt, "myToolTip");
				GanttObjectShow a = s.Bar(s.A);
				// A 30×14 box starting 4 pixels right of A's bar end, where A's name is drawn.
				Rectangle name = new Rectangle(a.PlanLeft + a.PlanWidth + 4, a.PlanTop, 30, 14);
				Assert.True(Dark(op, name) > 0);

				s.Mouse("GanttOP", "Move", MouseButtons.None, 0, a.PlanLeft + 30, a.PlanTop + 4);
				// The tooltip starts with the task name, then the planned start as yyyy-MM-dd.
				Assert.StartsWith("任务：设计\r\n计划开工：2024-03-04", tip.GetToolTip(op));

				// Each menu click flips its option, so the second pair of clicks below turns both
				// options back on.
				s.Menu("menuItemGanttText").PerformClick();
				s.Menu("menuItemTooltip").PerformClick();
				Assert.False(s.Gantt.GanttTextShow);
				Assert.False(s.Gantt.GanttToolTipShow);
				Assert.Equal(0, Dark(op, name));
				s.Mouse("GanttOP", "Move", MouseButtons.None, 0, a.PlanLeft + 30, a.PlanTop + 4);
				Assert.Equal("", tip.GetToolTip(op));

				s.Menu("menuItemGanttText").PerformClick();
				s.Menu("menuItemTooltip").PerformClick();
				Assert.True(s.Menu("menuItemTooltip").Checked);
				Assert.True(Dark(op, name) > 0);
				GanttObjectShow b = s.Bar(s.B);
				s.Mouse("GanttOP", "Move", MouseButtons.None, 0, b.ActualLeft + 10, b.ActualTop + 2);
				// Hovering B's actual bar gives a tooltip that ends with its actual end date and
				// the completed mark.
				Assert.EndsWith("实际完工：2024-03-10   已完工", tip.GetToolTip(op));
			}
		}

		[Fact]
		public void LicenceCheckLeavesControlUnregistered()
		{
			using(Sample s = new Sample())
			{
				// The licence timer is already running after construction.
				Assert.True(Ui.Get<Timer>(s.Gantt, "timer1").Enabled);
				bool shown = false;
				// The callback presses the dialog's close button so the tick can return.
				Ui.OnModal("Advertisement", delegate(Form f)
				{
					shown = true;
					Ui.Get<Button>(f, "btnClose").PerformClick();
				});
				Ui.Call(s.Gantt, "timer1_Tick", null, EventArgs.Empty);
				Assert.True(shown);
				// After the tick the control is still unregistered and keeps no Advertisement
				// reference.
				Assert.False(Ui.Get<bool>(s.Gantt, "IsRegist"));
				Assert.Null(Ui.Get<object>(s.Gantt, "advist"));
			}
		}
	}
}
