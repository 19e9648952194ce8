/*
 * Holds the static state that message windows share: the text and type of the message to show,
 * whether a window is busy, parallel queues of waiting messages, and the install question with its
 * answer. LogError appends a timestamped LoggerText to an existing log file. If that throws, it
 * opens a window with an error about the failed logging, queuing that error first when a window is
 * already displaying.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Text;
using System.Windows.Threading;
using System.Media;

namespace ErrorDisplay
{
    public class ErrorDisplayGlobals
    {
        //Message Types & Variables
        public static bool IsMessageError = true;
        public static bool IsInstallNotification = false;
        public static string ErrorToDisplay;

        //Control Checks
        public static bool IsTimerStart = false;
        public static bool CurrentlyDisplaying = false;

        //List For Queues
        public static List<string> QueueList = new List<string>();
        /// <summary>
        /// These lists are read at index 0 together, so entry n of each flag list describes entry n
        /// of QueueList; the flags are "true" or "false" strings for Convert.ToBoolean.
        /// </summary>
        public static List<string> IsErrorMessageQueue = new List<string>();
        public static List<string> IsInstallNotificationQueue = new List<string>();

        //Install Questions
        public static string InstallQuestion = "";
        public static string FileLoggerLocation = "";
        public static string LoggerText = "";
        public static string fromLocation = "";
        public static string InstallerLocation = "";
        public static bool DidDirectoryChange = false;
        public static Installer.InstallerQuestions IQ = Installer.InstallerQuestions.NoQuestion;

        public static void LogError()
        {
            try
            {
                // Nothing is written when the log file is missing or LoggerText is empty. No
                // newline is added, so LoggerText must carry its own line ending.
                if (File.Exists(ErrorDisplayGlobals.FileLoggerLocation))
                {
                    string theTime = DateTime.Now.ToString();
                    StringBuilder FileData = new StringBuilder();
                    if (ErrorDisplayGlobals.LoggerText != null && ErrorDisplayGlobals.LoggerText != "")
                    {
                        FileData.Append(theTime + ": " + ErrorDisplayGlobals.LoggerText);
                        File.AppendAllText(ErrorDisplayGlobals.FileLoggerLocation, FileData.ToString());
                        FileData.Clear();
                    }
                }
            }
            catch (Exception e)
            {
                // With a window already showing, the error is queued with an error flag and the
                // current message is left alone; otherwise it becomes the message to show. Either
                // way a new window opens.
                if (CurrentlyDisplaying)
                {
                    ErrorDisplayGlobals.QueueList.Add("There was an error trying to log. If the problem persists please contact CalmeRio.");
                    ErrorDisplayGlobals.IsErrorMessageQueue.Add("true");
                    MainWindow DisplayWindow = new MainWindow();
                    DisplayWindow.Show();
                    DisplayWindow.Focus();
                }
                else
                {
                    ErrorDisplayGlobals.ErrorToDisplay = "There was an error trying to log. If the problem persists please contact CalmeRio.";
                    ErrorDisplayGlobals.IsMessageError = true;
                    MainWindow DisplayWindow = new MainWindow();
                    DisplayWindow.Show();
                    DisplayWindow.Focus();
                }
            }            
        }
    }
}
