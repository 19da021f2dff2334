/*
 * Enables visual styles, then runs the main window as the application's message loop.
 */
using System;
using System.Windows.Forms;

namespace DataLoggerREF601R2
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
