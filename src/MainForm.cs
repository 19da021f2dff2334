/*
 * Saves the form's scroll offset when it loses focus and puts it back on the next activation, so
 * switching windows keeps the view where it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataLoggerREF601R2
{
	public partial class MainForm : Form
	{
		private void MainForm_Activated(object sender, EventArgs e)
		{
			// Null until the first Deactivate, so the first activation leaves the scroll position
			// alone.
			if (mPreviousScrollPosition != null)
			{
				// AutoScrollPosition reads back negative and is set with positive values.
				Point p = (Point)mPreviousScrollPosition;
				AutoScrollPosition = new Point(-p.X, -p.Y);
			}
		}

		private void MainForm_Deactivate(object sender, EventArgs e)
		{
			mPreviousScrollPosition = AutoScrollPosition;
		}
	}
}
