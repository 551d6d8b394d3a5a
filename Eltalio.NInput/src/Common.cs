/*
 * Works out the screen point where a popup form should open next to a control, keeping the form
 * inside the working area of the control's screen.
 */
using System.Drawing;
using System.Windows.Forms;

using Eltalio.NInput;

namespace Eltalio.NInput	
{
	/// <summary>
	/// 系统通用函数
	/// </summary>
	public class Common
	{
		/// <summary>
		/// 定位屏幕上的窗口
		/// </summary>
		/// <param name="mObject">参考控件</param>		
		/// <param name="mForm">目标表格</param>
		/// <returns>窗口所需放置的位置</returns>
		public static   System.Drawing.Point   FormClientScreen(Control mObject,Form mForm)  
		{
			Point		Point_Left;				
			Point		mPoint = new Point(0,0);
			Rectangle	mScreen = new Rectangle(0,0,0,0);
		
			Point_Left = mObject.PointToScreen(mObject.Location);
  

			mScreen = Screen.GetWorkingArea(mObject);	
		    
			// If the form would run past the working-area bottom, it goes above the control
			// instead. For example, with bottom 1040, Y 900, control height 22 and form height
			// 146, the sum is 1068, so Y becomes 900 - 146 = 754.
			if ((Point_Left.Y + mObject.Height + mForm.Height)	>	mScreen.Bottom)
			{
				mPoint.Y = Point_Left.Y - mForm.Height ;
				// If the form doesn't fit above the control either, it is centred vertically in
				// the working area.
				if (mPoint.Y < mScreen.Top) mPoint.Y = mScreen.Top + (mScreen.Height - mForm.Height)/2;
			}
			else
				mPoint.Y = Point_Left.Y + mObject.Height ;
		
			// A form that would pass the right edge is aligned to the working-area right edge.
			if ((Point_Left.X + mForm.Width)	>	mScreen.Right)
				mPoint.X = mScreen.Right - mForm.Width ;
			else
				mPoint.X = Point_Left.X;

			return mPoint;

		}
	}
}
