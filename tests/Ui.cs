/*
 * Test helpers that reach private fields and methods by reflection, open a control in a form, and
 * act on modal windows. OnModal polls for them with a WinForms timer.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EltalioTests
{
	/// <summary>
	/// 测试辅助：私有成员访问，以及关闭测试中打开的模态窗口
	/// </summary>
	static class Ui
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public static T Get<T>(object obj, string name)
		{
			// An unknown field name makes GetField return null, and the call then throws.
			return (T)obj.GetType().GetField(name, All).GetValue(obj);
		}

		public static object Call(object obj, string name, params object[] args)
		{
			return obj.GetType().GetMethod(name, All).Invoke(obj, args);
		}

		/// <summary>
		/// 类型名为 typeName 的窗口出现时执行 act（在其模态消息循环中）
		/// </summary>
		public static Timer OnModal(string typeName, Action<Form> act)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach(Form f in Application.OpenForms)
				{
					// The Visible check skips forms that exist but are not yet shown.
					if(f.GetType().Name == typeName && f.Visible)
					{
						// Stopping before act means a modal opened inside act cannot re-trigger
						// this handler.
						timer.Stop();
						act(f);
						return;
					}
				}
			};
			timer.Start();
			return timer;
		}

		public static Form Host(Control c)
		{
			Form form = new Form();
			form.ClientSize = new System.Drawing.Size(900, 300);
			c.Dock = DockStyle.Fill;
			form.Controls.Add(c);
			form.Show();
			// This pumps pending messages so the form is created and laid out before tests use it.
			Application.DoEvents();
			return form;
		}
	}
}
