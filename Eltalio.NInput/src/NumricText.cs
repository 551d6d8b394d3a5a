using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms ; 

using Eltalio.NInput;

namespace Eltalio.NInput
{
	/// <summary>
	/// NumricText 的摘要说明。
	/// </summary>
	public class NumricText : System.Windows.Forms.TextBox
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private int m_DecimalPlaces = 0;
		private decimal m_Value = 0;

		public int DecimalPlaces
		{
			get {return m_DecimalPlaces;}
			set{m_DecimalPlaces = value;}
		}
		public decimal Value
		{
			get 
			{
				try
				{
					// Empty or unparsable text reads as 0. The dot is always the decimal point.
					m_Value = Convert.ToDecimal(this.Text.Trim(), CultureInfo.InvariantCulture);
					return m_Value;
				}
				catch
				{
					return 0;
				}
			}
			set
			{
				try
				{
					// Math.Round on decimal rounds halves to even, so with 2 places 2.345 shows as
					// 2.34.
					this.Text = Convert.ToString(Math.Round(value,m_DecimalPlaces), CultureInfo.InvariantCulture);
					m_Value = value;
				}
				catch
				{
					this.Text= "0";
				}
			}
		}


		public NumricText()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// NumricText
			// 
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			char[] SplitDot = {'.'};

			// Only digits, '.', '-' and backspace (char 8) get through; every other typed key is
			// swallowed.
			if (!Char.IsDigit(e.KeyChar))
				if (e.KeyChar != '.')
					if (e.KeyChar != '-' && e.KeyChar !=8)
						e.Handled = true;

			// A dot is refused when DecimalPlaces is 0 or the text already holds one.
			if (e.KeyChar == '.')
				if (this.Text.IndexOfAny(SplitDot) >= 0 || m_DecimalPlaces == 0)
					e.Handled = true;

			// A minus is only taken as the first character, and only once.
			if (e.KeyChar == '-')
				if (this.SelectionStart > 0 || (this.Text.StartsWith("-") && this.SelectionLength == 0))
					e.Handled = true;

			// Once the part after the dot has DecimalPlaces digits, every key but backspace is
			// refused while the caret stands after the dot with nothing selected, so with 2 places
			// "3.14" takes nothing more at its end.
			if(this.Text.IndexOfAny(SplitDot) >= 0 && this.SelectionLength == 0 && this.SelectionStart > this.Text.IndexOfAny(SplitDot))
				if (this.Text.Split('.')[1].Length >= m_DecimalPlaces && e.KeyChar !=8) 
					e.Handled = true;
	
		}
	}
}
