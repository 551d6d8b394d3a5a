/*
 * xUnit tests for NumricText key filtering and value rounding, DateTimePickerU text normalisation
 * and its calendar popup, and popup placement by Common.FormClientScreen. Private handlers such as
 * OnKeyPress and DateBox_KeyDown are reached by name, so the tests depend on those names. The
 * culture test switches CurrentCulture and restores it in finally. The popup tests close each
 * dialog from inside a callback so the calls that open it return.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Eltalio.NInput;
using Xunit;

namespace EltalioTests
{
	public class NumricTextTests
	{
		static bool Refused(NumricText box, char key)
		{
			KeyPressEventArgs e = new KeyPressEventArgs(key);
			Ui.Call(box, "OnKeyPress", e);
			// Handled true means the box refused the key.
			return e.Handled;
		}

		[Fact]
		public void TypedKeysAreFiltered()
		{
			NumricText box = new NumricText();
			box.DecimalPlaces = 2;
			Assert.False(Refused(box, '7'));
			Assert.False(Refused(box, '-'));
			// Char 8 is backspace.
			Assert.False(Refused(box, (char)8));
			Assert.True(Refused(box, 'a'));
			box.Text = "3";
			Assert.False(Refused(box, '.'));
			box.Text = "3.1";
			// A second decimal point is refused once the text contains one.
			Assert.True(Refused(box, '.'));
			Assert.False(Refused(box, '4'));
			box.Text = "3.14";
			box.SelectionStart = 4;
			// With the caret after the two decimals of "3.14", a third decimal is refused but
			// backspace is not.
			Assert.True(Refused(box, '5'));
			Assert.False(Refused(box, (char)8));
			// 小数位已满时整数部分仍可输入
			box.SelectionStart = 1;
			Assert.False(Refused(box, '5'));

			box.DecimalPlaces = 0;
			box.Text = "3";
			// With zero decimal places the point itself is refused.
			Assert.True(Refused(box, '.'));
		}

		[Fact]
		public void ValueRoundsOnSetAndReadsBadTextAsZero()
		{
			NumricText box = new NumricText();
			box.DecimalPlaces = 2;
			// With two places, 2.345 becomes "2.34", not "2.35".
			box.Value = 2.345m;
			Assert.Equal("2.34", box.Text);
			Assert.Equal(2.34m, box.Value);
			box.Text = "";
			// Empty text and text with two points both read as 0 rather than throwing.
			Assert.Equal(0m, box.Value);
			box.Text = "1.2.3";
			Assert.Equal(0m, box.Value);

			// 以逗号为小数点的区域设置下，点仍是小数点
			CultureInfo culture = CultureInfo.CurrentCulture;
			// German culture writes a comma as the decimal separator, yet the box still parses and
			// writes a point.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				box.Text = "2.5";
				Assert.Equal(2.5m, box.Value);
				box.Value = 2.345m;
				Assert.Equal("2.34", box.Text);
			}
			finally
			{
				// Restored in finally so later tests run under the original culture.
				CultureInfo.CurrentCulture = culture;
			}
		}
	}

	public class DateTimePickerUTests
	{
		static TextBox DateBox(DateTimePickerU picker)
		{
			return Ui.Get<TextBox>(picker, "DateBox");
		}

		static void Enter(DateTimePickerU picker, string text)
		{
			DateBox(picker).Text = text;
			// The typed text is normalised only when Enter reaches the private key handler.
			Ui.Call(picker, "DateBox_KeyDown", DateBox(picker), new KeyEventArgs(Keys.Enter));
		}

		[Fact]
		public void EnterNormalisesTypedText()
		{
			DateTimePickerU picker = new DateTimePickerU();
			string seen = null;
			// The picker's own KeyDown event already sees the normalised value.
			picker.KeyDown += delegate { seen = picker.Value; };
			// Eight digits are read as year, month and day and written in DateFormat, here
			// yyyy-MM-dd.
			Enter(picker, "20240315");
			Assert.Equal("2024-03-15", picker.Value);
			Assert.Equal("2024-03-15", seen);

			picker.DateFormat = "yyyy/MM/dd";
			// Dashed text is accepted as well and rewritten in the new format.
			Enter(picker, "2024-03-15");
			Assert.Equal("2024/03/15", picker.Value);
		}

		[Fact]
		public void WrongLengthOrUnparsableTextClearsTheField()
		{
			DateTimePickerU picker = new DateTimePickerU();
			// Seven digits and an impossible month both clear the field.
			Enter(picker, "2024315");
			Assert.Equal("", picker.Value);
			Enter(picker, "20241399");
			Assert.Equal("", picker.Value);
		}

		[Fact]
		public void PickerButtonOpensPopupAndWritesChosenDate()
		{
			DateTimePickerU picker = new DateTimePickerU();
			picker.DateFormat = "yyyy/MM/dd";
			Form host = Ui.Host(picker);
			picker.Dock = DockStyle.None;
			// Setting Value normalises eight-digit text the same way, so the popup opens on
			// 2024-03-15.
			picker.Value = "20240315";
			Point expected = Point.Empty, opened = Point.Empty;
			DateTime shown = DateTime.MinValue;
			DateTime chosen = new DateTime(2024, 4, 2);
			// Records where the popup opened and which date it shows, then selects 2024-04-02 and
			// fires the selection handler so the button click can return.
			Ui.OnModal("DateTimePicker", delegate(Form f)
			{
				Eltalio.NInput.DateTimePicker popup = (Eltalio.NInput.DateTimePicker)f;
				expected = Common.FormClientScreen(DateBox(picker), popup);
				opened = popup.Location;
				shown = popup.SelectDateTime;
				MonthCalendar calendar = Ui.Get<MonthCalendar>(popup, "ctlDate");
				calendar.SetDate(chosen);
				Ui.Call(popup, "ctlDate_DateSelected", calendar, new DateRangeEventArgs(chosen, chosen));
			});
			Ui.Call(picker, "butPicker_Click", null, EventArgs.Empty);
			bool enabled = host.Enabled;
			// Values are gathered here and asserted only after host.Dispose, so a failed assertion
			// cannot leave the form open.
			string[] values = { picker.Value, null };

			// 日期框为空时日历从今天打开，选中的日期照样写回
			picker.Value = "";
			DateTime today = DateTime.MinValue;
			Timer pick = Ui.OnModal("DateTimePicker", delegate(Form f)
			{
				today = ((Eltalio.NInput.DateTimePicker)f).SelectDateTime;
				Ui.Get<MonthCalendar>(f, "ctlDate").SetDate(chosen);
				Ui.Call(f, "ctlDate_DateSelected", null, new DateRangeEventArgs(chosen, chosen));
			});
			Ui.Call(picker, "butPicker_Click", null, EventArgs.Empty);
			// The Timer returned for the second popup is stopped once it has been used.
			pick.Stop();
			values[1] = picker.Value;
			host.Dispose();
			Assert.True(enabled);
			Assert.Equal(new DateTime(2024, 3, 15), shown);
			Assert.Equal(expected, opened);
			// An empty field opens the calendar on today.
			Assert.Equal(DateTime.Today, today);
			Assert.Equal(new string[] { "2024/04/02", "2024/04/02" }, values);
		}
	}

	public class CommonTests
	{
		[Fact]
		public void PopupOpensBelowTheFieldOrAboveItAndStaysOnScreen()
		{
			Rectangle screen = Screen.PrimaryScreen.WorkingArea;
			Form host = new Form();
			host.StartPosition = FormStartPosition.Manual;
			host.Location = new Point(0, 0);
			// The host fills the working area so the field can be placed near its bottom-right
			// corner.
			host.ClientSize = new Size(screen.Width, screen.Height);
			TextBox field = new TextBox();
			host.Controls.Add(field);
			host.Show();
			Form popup = new Form();
			popup.Size = new Size(274, 146);

			field.Location = new Point(10, 10);
			Application.DoEvents();
			Point at = field.PointToScreen(field.Location);
			Point p = Common.FormClientScreen(field, popup);
			// Near the top-left, the popup opens directly below the field at the same x.
			Assert.Equal(new Point(at.X, at.Y + field.Height), p);

			// Near the bottom-right, a 274×146 popup would go off screen. It opens above the field
			// instead, moved left so its right edge meets the screen's right edge.
			field.Location = new Point(screen.Width - 100, screen.Height - 200);
			Application.DoEvents();
			at = field.PointToScreen(field.Location);
			p = Common.FormClientScreen(field, popup);
			// Disposed before the assertion so a failure does not leave the form open.
			host.Dispose();
			Assert.Equal(new Point(screen.Width - popup.Width, at.Y - popup.Height), p);
		}
	}
}
