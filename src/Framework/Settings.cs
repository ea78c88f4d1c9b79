/*
 * Holds the client's session values and reads and writes the user's per-type list settings. It
 * also loads the English text table and provides type names and placeholder menu icons.
 * DisplaySort is built on first use: it gives every EntityType value default settings, then
 * overrides them from the settings file, one "ShowDisabled.Type=bool" or "Comparer.Type=fields"
 * line at a time. EntityComparer writes and reads its five settings as one comma-separated value.
 * LanguageService reads its table once from an embedded resource.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server;

namespace PELDEBEX.Client.Global
{
    /// <summary>The client's session state, set by the host program.</summary>
    public static class Global
    {
        /// <summary>
        /// Read by UserDB and PermissionDB as the current user.
        /// </summary>
        public static Guid LoginUserId { get; set; }
        public static Form FrmMain { get; set; }
        public static bool ShowPriority { get; set; } = true;
        public static IList<FormConfig> FormConfigs { get; set; }

        /// <summary>Asks the licence server whether the feature is licensed.</summary>
        public static bool IsEnabled(ClientFeatureType feature) => LicenseServer.IsEnabled(feature);
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>Sort columns. The second names stay so that settings files holding them still load.</summary>
    public enum SortOptions
    {
        /// <summary>
        /// Alias names share numbers, so either name parses to the same member.
        /// </summary>
        Name = 0, ByHistory = Name,
        CreateTime = 1, ByStatus = CreateTime, Contact = CreateTime,
        ModifyTime = 2, ByRate = ModifyTime, Secondary = ModifyTime,
        LastContactTime = 3, ByPriority = LastContactTime, Priority = LastContactTime,
        /// <summary>
        /// Compare has no case for ByDial, so it sorts by name only.
        /// </summary>
        ByDial = 4,
    }

    /// <summary>How a record's text is shown. The second names stay so that settings files holding them still load.</summary>
    public enum TextDisplayOptions
    {
        DISPLAY_INVALID = 0,
        OneLine = 1, Name = OneLine, Icon = OneLine,
        MultipleLine = 2, Caption = MultipleLine, Text = MultipleLine,
    }

    /// <summary>
    /// Orders a record type's list by the chosen column and direction (optionally by the records'
    /// kind first) and makes each record's display text. Kept per record type in DisplaySort.
    /// </summary>
    public class EntityComparer : IComparer<IEntityItem>
    {
        public SortOptions SortOptions { get; set; } = SortOptions.Name;
        public SortOrder SortOrder { get; set; } = SortOrder.Ascending;
        public bool SortByType { get; set; }
        public bool ShowType { get; set; }
        /// <summary>
        /// Always true.
        /// </summary>
        public bool ShowTypeOptions => true;
        public TextDisplayOptions DisplayOptions { get; set; } = TextDisplayOptions.OneLine;

        /// <summary>
        /// Saves the settings of every type, not only this comparer's.
        /// </summary>
        public void SaveConfig() => DisplaySort.InstanceOf().SaveConfig();

        /// <summary>
        /// With MultipleLine and ShowType, name "N", email "e" and kind "T" give "[T] N\ne".
        /// </summary>
        public string GetDisplayText(IEntityItem item)
        {
            var text = item.Name;
            if (DisplayOptions == TextDisplayOptions.MultipleLine && !string.IsNullOrEmpty(item.EmailAddress))
                text += "\n" + item.EmailAddress;
            if (ShowType && !string.IsNullOrEmpty(item.TypeName))
                text = "[" + item.TypeName + "] " + text;
            return text;
        }

        public int Compare(IEntityItem x, IEntityItem y)
        {
            if (SortByType)
            {
                // The type comparison is returned before the direction is applied, so kinds always
                // group in ascending order and only the order within a kind flips.
                int byType = string.Compare(x.TypeName, y.TypeName, StringComparison.CurrentCultureIgnoreCase);
                if (byType != 0)
                    return byType;
            }
            int result;
            // Name and ByDial fall to the default, leaving only the name comparison.
            switch (SortOptions)
            {
                case SortOptions.CreateTime: result = x.CreateTime.CompareTo(y.CreateTime); break;
                case SortOptions.ModifyTime: result = x.ModifyTime.CompareTo(y.ModifyTime); break;
                case SortOptions.LastContactTime: result = x.LastContactTime.CompareTo(y.LastContactTime); break;
                default: result = 0; break;
            }
            // Ties, and the plain Name option, are ordered by name ignoring case.
            if (result == 0)
                result = string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase);
            return SortOrder == SortOrder.Descending ? -result : result;
        }

        /// <summary>
        /// For example "Name,Ascending,False,False,OneLine". Load reads the fields back in this
        /// order.
        /// </summary>
        internal string Save() => string.Join(",", SortOptions, SortOrder, SortByType, ShowType, DisplayOptions);

        internal void Load(string value)
        {
            var parts = value.Split(',');
            // Enum.Parse accepts either names or numbers.
            SortOptions = (SortOptions)Enum.Parse(typeof(SortOptions), parts[0]);
            SortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), parts[1]);
            SortByType = bool.Parse(parts[2]);
            ShowType = bool.Parse(parts[3]);
            DisplayOptions = (TextDisplayOptions)Enum.Parse(typeof(TextDisplayOptions), parts[4]);
        }
    }

    /// <summary>
    /// The user's list settings, per record type: the comparers and whether disabled records are
    /// shown. Saved to a settings file in the user's profile and read back on first use.
    /// </summary>
    public class DisplaySort
    {
        private static DisplaySort instance;
        /// <summary>
        /// Stored under the user's ApplicationData folder, in PELDEBEX\DisplaySort.cfg.
        /// </summary>
        private static string configFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PELDEBEX", "DisplaySort.cfg");

        private readonly Dictionary<EntityType, bool> showDisabled = new Dictionary<EntityType, bool>();
        private readonly Dictionary<EntityType, EntityComparer> comparers = new Dictionary<EntityType, EntityComparer>();

        private DisplaySort()
        {
            // Enum.GetValues repeats alias values, which only rewrites the same keys.
            foreach (EntityType entityType in Enum.GetValues(typeof(EntityType)))
            {
                showDisabled[entityType] = false;
                comparers[entityType] = new EntityComparer();
            }
            // With no file, every type keeps its defaults.
            if (!File.Exists(configFile))
                return;
            foreach (var line in File.ReadAllLines(configFile))
            {
                // "Comparer.Contact=Name,Ascending,False,False,OneLine" splits into key
                // ["Comparer","Contact"] and value parts[1]. Any prefix other than ShowDisabled is
                // read as comparer settings.
                var parts = line.Split('=');
                var key = parts[0].Split('.');
                var entityType = (EntityType)Enum.Parse(typeof(EntityType), key[1]);
                if (key[0] == "ShowDisabled")
                    showDisabled[entityType] = bool.Parse(parts[1]);
                else
                    comparers[entityType].Load(parts[1]);
            }
        }

        /// <summary>The settings file; pointing it elsewhere reads the settings from there.</summary>
        public static string ConfigFile
        {
            get => configFile;
            set
            {
                // Clearing the instance makes the next InstanceOf reload from the new file.
                // Comparers handed out earlier are not updated.
                configFile = value;
                instance = null;
            }
        }

        /// <summary>
        /// The live dictionary is returned, so changes made through it are saved by SaveConfig.
        /// </summary>
        public static Dictionary<EntityType, bool> ShowDisabledOptions => InstanceOf().showDisabled;

        public static DisplaySort InstanceOf() => instance ?? (instance = new DisplaySort());

        public static EntityComparer GetEntityComparer(EntityType entityType) => InstanceOf().comparers[entityType];

        public void SaveConfig()
        {
            // Creates the PELDEBEX folder on first save.
            Directory.CreateDirectory(Path.GetDirectoryName(configFile));
            // Writes every ShowDisabled line, then every Comparer line, in the format the
            // constructor reads.
            File.WriteAllLines(configFile,
                showDisabled.Select(pair => "ShowDisabled." + pair.Key + "=" + pair.Value)
                    .Concat(comparers.Select(pair => "Comparer." + pair.Key + "=" + pair.Value.Save())));
        }
    }

    /// <summary>Display names of the item kinds, from the language table.</summary>
    public static class ItemName
    {
        /// <summary>
        /// Each property looks the text up on every read, and an unknown key returns the key
        /// itself.
        /// </summary>
        public static string Email => LanguageService.GetString("Email");
        public static string EmailPlural => LanguageService.GetString("Emails");
        public static string Document => LanguageService.GetString("Document");
        public static string DocumentPlural => LanguageService.GetString("Documents");
        public static string Call => LanguageService.GetString("Call");
        public static string CallPlural => LanguageService.GetString("Calls");
        public static string Appointment => LanguageService.GetString("Appointment");
        public static string AppointmentPlural => LanguageService.GetString("Appointments");
        public static string Scan => LanguageService.GetString("Scan");
        public static string ScanPlural => LanguageService.GetString("Scans");
        public static string Note => LanguageService.GetString("Note");
        public static string NotePlural => LanguageService.GetString("Notes");
        public static string Task => LanguageService.GetString("Task");
        public static string TaskPlural => LanguageService.GetString("Tasks");
        public static string Opportunity => LanguageService.GetString("Opportunity");
        public static string OpportunityPlural => LanguageService.GetString("Opportunities");
        public static string Ticket => LanguageService.GetString("Ticket");
        public static string TicketPlural => LanguageService.GetString("Tickets");
        public static string SMS => LanguageService.GetString("SMS");
        public static string SMSPlural => LanguageService.GetString("SMS.Plural");
        public static string Estimate => LanguageService.GetString("Estimate");
        public static string Invoice => LanguageService.GetString("Invoice");
    }
}

namespace PELDEBEX.Client.Language
{
    public delegate void LanguageChangedDlg(object sender, string language);

    /// <summary>
    /// The client's text table: the English strings shipped with the library (Language/en.txt,
    /// one key=value a line). Unknown keys come back as the key.
    /// </summary>
    public static class LanguageService
    {
        /// <summary>
        /// Loaded once, when the class is first used.
        /// </summary>
        private static readonly Dictionary<string, string> strings = Load();

        public static event LanguageChangedDlg LanguageChanged;

        /// <summary>
        /// Only raises the event. The text table itself stays unchanged.
        /// </summary>
        public static void SetLanguage(string language)
        {
            LanguageChanged?.Invoke(null, language);
        }

        /// <summary>
        /// A null key returns null.
        /// </summary>
        public static string GetString(string key) => key != null && strings.TryGetValue(key, out var text) ? text : key;

        public static string GetString(string key, params object[] args) => string.Format(GetString(key), args);

        private static Dictionary<string, string> Load()
        {
            using (var stream = typeof(LanguageService).Assembly.GetManifestResourceStream("PELDEBEX.Client.Language.en.txt"))
            using (var reader = new StreamReader(stream))
            {
                // Splits at the first '=', so values may contain '='. Lines without '=' are
                // ignored, and the trailing '\r' of CRLF files is removed. A duplicate key makes
                // ToDictionary throw.
                return reader.ReadToEnd().Split('\n').Select(line => line.TrimEnd('\r')).Where(line => line.Contains('='))
                    .ToDictionary(line => line.Substring(0, line.IndexOf('=')), line => line.Substring(line.IndexOf('=') + 1));
            }
        }
    }
}

namespace PELDEBEX.Library.ClientLibrary
{
    public static class Entity
    {
        /// <summary>The record type's display name, singular or plural, capitalised or lower case.</summary>
        public static string GetEntityName(EntityType entityType, bool singular, bool capitalized)
        {
            // Contact, Company and Project map to fixed keys. Other types use their enum name, so
            // Folder reads "Entity.Folder", or "Entity.Folder.Plural" for the plural.
            string key;
            switch (entityType)
            {
                case EntityType.Contact: key = "Contact"; break;
                case EntityType.Company: key = "Company"; break;
                case EntityType.Project: key = "Project"; break;
                default: key = entityType.ToString(); break;
            }
            var name = LanguageService.GetString("Entity." + key + (singular ? "" : ".Plural"));
            // ToLower uses the current culture.
            return capitalized ? name : name.ToLower();
        }
    }
}

namespace PELDEBEX.Client.Icon
{
    /// <summary>The menu icons: blank placeholder images, one per index.</summary>
    public static class ControlIconList
    {
        /// <summary>
        /// Indexes into ImageList, from 0 to 32.
        /// </summary>
        public const int Company = 0, Contact = 1, Project = 2, User = 3, Remove = 4, Edit = 5, Email = 6, SMS = 7,
            Document = 8, BulkEmail = 9, PhoneCall = 10, Paste = 11, CopyLocal = 12, Map = 13, Appointment = 14,
            CalendarShare = 15, Note = 16, Roster = 17, AddToRoster = 18, Opportunity = 19, Estimate = 20, Invoice = 21,
            Waybill = 22, Ticket = 23, Task = 24, Internet = 25, Comment = 26, Copy = 27, ProjectShare = 28, AllView = 29,
            Print = 30, BirthdayAlarm = 31, Template = 32;
        /// <summary>
        /// Must stay one more than the highest index above.
        /// </summary>
        private const int Count = 33;

        private static ImageList imageList;

        public static ImageList ImageList
        {
            get
            {
                // Built on first read. Blank 16x16 bitmaps are added in order, so the position of
                // each image matches its constant.
                if (imageList == null)
                {
                    imageList = new ImageList();
                    for (int i = 0; i < Count; i++)
                        imageList.Images.Add(new Bitmap(16, 16));
                }
                return imageList;
            }
        }
    }
}
