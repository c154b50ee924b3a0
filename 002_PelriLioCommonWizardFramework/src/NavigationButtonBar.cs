using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelriLio.Common.WizardFramework
{
	internal class NavigationButtonBar : System.Windows.Forms.Panel
	{
		private System.Windows.Forms.Button BtnFinish;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnPrevious;
		private System.Windows.Forms.Button BtnNext;
		private System.Windows.Forms.Label BtnNextSpacer;
		private System.Windows.Forms.Label BtnFinishSpacer;
		private System.Windows.Forms.Label BtnCancelSpacer;
		private System.Windows.Forms.Panel panel1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NavigationButtonBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.BtnPrevious.BackColor = BtnPrevious.BackColor;
			this.BtnNext.BackColor = BtnNext.BackColor;
			this.BtnFinish.BackColor = BtnFinish.BackColor;
			this.BtnCancel.BackColor = BtnCancel.BackColor;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BtnPrevious = new System.Windows.Forms.Button();
			this.BtnNext = new System.Windows.Forms.Button();
			this.BtnFinish = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnNextSpacer = new System.Windows.Forms.Label();
			this.BtnFinishSpacer = new System.Windows.Forms.Label();
			this.BtnCancelSpacer = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// BtnPrevious
			// 
			this.BtnPrevious.Dock = System.Windows.Forms.DockStyle.Right;
			this.BtnPrevious.FlatStyle = FlatStyle.System;
			this.BtnPrevious.Location = new System.Drawing.Point(-129, 15);
			this.BtnPrevious.Name = "BtnPrevious";
			this.BtnPrevious.TabIndex = 0;
			this.BtnPrevious.Text = "< &Previous";
			this.BtnPrevious.Click += new System.EventHandler(this.OnPrevious);
			// 
			// BtnNext
			// 
			this.BtnNext.Dock = System.Windows.Forms.DockStyle.Right;
			this.BtnNext.FlatStyle = FlatStyle.System;
			this.BtnNext.Location = new System.Drawing.Point(-51, 15);
			this.BtnNext.Name = "BtnNext";
			this.BtnNext.TabIndex = 1;
			this.BtnNext.Text = "&Next >";
			this.BtnNext.Click += new System.EventHandler(this.OnNext);
			// 
			// BtnFinish
			// 
			this.BtnFinish.Dock = System.Windows.Forms.DockStyle.Right;
			this.BtnFinish.FlatStyle = FlatStyle.System;
			this.BtnFinish.Location = new System.Drawing.Point(27, 15);
			this.BtnFinish.Name = "BtnFinish";
			this.BtnFinish.TabIndex = 2;
			this.BtnFinish.Text = "&Finish";
			this.BtnFinish.Visible = false;
			this.BtnFinish.Click += new System.EventHandler(this.OnFinish);
			// 
			// BtnCancel
			// 
			this.BtnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.BtnCancel.FlatStyle = FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(109, 15);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.TabIndex = 3;
			this.BtnCancel.Text = "Cancel";
			this.BtnCancel.Click += new System.EventHandler(this.OnCancel);
			// 
			// BtnNextSpacer
			// 
			this.BtnNextSpacer.Dock = System.Windows.Forms.DockStyle.Right;
			this.BtnNextSpacer.Location = new System.Drawing.Point(-54, 15);
			this.BtnNextSpacer.Name = "BtnNextSpacer";
			this.BtnNextSpacer.Size = new System.Drawing.Size(3, 23);
			this.BtnNextSpacer.TabIndex = 0;
			// 
			// BtnFinishSpacer
			// 
			this.BtnFinishSpacer.Dock = System.Windows.Forms.DockStyle.Right;
			this.BtnFinishSpacer.Location = new System.Drawing.Point(24, 15);
			this.BtnFinishSpacer.Name = "BtnFinishSpacer";
			this.BtnFinishSpacer.Size = new System.Drawing.Size(3, 23);
			this.BtnFinishSpacer.TabIndex = 2;
			this.BtnFinishSpacer.Visible = false;
			// 
			// BtnCancelSpacer
			// 
			this.BtnCancelSpacer.Dock = System.Windows.Forms.DockStyle.Right;
			this.BtnCancelSpacer.Location = new System.Drawing.Point(102, 15);
			this.BtnCancelSpacer.Name = "BtnCancelSpacer";
			this.BtnCancelSpacer.Size = new System.Drawing.Size(7, 23);
			this.BtnCancelSpacer.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(210, 15);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(7, 21);
			this.panel1.TabIndex = 0;
			// 
			// NavigationButtonBar
			// 
			this.Controls.Add(this.BtnPrevious);
			this.Controls.Add(this.BtnNextSpacer);
			this.Controls.Add(this.BtnNext);
			this.Controls.Add(this.BtnFinishSpacer);
			this.Controls.Add(this.BtnFinish);
			this.Controls.Add(this.BtnCancelSpacer);
			this.Controls.Add(this.BtnCancel);
			this.DockPadding.Bottom = 9;
			this.DockPadding.Right = 16;
			this.DockPadding.Top = 15;
			this.Size = new System.Drawing.Size(200, 47);
			this.ResumeLayout(false);
		}
		#endregion

		private WizardForm Wizard
		{
			get { return (WizardForm)this.FindForm(); }
		}

		private void OnPrevious(object sender, System.EventArgs e)
		{
			Wizard.OnPreviousClicked(sender, e);
		}

		private void OnNext(object sender, System.EventArgs e)
		{
			Wizard.OnNextClicked(sender, e);
		}

		private void OnFinish(object sender, System.EventArgs e)
		{
			Wizard.OnFinishClicked(sender, e);
		}

		private void OnCancel(object sender, System.EventArgs e)
		{
			Wizard.OnCancelClicked(sender, e);
		}

		public void EnableButton(ButtonType buttonType, bool enable)
		{
			switch (buttonType)
			{
				case ButtonType.Previous:
					this.BtnPrevious.Enabled = enable;
					break;
				case ButtonType.Next:
					this.BtnNext.Enabled = enable;
					break;
				case ButtonType.Finish:
					this.BtnFinish.Enabled = enable;
					break;
				case ButtonType.Cancel:
					this.BtnCancel.Enabled = enable;
					break;
			}
		}

		public void ShowButton(ButtonType buttonType, bool show)
		{
			switch (buttonType)
			{
				case ButtonType.Next:
					this.BtnNextSpacer.Visible = show;
					this.BtnNext.Visible = show;
					break;
				case ButtonType.Finish:
					this.BtnFinishSpacer.Visible = show;
					this.BtnFinish.Visible = show;
					break;
			}
		}

		/// <summary>
		/// Set the default button.
		/// </summary>
		/// <param name="type">ButtonType</param>
		public void SetDefaultButton(ButtonType type)
		{
			switch (type)
			{
				case ButtonType.Previous:
					Wizard.AcceptButton = this.BtnPrevious;
					break;
				case ButtonType.Next:
					Wizard.AcceptButton = this.BtnNext;
					break;
				case ButtonType.Finish:
					Wizard.AcceptButton = this.BtnFinish;
					break;
				case ButtonType.Cancel:
					Wizard.AcceptButton = this.BtnCancel;
					break;
			}
		}

		/// <summary>
		/// Set the cancel button.  This allows the user to cancel the wizard by
		/// using the escape key.
		/// </summary>
		/// <param name="type">ButtonType</param>
		public void SetCancelButton(ButtonType type)
		{
			switch (type)
			{
				case ButtonType.Previous:
					Wizard.CancelButton = this.BtnPrevious;
					break;
				case ButtonType.Next:
					Wizard.CancelButton = this.BtnNext;
					break;
				case ButtonType.Finish:
					Wizard.CancelButton = this.BtnFinish;
					break;
				case ButtonType.Cancel:
					Wizard.CancelButton = this.BtnCancel;
					break;
			}
		}

		/// <summary>
		/// Sets the button text.
		/// </summary>
		/// <param name="buttonType">Type of the button.</param>
		/// <param name="buttonText">The button text.</param>
		public void SetButtonText(ButtonType buttonType, string buttonText)
		{
			switch (buttonType)
			{
				case ButtonType.Previous:
					this.BtnPrevious.Text = buttonText;
					break;
				case ButtonType.Next:
					this.BtnNext.Text = buttonText;
					break;
				case ButtonType.Finish:
					this.BtnFinish.Text = buttonText;
					break;
				case ButtonType.Cancel:
					this.BtnCancel.Text = buttonText;
					break;
			}
		}

		protected override void OnSystemColorsChanged(EventArgs e)
		{
			WizardSettings.InitFontRegular(this.BtnPrevious);
			WizardSettings.InitFontRegular(this.BtnNext);
			WizardSettings.InitFontRegular(this.BtnFinish);
			WizardSettings.InitFontRegular(this.BtnCancel);

			base.OnSystemColorsChanged(e);
		}

		internal System.Windows.Forms.Button CancelButton
		{
			get { return this.BtnCancel; }
		}

		[Obsolete("Use the SetDefaultButton method instead.")]
		public ButtonType DefaultButton
		{
			set
			{
				switch (value)
				{
					case ButtonType.Previous:
						Wizard.AcceptButton = this.BtnPrevious;
						break;
					case ButtonType.Next:
						Wizard.AcceptButton = this.BtnNext;
						break;
					case ButtonType.Finish:
						Wizard.AcceptButton = this.BtnFinish;
						break;
					case ButtonType.Cancel:
						Wizard.AcceptButton = this.BtnCancel;
						break;
				}
			}
		}
	}
}
