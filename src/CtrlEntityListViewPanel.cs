/*
 * Provides a list-view panel for entity items of type T, holding the bar manager, dock controls,
 * popup menu and menu buttons it works with. The constructor sets up a logger, then builds the
 * designer controls, then calls ConfigureToolbarState, InitListViewEvents and RegisterDropTargets
 * in that order. WndProc watches window messages and raises FullyPainted once, on the first paint
 * message after the base handler has run, using the hasPainted flag as its only state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Entity;

/// <summary>
/// Summary description for CtrlEntityListViewPanel.
/// </summary>
public partial class CtrlEntityListViewPanel<T> : CtrlListViewPanel where T : IEntityItem
{
    #region Private Instance Fields

    /// <summary>
    /// Created first in the constructor, before any other setup step runs.
    /// </summary>
    private readonly ILogger logger;
    private BarDockControl topDock;
    private BarDockControl bottomDock;
    private BarDockControl leftDock;
    private BarDockControl rightDock;
    protected BarManager m_barManager;
    /// <summary>
    /// Holds the menu buttons of this panel as a list, kept apart from the individual button
    /// fields.
    /// </summary>
    private IList<BarButtonItem> AllMenuButtons;
    private BarButtonItem NewEntityButton;
    private BarButtonItem ProjectContactButton;
    private BarButtonItem ProjectCompanyButton;
    private BarButtonItem CopyButton;
    private BarButtonItem CopyEmailAddressButton;
    private BarButtonItem DisableButton;
    private BarSubItem DisplaySubItem;
    private BarButtonItem DisplayNameButton;
    private BarButtonItem DisplayCaptionButton;
    private BarButtonItem EditButton;
    private BarButtonItem EnableButton;
    private BarButtonItem MapButton;
    private BarButtonItem AppointmentButton;
    private BarSubItem CalendarShareSubItem;
    private BarButtonItem BulkEmailButton;
    private BarSubItem EmailSubItem;
    private BarButtonItem EmailButton;
    private BarButtonItem EmailOthersButton;
    private BarButtonItem NoteButton;
    private BarButtonItem RosterButton;
    private BarButtonItem AddToRosterButton;
    private BarButtonItem TaskButton;
    private BarButtonItem OpportunityButton;
    private BarButtonItem EstimateButton;
    private BarButtonItem InvoiceButton;
    private BarButtonItem WaybillButton;
    private BarButtonItem TicketButton;
    private BarButtonItem PhoneCallButton;
    private BarButtonItem ContextActionButton;
    private BarButtonItem DeleteButton;
    private BarButtonItem RemoveButton;
    private BarButtonItem ShowDisabledButton;
    private BarButtonItem SummaryButton;
    private BarSubItem mnuSort;
    protected BarButtonItem m_mnuSortAsc;
    protected BarButtonItem m_mnuSortDsc;
    private BarButtonItem CreateTimeSortAscButton;
    private BarButtonItem CreateTimeSortDescButton;
    private BarButtonItem ModifyTimeSortAscButton;
    private BarButtonItem ModifyTimeSortDescButton;
    private BarButtonItem OneLineDisplayButton;
    private BarButtonItem MultipleLineDisplayButton;
    private BarButtonItem LastContactTimeSortAscButton;
    private BarButtonItem LastContactTimeSortDescButton;
    private BarButtonItem DialSortAscButton;
    private BarButtonItem DialSortDescButton;
    protected BarCheckItem m_mnuSortType;
    protected BarCheckItem m_mnuSortName;
    private BarButtonItem InternetButton;
    protected PopupMenu m_ppuMain;
    private BarButtonItem PasteLinkButton;
    private BarButtonItem CutItem;
    private BarCheckItem ShowTypeItem;
    private BarButtonItem AddToProjectItem;
    private BarButtonItem LetterButton;
    private BarSubItem LetterSubItem;
    private BarButtonItem LetterOtherButton;
    private BarButtonItem EditStatusItem;
    private BarButtonItem EditPercentItem;
    private BarButtonItem FacebookButton;
    private BarButtonItem TwitterButton;
    private BarButtonItem LinkedInButton;
    private BarButtonItem PrintDetailsButton;
    private BarButtonItem CopyDetailsButton;
    private BarButtonItem MergeButton;
    private IContainer components;
    private BarButtonItem DuplicatesButton;
    private BarDockControl auxTopDock;
    private BarDockControl auxBottomDock;
    private BarDockControl auxLeftDock;
    private BarDockControl auxRightDock;
    private BarButtonItem TaskWorkflowButton;
    private BarButtonItem SmsButton;
    private BarButtonItem BulkSmsButton;
    private BarButtonItem BulkEmailAnalyticsButton;
    private BarButtonItem BirthdayAlarmButton;
    /// <summary>
    /// Records whether the first paint message has been handled, so FullyPainted fires once per
    /// panel instance.
    /// </summary>
    private bool hasPainted;
    /// <summary>
    /// Printing and text-copy delegates of this panel's nested handler types, kept as fields so one
    /// instance of each can be held.
    /// </summary>
    private CtrlEntityListViewPanel<T>.PrintEntityHandler printDelegate;
    private CtrlEntityListViewPanel<T>.CopyTextHandler copyTextDelegate;
    private IList<BarButtonItem> FormConfigMenuItems;
    /// <summary>
    /// Handlers for link and entity-item add, update and remove events, kept as fields so the same
    /// instances stay reachable.
    /// </summary>
    private LinkEventHandler NewLinkHandler;
    private LinkEventHandler RemoveLinkHandler;
    private RemoveEntityItemEventHandler RemoveEntityItemHandler;
    private UpdateEntityItemEventHandler UpdateEntityItemHandler;
    private AddEntityItemEventHandler AddEntityItemHandler;
    /// <summary>The name this panel subscribes to the host's events under.</summary>
    private const string ADDCONTACTNAME = "CtrlEntityListViewPanel";
    /// <summary>The module that takes SMS messages dropped onto a record.</summary>
    private const string MODULE_NAME = PELDEBEX.ServerCluster.Module.ModuleId.SMS;

    #endregion

    #region Constructors

    /// <summary>
    /// Constructor to initialize this.
    /// </summary>
    /// <param name="parent">The multi-panel parent for this.</param>
    public CtrlEntityListViewPanel(IMultiPanel parent) : base(parent)
    {
        // Names the logger after the type that declares the running constructor; the ?. passes
        // null if no method information is returned.
        logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        //Required by the designer
        InitializeComponent();

        // Runs only after InitializeComponent, since the designer call is what builds the controls
        // this setup and the two steps after it work with.
        ConfigureToolbarState();

        InitListViewEvents();

        RegisterDropTargets();
    }

    #endregion

    #region Public Instance Properties

    /// <summary>
    /// Raised from WndProc with this as sender and null as the event args, so handlers should not
    /// read the args. A handler added after the first paint does not receive it.
    /// </summary>
    public event EventHandler FullyPainted;

    #endregion

    #region Protected Instance Methods

    protected override void WndProc(ref Message m)
    {
        // The base handler runs first, so the window has processed its paint before FullyPainted
        // is raised.
        base.WndProc(ref m);

        if (m.Msg == 0x000F && !hasPainted)   // WM_PAINT first time
        {
            // The flag is set before the event is raised, so a paint message triggered from within
            // a handler does not raise the event again.
            hasPainted = true;
            // With no subscribers nothing is raised, yet the flag stays set, so the event is not
            // raised on any later paint.
            FullyPainted?.Invoke(this, null);
        }
    }

    #endregion

}
