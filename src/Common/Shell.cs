/*
 * Hands commands and paths to the Windows shell. Execute and OpenFolder start a Process with
 * UseShellExecute set, so the shell chooses the handler for the file, link or folder.
 * OpenPropertiesOf instead calls shell32's ShellExecuteEx through the private API struct to open a
 * file's properties dialog. It owns two unmanaged string buffers during that call and frees them
 * afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ProcessManager2.Common {
	public static class Shell {
		public static void Execute(string command) {
			new System.Diagnostics.Process {
                StartInfo = {
                                UseShellExecute = true,
                                FileName = command
                            }
			}.Start();
		}

		public static void OpenPropertiesOf(string fileName)
		{
            Ensure.NotMissing("fileName", fileName);
			API.SHELLEXECUTEINFO info = new API.SHELLEXECUTEINFO();
			// ShellExecuteEx reads cbSize to learn which structure layout it was given, so it must
			// equal the marshalled size of the struct.
			info.cbSize = Marshal.SizeOf(typeof(API.SHELLEXECUTEINFO));
			// The file name and the verb are copied into unmanaged ANSI memory, which is released
			// only after ShellExecuteEx has returned.
			info.lpFile = Marshal.StringToHGlobalAnsi(fileName);
			info.nShow = API.SW_SHOWNORMAL;
			// The shell needs this mask to run the properties verb.
			info.fMask = API.SEE_MASK_INVOKEIDLIST;
			info.lpVerb = Marshal.StringToHGlobalAnsi("properties");

		    API.ShellExecuteEx(ref info);
			Marshal.FreeHGlobal(info.lpFile);
			Marshal.FreeHGlobal(info.lpVerb);

		}
		private class API
		{
		    public const int SW_SHOW = 5;
		    public const int SW_SHOWNORMAL = 1;
			public const int SEE_MASK_INVOKEIDLIST = 12;
			// tagSHELLEXECUTEINFO structure
			[StructLayout(LayoutKind.Sequential)]
			public struct SHELLEXECUTEINFO {
				public int cbSize; 
				public int fMask;
				public IntPtr hwnd;
				public IntPtr lpVerb;
				public IntPtr lpFile;
				[MarshalAs(UnmanagedType.LPWStr)] public string lpParameters;
				[MarshalAs(UnmanagedType.LPWStr)] public string lpDirectory;
				public int nShow;
				public IntPtr hInstApp;
				public IntPtr lpIDList;
				public string lpClass;
				public IntPtr hkeyClass;
				public int hotkey;
				public IntPtr hIcon;
				public IntPtr hprocess;
			} //SHELLEXECUTEINFO

			[DllImport("shell32.dll", EntryPoint = "ShellExecuteEx")]
			public extern static int ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

		} //API

        /// <summary>
        /// Opens the given folder in windows explorer
        /// </summary>
        /// <param name="folderName">Name of the folder to open</param>
        public static void OpenFolder(string folderName) {
            Ensure.NotMissing("folderName", folderName);
			// With UseShellExecute and the open verb, the shell shows the folder in its default
			// file viewer.
			new Process {
                StartInfo = {
                                UseShellExecute = true,
                                Verb = "open",
                                FileName = folderName
                            }
			}.Start();
        }
	}
}
