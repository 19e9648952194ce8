/*
 * Runs a step-by-step installer window in which the CurrentStage field gates the navigation
 * handlers. The steps therefore run in a fixed order: choose an install folder, accept the terms,
 * pick tool folders, verify, then copy files. Each step's handler checks the stage, swaps which
 * panel is visible, recolors the step markers (white for the current step, black for finished
 * ones) and advances CurrentStage. Paths chosen on screen go into static fields of
 * HMInstaller_Globals, and later steps read them from there. The final button can add a desktop
 * shortcut, launch the installed executable and then exit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ValreBex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        bool AgreedToTermsAndConditions = false;
        /// <summary>
        /// Current step of the wizard. It starts at install-location selection and moves forward
        /// through the handlers below: AgreetoTerms, FindFileLocations, VerifyFiles,
        /// InstallingFiles, then a success or failure stage. A handler that finds a stage other
        /// than the one it expects does nothing.
        /// </summary>
        Stages CurrentStage = Stages.SelectionInstallLocation;
        public MainWindow()
        {
            // Blocks the UI thread for three seconds before any controls exist, so the window
            // appears only after that pause.
            System.Threading.Thread.Sleep(3000);
            // Must run before the next two calls, because the named controls they touch are
            // created here.
            InitializeComponent();
            selectStartLocation();
            SetScreenSetup();
        }

        /// <summary>
        /// Initial layout: only the General panel is shown, and the SelectLocation marker is white
        /// to mark it as the current step.
        /// </summary>
        void SetScreenSetup()
        {
            General.Visibility = Visibility.Visible;
            TermsAndConditions.Visibility = Visibility.Hidden;
            FileLocations.Visibility = Visibility.Hidden;
            FilesFound.Visibility = Visibility.Hidden;
            SelectLocation.Background = System.Windows.Media.Brushes.White;
        }

        void selectStartLocation()
        {
            // Pre-fills the install folder with the stored default. DesiredInstallLocation is
            // taken from this text only where a parent-folder check passes.
            InstallLocation.Text = HMInstaller_Globals.LocalFileDirectory;
        }    

        /// <summary>
        /// One folder choice fills all four tool labels with the chosen path plus a trailing
        /// backslash, so D:\Games becomes D:\Games\. Cancelling the dialog leaves the labels
        /// unchanged.
        /// </summary>
        private void SearchDirect_Click(object sender, RoutedEventArgs e)
        {
            string path = "";
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                path = fbd.SelectedPath;
                GTAVDirect.Content = path + "\\";
                RagepluginhookVDirect.Content = path + "\\";
                ScriptHookVVDirect.Content = path + "\\";
                LSPDFRVDirect.Content = path+ "\\";
            }

        }

        private void SearchOPENIV_Click(object sender, RoutedEventArgs e)
        {
            string path = "";
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                path = fbd.SelectedPath;
                // Unlike SearchDirect, this stores the path without a trailing backslash.
                OPENIVDirect.Content = path;
            }
        }

        private void SearchRagePluginHook_Click(object sender, RoutedEventArgs e)
        {
            string path = "";
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                path = fbd.SelectedPath;
                // Replaces the value SearchDirect put in this label, this time without a trailing
                // backslash.
                RagepluginhookVDirect.Content = path;
            }
        }

        private void PowerBtn_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Only acts in the first stage; at any later stage it just disables NextSelection.
        /// </summary>
        private void BrowseLocation_Click(object sender, RoutedEventArgs e)
        {
            if (CurrentStage == Stages.SelectionInstallLocation)
            {
                string folderLocation = "";
                System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    folderLocation = fbd.SelectedPath;
                    InstallLocation.Text = folderLocation;
                    // Written as soon as a folder is chosen, before the parent check below decides
                    // whether Next is enabled.
                    HMInstaller_Globals.DesiredInstallLocation = folderLocation;
                }

                // Also runs when the dialog was cancelled, so it revalidates whatever text is
                // already in the box.
                if (InstallLocation.Text != null && InstallLocation.Text != "")
                {
                    // Removes the literal folder-name segment and its backslash, so only the
                    // parent must already exist. For D:\Games\ followed by that segment, the check
                    // is on D:\Games\. If the text has no such segment, the whole path must exist.
                    string ParentLocation = InstallLocation.Text.Replace("Brinotia Modder\\", "");

                    if (System.IO.Directory.Exists(ParentLocation))
                    {
                        HMInstaller_Globals.DesiredInstallLocation = InstallLocation.Text;
                        NextSelection.IsEnabled = true;
                    }
                    else
                    { 
                       NextSelection.IsEnabled = false;
                    }
                }
                else
                {
                    NextSelection.IsEnabled = false;
                }
            }
            else
            {
                NextSelection.IsEnabled = false;
            }
           
        }

        /// <summary>
        /// Leaves the first step: hides General, shows the terms panel, swaps the marker colors and
        /// moves to AgreetoTerms. AgreedChecker ignores ticks made before this stage, so the box
        /// state is re-read here to set NextProgramLocations.
        /// </summary>
        private void NextSelection_Click(object sender, RoutedEventArgs e)
        {
            if(CurrentStage == Stages.SelectionInstallLocation)
            {
                General.Visibility = Visibility.Hidden;
                TermsAndConditions.Visibility = Visibility.Visible;
                SelectLocation.Background = System.Windows.Media.Brushes.Black;
                Terms.Background = System.Windows.Media.Brushes.White;
                CurrentStage = Stages.AgreetoTerms;
                // Convert.ToBoolean turns a null IsChecked into false, so an indeterminate box
                // counts as not agreed.
                if (!Convert.ToBoolean(AgreeToTerms.IsChecked))
                {
                    NextProgramLocations.IsEnabled = false;
                }
                else if (Convert.ToBoolean(AgreeToTerms.IsChecked))
                {
                    NextProgramLocations.IsEnabled = true;
                }
                else
                {
                    NextProgramLocations.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Advances to FindFileLocations only when the terms box is ticked; otherwise the click
        /// changes nothing.
        /// </summary>
        private void NextProgramLocations_Click(object sender, RoutedEventArgs e)
        {
            if (CurrentStage == Stages.AgreetoTerms)
            {
                if (Convert.ToBoolean(AgreeToTerms.IsChecked))
                {
                    CurrentStage = Stages.FindFileLocations;
                    TermsAndConditions.Visibility = Visibility.Hidden;
                    FileLocations.Visibility = Visibility.Visible;
                    Terms.Background = System.Windows.Media.Brushes.Black;
                    FileLocation.Background = System.Windows.Media.Brushes.White;
                    // The label takes the stored location only while it still shows N/A, so a
                    // folder already chosen through SearchOPENIV is kept.
                    if (OPENIVDirect.Content.ToString() == "N/A")
                    {
                        OPENIVDirect.Content = HMInstaller_Globals.OpenIVLocation;
                    }
                    
                }

            }
        }

        /// <summary>
        /// Runs only after Verify. The found flags shown there are not checked, so installation
        /// goes ahead even when items are marked Not Found.
        /// </summary>
        private void Install_Click(object sender, RoutedEventArgs e)
        {
            if (CurrentStage == Stages.VerifyFiles)
            {
                if (Convert.ToBoolean(AgreeToTerms.IsChecked))
                {
                    CurrentStage = Stages.InstallingFiles;
                    FilesFound.Visibility = Visibility.Hidden;
                    Confirmation.Visibility = Visibility.Visible;
                    FileLocation.Background = System.Windows.Media.Brushes.Black;
                    VerifyFiles.Background = System.Windows.Media.Brushes.White;
                    // InstallFiles sets CurrentStage to InstallSuccessful or InstallNotSuccessful,
                    // and CompletedInstall reads it, so the two calls must stay in this order.
                    InstallFiles();
                    CompletedInstall();
                }

            }

        }

        /// <summary>
        /// Opens a new About window on each click; Show is modeless, so several can be open at
        /// once.
        /// </summary>
        private void AboutBtn_Click(object sender, RoutedEventArgs e)
        {
            About show = new About();
            show.Show();
            show.Focus();
        }

        /// <summary>
        /// Copies two labels into the shared globals and runs Checkfiles. Each of the five found
        /// flags is then shown as blue Found or red Not Found.
        /// </summary>
        private void Verify_Click(object sender, RoutedEventArgs e)
        {
            if(CurrentStage == Stages.FindFileLocations)
            {
                if (Convert.ToBoolean(AgreeToTerms.IsChecked))
                {
                    CurrentStage = Stages.VerifyFiles;
                    FileLocations.Visibility = Visibility.Hidden;
                    FilesFound.Visibility = Visibility.Visible;
                    // Only these two labels are written back here. The other three path labels are
                    // not copied into globals by this handler.
                    HMInstaller_Globals.GTAVMainLocation = GTAVDirect.Content.ToString();
                    HMInstaller_Globals.OpenIVLocation = OPENIVDirect.Content.ToString();
                    // The two locations are assigned just before this call, and the found flags
                    // are read right after it.
                    HMInstaller_Globals.Checkfiles();
                    if (HMInstaller_Globals.GTAVFound)
                    {
                        GTAVFound.Content = "Found";
                        GTAVFound.Foreground = System.Windows.Media.Brushes.DodgerBlue;
                    }
                    else
                    {
                        GTAVFound.Content = "Not Found";
                        GTAVFound.Foreground = System.Windows.Media.Brushes.Red;
                    }

                    if (HMInstaller_Globals.OpenIVFound)
                    {
                        OPEIVFound.Content = "Found";
                        OPEIVFound.Foreground = System.Windows.Media.Brushes.DodgerBlue;
                    }
                    else
                    {
                        OPEIVFound.Content = "Not Found";
                        OPEIVFound.Foreground = System.Windows.Media.Brushes.Red;
                    }

                    if (HMInstaller_Globals.RagePluginHookFound)
                    {
                        RPHFound.Content = "Found";
                        RPHFound.Foreground = System.Windows.Media.Brushes.DodgerBlue;
                    }
                    else
                    {
                        RPHFound.Content = "Not Found";
                        RPHFound.Foreground = System.Windows.Media.Brushes.Red;
                    }

                    if (HMInstaller_Globals.ScriptHookVFound)
                    {
                        ScripthookvFound.Content = "Found";
                        ScripthookvFound.Foreground = System.Windows.Media.Brushes.DodgerBlue;
                    }
                    else
                    {
                        ScripthookvFound.Content = "Not Found";
                        ScripthookvFound.Foreground = System.Windows.Media.Brushes.Red;
                    }

                    if (HMInstaller_Globals.LSPDFRFound)
                    {
                        LSPDFRFound.Content = "Found";
                        LSPDFRFound.Foreground = System.Windows.Media.Brushes.DodgerBlue;
                    }
                    else
                    {
                        LSPDFRFound.Content = "Not Found";
                        LSPDFRFound.Foreground = System.Windows.Media.Brushes.Red;
                    }

                }
            }
        }

        /// <summary>
        /// Runs the same parent-folder check as the text box. An empty box does nothing, and a
        /// missing parent shows a message instead of moving on.
        /// </summary>
        private void SelectLocation_Click(object sender, RoutedEventArgs e)
        {
            if(CurrentStage == Stages.SelectionInstallLocation)
            {
                if (InstallLocation.Text != null && InstallLocation.Text != "")
                {
                    string ParentLocation = InstallLocation.Text.Replace("Brinotia Modder\\", "");

                    if (System.IO.Directory.Exists(ParentLocation))
                    {
                        HMInstaller_Globals.DesiredInstallLocation = InstallLocation.Text;
                        // A valid location moves on to the terms step just as Next does.
                        NextSelection_Click(sender, e);
                    }
                    else
                    {
                        // The stage stays at SelectionInstallLocation, so the user can correct the
                        // path and try again.
                        MessageBox.Show("You need to enter a valid location for Install");
                    }
                }
                else
                {

                }
            }
        }

        private void InstallLocation_TextChanged(object sender, TextChangedEventArgs e)
        {
           // Runs on every change, including each keystroke and the programmatic set at startup.
           // As with Browse, Next is enabled only while the parent folder exists.
           if(InstallLocation.Text != null && InstallLocation.Text != "")
            {
                string ParentLocation = InstallLocation.Text.Replace("Brinotia Modder\\", "");

                if (System.IO.Directory.Exists(ParentLocation))
                {
                    HMInstaller_Globals.DesiredInstallLocation = InstallLocation.Text;
                    // Re-enabled on every valid edit, matching the Browse handler's rule.
                    NextSelection.IsEnabled = true;
                    if (!Convert.ToBoolean(AgreeToTerms.IsChecked))
                    {
                        NextProgramLocations.IsEnabled = false;
                    }
                    else if (Convert.ToBoolean(AgreeToTerms.IsChecked))
                    {
                        NextProgramLocations.IsEnabled = true;
                    }
                    else
                    {
                        NextProgramLocations.IsEnabled = false;
                    }

                }
                else
                {
                    NextSelection.IsEnabled = false;
                }
            }
           else
            {
                NextSelection.IsEnabled = false;
            }

        }

        /// <summary>
        /// AgreedChecker only acts on the terms step, so ticking the box at other stages leaves the
        /// button states unchanged.
        /// </summary>
        private void AgreeToTerms_Checked(object sender, RoutedEventArgs e)
        {
            AgreedChecker();
        }

        void AgreedChecker()
        {
            if (CurrentStage == Stages.AgreetoTerms)
            {
                if (Convert.ToBoolean(AgreeToTerms.IsChecked))
                {
                    NextProgramLocations.IsEnabled = true;
                }
                else
                {
                    NextProgramLocations.IsEnabled = false;
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Creates the target folder and its Data and Defaults subfolders. It then copies the
        /// top-level files of the matching three source folders, overwriting existing ones.
        /// GetFiles does not recurse, so deeper subfolders are not copied.
        /// </summary>
        void InstallFiles()
        {
            try
            {
                Progress.Value = 0;
                if (CurrentStage == Stages.InstallingFiles)
                {
                    // Each CreateDirectory also creates any missing parent folders, so these
                    // checks work even when the parent was removed after validation.
                    if (!System.IO.Directory.Exists(HMInstaller_Globals.DesiredInstallLocation))
                    {
                        System.IO.Directory.CreateDirectory(HMInstaller_Globals.DesiredInstallLocation);
                    }

                    if (!System.IO.Directory.Exists(HMInstaller_Globals.DesiredInstallLocation + "\\Data"))
                    {
                        System.IO.Directory.CreateDirectory(HMInstaller_Globals.DesiredInstallLocation + "\\Data");
                    }

                    if (!System.IO.Directory.Exists(HMInstaller_Globals.DesiredInstallLocation + "\\Defaults"))
                    {
                        System.IO.Directory.CreateDirectory(HMInstaller_Globals.DesiredInstallLocation + "\\Defaults");
                    }

                    string[] files = System.IO.Directory.GetFiles(HMInstaller_Globals.FilesToTransfer);
                    string[] data = System.IO.Directory.GetFiles(HMInstaller_Globals.FilesToTransfer + "\\Data");
                    string[] defaults = System.IO.Directory.GetFiles(HMInstaller_Globals.FilesToTransfer + "\\Defaults");

                    // Progress counts one step per file. For example, 4 top-level, 2 Data and 1
                    // Defaults files give a maximum of 7.
                    int count = files.Length + data.Length + defaults.Length;
                    Progress.Maximum = count ;

                    foreach(string s in files)
                    {
                        string fileName = System.IO.Path.GetFileName(s);
                        string destFile = System.IO.Path.Combine(HMInstaller_Globals.DesiredInstallLocation, fileName);
                        // With overwrite set to true, a file of the same name from an earlier
                        // install is replaced rather than raising an error.
                        System.IO.File.Copy(s, destFile, true);
                        if (Progress.Value < count)
                        {
                            Progress.Value = Progress.Value + 1;
                        }
                    }

                    foreach (string s in data)
                    {
                        string fileName = System.IO.Path.GetFileName(s);
                        string destFile = System.IO.Path.Combine(HMInstaller_Globals.DesiredInstallLocation + "\\Data", fileName);
                        System.IO.File.Copy(s, destFile, true);
                        if (Progress.Value < count)
                        {
                            Progress.Value = Progress.Value + 1;
                        }
                    }
                    foreach (string s in defaults)
                    {
                        string fileName = System.IO.Path.GetFileName(s);
                        string destFile = System.IO.Path.Combine(HMInstaller_Globals.DesiredInstallLocation + "\\Defaults", fileName);
                        System.IO.File.Copy(s, destFile, true);
                        if (Progress.Value < count)
                        {
                            Progress.Value = Progress.Value + 1;
                        }
                    }

                    // Success means every counted file was copied; with 7 files, Value reaches 7.
                    // With no files at all, 0 equals 0 and the install still counts as successful.
                    if(Progress.Value == count)
                    {
                        CurrentStage = Stages.InstallSuccessful;
                    }
                    else
                    {
                        CurrentStage = Stages.InstallNotSuccessful;
                    }
                    // The VerifyFiles marker turns black only when the copy loop finishes, not
                    // when an exception jumps to the catch.
                    VerifyFiles.Background = System.Windows.Media.Brushes.Black;
                }
            }
            catch(Exception ex)
            {
                // Any failure ends here, including a missing source folder or a locked target
                // file, and is shown. Files copied before the failure stay in place.
                CurrentStage = Stages.InstallNotSuccessful;
                MessageBox.Show("Brinotia Modder could not be installed: " + ex.Message);
            }

        }

        /// <summary>
        /// Changes the screen only on success; after a failure the confirmation panel keeps its
        /// in-progress content.
        /// </summary>
        void CompletedInstall()
        {
            if(CurrentStage == Stages.InstallSuccessful)
            {
                Installing.Content = "Thank you for Installing Brinotia Modder!";
                CurrentlyInstalling.Visibility = Visibility.Hidden;
                CompletedData.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Builds a .lnk file on the current user's desktop through the Windows Script Host COM
        /// object. SpecialFolders.Item takes its key by ref as an object, which is why the key is
        /// held in an object variable.
        /// </summary>
        void CreateDesktopShort()
        {
            object shDesktop = "Desktop";
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            String shortcutAddress = (string)shell.SpecialFolders.Item(ref shDesktop) + "\\MRC.lnk";
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutAddress);
            shortcut.Description = "MRC Shortcut";
            // The shortcut targets the executable inside DesiredInstallLocation, while
            // Complete_Click launches it from InstallLocation.Text instead.
            shortcut.TargetPath = HMInstaller_Globals.DesiredInstallLocation + "\\MRC.exe";
            shortcut.Save();
        }


        /// <summary>
        /// Runs the optional steps in order, shortcut first and then launch, and always exits the
        /// application afterwards.
        /// </summary>
        private void Complete_Click(object sender, RoutedEventArgs e)
        {
            if (Convert.ToBoolean(CreateShortCut.IsChecked))
            {
                CreateDesktopShort();
            }

            if (Convert.ToBoolean(StartProgram.IsChecked))
            {
                // An exception here, for example when no executable exists at that path, stops the
                // handler before Shutdown runs.
                System.Diagnostics.Process.Start(InstallLocation.Text + "\\MRC.exe");
            }
            Application.Current.Shutdown();
        }
    }

    /// <summary>
    /// Wizard steps in the order the handlers move through them. The last two are alternative end
    /// states set by InstallFiles.
    /// </summary>
    public enum Stages
    {
        SelectionInstallLocation,
        AgreetoTerms,
        FindFileLocations,
        VerifyFiles,
        InstallingFiles,
        InstallSuccessful,
        InstallNotSuccessful

    }
}
