/*
 * Routes named actions to the host's modules and keeps a registry of named event handlers.
 * PerformAction looks the name up in ModuleInfoCollection and calls its primary module, returning
 * the module's answer, or null when nothing is registered. Events is one shared instance holding
 * (event name, subscriber name, handler) entries. RaiseEvent calls the matching entries in the
 * order they were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Framework
{
    /// <summary>
    /// Named actions of the host's modules. An action is handed to the module registered under its
    /// name in ModuleInfoCollection; with none registered it does nothing.
    /// </summary>
    public static class Actions
    {
        /// <summary>
        /// The values double as registry keys; the example registers a module under each public
        /// static field of this class found by reflection, so a new constant is picked up without
        /// other changes.
        /// </summary>
        public const string EventPasteLog = "EventPasteLog";
        public const string EventPasteTask = "EventPasteTask";
        public const string EventPasteSchedule = "EventPasteSchedule";
        public const string EventPasteScan = "EventPasteScan";
        public const string EventPasteEmail = "EventPasteEmail";
        public const string EventPasteProjectEmail = "EventPasteProjectEmail";
        public const string EventPasteCalendar = "EventPasteCalendar";
        public const string EventPasteProjectCalendar = "EventPasteProjectCalendar";
        public const string EventPasteProjectNote = "EventPasteProjectNote";
        public const string EventPasteProjectTask = "EventPasteProjectTask";
        public const string EventPasteProjectOpportunity = "EventPasteProjectOpportunity";
        public const string EventPasteProjectPhone = "EventPasteProjectPhone";
        public const string EventPasteProjectTicket = "EventPasteProjectTicket";
        /// <summary>
        /// Handed a LoadFormArgs carrying the address to open, one call per record.
        /// </summary>
        public const string BrowseWebsite = "BrowseWebsite";
        /// <summary>
        /// Handed an ItemActionArgs with an empty record list and the parent the new record goes
        /// under.
        /// </summary>
        public const string NewEntity = "NewEntity";
        public const string OpenEntity = "OpenEntity";
        public const string NewEmail = "NewEmail";
        public const string NewSMS = "NewSMS";
        public const string NewEmailOthers = "NewEmailOthers";
        public const string NewLetter = "NewLetter";
        public const string NewLetterOther = "NewLetterOther";
        public const string NewBulkEmail = "NewBulkEmail";
        public const string NewBulkSMS = "NewBulkSMS";
        public const string NewPhoneCall = "NewPhoneCall";
        public const string NewAppointment = "NewAppointment";
        public const string NewSharedAppointment = "NewSharedAppointment";
        public const string NewNote = "NewNote";
        public const string NewRoster = "NewRoster";
        public const string AddRosterMember = "AddRosterMember";
        public const string NewTask = "NewTask";
        public const string TaskTemplate = "TaskTemplate";
        public const string NewOpportunity = "NewOpportunity";
        public const string NewEstimate = "NewEstimate";
        public const string NewInvoice = "NewInvoice";
        public const string NewWaybill = "NewWaybill";
        public const string NewTicket = "NewTicket";
        public const string ShowSummary = "ShowSummary";

        /// <summary>Hands the action and its arguments to its module; returns the module's answer.</summary>
        public static object PerformAction(string actionName, string argsName, object sender, object args)
        {
            // The indexer never returns null: an unknown key gives a ModuleInfo with no factory,
            // whose PrimaryModule is null, so the call does nothing and returns null. The first
            // call under a key creates the module and later calls reuse it.
            return ModuleInfoCollection.InstanceOf()[actionName].PrimaryModule?.PerformAction(actionName, sender, args);
        }
    }

    /// <summary>
    /// Handlers get the sender, a free-form text object and the event args; RaiseEvent discards the
    /// EventArgs they return.
    /// </summary>
    public delegate System.EventArgs SupportedEventHandler(object sender, object text, System.EventArgs e);

    /// <summary>Events of the host that panels subscribe to under a name of their own.</summary>
    public sealed class Events
    {
        /// <summary>
        /// Entries are value tuples, so duplicates are kept, and adding the same triple twice makes
        /// RaiseEvent call that handler twice.
        /// </summary>
        private readonly List<(string EventName, string Name, SupportedEventHandler Handler)> handlers = new List<(string, string, SupportedEventHandler)>();

        private Events()
        {
        }

        /// <summary>
        /// The single instance; the private constructor allows no other.
        /// </summary>
        public static Events Instance { get; } = new Events();

        public void AddSupportedEvent(string eventName, string name, SupportedEventHandler handler) => handlers.Add((eventName, name, handler));

        /// <summary>
        /// Removes only the first entry equal in all three parts, with the handler compared by
        /// delegate equality; no match leaves the list unchanged.
        /// </summary>
        public void RemoveSupportedEvent(string eventName, string name, SupportedEventHandler handler) => handlers.Remove((eventName, name, handler));

        /// <summary>Calls every handler of the event.</summary>
        public void RaiseEvent(string eventName, object sender, object text, System.EventArgs e)
        {
            // ToList copies the matching entries first, so a handler that adds or removes entries
            // does not break the loop; such changes take effect on the next raise. An event with
            // no handlers does nothing.
            foreach (var entry in handlers.Where(entry => entry.EventName == eventName).ToList())
                entry.Handler(sender, text, e);
        }
    }

    /// <summary>Event names raised by the host's components.</summary>
    public static class CompEvents
    {
        /// <summary>A mail's sender was added as a contact.</summary>
        public const string ADDSENDERASCONTACT = "ADDSENDERASCONTACT";
    }
}
