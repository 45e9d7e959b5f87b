using System;
using System.Windows.Forms;

namespace CydeVex
{
	/// <summary>
	/// The start of the program.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The main entry point for the application: loads the converter library beside the
		/// program, runs the main window, then unloads the library.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			try
			{
				JxlConvertDll.Load(Application.StartupPath);
			}
			catch (Exception ex)
			{
				// Without the library nothing can be converted, so stop here.
				MessageBox.Show(ex.Message);
				return;
			}

			Application.Run(new MainForm());
			JxlConvertDll.Unload();
		}
	}
}
