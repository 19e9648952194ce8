/*
 * Drives a help window that shows one of six help panels at a time from a menu, previews a helper
 * screenshot while a button is used, and opens tutorial videos. Every click handler branches on
 * the Name of the control that raised the event, so each case string must match the Name given in
 * the markup exactly; an unmatched name falls to a default that changes nothing. The video handler
 * first asks VeltaRo_Globals whether a connection exists. If there is none, it stores an error
 * text in that shared class instead of opening a link.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace VeltaRo { 
    /// <summary>
    /// Interaction logic for ExtendedHelp.xaml
    /// </summary>
    public partial class ExtendedHelp : System.Windows.Window {

        /// <summary>
        /// InitializeComponent builds the controls from the markup, so named elements such as
        /// ImageHelper and the help panels are null until it has run.
        /// </summary>
        public ExtendedHelp()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Closes only this help window through Window.Close.
        /// </summary>
        private void PowerBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Paired with ImageSelector_Click as a hover-style preview: a click shows the picture and
        /// leaving it hides it again. Source is kept, so the same picture is ready if it is shown
        /// again.
        /// </summary>
        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            ImageHelper.Visibility = Visibility.Hidden;
        }

        private void ImageSelector_Click(object sender, RoutedEventArgs e)
        {
            // The handler must be wired only to Button controls, because a non-Button sender makes
            // the cast yield null and reading Name on the next line would then throw.
            Button currentButton = sender as Button;
            string currentButtonName = currentButton.Name;
            // The image is made visible before a source is picked. For an unmatched button name
            // the earlier Source stays, so the last shown picture (or none) reappears.
            ImageHelper.Visibility = Visibility.Visible;
            BitmapImage imageSelection = null;
            switch (currentButtonName)
            {
                case "OpenSteamLibrary":
                    imageSelection = new BitmapImage(new System.Uri("HelperPictures\\OpenSteamLibrary.png", System.UriKind.RelativeOrAbsolute));
                    break;
                case "SelectProperties":
                    imageSelection = new BitmapImage(new System.Uri("HelperPictures\\SelectProperties.png", System.UriKind.RelativeOrAbsolute));
                    break;
                case "VerifyGameCache":
                    imageSelection = new BitmapImage(new System.Uri("HelperPictures\\VerifyGameCache.png", System.UriKind.RelativeOrAbsolute));
                    break;
                default:
                    break;
            }
            // Skipping the assignment on null keeps the current picture rather than clearing
            // ImageHelper.
            if (imageSelection != null)
            {
                ImageHelper.Source = imageSelection;
            }
        }

        private void MenuNav_Click(object sender, RoutedEventArgs e)
        {
            // Menu items raise this handler, so the sender must be a MenuItem for Name to be read.
            MenuItem currentButton = sender as MenuItem;
            string currentButtonName = currentButton.Name;
            
            // Each case sets its own panel Visible and the other five Hidden, so after any known
            // name exactly one panel shows. Hidden, unlike Collapsed, keeps each panel's layout
            // space. The panels can therefore share one area without the window resizing.
            switch (currentButtonName)
            {
                case "GTAVHelpNav":

                    GTAVHelp.Visibility = Visibility.Visible;

                    OpenIVHelp.Visibility = Visibility.Hidden;
                    RagePluginHookHelp.Visibility = Visibility.Hidden;
                    ScriptHookVHelp.Visibility = Visibility.Hidden;
                    LSPDFRHelp.Visibility = Visibility.Hidden;
                    VideoTutorialHelp.Visibility = Visibility.Hidden;
                    break;
                case "OpenIVHelpNav":

                    OpenIVHelp.Visibility = Visibility.Visible;

                    GTAVHelp.Visibility = Visibility.Hidden;
                    RagePluginHookHelp.Visibility = Visibility.Hidden;
                    ScriptHookVHelp.Visibility = Visibility.Hidden;
                    LSPDFRHelp.Visibility = Visibility.Hidden;
                    VideoTutorialHelp.Visibility = Visibility.Hidden;
                    break;
                case "RagePluginHookHelpNav":

                    RagePluginHookHelp.Visibility = Visibility.Visible;

                    GTAVHelp.Visibility = Visibility.Hidden;
                    OpenIVHelp.Visibility = Visibility.Hidden;
                    ScriptHookVHelp.Visibility = Visibility.Hidden;
                    LSPDFRHelp.Visibility = Visibility.Hidden;
                    VideoTutorialHelp.Visibility = Visibility.Hidden;
                    break;
                case "ScriptHookVHelpNav":

                    ScriptHookVHelp.Visibility = Visibility.Visible;

                    GTAVHelp.Visibility = Visibility.Hidden;
                    OpenIVHelp.Visibility = Visibility.Hidden;
                    RagePluginHookHelp.Visibility = Visibility.Hidden;
                    LSPDFRHelp.Visibility = Visibility.Hidden;
                    VideoTutorialHelp.Visibility = Visibility.Hidden;
                    break;
                case "LSPDFRHelpNav":

                    LSPDFRHelp.Visibility = Visibility.Visible;

                    GTAVHelp.Visibility = Visibility.Hidden;
                    OpenIVHelp.Visibility = Visibility.Hidden;
                    RagePluginHookHelp.Visibility = Visibility.Hidden;
                    ScriptHookVHelp.Visibility = Visibility.Hidden;
                    VideoTutorialHelp.Visibility = Visibility.Hidden;
                    break;
                case "VideoTutorialHelpNav":

                    VideoTutorialHelp.Visibility = Visibility.Visible;

                    GTAVHelp.Visibility = Visibility.Hidden;
                    OpenIVHelp.Visibility = Visibility.Hidden;
                    RagePluginHookHelp.Visibility = Visibility.Hidden;
                    ScriptHookVHelp.Visibility = Visibility.Hidden;
                    LSPDFRHelp.Visibility = Visibility.Hidden;
                    break;
                default:

                    break;
            }
        }

        /// <summary>
        /// Same Name-based dispatch as the other handlers, limited to Button senders.
        /// </summary>
        private void OpenVideoSelector_Click(object sender, RoutedEventArgs e)
        {
            Button currentButton = sender as Button;
            string currentButtonName = currentButton.Name;
            // The connection check runs once, before the switch. A failed check skips every case,
            // even a button name that matches none.
            if (VeltaRo_Globals.IsInternetAvailable()) {
                switch (currentButtonName)
                {
                    case "LSPDFRPart1":

                        // Process.Start is given a web address, which the shell hands to the
                        // default handler for that link.
                        System.Diagnostics.Process.Start("https://youtu.be/P60h-d3CvtY");
                        break;
                    case "LSPDFRPart2":

                        System.Diagnostics.Process.Start("https://youtu.be/EEzqQ7SgvqA");
                        break;
                    case "LSPDFRPart3":

                        System.Diagnostics.Process.Start("https://youtu.be/dDdAEwnUFnM");
                        break;
                    case "LSPDFRPart4":

                        System.Diagnostics.Process.Start("https://youtu.be/0lJcia_LXFY");
                        break;
                    case "InstallaVehicle":

                        System.Diagnostics.Process.Start("https://youtu.be/c68ZcotU2pM");
                        break;
                    case "CreateLivery":

                        System.Diagnostics.Process.Start("https://youtu.be/beJSOLjGQVM");
                        break;
                    case "CreateLiveryPaintDotNet":

                        System.Diagnostics.Process.Start("https://youtu.be/TT9_ahgR13Y");
                        break;
                    case "InstallLivery":

                        System.Diagnostics.Process.Start("https://youtu.be/2hIozUSEdSI");
                        break;
                    default:

                        break;
                }
            } else {
                // Only the shared ErrorMessage field is set; nothing in this method shows it to
                // the user.
                VeltaRo_Globals.ErrorMessage = "You need Internet for this feature.";
            }
        }
    }
}
