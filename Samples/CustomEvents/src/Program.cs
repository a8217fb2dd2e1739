using System;
using System.Windows.Forms;

namespace MindFusion.Scheduling.Compact.Samples.CS.CustomEvents
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Runs until MainForm closes, for example through File > Exit.
			Application.Run(new MainForm());
		}
	}
}
