using System;
using System.Drawing;
using System.IO;
using NUnit.Framework;
using PelriLio.Common.Utilities.LegacyWindows;
using PelriLio.Common.Utilities.Win32;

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

		[Test]
		public void IconFromAFileHasTheAskedSizeAndTheFilesOwnPixels()
		{
			// two.ico holds a red 16x16 image and a blue 32x32 one.
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data/two.ico");

			Bitmap small = Shell32.ExtractIconFromFile(file, 0, Shell32.IconSize.Small).ToBitmap();
			Assert.AreEqual(new Size(16, 16), small.Size);
			Assert.AreEqual(Color.Red.ToArgb(), small.GetPixel(8, 8).ToArgb());

			Bitmap large = Shell32.ExtractIconFromFile(file, 0, Shell32.IconSize.Large).ToBitmap();
			Assert.AreEqual(new Size(32, 32), large.Size);
			Assert.AreEqual(Color.Blue.ToArgb(), large.GetPixel(16, 16).ToArgb());

			string missing = Path.Combine(Path.GetTempPath(), "no-such-icon.ico");
			FileNotFoundException e = Assert.Throws<FileNotFoundException>(delegate { Shell32.ExtractIconFromFile(missing, 0, Shell32.IconSize.Small); });
			Assert.AreEqual("Could not extract the icon: the file does not exist.", e.Message);
			Assert.AreEqual(missing, e.FileName);
		}

		[Test]
		public void IconForAnExtensionHasTheAskedSizeWithOrWithoutTheDot()
		{
			Assert.AreEqual(new Size(16, 16), Shell32.GetAssociatedFileIcon("txt", Shell32.IconSize.Small).Size);
			Assert.AreEqual(new Size(32, 32), Shell32.GetAssociatedFileIcon(".txt", Shell32.IconSize.Large).Size);
		}
	}
}
