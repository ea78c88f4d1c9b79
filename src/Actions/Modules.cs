using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Business;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>A module of the host program (mail, calendar, documents, ...).</summary>
    public interface IModule
    {
        /// <summary>Runs the named action with what the panel hands over; the answer depends on the action.</summary>
        object PerformAction(string actionName, object sender, object args);

        void ShowUI(bool show, IWin32Window owner, bool activate);
    }

    /// <summary>The keys the host registers its modules under.</summary>
    public static class ModuleId
    {
        public const string CALENDAR = "CALENDAR";
        public const string DOCUMENT = "DOCUMENT";
        public const string SMS = "SMS";
    }

    public static class CalendarActionConstants
    {
        public const string LIST_SHARED_CALENDAR = "LIST_SHARED_CALENDAR";
    }

    /// <summary>The calendar module's answer to LIST_SHARED_CALENDAR.</summary>
    public class ListSharedCalendarsArgs : EventArgs
    {
        public IList<UserShort> SharedCalendarOwners { get; } = new List<UserShort>();
    }

    /// <summary>A module registered under a key: one shared instance, or a new one on request.</summary>
    public class ModuleInfo
    {
        private readonly Func<IModule> factory;
        private IModule primaryModule;

        internal ModuleInfo(Func<IModule> factory)
        {
            this.factory = factory;
        }

        /// <summary>The shared instance; null when nothing is registered under the key.</summary>
        public IModule PrimaryModule => primaryModule ?? (primaryModule = factory?.Invoke());

        public IModule CreateModule() => factory?.Invoke();
    }

    /// <summary>The host's modules by key.</summary>
    public class ModuleInfoCollection
    {
        private static readonly ModuleInfoCollection instance = new ModuleInfoCollection();
        private readonly Dictionary<string, ModuleInfo> modules = new Dictionary<string, ModuleInfo>();

        public static ModuleInfoCollection InstanceOf() => instance;

        /// <summary>The module registered under the key; one with no module when there is none.</summary>
        public ModuleInfo this[string key] => modules.TryGetValue(key, out var info) ? info : new ModuleInfo(null);

        public void Register(string key, Func<IModule> factory) => modules[key] = new ModuleInfo(factory);

        public void Clear() => modules.Clear();
    }
}

namespace PELDEBEX.Client.Framework.ResourceCollection
{
    using PELDEBEX.ServerCluster.Module;

    /// <summary>The host's resources that have a module of their own.</summary>
    public class ResourceItem
    {
        public static readonly ResourceItem Document = new ResourceItem(ModuleId.DOCUMENT);

        private ResourceItem(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
