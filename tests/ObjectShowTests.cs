/*
 * Drives the task dialog of a sample Gantt chart through its real UI and checks where edits end
 * up. OpenDialog right-clicks a row and opens the dialog from the row menu. Because ShowDialog
 * blocks, each action is queued beforehand with Ui.OnModal and runs inside the dialog's own
 * message loop. Sure works the same way for the message box that validation may show. Assertions
 * run after the dialog closes, against the tasks, the parent and the drawn bars.
 */
using System;
using System.Windows.Forms;
using Eltalio.NGantt;
using Eltalio.NInput;
using Xunit;

namespace EltalioTests
{
	public class ObjectShowTests
	{
		/// <summary>
		/// 选中第 row 行，经行菜单的 任务信息... 打开任务对话框，在其中执行 act，再按 exit 退出
		/// </summary>
		static ObjectShow OpenDialog(Sample s, int row, Action<ObjectShow> act, string exit = "btnNormalExit")
		{
			ObjectShow dialog = null;
			// Row n is hit at y = 45 + 20·n, so row 1 is clicked at y = 65.
			s.Mouse("GanttTable", "Down", MouseButtons.Left, 1, 200, 45 + 20 * row);
			// The handler must be registered before the menu click, because PerformClick does not
			// return until the modal dialog closes.
			Ui.OnModal("ObjectShow", delegate(Form f)
			{
				dialog = (ObjectShow)f;
				act(dialog);
				Ui.Get<Button>(f, exit).PerformClick();
			});
			s.Menu("PopMenuItem3").PerformClick();
			return dialog;
		}

		/// <summary>
		/// 按 确定，返回其提示的信息（无提示时为 null）
		/// </summary>
		static string Sure(ObjectShow f)
		{
			string seen = null;
			// The watcher is armed before the click, since a validation box is itself modal and
			// blocks PerformClick.
			Timer closer = Ui.OnModal("MessageBoxForm", delegate(Form box)
			{
				seen = Ui.Get<string>(box, "msgbox_text");
				box.Close();
			});
			Ui.Get<Button>(f, "btnNormalSure").PerformClick();
			// If no box appeared, the timer is still polling; stopping it keeps it from grabbing a
			// later, unrelated message box, and seen stays null.
			closer.Stop();
			return seen;
		}

		[Fact]
		public void DialogEditsReachTaskParentAndControl()
		{
			using(Sample s = new Sample())
			{
				// Bit flags: 1 for the table panel and 2 for the chart panel, so 3 means both
				// repainted.
				int painted = 0;
				string shown = null, message = "";
				ObjectShow dialog = OpenDialog(s, 1, delegate(ObjectShow f)
				{
					shown = Ui.Get<DateTimePickerU>(f, "datPlanEnd").Value;
					Ui.Get<DateTimePickerU>(f, "datPlanEnd").Value = "2024-03-20";
					Ui.Get<NumricText>(f, "txtPlanWorkTime").Text = "20.5";
					message = Sure(f);
					// Paint handlers are attached only after a successful Sure, so any paint
					// counted here happens after the dialog has accepted the edit.
					s.Panel("palGanttTable").Paint += delegate { painted |= 1; };
					s.Panel("palGanttOP").Paint += delegate { painted |= 2; };
				});
				Assert.True(s.Host.Enabled);
				Assert.Equal("2024-03-08", shown);
				Assert.Null(message);
				Assert.Equal(2, dialog.ModifyStyle);
				Assert.Equal(3, painted);
				Assert.Equal(new DateTime(2024, 3, 20), s.A.PlanEndDate);
				Assert.Equal(16, s.A.PlanWorkDays);
				Assert.Equal(20.5f, s.A.PlanWorkTime);
				Assert.Equal(new DateTime(2024, 3, 20), s.P.PlanEndDate);
				Assert.Equal(16, s.P.PlanWorkDays);
				Assert.Equal(44.5f, s.P.PlanWorkTime);
				Assert.Equal(320, s.Bar(s.A).PlanWidth);

				// 清空 B 的实际日期，P 的实际日期随之重算
				s.P.ActualStartDate = s.B.ActualStartDate;
				// Row 2 is B. Year 1 below is how an unset DateTime reads.
				dialog = OpenDialog(s, 2, delegate(ObjectShow f)
				{
					Ui.Get<DateTimePickerU>(f, "datActualStart").Value = "";
					Ui.Get<DateTimePickerU>(f, "datActualEnd").Value = "";
					message = Sure(f);
				});
				Assert.Null(message);
				Assert.Equal(2, dialog.ModifyStyle);
				Assert.Equal(1, s.P.ActualStartDate.Year);
			}
		}

		[Fact]
		public void SureRefusesBadFieldsAndLeavesTaskUnchanged()
		{
			using(Sample s = new Sample())
			{
				string[] messages = new string[3];
				ObjectShow dialog = OpenDialog(s, 1, delegate(ObjectShow f)
				{
					TextBox name = Ui.Get<TextBox>(f, "txtObjectName");
					DateTimePickerU start = Ui.Get<DateTimePickerU>(f, "datPlanStart");
					name.Text = "";
					// All three Sure calls run in one dialog session, so a refused Sure leaves the
					// dialog open for the next attempt.
					messages[0] = Sure(f);
					name.Text = "新名称";
					start.Value = "2024-03-09";
					messages[1] = Sure(f);
					start.Value = "2024-03-04";
					Ui.Get<DateTimePickerU>(f, "datActualEnd").Value = "2024-03-05";
					messages[2] = Sure(f);
				});
				Assert.Equal(new string[] { "任务名称不能为空!", "计划开工不能大于计划完工!", "应输入实际开工!" }, messages);
				Assert.Equal(0, dialog.ModifyStyle);
				Assert.Equal("设计", s.A.ObjectName);
				Assert.Equal(new DateTime(2024, 3, 4), s.A.PlanStartDate);
				Assert.Equal(1, s.A.ActualEndDate.Year);
			}
		}

		[Fact]
		public void RelationTabListsRelationsAndParentIsReadOnly()
		{
			using(Sample s = new Sample())
			{
				string[] item = null;
				OpenDialog(s, 2, delegate(ObjectShow f)
				{
					Ui.Get<TabControl>(f, "tabControl1").SelectedIndex = 1;
					ListViewItem i = Ui.Get<ListView>(f, "listView1").Items[0];
					item = new string[] { i.SubItems[0].Text, i.SubItems[1].Text, i.SubItems[2].Text, i.SubItems[3].Text };
				}, "btnRelaExit");
				Assert.Equal(new string[] { "A", "设计", "结束--开始(FS)", "√" }, item);
				Assert.True(s.Host.Enabled);

				bool sure = true;
				// Row 0 is the parent, whose dialog hides the confirm button.
				OpenDialog(s, 0, delegate(ObjectShow f) { sure = Ui.Get<Button>(f, "btnNormalSure").Visible; });
				Assert.False(sure);
			}
		}
	}
}
