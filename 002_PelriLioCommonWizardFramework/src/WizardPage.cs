using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using PelriLio.Common.WizardFramework.Properties;

namespace PelriLio.Common.WizardFramework
{
    #region Wizard Framework

    /// <summary>
    /// This class is the base class for all wizard pages. 
    /// Derive from this class to create your own wizard pages.
    /// Each WizardPage is a step in the parent wizard. Sub pages
    /// of a wizard page are also steps of the parent wizard.
    /// </summary>
    public class WizardPage : UserControl
    {
        #region Data Members

        private RichTextBox pageInfo;
        private IContainer components = null;
        private Hashtable subPages;
        private ArrayList subPageList;
        private WizardPage parentPage;
        private Bitmap logo;
        private WizardPage activeSubPage;
        private OrientationPanel.Step navStep;
        private string pageID = string.Empty;
        private string headlineText = string.Empty;
        private string stepTitle = string.Empty;
        private string branchPageId = string.Empty;
        private bool visited;
        private bool skippable;
        private bool showPageInfo;
        private WizardForm wizard;
        private string helpKeyword = string.Empty;

        #endregion

        #region Constructors and Initialization

        /// <summary>
        /// This constructor is intened for the Designer/IDE
        /// since it has additional constraints that it cannot
        /// do less or more.
        /// </summary>
        public WizardPage()
        {
            // The Designer constructor leaves the wizard unset.
            Initialize();
        }

        /// <summary>
        /// Creates an instant of WizardPage and attaches 
        /// this instant to a WizardForm
        /// </summary>
        /// <param name="wizard">The WizardForm this page will attach to</param>
        public WizardPage(WizardForm wizard)
            : base()
        {
            // A page created through this constructor must belong to a wizard. The parent page may
            // be null for a top level page.
            if (wizard == null)
                throw new ArgumentNullException("wizard");

            this.wizard = wizard;
            Initialize();
        }

        /// <summary>
        /// Creates an instance of a WizardPage and attaches
        /// this instance to a WizardForm with a parent page
        /// </summary>
        /// <param name="wizard">The WizardForm the page will attach to</param>
        /// <param name="parentPage">The parent page for this instance</param>
        public WizardPage(WizardForm wizard, WizardPage parentPage)
            : base()
        {
            if (wizard == null)
                throw new ArgumentNullException("wizard");

            this.wizard = wizard;
            this.parentPage = parentPage;
            Initialize();
        }


        private void Initialize()
        {
            InitializeComponent();

            // Each page gets a distinct generated Id unless one is assigned. Sub page lookup keys
            // on this value.
            pageID = Guid.NewGuid().ToString();
            logo = Resources.Placeholder;
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Returns the WizardForm this page belongs to.
        /// </summary>
        protected WizardForm Wizard
        {
            get { return wizard; }
        }
        #endregion

        #region Initialization Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pageInfo = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // pageInfo
            // 
            this.pageInfo.BackColor = System.Drawing.SystemColors.Info;
            this.pageInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pageInfo.Location = new System.Drawing.Point(0, 256);
            this.pageInfo.Name = "pageInfo";
            this.pageInfo.ReadOnly = true;
            this.pageInfo.Size = new System.Drawing.Size(500, 44);
            this.pageInfo.TabIndex = 0;
            this.pageInfo.Text = "";
            // 
            // WizardPage
            // 
            this.Controls.Add(this.pageInfo);
            this.Name = "WizardPage";
            this.Size = new System.Drawing.Size(500, 300);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Public Setters and Getters

        /// <summary>
        /// Accessor/Mutator for the navigation step used by this page.
        /// </summary>
        internal OrientationPanel.Step NavStep
        {
            get { return navStep; }
            set { navStep = value; }
        }

        internal string BranchPageId
        {
            get { return branchPageId; }
            set { branchPageId = value; }
        }

        /// <summary>
        /// Specified the parent wizard page to this page.
        /// </summary>
        public WizardPage ParentPage
        {
            get { return parentPage; }
            set { parentPage = value; }
        }

        /// <summary>
        /// Determines if the information panel should be displayed
        /// or remain hidden.
        /// </summary>
        public bool ShowInfoPanel
        {
            get { return showPageInfo; }

            set
            {
                showPageInfo = value;
                // The visibility flag is copied to the panel now, and again on every Activate.
                pageInfo.Visible = showPageInfo;
            }
        }

        /// <summary>
        /// The pages identification. This value must be unqiue
        /// to distinguish between pages.
        /// </summary>
        public string Id
        {
            get { return pageID; }
            set { pageID = value; }
        }

        /// <summary>
        /// The headline text for this page
        /// </summary>
        public string Headline
        {
            get { return headlineText; }
            set
            {
                headlineText = value;

                // The wizard banner follows the headline only when the page is attached to a
                // WizardForm.
                if (wizard != null)
                {
                    wizard.HeadlineText = headlineText;
                }
            }
        }

        /// <summary>
        /// The step used in the ActiveNavigator
        /// </summary>
        public string StepTitle
        {
            get { return stepTitle; }
            set
            {
                stepTitle = value;

                // Before a step exists, the title is only stored and the step text is not updated.
                if (navStep != null)
                    navStep.Text = stepTitle;

            }
        }

        /// <summary>
        /// Determines if this page (and all descendents) are
        /// skippable when navigating through the wizard.
        /// </summary>
        public bool CanSkip
        {
            get { return skippable; }
            set { skippable = value; }
        }

        /// <summary>
        /// Determines if this page (and all descendents) are
        /// skippable when navigating through the wizard.
        /// </summary>
        [Obsolete("Use the CanSkip property instead")]
        public bool Skippable
        {
            get { return skippable; }
            set { skippable = value; }
        }

        /// <summary>
        /// Determines if this page has been visited or not.
        /// </summary>
        public bool Visited
        {
            get { return visited; }
            set { visited = value; }
        }

        /// <summary>
        /// The page's logo image displayed in a WizardForms 
        /// banner
        /// </summary>
        public Bitmap Logo
        {
            get { return logo; }
            set { logo = value; }
        }

        /// <summary>
        /// Returns the next sub page for this page
        /// </summary>
        public WizardPage NextSubPage
        {
            get
            {
                // this page has no sub pages so check its parent
                // for the next page.
                if (subPageList == null || subPageList.Count == 0)
                {
                    if (ParentPage != null)
                    {
                        return ParentPage.NextSubPage;
                    }
                    else
                    {
                        //this was the last page in the sub pages
                        //so that means the wizard is done.
                        return null;
                    }
                }

                int currentIndex = 0;

                // Before any sub page has been active, the search starts at index 0. Otherwise it
                // starts just after the active one. If the active page is last, or its id is not
                // in the list, the result is null.
                if (activeSubPage != null)
                {
                    currentIndex = subPageList.IndexOf(activeSubPage.Id);

                    if (currentIndex < 0 || currentIndex >= (subPageList.Count - 1))
                    {
                        return null;
                    }

                    currentIndex++;
                }

                WizardPage nextSubPage = null;

                for (int index = currentIndex; index < subPageList.Count; index++)
                {
                    nextSubPage = (WizardPage)subPages[subPageList[index]];

                    // BranchPage entries are passed over unless this page has selected that
                    // branch. The selected branch supplies its own next page, and if that comes
                    // back null the search continues with the following entries.
                    if ((nextSubPage is BranchPage))
                    {
                        if (this.BranchPageId == nextSubPage.Id)
                        {
                            WizardPage page = nextSubPage.NextSubPage;

                            if (page != null)
                                return page;
                        }
                    }
                    else
                    {
                        return nextSubPage;
                    }
                }

                return null;
            }

        }

        /// <summary>
        /// Returns the previous sub page for this page
        /// </summary>
        public WizardPage PreviousSubPage
        {
            get
            {
                if (activeSubPage == null)
                    return null;

                int currentIndex = subPageList.IndexOf(activeSubPage.Id);

                // At the first sub page, a page that lives inside a BranchPage steps back to the
                // page that owns the branch. The BranchPage is skipped because it is never shown
                // itself.
                if (currentIndex == 0)
                {
                    if (ParentPage is BranchPage)
                        return ParentPage.ParentPage;

                    // the previous page for this page is really
                    // just the previous page prior to the whole navigation graph
                    return null;
                }
                else
                {
                    // Only the sibling before the active one is returned. The search does not
                    // descend into that sibling's sub pages and does not skip BranchPages.
                    WizardPage prevSubPage = (WizardPage)subPages[subPageList[currentIndex - 1]];

                    return prevSubPage;
                }
            }
        }


        /// <summary>
        /// Returns the next active sub page as determined by the 
        /// current wizard page's HasActiveSubPage() method.
        /// </summary>
        public WizardPage ActiveSubPage
        {
            get { return activeSubPage; }
        }

        /// <summary>
        /// Returns the top most parent page for this page.
        /// </summary>
        public WizardPage TopMostPage
        {
            get
            {
                if (ParentPage == null)
                    return this;

                return ParentPage.TopMostPage;
            }
        }

        #endregion

        #region Utility Methods

        // Make sure the sub page lists are initialized.
        private void EnsureSubPageListsCreated()
        {
            if (subPages == null)
                subPages = new Hashtable();

            if (subPageList == null)
                subPageList = new ArrayList();
        }

        public bool HasBranchPage()
        {
            if (subPages == null || subPages.Count == 0)
                return false;

            // Only the first sub page is checked. CheckForBranchPage keeps every later sub page a
            // BranchPage once the first one is, so the first entry decides for all of them.
            WizardPage sp = (WizardPage)subPages[subPageList[0]];

            return (sp is BranchPage);
        }

        private void InsertNavStep(int index, WizardPage page)
        {
            WizardPage currentPage = null;

            //The first nav step for this page is being inserted.
            //so that means this page will become the nav step preceeding
            //the first page's nav step so insertpage works correctly.
            if (index > 0)
            {
                currentPage = (WizardPage)subPages[subPageList[index - 1]];
            }
            else
            {
                currentPage = this;
            }

            // Pages not yet attached to a navigator have no step, and then nothing is inserted.
            if (navStep != null && navStep.NavGuide != null)
                navStep.NavGuide.InsertStepAfterPage(currentPage, page);
        }

        /// <summary>
        /// This private method checks to see if the current 
        /// page contains a branch page and if it does then only 
        /// branch pages may exist as subpages.
        /// </summary>
        /// <param name="page"></param>
        private void CheckForBranchPage(WizardPage page)
        {
            if (HasBranchPage() && !(page is BranchPage))
            {
                WizardForm.ThrowException(Resources.CouldNotAddNonBranchPage);
            }
        }

        private bool InSelectedBranch(ref bool hasBranchParentPage)
        {
            hasBranchParentPage = false;

            // go through all ancestors and
            // check to see if the any of the ancestors are
            // branch pages.
            WizardPage page = this.ParentPage;
            // The loop body always returns, so only the parent is examined here and the rest of
            // the walk happens by recursion. The ref flag reports whether any BranchPage ancestor
            // was reached.
            while (page != null)
            {
                if (page is BranchPage)
                {
                    hasBranchParentPage = true;

                    //check to see if the branch parent page's parent has that branch page selected
                    if (page.ParentPage != null && page.ParentPage.BranchPageId == page.pageID)
                    {
                        return true;
                    }

                    return false;
                }

                return page.InSelectedBranch(ref hasBranchParentPage);
            }

            return false;
        }

        /// <summary>
        /// Determines if this instance is the selected branch for its parent.
        /// </summary>
        /// <returns>True if it is the selected branch; false otherwise.</returns>
        public bool IsSelectedBranch()
        {
            // This is true only for an exact BranchPage whose parent has selected its id. The
            // comparison ignores case under the current culture.
            return parentPage != null && this.GetType() == typeof(BranchPage) && String.Compare(parentPage.branchPageId, pageID, true, Application.CurrentCulture) == 0;
        }

        /// <summary>
        /// A page added under an unselected branch gets no navigation step until OnBranchChange
        /// selects that branch. BranchPages never get a step, nor hold steps for their own sub
        /// pages.
        /// </summary>
        internal bool OKToInsertNavStep(WizardPage page)
        {
            // Steps for a branch's pages are added by OnBranchChange when the branch is selected.
            if (this is BranchPage || page is BranchPage)
                return false;

            if (page.ParentPage != null)
            {
                bool hasBranchParentPage = false;

                if (page.InSelectedBranch(ref hasBranchParentPage))
                {
                    return true;
                }

                if (hasBranchParentPage)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A sub page of another page that is inserted elsewhere is moved: it leaves that page's
        /// lists and the navigator first, keeping its own sub pages.
        /// </summary>
        private void LeaveParentPage()
        {
            if (ParentPage != null && ParentPage.SubPageCount > 0)
            {
                ParentPage.subPages.Remove(Id);
                ParentPage.subPageList.Remove(Id);
                if (navStep != null)
                    RemoveBranchNavSteps(this);
            }
        }

        private void CheckForConfirmationPage()
        {
            if (this is ConfirmationPage)
                throw new Exception(Resources.ConfirmationPageNoSubPage);
        }

        #endregion

        #region Sub Page Methods

        /// <summary>
        /// Adds a wizard page as a sub page.
        /// </summary>
        /// <param name="page">The wizard page to add</param>
        /// <returns>The index the page was added into the list.</returns>
        public int AddSubPage(WizardPage page)
        {
            if (page == null)
                throw new ArgumentNullException("page");

            // A ConfirmationPage can never hold sub pages.
            CheckForConfirmationPage();

            EnsureSubPageListsCreated();

            // Check to see if the current page has branch pages
            // if this page does contain branch pages then
            // any new sub pages must also be a branch page.
            CheckForBranchPage(page);

            // Hashtable.Add throws ArgumentException on a duplicate key, so two sub pages with the
            // same Id cannot share a parent. BranchPage and ConfirmationPage assign fixed Ids in
            // InitializeComponent, which replaces the generated GUID. A second page of the same
            // kind needs a new Id before it is added.
            subPages.Add(page.pageID, page);
            int index = subPageList.Count;

            // add the id to the subpage list so we preserve that this
            // page was added a sub page to its parent page
            subPageList.Add(page.pageID);

            if (subPageList.Count > index)
            {
                // The parent link must be set before OKToInsertNavStep, because that method walks
                // ParentPage to find branch ancestors.
                page.ParentPage = this;
                if (OKToInsertNavStep(page))
                {
                    //insert the page's navigation step
                    InsertNavStep(index, page);

                    Wizard.EnableNavigationSteps();
                    Wizard.EnableNavigationButtons();
                }
            }

            return index;
        }

        /// <summary>
        /// Inserts a sub page into a specific index before the index
        /// of the specified page id.
        /// </summary>
        /// <param name="pageId">The page id to insert this before.</param>
        /// <param name="page">The wizard page to insert.</param>
        /// <returns>The position the new sub page was inserted into. </returns>
        /// <remarks>If the page is already a sub page of another page then
        /// this will move that page and make it a child of the parent
        /// page this is called on. </remarks>
        public int InsertSubPageBefore(string pageId, WizardPage page)
        {
            if (page == null)
                throw new ArgumentNullException("page");

            CheckForConfirmationPage();

            EnsureSubPageListsCreated();

            // Check to see if the current page has branch pages
            // if this page does contain branch pages then
            // any new sub pages must also be a branch page.
            CheckForBranchPage(page);

            //if the page already exists then throw an exception telling the user they
            //can't do that
            if (subPages.ContainsKey(page.Id))
                WizardForm.ThrowException(Resources.CouldNotInsertSubPageExists, page.Id);


            // The index of the page to insert the subpage before.
            int index = subPageList.IndexOf(pageId);

            // Make sure the page information to add before exists.
            if (index < 0 || index > (subPageList.Count - 1))
                WizardForm.ThrowException(Resources.CouldNotInsertSubPageBeforeNotExist, page.Id, pageId, pageId);


            page.LeaveParentPage();

            subPages.Add(page.pageID, page);
            // Both collections must stay in step. subPages maps id to page, while subPageList
            // alone holds the order.
            subPageList.Insert(index, page.Id);
            page.ParentPage = this;

            if (OKToInsertNavStep(page))
            {
                InsertNavStep(index, page);

                Wizard.EnableNavigationSteps();
                Wizard.EnableNavigationButtons();
            }

            return index;
        }

        /// <summary>
        /// Inserts a sub page into a specific index before the index
        /// of the specified page id.
        /// </summary>
        /// <param name="index">The index to insert before.</param>
        /// <param name="page">The wizard page to insert.</param>
        /// <returns>The position the new sub page was inserted into. </returns>
        /// <remarks>If the page is already a sub page of another page then
        /// this will move that page and make it a child of the parent
        /// page this is called on. </remarks>
        public int InsertSubPageBefore(int index, WizardPage page)
        {
            // The index is turned into the id at that position. An index out of range throws
            // ArgumentOutOfRangeException before any checks run.
            return InsertSubPageBefore((string)subPageList[index], page);
        }

        /// <summary>
        /// Inserts a sub page into a specific index after the index
        /// of the specified page id.
        /// </summary>
        /// <param name="pageId">The page id to insert this after.</param>
        /// <param name="page">The wizard page to insert.</param>
        /// <returns>The position the new sub page was inserted into. </returns>
        /// <remarks>If the page is already a sub page of another page then
        /// this will move that page and make it a child of the parent
        /// page this is called on. </remarks>
        public int InsertSubPageAfter(string pageId, WizardPage page)
        {
            if (page == null)
                throw new ArgumentNullException("page");

            CheckForConfirmationPage();

            EnsureSubPageListsCreated();

            // Check to see if the current page has branch pages
            // if this page does contain branch pages then
            // any new sub pages must also be a branch page.
            CheckForBranchPage(page);

            //if the page already exists then throw an exception telling the user they
            //can't do that
            if (subPages.ContainsKey(page.Id))
                WizardForm.ThrowException(Resources.CouldNotInsertSubPageExists, page.Id);


            // The index of the page to insert the subpage after.
            int index = subPageList.IndexOf(pageId);

            // Make sure the page information to add after exists.
            if (index < 0 || index > (subPageList.Count - 1))
                WizardForm.ThrowException(Resources.CouldNotInsertSubPageBeforeNotExist, page.Id, pageId, pageId);


            page.LeaveParentPage();

            subPages.Add(page.pageID, page);
            // Example: with sub pages [A, B], inserting after A puts the new page at index 1,
            // giving [A, new, B].
            subPageList.Insert(index + 1, page.Id);
            page.ParentPage = this;

            if (OKToInsertNavStep(page))
            {
                // InsertNavStep anchors on the entry at index, which is the page inserted after,
                // so the new step follows that page's step.
                InsertNavStep(index + 1, page);

                Wizard.EnableNavigationSteps();
                Wizard.EnableNavigationButtons();
            }

            return index + 1;
        }

        /// <summary>
        /// Inserts a sub page into a specific index after the index
        /// of the specified page id.
        /// </summary>
        /// <param name="index">The index to insert this after.</param>
        /// <param name="page">The wizard page to insert.</param>
        /// <returns>The position the new sub page was inserted into. </returns>
        /// <remarks>If the page is already a sub page of another page then
        /// this will move that page and make it a child of the parent
        /// page this is called on. </remarks>
        public int InsertSubPageAfter(int index, WizardPage page)
        {
            // As with InsertSubPageBefore, the index is resolved to an id first.
            return InsertSubPageAfter((string)subPageList[index], page);
        }

        /// <summary>
        /// Removes a given page from the parent page's list of sub pages. If the page
        /// is currently activated or the wizard's current page this will throw an exception
        /// because you cannot remove a wizard page that is currently active.
        /// </summary>
        /// <param name="pageId">The identifier of the page to remove</param>
        public void RemoveSubPage(string pageId)
        {
            if (pageId == null)
                throw new ArgumentNullException("pageId");

            //The subpage to remove doesn't exist so throw an exception
            if (subPages == null || subPages.Count == 0)
                WizardForm.ThrowException(Resources.CouldNotRemoveSubPageListEmpty, pageId);


            if (subPageList == null || subPageList.Count == 0)
                WizardForm.ThrowException(Resources.CouldNotRemoveSubPageListEmpty, pageId);


            WizardPage page = (WizardPage)subPages[pageId];

            // Make sure the page information to remove actually exists.
            if (page == null)
                WizardForm.ThrowException(Resources.CouldNotRemoveSubPageNotInList, pageId);
            else if (page == Wizard.ActivePage)
                WizardForm.ThrowException(Resources.CouldNotRemoveActiveSubPage);
            else if (page.HasActiveSubPage())
                WizardForm.ThrowException(Resources.CouldNotRemoveSubPageWithActiveSubPage);

            // Descendants are removed first so their navigation steps leave the navigator too.
            if (page.SubPageCount > 0)
            {
                page.RemoveAllSubPages();
            }

            if (page.navStep != null)
            {
                page.navStep.NavGuide.RemoveStep(page);
            }

            // The id is removed from both collections, keeping the lookup table and the ordered
            // list the same size.
            subPages.Remove(pageId);
            subPageList.Remove(pageId);

            // renable the wizard navigation buttons because one page has been removed.
            Wizard.EnableNavigationSteps();
            Wizard.EnableNavigationButtons();
        }

        /// <summary>
        /// Removes the sub page at the given index
        /// </summary>
        /// <param name="index">The index of the sub page to 
        /// remove</param>
        public void RemoveSubPage(int index)
        {
            if (subPages == null || subPages.Count == 0)
                WizardForm.ThrowException(Resources.CouldNotRemoveSubPageListEmptyIndex, index);


            if (subPageList == null || subPageList.Count == 0)
                WizardForm.ThrowException(Resources.CouldNotRemoveSubPageListEmptyIndex, index);


            // An index out of range throws ArgumentOutOfRangeException from the ArrayList.
            string pageId = (string)subPageList[index];
            RemoveSubPage(pageId);
        }

        /// <summary>
        /// Removes all sub pages in this wizard page
        /// </summary>
        public void RemoveAllSubPages()
        {
            // Removing index 0 shifts the rest down, so the loop runs until the list is empty. It
            // throws part way through if a sub page is active, leaving the earlier ones removed.
            while (SubPageCount > 0)
            {
                RemoveSubPage(0);
            }
        }

        /// <summary>
        /// Determines if the active page is not the current page
        /// and that the current page does not have an active sub page.
        /// </summary>
        /// <returns></returns>
        public bool IsRemovable()
        {
            bool isRemovable = (Wizard.ActivePage != this);
            isRemovable = (isRemovable && !HasActiveSubPage());

            return isRemovable;
        }

        /// <summary>
        /// Determines if a given page is a sub page of this page
        /// </summary>
        /// <param name="page">The page to check.</param>
        /// <returns>True if 'page' is a sub page of this page and
        /// false otherwise.</returns>
        public bool IsSubPage(WizardPage page)
        {
            if (this.SubPageCount > 0)
            {
                // The direct lookup is tried first; after that each sub page's own subtree is
                // searched in list order.
                if (subPages.ContainsKey(page.Id))
                    return true;

                for (int i = 0; i < subPageList.Count; i++)
                {
                    if (((WizardPage)subPages[subPageList[i]]).IsSubPage(page))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines the number of sub pages this wizard page contains
        /// </summary>
        public int SubPageCount
        {
            get
            {
                if (subPageList == null)
                    return 0;

                return subPageList.Count;
            }
        }

        /// <summary>
        /// Gets a specific subpage as specifed by the user
        /// </summary>
        /// <param name="pageId">The page identifier to get</param>
        /// <returns>The page as specifed by the pageId, or 
        /// null if no page exists</returns>
        public WizardPage GetSubPage(string pageId)
        {
            if (pageId == null)
                throw new ArgumentNullException("pageId");

            // An empty page throws instead of returning null. The recursive search below asks only
            // the sub pages that have sub pages of their own.
            if (subPages == null || subPages.Count == 0)
                WizardForm.ThrowException(Resources.CouldNotGetSubPageListEmpty, pageId);


            if (subPages.ContainsKey(pageId))
                return (WizardPage)subPages[pageId];


            WizardPage foundPage = null;
            for (int i = 0; i < subPages.Count; i++)
            {
                foundPage = (WizardPage)subPages[subPageList[i]];
                foundPage = foundPage.SubPageCount > 0 ? foundPage.GetSubPage(pageId) : null;

                //found it stop
                if (foundPage != null)
                    return foundPage;
            }

            return null;
        }

        /// <summary>
        /// Returns a specific sub page as identified by 
        /// the given index.
        /// </summary>
        /// <param name="index">The index to retrieve</param>
        /// <returns>The wizard page in the index specified, or null
        /// if the index provided doesn't exist</returns>
        public WizardPage GetSubPage(int index)
        {
            //the subpage list is empty so throw an exception
            if (subPageList == null || subPageList.Count == 0)
                WizardForm.ThrowException(Resources.CouldNotGetSubPageListEmptyIndex, index);


            return (WizardPage)subPages[subPageList[index]];
        }

        /// <summary>
        /// Determines wether or not this page has an
        /// active page as specified by the user. If a page
        /// does not specifiy an active page then it returns
        /// false.
        /// </summary>
        /// <returns></returns>
        public bool HasActiveSubPage()
        {
            if (subPages == null || subPages.Count == 0)
                return false;

            // This compares this page's own active sub page with the wizard's active page, then
            // asks each child the same thing for deeper levels.
            if (this.activeSubPage != null && this.activeSubPage == Wizard.ActivePage)
                return true;

            foreach (WizardPage page in subPages.Values)
            {
                if (page.HasActiveSubPage())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the display indentation level respective 
        /// of the branch pages. This is useful for indenting
        /// the hierarchical tree correctly. This method assumes
        /// a wizard page always has a parent page. 
        /// </summary>
        public int IndentationLevel
        {
            // BranchPages add no depth. Example: a page under a BranchPage under a top page gets
            // level 1, the same as a direct sub page of that top page.
            get
            {
                int level = 0;

                WizardPage page = this.ParentPage;
                while (page != null)
                {
                    if (!(page is BranchPage))
                        level++;

                    page = page.ParentPage;
                }

                return level;
            }
        }


        /// <summary>
        /// Enable and disable the wizard pages navigation step
        /// this way the user cannot select the page. This method
        /// does not control if NextSubPage or PreviousSubPage
        /// will auto skip this page.
        /// </summary>
        /// <param name="enable">True to enable the navigation step; false to disable the
        /// navigation step. </param>
        public void EnableStep(bool enable)
        {
            // This needs a navigation step. A page with none throws NullReferenceException.
            navStep.Enabled = enable;
        }
        #endregion

        #region Activation/Deactivation Methods

        /// <summary>
        /// Activates this wizard page.
        /// </summary>
        /// <returns>True if the page was activated; false otherwise</returns>
        internal bool Activate()
        {
            // A false from OnActivate stops activation before any state changes.
            if (!OnActivate())
                return false;

            // The parent records this page as active, and NextSubPage and PreviousSubPage use that
            // record.
            if (ParentPage != null)
                ParentPage.activeSubPage = this;

            pageInfo.Visible = ShowInfoPanel;

            visited = true;
            this.Visible = true;

            // The wizard is told only after the page is marked visited and made visible, and
            // OnActivated runs last.
            Wizard.ActivatePage(this);

            OnActivated();

            return true;
        }

        /// <summary>
        /// Deactivates this wizard page.
        /// </summary>
        /// <returns>True if the page was deactivated; false otherwise</returns>
        internal bool Deactivate()
        {
            // A false from OnDeactivate leaves the page active and visible.
            if (!OnDeactivate())
                return false;

            // Clearing the parent's record means the parent's NextSubPage starts again from its
            // first sub page.
            if (ParentPage != null)
                ParentPage.activeSubPage = null;

            navStep.Selected = false;
            this.Visible = false;

            OnDeactivated();

            return true;
        }
        #endregion

        #region Activation Virtual Methods
        /// <summary>
        /// Called when the wizard page is about to be activated/shown.
        /// Overriding this method allows you to stop this page from
        /// being activated.
        /// </summary>
        /// <returns>True if the page can be activated; false otherwise</returns>
        public virtual bool OnActivate()
        {
            return true;
        }

        /// <summary>
        /// Called when the wizard page has been activated/shown. Overriding
        /// this method just lets you know the page has been activated.
        /// </summary>
        public virtual void OnActivated()
        {
        }

        /// <summary>
        /// Called when the wizard page is about to be deactivated/hidden.
        /// Overriding this method allows you to stop this page from
        /// being deactivated.
        /// </summary>
        /// <returns>True if the page can be deactivated; false otherwise.</returns>
        public virtual bool OnDeactivate()
        {
            return true;
        }

        /// <summary>
        /// Called when the wizard page has been deactivated/hidden. Overriding
        /// this method just lets you know the page has been deactivated.
        /// </summary>
        public virtual void OnDeactivated()
        {
        }

        /// <summary>
        /// Can be called by the next and preivous sub page methods to 
        /// for what to do when going next or previous. If next is called
        /// and a sub page can be skipped, if this method returns false the
        /// skipped page will not be visited and the next page will be the
        /// skipped page. If this method returns true the skipped page will
        /// be shown. The same goes for if previous is called.
        /// </summary>
        /// <param name="fromPage"></param>
        /// <param name="toPage"></param>
        /// <returns>If the fromPage is being skipped, true to go to toPage or false
        /// to go to the skipped pages next page. If fromPage is not being skipped
        /// this method always returns true no manner what. If true this method
        /// also sets the parent page's branch page id if the toPage is a sub page
        /// of a branch page.</returns>
        /// <remarks>Overriding this method alows you to make the decision of what page
        /// to go to next or previous. This only applies to skippable pages. If you
        /// do not override this method then the toPage will be the next or previous
        /// page to go to. If you override this method you should return true in all
        /// cases except when the skippable page has to be skipped. </remarks>
        public virtual bool OnSkip(WizardPage fromPage, WizardPage toPage)
        {
            return true;
        }

        /// <summary>
        /// This method is called to do the branch changing for this page. This
        /// method should be the only method to call to do the branching and
        /// have the wizard correctly add or remove nav steps and enable/disable
        /// navigation states. If you do not call this method the branching
        /// may not work correctly and the wizard will come out of sync.
        /// </summary>
        /// <param name="branchPageId">The branch page id of the page to branch to.</param>
        public void OnBranchChange(string branchPageId)
        {
            // Selecting the branch that is already selected does nothing.
            if (this.branchPageId != branchPageId)
            {
                if (subPages == null || subPages.Count == 0)
                    WizardForm.ThrowException(Resources.NoBranchPage, Id);

                string previousBranchPageId = this.branchPageId;


                try
                {
                    // The entry is cast to BranchPage before the null check. A selected id that
                    // names an ordinary sub page throws InvalidCastException, which the catch
                    // below undoes and rethrows.
                    BranchPage bp = (BranchPage)subPages[branchPageId];

                    if (bp == null)
                        WizardForm.ThrowException(Resources.BranchNotExist, branchPageId);

                    // An empty branch is refused, since selecting it would add no pages to follow.
                    if (bp.SubPageCount == 0)
                        WizardForm.ThrowException(Resources.BranchNoSubpage, branchPageId);

                    //go through the current branch page removing any steps if it's still there
                    if (this.branchPageId != null && this.branchPageId.Length > 0)
                    {
                        RemoveBranchNavSteps((BranchPage)subPages[this.branchPageId]);
                    }

                    this.branchPageId = branchPageId;

                    // precPage starts at this page and AddBranchNavSteps advances it by reference.
                    // Each step is therefore inserted after the one before it, and the branch's
                    // pages keep their list order in the navigator.
                    WizardPage precPage = this;
                    foreach (string id in bp.subPageList)
                    {
                        this.AddBranchNavSteps(ref precPage, (WizardPage)bp.subPages[id]);
                    }

                    // Both refreshes run after the step list changes, so enabled steps and buttons
                    // match the new branch.
                    Wizard.EnableNavigationSteps();
                    Wizard.EnableNavigationButtons();

                    //update the subtitle since the navigator could have changed it.
                    Wizard.UpdateTitle();
                }
                catch (Exception)
                {
                    //put it back the way it was as we encountered problems.
                    this.branchPageId = previousBranchPageId;
                    throw;
                }
            }
        }

        /// <summary>
        /// Adds a page to the wizard's navigation
        /// </summary>
        /// <param name="page">The page to add.</param>
        internal void AddBranchNavSteps(ref WizardPage precPage, WizardPage page)
        {
            navStep.NavGuide.InsertStepAfterPage(precPage, page);

            // The page just inserted becomes the anchor for the next insertion, and the caller
            // sees this through the ref argument.
            precPage = page;

            if (page.subPages == null || page.subPages.Count == 0)
                return;

            WizardPage subPage = (WizardPage)page.subPages[page.subPageList[0]];

            // self-branches can only have branch pages
            // as sub pages, so if this sub page
            // is a branch page there is nothing more to add
            if (subPage is BranchPage)
                return;

            foreach (string key in page.subPageList)
            {
                AddBranchNavSteps(ref precPage, (WizardPage)page.subPages[key]);
            }
        }

        /// <summary>
        /// Removes a branch pages navigation step.
        /// </summary>
        /// <param name="page">The page to remove.</param>
        private void RemoveBranchNavSteps(WizardPage page)
        {
            // Children are removed before their parent, so every descendant step leaves the
            // navigator along with the branch page.
            if (page.subPageList != null)
            {
                foreach (string key in page.subPageList)
                {
                    RemoveBranchNavSteps((WizardPage)page.subPages[key]);
                }
            }

            navStep.NavGuide.RemoveStep(page);
        }

        #endregion

        #region Accessor Methods

        /// <summary>
        /// Determines if this page should not be deactivated
        /// for what ever reason it may be.
        /// </summary>
        public virtual bool CanDeactivate
        {
            get { return true; }
        }

        /// <summary>
        /// Determines when this page can be activated; for
        /// what ever reason it may be.
        /// </summary>
        public virtual bool CanActivate
        {
            get { return true; }
        }

        /// <summary>
        /// Determines if all of the data in this page and in
        /// all sub pages of this page is valid.
        /// </summary>
        public virtual bool IsDataValid
        {
            get
            {
                if (subPages != null)
                {
                    // Every sub page is checked, whatever the branch selection, so pages in an
                    // unselected branch can also make the data invalid.
                    foreach (WizardPage page in subPages.Values)
                    {
                        if (!page.IsDataValid)
                            return false;
                    }
                }

                return true;
            }
        }
        #endregion


        /// <summary>
        /// The help keyword associated with this page.
        /// </summary>
        public string HelpKeyword
        {
            get { return helpKeyword; }
            set { helpKeyword = value; }
        }
    }
    #endregion

    #region Wizard Framework Pages

    /// <summary>
    /// This page does nothing except provide a way
    /// for developers to be able to create self-branching
    /// pages. Each branch page defines a possible next
    /// branch that the wizard can follow
    /// </summary>
    public sealed class BranchPage : WizardPage
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The Designer constructor leaves the wizard unset, so the Wizard property is null for a
        /// page built this way. Calls that reach Wizard, such as adding sub pages with navigation
        /// steps or activating, need a page created with a WizardForm.
        /// </summary>
        public BranchPage()
            : base()
        {
            InitializeComponent();
        }

        public BranchPage(WizardForm wizard, WizardPage parentPage)
            : base(wizard, parentPage)
        {
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // BranchPage
            // 
            this.Headline = "BranchPage";
            this.Id = "BranchPage";
            this.Name = "BranchPage";

        }
        #endregion
    }

    /// <summary>
    /// This page acts as the confirmation panel that
    /// tells users wether or not the wizard was able
    /// to execute all commands.
    /// </summary>
    public sealed class ConfirmationPage : WizardPage
    {
        #region Person-Generated Methods

        #region Constructors

        /// <summary>
        /// This constructor is intened for the Designer/IDE
        /// since it has constraints that it cannot do less
        /// or more.
        /// </summary>
        public ConfirmationPage()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates an instant of ConfirmationPage and attaches 
        /// this instant to a WizardForm
        /// </summary>
        /// <param name="wizard">The WizardForm this page will attach 
        /// to</param>
        public ConfirmationPage(WizardForm wizard)
            : base(wizard)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates an instance of a ConfirmationPage and attaches
        /// this instance to a WizardForm with a parent page
        /// </summary>
        /// <param name="wizard">The WizardForm the page will attach 
        /// to</param>
        /// <param name="parentPage">The parent page for this instance
        /// </param>
        public ConfirmationPage(WizardForm wizard, WizardPage parentPage)
            : base(wizard, parentPage)
        {
            InitializeComponent();
        }

        #endregion

        #region Public Setters and Getters

        /// <summary>
        /// The summary title for this confirmation page.
        /// </summary>
        public string ActionTitle
        {
            get { return actionTitle.Text; }
            set { actionTitle.Text = value; }
        }

        /// <summary>
        /// The instruction text for this confirmation page.
        /// </summary>
        public string InstructionText
        {
            get { return instructionLabel.Text; }
            set { instructionLabel.Text = value; }
        }

        #endregion

        #region Overriden Activation Methods

        /// <summary>
        /// Overriden so we can control what happens when this
        /// page is active or then shown.
        /// </summary>
        public override void OnActivated()
        {
            //Since this is the confirmation page disable the navigation
            //guide because the user shouldn't be able to jump through
            //the navigation steps.
            this.NavStep.NavGuide.Enabled = false;

            //Disable every button except cancel as it is what is supposed
            //to close the window.
            this.Wizard.EnableButton(ButtonType.Previous, false);
            // With Previous, Next and Finish disabled, only the Cancel button, relabelled below,
            // can close the wizard.
            this.Wizard.EnableButton(ButtonType.Next, false);
            this.Wizard.EnableButton(ButtonType.Finish, false);

            //Change the cancel text to close text.
            this.Wizard.SetButtonText(ButtonType.Cancel, Resources.Close);
        }

        #endregion

        #endregion

        #region Component Designer generated code

        #region Initialize Component Fields

        private System.Windows.Forms.Label actionTitle;
        private System.Windows.Forms.Label detailLabel;
        private System.Windows.Forms.Label instructionLabel;
        private System.Windows.Forms.Panel lvPanel;
        private System.Windows.Forms.ListView detailListView;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ColumnHeader statusColumnHeader;
        private System.Windows.Forms.ColumnHeader descriptionColumnHeader;
        private System.ComponentModel.IContainer components = null;

        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfirmationPage));
            this.actionTitle = new System.Windows.Forms.Label();
            this.detailLabel = new System.Windows.Forms.Label();
            this.instructionLabel = new System.Windows.Forms.Label();
            this.lvPanel = new System.Windows.Forms.Panel();
            this.detailListView = new System.Windows.Forms.ListView();
            this.statusColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.descriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lvPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // actionTitle
            // 
            this.actionTitle.AutoSize = true;
            this.actionTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionTitle.Location = new System.Drawing.Point(0, 0);
            this.actionTitle.Name = "actionTitle";
            this.actionTitle.Size = new System.Drawing.Size(504, 16);
            this.actionTitle.TabIndex = 2;
            this.actionTitle.Text = "The wizard detected the following problems when configuring the data adapter \"odb" +
                "cDataAdapter1.\"";
            // 
            // detailLabel
            // 
            this.detailLabel.AutoSize = true;
            this.detailLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.detailLabel.Location = new System.Drawing.Point(0, 16);
            this.detailLabel.Name = "detailLabel";
            this.detailLabel.Size = new System.Drawing.Size(42, 16);
            this.detailLabel.TabIndex = 3;
            this.detailLabel.Text = "Details:";
            // 
            // instructionLabel
            // 
            this.instructionLabel.AutoSize = true;
            this.instructionLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.instructionLabel.Location = new System.Drawing.Point(0, 305);
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Size = new System.Drawing.Size(165, 16);
            this.instructionLabel.TabIndex = 5;
            this.instructionLabel.Text = "To finish the wizard, click Close.";
            // 
            // lvPanel
            // 
            this.lvPanel.Controls.Add(this.detailListView);
            this.lvPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPanel.Location = new System.Drawing.Point(0, 32);
            this.lvPanel.Name = "lvPanel";
            this.lvPanel.Size = new System.Drawing.Size(477, 273);
            this.lvPanel.TabIndex = 6;
            // 
            // detailListView
            // 
            this.detailListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                              this.statusColumnHeader,
                                                                                              this.descriptionColumnHeader});
            this.detailListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.detailListView.Location = new System.Drawing.Point(0, 0);
            this.detailListView.Name = "detailListView";
            this.detailListView.Size = new System.Drawing.Size(477, 273);
            this.detailListView.StateImageList = this.imageList;
            this.detailListView.TabIndex = 0;
            this.detailListView.View = System.Windows.Forms.View.Details;
            // 
            // statusColumnHeader
            // 
            this.statusColumnHeader.Text = "Status";
            this.statusColumnHeader.Width = 20;
            // 
            // descriptionColumnHeader
            // 
            this.descriptionColumnHeader.Text = "Description";
            this.descriptionColumnHeader.Width = 425;
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ConfirmationPage
            // 
            this.Controls.Add(this.lvPanel);
            this.Controls.Add(this.instructionLabel);
            this.Controls.Add(this.detailLabel);
            this.Controls.Add(this.actionTitle);
            this.Headline = "Confirmation";
            this.Id = "ConfirmationPage";
            this.Name = "ConfirmationPage";
            this.Size = new System.Drawing.Size(477, 365);
            this.StepTitle = "Confirmation";
            this.Controls.SetChildIndex(this.actionTitle, 0);
            this.Controls.SetChildIndex(this.detailLabel, 0);
            this.Controls.SetChildIndex(this.instructionLabel, 0);
            this.Controls.SetChildIndex(this.lvPanel, 0);
            this.lvPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
