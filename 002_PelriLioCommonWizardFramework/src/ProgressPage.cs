namespace PelriLio.Common.WizardFramework
{
    /// <summary>
    /// Page for long-running work. While it is active, navigation is locked; Start shows a wait
    /// cursor until Stop.
    /// </summary>
    public class ProgressPage : WizardPage
    {
        private ProgressStatusPanel progressStatusPanel;

        #region Designer

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        private System.Windows.Forms.Cursor previousCursor = System.Windows.Forms.Cursors.Default;

        public ProgressPage()
        {
            InitializeComponent();
        }

        public ProgressPage(WizardForm wizard)
            : base(wizard)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public ProgressPage(WizardForm wizard, WizardPage parentPage)
            : base(wizard, parentPage)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region Accessors

        public string StatusText
        {
            get { return this.progressStatusPanel.StatusText; }
            set
            {
                this.progressStatusPanel.StatusText = value;
            }
        }

        #endregion

        protected int StatusBottom
        {
            get { return this.progressStatusPanel.Bottom; }
        }

        #region Virtual members

        public virtual void Start()
        {
            // Remembers the cursor so Stop can put it back. Calling Start twice without Stop would
            // save the wait cursor itself.
            previousCursor = this.Cursor;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }

        public virtual void Stop()
        {
            this.Cursor = previousCursor;
        }

        public virtual void NextStep()
        {
        }
        #endregion

        #region Wizard methods
        public override void OnActivated()
        {
            // Turns off every navigation button and the side panel so the user cannot leave while
            // work runs; only OnDeactivate turns the panel back on.
            Wizard.EnableButton(ButtonType.Previous, false);
            Wizard.EnableButton(ButtonType.Next, false);
            Wizard.EnableButton(ButtonType.Finish, false);
            Wizard.EnableOrientationPanel = false;
        }

        public override bool OnDeactivate()
        {
            // Turns the side panel back on. The buttons are left for the next page to set.
            Wizard.EnableOrientationPanel = true;
            return true;
        }
        #endregion



        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressStatusPanel = new PelriLio.Common.WizardFramework.ProgressStatusPanel();
            this.SuspendLayout();
            // 
            // progressStatusPanel
            // 
            this.progressStatusPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressStatusPanel.Location = new System.Drawing.Point(0, 0);
            this.progressStatusPanel.Name = "progressStatusPanel";
            this.progressStatusPanel.Size = new System.Drawing.Size(500, 28);
            this.progressStatusPanel.StatusText = "";
            this.progressStatusPanel.TabIndex = 1;
            this.Controls.Add(this.progressStatusPanel);
            // 
            // ProgressPage
            // 
            this.Name = "ProgressPage";
            this.Controls.SetChildIndex(this.progressStatusPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
