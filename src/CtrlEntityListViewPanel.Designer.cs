#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;

using PELDEBEX.Client.Entity.Properties;

using IEntityItem = PELDEBEX.Client.Framework.Business.IEntityItem;

#endregion

namespace PELDEBEX.Client.Entity
{
	#region PELDEBEX.Client.Entity.CtrlEntityListViewPanel

	public partial class CtrlEntityListViewPanel<T> : CtrlListViewPanel
		where T : IEntityItem
	{
		private BarButtonItem PasteButton;
		private BarDockControl secondTopDock;
		private BarDockControl secondLeftDock;

		/// <summary>
		/// Designer layout for the context menu. Ids repeat across items and MaxItemId is 92 while
		/// ids 91 and 92 are used, so check ids before adding items.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.m_barManager = new BarManager(this.components);
			this.auxTopDock = new BarDockControl();
			this.auxBottomDock = new BarDockControl();
			this.auxLeftDock = new BarDockControl();
			this.auxRightDock = new BarDockControl();
			this.mnuSort = new BarSubItem();
			this.LegacySortAscButton = new BarButtonItem();
			this.LegacySortDescButton = new BarButtonItem();
			this.m_mnuSortName = new BarCheckItem();
			this.m_mnuSortType = new BarCheckItem();
			this.m_mnuSortAsc = new BarButtonItem();
			this.m_mnuSortDsc = new BarButtonItem();
			this.PrioritySortAscButton = new BarButtonItem();
			this.PrioritySortDescButton = new BarButtonItem();
			this.ExtraSortAscButton = new BarButtonItem();
			this.ExtraSortDescButton = new BarButtonItem();
			this.ContactSortAscButton = new BarButtonItem();
			this.ContactSortDescButton = new BarButtonItem();
			this.SecondarySortAscButton = new BarButtonItem();
			this.SecondarySortDescButton = new BarButtonItem();
			this.DisplaySubItem = new BarSubItem();
			this.DisplayNameButton = new BarButtonItem();
			this.DisplayCaptionButton = new BarButtonItem();
			this.NewEntityButton = new BarButtonItem();
			this.ProjectContactButton = new BarButtonItem();
			this.ProjectCompanyButton = new BarButtonItem();
			this.DefaultActionItemOne = new BarButtonItem();
			this.DefaultActionItemTwo = new BarButtonItem();
			this.RemoveSecondaryButton = new BarButtonItem();
			this.EmailSubItem = new BarSubItem();
			this.DefaultActionButton = new BarButtonItem();
			this.SettingsButton = new BarButtonItem();
			this.SmsButton = new BarButtonItem();
			this.BulkEmailButton = new BarButtonItem();
			this.BulkSmsButton = new BarButtonItem();
			this.AppointmentButton = new BarButtonItem();
			this.CalendarShareSubItem = new BarSubItem();
			this.NoteButton = new BarButtonItem();
			this.RosterButton = new BarButtonItem();
			this.AddToRosterButton = new BarButtonItem();
			this.TaskButton = new BarButtonItem();
			this.OpportunityButton = new BarButtonItem();
			this.EstimateButton = new BarButtonItem();
			this.InvoiceButton = new BarButtonItem();
			this.WaybillButton = new BarButtonItem();
			this.TicketButton = new BarButtonItem();
			this.PhoneCallButton = new BarButtonItem();
			this.CopyButton = new BarButtonItem();
			this.CopyAltButton = new BarButtonItem();
			this.PasteButton = new BarButtonItem();
			this.MapButton = new BarButtonItem();
			this.InternetButton = new BarButtonItem();
			this.TypeSpecificButton = new BarButtonItem();
			this.ShowDisabledButton = new BarButtonItem();
			this.ActionButton = new BarButtonItem();
			this.CommentButton = new BarButtonItem();
			this.MassEmailButton = new BarButtonItem();
			this.CopyLocalButton = new BarButtonItem();
			this.CutItem = new BarButtonItem();
			this.ShowAllItem = new BarCheckItem();
			this.AddToProjectItem = new BarButtonItem();
			this.ProjectDocumentButton = new BarButtonItem();
			this.DocumentSubItem = new BarSubItem();
			this.ReportsButton = new BarButtonItem();
			this.EditStatusItem = new BarButtonItem();
			this.EditPercentItem = new BarButtonItem();
			this.FilterButton = new BarButtonItem();
			this.SearchButton = new BarButtonItem();
			this.RefreshButton = new BarButtonItem();
			this.ExpandItem = new BarButtonItem();
			this.RemoveItem = new BarButtonItem();
			this.AllViewButton = new BarButtonItem();
			this.AllViewSecondaryButton = new BarButtonItem();
			this.BirthdayAlarmButton = new BarButtonItem();
			this.SecondaryTaskButton = new BarButtonItem();
			this.secondTopDock = new BarDockControl();
			this.topDock = new BarDockControl();
			this.secondLeftDock = new BarDockControl();
			this.leftDock = new BarDockControl();
			this.m_ppuMain = new PopupMenu(this.components);
			((ISupportInitialize)this.m_barManager).BeginInit();
			((ISupportInitialize)this.m_ppuMain).BeginInit();
			this.SuspendLayout();
			// 
			// m_barManager
			// 
			this.m_barManager.Categories.AddRange(new BarManagerCategory[] {
				new BarManagerCategory(Localization.StringLookup.CAJFBXdvGE(6550), new Guid(Localization.StringLookup.CAJFBXdvGE(6564))),
				new BarManagerCategory(Localization.StringLookup.CAJFBXdvGE(6640), new Guid(Localization.StringLookup.CAJFBXdvGE(6658))),
				new BarManagerCategory(Localization.StringLookup.CAJFBXdvGE(6734), new Guid(Localization.StringLookup.CAJFBXdvGE(6746)))});
			this.m_barManager.DockControls.Add(this.auxTopDock);
			this.m_barManager.DockControls.Add(this.auxBottomDock);
			this.m_barManager.DockControls.Add(this.auxLeftDock);
			this.m_barManager.DockControls.Add(this.auxRightDock);
			this.m_barManager.Form = this;
			this.m_barManager.Items.AddRange(new BarItem[] {
				this.mnuSort,
				this.LegacySortAscButton,
				this.LegacySortDescButton,
				this.m_mnuSortAsc,
				this.m_mnuSortDsc,
				this.ContactSortAscButton,
				this.ContactSortDescButton,
				this.SecondarySortAscButton,
				this.SecondarySortDescButton,
				this.PrioritySortAscButton,
				this.PrioritySortDescButton,
				this.ExtraSortAscButton,
				this.ExtraSortDescButton,
				this.DisplaySubItem,
				this.DisplayNameButton,
				this.DisplayCaptionButton,
				this.NewEntityButton,
				this.ProjectContactButton,
				this.ProjectCompanyButton,
				this.DefaultActionItemOne,
				this.DefaultActionItemTwo,
				this.RemoveSecondaryButton,
				this.EmailSubItem,
				this.SmsButton,
				this.BulkEmailButton,
				this.BulkSmsButton,
				this.AppointmentButton,
				this.CalendarShareSubItem,
				this.NoteButton,
				this.RosterButton,
				this.AddToRosterButton,
				this.TaskButton,
				this.OpportunityButton,
				this.EstimateButton,
				this.InvoiceButton,
				this.WaybillButton,
				this.TicketButton,
				this.PhoneCallButton,
				this.CopyButton,
				this.CopyAltButton,
				this.PasteButton,
				this.MapButton,
				this.InternetButton,
				this.TypeSpecificButton,
				this.ShowDisabledButton,
				this.ActionButton,
				this.DefaultActionButton,
				this.CommentButton,
				this.MassEmailButton,
				this.SettingsButton,
				this.CopyLocalButton,
				this.CutItem,
				this.m_mnuSortType,
				this.m_mnuSortName,
				this.ShowAllItem,
				this.AddToProjectItem,
				this.ProjectDocumentButton,
				this.DocumentSubItem,
				this.ReportsButton,
				this.EditStatusItem,
				this.EditPercentItem,
				this.FilterButton,
				this.SearchButton,
				this.RefreshButton,
				this.ExpandItem,
				this.RemoveItem,
				this.AllViewButton,
				this.AllViewSecondaryButton,
				this.BirthdayAlarmButton,
				this.SecondaryTaskButton});
			this.m_barManager.MaxItemId = 92;
			// 
			// auxTopDock
			// 
			this.auxTopDock.CausesValidation = false;
			this.auxTopDock.Dock = DockStyle.Top;
			this.auxTopDock.Location = new Point(0, 0);
			this.auxTopDock.Manager = this.m_barManager;
			this.auxTopDock.Size = new Size(232, 0);
			// 
			// auxBottomDock
			// 
			this.auxBottomDock.CausesValidation = false;
			this.auxBottomDock.Dock = DockStyle.Bottom;
			this.auxBottomDock.Location = new Point(0, 344);
			this.auxBottomDock.Manager = this.m_barManager;
			this.auxBottomDock.Size = new Size(232, 0);
			// 
			// auxLeftDock
			// 
			this.auxLeftDock.CausesValidation = false;
			this.auxLeftDock.Dock = DockStyle.Left;
			this.auxLeftDock.Location = new Point(0, 0);
			this.auxLeftDock.Manager = this.m_barManager;
			this.auxLeftDock.Size = new Size(0, 344);
			// 
			// auxRightDock
			// 
			this.auxRightDock.CausesValidation = false;
			this.auxRightDock.Dock = DockStyle.Right;
			this.auxRightDock.Location = new Point(232, 0);
			this.auxRightDock.Manager = this.m_barManager;
			this.auxRightDock.Size = new Size(0, 344);
			// 
			// mnuSort
			// 
			this.mnuSort.Caption = Localization.StringLookup.CAJFBXdvGE(6822);
			this.mnuSort.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.mnuSort.Id = 0;
			this.mnuSort.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.LegacySortAscButton),
				new LinkPersistInfo(this.LegacySortDescButton),
				new LinkPersistInfo(this.m_mnuSortName),
				new LinkPersistInfo(this.m_mnuSortType),
				new LinkPersistInfo(this.m_mnuSortAsc, true),
				new LinkPersistInfo(this.m_mnuSortDsc),
				new LinkPersistInfo(this.PrioritySortAscButton, true),
				new LinkPersistInfo(this.PrioritySortDescButton),
				new LinkPersistInfo(this.ExtraSortAscButton, true),
				new LinkPersistInfo(this.ExtraSortDescButton),
				new LinkPersistInfo(this.ContactSortAscButton, true),
				new LinkPersistInfo(this.ContactSortDescButton),
				new LinkPersistInfo(this.SecondarySortAscButton, true),
				new LinkPersistInfo(this.SecondarySortDescButton)});
			this.mnuSort.Name = Localization.StringLookup.CAJFBXdvGE(6840);
			// 
			// LegacySortAscButton
			// 
			this.LegacySortAscButton.ButtonStyle = BarButtonStyle.Check;
			this.LegacySortAscButton.Caption = Localization.StringLookup.CAJFBXdvGE(6866);
			this.LegacySortAscButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.LegacySortAscButton.Id = 46;
			this.LegacySortAscButton.Name = Localization.StringLookup.CAJFBXdvGE(6890);
			// 
			// LegacySortDescButton
			// 
			this.LegacySortDescButton.ButtonStyle = BarButtonStyle.Check;
			this.LegacySortDescButton.Caption = Localization.StringLookup.CAJFBXdvGE(6930);
			this.LegacySortDescButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.LegacySortDescButton.Id = 47;
			this.LegacySortDescButton.Name = Localization.StringLookup.CAJFBXdvGE(6952);
			// 
			// m_mnuSortName
			// 
			this.m_mnuSortName.Caption = Localization.StringLookup.CAJFBXdvGE(6990);
			this.m_mnuSortName.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.m_mnuSortName.Id = 58;
			this.m_mnuSortName.Name = Localization.StringLookup.CAJFBXdvGE(7018);
			// 
			// m_mnuSortType
			// 
			this.m_mnuSortType.Caption = Localization.StringLookup.CAJFBXdvGE(7048);
			this.m_mnuSortType.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.m_mnuSortType.Id = 56;
			this.m_mnuSortType.Name = Localization.StringLookup.CAJFBXdvGE(7084);
			// 
			// m_mnuSortAsc
			// 
			this.m_mnuSortAsc.ButtonStyle = BarButtonStyle.Check;
			this.m_mnuSortAsc.Caption = Localization.StringLookup.CAJFBXdvGE(7114);
			this.m_mnuSortAsc.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.m_mnuSortAsc.Id = 1;
			this.m_mnuSortAsc.Name = Localization.StringLookup.CAJFBXdvGE(7124);
			// 
			// m_mnuSortDsc
			// 
			this.m_mnuSortDsc.ButtonStyle = BarButtonStyle.Check;
			this.m_mnuSortDsc.Caption = Localization.StringLookup.CAJFBXdvGE(7152);
			this.m_mnuSortDsc.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.m_mnuSortDsc.Id = 2;
			this.m_mnuSortDsc.Name = Localization.StringLookup.CAJFBXdvGE(7162);
			// 
			// PrioritySortAscButton
			// 
			this.PrioritySortAscButton.ButtonStyle = BarButtonStyle.Check;
			this.PrioritySortAscButton.Caption = Localization.StringLookup.CAJFBXdvGE(7190);
			this.PrioritySortAscButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.PrioritySortAscButton.Id = 5;
			this.PrioritySortAscButton.Name = Localization.StringLookup.CAJFBXdvGE(7218);
			// 
			// PrioritySortDescButton
			// 
			this.PrioritySortDescButton.ButtonStyle = BarButtonStyle.Check;
			this.PrioritySortDescButton.Caption = Localization.StringLookup.CAJFBXdvGE(7262);
			this.PrioritySortDescButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.PrioritySortDescButton.Id = 6;
			this.PrioritySortDescButton.Name = Localization.StringLookup.CAJFBXdvGE(7292);
			// 
			// ExtraSortAscButton
			// 
			this.ExtraSortAscButton.ButtonStyle = BarButtonStyle.Check;
			this.ExtraSortAscButton.Caption = Localization.StringLookup.CAJFBXdvGE(7338);
			this.ExtraSortAscButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.ExtraSortAscButton.Id = 7;
			this.ExtraSortAscButton.Name = Localization.StringLookup.CAJFBXdvGE(7360);
			// 
			// ExtraSortDescButton
			// 
			this.ExtraSortDescButton.ButtonStyle = BarButtonStyle.Check;
			this.ExtraSortDescButton.Caption = Localization.StringLookup.CAJFBXdvGE(7412);
			this.ExtraSortDescButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.ExtraSortDescButton.Id = 8;
			this.ExtraSortDescButton.Name = Localization.StringLookup.CAJFBXdvGE(7448);
			// 
			// ContactSortAscButton
			// 
			this.ContactSortAscButton.ButtonStyle = BarButtonStyle.Check;
			this.ContactSortAscButton.Caption = Localization.StringLookup.CAJFBXdvGE(7502);
			this.ContactSortAscButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.ContactSortAscButton.Id = 3;
			this.ContactSortAscButton.Name = Localization.StringLookup.CAJFBXdvGE(7526);
			// 
			// ContactSortDescButton
			// 
			this.ContactSortDescButton.ButtonStyle = BarButtonStyle.Check;
			this.ContactSortDescButton.Caption = Localization.StringLookup.CAJFBXdvGE(7562);
			this.ContactSortDescButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.ContactSortDescButton.Id = 4;
			this.ContactSortDescButton.Name = Localization.StringLookup.CAJFBXdvGE(7586);
			// 
			// SecondarySortAscButton
			// 
			this.SecondarySortAscButton.ButtonStyle = BarButtonStyle.Check;
			this.SecondarySortAscButton.Caption = Localization.StringLookup.CAJFBXdvGE(7622);
			this.SecondarySortAscButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.SecondarySortAscButton.Id = 91;
			this.SecondarySortAscButton.Name = Localization.StringLookup.CAJFBXdvGE(7670);
			// 
			// SecondarySortDescButton
			// 
			this.SecondarySortDescButton.ButtonStyle = BarButtonStyle.Check;
			this.SecondarySortDescButton.Caption = Localization.StringLookup.CAJFBXdvGE(7730);
			this.SecondarySortDescButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.SecondarySortDescButton.Id = 92;
			this.SecondarySortDescButton.Name = Localization.StringLookup.CAJFBXdvGE(7778);
			// 
			// DisplaySubItem
			// 
			this.DisplaySubItem.Caption = Localization.StringLookup.CAJFBXdvGE(7838);
			this.DisplaySubItem.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.DisplaySubItem.Id = 48;
			this.DisplaySubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.DisplayNameButton),
				new LinkPersistInfo(this.DisplayCaptionButton)});
			this.DisplaySubItem.Name = Localization.StringLookup.CAJFBXdvGE(7874);
			// 
			// DisplayNameButton
			// 
			this.DisplayNameButton.ButtonStyle = BarButtonStyle.Check;
			this.DisplayNameButton.Caption = Localization.StringLookup.CAJFBXdvGE(7902);
			this.DisplayNameButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.DisplayNameButton.Id = 49;
			this.DisplayNameButton.Name = Localization.StringLookup.CAJFBXdvGE(7950);
			// 
			// DisplayCaptionButton
			// 
			this.DisplayCaptionButton.ButtonStyle = BarButtonStyle.Check;
			this.DisplayCaptionButton.Caption = Localization.StringLookup.CAJFBXdvGE(7996);
			this.DisplayCaptionButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.DisplayCaptionButton.Id = 50;
			this.DisplayCaptionButton.Name = Localization.StringLookup.CAJFBXdvGE(8044);
			// 
			// NewEntityButton
			// 
			this.NewEntityButton.Caption = Localization.StringLookup.CAJFBXdvGE(8090);
			this.NewEntityButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.NewEntityButton.Id = 3;
			this.NewEntityButton.Name = Localization.StringLookup.CAJFBXdvGE(8118);
			// 
			// ProjectContactButton
			// 
			this.ProjectContactButton.Caption = Localization.StringLookup.CAJFBXdvGE(8138);
			this.ProjectContactButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.ProjectContactButton.Id = 3;
			this.ProjectContactButton.Name = Localization.StringLookup.CAJFBXdvGE(8188);
			// 
			// ProjectCompanyButton
			// 
			this.ProjectCompanyButton.Caption = Localization.StringLookup.CAJFBXdvGE(8240);
			this.ProjectCompanyButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.ProjectCompanyButton.Id = 3;
			this.ProjectCompanyButton.Name = Localization.StringLookup.CAJFBXdvGE(8290);
			// 
			// DefaultActionItemOne
			// 
			this.DefaultActionItemOne.Caption = Localization.StringLookup.CAJFBXdvGE(8342);
			this.DefaultActionItemOne.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.DefaultActionItemOne.Id = 4;
			this.DefaultActionItemOne.Name = Localization.StringLookup.CAJFBXdvGE(8356);
			// 
			// DefaultActionItemTwo
			// 
			this.DefaultActionItemTwo.Caption = Localization.StringLookup.CAJFBXdvGE(8378);
			this.DefaultActionItemTwo.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.DefaultActionItemTwo.Id = 5;
			this.DefaultActionItemTwo.Name = Localization.StringLookup.CAJFBXdvGE(8396);
			// 
			// RemoveSecondaryButton
			// 
			this.RemoveSecondaryButton.Caption = Localization.StringLookup.CAJFBXdvGE(8422);
			this.RemoveSecondaryButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.RemoveSecondaryButton.Id = 6;
			this.RemoveSecondaryButton.Name = Localization.StringLookup.CAJFBXdvGE(8440);
			// 
			// EmailSubItem
			// 
			this.EmailSubItem.Caption = Localization.StringLookup.CAJFBXdvGE(8498);
			this.EmailSubItem.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.EmailSubItem.Id = 11;
			this.EmailSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.DefaultActionButton),
				new LinkPersistInfo(this.SettingsButton)});
			this.EmailSubItem.Name = Localization.StringLookup.CAJFBXdvGE(8544);
			// 
			// DefaultActionButton
			// 
			this.DefaultActionButton.Caption = Localization.StringLookup.CAJFBXdvGE(8574);
			this.DefaultActionButton.Id = 41;
			this.DefaultActionButton.Name = Localization.StringLookup.CAJFBXdvGE(8634);
			// 
			// SettingsButton
			// 
			this.SettingsButton.Caption = Localization.StringLookup.CAJFBXdvGE(8682);
			this.SettingsButton.Id = 42;
			this.SettingsButton.Name = Localization.StringLookup.CAJFBXdvGE(8748);
			// 
			// SmsButton
			// 
			this.SmsButton.Caption = Localization.StringLookup.CAJFBXdvGE(8794);
			this.SmsButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.SmsButton.Id = 88;
			this.SmsButton.Name = Localization.StringLookup.CAJFBXdvGE(8812);
			// 
			// BulkEmailButton
			// 
			this.BulkEmailButton.Caption = Localization.StringLookup.CAJFBXdvGE(8838);
			this.BulkEmailButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.BulkEmailButton.Id = 12;
			this.BulkEmailButton.Name = Localization.StringLookup.CAJFBXdvGE(8894);
			// 
			// BulkSmsButton
			// 
			this.BulkSmsButton.Caption = Localization.StringLookup.CAJFBXdvGE(8932);
			this.BulkSmsButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.BulkSmsButton.Id = 89;
			this.BulkSmsButton.Name = Localization.StringLookup.CAJFBXdvGE(8960);
			// 
			// AppointmentButton
			// 
			this.AppointmentButton.Caption = Localization.StringLookup.CAJFBXdvGE(8994);
			this.AppointmentButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6746));
			this.AppointmentButton.Id = 22;
			this.AppointmentButton.Name = Localization.StringLookup.CAJFBXdvGE(9056);
			// 
			// CalendarShareSubItem
			// 
			this.CalendarShareSubItem.Caption = Localization.StringLookup.CAJFBXdvGE(9098);
			this.CalendarShareSubItem.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6746));
			this.CalendarShareSubItem.Id = 23;
			this.CalendarShareSubItem.Name = Localization.StringLookup.CAJFBXdvGE(9158);
			// 
			// NoteButton
			// 
			this.NoteButton.Caption = Localization.StringLookup.CAJFBXdvGE(9216);
			this.NoteButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(9266));
			this.NoteButton.Id = 24;
			this.NoteButton.Name = Localization.StringLookup.CAJFBXdvGE(9342);
			// 
			// RosterButton
			// 
			this.RosterButton.Caption = Localization.StringLookup.CAJFBXdvGE(9370);
			this.RosterButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(9266));
			this.RosterButton.Id = 82;
			this.RosterButton.Name = Localization.StringLookup.CAJFBXdvGE(9424);
			// 
			// AddToRosterButton
			// 
			this.AddToRosterButton.Caption = Localization.StringLookup.CAJFBXdvGE(9456);
			this.AddToRosterButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(9266));
			this.AddToRosterButton.Id = 83;
			this.AddToRosterButton.Name = Localization.StringLookup.CAJFBXdvGE(9522);
			// 
			// TaskButton
			// 
			this.TaskButton.Caption = Localization.StringLookup.CAJFBXdvGE(9566);
			this.TaskButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(9266));
			this.TaskButton.Id = 24;
			this.TaskButton.Name = Localization.StringLookup.CAJFBXdvGE(9616);
			// 
			// OpportunityButton
			// 
			this.OpportunityButton.Caption = Localization.StringLookup.CAJFBXdvGE(9644);
			this.OpportunityButton.Id = 80;
			this.OpportunityButton.Name = Localization.StringLookup.CAJFBXdvGE(9678);
			// 
			// EstimateButton
			// 
			this.EstimateButton.Caption = Localization.StringLookup.CAJFBXdvGE(9720);
			this.EstimateButton.Id = 84;
			this.EstimateButton.Name = Localization.StringLookup.CAJFBXdvGE(9748);
			// 
			// InvoiceButton
			// 
			this.InvoiceButton.Caption = Localization.StringLookup.CAJFBXdvGE(9784);
			this.InvoiceButton.Id = 85;
			this.InvoiceButton.Name = Localization.StringLookup.CAJFBXdvGE(9810);
			// 
			// WaybillButton
			// 
			this.WaybillButton.Caption = Localization.StringLookup.CAJFBXdvGE(9844);
			this.WaybillButton.Id = 87;
			this.WaybillButton.Name = Localization.StringLookup.CAJFBXdvGE(9870);
			// 
			// TicketButton
			// 
			this.TicketButton.Caption = Localization.StringLookup.CAJFBXdvGE(9904);
			this.TicketButton.Id = 88;
			this.TicketButton.Name = Localization.StringLookup.CAJFBXdvGE(9928);
			// 
			// PhoneCallButton
			// 
			this.PhoneCallButton.Caption = Localization.StringLookup.CAJFBXdvGE(9960);
			this.PhoneCallButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.PhoneCallButton.Id = 17;
			this.PhoneCallButton.Name = Localization.StringLookup.CAJFBXdvGE(9996);
			// 
			// CopyButton
			// 
			this.CopyButton.Caption = Localization.StringLookup.CAJFBXdvGE(10034);
			this.CopyButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6746));
			this.CopyButton.Id = 19;
			this.CopyButton.Name = Localization.StringLookup.CAJFBXdvGE(10062);
			// 
			// CopyAltButton
			// 
			this.CopyAltButton.Caption = Localization.StringLookup.CAJFBXdvGE(10084);
			this.CopyAltButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6746));
			this.CopyAltButton.Id = 20;
			this.CopyAltButton.Name = Localization.StringLookup.CAJFBXdvGE(10124);
			// 
			// PasteButton
			// 
			this.PasteButton.Caption = Localization.StringLookup.CAJFBXdvGE(10170);
			this.PasteButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6746));
			this.PasteButton.Id = 21;
			this.PasteButton.Name = Localization.StringLookup.CAJFBXdvGE(10186);
			// 
			// MapButton
			// 
			this.MapButton.Caption = Localization.StringLookup.CAJFBXdvGE(10210);
			this.MapButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6746));
			this.MapButton.Id = 21;
			this.MapButton.Name = Localization.StringLookup.CAJFBXdvGE(10230);
			// 
			// InternetButton
			// 
			this.InternetButton.Caption = Localization.StringLookup.CAJFBXdvGE(10258);
			this.InternetButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.InternetButton.Id = 28;
			this.InternetButton.Name = Localization.StringLookup.CAJFBXdvGE(10286);
			// 
			// TypeSpecificButton
			// 
			this.TypeSpecificButton.Caption = Localization.StringLookup.CAJFBXdvGE(10322);
			this.TypeSpecificButton.Id = 29;
			this.TypeSpecificButton.Name = Localization.StringLookup.CAJFBXdvGE(10342);
			// 
			// ShowDisabledButton
			// 
			this.ShowDisabledButton.ButtonStyle = BarButtonStyle.Check;
			this.ShowDisabledButton.Caption = Localization.StringLookup.CAJFBXdvGE(10370);
			this.ShowDisabledButton.Id = 30;
			this.ShowDisabledButton.Name = Localization.StringLookup.CAJFBXdvGE(10402);
			// 
			// ActionButton
			// 
			this.ActionButton.Caption = Localization.StringLookup.CAJFBXdvGE(10440);
			this.ActionButton.Id = 31;
			this.ActionButton.Name = Localization.StringLookup.CAJFBXdvGE(10458);
			// 
			// CommentButton
			// 
			this.CommentButton.Caption = Localization.StringLookup.CAJFBXdvGE(10484);
			this.CommentButton.Id = 33;
			this.CommentButton.Name = Localization.StringLookup.CAJFBXdvGE(10514);
			// 
			// MassEmailButton
			// 
			this.MassEmailButton.Caption = Localization.StringLookup.CAJFBXdvGE(10550);
			this.MassEmailButton.Id = 63;
			this.MassEmailButton.Name = Localization.StringLookup.CAJFBXdvGE(10592);
			// 
			// CopyLocalButton
			// 
			this.CopyLocalButton.Caption = Localization.StringLookup.CAJFBXdvGE(10640);
			this.CopyLocalButton.Id = 52;
			this.CopyLocalButton.Name = Localization.StringLookup.CAJFBXdvGE(10670);
			// 
			// CutItem
			// 
			this.CutItem.Caption = Localization.StringLookup.CAJFBXdvGE(10706);
			this.CutItem.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6746));
			this.CutItem.Id = 56;
			this.CutItem.Name = Localization.StringLookup.CAJFBXdvGE(10716);
			// 
			// ShowAllItem
			// 
			this.ShowAllItem.Caption = Localization.StringLookup.CAJFBXdvGE(10736);
			this.ShowAllItem.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.ShowAllItem.Id = 60;
			this.ShowAllItem.Name = Localization.StringLookup.CAJFBXdvGE(10766);
			// 
			// AddToProjectItem
			// 
			this.AddToProjectItem.Caption = Localization.StringLookup.CAJFBXdvGE(10796);
			this.AddToProjectItem.Id = 62;
			this.AddToProjectItem.Name = Localization.StringLookup.CAJFBXdvGE(10838);
			// 
			// ProjectDocumentButton
			// 
			this.ProjectDocumentButton.Caption = Localization.StringLookup.CAJFBXdvGE(10876);
			this.ProjectDocumentButton.Id = 64;
			this.ProjectDocumentButton.Name = Localization.StringLookup.CAJFBXdvGE(10912);
			// 
			// DocumentSubItem
			// 
			this.DocumentSubItem.Caption = Localization.StringLookup.CAJFBXdvGE(10962);
			this.DocumentSubItem.Id = 66;
			this.DocumentSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.ProjectDocumentButton),
				new LinkPersistInfo(this.ReportsButton)});
			this.DocumentSubItem.Name = Localization.StringLookup.CAJFBXdvGE(11008);
			// 
			// ReportsButton
			// 
			this.ReportsButton.Caption = Localization.StringLookup.CAJFBXdvGE(11048);
			this.ReportsButton.Id = 67;
			this.ReportsButton.Name = Localization.StringLookup.CAJFBXdvGE(11098);
			// 
			// EditStatusItem
			// 
			this.EditStatusItem.Caption = Localization.StringLookup.CAJFBXdvGE(11146);
			this.EditStatusItem.Id = 68;
			this.EditStatusItem.Name = Localization.StringLookup.CAJFBXdvGE(11178);
			// 
			// EditPercentItem
			// 
			this.EditPercentItem.Caption = Localization.StringLookup.CAJFBXdvGE(11212);
			this.EditPercentItem.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.EditPercentItem.Id = 69;
			this.EditPercentItem.Name = Localization.StringLookup.CAJFBXdvGE(11252);
			// 
			// FilterButton
			// 
			this.FilterButton.Caption = Localization.StringLookup.CAJFBXdvGE(11304);
			this.FilterButton.Id = 73;
			this.FilterButton.ImageOptions.Image = Resources.facebook;
			this.FilterButton.Name = Localization.StringLookup.CAJFBXdvGE(11324);
			// 
			// SearchButton
			// 
			this.SearchButton.Caption = Localization.StringLookup.CAJFBXdvGE(11354);
			this.SearchButton.Id = 74;
			this.SearchButton.ImageOptions.Image = Resources.twitter;
			this.SearchButton.Name = Localization.StringLookup.CAJFBXdvGE(11372);
			// 
			// RefreshButton
			// 
			this.RefreshButton.Caption = Localization.StringLookup.CAJFBXdvGE(11400);
			this.RefreshButton.Id = 75;
			this.RefreshButton.ImageOptions.Image = Resources.linked_in;
			this.RefreshButton.Name = Localization.StringLookup.CAJFBXdvGE(11420);
			// 
			// ExpandItem
			// 
			this.ExpandItem.Caption = Localization.StringLookup.CAJFBXdvGE(11450);
			this.ExpandItem.Id = 77;
			this.ExpandItem.Name = Localization.StringLookup.CAJFBXdvGE(11470);
			// 
			// RemoveItem
			// 
			this.RemoveItem.Caption = Localization.StringLookup.CAJFBXdvGE(11494);
			this.RemoveItem.Id = 78;
			this.RemoveItem.Name = Localization.StringLookup.CAJFBXdvGE(11522);
			// 
			// AllViewButton
			// 
			this.AllViewButton.Caption = Localization.StringLookup.CAJFBXdvGE(11558);
			this.AllViewButton.Id = 81;
			this.AllViewButton.Name = Localization.StringLookup.CAJFBXdvGE(11596);
			// 
			// AllViewSecondaryButton
			// 
			this.AllViewSecondaryButton.Caption = Localization.StringLookup.CAJFBXdvGE(11640);
			this.AllViewSecondaryButton.Id = 86;
			this.AllViewSecondaryButton.Name = Localization.StringLookup.CAJFBXdvGE(11676);
			// 
			// BirthdayAlarmButton
			// 
			this.BirthdayAlarmButton.Caption = Localization.StringLookup.CAJFBXdvGE(11718);
			this.BirthdayAlarmButton.Id = 88;
			this.BirthdayAlarmButton.Name = Localization.StringLookup.CAJFBXdvGE(11748);
			// 
			// SecondaryTaskButton
			// 
			this.SecondaryTaskButton.Caption = Localization.StringLookup.CAJFBXdvGE(11786);
			this.SecondaryTaskButton.Id = 87;
			this.SecondaryTaskButton.Name = Localization.StringLookup.CAJFBXdvGE(11816);
			// 
			// secondTopDock
			// 
			this.secondTopDock.CausesValidation = false;
			this.secondTopDock.Dock = DockStyle.Top;
			this.secondTopDock.Location = new Point(0, 0);
			this.secondTopDock.Manager = this.m_barManager;
			this.secondTopDock.Size = new Size(232, 0);
			// 
			// topDock
			// 
			this.topDock.CausesValidation = false;
			this.topDock.Dock = DockStyle.Bottom;
			this.topDock.Location = new Point(0, 321);
			this.topDock.Manager = this.m_barManager;
			this.topDock.Size = new Size(232, 0);
			// 
			// secondLeftDock
			// 
			this.secondLeftDock.CausesValidation = false;
			this.secondLeftDock.Dock = DockStyle.Left;
			this.secondLeftDock.Location = new Point(0, 0);
			this.secondLeftDock.Manager = this.m_barManager;
			this.secondLeftDock.Size = new Size(0, 321);
			// 
			// leftDock
			// 
			this.leftDock.CausesValidation = false;
			this.leftDock.Dock = DockStyle.Right;
			this.leftDock.Location = new Point(232, 0);
			this.leftDock.Manager = this.m_barManager;
			this.leftDock.Size = new Size(0, 321);
			// 
			// m_ppuMain
			// 
			this.m_ppuMain.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.DefaultActionItemOne),
				new LinkPersistInfo(this.EditStatusItem),
				new LinkPersistInfo(this.EditPercentItem),
				new LinkPersistInfo(this.NewEntityButton, true),
				new LinkPersistInfo(this.ProjectContactButton),
				new LinkPersistInfo(this.ProjectCompanyButton),
				new LinkPersistInfo(this.AddToProjectItem),
				new LinkPersistInfo(this.mnuSort, true),
				new LinkPersistInfo(this.DisplaySubItem),
				new LinkPersistInfo(this.EmailSubItem, true),
				new LinkPersistInfo(this.SmsButton),
				new LinkPersistInfo(this.DocumentSubItem),
				new LinkPersistInfo(this.BulkEmailButton),
				new LinkPersistInfo(this.BulkSmsButton),
				new LinkPersistInfo(this.InternetButton),
				new LinkPersistInfo(this.AppointmentButton, true),
				new LinkPersistInfo(this.CalendarShareSubItem),
				new LinkPersistInfo(this.NoteButton),
				new LinkPersistInfo(this.RosterButton),
				new LinkPersistInfo(this.AddToRosterButton),
				new LinkPersistInfo(this.TaskButton),
				new LinkPersistInfo(this.SecondaryTaskButton),
				new LinkPersistInfo(this.OpportunityButton),
				new LinkPersistInfo(this.EstimateButton),
				new LinkPersistInfo(this.InvoiceButton),
				new LinkPersistInfo(this.WaybillButton),
				new LinkPersistInfo(this.TicketButton),
				new LinkPersistInfo(this.PhoneCallButton, true),
				new LinkPersistInfo(this.FilterButton, true),
				new LinkPersistInfo(this.SearchButton),
				new LinkPersistInfo(this.RefreshButton),
				new LinkPersistInfo(this.MapButton, true),
				new LinkPersistInfo(this.CutItem, true),
				new LinkPersistInfo(this.CopyButton),
				new LinkPersistInfo(this.CopyAltButton),
				new LinkPersistInfo(this.RemoveItem),
				new LinkPersistInfo(this.PasteButton),
				new LinkPersistInfo(this.CopyLocalButton),
				new LinkPersistInfo(this.ExpandItem),
				new LinkPersistInfo(this.ActionButton, true),
				new LinkPersistInfo(this.TypeSpecificButton, true),
				new LinkPersistInfo(this.ShowDisabledButton),
				new LinkPersistInfo(this.DefaultActionItemTwo, true),
				new LinkPersistInfo(this.RemoveSecondaryButton),
				new LinkPersistInfo(this.ShowAllItem, true),
				new LinkPersistInfo(this.CommentButton, true),
				new LinkPersistInfo(this.MassEmailButton, true),
				new LinkPersistInfo(this.AllViewSecondaryButton, true),
				new LinkPersistInfo(this.AllViewButton),
				new LinkPersistInfo(this.BirthdayAlarmButton, true)});
			this.m_ppuMain.Manager = this.m_barManager;
			this.m_ppuMain.Name = Localization.StringLookup.CAJFBXdvGE(11854);
			// 
			// CtrlEntityListViewPanel
			// 
			this.Controls.Add(this.secondLeftDock);
			this.Controls.Add(this.leftDock);
			this.Controls.Add(this.topDock);
			this.Controls.Add(this.secondTopDock);
			this.Controls.Add(this.auxLeftDock);
			this.Controls.Add(this.auxRightDock);
			this.Controls.Add(this.auxBottomDock);
			this.Controls.Add(this.auxTopDock);
			this.Name = Localization.StringLookup.CAJFBXdvGE(11876);
			this.Controls.SetChildIndex(this.auxTopDock, 0);
			this.Controls.SetChildIndex(this.auxBottomDock, 0);
			this.Controls.SetChildIndex(this.auxRightDock, 0);
			this.Controls.SetChildIndex(this.auxLeftDock, 0);
			this.Controls.SetChildIndex(this.secondTopDock, 0);
			this.Controls.SetChildIndex(this.topDock, 0);
			this.Controls.SetChildIndex(this.leftDock, 0);
			this.Controls.SetChildIndex(this.secondLeftDock, 0);
			((ISupportInitialize)this.m_barManager).EndInit();
			((ISupportInitialize)this.m_ppuMain).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
	#endregion 
}
