using DevExpress.XtraBars;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Entity {

public partial class CtrlEntityListViewPanel<T> : CtrlListViewPanel where T : IEntityItem {
    /// <summary>
    /// Sets the caption of every sort, display and action entry in the panel's menus from the
    /// lookup table, so this must run after the bar items are created or the assignments hit null
    /// fields.
    /// </summary>
    private void InitializeMenuCaptions() {
        // Each key is read once per call; calling the method again simply overwrites the captions
        // with the current lookups, so it can be rerun after the language changes.
        mnuSort.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4522));
        LegacySortAscButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4562));
        LegacySortDescButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4622));
        m_mnuSortName.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4680));
        m_mnuSortType.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4720));
        m_mnuSortAsc.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4770));
        m_mnuSortDsc.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4818));
        ContactSortAscButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4866));
        ContactSortDescButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4930));
        SecondarySortAscButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4994));
        SecondarySortDescButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5074));
        PrioritySortAscButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5154));
        PrioritySortDescButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5196));
        DisplaySubItem.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5240));
        DisplayNameButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5286));
        DisplayCaptionButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5352));
        DefaultActionButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5418));
        SettingsButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5484));
        SmsButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5548));
        MapButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5602));
        InternetButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5648));
        ShowDisabledButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5702));
        CommentButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5758));
        MassEmailButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5812));
        // This entry reuses lookup key 900, far below the ascending run of keys used elsewhere in
        // this method, so it shares its text with whatever else reads that key.
        CopyLocalButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(900));
        CutItem.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5878));
        ShowAllItem.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5916));
        ProjectDocumentButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5964));
        ReportsButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6032));
        EditStatusItem.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6098));
        EditPercentItem.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6150));
        FilterButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6220));
        SearchButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6268));
        RefreshButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6314));
        AllViewButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6362));
        AllViewSecondaryButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6424));
        BirthdayAlarmButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6494));
    }
}
}
