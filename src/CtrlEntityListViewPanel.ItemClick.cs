/*
 * Routes clicks on the panel's bar items to ItemAction, passing the panel itself so each action
 * can work from the panel's own state. m_ItemClick is the single handler: it compares the clicked
 * item against the panel's button fields in one if/else chain and calls the matching action. It
 * closes the m_ppuMain popup first for the SMS button and the email sub-item. Only the map action
 * is awaited; every other action is called without waiting. A private helper tests an entity type
 * against PanelEntityType, and OnSenderAddedAsContact refreshes the buttons through
 * _SetButtons(true).
 */
using System;

using DevExpress.XtraBars;

using PELDEBEX.ServerCluster.Object;

using PELDEBEX.Client.Framework.Business;

namespace PELDEBEX.Client.Entity
{
    public partial class CtrlEntityListViewPanel<T> : CtrlListViewPanel
        where T : IEntityItem
    {
        //entity view panel does not have any adding event, the event should be defined in sub class

        #region Entity Panel Methods

        #region Entity Type Method

        private bool MatchesPanelEntityType(EntityType type)
        {
            // Plain equality against PanelEntityType, so only the panel's own entity type gives
            // true.
            return type == PanelEntityType;
        }

        #endregion Entity Type Method

        #endregion Entity Panel Methods

        #region events

        /// <summary>
        /// Refreshes the buttons when the host has added a mail's sender as a contact. It ignores
        /// its arguments and returns null.
        /// </summary>
        private EventArgs OnSenderAddedAsContact(object sender, object text, EventArgs e)
        {
            _SetButtons(true);
            // The returned EventArgs is always null, so a caller gets nothing back from this
            // handler.
            return null;
        }

        #endregion

        #region New Email, SMS, Letter, Appointment,.. related

        /// <summary>
        /// object form is event trigger entity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public async void m_ItemClick(object sender, ItemClickEventArgs e)//this name cannot change
        {
            #region Typical Buttons
            // Each test compares e.Item with a button field by reference. The first match runs and
            // ends the chain, and a click on any item not listed here does nothing. Delete and
            // Remove share DeleteItem and differ only in its second argument: false for Delete,
            // true for Remove. Enable and Disable likewise share EnableDisable, with false for
            // Enable and true for Disable.
            if (e.Item == NewEntityButton)
                ItemAction.AddItem(this);
            else if (e.Item == EditButton)
                ItemAction.EditItem(this);
            else if (e.Item == DeleteButton)
                ItemAction.DeleteItem(this, false);
            else if (e.Item == RemoveButton)
                ItemAction.DeleteItem(this, true);

            #region Emails

            else if (e.Item == EmailSubItem || e.Item == EmailButton)
            {
                // The email sub-item sits in the m_ppuMain popup, so the popup is closed before
                // composing; EmailButton is not in it and skips this.
                if (e.Item == EmailSubItem)
                    m_ppuMain.HidePopup();
                // Both email items reach this same NewEmail call once any popup closing is done.
                ItemAction.NewEmail(this);
            }

            #endregion Emails

            #region SMS

            else if (e.Item == SmsButton)
            {
                // Unlike the email branch, the popup is hidden on every SMS click, before the
                // compose action starts.
                m_ppuMain.HidePopup();
                ItemAction.NewSMS(this);
            }

            #endregion SMS

            #region Letters

            else if (e.Item == EmailOthersButton)
            {
                // Grouped with letters, this button goes to NewEmailOthers and not to the NewEmail
                // path above.
                ItemAction.NewEmailOthers(this);
            }
            else if (e.Item == LetterButton || e.Item == LetterSubItem)
            {
                // The letter button and the letter sub-item share NewLetter; neither closes
                // m_ppuMain, unlike the email sub-item.
                ItemAction.NewLetter(this);
            }
            else if (e.Item == LetterOtherButton)
            {
                // LetterOtherButton has its own action, NewLetterOther, separate from NewLetter.
                ItemAction.NewLetterOther(this);
            }

            #endregion Letters

            #region Bulk Communications

            else if (e.Item == BulkEmailButton)
            {
                // Bulk email and bulk SMS have their own actions, separate from NewEmail and
                // NewSMS, and neither hides the popup.
                ItemAction.NewBulkEmail(this);
            }
            else if (e.Item == BulkSmsButton)
            {
                ItemAction.NewBulkSMS(this);
            }

            #endregion Bulk Communications

            else if (e.Item == PhoneCallButton)
                ItemAction.NewPhoneCall(this);
            else if (e.Item == AppointmentButton)
                ItemAction.NewAppointment(this);

            #region Notes

            else if (e.Item == NoteButton)
                ItemAction.NewNote(this);

            #endregion Notes

            #region Rosters

            else if (e.Item == RosterButton)
                ItemAction.NewRoster(this);

            else if (e.Item == AddToRosterButton)
                ItemAction.AddRosterMember(this);

            #endregion Roster

            #region Tasks

            else if (e.Item == TaskButton)
                ItemAction.NewTask(this);
            else if (e.Item == TaskWorkflowButton)
                ItemAction.TaskTemplate(this);

            #endregion Tasks

            #region Opportunities

            else if (e.Item == OpportunityButton)
                ItemAction.NewOpportunity(this);

            #endregion Opportunities

            #region Items

            else if (e.Item == EstimateButton)
                ItemAction.NewEstimate(this);
            else if (e.Item == InvoiceButton)
                ItemAction.NewInvoice(this);
            else if (e.Item == WaybillButton)
                ItemAction.NewWaybill(this);
            else if (e.Item == TicketButton)
                ItemAction.NewTicket(this);

            #endregion Items

            #region Companies

            else if (e.Item == MapButton)
                await ItemAction.ShowMap(this);

            #endregion Companies

            #region People and Companies

            else if (e.Item == InternetButton)
                ItemAction.ShowWebsite(this);
            else if (e.Item == FacebookButton)
                ItemAction.Facebook(this);
            else if (e.Item == TwitterButton)
                ItemAction.Twitter(this);
            else if (e.Item == LinkedInButton)
                ItemAction.LinkedIn(this);

            #endregion People and Companies

            #region Users/ Resources

            else if (e.Item == EnableButton)
                ItemAction.EnableDisable(this, false);
            else if (e.Item == DisableButton)
                ItemAction.EnableDisable(this, true);

            #endregion Users/ Resources

            #endregion Typical Buttons
        }

        #region New Email, SMS, Letter, Appointment,.. related

        /// <param name="result">compose result xml data</param>
        private delegate void PrintEntityHandler(string result);

        /// <summary>
        /// Both delegates carry the worker's result text to the UI thread.
        /// </summary>
        private delegate void CopyTextHandler(string result);
        #endregion

        #endregion events
    }
}
