using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace PelriLio.Common.Utilities.Win32
{
	/// <summary>
	/// Summary description for Shell32.
	/// </summary>
	public sealed class Shell32
	{
		const int NAMESIZE = 80;
		const int MAX_PATH = 256;
		const uint FILE_ATTRIBUTE_NORMAL  = 0x80;
		const uint SHGFI_USEFILEATTRIBUTES = 0x10;
		const uint SHGFI_ICON = 0x100; // get icon
		const uint SHGFI_LARGEICON = 0x0; // get large icon
        const uint SHGFI_SMALLICON  = 0x1; // get small icon

		/// <summary>
		/// The values equal SHGFI_LARGEICON (0) and SHGFI_SMALLICON (1), so the enum is OR'd
		/// straight into the flags.
		/// </summary>
		public enum IconSize : int
		{
			Large = 0,
			Small = 1
		}

		/// <summary>
		/// Contains information about a file object.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
		struct SHFILEINFO 
		{
			/// <summary>
			/// An icon for a given file.
			/// </summary>
			public IntPtr hIcon;

			/// <summary>
			/// Icon index.
			/// </summary>
			public int    iIcon;

			/// <summary>
			/// Attributes of the file.
			/// </summary>
			public uint    dwAttributes;

			/// <summary>
			/// File name.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=MAX_PATH)] 
			public string szDisplayName;

			/// <summary>
			/// File type.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=NAMESIZE)] 
			public string szTypeName;
		};

		[DllImport("Shell32.dll")]
		static extern IntPtr SHGetFileInfo (string pszPath,
										uint dwFileAttributes,
										ref SHFILEINFO psfi,
										uint cbFileInfo,
										uint uFlags);


		#region P/Invoke Declarations.
		[DllImport("Shell32.Dll",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		private static extern uint ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);

		[DllImport("User32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);
		#endregion

		/// <summary>
		/// Extracts an icon from a specifed file.
		/// </summary>
		/// <param name="fileName">The filename to extract the icon from.</param>
		/// <param name="iconIndex">The index of the icon to extract.</param>
		/// <param name="size">The size of the icon to extract.</param>
		/// <exception cref="System.IO.FileNotFoundException">If the icon file specified is not found on the system.</exception>
		/// <returns>An Icon object.</returns>
		public static Icon ExtractIconFromFile(string fileName, int iconIndex, IconSize size)
		{
			Icon iconRet = null;

			//Ensure the file is there, we hate unstable programs ;-)
			if (!File.Exists(fileName)) 
			{
				throw(new FileNotFoundException(Resource.ResourceManager["L_ERROR_EXTRACTING_ICON"],fileName));
			}
			unsafe
			{
				// Index -1 with null arrays returns the number of icons in the file, and both
				// arrays are sized to it. With zero icons, any iconIndex throws
				// IndexOutOfRangeException.
				uint icons = Shell32.ExtractIconEx(fileName,-1,null,null,0);
				IntPtr [] Large = new IntPtr [icons]; 
				IntPtr [] Small = new IntPtr [icons];

				// Get 32x32 & 16x16 icons. 
				Shell32.ExtractIconEx(fileName, 0, Large , Small, icons);

				// Get the specified icon. The clone owns a copy, so every extracted handle is destroyed.
				if (size == IconSize.Small)
				{
					iconRet = (Icon)Icon.FromHandle(Small[iconIndex]).Clone();
				}
				else
				{
					iconRet = (Icon)Icon.FromHandle(Large[iconIndex]).Clone();
				}
				foreach (IntPtr handle in Large) Shell32.DestroyIcon(handle);
				foreach (IntPtr handle in Small) Shell32.DestroyIcon(handle);
			}

			return iconRet;
		}

		/// <summary>
		/// Gets an icon that is associated with a specific file extension.
		/// </summary>
		/// <param name="fileExtension">The extension to get the icon for.</param>
		/// <param name="size">The size of the icon to return.</param>
		/// <returns>An Icon object.</returns>
		public static Icon GetAssociatedFileIcon(string fileExtension, IconSize size)
		{
			Icon iconRet = null;

			// A dot anywhere counts, so "txt" becomes ".txt" while "a.b" is passed unchanged.
			if (fileExtension.IndexOf(".") < 0) fileExtension = string.Format(".{0}",fileExtension);

			SHFILEINFO info = new SHFILEINFO();
			
			// SHGFI_USEFILEATTRIBUTES makes the shell use only the name and FILE_ATTRIBUTE_NORMAL,
			// so no such file has to exist.
			uint flags = SHGFI_USEFILEATTRIBUTES | SHGFI_ICON | (uint)size;
			
			// The size passed is the marshaled size, which depends on the Unicode layout and the
			// 256 and 80 character fields.
			SHGetFileInfo(fileExtension, 
						  FILE_ATTRIBUTE_NORMAL, 
						  ref info, 
						  (uint)Marshal.SizeOf(info), 
						  flags);

			// The Icon wraps the handle without owning it, so it is cloned and the handle destroyed.
			iconRet = (Icon)Icon.FromHandle(info.hIcon).Clone();
			DestroyIcon(info.hIcon);
			
			return iconRet;
		}
	}
}
