/*
 * Shows one message at a time in a WPF window, taking its text and type from the shared
 * ErrorDisplayGlobals state. LabelContent picks a layout: an error with Okay, an install question
 * with Accept and Decline whose prompt QuestionSelector builds, or a buttonless notice with an
 * optional five-second countdown. QueueUpdater pops the next entry of the three parallel queues
 * into the globals and calls LabelContent again. Okay, the countdown and the once-a-second queue
 * timer lead to it, or close the window when the queue is empty. Accept and Decline record
 * DidDirectoryChange and close; unloading clears the busy flag and stops the timers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.IO;
using ErrorDisplay;

using ErrorDisplay.Properties;
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;
using System.Media;


namespace ErrorDisplay
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Static, so the mutex taken in OneAtATime stays referenced for the life of the process
        /// rather than of one window.
        /// </summary>
        static Mutex mutex = null;

        // Timers
        DispatcherTimer ShutdownTimer = new DispatcherTimer();
        /// <summary>
        /// Counts down on each ShutdownTimer tick: 3, 2, 1, 0, and the next tick shuts the
        /// application down, about four seconds after the timer starts. It is never reset.
        /// </summary>
        int ThreeSeconds = 3;

        DispatcherTimer NotifyOffTimer = new DispatcherTimer();
        /// <summary>
        /// Set back to 5 each time a timed notice starts; see NotifyOff_Timer for the tick trace.
        /// </summary>
        int NotifySeconds = 5;

        DispatcherTimer QueueChecker = new DispatcherTimer();
        /// <summary>
        /// It counts down once per second and starts again with each queued message, so a notice
        /// without buttons stays about 31 seconds before the next queued message or the close.
        /// </summary>
        int QueueCheckerSeconds = 30;

        public MainWindow()
        {      
            // The named controls must exist before LabelContent fills them. SetClockTick must
            // attach the countdown handler before LabelContent may start NotifyOffTimer.
            InitializeComponent();
            SetClockTick();
            LabelContent();
        }
        private void StartupChecker()
        {
            //Single Mutex
            bool Checker;
            // createdNew comes back true when no mutex of that name existed yet. The window then
            // warns and starts the shutdown countdown.
            var Instances = new Mutex(true, "VeltaRo", out Checker);

            if (Checker)
            {
                MessageBox.Show("Please Start VeltaRo. This application will now close.");
                ShutdownTimer.Tick += new EventHandler(ShutDown_Timer);
                ShutdownTimer.Interval = new TimeSpan(0, 0, 1);
                ShutdownTimer.Start();
            }
        }

        private void OneAtATime()
        {
            //Single Mutex
            bool Checker;
            // The mutex is requested with initial ownership. When one of that name already exists,
            // this window closes, keeping to one display at a time.
            mutex = new Mutex(true, "ErrorDisplay", out Checker);

            if (!Checker)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Both timers tick once a second. Only QueueChecker starts here; NotifyOffTimer waits for
        /// LabelContent to start it for a timed notice.
        /// </summary>
        private void SetClockTick()
        {
            NotifyOffTimer.Tick += new EventHandler(NotifyOff_Timer);
            NotifyOffTimer.Interval = new TimeSpan(0, 0, 1);
            QueueChecker.Tick += new EventHandler(Queue_Timer);
            QueueChecker.Interval = new TimeSpan(0, 0, 1);
            QueueChecker.Start();
        }

        private void QuestionSelector()
        {
            // With no question set, the suggested-install area is hidden and the text LabelContent
            // put in the box stays.
            if (ErrorDisplayGlobals.IQ != Installer.InstallerQuestions.NoQuestion )
            {
                ErrorDisplayGlobals.CurrentlyDisplaying = true;

                StringBuilder SB = new StringBuilder();               

                // The three folder cases replace the message text with a From/To prompt built from
                // fromLocation and InstallerLocation. JustNotification and the last case keep the
                // text LabelContent already set.
                switch (ErrorDisplayGlobals.IQ)
                {
                    case Installer.InstallerQuestions.JustNotification:
                        break;

                    case Installer.InstallerQuestions.ChangeToMainModFolder:
                        SB.Append("The ReadMe says that we should install in your GTA V Main Directory.");
                        SB.AppendLine();
                        SB.Append("Would you like us to change the install directory?");
                        SB.AppendLine();
                        SB.Append("From: " + ErrorDisplayGlobals.fromLocation);
                        SB.AppendLine();
                        SB.Append("To: " + ErrorDisplayGlobals.InstallerLocation);

                        ErrorMessageTxtBox.Text = SB.ToString();
                        SB.Clear();
                        break;

                    case Installer.InstallerQuestions.ChangeToPluginFolder:
                        SB.Append("The ReadMe says that we should install in your Plugins Directory.");
                        SB.AppendLine();
                        SB.Append("Would you like us to change the install directory?");
                        SB.AppendLine();
                        SB.Append("From: " + ErrorDisplayGlobals.fromLocation);
                        SB.AppendLine();
                        SB.Append("To: " + ErrorDisplayGlobals.InstallerLocation);

                        ErrorMessageTxtBox.Text = SB.ToString();
                        SB.Clear();
                        break;

                    case Installer.InstallerQuestions.ChangeToCalloutFolder:
                        SB.Append("The ReadMe says that we should install in your Callout Directory.");
                        SB.AppendLine();
                        SB.Append("Would you like us to change the install directory?");
                        SB.AppendLine();
                        SB.Append("From: " + ErrorDisplayGlobals.fromLocation);
                        SB.AppendLine();
                        SB.Append("To: " + ErrorDisplayGlobals.InstallerLocation);

                        ErrorMessageTxtBox.Text = SB.ToString();
                        SB.Clear();
                        break;

                    case Installer.InstallerQuestions.OpenIVModelInstall:
                        break;
                }
            }
            else
            {
                SuggestedInstall.Visibility = Visibility.Hidden;
            }
        }

        public void LabelContent()
        {
            // The flags are tested in order, so an entry with IsMessageError true shows as an
            // error even when IsInstallNotification is also true. A notice is the case where both
            // are false.
            ErrorMessageTxtBox.Text = ErrorDisplayGlobals.ErrorToDisplay;

            if (ErrorDisplayGlobals.IsMessageError)
            {
                ErrorOrNotToError.Content = "Uh Oh";
                DisplayWindow.Height = 450;

                StackPanelButtons.Visibility = Visibility.Visible;
                OkayBtn.Visibility = Visibility.Visible;

                AcceptBtn.Visibility = Visibility.Hidden;
                DeclineBtn.Visibility = Visibility.Hidden;
                SuggestedInstall.Visibility = Visibility.Hidden;
            }
            else if (ErrorDisplayGlobals.IsInstallNotification)
            {
                // The answer to this question comes back through DidDirectoryChange when Accept or
                // Decline is pressed.
                ErrorOrNotToError.Content = "Smart Checker Install Instructions";
                this.DisplayWindow.Height = 450;

                StackPanelButtons.Visibility = Visibility.Visible;
                AcceptBtn.Visibility = Visibility.Visible;
                DeclineBtn.Visibility = Visibility.Visible;
                OkayBtn.Visibility = Visibility.Hidden;

                QuestionSelector();
            }
            else
            {
                ErrorOrNotToError.Content = "Just to Let You Know...";
                DisplayWindow.Height = 350;

                StackPanelButtons.Visibility = Visibility.Hidden;


                OkayBtn.Visibility = Visibility.Hidden;
                AcceptBtn.Visibility = Visibility.Hidden;
                DeclineBtn.Visibility = Visibility.Hidden;
                SuggestedInstall.Visibility = Visibility.Hidden;

                // Without IsTimerStart the notice has no countdown of its own; only Queue_Timer
                // moves it on.
                if (ErrorDisplayGlobals.IsTimerStart)
                {
                    ErrorDisplayGlobals.CurrentlyDisplaying = true;
                    NotifySeconds = 5;
                    NotifyOffTimer.Start();
                }
            }
        }

        //Starts the Shutdown
        private void ShutDown_Timer(object sender, EventArgs e)
        {
            if (ThreeSeconds == 0 || ThreeSeconds < 0)
            {
                // Ends the whole application, not just this window.
                Application.Current.Shutdown();
            }
            else
            {
                ThreeSeconds--;
            }
        }

        //Shuts off the Notification Message
        private void NotifyOff_Timer(object sender, EventArgs e)
        {
            // The header becomes the count and replaces the one LabelContent set. Starting from 5
            // it shows 5, 4, 3, 2, 1 while counting down, then 0 on the sixth tick, where the
            // window advances or closes.
            ErrorOrNotToError.Content = "Just to let you know... " + NotifySeconds.ToString();

            if (NotifySeconds == 0 || NotifySeconds < 0)
            {
                // QueueUpdater stops this timer, and LabelContent restarts it at 5 if the next
                // entry is also a timed notice.
                if (ErrorDisplayGlobals.QueueList.Count > 0)
                {
                    QueueUpdater();
                }
                else
                {
                    this.Close();
                }

            }
            else
            {
                NotifySeconds--;
            }
        }

        //Check For A Queue
        private void Queue_Timer(object sender, EventArgs e)
        {
            // Once the count is at zero, a notice gives way to the next queued message, or the
            // window closes when the queue is empty. An error or install question waits for its
            // button.
            if (QueueCheckerSeconds == 0 || QueueCheckerSeconds < 0)
            {
                if (ErrorDisplayGlobals.IsMessageError || ErrorDisplayGlobals.IsInstallNotification)
                {
                    return;
                }
                if (ErrorDisplayGlobals.QueueList.Count > 0)
                {
                    QueueUpdater();
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                // Runs on every tick while a window is open, but the count only restarts in
                // QueueUpdater, so the first message gets 30 ticks from construction.
                QueueCheckerSeconds--;
            }
        }
        //Update the Queue
        private void QueueUpdater()
        {
            // The countdown is stopped first so the previous notice's timer cannot close or
            // advance the next message. LabelContent restarts it if needed, and the queue check
            // waits its full count again.
            NotifyOffTimer.Stop();
            QueueCheckerSeconds = 30;

            if (ErrorDisplayGlobals.QueueList.Count > 0)
            {
                // Remove deletes the first equal string, which is the entry just read at index 0,
                // so duplicates further back stay queued.
                ErrorDisplayGlobals.ErrorToDisplay = ErrorDisplayGlobals.QueueList[0];
                ErrorDisplayGlobals.QueueList.Remove(ErrorDisplayGlobals.ErrorToDisplay);
            }

            // An empty flag list leaves its flag at the previous value, so a queued entry without
            // flags takes the type of the message before it.
            if(ErrorDisplayGlobals.IsErrorMessageQueue.Count > 0)
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case, gives false for
                // null and throws FormatException on other text.
                ErrorDisplayGlobals.IsMessageError = Convert.ToBoolean(ErrorDisplayGlobals.IsErrorMessageQueue[0]);
                ErrorDisplayGlobals.IsErrorMessageQueue.RemoveAt(0);
            }

            if (ErrorDisplayGlobals.IsInstallNotificationQueue.Count > 0)
            {
                ErrorDisplayGlobals.IsInstallNotification = Convert.ToBoolean(ErrorDisplayGlobals.IsInstallNotificationQueue[0]);
                ErrorDisplayGlobals.IsInstallNotificationQueue.RemoveAt(0);
            }
            // Rebuilding the layout here lets a notice, error or question follow any other type in
            // the queue.
            LabelContent();
        }

        //Turns off the Error Message
        private void PowerBtn_Click(object sender, RoutedEventArgs e)
        {
            // Closing leaves any queued messages in the global lists; the Unloaded handler clears
            // the busy flag.
            this.Close();
        }

        /// <summary>
        /// Puts ErrorToDisplay in the text box when it has text, and shows a message box otherwise.
        /// It changes neither the header nor the buttons.
        /// </summary>
        public void DisplayingTheErrorMessage()
        {
             if (ErrorDisplayGlobals.ErrorToDisplay != null && ErrorDisplayGlobals.ErrorToDisplay != "")
             {
                ErrorMessageTxtBox.Text = ErrorDisplayGlobals.ErrorToDisplay;
             }
             else
             {
                MessageBox.Show("I am Empty.");
             }
        }

        private void OkayBtn_Click(object sender, RoutedEventArgs e)
        {
            // Okay moves on to the next queued message, and closes the window when none is left.
            if (ErrorDisplayGlobals.QueueList.Count > 0)
            {
                // Cleared before advancing because QueueUpdater overwrites this flag only when the
                // install flag queue has an entry.
                ErrorDisplayGlobals.IsInstallNotification = false;
                this.QueueUpdater();
            }
            else
            {
                ErrorDisplayGlobals.CurrentlyDisplaying = false;
                this.Close();
            }
                
        }

        private void DisplayWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            // The busy flag is cleared whenever the window unloads, whichever path closed it, and
            // the timers stop so a closed window takes no more queued messages.
            ErrorDisplayGlobals.CurrentlyDisplaying = false;
            ShutdownTimer.Stop();
            NotifyOffTimer.Stop();
            QueueChecker.Stop();
        }

        private void AcceptBtn_Click(object sender, RoutedEventArgs e)
        {
            // The answer stays in DidDirectoryChange after the window closes. Closing here does
            // not advance the queue.
            ErrorDisplayGlobals.DidDirectoryChange = true;
            ErrorDisplayGlobals.CurrentlyDisplaying = false;
            this.Close();
        }

        private void DeclineBtn_Click(object sender, RoutedEventArgs e)
        {
            // Storing false keeps a true from an earlier answer from carrying over.
            ErrorDisplayGlobals.DidDirectoryChange = false;
            ErrorDisplayGlobals.CurrentlyDisplaying = false;
            this.Close();
        }

        
    }

    namespace Properties
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal class Resources
        {

            /// <summary>
            /// Created on the first read of ResourceManager and reused for every later read.
            /// </summary>
            private static global::System.Resources.ResourceManager resourceMan;

            /// <summary>
            /// Null until assigned through Culture.
            /// </summary>
            private static global::System.Globalization.CultureInfo resourceCulture;

            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            internal Resources()
            {
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Resources.ResourceManager ResourceManager
            {
                get
                {
                    if ((resourceMan == null))
                    {
                        // The base name must match the embedded resource name in this assembly for
                        // lookups to find it.
                        global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ErrorDisplay.Properties.Resources", typeof(Resources).Assembly);
                        resourceMan = temp;
                    }
                    return resourceMan;
                }
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Globalization.CultureInfo Culture
            {
                get
                {
                    return resourceCulture;
                }
                set
                {
                    resourceCulture = value;
                }
            }
        }
        
    }
}
