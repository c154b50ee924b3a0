/*
 * Shows a wizard's pages as a vertical, left-docked, scrollable list of clickable labels, one Step
 * per page, each indented by the page's level. The order of the panel's Controls collection is the
 * step order. Each add, insert or remove stacks the steps again by setting Top on the ones that
 * follow. The add and insert methods also walk each page's sub-pages and stop at the BranchPage
 * chosen by BranchPageId. The step set through ActiveStep is selected and scrolled into view, and
 * PreviousStep and NextStep are found by its neighbours in Controls. Clicking a step asks the
 * pages along the way, deactivates the current page and activates the clicked one, going back to
 * the old page if activation fails.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelriLio.Common.WizardFramework
{
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    internal class OrientationPanel : Panel
    {
        /// <summary>
        /// Step is a Label bound to one WizardPage. Its constructor stores itself in page.NavStep,
        /// and CreateNavStep reuses that label when the same page is added again.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        internal class Step : Label
        {
            private WizardPage m_Page;

            private OrientationPanel m_NavGuide;

            /// <summary>
            /// Without a style argument the step uses the Squared tab style.
            /// </summary>
            public Step(OrientationPanel navGuide, WizardPage page)
                : this(navGuide, page, OrientationPanelTabStyle.Squared) { }

            public Step(OrientationPanel navGuide, WizardPage page, OrientationPanelTabStyle style)
            {
                m_NavGuide = navGuide;
                m_Page = page;
                // This back-link is how CreateNavStep finds an existing label for the page instead
                // of building a new one.
                m_Page.NavStep = this;
                this.tabStyle = style;
                
                // The link style comes from the panel. OnMouseLeave is then called once to apply
                // the resting font for that style (regular, bold or underlined) before any mouse
                // event happens.
                this.LinkStyle = m_NavGuide.LinkStyle;
                OnMouseLeave(EventArgs.Empty);

                // A null or empty StepTitle leaves Text untouched. Otherwise the Text setter below
                // shortens the title and recomputes the height.
                if (page.StepTitle != null && page.StepTitle != String.Empty)
                {
                    this.Text = page.StepTitle;
                }

                // The Enabled assignment below runs SetFontColors, which replaces these colours
                // with the panel's unselected ForeColor and BackColor.
                this.ForeColor = m_NavGuide.ForeColor;
                this.BackColor = Color.Transparent;
                this.Left = 0;
                this.TextAlign = ContentAlignment.MiddleLeft;

                // This is Step's own Enabled, the navigation flag, not Control.Enabled. In
                // HistoryNavigationEnabled mode steps start off and are switched on by
                // EnableNextSteps and the ActiveStep setter.
                if ((navGuide.OrientationPanelStepMode == OrientationPanelStepMode.HistoryNavigationEnabled)
                    || (navGuide.OrientationPanelStepMode == OrientationPanelStepMode.AllDisabled))
                    this.Enabled = false;
                else
                    this.Enabled = true;
            }

            /// <summary>
            /// Drives the colours through SetFontColors and is checked by OnClick so that clicking
            /// the selected step does nothing.
            /// </summary>
            private bool m_bSelected = false;
            private bool navigationEnabled = true;
            private OrientationPanelTabStyle tabStyle = OrientationPanelTabStyle.Squared;
            private OrientationPanelLinkStyle linkStyle = OrientationPanelLinkStyle.None;

            protected override void OnEnabledChanged(EventArgs e)
            {
                base.OnEnabledChanged(e);
            }

            /// <summary>
            /// For the Squared style the base painting is all that happens, and OnPaint sets no
            /// Region.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (this.tabStyle == OrientationPanelTabStyle.Curved)
                {
                    using (GraphicsPath path = GetBorderPathFromBounds(this.ClientRectangle))
                    {
                        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        // For the Curved style the label is clipped to the rounded path, so the
                        // corners outside the path are not drawn and do not take clicks. A new
                        // region is set only when the step's size changed the path, and the old
                        // one is disposed.
                        if (this.Region == null || this.Region.GetBounds(e.Graphics) != path.GetBounds())
                        {
                            Region oldRegion = this.Region;
                            this.Region = new Region(path);
                            if (oldRegion != null)
                                oldRegion.Dispose();
                        }
                    }
                }
            }

            /// <summary>
            /// Builds a closed outline with square right-hand corners and rounded left-hand
            /// corners. For a ClientRectangle of 0,0,150,20 the top-left curve passes through
            /// (0,5), (1,3), (3,1) and (5,0), and the bottom-left curve through (5,20), (3,19),
            /// (1,17) and (0,15).
            /// </summary>
            private GraphicsPath GetBorderPathFromBounds(RectangleF bounds)
            {
                int cornerOffset = 6;
                int cornerRadius = 5;

                GraphicsPath borderPath = new GraphicsPath();

                // The straight runs reach past the corners by cornerOffset; the curves round the
                // left-hand corners over cornerRadius.
                borderPath.AddLine(new PointF(bounds.Left, bounds.Bottom + cornerOffset), new PointF(bounds.Left, bounds.Top - cornerOffset));

                PointF[] points = new PointF[] {
                    new PointF(bounds.Left, bounds.Top + cornerRadius),
                    new PointF(bounds.Left + 1, bounds.Top + 3),
                    new PointF(bounds.Left + 3, bounds.Top + 1),
                    new PointF(bounds.Left + cornerRadius, bounds.Top)
                    };

                // A tension of 1.0 gives a smooth cardinal spline through the four corner points.
                borderPath.AddCurve(points, 1.0f);

                borderPath.AddLine(new PointF(bounds.Left + cornerOffset, bounds.Top), new PointF(bounds.Right, bounds.Top));
                borderPath.AddLine(new PointF(bounds.Right, bounds.Top), new PointF(bounds.Right, bounds.Bottom));
                borderPath.AddLine(new PointF(bounds.Right, bounds.Bottom), new PointF(bounds.Left - cornerOffset, bounds.Bottom));

                points = new PointF[] {
                    new PointF(bounds.Left + cornerRadius, bounds.Bottom),
                    new PointF(bounds.Left + 3, bounds.Bottom - 1),
                    new PointF(bounds.Left + 1, bounds.Bottom - 3),
                    new PointF(bounds.Left, bounds.Bottom - cornerRadius)
                    };

                borderPath.AddCurve(points, 1.0f);

                return borderPath;
            }

            /// <summary>
            /// Casts the form that hosts the panel. It is null when the panel is not on a form, and
            /// the cast throws InvalidCastException when the form is not a WizardForm.
            /// </summary>
            private WizardForm Wizard
            {
                get { return (WizardForm)m_NavGuide.FindForm(); }
            }

            public WizardPage WizPage
            {
                get { return m_Page; }
            }

            /// <summary>
            /// Hides Label.Enabled without the new keyword. The control stays enabled, so it still
            /// receives clicks and hover, and OnClick and the mouse handlers check this flag
            /// instead. Setting it recolours the step, but the colour depends only on Selected.
            /// </summary>
            public bool Enabled
            {
                get { return this.navigationEnabled; }
                set
                {
                    this.navigationEnabled = value;
                    SetFontColors();
                }
            }

            /// <summary>
            /// Only stores the style. The font changes at the next OnMouseHover or OnMouseLeave, or
            /// when the constructor applies it.
            /// </summary>
            public OrientationPanelLinkStyle LinkStyle
            {
                get { return this.linkStyle; }
                set
                {
                    this.linkStyle = value;
                }
            }

            /// <summary>
            /// Invalidate makes OnPaint run again so the Curved clipping region is built for the
            /// new style.
            /// </summary>
            public OrientationPanelTabStyle TabStyle
            {
                get { return this.tabStyle; }
                set
                {
                    this.tabStyle = value;
                    Invalidate();
                }
            }

            public bool Selected
            {
                get { return m_bSelected; }
                // Setting the same value still runs SetFontColors. SetColors and
                // OnSystemColorsChanged rely on this to reapply the selected colours.
                set { m_bSelected = value; SetFontColors(); }
            }

            /// <summary>
            /// The value must not be null. A value longer than
            /// OrientationPanelStepMaximumTextLength is cut to that many characters and "..." is
            /// added, so the text shown is at most that length plus three. Every assignment then
            /// recomputes the height.
            /// </summary>
            public override string Text
            {
                get { return base.Text; }
                set
                {
                    string steptitle = value;
                    if (steptitle.Length > WizardSettings.OrientationPanelStepMaximumTextLength)
                    {
                        steptitle = steptitle.Substring(0, WizardSettings.OrientationPanelStepMaximumTextLength);
                        steptitle += "...";
                    }

                    base.Text = steptitle;

                    CalculateHeight();
                }
            }

            private void CalculateHeight()
            {
                if (this.Text != null
                    && this.Text.Length > 0)
                {
                    System.Drawing.SizeF stepSize;
                    int descriptionRealWidth, descriptionRealHeight;

                    // Reading Handle creates the label's window handle if it does not exist yet,
                    // so this runs even before the step is shown.
                    using (Graphics graphics = Graphics.FromHwnd(this.Handle))
                    {
                        stepSize = graphics.MeasureString(this.Text, this.Font);
                        descriptionRealWidth = (int)stepSize.Width;
                        descriptionRealHeight = (int)stepSize.Height;

                        if (descriptionRealWidth > this.Width)
                        {
                            int divideFactor = Math.Abs(descriptionRealWidth / this.Width);

                            int newHeight = ((descriptionRealHeight * divideFactor) < WizardSettings.OrientationPanelStepMaximumHeight) ?
                                this.Height + (descriptionRealHeight * divideFactor) :
                                WizardSettings.OrientationPanelStepMaximumHeight;
                            this.Height = newHeight;
                        }
                        else
                            this.Height = WizardSettings.OrientationPanelStepHeight;
                    }
                }
            }

            /// <summary>
            /// The selected pair comes from the panel's ForeColorSelected and BackColorSelected,
            /// the other pair from the panel's own colours. Colours changed on the panel later take
            /// effect the next time this runs.
            /// </summary>
            private void SetFontColors()
            {
                if (m_bSelected)
                {
                    this.ForeColor = m_NavGuide.ForeColorSelected;
                    this.BackColor = m_NavGuide.BackColorSelected;
                }
                else
                {
                    this.ForeColor = m_NavGuide.ForeColor;
                    this.BackColor = m_NavGuide.BackColor;
                }
            }

            /// <summary>
            /// Works on the steps' positions in the panel's Controls. When the clicked step lies
            /// above the old page's step, the move is treated as a branch or backward move and
            /// nothing is asked. Otherwise each step strictly between them whose page is not yet
            /// Visited gets OnSkip(oldPage, targetPage), and the first false stops the navigation.
            /// For example, old at 1 and clicked at 4 asks the pages at 2 and 3, while adjacent
            /// steps ask no page.
            /// </summary>
            private bool NotifySkippedPages(WizardPage oldPage)
            {
                int indexOldPage = NavGuide.Controls.IndexOf(oldPage.NavStep);
                int indexCurrentPage = NavGuide.Controls.IndexOf(this);

                // branching case
                if (indexCurrentPage < indexOldPage)
                    return true;

                for (Int32 i = indexOldPage + 1; i < indexCurrentPage; i++)
                {
                    Step skipStep = (Step)NavGuide.Controls[i];
                    if ((!skipStep.WizPage.Visited)
                        && !skipStep.WizPage.OnSkip(oldPage, m_Page))
                        return false;
                }
                return true;
            }

            /// <summary>
            /// Runs only when the step and the panel both allow navigation and the clicked page is
            /// neither active nor selected. The skipped pages are asked first, then the current
            /// page's deactivation is checked, then the pages are switched.
            /// </summary>
            protected override void OnClick(EventArgs e)
            {
                if (this.Enabled && m_NavGuide.Enabled
                    && !Wizard.ActivePage.Equals(m_Page)
                    && !Selected)
                {
                    // save old page
                    WizardPage oldPage = Wizard.ActivePage;

                    // notify
                    if (!NotifySkippedPages(oldPage))
                        return;

                    // Moving forward requires the active page's CanDeactivate. Moving back to a
                    // step above the panel's activeStep skips that check.
                    if (!NavGuide.IsPrecededStep(this))
                    {
                        if (!Wizard.ActivePage.CanDeactivate)
                            return;
                    }
                    // Each step goes ahead only if the one before succeeded. If the target page
                    // cannot be activated after the old page was deactivated, the old page is
                    // activated again so the wizard is not left without a page.
                    if (m_Page.CanActivate)
                        if (oldPage.Deactivate())
                            if (!m_Page.Activate())
                                oldPage.Activate();
                }
            }

            /// <summary>
            /// A disabled step keeps the default cursor. Only the two Hover styles change the font
            /// here, and the other styles keep the font they already have.
            /// </summary>
            protected override void OnMouseHover(EventArgs e)
            {
                if (this.Enabled)
                    this.Cursor = Cursors.Hand;

                switch (this.linkStyle)
                {
                    case OrientationPanelLinkStyle.HoverBold:
                        WizardSettings.InitFontBold(this);
                        break;

                    case OrientationPanelLinkStyle.HoverUnderline:
                        WizardSettings.InitFontUnderlined(this);
                        break;

                    default:
                        break;
                }
            }

            /// <summary>
            /// Returns to the resting font: regular for None and the two Hover styles, and the
            /// permanent bold or underline for Bold and Underline. The cursor is reset only for
            /// enabled steps, which are the only ones that got the hand cursor.
            /// </summary>
            protected override void OnMouseLeave(EventArgs e)
            {
                if (this.Enabled)
                    this.Cursor = Cursors.Default;

                switch (this.linkStyle)
                {
                    case OrientationPanelLinkStyle.HoverBold:
                    case OrientationPanelLinkStyle.HoverUnderline:
                    case OrientationPanelLinkStyle.None:
                        WizardSettings.InitFontRegular(this);
                        break;

                    case OrientationPanelLinkStyle.Bold:
                        WizardSettings.InitFontBold(this);
                        break;

                    case OrientationPanelLinkStyle.Underline:
                        WizardSettings.InitFontUnderlined(this);
                        break;
                }
            }

            /// <summary>
            /// The new height is FontHeight times 18 divided by 13 with integer division. A 13 px
            /// font gives 18, and a 16 px font gives 22. Reassigning Selected runs SetFontColors
            /// afterwards, so the final colours come from the panel's colour properties.
            /// </summary>
            protected override void OnSystemColorsChanged(EventArgs e)
            {
                WizardSettings.InitFontRegular(this);
                this.Height = (this.FontHeight * 18) / 13;
                this.ForeColor = WizardSettings.OrientationPanelForegroundColor;
                this.Selected = this.m_bSelected;
                this.Width = WizardSettings.OrientationPanelWidth;
            }

            public OrientationPanel NavGuide
            {
                get { return this.m_NavGuide; }
            }
        }

        /// <summary>
        /// Read when a Step is built, when ActiveStep is set and in EnableNextSteps. Changing it
        /// does not update the Enabled flag of existing steps.
        /// </summary>
        private OrientationPanelStepMode orientationPanelStepMode;

        #region Designer

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        /// <summary>
        /// Stays null until ActiveStep is set. While it is null, PreviousStep and NextStep return
        /// null.
        /// </summary>
        private OrientationPanel.Step activeStep = null;

        /// <summary>
        /// Read only by CreateNavStep when a step is placed. Changing it does not move steps that
        /// already exist.
        /// </summary>
        private int pixelsPerIndentation = WizardSettings.OrientationPanelPixelsPerIndentation;

        private Color foreColorSelected = WizardSettings.OrientationPanelForegroundColorSelected;

        private Color backColorSelected = WizardSettings.OrientationPanelBackgroundColorSelected;

        private Font fontSelected = new Font(SystemInformation.MenuFont, FontStyle.Underline);

        private OrientationPanelTabStyle tabStyle = OrientationPanelTabStyle.Squared;

        private OrientationPanelLinkStyle linkStyle = OrientationPanelLinkStyle.None;

        /// <summary>
        /// The navigation flag read by Step.OnClick through the panel's hiding Enabled property.
        /// </summary>
        private bool navigationEnabled = true;

        /// <summary>
        /// Constructeur
        /// </summary>
        public OrientationPanel()
        {
            this.Init();
        }

        /// <summary>
        /// Intialisation
        /// </summary>
        private void Init()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Accessor definition for the Wizard
        /// </summary>
        private WizardForm Wizard
        {
            get { return (WizardForm)FindForm(); }
        }

        /// <summary>
        /// Set the tab style of the nav steps
        /// </summary>
        public void SetTabStyle()
        {
            // Steps that are not Step controls are skipped. A step's new LinkStyle shows only at
            // its next mouse hover or leave.
            foreach (Control c in this.Controls)
            {
                if (c is OrientationPanel.Step)
                {
                    ((OrientationPanel.Step)c).TabStyle = this.TabStyle;
                    ((OrientationPanel.Step)c).LinkStyle = this.LinkStyle;
                }
            }
        }

        /// <summary>
        /// Set the nav steps colors
        /// </summary>
        public void SetColors()
        {
            // The foreach casts every child to Step, so the panel must hold only Step controls.
            // Selected steps are reset through Selected so that they get the selected colours
            // again, and the others get the panel's colours directly.
            foreach (Step step in this.Controls)
            {
                if (step.Selected)
                {
                    step.Selected = true;
                }
                else
                {
                    step.BackColor = this.BackColor;
                    step.ForeColor = this.ForeColor;
                }
            }
        }

        /// <summary>
        /// Also called by the LinkStyle and TabStyle setters to push the new style and the colours
        /// to every existing step.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();

            SetColors();
            SetTabStyle();
        }

        /// <summary>
        /// A linear search by page reference that returns null when the page has no step in this
        /// panel.
        /// </summary>
        internal Step GetStep(WizardPage page)
        {
            foreach (Step navStep in this.Controls)
            {
                if (navStep.WizPage == page)
                    return navStep;
            }
            return null;
        }

        /// <summary>
        /// Appends the page's step below the last child, or at OrientationPanelMarginTop when the
        /// panel is empty, and then appends its sub-pages depth first. It returns the page's own
        /// index, taken before the sub-pages are added.
        /// </summary>
        public int AddStep(WizardPage page)
        {
            int y = WizardSettings.OrientationPanelMarginTop;
            if (this.Controls.Count > 0)
            {
                Step lastStep = (Step)this.Controls[this.Controls.Count - 1];
                y = lastStep.Top + lastStep.Height + WizardSettings.OrientationPanelStepSeparator;
            }

            // Create the step
            Step step = CreateNavStep(page);
            step.Top = y;

            int index = -1;

            // force the new step to be the last one
            this.Controls.Add(step);
            index = this.Controls.Count - 1;

            // Steps for the page's sub pages
            WizardPage subPage = null;
            for (int i = 0; i < page.SubPageCount; i++)
            {
                subPage = page.GetSubPage(i);
                // A BranchPage whose Id differs from BranchPageId is skipped. The matching one
                // ends the walk, so the branch's own steps and the sub-pages after it are not
                // added here.
                if (subPage is BranchPage)
                {
                    if (page.BranchPageId != subPage.Id) continue;
                    // Clearing BranchPageId before OnBranchChange means later walks match no
                    // branch until it is set again.
                    page.BranchPageId = null;
                    page.OnBranchChange(subPage.Id);
                    break;
                }

                AddStep(subPage);
            }

            return index;
        }

        /// <summary>
        /// Places each step from index onward directly under the previous one. With 20 px steps, a
        /// separator of 4 and top 100, the steps land at 100, 124 and 148.
        /// </summary>
        private void MoveControls(int index, int top)
        {
            for (int i = index; i < this.Controls.Count; i++)
            {
                this.Controls[i].Top = top;
                Step step = (Step)this.Controls[i];
                top += step.Height + WizardSettings.OrientationPanelStepSeparator;
            }
        }

        /// <summary>
        /// Reuses page.NavStep when it exists, so the result is never null. Left is
        /// IndentationLevel times pixelsPerIndentation plus OrientationPanelStepMarginLeft, and the
        /// width runs to the client edge. For example, level 2 at 10 px with a margin of 5 gives
        /// Left 25, and in a 180 px client area a width of 155.
        /// </summary>
        private Step CreateNavStep(WizardPage page)
        {
            Step step = null;

            if (page.NavStep != null)
                step = page.NavStep;
            else
                step = new Step(this, page, this.TabStyle);


            int left = page.IndentationLevel * this.pixelsPerIndentation;
            step.Width = this.ClientSize.Width;
            step.Left = left + WizardSettings.OrientationPanelStepMarginLeft;
            step.Width -= step.Left;

            return step;
        }

        /// <summary>
        /// An index at or past the end appends below the last step. Otherwise the new step takes
        /// the Top of the step now at that index, and everything from index+1 is moved down after
        /// insertion. Sub-page i is inserted at index+i+1, and the method returns the index it was
        /// given.
        /// </summary>
        public int InsertStepAt(int index, WizardPage page)
        {
            bool moveFollowingSteps = false;

            int y = WizardSettings.OrientationPanelMarginTop;

            if (this.Controls.Count > 0)
            {
                if (index >= this.Controls.Count)
                {
                    Step lastStep = (Step)this.Controls[this.Controls.Count - 1];
                    y = lastStep.Top + lastStep.Height + WizardSettings.OrientationPanelStepSeparator;
                }
                else
                {
                    moveFollowingSteps = true;
                    Step currentStep = (Step)this.Controls[index];
                    y = currentStep.Top;
                }
            }


            // Create the step
            Step step = CreateNavStep(page);

            if (step != null)
            {
                step.Top = y;
                this.Controls.Add(step);
                // Controls.Add appends, so SetChildIndex is needed to put the step at the
                // requested position in step order.
                this.Controls.SetChildIndex(step, index);
            }

            if (moveFollowingSteps)
            {
                MoveControls(index + 1, step.Top + step.Height + WizardSettings.OrientationPanelStepSeparator);
            }

            // Steps for the page's sub pages
            WizardPage subPage = null;
            for (int i = 0; i < page.SubPageCount; i++)
            {
                subPage = page.GetSubPage(i);
                if (subPage is BranchPage)
                {
                    if (page.BranchPageId != subPage.Id) continue;
                    page.BranchPageId = null;
                    page.OnBranchChange(subPage.Id);
                    break;
                }
                InsertStepAt(index + i + 1, subPage);
            }

            return index;
        }

        /// <summary>
        /// Finds the reference page's step, places the new step directly below it at position i+1,
        /// moves the later steps down from i+2 and inserts sub-page j at i+j+2. It returns false
        /// when the reference page has no step here.
        /// </summary>
        public bool InsertStepAfterPage(WizardPage referencePage, WizardPage newPage)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Step step = (Step)this.Controls[i];
                if (step.WizPage == referencePage)
                {
                    Step newNavStep = CreateNavStep(newPage);

                    if (newNavStep != null)
                    {
                        newNavStep.Top = step.Top + step.Height + WizardSettings.OrientationPanelStepSeparator;
                        this.Controls.Add(newNavStep);
                        this.Controls.SetChildIndex(newNavStep, i + 1);
                        MoveControls(i + 2, newNavStep.Top + newNavStep.Height + WizardSettings.OrientationPanelStepSeparator);

                        WizardPage subPage = null;
                        for (int j = 0; j < newPage.SubPageCount; j++)
                        {
                            subPage = newPage.GetSubPage(j);
                            if (subPage is BranchPage)
                            {
                                if (newPage.BranchPageId != subPage.Id) continue;
                                newPage.BranchPageId = null;
                                newPage.OnBranchChange(subPage.Id);
                                break;
                            }
                            InsertStepAt(i + j + 2, subPage);
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same as InsertStepAfterPage, but the new step takes the reference step's Top and
        /// position i. The branch test here needs the exact BranchPage type, so a subclass of
        /// BranchPage is inserted as an ordinary page, unlike with the is tests elsewhere.
        /// </summary>
        public bool InsertStepBeforePage(WizardPage referencePage, WizardPage newPage)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Step step = (Step)this.Controls[i];
                if (step.WizPage == referencePage)
                {
                    Step newNavStep = CreateNavStep(newPage);
                    if (newNavStep != null)
                    {
                        newNavStep.Top = step.Top;
                        this.Controls.Add(newNavStep);
                        this.Controls.SetChildIndex(newNavStep, i);
                        MoveControls(i + 1, newNavStep.Top + newNavStep.Height + WizardSettings.OrientationPanelStepSeparator);

                        WizardPage subPage = null;
                        for (int j = 0; j < newPage.SubPageCount; j++)
                        {
                            subPage = newPage.GetSubPage(j);
                            if (subPage.GetType() == typeof(BranchPage))
                            {
                                if (newPage.BranchPageId != subPage.Id) continue;
                                newPage.BranchPageId = null;
                                newPage.OnBranchChange(subPage.Id);
                                break;
                            }
                            InsertStepAt(i + j + 1, subPage);
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes only the first step bound to the page. Steps for its sub-pages stay in the
        /// panel. The label is not disposed and page.NavStep still points to it, so adding the page
        /// again reuses it.
        /// </summary>
        public bool RemoveStep(WizardPage page)
        {
            int count = this.Controls.Count;

            for (int i = 0; i < count; i++)
            {
                Step step = (Step)this.Controls[i];
                if (step.WizPage == page)
                {
                    // Run before Remove while index i+1 still names the following step, so that
                    // step moves up into the removed step's place.
                    MoveControls(i + 1, step.Top);
                    this.Controls.Remove(step);
                    return true;
                }
            }
            return false;
        }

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

        /// <summary> 
        /// Méthode générée par l'Assistant de création du formulaire. 
        /// Cette méthode remplit les attributs Dock et AutoScroll 
        /// avec les valeurs de base
        /// </summary>
        private void InitializeComponent()
        {
            this.Anchor = AnchorStyles.Left;
            this.Dock = DockStyle.Left;
            AutoScroll = true;
        }
        #region Accessors
        /// <summary>
        /// Affects only steps created after the change.
        /// </summary>
        public int PixelsPerIndentation
        {
            get { return this.pixelsPerIndentation; }
            set { this.pixelsPerIndentation = value; }
        }

        /// <summary>
        /// The previously active step is not deselected here. A non-null value is enabled in every
        /// mode except AllDisabled, so in HistoryNavigationEnabled mode the current step stays
        /// clickable. The value is then selected and scrolled into view.
        /// </summary>
        public Step ActiveStep
        {
            get { return this.activeStep; }
            set
            {
                this.activeStep = value;

                if (this.activeStep != null)
                {
                    switch (this.OrientationPanelStepMode)
                    {
                        case PelriLio.Common.WizardFramework.OrientationPanelStepMode.AllDisabled:
                            this.activeStep.Enabled = false;
                            break;

                        default:
                            this.activeStep.Enabled = true;
                            break;
                    }

                    this.activeStep.Selected = true;
                    this.ScrollControlIntoView(this.activeStep);
                }
            }
        }

        /// <summary>
        /// Walks Controls in order and returns the child just before activeStep. It is null when
        /// activeStep is first or not among the children.
        /// </summary>
        public Step PreviousStep
        {
            get
            {
                if (this.activeStep != null)
                {
                    Step previousStep = null;
                    foreach (Step step in this.Controls)
                    {
                        if (this.activeStep.Equals(step))
                            return previousStep;
                        else
                            previousStep = step;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the child just after activeStep. It is null when activeStep is last or not
        /// found. On the first pass previousStep is null, so Equals is false.
        /// </summary>
        public Step NextStep
        {
            get
            {
                if (this.activeStep != null)
                {
                    Step previousStep = null;
                    foreach (Step step in this.Controls)
                    {
                        if (this.activeStep.Equals(previousStep))
                            return step;
                        else
                            previousStep = step;
                    }
                }
                return null;
            }
        }

        #endregion


        /// <summary>
        /// Restacks every step from the top margin and sets its width so that it ends at the
        /// panel's right edge, as CreateNavStep does.
        /// </summary>
        private void ResizeControls()
        {
            int y = WizardSettings.OrientationPanelMarginTop;
            foreach (Step step in this.Controls)
            {
                step.Top = y;
                step.Width = this.ClientSize.Width - step.Left;
                y += step.Height + WizardSettings.OrientationPanelStepSeparator;
            }
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Restacks with the current heights, and step heights are not measured again here.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            ResizeControls();
        }

        /// <summary>
        /// Keeps each step's Left, so indentation is preserved, while widths follow the new client
        /// width.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            ResizeControls();
        }

        /// <summary>
        /// Mono scales the form's controls (AutoScaleBaseSize) after the panel has taken its new
        /// size, so the steps are laid out again once they are scaled too.
        /// </summary>
        protected override void ScaleCore(float dx, float dy)
        {
            base.ScaleCore(dx, dy);
            ResizeControls();
        }

        /// <summary>
        /// Does something only in HistoryNavigationEnabled mode and never disables a step. The step
        /// after the active one is enabled. If its page was visited or can be skipped, the
        /// following steps are enabled as well, up to and including the first page with CanSkip
        /// false. For example, with the active step at 2, step 3 visited, 4 skippable and 5 not,
        /// steps 3, 4 and 5 are enabled and 6 is not.
        /// </summary>
        internal void EnableNextSteps()
        {
            if (this.orientationPanelStepMode == OrientationPanelStepMode.HistoryNavigationEnabled)
            {
                Step step = this.NextStep;
                if (step != null)
                {
                    step.Enabled = true;
                    if ((step.WizPage.Visited) || (step.WizPage.CanSkip))
                    {
                        int index = this.Controls.IndexOf(step);
                        index++;
                        for (int i = index; i < this.Controls.Count; i++)
                        {
                            step = (OrientationPanel.Step)this.Controls[i];
                            if (step.WizPage.CanSkip)
                                step.Enabled = true;
                            else
                            {
                                step.Enabled = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both step and activeStep must be children of this panel, because GetChildIndex throws
        /// ArgumentException for a control that is not in the collection.
        /// </summary>
        public bool IsPrecededStep(Step step)
        {
            int indexStep = this.Controls.GetChildIndex(step);
            int indexActiveStep = this.Controls.GetChildIndex(this.activeStep);

            // le step est il avant l'étape active
            return indexStep < indexActiveStep;
        }

        /// <summary>
        /// Calling InitLayout passes the new style to every existing step and reapplies the
        /// colours.
        /// </summary>
        public OrientationPanelLinkStyle LinkStyle
        {
            get { return this.linkStyle; }
            set
            {
                this.linkStyle = value;

                this.InitLayout();
            }
        }

        public OrientationPanelTabStyle TabStyle
        {
            get { return this.tabStyle; }
            set
            {
                this.tabStyle = value;

                this.InitLayout();
            }
        }

        /// <summary>
        /// The new mode is not applied to existing steps. It takes effect for steps built later and
        /// at the next ActiveStep assignment or EnableNextSteps call.
        /// </summary>
        public OrientationPanelStepMode OrientationPanelStepMode
        {
            get { return orientationPanelStepMode; }
            set
            {
                orientationPanelStepMode = value;
            }
        }

        /// <summary>
        /// Nothing is repainted here. Steps read this colour the next time SetFontColors runs.
        /// </summary>
        public Color ForeColorSelected
        {
            get { return this.foreColorSelected; }
            set
            {
                this.foreColorSelected = value;
            }
        }

        public Color BackColorSelected
        {
            get { return this.backColorSelected; }
            set
            {
                this.backColorSelected = value;
            }
        }

        /// <summary>
        /// Hides Control.Enabled: while this flag is false a click on a step changes no page; the
        /// panel and its steps stay enabled controls.
        /// </summary>
        public new bool Enabled
        {
            get { return this.navigationEnabled; }
            set { this.navigationEnabled = value; }
        }

        public Font FontSelected
        {
            get { return this.fontSelected; }
            set
            {
                this.fontSelected = value;
            }
        }
    }
}
