#region usings

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using PelriLio.Common.ExceptionManagement;

#endregion

#region WizardFramework namespace

namespace PelriLio.Common.WizardFramework
{
    /// <summary>
    /// A wizard form used to support step-by-step tasks.
    /// </summary>
    /// <remarks>
    /// <para>
    /// To create a wizard using this class, inherit from it and then create
    /// your wizard pages. The wizard will run using the inheritted form you
    /// create for it..</para>
    /// </remarks>
    public class WizardForm : System.Windows.Forms.Form
    {
        #region form controls

        private System.Windows.Forms.Panel orientationPanelBorderLine;
        private OrientationPanel navPanel;
        private System.Windows.Forms.Label headlineLabel;
        private System.Windows.Forms.PictureBox pageLogo;
        private System.Windows.Forms.Panel headerBannerPanel;
        private System.Windows.Forms.Panel interiorPagePanel;
        private NavigationButtonBar buttonBar;
        private System.Windows.Forms.Panel navButtonBarBorderLine;
        private System.Windows.Forms.Panel lowerLeftPanel;
        private System.Windows.Forms.Panel leftPanel;

        #endregion

        private System.ComponentModel.IContainer components = null;

        private Hashtable pages = null;          // page title -> page mapping
        private ArrayList pageList = null;       // keeps list of pages in order
        private Hashtable userData = null;       // stores user-defined data

        private WizardPage activePage = null;

        private bool showOrientationPanel = true;
        private bool showHeader           = true;
        private bool showLowerLeftPanel   = false;
        private bool showNextAndFinishTogether = false;

        private String title = String.Empty;
        private bool displayConfirmation = false;
        private String confirmationMessage = Properties.Resources.CancelConfirmationMessage;
        private bool forceClose = false;
        private TitleType wizardTitleType = TitleType.None;

        private HelpProvider helpProvider = null;
        private String helpFile = String.Empty;
        private String helpKeyword = String.Empty;

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardForm"/> class
        /// </summary>
		public WizardForm()
        {
            // Required for Windows Form Designer support.
            InitializeComponent();

            WizardSettings.CreateFonts(this);
            this.leftPanel.Width = WizardSettings.OrientationPanelWidth;
            // The padding line starts in the form's own colour, so it blends in until
            // OrientationPaddingColor is set.
            this.orientationPanelBorderLine.BackColor = this.BackColor;
        }

        #endregion

        #region font and error methods

        /// <summary>
        /// Returns the environment font, if any. Provided for backward 
        /// compatibility. The most repeatable way to have the control pickup 
        /// the environment font is to override the <see cref="EnvironmentFont"/> 
        /// property to return the environment font userControl it to get the 
        /// environment font changes. This virtual method was provided as an 
        /// improvement over trying to send user messages to inheritters of
        /// this class.
        /// </summary>
        /// <param name="font">A <see cref="Font"/> to copy the font to the user uses.</param>
        /// <returns><b>false</b> if no environment font is returned; otherwise, <b>true</b>.</returns>
        [ObsoleteAttribute("Use the EnvironmentFontProperty instead.")]
        public virtual bool GetEnvironmentFont(ref Font font)
        {
            return false;
        }

        /// <summary>
        /// Throws a Wizard Exception
        /// </summary>
        /// <param name="msg">The exception message.</param>
        /// <param name="args">The arguments to make the exception message formated.</param>
        public static void ThrowException(String msg, params object[] args)
        {
            // The message is formatted with the current culture; args must match the placeholders
            // in msg or String.Format throws instead.
            throw new PelriLioException(
                String.Format(
                    System.Globalization.CultureInfo.CurrentCulture, msg, args));
        }

        #endregion

        /// <summary>
        /// Branch pages may exist only as sub pages. Allowing one at the top would leave NextPage
        /// with no way to reach it.
        /// </summary>
        private void CheckBranchPage(WizardPage page)
        {
            if (page is BranchPage)
            {
                ThrowException(
                    Properties.Resources.BranchPageCannotBeTopPage);
            }
        }

        /// <summary>
        /// Gets the environment font, if any. This virtual method is provided
        /// as an improvement over trying to send user messages to inheritters 
        /// of this class. The most repeatable way to pickup the environment
        /// font userControl override this method to call the environment font you want used.
        /// In Microsoft's guidlines are to use the <see cref="SystemInformation.MenuFont"/>.
        /// </summary>
        /// <value>The environment font.</value>
        public virtual Font EnvironmentFont
        {
            get
            {
                return System.Windows.Forms.SystemInformation.MenuFont;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display confirmation if user clicks the close button or cancel button.
        /// </summary>
        /// <value><b>true</b> to display a confirmation; otherwise, <b>false</b>.</value>
        public bool DisplayConfirmation
        {
            get
            {
                return displayConfirmation;
            }
            set
            {
                displayConfirmation = value;
            }
        }

        /// <summary>
        /// Gets or sets the confirmation message.
        /// </summary>
        /// <value>The confirmation message to be displayed on cancel.</value>
        public String ConfirmationMessage
        {
            get
            {
                return confirmationMessage;
            }
            set
            {
                // An empty message is rejected so the confirmation box is never blank.
                if (value == null || value.Length == 0)
                {
                    ThrowException(Properties.Resources.ConfirmationMessageEmpty);
                }
                confirmationMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the title.
        /// </summary>
        public TitleType WizardTitleType
        {
            get
            {
                return this.wizardTitleType;
            }
            set
            {
                this.wizardTitleType = value;
                // The caption is refreshed at once, but the step number only appears once a page
                // is active.
                this.UpdateTitle();
            }
        }

        public String Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
                // Setting Title shows the plain text at once; UpdateTitle adds the step number
                // from the next page change on.
                Text = title;
            }
        }

        #region page property

        /// <summary>
        /// Gets the index of the current page.
        /// </summary>
        public int ActivePageIndex
        {
            get
            {
                if (this.activePage == null)
                {
                    return -1;
                }
                // pageList holds only the ids added through this form's add and insert methods.
                // While a sub page is active this therefore returns -1, and it returns -1 before
                // Start.
                return this.pageList.IndexOf(this.activePage.Id);
            }
        }

        /// <summary>
        /// Gets the active page.
        /// </summary>
        public WizardPage ActivePage
        {
            get
            {
                return activePage;
            }
        }

        /// <summary>
        /// Gets the page after current page, if any.
        /// </summary>
        /// <returns>Next <see cref="WizardPage"/> to display or null.</returns>
        public WizardPage NextPage
        {
            get
            {
                WizardPage page;
                int curIndex, i;


                if (activePage != null)
                {
                    page = this.activePage.NextSubPage;

                    if (page != null)
                    {
                        return page;
                    }

                    // When no sub page follows, navigation continues from the active page's
                    // top-most ancestor. A sub page therefore moves on to the top-level page after
                    // its own tree, not to a sibling of its parent.
                    curIndex = this.pageList.IndexOf(this.activePage.TopMostPage.Id);
                    // The top-most page is already last in order, so there is no next page and
                    // Finish takes over.
                    if (curIndex >= this.pageList.Count - 1)
                    {
                        return null;
                    }
                    // Branch pages are never a target of plain Next. Only non-branch entries are
                    // returned; a branch is reached only through NextSubPage.
                    for (i = curIndex + 1; i < this.pages.Count; i++)
                    {
                        page = (WizardPage)this.pages[this.pageList[i]];
                        if (!(page is BranchPage))
                        {
                            return page;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the page before current page, if any.
        /// </summary>
        /// <seealso cref="WizardPage.PreviousSubPage"/>
        public WizardPage PreviousPage
        {
            get
            {
                WizardPage page;

                if (this.activePage != null)
                {
                    page = this.activePage.PreviousSubPage;
                    if (page != null)
                    {
                        return page;
                    }

                    // Going back follows the orientation panel's previous step, not the order of
                    // pageList. Branching paths are therefore retraced as they were taken rather
                    // than by list position.
                    if (this.navPanel.PreviousStep != null)
                    {
                        return this.navPanel.PreviousStep.WizPage;
                    }
                }

                return null;
            }
        }

        #endregion

        #region orientation panel properties

        public bool ShowOrientationPanel
        {
            get
            {
                return this.showOrientationPanel;
            }
            set
            {
                this.showOrientationPanel = value;
                this.leftPanel.Visible = this.showOrientationPanel;
                this.orientationPanelBorderLine.Visible = this.showOrientationPanel;
                ResizeForm();
            }
        }
        
        public OrientationPanelTabStyle OrientationPanelTabStyle
        {
            get
            {
                return navPanel.TabStyle;
            }
            set
            {
                navPanel.TabStyle = value;
            }
        }

        public OrientationPanelLinkStyle OrientationPanelLinkStyle
        {
            get
            {
                return navPanel.LinkStyle;
            }
            set
            {
                navPanel.LinkStyle = value;
            }
        }

        /// <summary>
		/// Gets or sets the ForeColor to use for steps that have NOT been
		/// visited or have NOT been selected.
		/// </summary>
		/// <value>The color to use for the ForeColor of steps</value>
		public Color OrientationPanelForeColor
        {
            get
            {
				return this.navPanel.ForeColor;
            }
            set
            {
                this.navPanel.ForeColor = value;
            }
        }

        /// <summary>
		/// Gets or sets the ForeColor to use for steps that are selected.
		/// For steps have NOT been visitied they are displayed in
		/// <see cref="OrientationPanelForeColor"/>.
		/// </summary>
		/// <value>The color to use for the ForeColor of selected steps</value>
		public Color OrientationPanelForeColorSelected
        {
            get
            {
				return this.navPanel.ForeColorSelected;
            }
            set
            {
				this.navPanel.ForeColorSelected = value;
            }
        }

        /// <summary>
		/// Gets or sets the BackColor to use for steps that have NOT been
		/// visted or have NOT been selected.
		/// </summary>
		/// <value>The color to use for the BackColor of steps</value>
		public Color OrientationPanelBackColor
        {
            get
            {
				return this.navPanel.BackColor;
            }
            set
            {
				this.navPanel.BackColor = value;
            }
        }

        /// <summary>
		/// Gets or sets the BackColor to use for steps that are selected. For 
		/// steps that have NOT been visited they are displayed in 
		/// <see cref="OrientationPanelBackColor"/>.
		/// </summary>
		/// <value>The color to use for the BackColor of selected steps</value>
		public Color OrientationPanelBackColorSelected
        {
            get
            {
				return this.navPanel.BackColorSelected;
            }
            set
            {
				this.navPanel.BackColorSelected = value;
            }
        }

        /// <summary>
        /// Gets or sets the image to use as the background image for the wizard's orientation panel.
        /// </summary>
        public Image OrientationPanelBackgroundImage
        {
            get
            {
                return this.navPanel.BackgroundImage;
            }
            set
            {
                this.navPanel.BackgroundImage = value;
            }
        }

        public Color OrientationPaddingColor
        {
            get
            {
                return orientationPanelBorderLine.BackColor;
            }
            set
            {
                orientationPanelBorderLine.BackColor = value;
            }
        }

        public int OrientationPaddingWidth
        {
            get
            {
                if (orientationPanelBorderLine.Visible)
                {
                    return orientationPanelBorderLine.Width;
                }
                return 0;
            }
            set
            {
                // Zero or a negative width hides the padding line instead of sizing it, and the
                // getter then reports 0.
                if (value > 0)
                {
                    orientationPanelBorderLine.Visible = true;
                    orientationPanelBorderLine.Width = value;
                }
                else
                {
                    orientationPanelBorderLine.Visible = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the font used to draw the text of the steps.
        /// </summary>
        public Font OrientationPanelFont
        {
            get
            {
                return this.navPanel.Font;
            }
            set
            {
                // Fonts are rebuilt only when the font actually changes, not on every assignment.
                if (!this.navPanel.Font.Equals(value))
                {
                    this.navPanel.Font = value;
                    WizardSettings.CreateFonts(this);
                }
            }
        }

        /// <summary>
        ///    Gets and sets the font for the selected step in the orientation panel.
        /// </summary>
        public Font OrientationPanelFontSelected
        {
            get
            {
                return this.navPanel.FontSelected;
            }
            set
            {
                this.navPanel.FontSelected = value;
            }
        }

        /// <summary>
        /// Gets and sets the width of the orientation panel.
        /// </summary>
        public int OrientationPanelWidth
        {
            get
            {
                return this.leftPanel.Width;
            }
            set
            {
                this.leftPanel.Width = value;
            }
        }

        public OrientationPanelStepMode OrientationPanelStepMode
        {
            get
            {
                return navPanel.OrientationPanelStepMode;
            }
            set
            {
                navPanel.OrientationPanelStepMode = value;
            }
        }

        #endregion

        #region page methods

        /// <summary>
        /// Ensures the page lists are created.
        /// </summary>
        private void EnsurePageListsCreated()
        {
            if (this.pages == null)
            {
                this.pages = new Hashtable();
                if (this.pages == null)
                {
                    ThrowException(
                        Properties.Resources.CouldNotCreateHashtable);
                }
            }
            if (this.pageList == null)
            {
                this.pageList = new ArrayList();
                if (this.pageList == null)
                {
                    ThrowException(
                        Properties.Resources.CouldNotCreateArrayList);
                }
            }
        }

        public static void ValidatePage(WizardPage page)
        {
            if (page == null)
            {
                throw new System.ArgumentNullException("page");
            }

            // The id is the lookup key in both collections, so null or empty ids are rejected
            // before anything is stored.
            if (page.Id == null || page.Id.Length == 0)
            {
                ThrowException(
                    Properties.Resources.InvalidPageId);
            }
        }

        /// <summary>
        /// Called before inserting a page to make sure that a insert will 
        /// not be performed after a <see cref="ConfirmationPage"/>.
        /// </summary>
        /// <param name="page"><see cref="WizardPage"/> after which the insert would take place, or null for the last page.</param>
        private void CheckForConfirmationPage(WizardPage page)
        {
            // With no anchor given, the check applies to the current last page, which is where
            // AddPage appends. A ConfirmationPage must stay last, so nothing may follow it.
            if (page == null && this.pageList != null && this.pageList.Count > 0)
            {
                page = (WizardPage)this.pages[this.pageList[this.pageList.Count - 1]];
            }

            // This is an exact type match: only a page whose runtime type is ConfirmationPage
            // itself is held to the must-be-last rule.
            if (page != null && page.GetType() == typeof(ConfirmationPage))
            {
                ThrowException(Properties.Resources.ConfirmationPageNoAfterPage);
            }
        }

        /// <summary>
        /// Adds a page to the end of the list of pages.
        /// </summary>
        /// <param name="page"><see cref="WizardPage">Page</see> to add.</param>
        /// <returns>Index of the page added.</returns>
        /// <exception cref="PelriLioException">The page was not able to be added.</exception>
        public int AddPage(WizardPage page)
        {
            int index      = 0;
            int startCount = 0;

            ValidatePage(page);
            this.EnsurePageListsCreated();
            this.CheckBranchPage(page);
            this.CheckForConfirmationPage(null);

            // Ids are unique keys in the lookup table. Only top-level ids are checked here; ids of
            // sub pages are not compared.
            if (this.pages.ContainsKey(page.Id))
            {
                ThrowException(
                    Properties.Resources.CouldNotAddPageExists, page.Id);
            }

            startCount = this.pageList.Count;
            this.pageList.Add(page.Id);
            if (this.pageList.Count > startCount)
            {
                // Found a valid place to insert; do so now
                try
                {
                    this.pages.Add(page.Id, page);
                    this.navPanel.AddStep(page);
                    page.ParentPage = null;

                    this.EnableNavigationSteps();
                    this.EnableNavigationButtons();

                    index = startCount;
                }
                catch (System.Exception)
                {
                    // On any failure after the id was queued, the id is taken back out of pageList
                    // and the page out of the lookup table before rethrowing.
                    this.pageList.Remove(page.Id);
                    this.pages.Remove(page.Id);
                    throw;
                }
            }
            else
            {
                // Got to the end, couldn't seem to insert.
                return -1;
            }

            return index;
        }

        /// <summary>
        /// Inserts a <see cref="WizardPage">page</see> into the list of pages before the page indicated (<b>pageId</b>).
        /// </summary>
        /// <param name="pageId">Id of the page before which to insert this page.</param>
        /// <param name="page"><see cref="WizardPage">Page</see> to add.</param>
        /// <exception cref="PelriLioException">The page was not able to be added.</exception>
        public int InsertPageBefore(String pageId, WizardPage page)
        {
            int index = 0;

            ValidatePage(page);
            this.EnsurePageListsCreated();
            this.CheckBranchPage(page);

            if (this.pages.ContainsKey(page.Id))
            {
                ThrowException(
                    Properties.Resources.CouldNotAddPageExists, page.Id);
            }
            index = this.pageList.IndexOf(pageId);
            if (index < 0)
            {
                ThrowException(
                    Properties.Resources.CouldNotInsertPageBeforeNotExist,
                    page.Id, pageId, pageId);
            }

            if (page.GetType() == typeof(ConfirmationPage))
            {
                ThrowException(Properties.Resources.ConfirmationPageNoAfterPage);
            }

            // The new page takes the anchor's index, so the returned index is the new page's
            // position and the anchor moves up by one.
            this.pageList.Insert(index, page.Id);
            try
            {
                this.pages.Add(page.Id, page);
                this.navPanel.InsertStepBeforePage((WizardPage)this.pages[pageId], page);
                page.ParentPage = null;

                this.EnableNavigationSteps();
                this.EnableNavigationButtons();
            }
            catch (System.Exception)
            {
                this.pageList.Remove(page.Id);
                this.pages.Remove(page.Id);
                throw;
            }

            return index;
        }

        /// <summary>
        /// Inserts a <see cref="WizardPage">page</see> into the list of pages of the index indicated (<b>index</b>).
        /// </summary>
        /// <param name="index">Index to insert the <see cref="WizardPage">page</see>.</param>
        /// <param name="page"><see cref="WizardPage">Page</see> to add.</param>
        /// <exception cref="PelriLioException">The page was not able to be added.</exception>
        /// <value>The first index is: <b>0</b>.</value>
        public int InsertPageBefore(int index, WizardPage page)
        {
            // index is a zero-based position in top-level page order and must lie within
            // 0..PageCount-1.
            return InsertPageBefore((String)this.pageList[index], page);
        }

        /// <summary>
        /// Inserts a <see cref="WizardPage">page</see> into the list of pages after the page indicated (<b>index</b>).
        /// </summary>
        /// <param name="pageId">Id of the page after which to insert this page.</param>
        /// <param name="page"><see cref="WizardPage">Page</see> to add.</param>
        /// <exception cref="PelriLioException">The page was not able to be added.</exception>
        public int InsertPageAfter(String pageId, WizardPage page)
        {
            int index = 0;

            ValidatePage(page);
            this.EnsurePageListsCreated();
            this.CheckBranchPage(page);

            if (this.pages.ContainsKey(page.Id))
            {
                ThrowException(
                    Properties.Resources.CouldNotInsertPageExists, page.Id);
            }
            index = this.pageList.IndexOf(pageId);
            if (index < 0)
            {
                ThrowException(
                    Properties.Resources.CouldNotInsertPageBeforeNotExist,
                    page.Id, pageId, pageId);
            }

            if (page.GetType() == typeof(ConfirmationPage) && index < this.pageList.Count - 1)
            {
                ThrowException(Properties.Resources.ConfirmationPageNoAfterPage);
            }
            // Inserting directly after a ConfirmationPage would leave it no longer last, so this
            // is refused.
            this.CheckForConfirmationPage((WizardPage)this.pages[pageId]);

            // The new page goes right after the anchor, and the returned index is its own
            // position, one past the anchor's.
            this.pageList.Insert(index + 1, page.Id);
            try
            {
                this.pages.Add(page.Id, page);
                this.navPanel.InsertStepAfterPage((WizardPage)this.pages[pageId], page);
                page.ParentPage = null;

                this.EnableNavigationSteps();
                this.EnableNavigationButtons();

                index = index + 1;
            }
            catch (System.Exception)
            {
                if (this.pages.Contains(pageId))
                {
                    this.pageList.Remove(page.Id);
                }
                this.pages.Remove(page.Id);
                throw;
            }

            return index;
        }

        /// <summary>
        /// Inserts a <see cref="WizardPage">page</see> into the list of pages after the page indicated (<b>index</b>).
        /// </summary>
        /// <param name="index">Index to insert the <see cref="WizardPage">page</see>.</param>
        /// <param name="page"><see cref="WizardPage">Page</see> to add.</param>
        /// <exception cref="PelriLioException">The page was not able to be added.</exception>
        /// <value>The first index is: <b>0</b>.</value>
        public int InsertPageAfter(int index, WizardPage page)
        {
            return InsertPageAfter((String)this.pageList[index], page);
        }

        /// <summary>
        /// Removes a <see cref="WizardPage"/>.
        /// </summary>
        /// <param name="pageId">Identifier of the <see cref="WizardPage"/> to remove.</param>
        /// <exception cref="PelriLioException">The <see cref="WizardPage"/> is not able
        /// to be removed because it is the selected page or it does not exist (can occur
        /// if a request is made to remove a sub page that does not exist).</exception>
        public void RemovePage(String pageId)
        {
            WizardPage page;
            int pageIndex;

            if (pageId == null)
            {
                throw new ArgumentNullException("pageId");
            }

            if (this.pages == null || this.pages.Count == 0)
            {
                ThrowException(
                    Properties.Resources.CouldNotRemovePageListEmpty,
                    pageId);
            }

            page = (WizardPage)this.pages[pageId];
            if (page == null)
            {
                ThrowException(
                    Properties.Resources.CouldNotRemovePageNotInList,
                    pageId);
            }
            else if (page == this.activePage)
            {
                ThrowException(Properties.Resources.CouldNotRemoveActivePage);
            }
            else if (page.HasActiveSubPage())
            {
                ThrowException(
                    Properties.Resources.CouldNotRemovePageWithActiveSubPage,
                    pageId);
            }

            // Sub pages are detached before the page leaves the collection, so no sub page
            // outlives its top-level page.
            if (page.SubPageCount > 0)
            {
                page.RemoveAllSubPages();
            }
            pages.Remove(page.Id);
            try
            {
                //  Once it has been removed from the collection, point the active page to the correct page.
                pageIndex = this.pageList.IndexOf(pageId);
                // pageIndex was taken before removal, so it now points at the page that followed
                // the removed one. That is the neighbour activated below.
                pageList.Remove(pageId);
                this.navPanel.RemoveStep(page);
                // With the last page gone, both collections are dropped. PageCount then reports 0,
                // and the next add recreates the collections through EnsurePageListsCreated.
                if (pages.Count == 0)
                {
                    pages = null;
                    pageList = null;
                }
                // Before Start no page is active, and none needs to take over.
                else if (activePage != null && !pages.ContainsKey(activePage.Id) && !pages.ContainsKey(activePage.TopMostPage.Id))
                {
                    // The removed page was last in order, so the new last page is used instead.
                    // For example, removing index 4 of 5 leaves 4 pages, and index 4 becomes 3.
                    if (pageIndex >= pages.Count)
                    {
                        pageIndex--;
                    }
                    ((WizardPage)pages[pageList[pageIndex]]).Activate();
                }

                EnableNavigationSteps();
                EnableNavigationButtons();
            }
            catch (System.Exception)
            {
                // The page is put back into the lookup table before rethrowing.
                pages.Add(page.Id, page);
                throw;
            }
        }

        /// <summary>
        /// Removes a <see cref="WizardPage"/> at the index specified by <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The zero-based index of the <see cref="WizardPage"/> to remove.</param>
        public void RemovePage(int index)
        {
            RemovePage((String)this.pageList[index]);
        }

        /// <summary>
        /// Get the <see cref="WizardPage">page</see> with the pageId specified.
        /// </summary>
        /// <param name="pageId">Identifier of the <see cref="WizardPage">page</see> to retrieve.</param>
        /// <returns>Instance of the <see cref="WizardPage">page</see> specified.</returns>
        /// <exception cref="PelriLioException">The <see cref="WizardPage">page</see> with the pageId specified does not exist.</exception>
        public WizardPage GetPage(String pageId)
        {
            WizardPage page;
            int index;

            if (pageId == null)
            {
                throw new ArgumentNullException("pageId");
            }

            if (this.pages == null || this.pages.Count == 0)
            {
                ThrowException(
                    Properties.Resources.CouldNotGetPageFromEmptyList,
                    pageId);
            }

            if (!this.pages.ContainsKey(pageId))
            {
                // An id that is not top-level is searched for among the sub pages of each
                // top-level page in list order. The first match wins, so duplicate sub-page ids
                // resolve to the earliest tree.
                for (index = 0; index < this.pages.Count; index++)
                {
                    page = (WizardPage)this.pages[this.pageList[index]];
                    page = page.SubPageCount > 0 ? page.GetSubPage(pageId) : null;
                    if (page != null)
                    {
                        return page;
                    }
                }
                ThrowException(
                    Properties.Resources.CouldNotGetPageNotInList, pageId);
            }

            return (WizardPage)this.pages[pageId];
        }

        /// <summary>
        /// Gets the <see cref="WizardPage">page</see> at the index specified.
        /// </summary>
        /// <param name="index">Index of a <see cref="WizardPage">page</see> to retrieve.</param>
        /// <returns>Instance of the <see cref="WizardPage">page</see> at the index specified.</returns>
        public WizardPage GetPage(int index)
        {
            return GetPage((String)this.pageList[index]);
        }

        /// <summary>
        /// Gets the page count.
        /// </summary>
        /// <value>The page count.</value>
        public int PageCount
        {
            get
            {
                if (this.pageList == null)
                {
                    return 0;
                }
                return this.pageList.Count;
            }
        }

        #endregion

        #region button methods

        public void EnableButton(ButtonType buttonType, bool enable)
        {
            this.buttonBar.EnableButton(buttonType, enable);
        }

        public void SetButtonText(ButtonType buttonType, String buttonText)
        {
            this.buttonBar.SetButtonText(buttonType, buttonText);
        }

        public void SetDefaultButton(ButtonType type)
        {
            this.buttonBar.SetDefaultButton(type);
        }

        public void SetCancelButton(ButtonType type)
        {
            this.buttonBar.SetCancelButton(type);
        }

        /// <summary>
        /// Provided for backward compatibility, if possible call the <see cref="WizardForm.SetDefaultButton"/> method instead.
        /// </summary>
        [ObsoleteAttribute("Use the SetDefaultButton method instead.")]
        public ButtonType DefaultButton
        {
            set
            {
                this.buttonBar.SetDefaultButton(value);
            }
        }

        #endregion

        #region user-defined data methods

        public void SetUserDataStorageObject(Hashtable userData)
        {
            if (userData == null)
            {
                throw new ArgumentNullException("userData");
            }

            // The caller's Hashtable becomes the live store, so later SetUserData calls write into
            // the caller's table and any earlier entries held here are dropped.
            this.userData = userData;
        }

        /// <summary>
        /// Sets the user data.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="data">The data.</param>
        public void SetUserData(object key, object data)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (this.userData == null)
            {
                this.userData = new Hashtable();
            }

            // An existing key is replaced rather than rejected, and null data values are allowed.
            if (this.userData.ContainsKey(key))
            {
                this.userData.Remove(key);
            }

            this.userData.Add(key, data);
        }

        /// <summary>
        /// Gets the user data.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The data value stored for the key provided.</returns>
        public Object GetUserData(Object key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            // An empty or never-created store returns null for any key, while a populated store
            // throws for a missing key. Use DoesUserDataExist to test first.
            if (this.userData == null || this.userData.Count == 0)
            {
                return null;
            }

            if (this.userData.ContainsKey(key))
            {
                return this.userData[key];

            }

            ThrowException(Properties.Resources.NoUserDataWithKey, key.ToString());

            return null;
        }

        #endregion

        #region appearance properties
        
        public bool ShowHeader
        {
            get
            {
                return this.showHeader;
            }
            set
            {
                this.showHeader = value;
                this.headerBannerPanel.Visible = value;

                // This process works around the initial display issue and bring back
                // the left panels heights to what they should be. At some point in the 
                // beginning the left panel and lower left panel decrease to 1/2 their
                // heights before settling back to where they are supposed to be. This is
                // the workaround
                PerformLayout();
                // The header height changes the left panel's height. After the forced layout, both
                // halves are reset to half the new height, for example 361 / 2 = 180 pixels each.
                this.navPanel.Height = this.leftPanel.Height / 2;
                this.lowerLeftPanel.Height = this.leftPanel.Height / 2;
                
                this.ResizeForm();
            }
        }

        public bool ShowLowerLeftPanel
        {
            get
            {
                return this.showLowerLeftPanel;
            }
            set
            {
                this.showLowerLeftPanel = value;
                this.lowerLeftPanel.Visible = value;

                // The step list is given the full left panel height; when the lower panel is
                // visible it docks at the bottom over the remaining space.
                this.navPanel.Height = this.leftPanel.Height;
                this.ResizeForm();
            }
        }

        public bool ShowNextAndFinishTogether
        {
            get
            {
                return this.showNextAndFinishTogether;
            }
            set
            {
                this.showNextAndFinishTogether = value;
                // Only Finish is toggled here; Next visibility is applied again by
                // EnableNavigationButtons on the next navigation or validation change.
                this.buttonBar.ShowButton(ButtonType.Finish, value);
            }
        }

        public Color ButtonBarBackColor
        {
            get
            {
                return buttonBar.BackColor;
            }
            set
            {
                buttonBar.BackColor = value;
            }
        }

        public Color LowerLeftPanelBackColor
        {
            get
            {
                return lowerLeftPanel.BackColor;
            }
            set
            {
                lowerLeftPanel.BackColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the image to use as the background image for the wizard's lower left panel.
        /// </summary>
        public Image LowerLeftPanelBackgroundImage
        {
            get
            {
                return this.lowerLeftPanel.BackgroundImage;
            }
            set
            {
                this.lowerLeftPanel.BackgroundImage = value;
            }
        }

        public Color NavigationPanelBackColor
        {
            get
            {
                return navPanel.BackColor;
            }
            set
            {
                navPanel.BackColor = value;
            }
        }

        /// <summary>
        /// Obsolete, this was corrected, so old code compiles.
        /// </summary>
        [ObsoleteAttribute("Use NavigationPanelBackColor instead.")]
        public Color NavPanelBackColor
        {
            get
            {
                return navPanel.BackColor;
            }
            set
            {
                navPanel.BackColor = value;
            }
        }

        public Image NavigationPanelBackgroundImage
        {
            get
            {
                return this.navPanel.BackgroundImage;
            }
            set
            {
                this.navPanel.BackgroundImage = value;
            }
        }

        /// <summary>
        /// Gets or sets the image to use as the background image for the wizard's navigation panel.
        /// </summary>
        [ObsoleteAttribute("Use NavigationPanelBackgroundImage instead")]
        public Image NavPanelBackgroundImage
        {
            get
            {
                return this.navPanel.BackgroundImage;
            }
            set
            {
                this.navPanel.BackgroundImage = value;
            }
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Determines whether the user data exists.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        /// 	<c>true</c> if the user data exists; otherwise, <c>false</c>.
        /// </returns>
        public bool DoesUserDataExist(object key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            return this.userData != null && this.userData.ContainsKey(key);
        }

        private void ResizeForm()
        {
            if (this.showOrientationPanel == true)
            {
                // The form size is fixed by WizardSettings for each layout, so designer sizes are
                // overridden whenever the panel is shown or hidden and on load.
                this.Width  = WizardSettings.FormWidthWithOrientationPanel;
                this.Height = WizardSettings.FormHeightWithOrientationPanel;
            }
            else
            {
                this.Width  = WizardSettings.FormWidthStandard;
                this.Height = WizardSettings.FormHeightStandard;
            }
        }

        /// <summary>
        /// Provides a central method for all important post load initialization (since form cannot 
        /// be shown until fully loaded).
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.navPanel.SetColors();

            // Mapping the form's CancelButton to the bar's cancel button makes Esc behave like
            // clicking Cancel. That gives the button DialogResult.Cancel, which Mono acts on as a
            // second close after OnCancel's, asking once more; OnCancel alone closes.
            this.CancelButton = this.buttonBar.CancelButton;
            this.buttonBar.CancelButton.DialogResult = DialogResult.None;
            ResizeForm();

            this.CenterToParent();
        }

        /// <summary>
        /// Moves to the previous page, if any.
        /// </summary>
        public void OnPrevious()
        {
            WizardPage currentPage = activePage;
            WizardPage page        = PreviousPage;

            // Going back needs only the target to accept activation; the current page's
            // CanDeactivate is not consulted here, unlike OnNext and GotoPage.
            if (activePage != null && page != null && page.CanActivate)
            {
                // Deactivate returning false vetoes the move. If the target then refuses to
                // activate, the old page is activated again so some page is always shown.
                if (this.activePage.Deactivate())
                {
                    if (!page.Activate())
                    {
                        // Activation failed, reactivate old page
                        currentPage.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// Moves to the next page, if any.
        /// </summary>
        public void OnNext()
        {
            WizardPage currentPage = this.activePage;
            WizardPage page        = NextPage;
            
            if (this.activePage != null 
                && page != null
                && this.activePage.CanDeactivate && page.CanActivate)
            {
                if (this.activePage.Deactivate())
                {
                    if (!page.Activate())
                    {
                        // Activation failed, reactivate old page
                        currentPage.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// Internal event handler for on previous clicked.
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">Arguments passed into the event.</param>
        internal void OnPreviousClicked(Object sender, EventArgs e)
        {
            OnPrevious();
        }

        /// <summary>
        /// Internal event handler for on next clicked.
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">Arguments passed into the event.</param>
        internal void OnNextClicked(Object sender, EventArgs e)
        {
            OnNext();
        }

        internal void OnFinishClicked(Object sender, EventArgs e)
        {
            OnFinish();
        }

        protected sealed override void OnClosing(CancelEventArgs e)
        {
            // Closing asks for confirmation only when all of these hold: the close was not forced
            // by OnFinish, the active page is not exactly a ConfirmationPage, and
            // DisplayConfirmation is on. Answering No cancels the close. The override is sealed,
            // so subclasses cannot drop this check, and every close path passes through it,
            // including OnCancel, the Esc key and the caption close box.
            if (!forceClose && activePage.GetType() != typeof(ConfirmationPage)
                && displayConfirmation
                && MessageBox.Show(ConfirmationMessage, Properties.Resources.CancelConfirmationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) == DialogResult.No)
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }

        internal void OnCancelClicked(Object sender, EventArgs e)
        {
            OnCancel();
        }

        public virtual void OnFinish()
        {
            // Close raises OnClosing synchronously, so setting the flag around the call skips the
            // cancel confirmation for Finish alone. Resetting it afterwards means a later cancel
            // is confirmed again if the form stays open.
            this.forceClose = true;
            this.Close();
            this.forceClose = false;
        }

        public virtual void OnCancel()
        {
            this.Close();            
        }

        #endregion

        #region navigation methods

        /// <summary>
        /// Applies the CanSkip rule for the orientation panel, if any.
        /// </summary>
        internal void EnableNavigationSteps()
        {
            // Update the navigation options in case we have
            // landed on a page that can no longer be skipped
            if (this.NextPage != null)
            {
                this.navPanel.EnableNextSteps();
            }
            else
            {
                // No page to go to, disable the next button
                EnableButton(ButtonType.Next, false);
            }
        }

        internal void EnableNavigationButtons()
        {
            bool enabledFinish = false;

            // Previous and Next are enabled from the computed neighbours. While Next and Finish
            // share the bar, both stay visible and only their enabled states change.
            EnableButton(ButtonType.Previous, (this.PreviousPage != null));
            EnableButton(ButtonType.Next, (this.NextPage != null));

            if (this.showNextAndFinishTogether == true)
            {
                this.buttonBar.ShowButton(ButtonType.Next, true);
                this.buttonBar.ShowButton(ButtonType.Finish, true);
            }
            else
            {
                this.buttonBar.ShowButton(ButtonType.Next, (this.NextPage != null));
                // Otherwise exactly one of Next and Finish is visible: Finish replaces Next on the
                // last reachable page.
                this.buttonBar.ShowButton(ButtonType.Finish, (this.NextPage == null));
            }

            if (this.pages != null && this.pages.Count > 0)
            {
                foreach (WizardPage page in this.pages.Values)
                {
                    // Finish is enabled only when every top-level page passes. While the
                    // orientation panel is shown, a page that cannot be skipped and has not been
                    // visited blocks Finish. Otherwise the page must report IsDataValid. The first
                    // failing page stops the scan.
                    if (this.showOrientationPanel && page.CanSkip == false && page.Visited == false)
                    {
                        enabledFinish = false;
                        break;
                    }
                    else
                    {
                        enabledFinish = page.IsDataValid;
                        if (enabledFinish == false)
                        {
                            break;
                        }
                    }
                }

                // Finish is only re-evaluated while at least one page exists; with no pages its
                // enabled state is left as it was.
                EnableButton(ButtonType.Finish, enabledFinish);
            }
        }

        /// <summary>
        /// Pages call this when their validity changes, so Finish and the step links follow the
        /// data as it is entered.
        /// </summary>
        public virtual void OnValidationStateChanged(WizardPage page)
        {
            EnableNavigationSteps();
            EnableNavigationButtons();
        }

        #endregion

        #region activate methods

        /// <summary>
        /// Activates the specified <see cref="WizardPage">page</see>.
        /// </summary>
        /// <param name="page"><see cref="WizardPage">Page</see> to activate.</param>
        internal void ActivatePage(WizardPage page)
        {
            ValidatePage(page);
            // The interior panel holds exactly one page at a time, so the previous page's control
            // is removed before the new one is added.
            this.interiorPagePanel.Controls.Clear();
            this.interiorPagePanel.Controls.Add(page);
            // The page is sized to the panel before docking, so it starts at the right size before
            // layout fills it.
            page.Size = this.interiorPagePanel.ClientSize;
            page.Dock = DockStyle.Fill;

            this.headlineLabel.Text = page.Headline;
            this.pageLogo.Image     = page.Logo;
            this.pageLogo.Width     = page.Logo.Width;

            // The active page must be assigned before the enable calls and UpdateTitle, because
            // NextPage, PreviousPage and the step number are all computed from it.
            this.activePage      = page;
            this.navPanel.ActiveStep   = this.activePage.NavStep;

            EnableNavigationSteps();
            EnableNavigationButtons();

            UpdateTitle();
        }

        /// <summary>
        /// Goto the <see cref="WizardPage"/> referenced.
        /// </summary>
        /// <param name="page"><see cref="WizardPage"/> to go to.</param>
        public void GotoPage(WizardPage page)
        {
            WizardPage currentPage = this.activePage;

            // Any page can be targeted, including one out of order. Both the current page's
            // CanDeactivate and the target's CanActivate must allow the move.
            if (this.activePage != null && page != null && this.activePage.CanDeactivate && page.CanActivate)
            {
                if (this.activePage.Deactivate())
                {
                    if (!page.Activate())
                    {
                        // Activation failed, reactivate old page
                        currentPage.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// Goto the <see cref="WizardPage"/> referenced.
        /// </summary>
        /// <param name="pageId">Identifier of page to go to.</param>
        public void GotoPage(String pageId)
        {
            GotoPage(GetPage(pageId));
        }

        #endregion

        #region headline methods

        internal String HeadlineText
        {
            get
            {
                return this.headlineLabel.Text;
            }
            set
            {
                this.headlineLabel.Text = value;
            }
        }

        public void UpdateTitle()
        {
            if (this.navPanel != null && this.activePage != null)
            {
                // The step number is the 1-based position of the active page's step among the
                // orientation panel's controls. For example, the third of five steps gives 3 here
                // and 5 for NumberOfN. A step that is not found gives -1 + 1 = 0.
                int activeNavPage = this.navPanel.Controls.IndexOf(this.activePage.NavStep) + 1;

                switch (this.wizardTitleType)
                {
                    case TitleType.Number:
                        this.Text = String.Format(
                            System.Globalization.CultureInfo.CurrentCulture,
                            Properties.Resources.WizardTitleNumber,
                            this.title, activeNavPage);
                        break;
                    case TitleType.NumberOfN:
                        this.Text = String.Format(
                            System.Globalization.CultureInfo.CurrentCulture,
                            Properties.Resources.WizardTitleNumberOfN,
                            this.title, activeNavPage, this.navPanel.Controls.Count);
                        break;
                    default:
                        this.Text = this.title;
                        break;
                }
            }
        }

        #endregion

        #region start method

        private void VerifyBranchPages(WizardPage page)
        {
            if (page is BranchPage)
            {
                // If the parent has no branch chosen yet, the first branch page met in sub-page
                // order becomes the chosen branch. Later branch pages under the same parent keep
                // that choice.
                if (page.ParentPage.BranchPageId == null || page.ParentPage.BranchPageId.Length == 0)
                {
                    page.ParentPage.OnBranchChange(page.Id);
                }
            }

            // The walk is depth-first over the whole sub-page tree, so branches nested at any
            // depth get a default.
            for (int i = 0; i < page.SubPageCount; i++)
            {
                VerifyBranchPages(page.GetSubPage(i));
            }
        }

        /// <summary>
        /// Overloaded. Starts the wizard by displaying the form as a dialog but it is NOT parented to another form.
        /// </summary>
        public void Start()
        {
            Start(null);
        }

        /// <summary>
        /// Start the wizard by displaying the form as a dialog and parented to the form
        /// specified.
        /// </summary>
        /// <param name="owner">Parent form to show dialog parented off.</param>
        public void Start(IWin32Window owner)
        {
            if (this.pages == null || this.pages.Count == 0)
            {
                ThrowException(Properties.Resources.CouldNotDisplayWizardNoPage);
            }

            // The first page is set directly before the branch defaults are applied. This lets
            // Activate below run with every parent already holding a chosen branch, which
            // NextSubPage can depend on.
            this.activePage = (WizardPage)this.pages[this.pageList[0]];
            for (int i = 0; i < pageList.Count; i++)
            {
                VerifyBranchPages((WizardPage)this.pages[pageList[i]]);
            }

            this.activePage.Activate();
            UpdateTitle();

            if (owner != null)
            {
                ShowDialog(owner);
            }
            else
            {
                ShowDialog();
            }
        }

        #endregion

        public bool EnableOrientationPanel
        {
            get
            {
                return navPanel.Enabled;
            }
            set
            {
                navPanel.Enabled = value;
            }
        }

        #region help information

        private void CreateHelpProvider()
        {
            if (helpProvider == null)
            {
                helpProvider = new HelpProvider();
            }
        }

        public String HelpFile
        {
            get
            {
                return helpFile;
            }
            set
            {
                helpFile = value;
                CreateHelpProvider();
                // The help file is used by every control registered through this form's
                // HelpProvider.
                helpProvider.HelpNamespace = helpFile;
            }
        }

        public void SetControlHelpPopupText(Control ctrl, String helpText)
        {
            CreateHelpProvider();

            // Empty text turns the popup off for the control but still stores the text, so a later
            // call with text is what re-enables it.
            if (helpText == null || helpText.Length == 0)
            {
                helpProvider.SetShowHelp(ctrl, false);
                helpProvider.SetHelpString(ctrl, helpText);
            }
            else
            {
                helpProvider.SetShowHelp(ctrl, true);
                helpProvider.SetHelpString(ctrl, helpText);
            }
        }

        public void SetControlHelpKeyword(Control ctrl, String keyword)
        {
            CreateHelpProvider();

            if (keyword == null || keyword.Length == 0)
            {
                // An empty or null keyword disables help for the control. This is what restores
                // the form's no-keyword state after a temporary swap in OnHelpRequested.
                helpProvider.SetShowHelp(ctrl, false);
                helpProvider.SetHelpKeyword(ctrl, keyword);
            }
            else
            {
                helpProvider.SetShowHelp(ctrl, true);
                helpProvider.SetHelpKeyword(ctrl, keyword);
                // Keyword help opens the help file's index at the keyword rather than a topic.
                helpProvider.SetHelpNavigator(ctrl, HelpNavigator.KeywordIndex);
            }
        }

        public String HelpKeyword
        {
            get
            {
                return helpKeyword;
            }
            set
            {
                helpKeyword = value;
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);
            // Something attached to HelpRequested, such as a HelpProvider set up through
            // SetControlHelpPopupText, may already have handled the request. In that case nothing
            // here runs.
            if (!hevent.Handled)
            {
                // Do we have a helpfile?
                if (this.HelpFile != null && this.HelpFile.Length > 0)
                {
                    // The form's own keyword is saved so it can be restored after the page or
                    // wizard keyword is swapped in temporarily. An empty keyword becomes null, and
                    // passing null back to SetControlHelpKeyword turns help off for the form
                    // again.
                    String keyword = helpProvider.GetHelpKeyword(this);
                    
                    // Null out for our tests
                    if (keyword != null && keyword.Length == 0)
                    {
                        keyword = null;
                    }

                    // Provide help for the currrently active page
                    if (activePage.HelpKeyword != null && activePage.HelpKeyword.Length > 0)
                    {
                        // The active page's keyword is installed, base is run so the HelpProvider
                        // shows that topic, and then the saved keyword is restored. When both a
                        // page and a wizard keyword exist, base runs once for each.
                        this.SetControlHelpKeyword(this, activePage.HelpKeyword);
                        base.OnHelpRequested(hevent);
                        this.SetControlHelpKeyword(this, keyword);
                    }

                    // Provide help for the whole wizard
                    if (this.helpKeyword != null && this.helpKeyword.Length > 0)
                    {
                        this.SetControlHelpKeyword(this, helpKeyword);
                        base.OnHelpRequested(hevent);
                        this.SetControlHelpKeyword(this, keyword);
                    }
                }

                // If we end up here, we won't be running the base implementation,
                // so mark this guy done here...
                hevent.Handled = true;
            }
        }

        #endregion help information

        #region form stuff

        protected override void OnSystemColorsChanged(EventArgs e)
        {
            // Fonts are rebuilt because system setting changes can alter the environment font they
            // derive from.
            WizardSettings.CreateFonts(this);
            WizardSettings.InitFontRegular(this);
            base.OnSystemColorsChanged(e);
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
				{
					components.Dispose();
				}
            }
            base.Dispose( disposing );
        }

        protected int GetPageIndex(String pageId)
        {
            // This returns -1 for an unknown id or for a sub page's id.
            return pageList.IndexOf(pageId);
        }

        private void InitializeComponent()
        {
            this.navPanel = new PelriLio.Common.WizardFramework.OrientationPanel();
            this.orientationPanelBorderLine = new System.Windows.Forms.Panel();
            this.headlineLabel = new System.Windows.Forms.Label();
            this.pageLogo = new System.Windows.Forms.PictureBox();
            this.headerBannerPanel = new System.Windows.Forms.Panel();
            this.interiorPagePanel = new System.Windows.Forms.Panel();
            this.buttonBar = new PelriLio.Common.WizardFramework.NavigationButtonBar();
            this.navButtonBarBorderLine = new System.Windows.Forms.Panel();
            this.lowerLeftPanel = new System.Windows.Forms.Panel();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.headerBannerPanel.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // navPanel
            // 
            this.navPanel.ActiveStep = null;
            this.navPanel.AutoScroll = true;
            this.navPanel.BackColor = System.Drawing.Color.Transparent;
            this.navPanel.BackColorSelected = System.Drawing.Color.White;
            this.navPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navPanel.FontSelected = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.World);
            this.navPanel.ForeColor = System.Drawing.Color.White;
            this.navPanel.ForeColorSelected = System.Drawing.Color.Black;
            this.navPanel.Location = new System.Drawing.Point(0, 0);
            this.navPanel.Name = "navPanel";
            this.navPanel.OrientationPanelStepMode = PelriLio.Common.WizardFramework.OrientationPanelStepMode.Automatic;
            this.navPanel.PixelsPerIndentation = 15;
            this.navPanel.Size = new System.Drawing.Size(162, 361);
            this.navPanel.TabIndex = 4;
            this.navPanel.TabStyle = PelriLio.Common.WizardFramework.OrientationPanelTabStyle.Squared;
            // 
            // orientationPanelBorderLine
            // 
            this.orientationPanelBorderLine.BackColor = System.Drawing.SystemColors.Window;
            this.orientationPanelBorderLine.Dock = System.Windows.Forms.DockStyle.Left;
            this.orientationPanelBorderLine.Location = new System.Drawing.Point(162, 64);
            this.orientationPanelBorderLine.Name = "orientationPanelBorderLine";
            this.orientationPanelBorderLine.Size = new System.Drawing.Size(0, 361);
            this.orientationPanelBorderLine.TabIndex = 7;
            // 
            // headlineLabel
            // 
            this.headlineLabel.BackColor = System.Drawing.SystemColors.Window;
            this.headlineLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headlineLabel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.headlineLabel.Location = new System.Drawing.Point(65, 0);
            this.headlineLabel.Name = "headlineLabel";
            this.headlineLabel.Size = new System.Drawing.Size(604, 64);
            this.headlineLabel.TabIndex = 1;
            this.headlineLabel.Text = "Headline Text";
            // 
            // pageLogo
            // 
            this.pageLogo.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.pageLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pageLogo.Location = new System.Drawing.Point(0, 0);
            this.pageLogo.Name = "pageLogo";
            this.pageLogo.Size = new System.Drawing.Size(65, 64);
            this.pageLogo.TabIndex = 0;
            this.pageLogo.TabStop = false;
            // 
            // headerBannerPanel
            // 
            this.headerBannerPanel.BackColor = System.Drawing.SystemColors.Window;
            this.headerBannerPanel.Controls.Add(this.headlineLabel);
            this.headerBannerPanel.Controls.Add(this.pageLogo);
            this.headerBannerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerBannerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerBannerPanel.Name = "headerBannerPanel";
            this.headerBannerPanel.Size = new System.Drawing.Size(669, 64);
            this.headerBannerPanel.TabIndex = 0;
            // 
            // interiorPagePanel
            // 
            this.interiorPagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.interiorPagePanel.Location = new System.Drawing.Point(162, 64);
            this.interiorPagePanel.Name = "interiorPagePanel";
            this.interiorPagePanel.Size = new System.Drawing.Size(507, 360);
            this.interiorPagePanel.TabIndex = 8;
            // 
            // buttonBar
            // 
            this.buttonBar.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonBar.DockPadding.Bottom = 9;
            this.buttonBar.DockPadding.Right = 16;
            this.buttonBar.DockPadding.Top = 9;
            this.buttonBar.Location = new System.Drawing.Point(162, 384);
            this.buttonBar.Name = "buttonBar";
            this.buttonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonBar.Size = new System.Drawing.Size(507, 40);
            this.buttonBar.TabIndex = 9;
            // 
            // navButtonBarBorderLine
            // 
            this.navButtonBarBorderLine.BackColor = System.Drawing.SystemColors.Window;
            this.navButtonBarBorderLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.navButtonBarBorderLine.Location = new System.Drawing.Point(162, 424);
            this.navButtonBarBorderLine.Name = "navButtonBarBorderLine";
            this.navButtonBarBorderLine.Size = new System.Drawing.Size(507, 1);
            this.navButtonBarBorderLine.TabIndex = 10;
            // 
            // lowerLeftPanel
            // 
            this.lowerLeftPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lowerLeftPanel.Location = new System.Drawing.Point(0, 201);
            this.lowerLeftPanel.Name = "lowerLeftPanel";
            this.lowerLeftPanel.Size = new System.Drawing.Size(162, 160);
            this.lowerLeftPanel.TabIndex = 11;
            this.lowerLeftPanel.Visible = false;
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.lowerLeftPanel);
            this.leftPanel.Controls.Add(this.navPanel);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.ForeColor = System.Drawing.Color.Coral;
            this.leftPanel.Location = new System.Drawing.Point(0, 64);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(162, 361);
            this.leftPanel.TabIndex = 11;
            // 
            // WizardForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(669, 425);
            this.Controls.Add(this.interiorPagePanel);
            this.Controls.Add(this.buttonBar);
            this.Controls.Add(this.navButtonBarBorderLine);
            this.Controls.Add(this.orientationPanelBorderLine);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.headerBannerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PelriLio.Common.WizardFramework";
            this.headerBannerPanel.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion form stuff
    }
}
#endregion WizardFramework namespace
