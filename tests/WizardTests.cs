using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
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
			bool loaded = false;
			wizard.Load += delegate { loaded = true; };
			wizard.Run(delegate
			{
				Assert.IsTrue(loaded);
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
			wizard.AddSub(wizard.Add("unwanted"), "unwanted sub");
			wizard.RemovePage("unwanted");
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
				Refused("Could not get the page 'x': there is no such page.", delegate { wizard.GetPage("x"); });
				Refused("No page may follow a confirmation page.", delegate { wizard.InsertPageAfter("b", new ConfirmationPage(wizard)); });
				Assert.AreEqual(4, wizard.InsertPageAfter("d", new ConfirmationPage(wizard)));
				Refused("No page may follow a confirmation page.", delegate { wizard.Add("e"); });
				Refused("No page may follow a confirmation page.", delegate { wizard.InsertPageAfter("ConfirmationPage", new TestPage(wizard, "e")); });
			});
		}

		[Test]
		public void NextAndPreviousMoveUnlessAPageVetoesAndCancelAsksFirst()
		{
			TestWizard wizard = new TestWizard();
			TestPage a = wizard.Add("a");
			TestPage b = wizard.Add("b");
			wizard.Add("c");
			wizard.DisplayConfirmation = true;
			wizard.ConfirmationMessage = "Really stop?";
			wizard.Run(delegate
			{
				Button next = wizard.Button("BtnNext"), previous = wizard.Button("BtnPrevious");
				next.PerformClick();
				Assert.AreSame(b, wizard.ActivePage);
				Assert.IsFalse(a.Visible);
				previous.PerformClick();
				Assert.AreSame(a, wizard.ActivePage);
				b.AllowActivate = false;
				next.PerformClick();
				Assert.AreSame(a, wizard.ActivePage);
				b.AllowActivate = true;
				a.AllowDeactivate = false;
				next.PerformClick();
				Assert.AreSame(a, wizard.ActivePage);
				a.AllowDeactivate = true;

				wizard.SetButtonText(ButtonType.Next, "Onward");
				wizard.SetDefaultButton(ButtonType.Next);
				Assert.AreEqual("Onward", next.Text);
				Assert.AreSame(next, wizard.AcceptButton);
				Assert.AreSame(wizard.Button("BtnCancel"), wizard.CancelButton);

				using (TestWizard.MessageBoxAnswer no = new TestWizard.MessageBoxAnswer(DialogResult.No))
				{
					wizard.PressKey(Keys.Escape);
					Assert.AreEqual("Cancel the wizard|Really stop?", no.Text);
					Assert.AreEqual(1, no.Count);
					Assert.IsTrue(wizard.Visible);
					wizard.Close();
					Assert.AreEqual(2, no.Count);
					Assert.IsTrue(wizard.Visible);
				}
				using (TestWizard.MessageBoxAnswer yes = new TestWizard.MessageBoxAnswer(DialogResult.Yes))
				{
					wizard.Button("BtnCancel").PerformClick();
					Assert.AreEqual(1, yes.Count);
					Assert.IsFalse(wizard.Visible);
				}
			});

			TestWizard finished = new TestWizard();
			finished.Add("only");
			finished.DisplayConfirmation = true;
			finished.Run(delegate
			{
				using (TestWizard.MessageBoxAnswer no = new TestWizard.MessageBoxAnswer(DialogResult.No))
				{
					finished.Button("BtnFinish").PerformClick();
					Assert.IsFalse(finished.Visible);
					Assert.AreEqual(0, no.Count);
				}
			});
			Refused("The confirmation message cannot be empty.", delegate { finished.ConfirmationMessage = ""; });
		}

		[Test]
		public void StepsJumpToTheirPagesAsTheStepModeAllows()
		{
			TestWizard wizard = new TestWizard();
			TestPage a = wizard.Add("a");
			TestPage b = wizard.Add("b");
			TestPage c = wizard.Add("c");
			wizard.Run(delegate
			{
				b.AllowSkip = false;
				TestWizard.RaiseClick(wizard.Step("c"));
				Assert.AreSame(a, wizard.ActivePage);
				Assert.AreEqual(1, b.Skipped);
				b.AllowSkip = true;
				TestWizard.RaiseClick(wizard.Step("c"));
				Assert.AreSame(c, wizard.ActivePage);
				TestWizard.RaiseClick(wizard.Step("a"));
				Assert.AreSame(a, wizard.ActivePage);
				Assert.AreEqual(2, b.Skipped);
			});

			foreach (OrientationPanelStepMode mode in new[] { OrientationPanelStepMode.AllEnabled, OrientationPanelStepMode.AllDisabled })
			{
				wizard = new TestWizard();
				wizard.OrientationPanelStepMode = mode;
				a = wizard.Add("a");
				wizard.Add("b");
				wizard.Run(delegate
				{
					TestWizard.RaiseClick(wizard.Step("b"));
					Assert.AreEqual(mode == OrientationPanelStepMode.AllEnabled, wizard.ActivePage != a, mode.ToString());
				});
			}

			wizard = new TestWizard();
			wizard.OrientationPanelStepMode = OrientationPanelStepMode.HistoryNavigationEnabled;
			a = wizard.Add("a");
			b = wizard.Add("b");
			c = wizard.Add("c");
			wizard.Run(delegate
			{
				TestWizard.RaiseClick(wizard.Step("c"));
				Assert.AreSame(a, wizard.ActivePage, "c is not reached yet");
				TestWizard.RaiseClick(wizard.Step("b"));
				Assert.AreSame(b, wizard.ActivePage, "the next step is open");
				TestWizard.RaiseClick(wizard.Step("a"));
				Assert.AreSame(a, wizard.ActivePage, "a visited step stays open");
			});
		}

		[Test]
		public void StepsAreIndentedWithinThePanelAndFollowItsStyle()
		{
			TestWizard wizard = new TestWizard();
			wizard.OrientationPanelLinkStyle = OrientationPanelLinkStyle.Bold;
			wizard.OrientationPanelForeColor = System.Drawing.Color.Navy;
			wizard.OrientationPanelBackColorSelected = System.Drawing.Color.Gold;
			wizard.OrientationPanelFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 20);
			wizard.OrientationPanelFont = wizard.EnvironmentFont;
			TestPage top = wizard.Add("top");
			wizard.AddSub(wizard.AddSub(top, "sub"), "subsub");
			TestPage longPage = wizard.Add("long");
			longPage.StepTitle = new string('x', 70);
			wizard.Run(delegate
			{
				ScrollableControl panel = (ScrollableControl)wizard.Find("navPanel");
				Action stepsEndAtTheRightEdge = delegate
				{
					foreach (Label step in wizard.Steps)
						Assert.AreEqual(panel.ClientSize.Width, step.Right, step.Text);
					Assert.IsFalse(panel.HorizontalScroll.Visible);
				};
				stepsEndAtTheRightEdge();
				List<Label> steps = wizard.Steps;
				Assert.AreEqual(new string('x', 60) + "...", steps[3].Text);
				Assert.Less(steps[0].Left, steps[1].Left);
				Assert.Less(steps[1].Left, steps[2].Left);
				Assert.IsTrue(steps[0].Font.Bold);
				Assert.AreEqual(wizard.EnvironmentFont.Size, steps[0].Font.Size, "the panel font set back to the environment font");
				Assert.AreEqual(System.Drawing.Color.Gold, steps[0].BackColor);
				Assert.AreEqual(System.Drawing.Color.Navy, steps[1].ForeColor);

				wizard.OrientationPanelWidth = 200;
				stepsEndAtTheRightEdge();

				Assert.AreEqual(675, wizard.Width);
				wizard.ShowOrientationPanel = false;
				Assert.AreEqual(525, wizard.Width);
			});
		}

		[Test]
		public void SubPagesAndTheSelectedBranchAreWalkedAndFoundById()
		{
			TestWizard wizard = new TestWizard();
			TestPage welcome = wizard.Add("welcome");
			TestPage options = wizard.Add("options");
			TestPage sub2 = wizard.AddSub(options, "sub2");
			TestPage sub1 = new TestPage(wizard, "sub1");
			options.InsertSubPageBefore("sub2", sub1);
			options.InsertSubPageAfter("sub2", wizard.AddSub(welcome, "sub3"));
			Assert.AreEqual(0, welcome.SubPageCount, "a sub page inserted elsewhere leaves its parent");
			options.RemoveSubPage("sub3");
			TestPage deep = wizard.AddSub(sub2, "deep");
			TestPage choice = wizard.Add("choice");
			foreach (string branch in new[] { "left", "right" })
			{
				BranchPage page = new BranchPage(wizard, choice);
				page.Id = branch;
				choice.AddSubPage(page);
				wizard.AddSub(page, branch + "1");
				wizard.AddSub(page, branch + "2");
			}
			wizard.Add("end");
			Assert.IsTrue(options.IsSubPage(sub1));
			Assert.AreSame(sub2, options.GetSubPage("sub2"));
			Refused("This page holds branch pages, so only branch pages can be added under it.", delegate { wizard.AddSub(choice, "plain"); });

			wizard.Run(delegate
			{
				Assert.AreEqual(new[] { "welcome", "options", "sub1", "sub2", "deep", "choice", "left1", "left2", "end" }, wizard.StepTitles);
				Assert.AreSame(deep, wizard.GetPage("deep"));
				wizard.GotoPage("sub1");
				Assert.AreSame(sub1, wizard.ActivePage);
				wizard.OnNext();
				wizard.OnNext();
				Assert.AreSame(deep, wizard.ActivePage);
				wizard.OnNext();
				Assert.AreSame(choice, wizard.ActivePage);
				choice.OnBranchChange("right");
				wizard.AddSub(wizard.GetPage("right1"), "right1a");
				string[] rightSteps = { "welcome", "options", "sub1", "sub2", "deep", "choice", "right1", "right1a", "right2", "end" };
				Assert.AreEqual(rightSteps, wizard.StepTitles, "a page added in the selected branch has its step");
				choice.OnBranchChange("left");
				choice.OnBranchChange("right");
				Assert.AreEqual(rightSteps, wizard.StepTitles, "a branch's nested pages keep their place");
				wizard.OnNext();
				Assert.AreEqual("right1", wizard.ActivePage.Id);
				wizard.OnNext();
				Assert.AreEqual("right1a", wizard.ActivePage.Id);
				wizard.GotoPage("right2");
				wizard.OnNext();
				Assert.AreEqual("end", wizard.ActivePage.Id);
				Refused("The branch 'middle' does not exist.", delegate { choice.OnBranchChange("middle"); });
				Refused("Could not get the page 'nowhere': there is no such page.", delegate { wizard.GotoPage("nowhere"); });
				Refused("Could not get the sub page 'x': the page has no sub pages.", delegate { sub1.GetSubPage("x"); });
			});
		}

		[Test]
		public void TitleShowsTheStepNumberAsAsked()
		{
			TestWizard wizard = new TestWizard();
			wizard.Title = "Setup";
			wizard.Add("a");
			wizard.Add("b");
			wizard.Add("c");
			wizard.Run(delegate
			{
				wizard.OnNext();
				Assert.AreEqual("Setup", wizard.Text);
				wizard.WizardTitleType = TitleType.Number;
				Assert.AreEqual("Setup - Step 2", wizard.Text);
				wizard.WizardTitleType = TitleType.NumberOfN;
				Assert.AreEqual("Setup - Step 2 of 3", wizard.Text);
			});
		}

		[Test]
		public void ProgressPageLocksNavigationWhileActiveAndShowsTheWaitCursorFromStartToStop()
		{
			TestWizard wizard = new TestWizard();
			TestPage a = wizard.Add("a");
			ProgressPage progress = new ProgressPage(wizard);
			progress.Id = progress.StepTitle = "work";
			wizard.AddPage(progress);
			TestPage b = wizard.Add("b");
			wizard.Run(delegate
			{
				wizard.OnNext();
				Assert.AreSame(progress, wizard.ActivePage);
				Assert.IsFalse(wizard.Button("BtnPrevious").Enabled);
				Assert.IsFalse(wizard.Button("BtnNext").Enabled);
				Assert.IsFalse(wizard.Button("BtnFinish").Enabled);
				TestWizard.RaiseClick(wizard.Step("a"));
				Assert.AreSame(progress, wizard.ActivePage);

				progress.StatusText = "Copying";
				Label status = (Label)progress.Controls.Find("statusText", true)[0];
				Assert.AreEqual("Copying", status.Text);
				Assert.IsTrue(status.Font.Bold);
				Assert.AreEqual("Status:", progress.Controls.Find("statusLabel", true)[0].Text);

				Assert.AreEqual(Cursors.Default, progress.Cursor);
				progress.Start();
				Assert.AreEqual(Cursors.WaitCursor, progress.Cursor);
				progress.Stop();
				Assert.AreEqual(Cursors.Default, progress.Cursor);

				wizard.OnNext();
				Assert.AreSame(b, wizard.ActivePage);
				TestWizard.RaiseClick(wizard.Step("a"));
				Assert.AreSame(a, wizard.ActivePage);
			});
		}

		[Test]
		public void ConfirmationPageEndsTheWizardWithOnlyItsCloseButton()
		{
			TestWizard wizard = new TestWizard();
			wizard.Add("a");
			ConfirmationPage done = new ConfirmationPage(wizard);
			done.ActionTitle = "All done.";
			done.InstructionText = "Click Close.";
			wizard.AddPage(done);
			wizard.DisplayConfirmation = true;
			Assert.Throws<Exception>(delegate { done.AddSubPage(new TestPage(wizard, "under")); }, "A confirmation page cannot have sub pages.");
			wizard.Run(delegate
			{
				wizard.OnNext();
				Assert.AreSame(done, wizard.ActivePage);
				Assert.AreEqual("All done.", done.Controls.Find("actionTitle", true)[0].Text);
				Control instruction = done.Controls.Find("instructionLabel", true)[0], bar = wizard.Find("buttonBar");
				Assert.AreEqual("Click Close.", instruction.Text);
				Assert.LessOrEqual(wizard.PointToClient(instruction.PointToScreen(new System.Drawing.Point(0, instruction.Height))).Y, bar.Top, "The instruction shows above the button bar.");
				Assert.IsFalse(wizard.Button("BtnPrevious").Enabled);
				Assert.IsFalse(wizard.Button("BtnNext").Enabled);
				Assert.IsFalse(wizard.Button("BtnFinish").Enabled);
				TestWizard.RaiseClick(wizard.Step("a"));
				Assert.AreSame(done, wizard.ActivePage);
				Assert.AreEqual("Close", wizard.Button("BtnCancel").Text);
				using (TestWizard.MessageBoxAnswer no = new TestWizard.MessageBoxAnswer(DialogResult.No))
				{
					wizard.Button("BtnCancel").PerformClick();
					Assert.IsFalse(wizard.Visible);
					Assert.AreEqual(0, no.Count);
				}
			});
		}

		[Test]
		public void FinishNeedsEveryPageValidAndEveryUnskippablePageVisited()
		{
			TestWizard wizard = new TestWizard();
			TestPage a = wizard.Add("a");
			TestPage b = wizard.Add("b");
			TestPage c = wizard.Add("c");
			wizard.Run(delegate
			{
				Button next = wizard.Button("BtnNext"), finish = wizard.Button("BtnFinish");
				Assert.IsTrue(next.Visible);
				Assert.IsFalse(finish.Visible);
				wizard.GotoPage(c);
				Assert.IsFalse(next.Visible);
				Assert.IsTrue(finish.Visible);
				Assert.IsFalse(finish.Enabled, "b was not visited");
				b.CanSkip = true;
				b.ReportValidity();
				Assert.IsTrue(finish.Enabled);
				a.Valid = false;
				a.ReportValidity();
				Assert.IsFalse(finish.Enabled, "a is not valid");
				a.Valid = true;
				a.Visited = false;
				a.ReportValidity();
				Assert.IsFalse(finish.Enabled, "a is no longer visited");
				wizard.ShowOrientationPanel = false;
				a.ReportValidity();
				Assert.IsTrue(finish.Enabled, "visits count only with the orientation panel");

				wizard.ShowNextAndFinishTogether = true;
				wizard.GotoPage(a);
				Assert.IsTrue(next.Visible);
				Assert.IsTrue(finish.Visible);
			});
		}

		[Test]
		public void UserDataIsStoredByKeyAndMissingKeysAreRefused()
		{
			TestWizard wizard = new TestWizard();
			Assert.IsNull(wizard.GetUserData("name"));
			wizard.SetUserData("name", "Ada");
			wizard.SetUserData("name", "Grace");
			Assert.AreEqual("Grace", wizard.GetUserData("name"));
			Assert.IsTrue(wizard.DoesUserDataExist("name"));
			Assert.IsFalse(wizard.DoesUserDataExist("age"));
			Refused("No user data is stored under the key 'age'.", delegate { wizard.GetUserData("age"); });
			Assert.Throws<ArgumentNullException>(delegate { wizard.SetUserData(null, 1); });
			Assert.Throws<ArgumentNullException>(delegate { wizard.GetUserData(null); });

			Hashtable store = new Hashtable();
			wizard.SetUserDataStorageObject(store);
			wizard.SetUserData("age", 36);
			Assert.AreEqual(36, store["age"]);
			Assert.IsFalse(wizard.DoesUserDataExist("name"));
		}

		[Test]
		public void F1AsksForThePageKeywordThenTheWizards()
		{
			TestWizard wizard = new TestWizard();
			TestPage a = wizard.Add("a");
			a.HelpKeyword = "page-topic";
			wizard.HelpKeyword = "wizard-topic";
			wizard.HelpFile = "guide.chm";
			List<string> asked = new List<string>();
			HelpProvider provider = (HelpProvider)typeof(WizardForm)
				.GetField("helpProvider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard);
			wizard.HelpRequested += delegate
			{
				if (provider.GetShowHelp(wizard)) asked.Add(provider.GetHelpKeyword(wizard));
			};
			wizard.Run(delegate
			{
				wizard.PressF1();
				Assert.AreEqual(new[] { "page-topic", "wizard-topic" }, asked);
				Assert.AreEqual("guide.chm", provider.HelpNamespace);
				Assert.IsFalse(provider.GetShowHelp(wizard), "help is off again after F1");

				Control button = wizard.Button("BtnNext");
				wizard.SetControlHelpPopupText(button, "Goes on.");
				Assert.IsTrue(provider.GetShowHelp(button));
				Assert.AreEqual("Goes on.", provider.GetHelpString(button));
				wizard.SetControlHelpPopupText(button, "");
				Assert.IsFalse(provider.GetShowHelp(button));
				wizard.SetControlHelpKeyword(button, "next-topic");
				Assert.IsTrue(provider.GetShowHelp(button));
				Assert.AreEqual(HelpNavigator.KeywordIndex, provider.GetHelpNavigator(button));
			});
		}

		[Test]
		public void LayoutOptionsActOnTheirPanels()
		{
			TestWizard wizard = new TestWizard();
			wizard.Add("a");
			System.Drawing.Bitmap image = new System.Drawing.Bitmap(4, 4);
			wizard.Run(delegate
			{
				wizard.ShowHeader = false;
				Assert.IsFalse(wizard.Find("headerBannerPanel").Visible);
				wizard.ShowLowerLeftPanel = true;
				Control lowerLeft = wizard.Find("lowerLeftPanel"), navigation = wizard.Find("navPanel");
				Assert.IsTrue(lowerLeft.Visible);

				wizard.ButtonBarBackColor = System.Drawing.Color.Red;
				wizard.LowerLeftPanelBackColor = System.Drawing.Color.Green;
#pragma warning disable 618
				wizard.NavPanelBackColor = System.Drawing.Color.Blue;
				wizard.NavPanelBackgroundImage = image;
#pragma warning restore 618
				Assert.AreEqual(System.Drawing.Color.Red, wizard.Find("buttonBar").BackColor);
				Assert.AreEqual(System.Drawing.Color.Green, lowerLeft.BackColor);
				Assert.AreEqual(System.Drawing.Color.Blue, wizard.NavigationPanelBackColor);
				Assert.AreSame(image, navigation.BackgroundImage);
				Assert.AreSame(image, wizard.NavigationPanelBackgroundImage);
				Assert.IsNull(lowerLeft.BackgroundImage);
				wizard.LowerLeftPanelBackgroundImage = image;
				Assert.AreSame(image, lowerLeft.BackgroundImage);

				Control padding = wizard.Find("orientationPanelBorderLine");
				wizard.OrientationPaddingColor = System.Drawing.Color.Black;
				wizard.OrientationPaddingWidth = 5;
				Assert.AreEqual(System.Drawing.Color.Black, padding.BackColor);
				Assert.AreEqual(5, padding.Width);
				wizard.OrientationPaddingWidth = 0;
				Assert.IsFalse(padding.Visible);
				Assert.AreEqual(0, wizard.OrientationPaddingWidth);
			});
		}
	}
}
