using System;
using System.Diagnostics; // needed for Debug.
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace CydeVex
{
	// *************************************************************************************
	// Callback fns.
	// *************************************************************************************

	/// <summary>
	/// Imported callback function that this will expect when making the c code calls.
	/// </summary>
	/// <param name="ulTotal"></param>
	/// <param name="ulComplete"></param>
	/// <param name="status"></param>
	/// <param name="logger"></param>
	public delegate int ConversionCallbackFunction(
		int ulTotal,
		int ulComplete,
		IntPtr status,
		IntPtr logger
		);

	/// <summary>
	/// Handles all the "import"-ing of various loaded dll functions
	/// Stores external entry points.
	/// </summary>
	internal static class JxlConvertDll
	{
		/// <summary>
		/// Held so Unload can release the module; zero means no load succeeded.
		/// </summary>
		private static IntPtr handleToJxlConverterDll = IntPtr.Zero;

		private static string jxlDllPath;

		/// <summary>
		/// The imports name the file only, so they resolve to the module Load already brought in;
		/// Load must run before any of these calls.
		/// </summary>
		[DllImport("TdsConvertJXLU.dll", CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Unicode, EntryPoint="cTdsGetJxlConverterFileType", ExactSpelling=true)] 
		public static extern int cTdsGetJxlConverterFileType( IntPtr fileName);

		[DllImport("TdsConvertJXLU.dll", CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Unicode, EntryPoint="cTdsGetConvertJXLError", ExactSpelling=true)] 
		public static extern int cTdsGetConvertJXLError();

		/// <summary>
		/// The native side allocates filesCreated and errorList; hand both back to
		/// cTdsFreeAfterFileConvertJXL after reading them. The callback delegate must stay
		/// referenced while the call runs.
		/// </summary>
		[DllImport("TdsConvertJXLU.dll", CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Unicode, EntryPoint="cTdsConvertJobRawToJXL", ExactSpelling=true)] 
		public static extern bool cTdsConvertJobRawToJXL(IntPtr jobFileName, IntPtr jxlFileName, out IntPtr filesCreated, out IntPtr errorList, TelriVia.ConversionCallbackFunction callBackFn);

		[DllImport("TdsConvertJXLU.dll", CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Unicode, EntryPoint="cTdsConvertRawToJXL", ExactSpelling=true)] 
		public static extern bool cTdsConvertRawToJXL(IntPtr rawFileName, IntPtr jxlFileName, out IntPtr filesCreated, out IntPtr errorList, TelriVia.ConversionCallbackFunction callBackFn);

		[DllImport("TdsConvertJXLU.dll", CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Unicode, EntryPoint="cTdsConvertJobToJXL", ExactSpelling=true)] 
		public static extern bool cTdsConvertJobToJXL(IntPtr jobFileName, IntPtr jxlFileName, out IntPtr filesCreated, out IntPtr errorList, TelriVia.ConversionCallbackFunction callBackFn);

		/// <summary>
		/// Releases the lists returned by the conversion calls; pass the same pointers they
		/// produced.
		/// </summary>
		[DllImport("TdsConvertJXLU.dll", CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Unicode, EntryPoint="cTdsFreeAfterFileConvertJXL", ExactSpelling=true)] 
		public static extern void cTdsFreeAfterFileConvertJXL( IntPtr filesCreated, IntPtr errorList);



		// various dll stuff
		[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern IntPtr LoadLibrary(string dllToLoad);

		[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern bool FreeLibrary(IntPtr hModule);


		/// <summary>
		/// Load the dll (have to explicitly load it since it's local to the directory and not someplace in the system path).
		/// </summary>
		/// <param name="dllPath"></param>
		public static void Load(string dllPath)
		{
			// Cleared first so a failed load leaves JxlDllPath blank instead of holding a stale
			// path.
			jxlDllPath = "";

			// generate the full path to the dll and load it.
			string filepath = Path.Combine(dllPath, "TdsConvertJXLU.dll");

			// get load in
			handleToJxlConverterDll = LoadLibrary(filepath);

			// check them.
			if (handleToJxlConverterDll == System.IntPtr.Zero)
			{
				// Stops startup here, since every import above would fail without the module
				// loaded.
				throw new Exception("Unable to load TdsConvertJXLU.dll");
			}

			jxlDllPath = filepath;
		}
		/// <summary>
		/// Does nothing when Load never succeeded.
		/// </summary>
		public static void Unload()
		{
			if (handleToJxlConverterDll != System.IntPtr.Zero)
			{
				FreeLibrary(handleToJxlConverterDll);
			}
		}

		/// <summary>
		/// Blank until Load succeeds, then the full path of the loaded module.
		/// </summary>
		public static string JxlDllPath 
		{
			get { return jxlDllPath; }
		}
	}
}
