/*
 * Starts the application with visual styles enabled and runs FormMain as its main window.
 */
using System;
using System.Windows.Forms;

namespace ELVOVIO
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FormMain());
		}
	}
}
