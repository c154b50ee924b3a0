using System;
using System.Windows.Forms;
using NUnit.Framework;
using PelriLio.Common.ExceptionManagement;
using PelriLio.Common.WizardFramework;

namespace PelriLio.Common.Tests
{
	[TestFixture]
	public class WizardTests
	{
		static void Refused(string message, TestDelegate call)
		{
			Assert.AreEqual(message, Assert.Throws<PelriLioException>(call).Message);
		}

		[Test]
		public void StartShowsTheFirstPageWithItsBannerAndOneStepPerPage()
		{
			TestWizard wizard = new TestWizard();
			TestPage welcome = wizard.Add("welcome");
			wizard.Add("options");
			wizard.Add("finish");
			wizard.Run(delegate
			{
				Assert.IsTrue(wizard.Visible);
				Assert.AreSame(welcome, wizard.ActivePage);
				Assert.IsTrue(welcome.Visible);
				Assert.AreEqual("welcome headline", wizard.Find("headlineLabel").Text);
				Assert.AreSame(welcome.Logo, ((PictureBox)wizard.Find("pageLogo")).Image);
				Assert.AreEqual(new[] { "welcome", "options", "finish" }, wizard.StepTitles);
			});
		}

		[Test]
		public void PagesAreAddedInsertedAndRemovedInOrderAndRefusalsNameTheirReason()
		{
			TestWizard wizard = new TestWizard();
			Refused("Could not display the wizard: it has no pages.", delegate { wizard.Start(); });

			wizard.Add("a");
			wizard.Add("c");
			Assert.AreEqual(1, wizard.InsertPageBefore("c", new TestPage(wizard, "b")));
			Assert.AreEqual(0, wizard.InsertPageBefore(0, new TestPage(wizard, "first")));
			Assert.AreEqual(4, wizard.InsertPageAfter(3, new TestPage(wizard, "d")));
			Refused("Could not add the page: a page with the id 'a' already exists.", delegate { wizard.Add("a"); });
			Refused("A branch page can only be a sub page, not a top-level page.", delegate { wizard.AddPage(new BranchPage(wizard, null)); });
			wizard.Run(delegate
			{
				Refused("Could not remove the active page.", delegate { wizard.RemovePage("first"); });
				wizard.GotoPage("a");
				wizard.RemovePage(0);
				Assert.AreEqual(4, wizard.PageCount);
				Assert.AreEqual("b", wizard.GetPage(1).Id);
				Assert.AreEqual(new[] { "a", "b", "c", "d" }, wizard.StepTitles);
				Refused("Could not remove the page 'x': there is no such page.", delegate { wizard.RemovePage("x"); });
			});
		}
	}
}
