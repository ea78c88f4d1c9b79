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
			this.OneLineDisplayButton = new BarButtonItem();
			this.MultipleLineDisplayButton = new BarButtonItem();
			this.m_mnuSortName = new BarCheckItem();
			this.m_mnuSortType = new BarCheckItem();
			this.m_mnuSortAsc = new BarButtonItem();
			this.m_mnuSortDsc = new BarButtonItem();
			this.LastContactTimeSortAscButton = new BarButtonItem();
			this.LastContactTimeSortDescButton = new BarButtonItem();
			this.DialSortAscButton = new BarButtonItem();
			this.DialSortDescButton = new BarButtonItem();
			this.CreateTimeSortAscButton = new BarButtonItem();
			this.CreateTimeSortDescButton = new BarButtonItem();
			this.ModifyTimeSortAscButton = new BarButtonItem();
			this.ModifyTimeSortDescButton = new BarButtonItem();
			this.DisplaySubItem = new BarSubItem();
			this.DisplayNameButton = new BarButtonItem();
			this.DisplayCaptionButton = new BarButtonItem();
			this.NewEntityButton = new BarButtonItem();
			this.ProjectContactButton = new BarButtonItem();
			this.ProjectCompanyButton = new BarButtonItem();
			this.EditButton = new BarButtonItem();
			this.DeleteButton = new BarButtonItem();
			this.RemoveButton = new BarButtonItem();
			this.EmailSubItem = new BarSubItem();
			this.EmailButton = new BarButtonItem();
			this.EmailOthersButton = new BarButtonItem();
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
			this.CopyEmailAddressButton = new BarButtonItem();
			this.PasteButton = new BarButtonItem();
			this.MapButton = new BarButtonItem();
			this.InternetButton = new BarButtonItem();
			this.DisableButton = new BarButtonItem();
			this.ShowDisabledButton = new BarButtonItem();
			this.EnableButton = new BarButtonItem();
			this.SummaryButton = new BarButtonItem();
			this.BulkEmailAnalyticsButton = new BarButtonItem();
			this.PasteLinkButton = new BarButtonItem();
			this.CutItem = new BarButtonItem();
			this.ShowTypeItem = new BarCheckItem();
			this.AddToProjectItem = new BarButtonItem();
			this.LetterButton = new BarButtonItem();
			this.LetterSubItem = new BarSubItem();
			this.LetterOtherButton = new BarButtonItem();
			this.EditStatusItem = new BarButtonItem();
			this.EditPercentItem = new BarButtonItem();
			this.FacebookButton = new BarButtonItem();
			this.TwitterButton = new BarButtonItem();
			this.LinkedInButton = new BarButtonItem();
			this.PrintDetailsButton = new BarButtonItem();
			this.CopyDetailsButton = new BarButtonItem();
			this.MergeButton = new BarButtonItem();
			this.DuplicatesButton = new BarButtonItem();
			this.BirthdayAlarmButton = new BarButtonItem();
			this.TaskWorkflowButton = new BarButtonItem();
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
				this.OneLineDisplayButton,
				this.MultipleLineDisplayButton,
				this.m_mnuSortAsc,
				this.m_mnuSortDsc,
				this.CreateTimeSortAscButton,
				this.CreateTimeSortDescButton,
				this.ModifyTimeSortAscButton,
				this.ModifyTimeSortDescButton,
				this.LastContactTimeSortAscButton,
				this.LastContactTimeSortDescButton,
				this.DialSortAscButton,
				this.DialSortDescButton,
				this.DisplaySubItem,
				this.DisplayNameButton,
				this.DisplayCaptionButton,
				this.NewEntityButton,
				this.ProjectContactButton,
				this.ProjectCompanyButton,
				this.EditButton,
				this.DeleteButton,
				this.RemoveButton,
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
				this.CopyEmailAddressButton,
				this.PasteButton,
				this.MapButton,
				this.InternetButton,
				this.DisableButton,
				this.ShowDisabledButton,
				this.EnableButton,
				this.EmailButton,
				this.SummaryButton,
				this.BulkEmailAnalyticsButton,
				this.EmailOthersButton,
				this.PasteLinkButton,
				this.CutItem,
				this.m_mnuSortType,
				this.m_mnuSortName,
				this.ShowTypeItem,
				this.AddToProjectItem,
				this.LetterButton,
				this.LetterSubItem,
				this.LetterOtherButton,
				this.EditStatusItem,
				this.EditPercentItem,
				this.FacebookButton,
				this.TwitterButton,
				this.LinkedInButton,
				this.PrintDetailsButton,
				this.CopyDetailsButton,
				this.MergeButton,
				this.DuplicatesButton,
				this.BirthdayAlarmButton,
				this.TaskWorkflowButton});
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
				new LinkPersistInfo(this.OneLineDisplayButton),
				new LinkPersistInfo(this.MultipleLineDisplayButton),
				new LinkPersistInfo(this.m_mnuSortName),
				new LinkPersistInfo(this.m_mnuSortType),
				new LinkPersistInfo(this.m_mnuSortAsc, true),
				new LinkPersistInfo(this.m_mnuSortDsc),
				new LinkPersistInfo(this.LastContactTimeSortAscButton, true),
				new LinkPersistInfo(this.LastContactTimeSortDescButton),
				new LinkPersistInfo(this.DialSortAscButton, true),
				new LinkPersistInfo(this.DialSortDescButton),
				new LinkPersistInfo(this.CreateTimeSortAscButton, true),
				new LinkPersistInfo(this.CreateTimeSortDescButton),
				new LinkPersistInfo(this.ModifyTimeSortAscButton, true),
				new LinkPersistInfo(this.ModifyTimeSortDescButton)});
			this.mnuSort.Name = Localization.StringLookup.CAJFBXdvGE(6840);
			// 
			// OneLineDisplayButton
			// 
			this.OneLineDisplayButton.ButtonStyle = BarButtonStyle.Check;
			this.OneLineDisplayButton.Caption = Localization.StringLookup.CAJFBXdvGE(6866);
			this.OneLineDisplayButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.OneLineDisplayButton.Id = 46;
			this.OneLineDisplayButton.Name = Localization.StringLookup.CAJFBXdvGE(6890);
			// 
			// MultipleLineDisplayButton
			// 
			this.MultipleLineDisplayButton.ButtonStyle = BarButtonStyle.Check;
			this.MultipleLineDisplayButton.Caption = Localization.StringLookup.CAJFBXdvGE(6930);
			this.MultipleLineDisplayButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.MultipleLineDisplayButton.Id = 47;
			this.MultipleLineDisplayButton.Name = Localization.StringLookup.CAJFBXdvGE(6952);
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
			// LastContactTimeSortAscButton
			// 
			this.LastContactTimeSortAscButton.ButtonStyle = BarButtonStyle.Check;
			this.LastContactTimeSortAscButton.Caption = Localization.StringLookup.CAJFBXdvGE(7190);
			this.LastContactTimeSortAscButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.LastContactTimeSortAscButton.Id = 5;
			this.LastContactTimeSortAscButton.Name = Localization.StringLookup.CAJFBXdvGE(7218);
			// 
			// LastContactTimeSortDescButton
			// 
			this.LastContactTimeSortDescButton.ButtonStyle = BarButtonStyle.Check;
			this.LastContactTimeSortDescButton.Caption = Localization.StringLookup.CAJFBXdvGE(7262);
			this.LastContactTimeSortDescButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.LastContactTimeSortDescButton.Id = 6;
			this.LastContactTimeSortDescButton.Name = Localization.StringLookup.CAJFBXdvGE(7292);
			// 
			// DialSortAscButton
			// 
			this.DialSortAscButton.ButtonStyle = BarButtonStyle.Check;
			this.DialSortAscButton.Caption = Localization.StringLookup.CAJFBXdvGE(7338);
			this.DialSortAscButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.DialSortAscButton.Id = 7;
			this.DialSortAscButton.Name = Localization.StringLookup.CAJFBXdvGE(7360);
			// 
			// DialSortDescButton
			// 
			this.DialSortDescButton.ButtonStyle = BarButtonStyle.Check;
			this.DialSortDescButton.Caption = Localization.StringLookup.CAJFBXdvGE(7412);
			this.DialSortDescButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.DialSortDescButton.Id = 8;
			this.DialSortDescButton.Name = Localization.StringLookup.CAJFBXdvGE(7448);
			// 
			// CreateTimeSortAscButton
			// 
			this.CreateTimeSortAscButton.ButtonStyle = BarButtonStyle.Check;
			this.CreateTimeSortAscButton.Caption = Localization.StringLookup.CAJFBXdvGE(7502);
			this.CreateTimeSortAscButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.CreateTimeSortAscButton.Id = 3;
			this.CreateTimeSortAscButton.Name = Localization.StringLookup.CAJFBXdvGE(7526);
			// 
			// CreateTimeSortDescButton
			// 
			this.CreateTimeSortDescButton.ButtonStyle = BarButtonStyle.Check;
			this.CreateTimeSortDescButton.Caption = Localization.StringLookup.CAJFBXdvGE(7562);
			this.CreateTimeSortDescButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.CreateTimeSortDescButton.Id = 4;
			this.CreateTimeSortDescButton.Name = Localization.StringLookup.CAJFBXdvGE(7586);
			// 
			// ModifyTimeSortAscButton
			// 
			this.ModifyTimeSortAscButton.ButtonStyle = BarButtonStyle.Check;
			this.ModifyTimeSortAscButton.Caption = Localization.StringLookup.CAJFBXdvGE(7622);
			this.ModifyTimeSortAscButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.ModifyTimeSortAscButton.Id = 91;
			this.ModifyTimeSortAscButton.Name = Localization.StringLookup.CAJFBXdvGE(7670);
			// 
			// ModifyTimeSortDescButton
			// 
			this.ModifyTimeSortDescButton.ButtonStyle = BarButtonStyle.Check;
			this.ModifyTimeSortDescButton.Caption = Localization.StringLookup.CAJFBXdvGE(7730);
			this.ModifyTimeSortDescButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.ModifyTimeSortDescButton.Id = 92;
			this.ModifyTimeSortDescButton.Name = Localization.StringLookup.CAJFBXdvGE(7778);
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
			// EditButton
			// 
			this.EditButton.Caption = Localization.StringLookup.CAJFBXdvGE(8342);
			this.EditButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.EditButton.Id = 4;
			this.EditButton.Name = Localization.StringLookup.CAJFBXdvGE(8356);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Caption = Localization.StringLookup.CAJFBXdvGE(8378);
			this.DeleteButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.DeleteButton.Id = 5;
			this.DeleteButton.Name = Localization.StringLookup.CAJFBXdvGE(8396);
			// 
			// RemoveButton
			// 
			this.RemoveButton.Caption = Localization.StringLookup.CAJFBXdvGE(8422);
			this.RemoveButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.RemoveButton.Id = 6;
			this.RemoveButton.Name = Localization.StringLookup.CAJFBXdvGE(8440);
			// 
			// EmailSubItem
			// 
			this.EmailSubItem.Caption = Localization.StringLookup.CAJFBXdvGE(8498);
			this.EmailSubItem.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6564));
			this.EmailSubItem.Id = 11;
			this.EmailSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.EmailButton),
				new LinkPersistInfo(this.EmailOthersButton)});
			this.EmailSubItem.Name = Localization.StringLookup.CAJFBXdvGE(8544);
			// 
			// EmailButton
			// 
			this.EmailButton.Caption = Localization.StringLookup.CAJFBXdvGE(8574);
			this.EmailButton.Id = 41;
			this.EmailButton.Name = Localization.StringLookup.CAJFBXdvGE(8634);
			// 
			// EmailOthersButton
			// 
			this.EmailOthersButton.Caption = Localization.StringLookup.CAJFBXdvGE(8682);
			this.EmailOthersButton.Id = 42;
			this.EmailOthersButton.Name = Localization.StringLookup.CAJFBXdvGE(8748);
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
			// CopyEmailAddressButton
			// 
			this.CopyEmailAddressButton.Caption = Localization.StringLookup.CAJFBXdvGE(10084);
			this.CopyEmailAddressButton.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6746));
			this.CopyEmailAddressButton.Id = 20;
			this.CopyEmailAddressButton.Name = Localization.StringLookup.CAJFBXdvGE(10124);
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
			// DisableButton
			// 
			this.DisableButton.Caption = Localization.StringLookup.CAJFBXdvGE(10322);
			this.DisableButton.Id = 29;
			this.DisableButton.Name = Localization.StringLookup.CAJFBXdvGE(10342);
			// 
			// ShowDisabledButton
			// 
			this.ShowDisabledButton.ButtonStyle = BarButtonStyle.Check;
			this.ShowDisabledButton.Caption = Localization.StringLookup.CAJFBXdvGE(10370);
			this.ShowDisabledButton.Id = 30;
			this.ShowDisabledButton.Name = Localization.StringLookup.CAJFBXdvGE(10402);
			// 
			// EnableButton
			// 
			this.EnableButton.Caption = Localization.StringLookup.CAJFBXdvGE(10440);
			this.EnableButton.Id = 31;
			this.EnableButton.Name = Localization.StringLookup.CAJFBXdvGE(10458);
			// 
			// SummaryButton
			// 
			this.SummaryButton.Caption = Localization.StringLookup.CAJFBXdvGE(10484);
			this.SummaryButton.Id = 33;
			this.SummaryButton.Name = Localization.StringLookup.CAJFBXdvGE(10514);
			// 
			// BulkEmailAnalyticsButton
			// 
			this.BulkEmailAnalyticsButton.Caption = Localization.StringLookup.CAJFBXdvGE(10550);
			this.BulkEmailAnalyticsButton.Id = 63;
			this.BulkEmailAnalyticsButton.Name = Localization.StringLookup.CAJFBXdvGE(10592);
			// 
			// PasteLinkButton
			// 
			this.PasteLinkButton.Caption = Localization.StringLookup.CAJFBXdvGE(10640);
			this.PasteLinkButton.Id = 52;
			this.PasteLinkButton.Name = Localization.StringLookup.CAJFBXdvGE(10670);
			// 
			// CutItem
			// 
			this.CutItem.Caption = Localization.StringLookup.CAJFBXdvGE(10706);
			this.CutItem.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6746));
			this.CutItem.Id = 56;
			this.CutItem.Name = Localization.StringLookup.CAJFBXdvGE(10716);
			// 
			// ShowTypeItem
			// 
			this.ShowTypeItem.Caption = Localization.StringLookup.CAJFBXdvGE(10736);
			this.ShowTypeItem.CategoryGuid = new Guid(Localization.StringLookup.CAJFBXdvGE(6658));
			this.ShowTypeItem.Id = 60;
			this.ShowTypeItem.Name = Localization.StringLookup.CAJFBXdvGE(10766);
			// 
			// AddToProjectItem
			// 
			this.AddToProjectItem.Caption = Localization.StringLookup.CAJFBXdvGE(10796);
			this.AddToProjectItem.Id = 62;
			this.AddToProjectItem.Name = Localization.StringLookup.CAJFBXdvGE(10838);
			// 
			// LetterButton
			// 
			this.LetterButton.Caption = Localization.StringLookup.CAJFBXdvGE(10876);
			this.LetterButton.Id = 64;
			this.LetterButton.Name = Localization.StringLookup.CAJFBXdvGE(10912);
			// 
			// LetterSubItem
			// 
			this.LetterSubItem.Caption = Localization.StringLookup.CAJFBXdvGE(10962);
			this.LetterSubItem.Id = 66;
			this.LetterSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.LetterButton),
				new LinkPersistInfo(this.LetterOtherButton)});
			this.LetterSubItem.Name = Localization.StringLookup.CAJFBXdvGE(11008);
			// 
			// LetterOtherButton
			// 
			this.LetterOtherButton.Caption = Localization.StringLookup.CAJFBXdvGE(11048);
			this.LetterOtherButton.Id = 67;
			this.LetterOtherButton.Name = Localization.StringLookup.CAJFBXdvGE(11098);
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
			// FacebookButton
			// 
			this.FacebookButton.Caption = Localization.StringLookup.CAJFBXdvGE(11304);
			this.FacebookButton.Id = 73;
			this.FacebookButton.ImageOptions.Image = Resources.facebook;
			this.FacebookButton.Name = Localization.StringLookup.CAJFBXdvGE(11324);
			// 
			// TwitterButton
			// 
			this.TwitterButton.Caption = Localization.StringLookup.CAJFBXdvGE(11354);
			this.TwitterButton.Id = 74;
			this.TwitterButton.ImageOptions.Image = Resources.twitter;
			this.TwitterButton.Name = Localization.StringLookup.CAJFBXdvGE(11372);
			// 
			// LinkedInButton
			// 
			this.LinkedInButton.Caption = Localization.StringLookup.CAJFBXdvGE(11400);
			this.LinkedInButton.Id = 75;
			this.LinkedInButton.ImageOptions.Image = Resources.linked_in;
			this.LinkedInButton.Name = Localization.StringLookup.CAJFBXdvGE(11420);
			// 
			// PrintDetailsButton
			// 
			this.PrintDetailsButton.Caption = Localization.StringLookup.CAJFBXdvGE(11450);
			this.PrintDetailsButton.Id = 77;
			this.PrintDetailsButton.Name = Localization.StringLookup.CAJFBXdvGE(11470);
			// 
			// CopyDetailsButton
			// 
			this.CopyDetailsButton.Caption = Localization.StringLookup.CAJFBXdvGE(11494);
			this.CopyDetailsButton.Id = 78;
			this.CopyDetailsButton.Name = Localization.StringLookup.CAJFBXdvGE(11522);
			// 
			// MergeButton
			// 
			this.MergeButton.Caption = Localization.StringLookup.CAJFBXdvGE(11558);
			this.MergeButton.Id = 81;
			this.MergeButton.Name = Localization.StringLookup.CAJFBXdvGE(11596);
			// 
			// DuplicatesButton
			// 
			this.DuplicatesButton.Caption = Localization.StringLookup.CAJFBXdvGE(11640);
			this.DuplicatesButton.Id = 86;
			this.DuplicatesButton.Name = Localization.StringLookup.CAJFBXdvGE(11676);
			// 
			// BirthdayAlarmButton
			// 
			this.BirthdayAlarmButton.Caption = Localization.StringLookup.CAJFBXdvGE(11718);
			this.BirthdayAlarmButton.Id = 88;
			this.BirthdayAlarmButton.Name = Localization.StringLookup.CAJFBXdvGE(11748);
			// 
			// TaskWorkflowButton
			// 
			this.TaskWorkflowButton.Caption = Localization.StringLookup.CAJFBXdvGE(11786);
			this.TaskWorkflowButton.Id = 87;
			this.TaskWorkflowButton.Name = Localization.StringLookup.CAJFBXdvGE(11816);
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
				new LinkPersistInfo(this.EditButton),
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
				new LinkPersistInfo(this.LetterSubItem),
				new LinkPersistInfo(this.BulkEmailButton),
				new LinkPersistInfo(this.BulkSmsButton),
				new LinkPersistInfo(this.InternetButton),
				new LinkPersistInfo(this.AppointmentButton, true),
				new LinkPersistInfo(this.CalendarShareSubItem),
				new LinkPersistInfo(this.NoteButton),
				new LinkPersistInfo(this.RosterButton),
				new LinkPersistInfo(this.AddToRosterButton),
				new LinkPersistInfo(this.TaskButton),
				new LinkPersistInfo(this.TaskWorkflowButton),
				new LinkPersistInfo(this.OpportunityButton),
				new LinkPersistInfo(this.EstimateButton),
				new LinkPersistInfo(this.InvoiceButton),
				new LinkPersistInfo(this.WaybillButton),
				new LinkPersistInfo(this.TicketButton),
				new LinkPersistInfo(this.PhoneCallButton, true),
				new LinkPersistInfo(this.FacebookButton, true),
				new LinkPersistInfo(this.TwitterButton),
				new LinkPersistInfo(this.LinkedInButton),
				new LinkPersistInfo(this.MapButton, true),
				new LinkPersistInfo(this.CutItem, true),
				new LinkPersistInfo(this.CopyButton),
				new LinkPersistInfo(this.CopyEmailAddressButton),
				new LinkPersistInfo(this.CopyDetailsButton),
				new LinkPersistInfo(this.PasteButton),
				new LinkPersistInfo(this.PasteLinkButton),
				new LinkPersistInfo(this.PrintDetailsButton),
				new LinkPersistInfo(this.EnableButton, true),
				new LinkPersistInfo(this.DisableButton, true),
				new LinkPersistInfo(this.ShowDisabledButton),
				new LinkPersistInfo(this.DeleteButton, true),
				new LinkPersistInfo(this.RemoveButton),
				new LinkPersistInfo(this.ShowTypeItem, true),
				new LinkPersistInfo(this.SummaryButton, true),
				new LinkPersistInfo(this.BulkEmailAnalyticsButton, true),
				new LinkPersistInfo(this.DuplicatesButton, true),
				new LinkPersistInfo(this.MergeButton),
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
