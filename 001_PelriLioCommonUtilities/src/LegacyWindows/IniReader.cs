using System;
using System.IO;
using System.Text.RegularExpressions;
using PelriLio.Common.Utilities;

namespace PelriLio.Common.Utilities.LegacyWindows
{
	/// <summary>
	/// Summary description for IniReader.
	/// </summary>
	public sealed class IniReader
	{
		private const int VALUE_MATCH = 1;
		private string iniPath = "";

		/// <summary>
		/// Get/Set the path to Windows initialization files.
		/// </summary>
		/// <exception cref="System.ApplicationException">If file is an invalid Windows Inititalization file.</exception>
		public string Path
		{
			get
			{
				return this.iniPath;
			}
			set
			{
				// The pattern is anchored only at the end and ignores case, so "app.INI" and
				// "app.cfg" pass. The file is not opened here, so it need not exist yet.
				Regex extensionTest = new Regex("ini$|cfg$",RegexOptions.IgnoreCase);
				Match extensionMatch = extensionTest.Match(value);

				if (extensionMatch.Success)
				{
					iniPath = value;
				}
				else
				{
					throw (new System.ApplicationException(Resource.ResourceManager["L_INVALID_FILENAME"]));
				}
			}
		}

		/// <summary>
		/// Default constructor.  You must set the Path member variable for this class to work.
		/// </summary>
		public IniReader()
		{
		}

		/// <summary>
		/// Determines if the file specified in the path is a Windows Initialization file and attempts to open it.
		/// </summary>
		/// <param name="iniPath">The path to the Windows Initialization file.</param>
		/// <exception cref="System.ApplicationException">If file is an invalid Windows Inititalization file.</exception>
		public IniReader(string iniPath)
		{
			// Assigning through the property runs the same extension check, so a bad path throws
			// from the constructor.
			this.Path = iniPath;
		}


		/// <summary>
		/// Gets the value of the first key found within the specified section.
		/// </summary>
		/// <param name="section">The section within the Initialization file to search.</param>
		/// <param name="key">The key within the section of the Initialization file to search for.</param>
		/// <returns>A string formatted as Key=value in the specified section.</returns>
		/// <exception cref="System.ApplicationException">If the specified section or key are not found in the initialization file.</exception>
		public string GetPrivateProfileString(string section, string key)
		{
			Regex sectionTest = null;
			StreamReader file = null;
			string line = null;
			string keyValue = "";
			bool found = false;
			
			try
			{
				// Leading whitespace before the bracket is allowed and case is ignored, so
				// "[Main]" matches "  [MAIN]".
				sectionTest = new Regex(string.Format(@"^\s*\[{0}\]",Regex.Escape(section)),RegexOptions.IgnoreCase);
				file = new StreamReader(iniPath);

				// Only the first matching section is searched; any later section with the same
				// name is never reached.
				while ((line = file.ReadLine()) != null)
				{
					found = sectionTest.IsMatch(line);
					if (found)
					{
						//Not allowing duplicate keys at this point
						keyValue = GetKeyData(key, file);
						break;
					}
				}

				// Once a header matched, found stays true and a missing key throws inside
				// GetKeyData, so this only reports a missing section.
				if (!found)
				{
					throw (new System.ApplicationException(string.Format(Resource.ResourceManager["L_SECTION_NOT_FOUND"],section)));
				}
			}
			finally
			{
				sectionTest = null;
				// Close also runs when either lookup throws, so the file handle is released on
				// both error paths.
				if (file != null) file.Close();
				file = null;
			}

			return keyValue;
		}

		/// <summary>
		/// Retrieves the value only of the Key=value string within the initialization file.
		/// </summary>
		/// <param name="key">The key to search for.</param>
		/// <param name="reader">The StreamReader object that is opened to the Init file.</param>
		/// <returns>A string containing the value of the key.</returns>
		private string GetKeyData(string key, StreamReader reader)
		{
			string line = null;
			string ret = "";
			Regex keypair = null;
			Regex sectionTest = null;
			Regex commentTest = null;
			bool found = false;

			try
			{
				string pattern = string.Format(@"^\s*
                                                         {0}
                                                         \s*
                                                         =
                                                         \s*
                                                         (.*)",Regex.Escape(key));

				keypair = new Regex(pattern, RegexOptions.IgnorePatternWhitespace | RegexOptions.Compiled | RegexOptions.IgnoreCase);
				commentTest = new Regex(@";.*",RegexOptions.IgnoreCase);
				sectionTest = new Regex(@"^\s*\[(.*)\]");

				// The reader continues right after the section header the caller found, so earlier
				// lines are never seen again.
				while ((line = reader.ReadLine()) != null)
				{
                    
					// Everything from the first semicolon on is dropped before matching, so
					// "a=b;c" yields "b" and a line starting with ";" becomes empty.
					line = commentTest.Replace(line,string.Empty).Trim(); //Remove any in line comments.
					// The next section header ends the search, so a key is never taken from a
					// later section.
					if (sectionTest.IsMatch(line)) break;

					// The first matching line wins; later duplicates of the key are ignored.
					found = keypair.IsMatch(line);
					if (found)
					{
						ret = keypair.Match(line).Groups[VALUE_MATCH].Value;
						break;
					}
				}

				if (!found)
				{
					throw (new System.ApplicationException(string.Format(Resource.ResourceManager["L_KEY_NOT_FOUND"],key)));
				}
			}
			finally
			{
				keypair = null;
			}

			return ret.Trim();
		}
	}
}
