/*
 * Sets the display text of the panel's menu and toolbar items for the current language. Each
 * item's Caption gets the string that LanguageService.GetString returns for the value
 * Localization.StringLookup.CAJFBXdvGE produces from an integer argument. The items are DevExpress
 * bar items held by the generic entity list panel. Their properties are set directly, so the items
 * must already exist when this runs, and running it again overwrites the earlier captions.
 */
using DevExpress.XtraBars;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Entity {

public partial class CtrlEntityListViewPanel<T> : CtrlListViewPanel where T : IEntityItem {
    /// <summary>
    /// Makes one GetString lookup per item, in a fixed order, and does no other work, so calling it
    /// again after a language change is the way to refresh every caption.
    /// </summary>
    private void InitializeMenuCaptions() {
        // Sort menu entries: the submenu itself, then the name/type field choices and the
        // ascending/descending direction choices.
        mnuSort.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4522));
        OneLineDisplayButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4562));
        MultipleLineDisplayButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4622));
        m_mnuSortName.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4680));
        m_mnuSortType.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4720));
        m_mnuSortAsc.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4770));
        m_mnuSortDsc.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4818));
        // Each time-based sort has its own ascending and descending button rather than a shared
        // direction toggle, so each of the six buttons needs its own caption.
        CreateTimeSortAscButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4866));
        CreateTimeSortDescButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4930));
        ModifyTimeSortAscButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4994));
        ModifyTimeSortDescButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5074));
        LastContactTimeSortAscButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5154));
        LastContactTimeSortDescButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5196));
        // Display choices: the submenu plus the name and caption options.
        DisplaySubItem.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5240));
        DisplayNameButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5286));
        DisplayCaptionButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5352));
        // Outgoing-contact actions, each with its own caption lookup.
        EmailButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5418));
        EmailOthersButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5484));
        SmsButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5548));
        MapButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5602));
        InternetButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5648));
        ShowDisabledButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5702));
        SummaryButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5758));
        BulkEmailAnalyticsButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5812));
        // Editing and view items follow; PasteLinkButton takes its caption text from the same
        // lookup path as the others.
        PasteLinkButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(900));
        CutItem.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5878));
        ShowTypeItem.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5916));
        LetterButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(5964));
        LetterOtherButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6032));
        // Item status and percentage editing entries.
        EditStatusItem.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6098));
        EditPercentItem.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6150));
        // Social network buttons.
        FacebookButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6220));
        TwitterButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6268));
        LinkedInButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6314));
        // Record maintenance and reminder actions close the list; an item added to the panel keeps
        // its designer caption unless a line is added here.
        MergeButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6362));
        DuplicatesButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6424));
        BirthdayAlarmButton.Caption = LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(6494));
    }
}
}
