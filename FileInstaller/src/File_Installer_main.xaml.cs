/*
 * Checks on startup whether another process holds the named mutex "VeltaRo" and, if none does,
 * shows an error, hides this window and closes the application a few seconds later. The rest of
 * the window is a drop target: entering and leaving a drag swaps the image on DragDropCanvasPO,
 * and dropping files copies each one into a Testing folder under the application's base directory.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Input;
using System.Threading;
using System.Windows.Threading;

namespace File_Installer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        DispatcherTimer ShutdownTimer = new DispatcherTimer();

        /// <summary>
        /// Counts the ticks of ShutdownTimer. Starting at 3, ticks one to three bring it to 0 and
        /// the fourth tick shuts the application down, about four seconds after the timer starts.
        /// </summary>
        int ThreeSeconds = 3;

        public MainWindow()
        {
            InitializeComponent();
            StartupChecker();
        }

        private void StartupChecker()
        {
            Boolean SubsequentExecution;
            // SubsequentExecution is createdNew: true means no mutex named "VeltaRo" existed,
            // which is taken to mean the main tool is not running.
            Mutex mutex = new Mutex(true, "VeltaRo", out SubsequentExecution);
            if (SubsequentExecution == true)
            {
                ErrorDisplay.ErrorDisplayGlobals.ErrorToDisplay = "Please Start VeltaRo. This application will now close.";
                
                ErrorDisplay.MainWindow DisplayError;
                DisplayError = new ErrorDisplay.MainWindow();
                DisplayError.DisplayingTheErrorMessage();
                DisplayError.Show();
                DisplayError.Focus();

                // The window is hidden, not closed, so its instance timer keeps ticking until
                // ShutDown_Timer ends the application.
                Visibility = System.Windows.Visibility.Hidden;
                ShutdownTimer.Tick += ShutDown_Timer;
                ShutdownTimer.Interval = new TimeSpan(0, 0, 1);
                ShutdownTimer.Start();
            }
            else
            {
                // The main tool owns the mutex; this handle was only needed for the check.
                mutex.Dispose();
            }
        }

        private void Canvas_DragOver(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Shows Add.png while a drag is over the canvas; Canvas_DragLeave puts
        /// NoImageAvailable.png back when the drag leaves.
        /// </summary>
        private void Canvas_DragEnter(object sender, DragEventArgs e)
        {
            BitmapImage src = new BitmapImage();

            src.BeginInit();
            src.UriSource = new Uri("Images/Add.png", UriKind.Relative);
            src.EndInit();

            this.DragDropCanvasPO.Source = src;

        }

        private void Canvas_DragLeave(object sender, DragEventArgs e)
        {
            BitmapImage src = new BitmapImage();

            src.BeginInit();
            src.UriSource = new Uri("Images/NoImageAvailable.png", UriKind.RelativeOrAbsolute);
            src.EndInit();

            this.DragDropCanvasPO.Source = src;
        }

        private void Canvas_Drop(object sender, DragEventArgs e)
        {

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] arrayPaths = (string[])e.Data.GetData(DataFormats.FileDrop);

                // MainDirectory already ends in a backslash, so appending a file name gives a full
                // path; the folder is created on the first drop if it is absent.
                string MainDirectory = AppDomain.CurrentDomain.BaseDirectory + @"Testing\";
                if (!Directory.Exists(MainDirectory))
                {
                    Directory.CreateDirectory(MainDirectory);
                }

                foreach (string SourcePath in arrayPaths)
                {
                    string filename = System.IO.Path.GetFileName(SourcePath);
                    string destFile = MainDirectory + filename;
                    // Overwrite is on, so a file whose name is already in the folder, or two
                    // dropped files with the same name, leaves only the last copy.
                    File.Copy(SourcePath, destFile, true);
                }
            }


        }

        private void DragDropCanvasPO_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }
        private void ShutDown_Timer(object sender, EventArgs e)
        {
            if (ThreeSeconds == 0 || ThreeSeconds < 0)
            {
                Application.Current.Shutdown();
            }
            else
            {
                ThreeSeconds -= 1;
            }
        }
    }
}
