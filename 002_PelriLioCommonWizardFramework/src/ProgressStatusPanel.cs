/*
 * Draws a strip docked to the top that holds a fixed caption from the resources at the left and,
 * beside it, a bold auto-sizing label whose text is read and written through StatusText.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace PelriLio.Common.WizardFramework
{
    internal class ProgressStatusPanel : Panel
    {
        private Label statusText;
        private Label statusLabel;

        #region Designer

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        public ProgressStatusPanel()
        {
            InitializeComponent();
        }

        #region Accessors

        /// <summary>
        /// Passes straight through to the bold label. Its AutoSize lets the label grow to the right
        /// with longer text, starting at x = 45 next to the caption.
        /// </summary>
        public string StatusText
        {
            get { return this.statusText.Text; }
            set { this.statusText.Text = value; }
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
            this.statusText = new Label();
            this.statusLabel = new Label();
            // 
            // statusText
            // 
            this.statusText.AutoSize = true;
            this.statusText.Location = new System.Drawing.Point(45, 4);
            this.statusText.Name = "statusText";
            this.statusText.Size = new System.Drawing.Size(164, 14);
            this.statusText.TabIndex = 2;
            this.statusText.Text = String.Empty;
            WizardSettings.InitFontBold(this.statusText);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(4, 4);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(39, 14);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Text = Properties.Resources.ProgressStatusLabel;
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.statusText);
            this.Dock = DockStyle.Top;
        }
        #endregion
    }
}
