/*
 * Exposes fixed directory paths as public static strings: some are built from the user's Personal
 * folder, some are absolute paths under C:\Python24, and one is the folder of the IronPython
 * hosting assembly.
 */
using System;

namespace UIIronTextBox.Paths
{
	public class MiscDirs
	{
		/// <summary>
		/// Joined with literal backslashes, so these are Windows-style paths.
		/// </summary>
		public static String ConceptNet = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Python Projects\\conceptnet2.1";
		public static String montylingua = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Python Projects\\conceptnet2.1\\montylingua";
		public static String vs_Projects = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Visual Studio 2005\\Projects";
	}

	public class Python24Dirs
	{
		public static String Python24_Lib = "C:\\Python24\\Lib";
		public static String Python24_Lib_lib_tk = "C:\\Python24\\Lib\\lib-tk";
		public static String Python24_libs = "C:\\Python24\\libs";
		public static String Python24_DLLs = "C:\\Python24\\DLLs";
		public static String Python24_Tools = "C:\\Python24\\Tools";
		public static String Python24_Tools_Scripts = "C:\\Python24\\Tools\\Scripts";
	}

	public class IronPythonDirs
	{
		public static String Runtime;
		public static String IronPython_Tutorial;
		/// <summary>
		/// Runs once, before first use of either field.
		/// </summary>
		static IronPythonDirs()
		{
			// Uses the folder holding the assembly that defines PythonEngine.
			Runtime = System.IO.Path.GetDirectoryName(typeof(IronPython.Hosting.PythonEngine).Assembly.Location);
			IronPython_Tutorial = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Visual Studio 2005\\Projects\\IronPython-2.0A1\\Tutorial";
		}

	}

}
