using System;
using System.IO;
using NUnit.Framework;
using PelriLio.Common.Utilities.LegacyWindows;

namespace PelriLio.Common.Tests
{
	[TestFixture]
	public class UtilitiesTests
	{
		[Test]
		public void IniLookupFindsTheFirstKeyOfTheFirstSectionAndRefusesWhatIsMissing()
		{
			string path = Path.Combine(Path.GetTempPath(), "pelrilio-test.CFG");
			File.WriteAllText(path,
				"[First]\nname = first\n[Second]\n; name = commented\n  Name = second value ; note\nname = later\n[SECOND]\nname = again\n");
			try
			{
				IniReader reader = new IniReader(path);
				Assert.AreEqual("second value", reader.GetPrivateProfileString("second", "NAME"));
				Assert.AreEqual("first", reader.GetPrivateProfileString("First", "name"));

				ApplicationException e = Assert.Throws<ApplicationException>(delegate { reader.GetPrivateProfileString("Third", "name"); });
				Assert.AreEqual("The section [Third] was not found.", e.Message);
				e = Assert.Throws<ApplicationException>(delegate { reader.GetPrivateProfileString("First", "colour"); });
				Assert.AreEqual("The key colour was not found.", e.Message);
				e = Assert.Throws<ApplicationException>(delegate { new IniReader("settings.txt"); });
				Assert.AreEqual("The file name must end in ini or cfg.", e.Message);
				e = Assert.Throws<ApplicationException>(delegate { reader.Path = "settings.xml"; });
				Assert.AreEqual(path, reader.Path);
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
