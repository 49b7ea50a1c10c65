/*
 * Entry point: enables visual styles, sets the default text rendering for new controls, and runs
 * the SampleEcr form until it closes.
 */
using System;
using System.Windows.Forms;

namespace XmlProtocolSampleApp
{
	internal static class Program
	{
		/// <summary>
		/// The sample ECR window.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new SampleEcr());
		}
	}
}
