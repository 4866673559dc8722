/*
 * Turns on visual styles and the default text rendering, then runs MainForm's message loop until
 * that form closes.
 */
using System;
using System.Windows.Forms;

namespace Valdafen.SqlRunnner.XmlDatasetReader
{
	internal static class Program
	{
		/// <summary>
		/// Application entry point.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
