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

		public void PressF1()
		{
			OnHelpRequested(new HelpEventArgs(System.Drawing.Point.Empty));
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
		/// Answers the next message box with the button that gives result, from a timer, since
		/// the box is modal; returns a function that gives the box's text once it was answered.
		/// </summary>
		public static Func<string> Answer(DialogResult result)
		{
			string text = null;
			Timer timer = new Timer();
			timer.Interval = 20;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is WizardForm) continue;
					foreach (Control c in form.Controls)
					{
						Button button = c as Button;
						if (button != null && button.DialogResult == result)
						{
							timer.Stop();
							timer.Dispose();
							text = form.Text + "|" + GetMessage(form);
							button.PerformClick();
							return;
						}
					}
				}
			};
			timer.Start();
			return delegate { return text; };
		}

		static string GetMessage(Form box)
		{
			FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return field == null ? null : (string)field.GetValue(box);
		}
	}
}
