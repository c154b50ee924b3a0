using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using PelriLio.Common.WizardFramework;

namespace PelriLio.Common.Tests
{
	/// <summary>
	/// A page whose vetoes, validity and skip answer a test sets, and that counts its calls.
	/// </summary>
	public class TestPage : WizardPage
	{
		public bool AllowActivate = true, AllowDeactivate = true, AllowSkip = true, Valid = true;
		public int Skipped;

		public TestPage(WizardForm wizard, string id) : base(wizard)
		{
			Id = id;
			Headline = id + " headline";
			StepTitle = id;
		}

		public override bool CanActivate { get { return AllowActivate; } }
		public override bool CanDeactivate { get { return AllowDeactivate; } }
		public override bool IsDataValid { get { return Valid && base.IsDataValid; } }

		public override bool OnSkip(WizardPage fromPage, WizardPage toPage)
		{
			Skipped++;
			return AllowSkip;
		}

		public void ReportValidity()
		{
			Wizard.OnValidationStateChanged(this);
		}
	}

	/// <summary>
	/// A wizard as a caller writes one, with a way to run its dialog from a test.
	/// </summary>
	public class TestWizard : WizardForm
	{
		public TestPage Add(string id)
		{
			TestPage page = new TestPage(this, id);
			AddPage(page);
			return page;
		}

		public TestPage AddSub(WizardPage parent, string id)
		{
			TestPage page = new TestPage(this, id);
			parent.AddSubPage(page);
			return page;
		}

		/// <summary>What F1 raises on the form (WM_HELP).</summary>
		public void PressF1()
		{
			OnHelpRequested(new HelpEventArgs(System.Drawing.Point.Empty));
		}

		public void PressKey(Keys key)
		{
			ProcessDialogKey(key);
		}

		/// <summary>
		/// Starts the wizard and runs steps inside its modal loop; the dialog is then finished
		/// if it is still open. An exception or failed assertion in steps is thrown again here.
		/// </summary>
		public void Run(Action steps)
		{
			Exception failure = null;
			Timer timer = new Timer();
			timer.Interval = 20;
			timer.Tick += delegate
			{
				timer.Stop();
				try { steps(); }
				catch (Exception e) { failure = e; }
				if (Visible) OnFinish();
			};
			timer.Start();
			try { Start(); }
			finally { timer.Dispose(); }
			if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
		}

		public Control Find(string name)
		{
			return Controls.Find(name, true)[0];
		}

		/// <summary>The steps of the orientation panel, top to bottom.</summary>
		public List<Label> Steps
		{
			get
			{
				List<Label> steps = new List<Label>();
				foreach (Control c in Find("navPanel").Controls) steps.Add((Label)c);
				return steps;
			}
		}

		public List<string> StepTitles
		{
			get { return Steps.ConvertAll(delegate(Label l) { return l.Text; }); }
		}

		public Label Step(string title)
		{
			return Steps.Find(delegate(Label l) { return l.Text == title; });
		}

		public static void RaiseClick(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(control, new object[] { EventArgs.Empty });
		}

		public Button Button(string name)
		{
			return (Button)Find(name);
		}

		/// <summary>
		/// Answers every message box, while it lives, with the button named like result (Mono's
		/// buttons do not all carry their DialogResult), from a timer since the box is modal;
		/// Text is the last box's title and message, Count the number of boxes answered.
		/// </summary>
		public sealed class MessageBoxAnswer : IDisposable
		{
			readonly Timer timer = new Timer();
			public string Text;
			public int Count;

			public MessageBoxAnswer(DialogResult result)
			{
				timer.Interval = 20;
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms)
						foreach (Control c in form.Controls)
						{
							Button button = c as Button;
							if (!(form is WizardForm) && button != null && button.Text.Replace("&", "") == result.ToString())
							{
								Count++;
								Text = form.Text + "|" + GetMessage(form);
								button.PerformClick();
								return;
							}
						}
				};
				timer.Start();
			}

			public void Dispose()
			{
				timer.Dispose();
			}
		}

		// Mono's message box keeps its text in this field.
		static string GetMessage(Form box)
		{
			FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return field == null ? null : (string)field.GetValue(box);
		}
	}
}
