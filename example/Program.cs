using System;
using System.IO;
using System.Windows.Forms;
using PelriLio.Common.Utilities.LegacyWindows;
using PelriLio.Common.Utilities.Win32;
using PelriLio.Common.WizardFramework;

namespace PelriLio.Common.Example
{
    /// <summary>
    /// The example: a wizard whose title and step titles come from example.ini, with a welcome
    /// page, a choice between two branches, a progress page and a confirmation page.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            IniReader settings = new IniReader(Path.Combine(folder, "example.ini"));

            ExampleWizard wizard = new ExampleWizard(settings, Path.Combine(folder, "example.ico"));
            wizard.Start();
        }

        internal static WizardPage Describe(WizardPage page, string id, string title, string text)
        {
            page.Id = id;
            page.StepTitle = title;
            page.Headline = title;
            Label label = new Label();
            label.Text = text;
            label.Dock = DockStyle.Fill;
            page.Controls.Add(label);
            return page;
        }
    }

    public class ExampleWizard : WizardForm
    {
        public ExampleWizard(IniReader settings, string iconFile)
        {
            Title = settings.GetPrivateProfileString("Wizard", "Title");
            WizardTitleType = TitleType.NumberOfN;
            DisplayConfirmation = true;

            WizardPage welcome = Program.Describe(new WizardPage(this), "welcome",
                settings.GetPrivateProfileString("Steps", "Welcome"),
                "This wizard shows the steps of a setup. Click Next to go on.");
            welcome.Logo = Shell32.ExtractIconFromFile(iconFile, 0, Shell32.IconSize.Large).ToBitmap();
            AddPage(welcome);

            AddPage(new ChoicePage(this, settings));

            InstallPage install = new InstallPage(this);
            Program.Describe(install, "install", settings.GetPrivateProfileString("Steps", "Progress"), "");
            AddPage(install);

            ConfirmationPage done = new ConfirmationPage(this);
            done.StepTitle = done.Headline = settings.GetPrivateProfileString("Steps", "Done");
            done.ActionTitle = "The setup has finished.";
            done.InstructionText = "To close the wizard, click Close.";
            AddPage(done);
        }
    }

    /// <summary>
    /// Two radio buttons choose one of the page's two branches.
    /// </summary>
    public class ChoicePage : WizardPage
    {
        public ChoicePage(WizardForm wizard, IniReader settings) : base(wizard)
        {
            Program.Describe(this, "choice", settings.GetPrivateProfileString("Steps", "Choice"), "");
            AddBranch(wizard, "express", settings.GetPrivateProfileString("Steps", "Express"),
                "The usual parts are installed in the usual places.", 20, true);
            AddBranch(wizard, "custom", settings.GetPrivateProfileString("Steps", "Custom"),
                "You would choose the parts and places here.", 50, false);
        }

        private void AddBranch(WizardForm wizard, string id, string title, string text, int top, bool chosen)
        {
            BranchPage branch = new BranchPage(wizard, this);
            branch.Id = id;
            AddSubPage(branch);
            branch.AddSubPage(Program.Describe(new WizardPage(wizard), id + "-options", title, text));

            RadioButton radio = new RadioButton();
            radio.Text = title;
            radio.Checked = chosen;
            radio.SetBounds(20, top, 300, 24);
            radio.CheckedChanged += delegate
            {
                if (radio.Checked) OnBranchChange(id);
            };
            Controls.Add(radio);
            radio.BringToFront();
        }
    }

    /// <summary>
    /// Does a short piece of work on a timer, then moves on by itself.
    /// </summary>
    public class InstallPage : ProgressPage
    {
        private readonly Timer work = new Timer();

        public InstallPage(WizardForm wizard) : base(wizard)
        {
            work.Interval = 1500;
            work.Tick += delegate
            {
                work.Stop();
                Stop();
                StatusText = "Done";
                Wizard.OnNext();
            };
        }

        public override void OnActivated()
        {
            base.OnActivated();
            StatusText = "Copying files...";
            Start();
            work.Start();
        }
    }
}
