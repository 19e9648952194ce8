/*
 * Backs a WPF window that views and edits ini settings for the selection made before it opened.
 * PluginSelected turns one-shot flags in VeltaRo_Globals into a screen code and title, and
 * ScreenSelect fills that screen. On the "LSPDFR" screen, two ini files are read into fixed text
 * boxes, and each value is also kept as a baseline for change checks. Key pairs are joined into
 * CheckerStrings so that edits in modifier boxes can be scanned for duplicate bindings. For
 * callout packs, SearchIniFile picks ini files whose name pieces appear in the title, and
 * CreateINIFileSetup builds one collapsible panel per file, which SaveButton_Click writes back
 * section by section.
 */
using Disclaimer;
using ErrorDisplay;
using File_Installer;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace VeltaRo
{
    /// <summary>
    /// Interaction logic for ModInterface.xaml
    /// </summary>
    public partial class ModInterface : Window
    {

        #region Variables

        #region INI Change Checker

        /// <summary>
        /// Baselines hold the last value read from or written to the main ini for each of its five
        /// boxes. DetectSaveBtnEnabled compares each box with its baseline, and a box whose text
        /// equals its baseline counts as unchanged. Until a reader or a save sets them, these
        /// fields are null.
        /// </summary>
        string PreloadAllModelsINIChange;
        string CalloutMultiplierINIChange;
        string IntervalMultiplierINIChange;
        string MaxNumberOfEventsINIChange;
        string CopsCanCommandeerVehiclesINIChange;
        /// <summary>
        /// The keys.ini baselines come in fours per action: the key, its modifier, the controller
        /// key and the controller modifier. That makes 16 actions and 64 fields, each set when the
        /// file is read and again when it is saved.
        /// </summary>
        string PURSUIT_MENU_KeyINIChange;
        string PURSUIT_MENU_ModifierKeyINIChange;
        string PURSUIT_MENU_ControllerKeyINIChange;
        string PURSUIT_MENU_ControllerModifierKeyINIChange;
        string CRIME_REPORT_KeyINIChange;
        string CRIME_REPORT_ModifierKeyINIChange;
        string CRIME_REPORT_ControllerKeyINIChange;
        string CRIME_REPORT_ControllerModifierKeyINIChange;
        string TOGGLE_DUTY_KeyINIChange;
        string TOGGLE_DUTY_ModifierKeyINIChange;
        string TOGGLE_DUTY_ControllerKeyINIChange;
        string TOGGLE_DUTY_ControllerModifierKeyINIChange;
        string START_VEHICLE_SELECTION_KeyINIChange;
        string START_VEHICLE_SELECTION_ModifierKeyINIChange;
        string START_VEHICLE_SELECTION_ControllerKeyINIChange;
        string START_VEHICLE_SELECTION_ControllerModifierKeyINIChange;
        string PERFORM_ARREST_KeyINIChange;
        string PERFORM_ARREST_ModifierKeyINIChange;
        string PERFORM_ARREST_ControllerKeyINIChange;
        string PERFORM_ARREST_ControllerModifierKeyINIChange;
        string PERFORM_FRISK_KeyINIChange;
        string PERFORM_FRISK_ModifierKeyINIChange;
        string PERFORM_FRISK_ControllerKeyINIChange;
        string PERFORM_FRISK_ControllerModifierKeyINIChange;
        string STOP_PEDS_KeyINIChange;
        string STOP_PEDS_ModifierKeyINIChange;
        string STOP_PEDS_ControllerKeyINIChange;
        string STOP_PEDS_ControllerModifierKeyINIChange;
        string CHASE_ABORT_JOIN_KeyINIChange;
        string CHASE_ABORT_JOIN_ModifierKeyINIChange;
        string CHASE_ABORT_JOIN_ControllerKeyINIChange;
        string CHASE_ABORT_JOIN_ControllerModifierKeyINIChange;
        string ACCEPT_CALLOUT_KeyINIChange;
        string ACCEPT_CALLOUT_ModifierKeyINIChange;
        string ACCEPT_CALLOUT_ControllerKeyINIChange;
        string ACCEPT_CALLOUT_ControllerModifierKeyINIChange;
        string TRAFFICSTOP_START_KeyINIChange;
        string TRAFFICSTOP_START_ModifierKeyINIChange;
        string TRAFFICSTOP_START_ControllerKeyINIChange;
        string TRAFFICSTOP_START_ControllerModifierKeyINIChange;
        string TRAFFICSTOP_INTERACT_KeyINIChange;
        string TRAFFICSTOP_INTERACT_ModifierKeyINIChange;
        string TRAFFICSTOP_INTERACT_ControllerKeyINIChange;
        string TRAFFICSTOP_INTERACT_ControllerModifierKeyINIChange;
        string APARTMENT_SAVE_VEHICLE_KeyINIChange;
        string APARTMENT_SAVE_VEHICLE_ModifierKeyINIChange;
        string APARTMENT_SAVE_VEHICLE_ControllerKeyINIChange;
        string APARTMENT_SAVE_VEHICLE_ControllerModifierKeyINIChange;
        string STATION_ENTER_GARAGE_KeyINIChange;
        string STATION_ENTER_GARAGE_ModifierKeyINIChange;
        string STATION_ENTER_GARAGE_ControllerKeyINIChange;
        string STATION_ENTER_GARAGE_ControllerModifierKeyINIChange;
        string TOGGLE_POLICECOMPUTER_KeyINIChange;
        string TOGGLE_POLICECOMPUTER_ModifierKeyINIChange;
        string TOGGLE_POLICECOMPUTER_ControllerKeyINIChange;
        string TOGGLE_POLICECOMPUTER_ControllerModifierKeyINIChange;
        string BACKUP_MENU_KeyINIChange;
        string BACKUP_MENU_ModifierKeyINIChange;
        string BACKUP_MENU_ControllerKeyINIChange;
        string BACKUP_MENU_ControllerModifierKeyINIChange;
        string TOGGLE_SIREN_SOUND_KeyINIChange;
        string TOGGLE_SIREN_SOUND_ModifierKeyINIChange;
        string TOGGLE_SIREN_SOUND_ControllerKeyINIChange;
        string TOGGLE_SIREN_SOUND_ControllerModifierKeyINIChange;

        #endregion
        #region Key Bindings List
        /// <summary>
        /// These are the non-letter names that a key box may hold and still count as known. The
        /// match is exact and case-sensitive, so "dpaddown" or "LShift" is not known and its box
        /// turns red.
        /// </summary>
        string[] ButtonTypes = new string[] { "None", "DPadDown", "DPadRight", "DPadLeft", "DPadUp", "RightThumb", "LShiftKey" };
        /// <summary>
        /// These are the 26 uppercase letters accepted as key names. A lowercase letter, or any
        /// name of more than one character that is not in ButtonTypes, marks the edited box red.
        /// </summary>
        string[] Alphabet = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
        /// <summary>
        /// Each Checker field joins a primary value with its modifier: key plus modifier for the
        /// keyboard, and controller key plus controller modifier for the pad. A key of "E" with a
        /// modifier of "None" gives "ENone". Two fields per action make up the 32 entries of
        /// CheckerStrings.
        /// </summary>
        string PURSUIT_MENU_KeyChecker;
        string PURSUIT_MENU_ControllerKeyChecker;
        string CRIME_REPORT_KeyChecker;
        string CRIME_REPORT_ControllerKeyChecker;
        string TOGGLE_DUTY_KeyChecker;
        string TOGGLE_DUTY_ControllerKeyChecker;
        string START_VEHICLE_SELECTION_KeyChecker;
        string START_VEHICLE_SELECTION_ControllerKeyChecker;
        string PERFORM_ARREST_KeyChecker;
        string PERFORM_ARREST_ControllerKeyChecker;
        string PERFORM_FRISK_KeyChecker;
        string PERFORM_FRISK_ControllerKeyChecker;
        string STOP_PEDS_KeyChecker;
        string STOP_PEDS_ControllerKeyChecker;
        string CHASE_ABORT_JOIN_KeyChecker;
        string CHASE_ABORT_JOIN_ControllerKeyChecker;
        string ACCEPT_CALLOUT_KeyChecker;
        string ACCEPT_CALLOUT_ControllerKeyChecker;
        string TRAFFICSTOP_START_KeyChecker;
        string TRAFFICSTOP_START_ControllerKeyChecker;
        string TRAFFICSTOP_INTERACT_KeyChecker;
        string TRAFFICSTOP_INTERACT_ControllerKeyChecker;
        string APARTMENT_SAVE_VEHICLE_KeyChecker;
        string APARTMENT_SAVE_VEHICLE_ControllerKeyChecker;
        string STATION_ENTER_GARAGE_KeyChecker;
        string STATION_ENTER_GARAGE_ControllerKeyChecker;
        string TOGGLE_POLICECOMPUTER_KeyChecker;
        string TOGGLE_POLICECOMPUTER_ControllerKeyChecker;
        string BACKUP_MENU_KeyChecker;
        string BACKUP_MENU_ControllerKeyChecker;
        string TOGGLE_SIREN_SOUND_KeyChecker;
        string TOGGLE_SIREN_SOUND_ControllerKeyChecker;
        /// <summary>
        /// ReadLSPDFRKeysIniFile fills this list in a fixed order, two entries per action, and
        /// clears it before each fill. KeysINI_TextChanged compares joined text against every
        /// entry, so two actions holding the same pair both count.
        /// </summary>
        List<string> CheckerStrings = new List<string>();
        /// <summary>
        /// Lines of the current conflict report, each in the form "box name: joined value". The
        /// list is cleared at the start of every key edit and filled only while a modifier box is
        /// scanned.
        /// </summary>
        List<string> KeysConflicting = new List<string>();
        /// <summary>
        /// This flag is reset on each key edit and set while a scan finds more than one match.
        /// Nothing in this window reads it afterwards to decide anything.
        /// </summary>
        bool ConflictingKeyBindings = false;
        /// <summary>
        /// Counts the matches found during one modifier edit. It is reset only when the edit
        /// starts, not between the boxes scanned, so it can only grow as the scan moves from box to
        /// box.
        /// </summary>
        int KeyBindCounter = 0;

        #endregion

        /// <summary>
        /// Retry counters for the two readers. Each missing-file path increments its counter and
        /// calls the reader again, and a reader does nothing once its counter reaches 2. They are
        /// never reset, so they bound the retries for the life of this window.
        /// </summary>
        int MainAttempt = 0;
        int KeyAttempt = 0;
        /// <summary>
        /// Holds the text of the last conflict report, which shows in txtSource on hover over
        /// PossibleIssues. It stays null until a scan finds more than one match, and later scans
        /// that find none leave it as it was.
        /// </summary>
        string PossibleIssuesTxt;

        #endregion

        #region ModInterface(Constructor)
        public ModInterface()
        {
            // Builds the controls declared in the XAML. Every named control used below exists only
            // after this call.
            InitializeComponent();
            // PluginSelected writes to named controls and may build the callout panels, so it must
            // follow InitializeComponent. The screen is chosen and filled before the constructor
            // returns and the caller can show the window.
            PluginSelected();

        }
        #endregion


        #region PluginSelected
        /// <summary>
        /// Picks the screen from one-shot flags in VeltaRo_Globals. The first true flag wins,
        /// in the order LSPDFR, Spotlight, AssortedCallouts; with none set, the selection is
        /// treated as another callout pack titled ModInterfaceLabelName.
        /// </summary>
        private void PluginSelected()
        {
            // The flags are tested in a fixed order, and only the branch taken clears its flag. If
            // both the LSPDFR and the Assorted flag are set, LSPDFR wins and the Assorted flag
            // stays set for the next window.
            if (VeltaRo_Globals.LSPDFRSubClicked)
            {
                // ScreenSelect switches on ModInterfaceScreenCode. For this screen the title only
                // labels the window and takes no part in any file search.
                VeltaRo_Globals.ModInterfaceScreenCode = "LSPDFR";
                GetTitleName.Content = "LSPDFR";
                LSPDFRSubSelected.Visibility = Visibility.Visible;
                // Clearing the flag makes it one-shot. A window opened later without the flag set
                // again takes a different branch.
                VeltaRo_Globals.LSPDFRSubClicked = false;
            }
            else if (VeltaRo_Globals.SpotlightSubClicked)
            {
                VeltaRo_Globals.ModInterfaceScreenCode = "Spotlight";
                GetTitleName.Content = "Spotlight";
                VeltaRo_Globals.SpotlightSubClicked = false;
            }
            else if (VeltaRo_Globals.AssortedCalloutsSubClicked)
            {
                VeltaRo_Globals.ModInterfaceScreenCode = "AssortedCallouts";
                // The title must be set before SectionSearch, because SearchIniFile matches pieces
                // of file names against GetTitleName.Content. With "Assorted Callouts" as the
                // title, a file named AssortedCallouts.ini matches on its piece "Assorted".
                GetTitleName.Content = "Assorted Callouts";
                AssortedSubSelected.Visibility = Visibility.Visible;
                VeltaRo_Globals.AssortedCalloutsSubClicked = false;
                // SectionSearch runs before ScreenSelect. A failed search shows its own error
                // window but does not stop ScreenSelect from filling the status labels afterwards.
                SectionSearch();


            }
            else
            {
                // Any selection with no flag set lands here. The window is then treated as a
                // callout pack titled with whatever ModInterfaceLabelName holds at this moment.
                VeltaRo_Globals.ModInterfaceScreenCode = "Other";
                // No flag is cleared on this path. The title must be set before SectionSearch
                // for the same reason as above.
                GetTitleName.Content = VeltaRo_Globals.ModInterfaceLabelName;
                AssortedSubSelected.Visibility = Visibility.Visible;
                SectionSearch();
            }

            // Runs for every screen, after the title and any callout panels are in place.
            ScreenSelect();
        }

        // Screen Selector - This Changes the UI depending on which Plugin was selected from the ListBox.
        private void ScreenSelect()
        {
            // The codes match the strings set in PluginSelected. "Spotlight" has no case, so that
            // screen keeps only the title PluginSelected gave it, and neither sub panel is set
            // visible for it here.
            switch (VeltaRo_Globals.ModInterfaceScreenCode)
            {
                case "LSPDFR":
                    // Both sub panels are set on every path, so the screen does not depend on what
                    // PluginSelected left visible.
                    LSPDFRSubSelected.Visibility = Visibility.Visible;
                    AssortedSubSelected.Visibility = Visibility.Collapsed;
                    // Locations must be set before either reader runs, since both read their paths
                    // from VeltaRo_Globals.
                    VeltaRo_Globals.SetLocations();
                    // Each reader fills its boxes and baselines, and may copy a default file or
                    // set VeltaRo_Globals.ErrorMessage. The status labels below come from globals
                    // that these readers do not set.
                    ReadLSPDFRMainIniFile();
                    ReadLSPDFRKeysIniFile();
                    // LSPDFRFileStatus is set outside this window. Only the exact text "Good"
                    // turns the label green, and any other value, including one in a different
                    // case, turns it red.
                    Status.Content = VeltaRo_Globals.LSPDFRFileStatus;
                    if (VeltaRo_Globals.LSPDFRFileStatus == "Good")
                    {
                        Status.Foreground = Brushes.LimeGreen;
                    }
                    else
                    {
                        Status.Foreground = Brushes.Red;
                    }

                    // The same rule applies here with the text "No Issues". KeysINI_TextChanged
                    // later overwrites this label while modifier bindings are being edited.
                    PossibleIssues.Content = VeltaRo_Globals.LSPDFRPossibleIssues;
                    if (VeltaRo_Globals.LSPDFRPossibleIssues == "No Issues")
                    {
                        PossibleIssues.Foreground = Brushes.LimeGreen;
                    }
                    else
                    {
                        PossibleIssues.Foreground = Brushes.Red;
                    }

                    break;
                case "AssortedCallouts":
                    LSPDFRSubSelected.Visibility = Visibility.Collapsed;
                    AssortedSubSelected.Visibility = Visibility.Visible;
                    // The Assorted labels follow the same exact-text rules as the LSPDFR ones,
                    // using their own globals.
                    AssortedStatus.Content = VeltaRo_Globals.AssortedFileStatus;
                    if (VeltaRo_Globals.AssortedFileStatus == "Good")
                    {
                        AssortedStatus.Foreground = Brushes.LimeGreen;
                    }
                    else
                    {
                        AssortedStatus.Foreground = Brushes.Red;
                    }

                    AssortedPossibleIssues.Content = VeltaRo_Globals.AssortedPossibleIssues;
                    if (VeltaRo_Globals.AssortedPossibleIssues == "No Issues")
                    {
                        AssortedPossibleIssues.Foreground = Brushes.LimeGreen;
                    }
                    else
                    {
                        AssortedPossibleIssues.Foreground = Brushes.Red;
                    }
                    break;
                // The Other screen keeps the callout panels built in PluginSelected and leaves
                // every status label untouched.
                case "Other":
                    break;
            }
        }

        #endregion

        #region Power button
        private void PowerBtn_Click(object sender, RoutedEventArgs e)
        {
            // Closes only this window. Unsaved text in any box is dropped without a prompt.
            Close();
        }
        #endregion

        #region BTN EXTENDERS, INI FILE READERS AND SAVERS
        #region Extender UI

        // Expands and Collapses a section of mod control
        private void ExtenderSelector_Click(object sender, RoutedEventArgs e)
        {
            // The three extender buttons share this handler, and the sender's x:Name picks the
            // panel. The sender must be a Button, or reading its Name throws. A name with no case
            // does nothing.
            Button buttonType = sender as Button;
            string getName = buttonType.Name;

            switch (getName)
            {
                case "ExtendMain":
                    // Only Visible counts as open. A panel that is Collapsed or Hidden is shown by
                    // the next click.
                    if (MainIniExtension.Visibility == Visibility.Visible)
                    {
                        MainIniExtension.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        MainIniExtension.Visibility = Visibility.Visible;
                    }
                    break;
                case "ExtendKeys":
                    if (KeysIniExtension.Visibility == Visibility.Visible)
                    {
                        KeysIniExtension.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        KeysIniExtension.Visibility = Visibility.Visible;
                    }
                    break;
                case "ExtendAssorted":
                    if (AssortedIniExtension.Visibility == Visibility.Visible)
                    {
                        AssortedIniExtension.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        AssortedIniExtension.Visibility = Visibility.Visible;
                    }
                    break;

            }
        }
        #endregion
        #region Edit and Save Buttons

        private void ButtonSelector_Click(object sender, RoutedEventArgs e)
        {
            // The LSPDFR buttons share this handler, switched on the sender's x:Name. A name
            // without a case falls to default and does nothing.
            Button buttonType = sender as Button;
            string getName = buttonType.Name;

            switch (getName)
            {
                case "LSPDFConfig":
                    // Process.Start runs the path held in LSPDFRConfigurator. If that path cannot
                    // be started, the exception is not caught in this handler.
                    System.Diagnostics.Process.Start(VeltaRo_Globals.LSPDFRConfigurator);
                    break;
                case "LSPDFUninstall":
                    // The confirmation uses the Windows Forms MessageBox rather than the WPF one.
                    // Only a Yes answer starts the uninstaller, and any other result does nothing.
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Are you sure you want to uninstall LSPDFR?", "Uninstall LSPDFR",
                          System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(VeltaRo_Globals.LSPDFRUninstall);
                    }
                    break;
                case "LSPDFEditMain":
                    // PreloadAllModels.IsEnabled stands for the editing state of all five main
                    // boxes. The five must be toggled together, or the next click reads the wrong
                    // state.
                    if (!PreloadAllModels.IsEnabled)
                    {
                        LSPDFEditMain.Background = Brushes.White;
                        MainIniLbl.Content = "Editing INI File";
                        // Only the five main boxes change state. The key boxes have their own
                        // toggle under LSPDFEditKeys.
                        PreloadAllModels.IsEnabled = true;
                        CalloutMultiplier.IsEnabled = true;
                        IntervalMultiplier.IsEnabled = true;
                        MaxNumberOfEvents.IsEnabled = true;
                        CopsCanCommandeerVehicles.IsEnabled = true;

                    }
                    else
                    {
                        LSPDFEditMain.Background = Brushes.Transparent;
                        MainIniLbl.Content = "Edit INI File";
                        PreloadAllModels.IsEnabled = false;
                        CalloutMultiplier.IsEnabled = false;
                        IntervalMultiplier.IsEnabled = false;
                        MaxNumberOfEvents.IsEnabled = false;
                        CopsCanCommandeerVehicles.IsEnabled = false;
                    }
                    break;
                case "LSPDFSaveMain":
                    // Each write is followed by moving that box's baseline to the saved text, so
                    // DetectSaveBtnEnabled below finds all five boxes equal and disables Save. If
                    // a write throws, nothing here catches it and the writes after it are skipped.
                    IniFile MainIniFile = new IniFile(VeltaRo_Globals.LSPDFRMainIni);
                    MainIniFile.Write("Main.PreloadAllModels", PreloadAllModels.Text, "Section");
                    PreloadAllModelsINIChange = PreloadAllModels.Text;
                    MainIniFile.Write("Callouts.Multiplier", CalloutMultiplier.Text, "Section");
                    CalloutMultiplierINIChange = CalloutMultiplier.Text;
                    MainIniFile.Write("WorldEvents.IntervalMultiplier", IntervalMultiplier.Text, "Section");
                    IntervalMultiplierINIChange = IntervalMultiplier.Text;
                    MainIniFile.Write("WorldEvents.MaxNumberOfEvents", MaxNumberOfEvents.Text, "Section");
                    MaxNumberOfEventsINIChange = MaxNumberOfEvents.Text;
                    MainIniFile.Write("Chase.CopsCanCommandeerVehicles", CopsCanCommandeerVehicles.Text, "Section");
                    CopsCanCommandeerVehiclesINIChange = CopsCanCommandeerVehicles.Text;
                    DetectSaveBtnEnabled();
                    break;
                case "LSPDFEditKeys":
                    // PURSUIT_MENU_Key.IsEnabled is the state marker for all 64 key boxes, 16
                    // actions with four boxes each, in the same way PreloadAllModels marks the
                    // main boxes.
                    if (!PURSUIT_MENU_Key.IsEnabled)
                    {
                        LSPDFEditKeys.Background = Brushes.White;
                        KeysIniLbl.Content = "Editing INI File";
                        PURSUIT_MENU_Key.IsEnabled = true;
                        PURSUIT_MENU_ModifierKey.IsEnabled = true;
                        PURSUIT_MENU_ControllerKey.IsEnabled = true;
                        PURSUIT_MENU_ControllerModifierKey.IsEnabled = true;
                        CRIME_REPORT_Key.IsEnabled = true;
                        CRIME_REPORT_ModifierKey.IsEnabled = true;
                        CRIME_REPORT_ControllerKey.IsEnabled = true;
                        CRIME_REPORT_ControllerModifierKey.IsEnabled = true;
                        TOGGLE_DUTY_Key.IsEnabled = true;
                        TOGGLE_DUTY_ModifierKey.IsEnabled = true;
                        TOGGLE_DUTY_ControllerKey.IsEnabled = true;
                        TOGGLE_DUTY_ControllerModifierKey.IsEnabled = true;
                        START_VEHICLE_SELECTION_Key.IsEnabled = true;
                        START_VEHICLE_SELECTION_ModifierKey.IsEnabled = true;
                        START_VEHICLE_SELECTION_ControllerKey.IsEnabled = true;
                        START_VEHICLE_SELECTION_ControllerModifierKey.IsEnabled = true;
                        PERFORM_ARREST_Key.IsEnabled = true;
                        PERFORM_ARREST_ModifierKey.IsEnabled = true;
                        PERFORM_ARREST_ControllerKey.IsEnabled = true;
                        PERFORM_ARREST_ControllerModifierKey.IsEnabled = true;
                        PERFORM_FRISK_Key.IsEnabled = true;
                        PERFORM_FRISK_ModifierKey.IsEnabled = true;
                        PERFORM_FRISK_ControllerKey.IsEnabled = true;
                        PERFORM_FRISK_ControllerModifierKey.IsEnabled = true;
                        STOP_PEDS_Key.IsEnabled = true;
                        STOP_PEDS_ModifierKey.IsEnabled = true;
                        STOP_PEDS_ControllerKey.IsEnabled = true;
                        STOP_PEDS_ControllerModifierKey.IsEnabled = true;
                        CHASE_ABORT_JOIN_Key.IsEnabled = true;
                        CHASE_ABORT_JOIN_ModifierKey.IsEnabled = true;
                        CHASE_ABORT_JOIN_ControllerKey.IsEnabled = true;
                        CHASE_ABORT_JOIN_ControllerModifierKey.IsEnabled = true;
                        ACCEPT_CALLOUT_Key.IsEnabled = true;
                        ACCEPT_CALLOUT_ModifierKey.IsEnabled = true;
                        ACCEPT_CALLOUT_ControllerKey.IsEnabled = true;
                        ACCEPT_CALLOUT_ControllerModifierKey.IsEnabled = true;
                        TRAFFICSTOP_START_Key.IsEnabled = true;
                        TRAFFICSTOP_START_ModifierKey.IsEnabled = true;
                        TRAFFICSTOP_START_ControllerKey.IsEnabled = true;
                        TRAFFICSTOP_START_ControllerModifierKey.IsEnabled = true;
                        TRAFFICSTOP_INTERACT_Key.IsEnabled = true;
                        TRAFFICSTOP_INTERACT_ModifierKey.IsEnabled = true;
                        TRAFFICSTOP_INTERACT_ControllerKey.IsEnabled = true;
                        TRAFFICSTOP_INTERACT_ControllerModifierKey.IsEnabled = true;
                        APARTMENT_SAVE_VEHICLE_Key.IsEnabled = true;
                        APARTMENT_SAVE_VEHICLE_ModifierKey.IsEnabled = true;
                        APARTMENT_SAVE_VEHICLE_ControllerKey.IsEnabled = true;
                        APARTMENT_SAVE_VEHICLE_ControllerModifierKey.IsEnabled = true;
                        STATION_ENTER_GARAGE_Key.IsEnabled = true;
                        STATION_ENTER_GARAGE_ModifierKey.IsEnabled = true;
                        STATION_ENTER_GARAGE_ControllerKey.IsEnabled = true;
                        STATION_ENTER_GARAGE_ControllerModifierKey.IsEnabled = true;
                        TOGGLE_POLICECOMPUTER_Key.IsEnabled = true;
                        TOGGLE_POLICECOMPUTER_ModifierKey.IsEnabled = true;
                        TOGGLE_POLICECOMPUTER_ControllerKey.IsEnabled = true;
                        TOGGLE_POLICECOMPUTER_ControllerModifierKey.IsEnabled = true;
                        BACKUP_MENU_Key.IsEnabled = true;
                        BACKUP_MENU_ModifierKey.IsEnabled = true;
                        BACKUP_MENU_ControllerKey.IsEnabled = true;
                        BACKUP_MENU_ControllerModifierKey.IsEnabled = true;
                        TOGGLE_SIREN_SOUND_Key.IsEnabled = true;
                        TOGGLE_SIREN_SOUND_ModifierKey.IsEnabled = true;
                        TOGGLE_SIREN_SOUND_ControllerKey.IsEnabled = true;
                        TOGGLE_SIREN_SOUND_ControllerModifierKey.IsEnabled = true;
                    }
                    else
                    {
                        // Leaving edit mode locks the 64 boxes again. Typed values stay in the
                        // boxes, and the key Save button keeps whatever state the edits gave it.
                        LSPDFEditKeys.Background = Brushes.Transparent;
                        KeysIniLbl.Content = "Edit INI File";
                        PURSUIT_MENU_Key.IsEnabled = false;
                        PURSUIT_MENU_ModifierKey.IsEnabled = false;
                        PURSUIT_MENU_ControllerKey.IsEnabled = false;
                        PURSUIT_MENU_ControllerModifierKey.IsEnabled = false;
                        CRIME_REPORT_Key.IsEnabled = false;
                        CRIME_REPORT_ModifierKey.IsEnabled = false;
                        CRIME_REPORT_ControllerKey.IsEnabled = false;
                        CRIME_REPORT_ControllerModifierKey.IsEnabled = false;
                        TOGGLE_DUTY_Key.IsEnabled = false;
                        TOGGLE_DUTY_ModifierKey.IsEnabled = false;
                        TOGGLE_DUTY_ControllerKey.IsEnabled = false;
                        TOGGLE_DUTY_ControllerModifierKey.IsEnabled = false;
                        START_VEHICLE_SELECTION_Key.IsEnabled = false;
                        START_VEHICLE_SELECTION_ModifierKey.IsEnabled = false;
                        START_VEHICLE_SELECTION_ControllerKey.IsEnabled = false;
                        START_VEHICLE_SELECTION_ControllerModifierKey.IsEnabled = false;
                        PERFORM_ARREST_Key.IsEnabled = false;
                        PERFORM_ARREST_ModifierKey.IsEnabled = false;
                        PERFORM_ARREST_ControllerKey.IsEnabled = false;
                        PERFORM_ARREST_ControllerModifierKey.IsEnabled = false;
                        PERFORM_FRISK_Key.IsEnabled = false;
                        PERFORM_FRISK_ModifierKey.IsEnabled = false;
                        PERFORM_FRISK_ControllerKey.IsEnabled = false;
                        PERFORM_FRISK_ControllerModifierKey.IsEnabled = false;
                        STOP_PEDS_Key.IsEnabled = false;
                        STOP_PEDS_ModifierKey.IsEnabled = false;
                        STOP_PEDS_ControllerKey.IsEnabled = false;
                        STOP_PEDS_ControllerModifierKey.IsEnabled = false;
                        CHASE_ABORT_JOIN_Key.IsEnabled = false;
                        CHASE_ABORT_JOIN_ModifierKey.IsEnabled = false;
                        CHASE_ABORT_JOIN_ControllerKey.IsEnabled = false;
                        CHASE_ABORT_JOIN_ControllerModifierKey.IsEnabled = false;
                        ACCEPT_CALLOUT_Key.IsEnabled = false;
                        ACCEPT_CALLOUT_ModifierKey.IsEnabled = false;
                        ACCEPT_CALLOUT_ControllerKey.IsEnabled = false;
                        ACCEPT_CALLOUT_ControllerModifierKey.IsEnabled = false;
                        TRAFFICSTOP_START_Key.IsEnabled = false;
                        TRAFFICSTOP_START_ModifierKey.IsEnabled = false;
                        TRAFFICSTOP_START_ControllerKey.IsEnabled = false;
                        TRAFFICSTOP_START_ControllerModifierKey.IsEnabled = false;
                        TRAFFICSTOP_INTERACT_Key.IsEnabled = false;
                        TRAFFICSTOP_INTERACT_ModifierKey.IsEnabled = false;
                        TRAFFICSTOP_INTERACT_ControllerKey.IsEnabled = false;
                        TRAFFICSTOP_INTERACT_ControllerModifierKey.IsEnabled = false;
                        APARTMENT_SAVE_VEHICLE_Key.IsEnabled = false;
                        APARTMENT_SAVE_VEHICLE_ModifierKey.IsEnabled = false;
                        APARTMENT_SAVE_VEHICLE_ControllerKey.IsEnabled = false;
                        APARTMENT_SAVE_VEHICLE_ControllerModifierKey.IsEnabled = false;
                        STATION_ENTER_GARAGE_Key.IsEnabled = false;
                        STATION_ENTER_GARAGE_ModifierKey.IsEnabled = false;
                        STATION_ENTER_GARAGE_ControllerKey.IsEnabled = false;
                        STATION_ENTER_GARAGE_ControllerModifierKey.IsEnabled = false;
                        TOGGLE_POLICECOMPUTER_Key.IsEnabled = false;
                        TOGGLE_POLICECOMPUTER_ModifierKey.IsEnabled = false;
                        TOGGLE_POLICECOMPUTER_ControllerKey.IsEnabled = false;
                        TOGGLE_POLICECOMPUTER_ControllerModifierKey.IsEnabled = false;
                        BACKUP_MENU_Key.IsEnabled = false;
                        BACKUP_MENU_ModifierKey.IsEnabled = false;
                        BACKUP_MENU_ControllerKey.IsEnabled = false;
                        BACKUP_MENU_ControllerModifierKey.IsEnabled = false;
                        TOGGLE_SIREN_SOUND_Key.IsEnabled = false;
                        TOGGLE_SIREN_SOUND_ModifierKey.IsEnabled = false;
                        TOGGLE_SIREN_SOUND_ControllerKey.IsEnabled = false;
                        TOGGLE_SIREN_SOUND_ControllerModifierKey.IsEnabled = false;
                    }
                    break;
                case "LSPDFSaveKeys":
                    // Every key box is written, changed or not, and each baseline moves to the
                    // written text.
                    IniFile KeysIniFile = new IniFile(VeltaRo_Globals.LSPDFRKeysIni);
                    // Key names are written exactly as the reader reads them, with the same
                    // literal "Section" argument. Reader and writer must agree on both, or a saved
                    // value is not the one read back.
                    KeysIniFile.Write("PURSUIT_MENU_Key", PURSUIT_MENU_Key.Text, "Section");
                    PURSUIT_MENU_KeyINIChange = PURSUIT_MENU_Key.Text;
                    KeysIniFile.Write("PURSUIT_MENU_ModifierKey", PURSUIT_MENU_ModifierKey.Text, "Section");
                    PURSUIT_MENU_ModifierKeyINIChange = PURSUIT_MENU_ModifierKey.Text;
                    KeysIniFile.Write("PURSUIT_MENU_ControllerKey", PURSUIT_MENU_ControllerKey.Text, "Section");
                    PURSUIT_MENU_ControllerKeyINIChange = PURSUIT_MENU_ControllerKey.Text;
                    KeysIniFile.Write("PURSUIT_MENU_ControllerModifierKey", PURSUIT_MENU_ControllerModifierKey.Text, "Section");
                    PURSUIT_MENU_ControllerModifierKeyINIChange = PURSUIT_MENU_ControllerModifierKey.Text;
                    KeysIniFile.Write("CRIME_REPORT_Key", CRIME_REPORT_Key.Text, "Section");
                    CRIME_REPORT_KeyINIChange = CRIME_REPORT_Key.Text;
                    KeysIniFile.Write("CRIME_REPORT_ModifierKey", CRIME_REPORT_ModifierKey.Text, "Section");
                    CRIME_REPORT_ModifierKeyINIChange = CRIME_REPORT_ModifierKey.Text;
                    KeysIniFile.Write("CRIME_REPORT_ControllerKey", CRIME_REPORT_ControllerKey.Text, "Section");
                    CRIME_REPORT_ControllerKeyINIChange = CRIME_REPORT_ControllerKey.Text;
                    KeysIniFile.Write("CRIME_REPORT_ControllerModifierKey", CRIME_REPORT_ControllerModifierKey.Text, "Section");
                    CRIME_REPORT_ControllerModifierKeyINIChange = CRIME_REPORT_ControllerModifierKey.Text;
                    KeysIniFile.Write("TOGGLE_DUTY_Key", TOGGLE_DUTY_Key.Text, "Section");
                    TOGGLE_DUTY_KeyINIChange = TOGGLE_DUTY_Key.Text;
                    KeysIniFile.Write("TOGGLE_DUTY_ModifierKey", TOGGLE_DUTY_ModifierKey.Text, "Section");
                    TOGGLE_DUTY_ModifierKeyINIChange = TOGGLE_DUTY_ModifierKey.Text;
                    KeysIniFile.Write("TOGGLE_DUTY_ControllerKey", TOGGLE_DUTY_ControllerKey.Text, "Section");
                    TOGGLE_DUTY_ControllerKeyINIChange = TOGGLE_DUTY_ControllerKey.Text;
                    KeysIniFile.Write("TOGGLE_DUTY_ControllerModifierKey", TOGGLE_DUTY_ControllerModifierKey.Text, "Section");
                    TOGGLE_DUTY_ControllerModifierKeyINIChange = TOGGLE_DUTY_ControllerModifierKey.Text;
                    KeysIniFile.Write("START_VEHICLE_SELECTION_Key", START_VEHICLE_SELECTION_Key.Text, "Section");
                    START_VEHICLE_SELECTION_KeyINIChange = START_VEHICLE_SELECTION_Key.Text;
                    KeysIniFile.Write("START_VEHICLE_SELECTION_ModifierKey", START_VEHICLE_SELECTION_ModifierKey.Text, "Section");
                    START_VEHICLE_SELECTION_ModifierKeyINIChange = START_VEHICLE_SELECTION_ModifierKey.Text;
                    KeysIniFile.Write("START_VEHICLE_SELECTION_ControllerKey", START_VEHICLE_SELECTION_ControllerKey.Text, "Section");
                    START_VEHICLE_SELECTION_ControllerKeyINIChange = START_VEHICLE_SELECTION_ControllerKey.Text;
                    KeysIniFile.Write("START_VEHICLE_SELECTION_ControllerModifierKey", START_VEHICLE_SELECTION_ControllerModifierKey.Text, "Section");
                    START_VEHICLE_SELECTION_ControllerModifierKeyINIChange = START_VEHICLE_SELECTION_ControllerModifierKey.Text;
                    KeysIniFile.Write("PERFORM_ARREST_Key", PERFORM_ARREST_Key.Text, "Section");
                    PERFORM_ARREST_KeyINIChange = PERFORM_ARREST_Key.Text;
                    KeysIniFile.Write("PERFORM_ARREST_ModifierKey", PERFORM_ARREST_ModifierKey.Text, "Section");
                    PERFORM_ARREST_ModifierKeyINIChange = PERFORM_ARREST_ModifierKey.Text;
                    KeysIniFile.Write("PERFORM_ARREST_ControllerKey", PERFORM_ARREST_ControllerKey.Text, "Section");
                    PERFORM_ARREST_ControllerKeyINIChange = PERFORM_ARREST_ControllerKey.Text;
                    KeysIniFile.Write("PERFORM_ARREST_ControllerModifierKey", PERFORM_ARREST_ControllerModifierKey.Text, "Section");
                    PERFORM_ARREST_ControllerModifierKeyINIChange = PERFORM_ARREST_ControllerModifierKey.Text;
                    KeysIniFile.Write("PERFORM_FRISK_Key", PERFORM_FRISK_Key.Text, "Section");
                    PERFORM_FRISK_KeyINIChange = PERFORM_FRISK_Key.Text;
                    KeysIniFile.Write("PERFORM_FRISK_ModifierKey", PERFORM_FRISK_ModifierKey.Text, "Section");
                    PERFORM_FRISK_ModifierKeyINIChange = PERFORM_FRISK_ModifierKey.Text;
                    KeysIniFile.Write("PERFORM_FRISK_ControllerKey", PERFORM_FRISK_ControllerKey.Text, "Section");
                    PERFORM_FRISK_ControllerKeyINIChange = PERFORM_FRISK_ControllerKey.Text;
                    KeysIniFile.Write("PERFORM_FRISK_ControllerModifierKey", PERFORM_FRISK_ControllerModifierKey.Text, "Section");
                    PERFORM_FRISK_ControllerModifierKeyINIChange = PERFORM_FRISK_ControllerModifierKey.Text;
                    KeysIniFile.Write("STOP_PEDS_Key", STOP_PEDS_Key.Text, "Section");
                    STOP_PEDS_KeyINIChange = STOP_PEDS_Key.Text;
                    KeysIniFile.Write("STOP_PEDS_ModifierKey", STOP_PEDS_ModifierKey.Text, "Section");
                    STOP_PEDS_ModifierKeyINIChange = STOP_PEDS_ModifierKey.Text;
                    KeysIniFile.Write("STOP_PEDS_ControllerKey", STOP_PEDS_ControllerKey.Text, "Section");
                    STOP_PEDS_ControllerKeyINIChange = STOP_PEDS_ControllerKey.Text;
                    KeysIniFile.Write("STOP_PEDS_ControllerModifierKey", STOP_PEDS_ControllerModifierKey.Text, "Section");
                    STOP_PEDS_ControllerModifierKeyINIChange = STOP_PEDS_ControllerModifierKey.Text;
                    KeysIniFile.Write("CHASE_ABORT_JOIN_Key", CHASE_ABORT_JOIN_Key.Text, "Section");
                    CHASE_ABORT_JOIN_KeyINIChange = CHASE_ABORT_JOIN_Key.Text;
                    KeysIniFile.Write("CHASE_ABORT_JOIN_ModifierKey", CHASE_ABORT_JOIN_ModifierKey.Text, "Section");
                    CHASE_ABORT_JOIN_ModifierKeyINIChange = CHASE_ABORT_JOIN_ModifierKey.Text;
                    KeysIniFile.Write("CHASE_ABORT_JOIN_ControllerKey", CHASE_ABORT_JOIN_ControllerKey.Text, "Section");
                    CHASE_ABORT_JOIN_ControllerKeyINIChange = CHASE_ABORT_JOIN_ControllerKey.Text;
                    KeysIniFile.Write("CHASE_ABORT_JOIN_ControllerModifierKey", CHASE_ABORT_JOIN_ControllerModifierKey.Text, "Section");
                    CHASE_ABORT_JOIN_ControllerModifierKeyINIChange = CHASE_ABORT_JOIN_ControllerModifierKey.Text;
                    KeysIniFile.Write("ACCEPT_CALLOUT_Key", ACCEPT_CALLOUT_Key.Text, "Section");
                    ACCEPT_CALLOUT_KeyINIChange = ACCEPT_CALLOUT_Key.Text;
                    KeysIniFile.Write("ACCEPT_CALLOUT_ModifierKey", ACCEPT_CALLOUT_ModifierKey.Text, "Section");
                    ACCEPT_CALLOUT_ModifierKeyINIChange = ACCEPT_CALLOUT_ModifierKey.Text;
                    KeysIniFile.Write("ACCEPT_CALLOUT_ControllerKey", ACCEPT_CALLOUT_ControllerKey.Text, "Section");
                    ACCEPT_CALLOUT_ControllerKeyINIChange = ACCEPT_CALLOUT_ControllerKey.Text;
                    KeysIniFile.Write("ACCEPT_CALLOUT_ControllerModifierKey", ACCEPT_CALLOUT_ControllerModifierKey.Text, "Section");
                    ACCEPT_CALLOUT_ControllerModifierKeyINIChange = ACCEPT_CALLOUT_ControllerModifierKey.Text;
                    KeysIniFile.Write("TRAFFICSTOP_START_Key", TRAFFICSTOP_START_Key.Text, "Section");
                    TRAFFICSTOP_START_KeyINIChange = TRAFFICSTOP_START_Key.Text;
                    KeysIniFile.Write("TRAFFICSTOP_START_ModifierKey", TRAFFICSTOP_START_ModifierKey.Text, "Section");
                    TRAFFICSTOP_START_ModifierKeyINIChange = TRAFFICSTOP_START_ModifierKey.Text;
                    KeysIniFile.Write("TRAFFICSTOP_START_ControllerKey", TRAFFICSTOP_START_ControllerKey.Text, "Section");
                    TRAFFICSTOP_START_ControllerKeyINIChange = TRAFFICSTOP_START_ControllerKey.Text;
                    KeysIniFile.Write("TRAFFICSTOP_START_ControllerModifierKey", TRAFFICSTOP_START_ControllerModifierKey.Text, "Section");
                    TRAFFICSTOP_START_ControllerModifierKeyINIChange = TRAFFICSTOP_START_ControllerModifierKey.Text;
                    KeysIniFile.Write("TRAFFICSTOP_INTERACT_Key", TRAFFICSTOP_INTERACT_Key.Text, "Section");
                    TRAFFICSTOP_INTERACT_KeyINIChange = TRAFFICSTOP_INTERACT_Key.Text;
                    KeysIniFile.Write("TRAFFICSTOP_INTERACT_ModifierKey", TRAFFICSTOP_INTERACT_ModifierKey.Text, "Section");
                    TRAFFICSTOP_INTERACT_ModifierKeyINIChange = TRAFFICSTOP_INTERACT_ModifierKey.Text;
                    KeysIniFile.Write("TRAFFICSTOP_INTERACT_ControllerKey", TRAFFICSTOP_INTERACT_ControllerKey.Text, "Section");
                    TRAFFICSTOP_INTERACT_ControllerKeyINIChange = TRAFFICSTOP_INTERACT_ControllerKey.Text;
                    KeysIniFile.Write("TRAFFICSTOP_INTERACT_ControllerModifierKey", TRAFFICSTOP_INTERACT_ControllerModifierKey.Text, "Section");
                    TRAFFICSTOP_INTERACT_ControllerModifierKeyINIChange = TRAFFICSTOP_INTERACT_ControllerModifierKey.Text;
                    KeysIniFile.Write("APARTMENT_SAVE_VEHICLE_Key", APARTMENT_SAVE_VEHICLE_Key.Text, "Section");
                    APARTMENT_SAVE_VEHICLE_KeyINIChange = APARTMENT_SAVE_VEHICLE_Key.Text;
                    KeysIniFile.Write("APARTMENT_SAVE_VEHICLE_ModifierKey", APARTMENT_SAVE_VEHICLE_ModifierKey.Text, "Section");
                    APARTMENT_SAVE_VEHICLE_ModifierKeyINIChange = APARTMENT_SAVE_VEHICLE_ModifierKey.Text;
                    KeysIniFile.Write("APARTMENT_SAVE_VEHICLE_ControllerKey", APARTMENT_SAVE_VEHICLE_ControllerKey.Text, "Section");
                    APARTMENT_SAVE_VEHICLE_ControllerKeyINIChange = APARTMENT_SAVE_VEHICLE_ControllerKey.Text;
                    KeysIniFile.Write("APARTMENT_SAVE_VEHICLE_ControllerModifierKey", APARTMENT_SAVE_VEHICLE_ControllerModifierKey.Text, "Section");
                    APARTMENT_SAVE_VEHICLE_ControllerModifierKeyINIChange = APARTMENT_SAVE_VEHICLE_ControllerModifierKey.Text;
                    KeysIniFile.Write("STATION_ENTER_GARAGE_Key", STATION_ENTER_GARAGE_Key.Text, "Section");
                    STATION_ENTER_GARAGE_KeyINIChange = STATION_ENTER_GARAGE_Key.Text;
                    KeysIniFile.Write("STATION_ENTER_GARAGE_ModifierKey", STATION_ENTER_GARAGE_ModifierKey.Text, "Section");
                    STATION_ENTER_GARAGE_ModifierKeyINIChange = STATION_ENTER_GARAGE_ModifierKey.Text;
                    KeysIniFile.Write("STATION_ENTER_GARAGE_ControllerKey", STATION_ENTER_GARAGE_ControllerKey.Text, "Section");
                    STATION_ENTER_GARAGE_ControllerKeyINIChange = STATION_ENTER_GARAGE_ControllerKey.Text;
                    KeysIniFile.Write("STATION_ENTER_GARAGE_ControllerModifierKey", STATION_ENTER_GARAGE_ControllerModifierKey.Text, "Section");
                    STATION_ENTER_GARAGE_ControllerModifierKeyINIChange = STATION_ENTER_GARAGE_ControllerModifierKey.Text;
                    KeysIniFile.Write("TOGGLE_POLICECOMPUTER_Key", TOGGLE_POLICECOMPUTER_Key.Text, "Section");
                    TOGGLE_POLICECOMPUTER_KeyINIChange = TOGGLE_POLICECOMPUTER_Key.Text;
                    KeysIniFile.Write("TOGGLE_POLICECOMPUTER_ModifierKey", TOGGLE_POLICECOMPUTER_ModifierKey.Text, "Section");
                    TOGGLE_POLICECOMPUTER_ModifierKeyINIChange = TOGGLE_POLICECOMPUTER_ModifierKey.Text;
                    KeysIniFile.Write("TOGGLE_POLICECOMPUTER_ControllerKey", TOGGLE_POLICECOMPUTER_ControllerKey.Text, "Section");
                    TOGGLE_POLICECOMPUTER_ControllerKeyINIChange = TOGGLE_POLICECOMPUTER_ControllerKey.Text;
                    KeysIniFile.Write("TOGGLE_POLICECOMPUTER_ControllerModifierKey", TOGGLE_POLICECOMPUTER_ControllerModifierKey.Text, "Section");
                    TOGGLE_POLICECOMPUTER_ControllerModifierKeyINIChange = TOGGLE_POLICECOMPUTER_ControllerModifierKey.Text;
                    KeysIniFile.Write("BACKUP_MENU_Key", BACKUP_MENU_Key.Text, "Section");
                    BACKUP_MENU_KeyINIChange = BACKUP_MENU_Key.Text;
                    KeysIniFile.Write("BACKUP_MENU_ModifierKey", BACKUP_MENU_ModifierKey.Text, "Section");
                    BACKUP_MENU_ModifierKeyINIChange = BACKUP_MENU_ModifierKey.Text;
                    KeysIniFile.Write("BACKUP_MENU_ControllerKey", BACKUP_MENU_ControllerKey.Text, "Section");
                    BACKUP_MENU_ControllerKeyINIChange = BACKUP_MENU_ControllerKey.Text;
                    KeysIniFile.Write("BACKUP_MENU_ControllerModifierKey", BACKUP_MENU_ControllerModifierKey.Text, "Section");
                    BACKUP_MENU_ControllerModifierKeyINIChange = BACKUP_MENU_ControllerModifierKey.Text;
                    KeysIniFile.Write("TOGGLE_SIREN_SOUND_Key", TOGGLE_SIREN_SOUND_Key.Text, "Section");
                    TOGGLE_SIREN_SOUND_KeyINIChange = TOGGLE_SIREN_SOUND_Key.Text;
                    KeysIniFile.Write("TOGGLE_SIREN_SOUND_ModifierKey", TOGGLE_SIREN_SOUND_ModifierKey.Text, "Section");
                    TOGGLE_SIREN_SOUND_ModifierKeyINIChange = TOGGLE_SIREN_SOUND_ModifierKey.Text;
                    KeysIniFile.Write("TOGGLE_SIREN_SOUND_ControllerKey", TOGGLE_SIREN_SOUND_ControllerKey.Text, "Section");
                    TOGGLE_SIREN_SOUND_ControllerKeyINIChange = TOGGLE_SIREN_SOUND_ControllerKey.Text;
                    KeysIniFile.Write("TOGGLE_SIREN_SOUND_ControllerModifierKey", TOGGLE_SIREN_SOUND_ControllerModifierKey.Text, "Section");
                    TOGGLE_SIREN_SOUND_ControllerModifierKeyINIChange = TOGGLE_SIREN_SOUND_ControllerModifierKey.Text;
                    // Save is disabled after writing, and any later edit in a key box enables it
                    // again through KeysINI_TextChanged. CheckerStrings keeps the pairs read when
                    // the window opened, since only ReadLSPDFRKeysIniFile rebuilds it.
                    LSPDFSaveKeys.IsEnabled = false;
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region Read and Save Inis

        // This Method will read the LSPDFR Main.ini File and set the textbox accordingly
        private void ReadLSPDFRMainIniFile()
        {
            // This is a bounded retry. With the file absent, the calls at MainAttempt 0 and 1 each
            // record the message and call again, and the call at 2 returns without setting any box
            // or baseline.
            if (MainAttempt < 2)
            {
                if (File.Exists(VeltaRo_Globals.LSPDFRMainIni))
                {
                    IniFile MainIniFile = new IniFile(VeltaRo_Globals.LSPDFRMainIni);
                    // All five values are read before any box is filled, so an exception in Read
                    // leaves the boxes as they were.
                    string PreloadAllModelsIni = MainIniFile.Read("Main.PreloadAllModels", "Section");
                    string CalloutMultiplierIni = MainIniFile.Read("Callouts.Multiplier", "Section");
                    string IntervalMultiplierIni = MainIniFile.Read("WorldEvents.IntervalMultiplier", "Section");
                    string MaxNumberOfEventsIni = MainIniFile.Read("WorldEvents.MaxNumberOfEvents", "Section");
                    string CopsCanCommandeerVehiclesIni = MainIniFile.Read("Chase.CopsCanCommandeerVehicles", "Section");

                    // Each box and its baseline get the same text, so the file as read counts as
                    // unchanged and DetectSaveBtnEnabled finds nothing to save.
                    PreloadAllModels.Text = PreloadAllModelsIni;
                    PreloadAllModelsINIChange = PreloadAllModelsIni;
                    CalloutMultiplier.Text = CalloutMultiplierIni;
                    CalloutMultiplierINIChange = CalloutMultiplierIni;
                    IntervalMultiplier.Text = IntervalMultiplierIni;
                    IntervalMultiplierINIChange = IntervalMultiplierIni;
                    MaxNumberOfEvents.Text = MaxNumberOfEventsIni;
                    MaxNumberOfEventsINIChange = MaxNumberOfEventsIni;
                    CopsCanCommandeerVehicles.Text = CopsCanCommandeerVehiclesIni;
                    CopsCanCommandeerVehiclesINIChange = CopsCanCommandeerVehiclesIni;
                }
                else
                {
                    // The message only goes into VeltaRo_Globals.ErrorMessage. This window does
                    // not display it itself.
                    StringBuilder FriendlyMessageBuilder = new StringBuilder();
                    FriendlyMessageBuilder.Append(VeltaRo_Globals.LSPDFRMainIni + " could not be found!");
                    FriendlyMessageBuilder.AppendLine();
                    FriendlyMessageBuilder.Append("Copied Default LSPDFR Main Ini File.");
                    VeltaRo_Globals.ErrorMessage = FriendlyMessageBuilder.ToString();
                    MainAttempt++;
                    ReadLSPDFRMainIniFile();
                }
            }


        }

        private void ReadLSPDFRKeysIniFile()
        {
            // This is the same bounded retry as the main reader, counted with KeyAttempt. Here the
            // missing-file path copies the default keys file first, so the second call normally
            // finds the file and reads it.
            if (KeyAttempt < 2)
            {
                if (File.Exists(VeltaRo_Globals.LSPDFRKeysIni))
                {
                    IniFile KeysIniFile = new IniFile(VeltaRo_Globals.LSPDFRKeysIni);
                    // The list is cleared before it is refilled, so a second read cannot add a
                    // second set of 32 entries.
                    CheckerStrings.Clear();
                    #region KeyCheck
                    // PURSUIT_MENU_Key alone serves as the test of a usable keys file. If it is
                    // absent, the file is replaced by the default copy and opened again, and
                    // ErrorMessage records the replacement. Other absent keys are read as whatever
                    // IniFile.Read returns for them.
                    if (!KeysIniFile.KeyExists("PURSUIT_MENU_Key", "Section"))
                    {
                        if (File.Exists(VeltaRo_Globals.LSPDFRKeysIni))
                        {
                            // The delete comes first because File.Copy without overwrite throws
                            // when the target already exists.
                            File.Delete(VeltaRo_Globals.LSPDFRKeysIni);
                            File.Copy(VeltaRo_Globals.DefaultKeysINIFile, VeltaRo_Globals.LSPDFRKeysIni);
                            // A new IniFile is opened on the copied file, so every Read below
                            // comes from the default contents.
                            KeysIniFile = new IniFile(VeltaRo_Globals.LSPDFRKeysIni);
                            VeltaRo_Globals.ErrorMessage = "Copied Default LSPDFR Keys Ini File.";
                        }
                    }

                    #endregion
                    #region INI File Reader
                    // The 64 reads follow the order of the boxes: for each action, the key, the
                    // modifier, the controller key and the controller modifier.
                    string PURSUIT_MENU_KeyIni = KeysIniFile.Read("PURSUIT_MENU_Key", "Section");
                    string PURSUIT_MENU_ModifierKeyIni = KeysIniFile.Read("PURSUIT_MENU_ModifierKey", "Section");
                    string PURSUIT_MENU_ControllerKeyIni = KeysIniFile.Read("PURSUIT_MENU_ControllerKey", "Section");
                    string PURSUIT_MENU_ControllerModifierKeyIni = KeysIniFile.Read("PURSUIT_MENU_ControllerModifierKey", "Section");
                    string CRIME_REPORT_KeyIni = KeysIniFile.Read("CRIME_REPORT_Key", "Section");
                    string CRIME_REPORT_ModifierKeyIni = KeysIniFile.Read("CRIME_REPORT_ModifierKey", "Section");
                    string CRIME_REPORT_ControllerKeyIni = KeysIniFile.Read("CRIME_REPORT_ControllerKey", "Section");
                    string CRIME_REPORT_ControllerModifierKeyIni = KeysIniFile.Read("CRIME_REPORT_ControllerModifierKey", "Section");
                    string TOGGLE_DUTY_KeyIni = KeysIniFile.Read("TOGGLE_DUTY_Key", "Section");
                    string TOGGLE_DUTY_ModifierKeyIni = KeysIniFile.Read("TOGGLE_DUTY_ModifierKey", "Section");
                    string TOGGLE_DUTY_ControllerKeyIni = KeysIniFile.Read("TOGGLE_DUTY_ControllerKey", "Section");
                    string TOGGLE_DUTY_ControllerModifierKeyIni = KeysIniFile.Read("TOGGLE_DUTY_ControllerModifierKey", "Section");
                    string START_VEHICLE_SELECTION_KeyIni = KeysIniFile.Read("START_VEHICLE_SELECTION_Key", "Section");
                    string START_VEHICLE_SELECTION_ModifierKeyIni = KeysIniFile.Read("START_VEHICLE_SELECTION_ModifierKey", "Section");
                    string START_VEHICLE_SELECTION_ControllerKeyIni = KeysIniFile.Read("START_VEHICLE_SELECTION_ControllerKey", "Section");
                    string START_VEHICLE_SELECTION_ControllerModifierKeyIni = KeysIniFile.Read("START_VEHICLE_SELECTION_ControllerModifierKey", "Section");
                    string PERFORM_ARREST_KeyIni = KeysIniFile.Read("PERFORM_ARREST_Key", "Section");
                    string PERFORM_ARREST_ModifierKeyIni = KeysIniFile.Read("PERFORM_ARREST_ModifierKey", "Section");
                    string PERFORM_ARREST_ControllerKeyIni = KeysIniFile.Read("PERFORM_ARREST_ControllerKey", "Section");
                    string PERFORM_ARREST_ControllerModifierKeyIni = KeysIniFile.Read("PERFORM_ARREST_ControllerModifierKey", "Section");
                    string PERFORM_FRISK_KeyIni = KeysIniFile.Read("PERFORM_FRISK_Key", "Section");
                    string PERFORM_FRISK_ModifierKeyIni = KeysIniFile.Read("PERFORM_FRISK_ModifierKey", "Section");
                    string PERFORM_FRISK_ControllerKeyIni = KeysIniFile.Read("PERFORM_FRISK_ControllerKey", "Section");
                    string PERFORM_FRISK_ControllerModifierKeyIni = KeysIniFile.Read("PERFORM_FRISK_ControllerModifierKey", "Section");
                    string STOP_PEDS_KeyIni = KeysIniFile.Read("STOP_PEDS_Key", "Section");
                    string STOP_PEDS_ModifierKeyIni = KeysIniFile.Read("STOP_PEDS_ModifierKey", "Section");
                    string STOP_PEDS_ControllerKeyIni = KeysIniFile.Read("STOP_PEDS_ControllerKey", "Section");
                    string STOP_PEDS_ControllerModifierKeyIni = KeysIniFile.Read("STOP_PEDS_ControllerModifierKey", "Section");
                    string CHASE_ABORT_JOIN_KeyIni = KeysIniFile.Read("CHASE_ABORT_JOIN_Key", "Section");
                    string CHASE_ABORT_JOIN_ModifierKeyIni = KeysIniFile.Read("CHASE_ABORT_JOIN_ModifierKey", "Section");
                    string CHASE_ABORT_JOIN_ControllerKeyIni = KeysIniFile.Read("CHASE_ABORT_JOIN_ControllerKey", "Section");
                    string CHASE_ABORT_JOIN_ControllerModifierKeyIni = KeysIniFile.Read("CHASE_ABORT_JOIN_ControllerModifierKey", "Section");
                    string ACCEPT_CALLOUT_KeyIni = KeysIniFile.Read("ACCEPT_CALLOUT_Key", "Section");
                    string ACCEPT_CALLOUT_ModifierKeyIni = KeysIniFile.Read("ACCEPT_CALLOUT_ModifierKey", "Section");
                    string ACCEPT_CALLOUT_ControllerKeyIni = KeysIniFile.Read("ACCEPT_CALLOUT_ControllerKey", "Section");
                    string ACCEPT_CALLOUT_ControllerModifierKeyIni = KeysIniFile.Read("ACCEPT_CALLOUT_ControllerModifierKey", "Section");
                    string TRAFFICSTOP_START_KeyIni = KeysIniFile.Read("TRAFFICSTOP_START_Key", "Section");
                    string TRAFFICSTOP_START_ModifierKeyIni = KeysIniFile.Read("TRAFFICSTOP_START_ModifierKey", "Section");
                    string TRAFFICSTOP_START_ControllerKeyIni = KeysIniFile.Read("TRAFFICSTOP_START_ControllerKey", "Section");
                    string TRAFFICSTOP_START_ControllerModifierKeyIni = KeysIniFile.Read("TRAFFICSTOP_START_ControllerModifierKey", "Section");
                    string TRAFFICSTOP_INTERACT_KeyIni = KeysIniFile.Read("TRAFFICSTOP_INTERACT_Key", "Section");
                    string TRAFFICSTOP_INTERACT_ModifierKeyIni = KeysIniFile.Read("TRAFFICSTOP_INTERACT_ModifierKey", "Section");
                    string TRAFFICSTOP_INTERACT_ControllerKeyIni = KeysIniFile.Read("TRAFFICSTOP_INTERACT_ControllerKey", "Section");
                    string TRAFFICSTOP_INTERACT_ControllerModifierKeyIni = KeysIniFile.Read("TRAFFICSTOP_INTERACT_ControllerModifierKey", "Section");
                    string APARTMENT_SAVE_VEHICLE_KeyIni = KeysIniFile.Read("APARTMENT_SAVE_VEHICLE_Key", "Section");
                    string APARTMENT_SAVE_VEHICLE_ModifierKeyIni = KeysIniFile.Read("APARTMENT_SAVE_VEHICLE_ModifierKey", "Section");
                    string APARTMENT_SAVE_VEHICLE_ControllerKeyIni = KeysIniFile.Read("APARTMENT_SAVE_VEHICLE_ControllerKey", "Section");
                    string APARTMENT_SAVE_VEHICLE_ControllerModifierKeyIni = KeysIniFile.Read("APARTMENT_SAVE_VEHICLE_ControllerModifierKey", "Section");
                    string STATION_ENTER_GARAGE_KeyIni = KeysIniFile.Read("STATION_ENTER_GARAGE_Key", "Section");
                    string STATION_ENTER_GARAGE_ModifierKeyIni = KeysIniFile.Read("STATION_ENTER_GARAGE_ModifierKey", "Section");
                    string STATION_ENTER_GARAGE_ControllerKeyIni = KeysIniFile.Read("STATION_ENTER_GARAGE_ControllerKey", "Section");
                    string STATION_ENTER_GARAGE_ControllerModifierKeyIni = KeysIniFile.Read("STATION_ENTER_GARAGE_ControllerModifierKey", "Section");
                    string TOGGLE_POLICECOMPUTER_KeyIni = KeysIniFile.Read("TOGGLE_POLICECOMPUTER_Key", "Section");
                    string TOGGLE_POLICECOMPUTER_ModifierKeyIni = KeysIniFile.Read("TOGGLE_POLICECOMPUTER_ModifierKey", "Section");
                    string TOGGLE_POLICECOMPUTER_ControllerKeyIni = KeysIniFile.Read("TOGGLE_POLICECOMPUTER_ControllerKey", "Section");
                    string TOGGLE_POLICECOMPUTER_ControllerModifierKeyIni = KeysIniFile.Read("TOGGLE_POLICECOMPUTER_ControllerModifierKey", "Section");
                    string BACKUP_MENU_KeyIni = KeysIniFile.Read("BACKUP_MENU_Key", "Section");
                    string BACKUP_MENU_ModifierKeyIni = KeysIniFile.Read("BACKUP_MENU_ModifierKey", "Section");
                    string BACKUP_MENU_ControllerKeyIni = KeysIniFile.Read("BACKUP_MENU_ControllerKey", "Section");
                    string BACKUP_MENU_ControllerModifierKeyIni = KeysIniFile.Read("BACKUP_MENU_ControllerModifierKey", "Section");
                    string TOGGLE_SIREN_SOUND_KeyIni = KeysIniFile.Read("TOGGLE_SIREN_SOUND_Key", "Section");
                    string TOGGLE_SIREN_SOUND_ModifierKeyIni = KeysIniFile.Read("TOGGLE_SIREN_SOUND_ModifierKey", "Section");
                    string TOGGLE_SIREN_SOUND_ControllerKeyIni = KeysIniFile.Read("TOGGLE_SIREN_SOUND_ControllerKey", "Section");
                    string TOGGLE_SIREN_SOUND_ControllerModifierKeyIni = KeysIniFile.Read("TOGGLE_SIREN_SOUND_ControllerModifierKey", "Section");

                    // For each action, the box and its baseline get the text read, and the two
                    // Checker fields are built by joining, key first and modifier appended. With
                    // PURSUIT_MENU_Key "E" and its modifier "None", PURSUIT_MENU_KeyChecker ends
                    // as "ENone".
                    PURSUIT_MENU_Key.Text = PURSUIT_MENU_KeyIni;
                    PURSUIT_MENU_KeyINIChange = PURSUIT_MENU_KeyIni;
                    PURSUIT_MENU_KeyChecker = PURSUIT_MENU_KeyIni;
                    PURSUIT_MENU_ModifierKey.Text = PURSUIT_MENU_ModifierKeyIni;
                    PURSUIT_MENU_ModifierKeyINIChange = PURSUIT_MENU_ModifierKeyIni;
                    // This line appends to the value set two lines above, so the key must be
                    // assigned before its modifier. Reordering the block would join the two values
                    // the other way round.
                    PURSUIT_MENU_KeyChecker = PURSUIT_MENU_KeyChecker + PURSUIT_MENU_ModifierKeyIni;
                    PURSUIT_MENU_ControllerKey.Text = PURSUIT_MENU_ControllerKeyIni;
                    PURSUIT_MENU_ControllerKeyINIChange = PURSUIT_MENU_ControllerKeyIni;
                    PURSUIT_MENU_ControllerKeyChecker = PURSUIT_MENU_ControllerKeyIni;
                    PURSUIT_MENU_ControllerModifierKey.Text = PURSUIT_MENU_ControllerModifierKeyIni;
                    PURSUIT_MENU_ControllerModifierKeyINIChange = PURSUIT_MENU_ControllerModifierKeyIni;
                    // Controller pairs are joined in the same way as keyboard pairs and land in
                    // the same list. A keyboard pair and a controller pair with equal text
                    // therefore compare as equal entries.
                    PURSUIT_MENU_ControllerKeyChecker = PURSUIT_MENU_ControllerKeyChecker + PURSUIT_MENU_ControllerModifierKeyIni;
                    CRIME_REPORT_Key.Text = CRIME_REPORT_KeyIni;
                    CRIME_REPORT_KeyINIChange = CRIME_REPORT_KeyIni;
                    CRIME_REPORT_KeyChecker = CRIME_REPORT_KeyIni;
                    CRIME_REPORT_ModifierKey.Text = CRIME_REPORT_ModifierKeyIni;
                    CRIME_REPORT_ModifierKeyINIChange = CRIME_REPORT_ModifierKeyIni;
                    CRIME_REPORT_KeyChecker = CRIME_REPORT_KeyChecker + CRIME_REPORT_ModifierKeyIni;
                    CRIME_REPORT_ControllerKey.Text = CRIME_REPORT_ControllerKeyIni;
                    CRIME_REPORT_ControllerKeyINIChange = CRIME_REPORT_ControllerKeyIni;
                    CRIME_REPORT_ControllerKeyChecker = CRIME_REPORT_ControllerKeyIni;
                    CRIME_REPORT_ControllerModifierKey.Text = CRIME_REPORT_ControllerModifierKeyIni;
                    CRIME_REPORT_ControllerModifierKeyINIChange = CRIME_REPORT_ControllerModifierKeyIni;
                    CRIME_REPORT_ControllerKeyChecker = CRIME_REPORT_ControllerKeyChecker + CRIME_REPORT_ControllerModifierKeyIni;
                    TOGGLE_DUTY_Key.Text = TOGGLE_DUTY_KeyIni;
                    TOGGLE_DUTY_KeyINIChange = TOGGLE_DUTY_KeyIni;
                    TOGGLE_DUTY_KeyChecker = TOGGLE_DUTY_KeyIni;
                    TOGGLE_DUTY_ModifierKey.Text = TOGGLE_DUTY_ModifierKeyIni;
                    TOGGLE_DUTY_ModifierKeyINIChange = TOGGLE_DUTY_ModifierKeyIni;
                    TOGGLE_DUTY_KeyChecker = TOGGLE_DUTY_KeyChecker + TOGGLE_DUTY_ModifierKeyIni;
                    TOGGLE_DUTY_ControllerKey.Text = TOGGLE_DUTY_ControllerKeyIni;
                    TOGGLE_DUTY_ControllerKeyINIChange = TOGGLE_DUTY_ControllerKeyIni;
                    TOGGLE_DUTY_ControllerKeyChecker = TOGGLE_DUTY_ControllerKeyIni;
                    TOGGLE_DUTY_ControllerModifierKey.Text = TOGGLE_DUTY_ControllerModifierKeyIni;
                    TOGGLE_DUTY_ControllerModifierKeyINIChange = TOGGLE_DUTY_ControllerModifierKeyIni;
                    TOGGLE_DUTY_ControllerKeyChecker = TOGGLE_DUTY_ControllerKeyChecker + TOGGLE_DUTY_ControllerModifierKeyIni;
                    START_VEHICLE_SELECTION_Key.Text = START_VEHICLE_SELECTION_KeyIni;
                    START_VEHICLE_SELECTION_KeyINIChange = START_VEHICLE_SELECTION_KeyIni;
                    START_VEHICLE_SELECTION_KeyChecker = START_VEHICLE_SELECTION_KeyIni;
                    START_VEHICLE_SELECTION_ModifierKey.Text = START_VEHICLE_SELECTION_ModifierKeyIni;
                    START_VEHICLE_SELECTION_ModifierKeyINIChange = START_VEHICLE_SELECTION_ModifierKeyIni;
                    START_VEHICLE_SELECTION_KeyChecker = START_VEHICLE_SELECTION_KeyChecker + START_VEHICLE_SELECTION_ModifierKeyIni;
                    START_VEHICLE_SELECTION_ControllerKey.Text = START_VEHICLE_SELECTION_ControllerKeyIni;
                    START_VEHICLE_SELECTION_ControllerKeyINIChange = START_VEHICLE_SELECTION_ControllerKeyIni;
                    START_VEHICLE_SELECTION_ControllerKeyChecker = START_VEHICLE_SELECTION_ControllerKeyIni;
                    START_VEHICLE_SELECTION_ControllerModifierKey.Text = START_VEHICLE_SELECTION_ControllerModifierKeyIni;
                    START_VEHICLE_SELECTION_ControllerModifierKeyINIChange = START_VEHICLE_SELECTION_ControllerModifierKeyIni;
                    START_VEHICLE_SELECTION_ControllerKeyChecker = START_VEHICLE_SELECTION_ControllerKeyChecker + START_VEHICLE_SELECTION_ControllerModifierKeyIni;
                    PERFORM_ARREST_Key.Text = PERFORM_ARREST_KeyIni;
                    PERFORM_ARREST_KeyINIChange = PERFORM_ARREST_KeyIni;
                    PERFORM_ARREST_KeyChecker = PERFORM_ARREST_KeyIni;
                    PERFORM_ARREST_ModifierKey.Text = PERFORM_ARREST_ModifierKeyIni;
                    PERFORM_ARREST_ModifierKeyINIChange = PERFORM_ARREST_ModifierKeyIni;
                    PERFORM_ARREST_KeyChecker = PERFORM_ARREST_KeyChecker + PERFORM_ARREST_ModifierKeyIni;
                    PERFORM_ARREST_ControllerKey.Text = PERFORM_ARREST_ControllerKeyIni;
                    PERFORM_ARREST_ControllerKeyINIChange = PERFORM_ARREST_ControllerKeyIni;
                    PERFORM_ARREST_ControllerKeyChecker = PERFORM_ARREST_ControllerKeyIni;
                    PERFORM_ARREST_ControllerModifierKey.Text = PERFORM_ARREST_ControllerModifierKeyIni;
                    PERFORM_ARREST_ControllerModifierKeyINIChange = PERFORM_ARREST_ControllerModifierKeyIni;
                    PERFORM_ARREST_ControllerKeyChecker = PERFORM_ARREST_ControllerKeyChecker + PERFORM_ARREST_ControllerModifierKeyIni;
                    PERFORM_FRISK_Key.Text = PERFORM_FRISK_KeyIni;
                    PERFORM_FRISK_KeyINIChange = PERFORM_FRISK_KeyIni;
                    PERFORM_FRISK_KeyChecker = PERFORM_FRISK_KeyIni;
                    PERFORM_FRISK_ModifierKey.Text = PERFORM_FRISK_ModifierKeyIni;
                    PERFORM_FRISK_ModifierKeyINIChange = PERFORM_FRISK_ModifierKeyIni;
                    PERFORM_FRISK_KeyChecker = PERFORM_FRISK_KeyChecker + PERFORM_FRISK_ModifierKeyIni;
                    PERFORM_FRISK_ControllerKey.Text = PERFORM_FRISK_ControllerKeyIni;
                    PERFORM_FRISK_ControllerKeyINIChange = PERFORM_FRISK_ControllerKeyIni;
                    PERFORM_FRISK_ControllerKeyChecker = PERFORM_FRISK_ControllerKeyIni;
                    PERFORM_FRISK_ControllerModifierKey.Text = PERFORM_FRISK_ControllerModifierKeyIni;
                    PERFORM_FRISK_ControllerModifierKeyINIChange = PERFORM_FRISK_ControllerModifierKeyIni;
                    PERFORM_FRISK_ControllerKeyChecker = PERFORM_FRISK_ControllerKeyChecker + PERFORM_FRISK_ControllerModifierKeyIni;
                    STOP_PEDS_Key.Text = STOP_PEDS_KeyIni;
                    STOP_PEDS_KeyINIChange = STOP_PEDS_KeyIni;
                    STOP_PEDS_KeyChecker = STOP_PEDS_KeyIni;
                    STOP_PEDS_ModifierKey.Text = STOP_PEDS_ModifierKeyIni;
                    STOP_PEDS_ModifierKeyINIChange = STOP_PEDS_ModifierKeyIni;
                    STOP_PEDS_KeyChecker = STOP_PEDS_KeyChecker + STOP_PEDS_ModifierKeyIni;
                    STOP_PEDS_ControllerKey.Text = STOP_PEDS_ControllerKeyIni;
                    STOP_PEDS_ControllerKeyINIChange = STOP_PEDS_ControllerKeyIni;
                    STOP_PEDS_ControllerKeyChecker = STOP_PEDS_ControllerKeyIni;
                    STOP_PEDS_ControllerModifierKey.Text = STOP_PEDS_ControllerModifierKeyIni;
                    STOP_PEDS_ControllerModifierKeyINIChange = STOP_PEDS_ControllerModifierKeyIni;
                    STOP_PEDS_ControllerKeyChecker = STOP_PEDS_ControllerKeyChecker + STOP_PEDS_ControllerModifierKeyIni;
                    CHASE_ABORT_JOIN_Key.Text = CHASE_ABORT_JOIN_KeyIni;
                    CHASE_ABORT_JOIN_KeyINIChange = CHASE_ABORT_JOIN_KeyIni;
                    CHASE_ABORT_JOIN_KeyChecker = CHASE_ABORT_JOIN_KeyIni;
                    CHASE_ABORT_JOIN_ModifierKey.Text = CHASE_ABORT_JOIN_ModifierKeyIni;
                    CHASE_ABORT_JOIN_ModifierKeyINIChange = CHASE_ABORT_JOIN_ModifierKeyIni;
                    CHASE_ABORT_JOIN_KeyChecker = CHASE_ABORT_JOIN_KeyChecker + CHASE_ABORT_JOIN_ModifierKeyIni;
                    CHASE_ABORT_JOIN_ControllerKey.Text = CHASE_ABORT_JOIN_ControllerKeyIni;
                    CHASE_ABORT_JOIN_ControllerKeyINIChange = CHASE_ABORT_JOIN_ControllerKeyIni;
                    CHASE_ABORT_JOIN_ControllerKeyChecker = CHASE_ABORT_JOIN_ControllerKeyIni;
                    CHASE_ABORT_JOIN_ControllerModifierKey.Text = CHASE_ABORT_JOIN_ControllerModifierKeyIni;
                    CHASE_ABORT_JOIN_ControllerModifierKeyINIChange = CHASE_ABORT_JOIN_ControllerModifierKeyIni;
                    CHASE_ABORT_JOIN_ControllerKeyChecker = CHASE_ABORT_JOIN_ControllerKeyChecker + CHASE_ABORT_JOIN_ControllerModifierKeyIni;
                    ACCEPT_CALLOUT_Key.Text = ACCEPT_CALLOUT_KeyIni;
                    ACCEPT_CALLOUT_KeyINIChange = ACCEPT_CALLOUT_KeyIni;
                    ACCEPT_CALLOUT_KeyChecker = ACCEPT_CALLOUT_KeyIni;
                    ACCEPT_CALLOUT_ModifierKey.Text = ACCEPT_CALLOUT_ModifierKeyIni;
                    ACCEPT_CALLOUT_ModifierKeyINIChange = ACCEPT_CALLOUT_ModifierKeyIni;
                    ACCEPT_CALLOUT_KeyChecker = ACCEPT_CALLOUT_KeyChecker + ACCEPT_CALLOUT_ModifierKeyIni;
                    ACCEPT_CALLOUT_ControllerKey.Text = ACCEPT_CALLOUT_ControllerKeyIni;
                    ACCEPT_CALLOUT_ControllerKeyINIChange = ACCEPT_CALLOUT_ControllerKeyIni;
                    ACCEPT_CALLOUT_ControllerKeyChecker = ACCEPT_CALLOUT_ControllerKeyIni;
                    ACCEPT_CALLOUT_ControllerModifierKey.Text = ACCEPT_CALLOUT_ControllerModifierKeyIni;
                    ACCEPT_CALLOUT_ControllerModifierKeyINIChange = ACCEPT_CALLOUT_ControllerModifierKeyIni;
                    ACCEPT_CALLOUT_ControllerKeyChecker = ACCEPT_CALLOUT_ControllerKeyChecker + ACCEPT_CALLOUT_ControllerModifierKeyIni;
                    TRAFFICSTOP_START_Key.Text = TRAFFICSTOP_START_KeyIni;
                    TRAFFICSTOP_START_KeyINIChange = TRAFFICSTOP_START_KeyIni;
                    TRAFFICSTOP_START_KeyChecker = TRAFFICSTOP_START_KeyIni;
                    TRAFFICSTOP_START_ModifierKey.Text = TRAFFICSTOP_START_ModifierKeyIni;
                    TRAFFICSTOP_START_ModifierKeyINIChange = TRAFFICSTOP_START_ModifierKeyIni;
                    TRAFFICSTOP_START_KeyChecker = TRAFFICSTOP_START_KeyChecker + TRAFFICSTOP_START_ModifierKeyIni;
                    TRAFFICSTOP_START_ControllerKey.Text = TRAFFICSTOP_START_ControllerKeyIni;
                    TRAFFICSTOP_START_ControllerKeyINIChange = TRAFFICSTOP_START_ControllerKeyIni;
                    TRAFFICSTOP_START_ControllerKeyChecker = TRAFFICSTOP_START_ControllerKeyIni;
                    TRAFFICSTOP_START_ControllerModifierKey.Text = TRAFFICSTOP_START_ControllerModifierKeyIni;
                    TRAFFICSTOP_START_ControllerModifierKeyINIChange = TRAFFICSTOP_START_ControllerModifierKeyIni;
                    TRAFFICSTOP_START_ControllerKeyChecker = TRAFFICSTOP_START_ControllerKeyChecker + TRAFFICSTOP_START_ControllerModifierKeyIni;
                    TRAFFICSTOP_INTERACT_Key.Text = TRAFFICSTOP_INTERACT_KeyIni;
                    TRAFFICSTOP_INTERACT_KeyINIChange = TRAFFICSTOP_INTERACT_KeyIni;
                    TRAFFICSTOP_INTERACT_KeyChecker = TRAFFICSTOP_INTERACT_KeyIni;
                    TRAFFICSTOP_INTERACT_ModifierKey.Text = TRAFFICSTOP_INTERACT_ModifierKeyIni;
                    TRAFFICSTOP_INTERACT_ModifierKeyINIChange = TRAFFICSTOP_INTERACT_ModifierKeyIni;
                    TRAFFICSTOP_INTERACT_KeyChecker = TRAFFICSTOP_INTERACT_KeyChecker + TRAFFICSTOP_INTERACT_ModifierKeyIni;
                    TRAFFICSTOP_INTERACT_ControllerKey.Text = TRAFFICSTOP_INTERACT_ControllerKeyIni;
                    TRAFFICSTOP_INTERACT_ControllerKeyINIChange = TRAFFICSTOP_INTERACT_ControllerKeyIni;
                    TRAFFICSTOP_INTERACT_ControllerKeyChecker = TRAFFICSTOP_INTERACT_ControllerKeyIni;
                    TRAFFICSTOP_INTERACT_ControllerModifierKey.Text = TRAFFICSTOP_INTERACT_ControllerModifierKeyIni;
                    TRAFFICSTOP_INTERACT_ControllerModifierKeyINIChange = TRAFFICSTOP_INTERACT_ControllerModifierKeyIni;
                    TRAFFICSTOP_INTERACT_ControllerKeyChecker = TRAFFICSTOP_INTERACT_ControllerKeyChecker + TRAFFICSTOP_INTERACT_ControllerModifierKeyIni;
                    APARTMENT_SAVE_VEHICLE_Key.Text = APARTMENT_SAVE_VEHICLE_KeyIni;
                    APARTMENT_SAVE_VEHICLE_KeyINIChange = APARTMENT_SAVE_VEHICLE_KeyIni;
                    APARTMENT_SAVE_VEHICLE_KeyChecker = APARTMENT_SAVE_VEHICLE_KeyIni;
                    APARTMENT_SAVE_VEHICLE_ModifierKey.Text = APARTMENT_SAVE_VEHICLE_ModifierKeyIni;
                    APARTMENT_SAVE_VEHICLE_ModifierKeyINIChange = APARTMENT_SAVE_VEHICLE_ModifierKeyIni;
                    APARTMENT_SAVE_VEHICLE_KeyChecker = APARTMENT_SAVE_VEHICLE_KeyChecker + APARTMENT_SAVE_VEHICLE_ModifierKeyIni;
                    APARTMENT_SAVE_VEHICLE_ControllerKey.Text = APARTMENT_SAVE_VEHICLE_ControllerKeyIni;
                    APARTMENT_SAVE_VEHICLE_ControllerKeyINIChange = APARTMENT_SAVE_VEHICLE_ControllerKeyIni;
                    APARTMENT_SAVE_VEHICLE_ControllerKeyChecker = APARTMENT_SAVE_VEHICLE_ControllerKeyIni;
                    APARTMENT_SAVE_VEHICLE_ControllerModifierKey.Text = APARTMENT_SAVE_VEHICLE_ControllerModifierKeyIni;
                    APARTMENT_SAVE_VEHICLE_ControllerModifierKeyINIChange = APARTMENT_SAVE_VEHICLE_ControllerModifierKeyIni;
                    APARTMENT_SAVE_VEHICLE_ControllerKeyChecker = APARTMENT_SAVE_VEHICLE_ControllerKeyChecker + APARTMENT_SAVE_VEHICLE_ControllerModifierKeyIni;
                    STATION_ENTER_GARAGE_Key.Text = STATION_ENTER_GARAGE_KeyIni;
                    STATION_ENTER_GARAGE_KeyINIChange = STATION_ENTER_GARAGE_KeyIni;
                    STATION_ENTER_GARAGE_KeyChecker = STATION_ENTER_GARAGE_KeyIni;
                    STATION_ENTER_GARAGE_ModifierKey.Text = STATION_ENTER_GARAGE_ModifierKeyIni;
                    STATION_ENTER_GARAGE_ModifierKeyINIChange = STATION_ENTER_GARAGE_ModifierKeyIni;
                    STATION_ENTER_GARAGE_KeyChecker = STATION_ENTER_GARAGE_KeyChecker + STATION_ENTER_GARAGE_ModifierKeyIni;
                    STATION_ENTER_GARAGE_ControllerKey.Text = STATION_ENTER_GARAGE_ControllerKeyIni;
                    STATION_ENTER_GARAGE_ControllerKeyINIChange = STATION_ENTER_GARAGE_ControllerKeyIni;
                    STATION_ENTER_GARAGE_ControllerKeyChecker = STATION_ENTER_GARAGE_ControllerKeyIni;
                    STATION_ENTER_GARAGE_ControllerModifierKey.Text = STATION_ENTER_GARAGE_ControllerModifierKeyIni;
                    STATION_ENTER_GARAGE_ControllerModifierKeyINIChange = STATION_ENTER_GARAGE_ControllerModifierKeyIni;
                    STATION_ENTER_GARAGE_ControllerKeyChecker = STATION_ENTER_GARAGE_ControllerKeyChecker + STATION_ENTER_GARAGE_ControllerModifierKeyIni;
                    TOGGLE_POLICECOMPUTER_Key.Text = TOGGLE_POLICECOMPUTER_KeyIni;
                    TOGGLE_POLICECOMPUTER_KeyINIChange = TOGGLE_POLICECOMPUTER_KeyIni;
                    TOGGLE_POLICECOMPUTER_KeyChecker = TOGGLE_POLICECOMPUTER_KeyIni;
                    TOGGLE_POLICECOMPUTER_ModifierKey.Text = TOGGLE_POLICECOMPUTER_ModifierKeyIni;
                    TOGGLE_POLICECOMPUTER_ModifierKeyINIChange = TOGGLE_POLICECOMPUTER_ModifierKeyIni;
                    TOGGLE_POLICECOMPUTER_KeyChecker = TOGGLE_POLICECOMPUTER_KeyChecker + TOGGLE_POLICECOMPUTER_ModifierKeyIni;
                    TOGGLE_POLICECOMPUTER_ControllerKey.Text = TOGGLE_POLICECOMPUTER_ControllerKeyIni;
                    TOGGLE_POLICECOMPUTER_ControllerKeyINIChange = TOGGLE_POLICECOMPUTER_ControllerKeyIni;
                    TOGGLE_POLICECOMPUTER_ControllerKeyChecker = TOGGLE_POLICECOMPUTER_ControllerKeyIni;
                    TOGGLE_POLICECOMPUTER_ControllerModifierKey.Text = TOGGLE_POLICECOMPUTER_ControllerModifierKeyIni;
                    TOGGLE_POLICECOMPUTER_ControllerModifierKeyINIChange = TOGGLE_POLICECOMPUTER_ControllerModifierKeyIni;
                    TOGGLE_POLICECOMPUTER_ControllerKeyChecker = TOGGLE_POLICECOMPUTER_ControllerKeyChecker + TOGGLE_POLICECOMPUTER_ControllerModifierKeyIni;
                    BACKUP_MENU_Key.Text = BACKUP_MENU_KeyIni;
                    BACKUP_MENU_KeyINIChange = BACKUP_MENU_KeyIni;
                    BACKUP_MENU_KeyChecker = BACKUP_MENU_KeyIni;
                    BACKUP_MENU_ModifierKey.Text = BACKUP_MENU_ModifierKeyIni;
                    BACKUP_MENU_ModifierKeyINIChange = BACKUP_MENU_ModifierKeyIni;
                    BACKUP_MENU_KeyChecker = BACKUP_MENU_KeyChecker + BACKUP_MENU_ModifierKeyIni;
                    BACKUP_MENU_ControllerKey.Text = BACKUP_MENU_ControllerKeyIni;
                    BACKUP_MENU_ControllerKeyINIChange = BACKUP_MENU_ControllerKeyIni;
                    BACKUP_MENU_ControllerKeyChecker = BACKUP_MENU_ControllerKeyIni;
                    BACKUP_MENU_ControllerModifierKey.Text = BACKUP_MENU_ControllerModifierKeyIni;
                    BACKUP_MENU_ControllerModifierKeyINIChange = BACKUP_MENU_ControllerModifierKeyIni;
                    BACKUP_MENU_ControllerKeyChecker = BACKUP_MENU_ControllerKeyChecker + BACKUP_MENU_ControllerModifierKeyIni;
                    TOGGLE_SIREN_SOUND_Key.Text = TOGGLE_SIREN_SOUND_KeyIni;
                    TOGGLE_SIREN_SOUND_KeyINIChange = TOGGLE_SIREN_SOUND_KeyIni;
                    TOGGLE_SIREN_SOUND_KeyChecker = TOGGLE_SIREN_SOUND_KeyIni;
                    TOGGLE_SIREN_SOUND_ModifierKey.Text = TOGGLE_SIREN_SOUND_ModifierKeyIni;
                    TOGGLE_SIREN_SOUND_ModifierKeyINIChange = TOGGLE_SIREN_SOUND_ModifierKeyIni;
                    TOGGLE_SIREN_SOUND_KeyChecker = TOGGLE_SIREN_SOUND_KeyChecker + TOGGLE_SIREN_SOUND_ModifierKeyIni;
                    TOGGLE_SIREN_SOUND_ControllerKey.Text = TOGGLE_SIREN_SOUND_ControllerKeyIni;
                    TOGGLE_SIREN_SOUND_ControllerKeyINIChange = TOGGLE_SIREN_SOUND_ControllerKeyIni;
                    TOGGLE_SIREN_SOUND_ControllerKeyChecker = TOGGLE_SIREN_SOUND_ControllerKeyIni;
                    TOGGLE_SIREN_SOUND_ControllerModifierKey.Text = TOGGLE_SIREN_SOUND_ControllerModifierKeyIni;
                    TOGGLE_SIREN_SOUND_ControllerModifierKeyINIChange = TOGGLE_SIREN_SOUND_ControllerModifierKeyIni;
                    TOGGLE_SIREN_SOUND_ControllerKeyChecker = TOGGLE_SIREN_SOUND_ControllerKeyChecker + TOGGLE_SIREN_SOUND_ControllerModifierKeyIni;

                    // Two entries are added per action, keyboard pair then controller pair.
                    // KeysINI_TextChanged relies only on their values, not on their positions.
                    CheckerStrings.Add(PURSUIT_MENU_KeyChecker);
                    CheckerStrings.Add(PURSUIT_MENU_ControllerKeyChecker);
                    CheckerStrings.Add(CRIME_REPORT_KeyChecker);
                    CheckerStrings.Add(CRIME_REPORT_ControllerKeyChecker);
                    CheckerStrings.Add(TOGGLE_DUTY_KeyChecker);
                    CheckerStrings.Add(TOGGLE_DUTY_ControllerKeyChecker);
                    CheckerStrings.Add(START_VEHICLE_SELECTION_KeyChecker);
                    CheckerStrings.Add(START_VEHICLE_SELECTION_ControllerKeyChecker);
                    CheckerStrings.Add(PERFORM_ARREST_KeyChecker);
                    CheckerStrings.Add(PERFORM_ARREST_ControllerKeyChecker);
                    CheckerStrings.Add(PERFORM_FRISK_KeyChecker);
                    CheckerStrings.Add(PERFORM_FRISK_ControllerKeyChecker);
                    CheckerStrings.Add(STOP_PEDS_KeyChecker);
                    CheckerStrings.Add(STOP_PEDS_ControllerKeyChecker);
                    CheckerStrings.Add(CHASE_ABORT_JOIN_KeyChecker);
                    CheckerStrings.Add(CHASE_ABORT_JOIN_ControllerKeyChecker);
                    CheckerStrings.Add(ACCEPT_CALLOUT_KeyChecker);
                    CheckerStrings.Add(ACCEPT_CALLOUT_ControllerKeyChecker);
                    CheckerStrings.Add(TRAFFICSTOP_START_KeyChecker);
                    CheckerStrings.Add(TRAFFICSTOP_START_ControllerKeyChecker);
                    CheckerStrings.Add(TRAFFICSTOP_INTERACT_KeyChecker);
                    CheckerStrings.Add(TRAFFICSTOP_INTERACT_ControllerKeyChecker);
                    CheckerStrings.Add(APARTMENT_SAVE_VEHICLE_KeyChecker);
                    CheckerStrings.Add(APARTMENT_SAVE_VEHICLE_ControllerKeyChecker);
                    CheckerStrings.Add(STATION_ENTER_GARAGE_KeyChecker);
                    CheckerStrings.Add(STATION_ENTER_GARAGE_ControllerKeyChecker);
                    CheckerStrings.Add(TOGGLE_POLICECOMPUTER_KeyChecker);
                    CheckerStrings.Add(TOGGLE_POLICECOMPUTER_ControllerKeyChecker);
                    CheckerStrings.Add(BACKUP_MENU_KeyChecker);
                    CheckerStrings.Add(BACKUP_MENU_ControllerKeyChecker);
                    CheckerStrings.Add(TOGGLE_SIREN_SOUND_KeyChecker);
                    CheckerStrings.Add(TOGGLE_SIREN_SOUND_ControllerKeyChecker);
                    #endregion

                }
                else
                {
                    // The default keys file is copied before the retry. File.Copy throws if
                    // DefaultKeysINIFile is missing, and this method does not catch that.
                    StringBuilder FriendlyMessageBuilder = new StringBuilder();
                    FriendlyMessageBuilder.Append(VeltaRo_Globals.LSPDFRKeysIni + " could not be found!");
                    FriendlyMessageBuilder.AppendLine();
                    FriendlyMessageBuilder.Append("Copied Default LSPDFR Keys Ini File.");
                    File.Copy(VeltaRo_Globals.DefaultKeysINIFile, VeltaRo_Globals.LSPDFRKeysIni);
                    VeltaRo_Globals.ErrorMessage = FriendlyMessageBuilder.ToString();
                    KeyAttempt++;
                    ReadLSPDFRKeysIniFile();
                }
            }
        }
        /// <summary>
        /// Called on every change in a main box and after the main save. It only sets the main Save
        /// button and never touches the key Save button.
        /// </summary>
        private void DetectSaveBtnEnabled()
        {
            // Save is enabled when any of the five boxes differs from its baseline and disabled
            // when all of them match. With CalloutMultiplier read as "250", typing "300" enables
            // Save, and typing "250" back disables it. The comparison is exact, so "250 " with a
            // trailing space counts as a change.
            if (PreloadAllModels.Text == PreloadAllModelsINIChange && CalloutMultiplier.Text == CalloutMultiplierINIChange &&
               IntervalMultiplier.Text == IntervalMultiplierINIChange && MaxNumberOfEvents.Text == MaxNumberOfEventsINIChange && CopsCanCommandeerVehicles.Text == CopsCanCommandeerVehiclesINIChange)
            {
                LSPDFSaveMain.IsEnabled = false;
            }
            else
            {
                LSPDFSaveMain.IsEnabled = true;
            }
        }
        #endregion
        #region TextChangers

        #region LSPDFR Main ini
        private void MainINI_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The Save state is refreshed first. Then both boolean boxes are recoloured, whichever
            // main box raised the event.
            DetectSaveBtnEnabled();
            string textboxValue = PreloadAllModels.Text;

            // Only the exact lowercase words pass: "true" and "false" turn DodgerBlue, while
            // "True" or "yes" turn red. The colour is a hint only, and Save is still enabled for
            // any difference.
            switch (textboxValue)
            {
                case "true":
                case "false":
                    PreloadAllModels.Foreground = Brushes.DodgerBlue;
                    break;
                default:
                    PreloadAllModels.Foreground = Brushes.Red;
                    break;
            }

            // CopsCanCommandeerVehicles follows the same rule. CalloutMultiplier,
            // IntervalMultiplier and MaxNumberOfEvents get no check here, so any text in them can
            // be saved.
            textboxValue = CopsCanCommandeerVehicles.Text;
            switch (textboxValue)
            {
                case "true":
                case "false":
                    CopsCanCommandeerVehicles.Foreground = Brushes.DodgerBlue;
                    break;
                default:
                    CopsCanCommandeerVehicles.Foreground = Brushes.Red;
                    break;
            }

        }

        private void LSPDFSaveMain_MouseEnter(object sender, MouseEventArgs e)
        {
            // The hover text follows the Save button's IsEnabled, which DetectSaveBtnEnabled keeps
            // in step with the boxes.
            if (LSPDFSaveMain.IsEnabled)
            {
                txtSource.Text = "Changes detected. Click to Update lspdfr.ini File.";
            }
            else
            {
                txtSource.Text = "No Changes Detected.";
            }
        }

        /// <summary>
        /// Shared by the lspdfr.ini, keys.ini and AssortedCallouts.ini boxes. Names without a case
        /// leave txtSource unchanged. Case labels must equal the x:Name values exactly.
        /// </summary>
        private void MainINITextTips_MouseEnter(object sender, MouseEventArgs e)
        {
            // If the sender is not a Control, UIElement is null and reading Name throws.
            Control UIElement = sender as Control;
            string getName = UIElement.Name;

            switch (getName)
            {
                case "PreloadAllModels":
                    // The tips are fixed strings. The box contents are not checked against them
                    // here.
                    txtSource.Text = "Must be true or false.";
                    break;
                case "CalloutMultiplier":
                    txtSource.Text = "250 is default. The higher the more likely a callout to occur.";
                    break;
                case "IntervalMultiplier":
                    txtSource.Text = "0 No World Events. The higher the more events are likely to occur.";
                    break;
                case "MaxNumberOfEvents":
                    txtSource.Text = "0 No World Events. The higher the more events are likely to occur.";
                    break;
                case "CopsCanCommandeerVehicles":
                    txtSource.Text = "Must be true or false.";
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region LSPDFR Keys ini

        /// <summary>
        /// The 64 key boxes share this TextChanged handler. It colours the edited box by whether
        /// its text is a known key, scans for duplicate pairs when the box is a modifier, and then
        /// enables Save.
        /// </summary>
        private void KeysINI_TextChanged(object sender, TextChangedEventArgs e)
        {

            string getName;
            string textboxvalue;
            // The sender must be a TextBox. Its x:Name decides below whether the conflict scan
            // runs.
            TextBox UIElement = sender as TextBox;
            getName = UIElement.Name;
            // Only the edited box's text is checked for being known. The other boxes are not
            // checked again.
            textboxvalue = UIElement.Text;
            bool KnownKey = false;
            // The counter, flag and report are reset on each edit, so a report covers only the
            // values in the boxes at this moment.
            KeyBindCounter = 0;
            ConflictingKeyBindings = false;
            KeysConflicting.Clear();


            // A value is known when it equals one of the 26 uppercase letters or one of
            // ButtonTypes exactly. The loops do not stop at a match, which does not change the
            // result.
            foreach (string Alphabet in Alphabet)
            {
                if (textboxvalue == Alphabet)
                {
                    KnownKey = true;
                }
            }

            foreach (string ButtonType in ButtonTypes)
            {
                if (textboxvalue == ButtonType)
                {
                    KnownKey = true;
                }
            }

            // The scan runs only for boxes whose names contain "ModifierKey", which includes the
            // ControllerModifierKey boxes. Edits in primary key boxes leave PossibleIssues as it
            // was.
            if (getName.Contains("ModifierKey"))
            {
                // Every TextBox directly inside KeyTextbox is tried as a primary, including the
                // edited box itself and the other modifier boxes. Each joined value is compared
                // with all 32 entries.
                foreach (TextBox ListUI in KeyTextbox.Children.OfType<TextBox>())
                {
                    // Each primary key is joined with the edited modifier alone.
                    textboxvalue = ListUI.Text + UIElement.Text;
                    // The loop does not stop at the first match, so every entry equal to the
                    // joined value is listed and counted.
                    foreach (string CheckerString in CheckerStrings)
                    {
                        if (textboxvalue == CheckerString)
                        {
                            // A joined value equal to several entries counts once per entry. With
                            // PURSUIT_MENU and CRIME_REPORT both read as "E" plus "None", editing
                            // a modifier to "None" makes each "E" box match two entries, so the
                            // count passes 1 at the first such box.
                            KeysConflicting.Add(ListUI.Name + ": " + CheckerString);
                            KeyBindCounter++;
                        }
                    }

                    // The edited binding normally matches its own entry once, so only a count
                    // above 1 is reported. The count only grows, so after the last box the label
                    // reads "1 Possible Issue" if the whole scan found two or more matches and "No
                    // Issues" otherwise.
                    if (KeyBindCounter > 1)
                    {
                        // The report is rebuilt from the whole list each time the count is above
                        // 1, so the final PossibleIssuesTxt lists every match found up to the last
                        // box.
                        StringBuilder Builder = new StringBuilder();
                        foreach (string CurrentIssue in KeysConflicting)
                        {

                            Builder.Append(CurrentIssue);
                            Builder.AppendLine();

                        }
                        // A reported conflict turns the edited box red even when its text is a
                        // known key.
                        KnownKey = false;
                        PossibleIssuesTxt = Builder.ToString();
                        // The label text is the same whatever the number of matches. The count
                        // shows only in the hover report.
                        PossibleIssues.Content = "1 Possible Issue";
                        PossibleIssues.Foreground = Brushes.Red;
                        ConflictingKeyBindings = true;

                    }
                    else
                    {
                        // This is written for each box scanned while the count is 1 or less. A
                        // later box can still switch the label to the issue text.
                        PossibleIssues.Content = "No Issues";
                        PossibleIssues.Foreground = Brushes.LimeGreen;
                    }
                }

            }

            if (!KnownKey)
            {
                UIElement.Foreground = Brushes.Red;
            }
            else
            {
                UIElement.Foreground = Brushes.DodgerBlue;
            }
            // Save is enabled on any edit, whether the key is known or not, and even when the text
            // is back to the value read.
            LSPDFSaveKeys.IsEnabled = true;

        }

        private void PossibleIssues_MouseEnter(object sender, MouseEventArgs e)
        {
            // Nothing is shown until a conflict report exists. After that, the last report stays
            // even when later edits find no issue.
            if (PossibleIssuesTxt != null)
            {
                txtSource.Text = PossibleIssuesTxt;
            }
        }

        #endregion

        #endregion
        #endregion

        #region Assorted Callouts

        /// <summary>
        /// SearchIniFile fills this with the section names from every matching file, in file order
        /// and then text order.
        /// </summary>
        List<string> GetSections = new List<string>();
        /// <summary>
        /// GetKeys and GetKeyValues are parallel lists from the chosen file, one pair per
        /// "key=value" token in file order, with repeats kept. Position n of both lists feeds label
        /// n and box n of every panel.
        /// </summary>
        List<string> GetKeys = new List<string>();
        List<string> GetKeyValues = new List<string>();
        List<string> GetNumOfKeys = new List<string>();
        /// <summary>
        /// Holds the full paths of every file whose name matched the title. CreateINIFileSetup
        /// makes one panel per path, numbered by its position here.
        /// </summary>
        List<string> IniFileName = new List<string>();
        /// <summary>
        /// Holds the raw lines of the chosen file. It is cleared only when a file was found, just
        /// before it is refilled.
        /// </summary>
        List<string> GetLinesToRead = new List<string>();
        /// <summary>
        /// Holds the key count of each section, parallel to GetSections. SaveButton_Click uses the
        /// counts to limit how many boxes each section writes.
        /// </summary>
        List<int> GetAlignKeysSections = new List<int>();
        /// <summary>
        /// This is the input of SplitCase: the file name to split goes here, and the pieces come
        /// back in Args.
        /// </summary>
        string UpperCaseSplitter = "";
        /// <summary>
        /// Holds the pieces from the last SplitCase call. It is null until the first call.
        /// </summary>
        string[] Args = null;
        /// <summary>
        /// True once the editor panels exist, so SectionSearch builds them only once.
        /// </summary>
        bool IsDetectingChanges = false;
        /// <summary>
        /// Holds the path of the chosen file, which is the last one matched. SaveButton_Click
        /// writes the values of every panel to this one file.
        /// </summary>
        string IniFileLocation = "";
        bool UpdateIniCompletedSuccessfully = false;
        /// <summary>
        /// Holds the suffix of the last edited callout box, such as "0_3". ResetSaveButton takes
        /// its panel index from the part before the underscore.
        /// </summary>
        string GetTextboxName = "";

        private void SectionSearch()
        {
            // Panels are built only on the first call, since CreateINIFileSetup adds new children
            // every time it runs. Later calls only refresh the lists, which the existing panels
            // index into by position.
            if (IsDetectingChanges == false)
            {
                SearchIniFile();
                // CreateINIFileSetup must follow SearchIniFile, because it reads IniFileName,
                // GetKeys and GetKeyValues.
                CreateINIFileSetup();
                IsDetectingChanges = true;
            }
            else
            {
                SearchIniFile();
            }
        }
        /// <summary>
        /// Finds the ini files of the selected pack and fills the lists that the panels and the
        /// save logic use. If an exception occurs, the error pattern below runs, and the lists keep
        /// whatever was added before the failure.
        /// </summary>
        private void SearchIniFile()
        {
            try
            {
                // The lists are cleared before every search. A search that finds no file leaves
                // them empty while the panels already built stay on screen.
                GetKeys.Clear();
                GetKeyValues.Clear();
                GetSections.Clear();
                GetAlignKeysSections.Clear();
                IniFileName.Clear();
                // Directory.GetFiles lists only the top level of the callout folder, whatever the
                // extension. A folder that does not exist makes it throw, and the catch below
                // handles that.
                string[] IniFiles = Directory.GetFiles(VeltaRo_Globals.LSPDFRCalloutDirectory);
                string GoodIniFile = "";
                // The window title drives the match. PluginSelected sets it before SectionSearch
                // runs.
                string GetCalloutSectionLabel = GetTitleName.Content.ToString();


                // Files are tried in the order GetFiles returns them, and each file is added at
                // most once.
                foreach (string ValidateIniFilesName in IniFiles)
                {
                    // Only the file name is split, so pieces of the folders, such as a drive
                    // letter, take no part in the match below.
                    UpperCaseSplitter = Path.GetFileName(ValidateIniFilesName);
                    // SplitCase ignores the array passed to it and writes Args from
                    // UpperCaseSplitter. "AssortedCallouts.ini" gives "Assorted", "Callouts" and
                    // ".ini".
                    SplitCase(Args);
                    // A name that yields only one piece is never matched.
                    if (Args != null && Args.Length > 1)
                    {
                        foreach (string ValidateILabelName in Args)
                        {
                            // A piece matches when the title contains it, compared ordinally and
                            // case-sensitively. "Callouts" alone never counts as a match. The
                            // ".ini" test is made on the whole path. With the title "Assorted
                            // Callouts", the piece "Assorted" matches.
                            if (GetCalloutSectionLabel.Contains(ValidateILabelName) && ValidateILabelName != "Callouts"
                                && ValidateIniFilesName.Contains(".ini") && ValidateILabelName != " ")
                            {
                                // GoodIniFile keeps the last matching path. When several files
                                // match, keys and values come from the last one, while IniFileName
                                // and GetSections cover all of them.
                                GoodIniFile = ValidateIniFilesName;
                                // A file is added, and its sections collected, once: the first
                                // matching piece ends the search of its pieces.
                                IniFileName.Add(ValidateIniFilesName);
                                // The whole text is read here only to collect sections. Keys and
                                // values are read later from GoodIniFile, line by line.
                                string GrabFileAllText = File.ReadAllText(ValidateIniFilesName);
                                // Any text between a '[' and the next ']' is taken as a section
                                // name, wherever it stands in the file. A file holding [Main] and
                                // later [Calls] gives Main and then Calls.
                                string[] GetSectionsOfIniFile = GrabFileAllText.Split('[');
                                foreach (string ValidateText in GetSectionsOfIniFile)
                                {
                                    if (ValidateText.Contains("]"))
                                    {
                                        string[] GetSection = ValidateText.Split(']');
                                        // The part before the first ']' is the name. Text after it
                                        // in the same piece is dropped.
                                        string GetSectionToAdd = GetSection[0];
                                        GetSections.Add(GetSectionToAdd);
                                    }
                                }
                                break;

                            }
                        }
                    }

                }

                // Keys and values are read only from the chosen file. When nothing matched, the
                // error window opens and the key lists stay empty.
                if (File.Exists(GoodIniFile))
                {
                    IniFileLocation = GoodIniFile;
                    GetLinesToRead.Clear();

                    // All lines are read first and then parsed, inside the same using block, so
                    // the reader stays open until parsing ends.
                    using (StreamReader Reader = new StreamReader(GoodIniFile))
                    {
                        string line = null;
                        while ((line = Reader.ReadLine()) != null)
                        {
                            GetLinesToRead.Add(line);
                        }

                        foreach (string ValidateText in GetLinesToRead)
                        {

                            // A line counts as an entry when it holds '=' and contains neither '('
                            // nor "//". Each token with '=' gives the text before the first '=' as
                            // the key and the text up to any second '=' as the value. "TalkKey=Y"
                            // gives TalkKey and Y, and "A=B=C" gives A and B.
                            if (ValidateText.Contains("=") && !ValidateText.Contains("(") && !ValidateText.Contains("//"))
                            {
                                // Lines are split on spaces, so "Beat = 2" yields the lone token
                                // "=" and adds an empty key with an empty value. A value
                                // containing spaces keeps only its first word.
                                string[] GetKeyValueAndSplit = ValidateText.Split(' ');
                                foreach (string SplitKeyValue in GetKeyValueAndSplit)
                                {
                                    if (SplitKeyValue.Contains("="))
                                    {
                                        string[] GetKeyAndValue = SplitKeyValue.Split('=');
                                        // Keys and values are added in pairs, since every token
                                        // split here has at least two parts, so the two lists
                                        // always have the same length.
                                        GetKeys.Add(GetKeyAndValue[0]);
                                        GetKeyValues.Add(GetKeyAndValue[1]);
                                    }
                                }

                            }
                        }
                    }

                    // A fresh IniFile on the chosen file is used only to test which keys each
                    // section holds.
                    IniFile IniFileData = new IniFile(GoodIniFile);
                    // Adds one count per entry in GetSections, in the same order. For sections
                    // [Main, Calls], with TalkKey and EndCallKey found in Main and Beat found in
                    // Calls, the result is [2, 1]. A key name that several sections share is
                    // counted once in each of them.
                    foreach (string SectionName in GetSections)
                    {
                        int KeyCount = 0;
                        foreach (string KeyName in GetKeys.Distinct())
                        {
                            if (IniFileData.KeyExists(KeyName, SectionName))
                            {
                                KeyCount++;
                            }
                        }
                        GetAlignKeysSections.Add(KeyCount);
                    }
                }
                else
                {
                    // The no-match case opens a window directly without using the queue, unlike
                    // the catch below.
                    ErrorDisplayGlobals.ErrorToDisplay = "There was error with finding the intended .ini file. If the problem persists trying contacting CalmeRio.";
                    ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                    MessageWindow.Show();
                    MessageWindow.Focus();
                }

            }
            catch (Exception ex)
            {
                // This is the shared error pattern. While an error window is showing, the message
                // is queued with "true" in IsErrorMessageQueue; otherwise it becomes
                // ErrorToDisplay with IsMessageError set. In both cases a new ErrorDisplay window
                // opens and the exception text is logged.
                if (ErrorDisplay.ErrorDisplayGlobals.CurrentlyDisplaying)
                {
                    ErrorDisplayGlobals.QueueList.Add("MRC attempted to Find the intended .ini File, but was unsuccessful. If the problem persists contact CalmeRio.");
                    ErrorDisplayGlobals.IsErrorMessageQueue.Add("true");
                    ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                    MessageWindow.Show();
                    MessageWindow.Focus();
                }
                else
                {
                    ErrorDisplayGlobals.ErrorToDisplay = "MRC attempted to Find the intended .ini File, but was unsuccessful. If the problem persists contact CalmeRio.";
                    ErrorDisplayGlobals.IsMessageError = true;
                    ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                    MessageWindow.Show();
                    MessageWindow.Focus();
                }

                ErrorDisplayGlobals.LoggerText = ex.ToString();
                ErrorDisplay.ErrorDisplayGlobals.LogError();
            }
        }
        /// <summary>
        /// For each matched file, builds a header row and a collapsed editor panel inside
        /// PluginIniFileViewer. It only adds children, so a second call would add a second set.
        /// </summary>
        private void CreateINIFileSetup()
        {
            try
            {
                // DropDownIndex numbers each file's controls, so the first file gets Btn0,
                // Extension0, TextBox0, Button0, EditButton0, GridSave0 and SaveButton0. The
                // handlers find their panels by stripping these prefixes, so names and prefixes
                // must stay in step.
                int DropDownIndex = 0;
                foreach (string INIFiles in IniFileName)
                {
                    // The display name is the text after the last backslash, which is the file
                    // name of the path.
                    string[] SplitBackSlash = INIFiles.Split('\\');
                    string GetDisplayFileName = SplitBackSlash[SplitBackSlash.Length - 1];

                    // The header row holds the file name and a drop-down button. It has no Name,
                    // so handlers that strip "Extension" get an empty string from it and pass over
                    // it.
                    StackPanel ExtenderStackPanel = new StackPanel()
                    {
                        Orientation = Orientation.Horizontal,
                        HorizontalAlignment = HorizontalAlignment.Center
                    };
                    Label PluginNameLabel = new Label()
                    {
                        Content = GetDisplayFileName,
                        FontSize = 24,
                        Foreground = Brushes.White,
                        Margin = new Thickness(0, 0, 15, 0),
                        HorizontalAlignment = HorizontalAlignment.Center
                    };

                    Grid ButtonDropDowns = new Grid();
                    string CreateBtnName = "Btn" + DropDownIndex.ToString();
                    Button UISelectorButton = new Button()
                    {
                        Name = CreateBtnName,
                        Height = 30,
                        Background = Brushes.Transparent,
                        VerticalAlignment = VerticalAlignment.Center
                    };
                    Border ButtonHighLight = new Border()
                    {
                        BorderBrush = Brushes.Transparent
                    };
                    MaterialDesignThemes.Wpf.PackIcon ArrowBtn = new MaterialDesignThemes.Wpf.PackIcon()
                    {
                        Kind = MaterialDesignThemes.Wpf.PackIconKind.ArrowExpand,
                        Height = 25,
                        Width = 25,
                        Foreground = Brushes.White,
                        VerticalAlignment = VerticalAlignment.Center
                    };


                    // Added last, the transparent button sits above the icon and border in the
                    // Grid and takes the clicks.
                    UISelectorButton.Click += DropDownButton_Click;
                    ButtonDropDowns.Children.Add(ArrowBtn);
                    ButtonDropDowns.Children.Add(ButtonHighLight);
                    ButtonDropDowns.Children.Add(UISelectorButton);

                    ExtenderStackPanel.Children.Add(PluginNameLabel);
                    ExtenderStackPanel.Children.Add(ButtonDropDowns);

                    // PluginIniFileViewer gets two StackPanels per file, the header and then the
                    // Extension panel. The handlers loop over its children as StackPanel, so a
                    // child of any other type would throw.
                    PluginIniFileViewer.Children.Add(ExtenderStackPanel);

                    string StackPanelName = "Extension" + DropDownIndex.ToString();
                    // The panel starts collapsed, and DropDownButton_Click shows it.
                    StackPanel ControlPluginSettings = new StackPanel()
                    {
                        Name = StackPanelName,
                        Visibility = Visibility.Collapsed,
                        Orientation = Orientation.Horizontal,
                        HorizontalAlignment = HorizontalAlignment.Center
                    };

                    // The label column has no Name. The handlers look for "TextBox" and "Button"
                    // in names, so they pass over it.
                    StackPanel LabelNames = new StackPanel()
                    {
                        HorizontalAlignment = HorizontalAlignment.Left
                    };

                    string CreateTextBoxParentStackPanelName = "TextBox" + DropDownIndex.ToString();
                    // Named "TextBox" plus the index. EditButton_Click, DetectChanges_TextChanged
                    // and ResetSaveButton all find the value boxes through this name.
                    StackPanel ControlTextBoxes = new StackPanel()
                    {
                        Name = CreateTextBoxParentStackPanelName
                    };

                    string CreateButtonParentStackPanelName = "Button" + DropDownIndex.ToString();
                    // Named "Button" plus the index. DetectChanges_TextChanged looks for this name
                    // to reach the Save button.
                    StackPanel ControlButtons = new StackPanel()
                    {
                        Name = CreateButtonParentStackPanelName
                    };

                    // Labels and boxes are built from GetKeys and GetKeyValues, which come from
                    // the chosen file, so every panel shows the same entries.
                    foreach (string KeyNames in GetKeys)
                    {
                        Label KeyLabelForm = new Label()
                        {
                            Content = KeyNames,
                            Height = 30,
                            Margin = new Thickness(3),
                            HorizontalAlignment = HorizontalAlignment.Left,
                            FontSize = 16,
                            Foreground = Brushes.White
                        };
                        LabelNames.Children.Add(KeyLabelForm);
                    }



                    // Counts box positions within this panel, starting again at 0 for each file.
                    int KeyValueChildCounter = 0;
                    foreach (string KeyValues in GetKeyValues)
                    {
                        // The name is "TextBox" + panel index + "_" + position: panel 0, position
                        // 12 gives "TextBox0_12".
                        string CreateTextBoxName = "TextBox" + DropDownIndex.ToString() + "_" + KeyValueChildCounter.ToString();
                        // Text is set in the initializer before DetectChanges_TextChanged is
                        // attached, so building a box raises no change check. Boxes start disabled
                        // until Edit is pressed.
                        TextBox KeyValueTextBox = new TextBox()
                        {
                            Name = CreateTextBoxName,
                            Text = KeyValues,
                            Height = 30,
                            Margin = new Thickness(3),
                            IsEnabled = false,
                            FontSize = 16,
                            Foreground = Brushes.DodgerBlue
                        };
                        KeyValueTextBox.TextChanged += DetectChanges_TextChanged;
                        ControlTextBoxes.Children.Add(KeyValueTextBox);
                        KeyValueChildCounter++;
                    }



                    // The Edit control is a Grid holding the text and icon, a border, and a
                    // transparent button on top, added in that order further down.
                    Grid EditButtonOutline = new Grid()
                    {
                        Margin = new Thickness(15, 5, 5, 5),
                        Width = 120,
                        HorizontalAlignment = HorizontalAlignment.Right
                    };
                    string CreateButtonName = "EditButton" + DropDownIndex.ToString();
                    Button EditButton = new Button()
                    {
                        Name = CreateButtonName,
                        Background = Brushes.Transparent
                    };
                    // Edit toggles this panel's boxes and is the only way they become editable.
                    EditButton.Click += EditButton_Click;
                    Border ButtonBorder = new Border()
                    {
                        CornerRadius = new CornerRadius(5),
                        BorderThickness = new Thickness(3),
                        BorderBrush = Brushes.White
                    };
                    StackPanel ButtonBorderTextStack = new StackPanel()
                    {
                        Orientation = Orientation.Horizontal
                    };
                    Label BtnText = new Label()
                    {
                        Content = "Edit Ini File",
                        FontSize = 16,
                        Foreground = Brushes.DodgerBlue,
                        HorizontalContentAlignment = HorizontalAlignment.Center
                    };
                    MaterialDesignThemes.Wpf.PackIcon BtnPackIcon = new MaterialDesignThemes.Wpf.PackIcon()
                    {
                        Kind = MaterialDesignThemes.Wpf.PackIconKind.BorderColor,
                        Height = 30,
                        Width = 30,
                        Foreground = Brushes.DodgerBlue,
                        HorizontalAlignment = HorizontalAlignment.Right
                    };




                    // The Save grid's Name, GridSave plus the index, is how
                    // DetectChanges_TextChanged finds the button to enable. The Edit grid has no
                    // Name.
                    string CreateSaveGridName = "GridSave" + DropDownIndex.ToString();
                    Grid SaveButtonOutline = new Grid()
                    {
                        Name = CreateSaveGridName,
                        Margin = new Thickness(15, 5, 5, 5),
                        Width = 120,
                        HorizontalAlignment = HorizontalAlignment.Right
                    };
                    string CreateSaveButtonName = "SaveButton" + DropDownIndex.ToString();
                    // Save starts disabled. Only DetectChanges_TextChanged enables it.
                    Button SaveButton = new Button()
                    {
                        Name = CreateSaveButtonName,
                        IsEnabled = false,
                        Background = Brushes.Transparent
                    };
                    // Save writes the values of this panel's boxes into IniFileLocation.
                    SaveButton.Click += SaveButton_Click;
                    Border SaveButtonBorder = new Border()
                    {
                        CornerRadius = new CornerRadius(5),
                        BorderThickness = new Thickness(3),
                        BorderBrush = Brushes.White
                    };
                    StackPanel SaveButtonBorderTextStack = new StackPanel()
                    {
                        Orientation = Orientation.Horizontal
                    };
                    Label SaveBtnText = new Label()
                    {
                        Content = "Save Ini File",
                        FontSize = 16,
                        Foreground = Brushes.DodgerBlue,
                        HorizontalContentAlignment = HorizontalAlignment.Center
                    };
                    MaterialDesignThemes.Wpf.PackIcon SaveBtnPackIcon = new MaterialDesignThemes.Wpf.PackIcon()
                    {
                        Kind = MaterialDesignThemes.Wpf.PackIconKind.ContentSave,
                        Height = 30,
                        Width = 30,
                        Foreground = Brushes.DodgerBlue,
                        HorizontalAlignment = HorizontalAlignment.Right
                    };


                    // Each Grid stacks text, border and button in that order, so the transparent
                    // button on top takes the clicks.
                    ButtonBorderTextStack.Children.Add(BtnText);
                    ButtonBorderTextStack.Children.Add(BtnPackIcon);
                    EditButtonOutline.Children.Add(ButtonBorderTextStack);
                    EditButtonOutline.Children.Add(ButtonBorder);
                    EditButtonOutline.Children.Add(EditButton);

                    SaveButtonBorderTextStack.Children.Add(SaveBtnText);
                    SaveButtonBorderTextStack.Children.Add(SaveBtnPackIcon);

                    SaveButtonOutline.Children.Add(SaveButtonBorderTextStack);
                    SaveButtonOutline.Children.Add(SaveButtonBorder);
                    SaveButtonOutline.Children.Add(SaveButton);

                    ControlButtons.Children.Add(EditButtonOutline);
                    ControlButtons.Children.Add(SaveButtonOutline);

                    // The Extension panel holds the labels, the TextBox panel and the Button
                    // panel, in that order. All three are StackPanels, which the handlers' loops
                    // require.
                    ControlPluginSettings.Children.Add(LabelNames);
                    ControlPluginSettings.Children.Add(ControlTextBoxes);
                    ControlPluginSettings.Children.Add(ControlButtons);

                    PluginIniFileViewer.Children.Add(ControlPluginSettings);



                    // The index is incremented after both rows are added, so the header and the
                    // Extension panel of one file share it.
                    DropDownIndex++;
                }
            }
            catch (Exception ex)
            {
                // This follows the same error pattern as SearchIniFile. Panels added before the
                // failure stay in PluginIniFileViewer.
                if (ErrorDisplayGlobals.CurrentlyDisplaying)
                {
                    ErrorDisplayGlobals.QueueList.Add("MRC Attempted to Ini Dispay Setup, but was unsuccessful. If the issue persist please contact CalmeRio.");
                    ErrorDisplayGlobals.IsErrorMessageQueue.Add("true");
                    ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                    MessageWindow.Show();
                    MessageWindow.Focus();
                }
                else
                {
                    ErrorDisplayGlobals.ErrorToDisplay = "MRC Attempted to Ini Dispay Setup, but was unsuccessful. If the issue persist please contact CalmeRio.";
                    ErrorDisplayGlobals.IsMessageError = true;
                    ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                    MessageWindow.Show();
                    MessageWindow.Focus();
                }

                ErrorDisplayGlobals.LoggerText = ex.ToString();
                ErrorDisplay.ErrorDisplayGlobals.LogError();
            }
        }

        /// <summary>
        /// Shows or hides the editor panel whose index matches the clicked drop-down button.
        /// </summary>
        private void DropDownButton_Click(object sender, RoutedEventArgs e)
        {
            Button UISelectorButton = sender as Button;
            // "Btn3" gives "3", which matches only "Extension3". Header panels have empty names,
            // so they never match an index.
            string GetBtnName = UISelectorButton.Name.Replace("Btn", "");
            foreach (StackPanel UI in PluginIniFileViewer.Children)
            {
                // Stripping "Extension" leaves the index. The header panels give an empty string.
                string GetStackPanelName = UI.Name.Replace("Extension", "");
                if (GetBtnName == GetStackPanelName)
                {
                    // A visible panel collapses and a collapsed one shows. A Hidden panel is
                    // collapsed.
                    if (UI.Visibility == Visibility.Visible)
                    {
                        UI.Visibility = Visibility.Collapsed;
                    }
                    else if (UI.Visibility == Visibility.Collapsed)
                    {
                        UI.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        UI.Visibility = Visibility.Collapsed;
                    }
                }

            }
        }

        /// <summary>
        /// Toggles the value boxes of one panel between locked and editable.
        /// </summary>
        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Button UISelectorButton = sender as Button;
                // "EditButton0" gives "0". The matching Extension panel and its TextBox0 child
                // hold the boxes.
                string GetBtnName = UISelectorButton.Name.Replace("EditButton", "");
                foreach (StackPanel UI in PluginIniFileViewer.Children)
                {
                    string GetStackPanelName = UI.Name.Replace("Extension", "");
                    if (GetStackPanelName == GetBtnName)
                    {
                        foreach (StackPanel UI2 in UI.Children)
                        {
                            // Only the value panel's name contains "TextBox". The label panel has
                            // no name, and the Button panel's name lacks that word.
                            if (UI2.Name.Contains("TextBox"))
                            {
                                string GetChildStackPanelName;
                                GetChildStackPanelName = UI2.Name.Replace("TextBox", "");
                                // The index from the Extension name is compared with the index
                                // from the TextBox name, so only this file's value panel is
                                // toggled.
                                if (GetStackPanelName == GetChildStackPanelName)
                                {
                                    foreach (TextBox WantedTextBox in UI2.Children)
                                    {
                                        // Each box is flipped on its own, so a second press locks
                                        // the panel's boxes again.
                                        if (WantedTextBox.IsEnabled == false)
                                        {
                                            WantedTextBox.IsEnabled = true;
                                        }
                                        else
                                        {
                                            WantedTextBox.IsEnabled = false;
                                        }

                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // This follows the same error pattern as SearchIniFile.
                if (ErrorDisplayGlobals.CurrentlyDisplaying)
                {
                    ErrorDisplayGlobals.QueueList.Add("MRC Attempted to Save, but was unsuccessful. If the issue persist please contact CalmeRio.");
                    ErrorDisplayGlobals.IsErrorMessageQueue.Add("true");
                    ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                    MessageWindow.Show();
                    MessageWindow.Focus();
                }
                else
                {
                    ErrorDisplayGlobals.ErrorToDisplay = "MRC Attempted to Save, but was unsuccessful. If the issue persist please contact CalmeRio.";
                    ErrorDisplayGlobals.IsMessageError = true;
                    ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                    MessageWindow.Show();
                    MessageWindow.Focus();
                }

                ErrorDisplayGlobals.LoggerText = ex.ToString();
                ErrorDisplay.ErrorDisplayGlobals.LogError();
            }
        }

        /// <summary>
        /// Runs on every keystroke in any callout value box and recolours the whole panel that box
        /// belongs to.
        /// </summary>
        private void DetectChanges_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                TextBox UIName = sender as TextBox;
                // Stripping "TextBox" leaves the panel index and the position: "TextBox0_3" gives
                // "0_3".
                string BoxSuffix = UIName.Name.Replace("TextBox", "");

                // The suffix is recorded for ResetSaveButton, which resets the panel of the box
                // edited last.
                GetTextboxName = BoxSuffix;
                int GetArrayNum = 0;
                // All boxes of the panel are compared, not only the edited one: box n is checked
                // against GetKeyValues[n]. GetArrayNum counts boxes in panel order, so the boxes
                // must stay in the order they were built.
                foreach (StackPanel UI2 in PluginIniFileViewer.Children)
                {
                    string GetStackPanelName = UI2.Name.Replace("Extension", "");
                    // The panel index is the part before "_".
                    if (GetStackPanelName == BoxSuffix.Split('_')[0])
                    {
                        // Children are cast to StackPanel. The Extension panel holds only the
                        // three StackPanels built for it.
                        foreach (StackPanel UI in UI2.Children)
                        {
                            if (UI.Name.Contains("TextBox"))
                            {
                                string GetChildStackPanelName;
                                GetChildStackPanelName = UI.Name.Replace("TextBox", "");
                                if (GetStackPanelName == GetChildStackPanelName)
                                {
                                    foreach (TextBox WantedTextBox in UI.Children)
                                    {
                                        string GetValue = GetKeyValues[GetArrayNum];
                                        // A changed box turns red and enables its panel's Save
                                        // button, and an unchanged box turns DodgerBlue. Save is
                                        // never disabled here, so it stays enabled after the text
                                        // is put back.
                                        if (WantedTextBox.Text != GetValue)
                                        {
                                            WantedTextBox.Foreground = Brushes.Red;
                                            // Save is looked up once per changed box. With several
                                            // changed boxes, the search just repeats.
                                            foreach (StackPanel ButtonPanel in UI2.Children)
                                            {
                                                if (ButtonPanel.Name.Contains("Button"))
                                                {
                                                    string GetChildrenPanelName;
                                                    GetChildrenPanelName = ButtonPanel.Name.Replace("Button", "");
                                                    if (GetStackPanelName == GetChildrenPanelName)
                                                    {
                                                        // Only the grid named GridSave plus the index is
                                                        // searched, and OfType passes over its children that
                                                        // are not Buttons.
                                                        foreach (Grid ButtonGrid in ButtonPanel.Children)
                                                        {
                                                            if (ButtonGrid.Name.Contains("GridSave"))
                                                            {
                                                                foreach (Button SaveButton in ButtonGrid.Children.OfType<Button>())
                                                                {
                                                                    if (SaveButton.Name.Contains("SaveButton"))
                                                                    {
                                                                        SaveButton.IsEnabled = true;
                                                                    }
                                                                }
                                                            }
                                                        }


                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            WantedTextBox.Foreground = Brushes.DodgerBlue;
                                        }

                                        // The index advances for every box, changed or not, so box
                                        // n stays paired with value n.
                                        GetArrayNum++;
                                    }
                                }
                            }
                        }
                    }



                }
            }

            catch (Exception ex)
            {
                // If GetKeyValues has fewer entries than the panel has boxes, as after a search
                // that found nothing, the index throws and this catch runs with the shared error
                // pattern.
                if (ErrorDisplay.ErrorDisplayGlobals.CurrentlyDisplaying)
                {
                    ErrorDisplayGlobals.QueueList.Add("MRC attempted to detect changes, but was unsuccessful. If the problem persists contact CalmeRio.");
                    ErrorDisplayGlobals.IsErrorMessageQueue.Add("true");
                    ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                    MessageWindow.Show();
                    MessageWindow.Focus();
                }
                else
                {
                    ErrorDisplayGlobals.ErrorToDisplay = "MRC attempted to detect changes, but was unsuccessful. If the problem persists contact CalmeRio.";
                    ErrorDisplayGlobals.IsMessageError = true;
                    ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                    MessageWindow.Show();
                    MessageWindow.Focus();
                }

                ErrorDisplayGlobals.LoggerText = ex.ToString();
                ErrorDisplay.ErrorDisplayGlobals.LogError();
            }
        }

        /// <summary>
        /// Writes one panel's boxes back to the ini, section by section, then reports the result
        /// and resets the panel.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Button SaveButton = sender as Button;
                // Each save starts unsaved, so its message and error text speak of this save only.
                UpdateIniCompletedSuccessfully = false;
                // "SaveButton2" gives "2" and selects panel Extension2. Every panel still writes
                // to IniFileLocation, the single chosen file.
                string GetSaveButtonName = SaveButton.Name.Replace("SaveButton", "");
                // When the file at IniFileLocation no longer exists, nothing is written and no
                // message appears.
                if (File.Exists(IniFileLocation))
                {
                    IniFile IniFiles = new IniFile(IniFileLocation);
                    // Holds the index of the next box to write, shared across every section of
                    // this save.
                    int NumOfChildrenTextBoxes = 0;
                    foreach (StackPanel Panels in PluginIniFileViewer.Children)
                    {
                        string GetStackPanelName = Panels.Name.Replace("Extension", "");
                        if (GetStackPanelName == GetSaveButtonName)
                        {
                            foreach (StackPanel UI in Panels.Children)
                            {
                                if (UI.Name.Contains("TextBox"))
                                {
                                    string GetChildStackPanelName;
                                    GetChildStackPanelName = UI.Name.Replace("TextBox", "");
                                    if (GetStackPanelName == GetChildStackPanelName)
                                    {
                                        int IndexSectionNum = 0;
                                        // Trace with sections [Main, Calls], keys [TalkKey,
                                        // EndCallKey, Beat] and counts [2, 1]. Main writes boxes 0
                                        // and 1, and the counter reaches 2. Calls passes over
                                        // boxes 0 and 1 and writes box 2 to Beat. A section with a
                                        // count of 0 writes nothing.
                                        while (IndexSectionNum < GetSections.Count)
                                        {
                                            string Section = GetSections[IndexSectionNum];
                                            int ChildTextBoxCurrentChildIndex = 0;
                                            // Box n holds the value of GetKeys[n], and the keys
                                            // come in section order, so each section goes on from
                                            // the first box not yet written.
                                            foreach (TextBox WantedTextBox in UI.Children)
                                            {
                                                // IndexOf gives the box's position, which is also
                                                // the index of its key in GetKeys.
                                                int BoxIndex = UI.Children.IndexOf(WantedTextBox);
                                                string KeySearchedInline = GetKeys[BoxIndex];
                                                // A section writes at most as many boxes as it has
                                                // counted keys; boxes of earlier sections and of
                                                // later ones are passed over.
                                                if (BoxIndex == NumOfChildrenTextBoxes && ChildTextBoxCurrentChildIndex < GetAlignKeysSections[IndexSectionNum])
                                                {
                                                    // A key that is not in this section ends its
                                                    // writes and is left for the next section.
                                                    if (IniFiles.KeyExists(KeySearchedInline, Section))
                                                    {
                                                        // The box text is written as it stands; values are
                                                        // not checked before writing.
                                                        IniFiles.Write(KeySearchedInline, WantedTextBox.Text, Section);
                                                        ChildTextBoxCurrentChildIndex++;
                                                        // Set on the first successful write of this
                                                        // save; it also decides which catch message
                                                        // appears.
                                                        UpdateIniCompletedSuccessfully = true;
                                                        NumOfChildrenTextBoxes++;
                                                    }
                                                    else if (!GetSections.Any(SectionName => IniFiles.KeyExists(KeySearchedInline, SectionName)))
                                                    {
                                                        // A key outside every section, such as one
                                                        // read from a comment, is passed over.
                                                        NumOfChildrenTextBoxes++;
                                                    }
                                                }
                                            }

                                            IndexSectionNum++;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // When no key was written, no message appears and the boxes stay as they are.
                    if (UpdateIniCompletedSuccessfully)
                    {
                        // The file name for the message is the text after the last backslash.
                        string[] SplitBackSlash = IniFileLocation.Split('\\');
                        int FindIndexPoint = SplitBackSlash.Length - 1;

                        if (ErrorDisplay.ErrorDisplayGlobals.CurrentlyDisplaying)
                        {
                            // While an error window is showing, the success text joins the queue
                            // with "false" instead of opening a new window.
                            ErrorDisplayGlobals.QueueList.Add(SplitBackSlash[FindIndexPoint] + " was successfully updated!");
                            ErrorDisplayGlobals.IsErrorMessageQueue.Add("false");
                        }
                        else
                        {
                            ErrorDisplayGlobals.ErrorToDisplay = SplitBackSlash[FindIndexPoint] + " was successfully updated!";
                            ErrorDisplayGlobals.IsMessageError = false;
                            ErrorDisplayGlobals.IsTimerStart = true;
                            ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                            MessageWindow.Show();
                            MessageWindow.Focus();
                        }

                        // ResetSaveButton locks and recolours the last edited panel and searches
                        // the file again, so GetKeyValues takes the saved values as the new
                        // baseline.
                        ResetSaveButton();
                    }
                }
            }

            catch (Exception ex)
            {
                // When the flag is set, at least one Write call had returned before the exception.
                // When it is clear, the failure came before any write of this save.
                if (UpdateIniCompletedSuccessfully)
                {
                    if (ErrorDisplay.ErrorDisplayGlobals.CurrentlyDisplaying)
                    {
                        ErrorDisplayGlobals.QueueList.Add("MRC Attempted to Save, but was unsuccessful. If the issue persist please contact CalmeRio.");
                        ErrorDisplayGlobals.IsErrorMessageQueue.Add("true");
                        ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                        MessageWindow.Show();
                        MessageWindow.Focus();
                    }
                    else
                    {
                        ErrorDisplayGlobals.ErrorToDisplay = "MRC Attempted to Save, but was unsuccessful. If the issue persist please contact CalmeRio.";
                        ErrorDisplayGlobals.IsMessageError = true;
                        ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                        MessageWindow.Show();
                        MessageWindow.Focus();
                    }

                    ErrorDisplayGlobals.LoggerText = ex.ToString();
                    ErrorDisplay.ErrorDisplayGlobals.LogError();
                }
                else
                {
                    // This is the same pattern, with the message for a save that wrote nothing.
                    if (ErrorDisplay.ErrorDisplayGlobals.CurrentlyDisplaying)
                    {
                        ErrorDisplayGlobals.QueueList.Add("MRC failed to Save. If the issue persist please contact CalmeRio.");
                        ErrorDisplayGlobals.IsErrorMessageQueue.Add("true");
                        ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                        MessageWindow.Show();
                        MessageWindow.Focus();
                    }
                    else
                    {
                        ErrorDisplayGlobals.ErrorToDisplay = "MRC failed to Save. If the issue persist please contact CalmeRio.";
                        ErrorDisplayGlobals.IsMessageError = true;
                        ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                        MessageWindow.Show();
                        MessageWindow.Focus();
                    }

                    ErrorDisplayGlobals.LoggerText = ex.ToString();
                    ErrorDisplay.ErrorDisplayGlobals.LogError();
                }
            }
        }

        /// <summary>
        /// After a successful save, locks the last edited panel and reads the file again.
        /// </summary>
        private void ResetSaveButton()
        {
            try
            {
                // The panel reset is the one of the box edited last, taken from GetTextboxName. It
                // need not be the panel whose Save was pressed.
                foreach (StackPanel UI in PluginIniFileViewer.Children)
                {
                    string GetStackPanelName = UI.Name.Replace("Extension", "");
                    // GetTextboxName is empty until a box has changed, and then matches no panel.
                    if (GetStackPanelName == GetTextboxName.Split('_')[0])
                    {
                        foreach (StackPanel UI2 in UI.Children)
                        {
                            if (UI2.Name.Contains("TextBox"))
                            {
                                string GetChildStackPanelName;
                                GetChildStackPanelName = UI2.Name.Replace("TextBox", "");
                                if (GetStackPanelName == GetChildStackPanelName)
                                {
                                    foreach (TextBox WantedTextBox in UI2.Children)
                                    {
                                        // Boxes go back to DodgerBlue and locked. The Save button
                                        // keeps whatever state it had.
                                        WantedTextBox.Foreground = Brushes.DodgerBlue;
                                        WantedTextBox.IsEnabled = false;
                                    }
                                }
                            }
                        }
                    }
                }

                // Refreshes GetKeys, GetKeyValues, GetSections and the counts from the file
                // without rebuilding the panels, so later change checks compare against what was
                // just written.
                SearchIniFile();
            }

            catch (Exception ex)
            {
                // This follows the same error pattern as SearchIniFile.
                if (ErrorDisplayGlobals.CurrentlyDisplaying)
                {
                    ErrorDisplayGlobals.QueueList.Add("MRC Attempted to Reset Data, but was unsuccessful. If the issue persist please contact CalmeRio.");
                    ErrorDisplayGlobals.IsErrorMessageQueue.Add("true");
                    ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                    MessageWindow.Show();
                    MessageWindow.Focus();
                }
                else
                {
                    ErrorDisplayGlobals.ErrorToDisplay = "MRC Attempted to Reset Data, but was unsuccessful. If the issue persist please contact CalmeRio.";
                    ErrorDisplayGlobals.IsMessageError = true;
                    ErrorDisplay.MainWindow MessageWindow = new ErrorDisplay.MainWindow();
                    MessageWindow.Show();
                    MessageWindow.Focus();
                }

                ErrorDisplayGlobals.LoggerText = ex.ToString();
                ErrorDisplay.ErrorDisplayGlobals.LogError();
            }
        }

        /// <summary>
        /// Writes the Args field from UpperCaseSplitter. The parameter is never read, so callers
        /// must set UpperCaseSplitter first.
        /// </summary>
        private void SplitCase(string[] args)
        {
            // IgnorePatternWhitespace drops the spaces around each '|', leaving three split
            // points. The first splits after capitals before a capitalised word, so "XMLFile"
            // gives XML and File. The second splits before an uppercase letter that follows a
            // non-uppercase character, so "AssortedCallouts" gives Assorted and Callouts. The
            // third splits between a letter and a non-letter, so "Callouts.ini" gives Callouts and
            // .ini. All splits are zero-width, so no characters are lost.
            Regex regex = new Regex(@"(?<=[A-Z])(?=[A-Z][a-z]) | (?<=[^A-Z])(?=[A-Z]) | (?<=[A-Za-z])(?=[^A-Za-z])",
            RegexOptions.IgnorePatternWhitespace);
            Args = regex.Split(UpperCaseSplitter);
        }
        #endregion
    }
}
