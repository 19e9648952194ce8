using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Security.Principal;
using System.Windows.Threading;
using System.Windows;
using Disclaimer;

namespace File_Installer
{
	/// <summary>
	/// Global variables are placed here
	/// </summary>
	public sealed class File_Installer_Globals
	{
        /// <summary>
        /// The current folder that the console is executing from.
        /// </summary>
		public static string MainBaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The C:\ System Drive, which is needed for Temp folders.
        /// </summary>
		public static string MainCDrive = @"C:\";
        /// <summary>
        /// Location where the security and installation data file will be stored.
        /// </summary>
		public static string SecurityFileLocation = MainCDrive + @"HMSec.xml";
        /// <summary>
        /// True once the security check has been passed.
        /// </summary>
        public static bool SecurityCheckerPassed = false;
        /// <summary>
        /// Used for Building logging notes.
        /// </summary>
		private static StringBuilder sb = new StringBuilder();
        /// <summary>
        /// The first time login value read from the security file.
        /// </summary>
        private static string GetFirstTimeLogin = "";
        /// <summary>
        /// When the application first starts, this is true.
        /// </summary>
        public static bool IsFirstTimeLogin = true;

        /// <summary>
        /// True if the disclaimer was accepted. False if it was not.
        /// </summary>
        private static bool IsTermsAccepted = false;
        /// <summary>
        /// A list of all the values read from the security file.
        /// </summary>
        public static List<string> SecurityData = new List<string>();
        /// <summary>
        /// The dispatcher time for terms and conditions.
        /// Checks to see if the user has accepted the Terms or not.
        /// </summary>
        private static DispatcherTimer DisclaimerChecker = new DispatcherTimer();
        /// <summary>
        /// Times out the Terms Checker after 30 seconds.
        /// </summary>
        private static int TimeoutCounter = 30;

        /// <summary>
        /// When the application finally closes.
        /// </summary>
        private static DispatcherTimer ShutdownTimer = new DispatcherTimer();
        /// <summary>
        /// 6 second Timer that times out the shutdown timer.
        /// </summary>
        private static int ShutdownCounter = 6;
        /// <summary>
        /// Creates a multiple mutex
        /// </summary>
        private static Mutex mutex = null;

        /// <summary>
        /// This checks to see that the application is started with administrator privilages.
        /// </summary>
        public static bool isElevated = false;

        /// <summary>
        /// Checks to see if the user accepted the terms and conditions
        /// </summary>
        public static void DisclaimerCheck()
        {
            // AdminChecker sets isElevated, so it must run before the test below reads it.
            AdminChecker();
            if (isElevated)
            {
                // Each tick is one second, so with TimeoutCounter starting at 30 the user has
                // about 30 seconds to complete the disclaimer.
                // SecurityCheck calls this again on a first start; one handler keeps the ticks at
                // one a second.
                DisclaimerChecker.Tick -= DisclaimerChecker_Timer;
                DisclaimerChecker.Tick += DisclaimerChecker_Timer;
                DisclaimerChecker.Interval = new TimeSpan(0, 0, 1);
                DisclaimerChecker.Start();
            }
            else
            {
                ErrorDisplay.ErrorDisplayGlobals.ErrorToDisplay = "You must start the Application in Administrator mode for the first time setup.";
                
                ErrorDisplay.MainWindow DisplayError;
                DisplayError = new ErrorDisplay.MainWindow();
                DisplayError.Show();
                DisplayError.Focus();

                StartShutdown();
            }
        }
        /// <summary>
        /// Shutdown Method if anything goes wrong
        /// </summary>
        public static void StartShutdown()
        {
            ShutdownTimer.Tick -= Shutdown_Timer;
            ShutdownTimer.Tick += Shutdown_Timer;
            ShutdownTimer.Interval = new TimeSpan(0, 0, 1);
            ShutdownTimer.Start();
        }
        /// <summary>
        /// Teminates itself after thirty seconds if nothing is checked or 
        /// If the Disclaimer checker has revealed that the user has not agreed to terms.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void DisclaimerChecker_Timer(object sender, EventArgs e)
        {
            // Once CompletedDisclaimer is true the timer is stopped, but the counter still drops
            // by one on that last tick.
            if(TimeoutCounter > 0)
            {
                if(Disclaimer.Disclaimer_Globals.CompletedDisclaimer == true)
                {
                    // An existing security file is left as it is, so its stored Guid and time are
                    // kept.
                    if (!File.Exists(SecurityFileLocation))
                    {
                        CreateSecurityXMLFile();
                        DisclaimerChecker.Stop();
                    }
                    else
                    {
                        DisclaimerChecker.Stop();
                    }
                }
                TimeoutCounter--;
            }

            // This is tested after the decrement, so the tick that takes the counter from 1 to 0
            // also runs this block.
            if (TimeoutCounter <= 0)
            {
                if (Disclaimer.Disclaimer_Globals.CompletedDisclaimer == false)
                {
                    bool SubsequentExecution;
                    // SubsequentExecution receives createdNew. It is true only when no mutex named
                    // "ErrorDisplay" existed yet, so the first timeout shows the window and later
                    // ones take the path below.
                    mutex = new Mutex(true, "ErrorDisplay", out SubsequentExecution);
                    ErrorDisplay.MainWindow DisplayError;
                    if (SubsequentExecution == true)
                    {
                        ErrorDisplay.ErrorDisplayGlobals.ErrorToDisplay = "You must accept the terms and conditions to use this application!";

                        DisplayError = new ErrorDisplay.MainWindow();
                        DisplayError.Show();
                        DisplayError.Focus();
                        
                        // These ticks run this method again. The mutex created above still exists,
                        // so the next pass takes the lower branch, which adds Shutdown_Timer.
                        ShutdownTimer.Tick += DisclaimerChecker_Timer;
                        ShutdownTimer.Interval = new TimeSpan(0, 0, 1);
                        ShutdownTimer.Start();
                        // Returning here keeps the lower branch from also running on this tick.
                        return;
                    }
                    //This error is if this application has been loaded more then once
                    //via the dispatcher timer.
                    ErrorDisplay.ErrorDisplayGlobals.ErrorToDisplay = "You must accept the terms and conditions to use this application!";
                    
                    DisplayError = new ErrorDisplay.MainWindow();
                    DisplayError.LabelContent();
                    
                    // StartShutdown keeps one handler, however many ticks pass here, so the
                    // count stays at one a second.
                    StartShutdown();
                }
            }

        }
        /// <summary>
        /// Shuts Down the Application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Shutdown_Timer(object sender, EventArgs e)
        {
            // Each tick takes one from ShutdownCounter, so shutdown happens on the sixth tick,
            // about six seconds after the timer starts.
            if (ShutdownCounter > 0)
            {
                ShutdownCounter--;
            }
            if (ShutdownCounter <= 0)
            {
                Application.Current.Shutdown();
            }
        }
        /// <summary>
        /// This is true only when the current Windows identity is in the built-in Administrators
        /// role. Under UAC, a non-elevated token of an administrator reports false.
        /// </summary>
        public static void AdminChecker()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                isElevated = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
        /// <summary>
        /// This block checks to see if the security check was performed before
        /// </summary>
        public static void SecurityCheck()
        {
            // The file is read first, so IsFirstTimeLogin and IsTermsAccepted hold the stored
            // values before the test below.
            if (File.Exists(SecurityFileLocation))
            {
                ReadSecurityXML();
                if (Disclaimer.Disclaimer_Globals.CompletedDisclaimer == true)
                {
                    IsFirstTimeLogin = false;
                    SecurityCheckerPassed = true;
                }
            }
            else
            {
                IsFirstTimeLogin = true;
            }

            // A file holding FirstTimeLogin "False" and TermsAccepted "True" restores acceptance
            // without showing the disclaimer again.
            if (IsFirstTimeLogin == false && IsTermsAccepted == true)
            {
                Disclaimer.Disclaimer_Globals.CompletedDisclaimer = true;
                SecurityCheckerPassed = true;
            }

            // The window is shown before DisclaimerCheck starts the one-second polling of
            // CompletedDisclaimer.
            if (Disclaimer.Disclaimer_Globals.CompletedDisclaimer == false)
            {
                Disclaimer.MainWindow DisclaimerWindow;
                DisclaimerWindow = new Disclaimer.MainWindow();
                DisclaimerWindow.Show();
                DisclaimerWindow.Focus();
                DisclaimerCheck();
            }
        }
        /// <summary>
        /// This method sets that all the terms of the software have been met
        /// and checks for the security file.
        /// </summary>
        public static void AcceptedTerms()
        {
            // The file written below takes its values from Disclaimer_Globals and the current
            // time, not from the fields set here.
            IsFirstTimeLogin = false;
            IsTermsAccepted = true;
            TimeTermsAccepted = DateTime.Now;
            // This replaces any existing file and stores a new Guid each time.
            CreateSecurityXMLFile();
        }
        /// <summary>
        /// This method writes out the terms are as follows:
        /// 
        /// FirstTimeLogin - The first time login boolean.
        /// TermsAndConditions - Whether the user accepted the terms and conditions.
        /// TimeTermsAccepted - The time the user accepted the terms and conditions.
        /// Guid - A new unique identifier.
        /// </summary>
        public static void CreateSecurityXMLFile()
        {
            try
            {
                String SecurityName = SecurityFileLocation;
                // Given a path, XmlTextWriter creates or truncates the file. Writing to the root
                // of C: usually requires administrator rights.
                XmlTextWriter writer = new XmlTextWriter(SecurityName, System.Text.Encoding.UTF8);
                writer.WriteStartDocument(true);
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 2;
                writer.WriteStartElement("FileLocations");
                //Write Base Settings to the XML file
                createSecurityNode(
                                    Disclaimer.Disclaimer_Globals.IsFirstTimeLogin.ToString(),
                                    Disclaimer.Disclaimer_Globals.IsTermsAccepted.ToString(),
                                    DateTime.Now.ToString(),
                                    Guid.NewGuid().ToString(),
                                    writer);
                writer.WriteEndElement();
                writer.WriteEndDocument();
                // Close flushes the document and releases the file, so ReadSecurityXML can open it
                // afterwards.
                writer.Close();
                // Success is also reported through the ErrorDisplay window.
                ErrorDisplay.ErrorDisplayGlobals.ErrorToDisplay = "Security XML File Created!";

                ErrorDisplay.MainWindow DisplayError;
                DisplayError = new ErrorDisplay.MainWindow();
                DisplayError.Show();
                DisplayError.Focus();

                sb.Append(Environment.NewLine);
                sb.Append("Security Key Created");
            }
            catch (Exception ex)
            {
                ErrorDisplay.ErrorDisplayGlobals.ErrorToDisplay = ex.ToString();

                ErrorDisplay.MainWindow DisplayError;
                DisplayError = new ErrorDisplay.MainWindow();
                DisplayError.Show();
                DisplayError.Focus();
            }


        }
        /// <summary>
        /// This method creates the nodes for the XML Security file.
        /// </summary>
        /// <param name="FirstTimeLogin"></param>
        /// <param name="AcceptedTerms"></param>
        /// <param name="TimeTermsAccepted"></param>
        /// <param name="SecurityCreator"></param>
        /// <param name="writer"></param>
        public static void createSecurityNode(String FirstTimeLogin, String AcceptedTerms,
                                              String TimeTermsAccepted, String SecurityCreator,
                                              XmlTextWriter writer)
        {
              // These element names must match the tags ReadSecurityXML looks up. The root name
              // does not matter there, because the reader searches by tag name.
              writer.WriteStartElement("FirstTimeLogin");
              writer.WriteString(FirstTimeLogin);
              writer.WriteEndElement();
              writer.WriteStartElement("TermsAccepted");
              writer.WriteString(AcceptedTerms);
              writer.WriteEndElement();
              writer.WriteStartElement("TimeTermsAccepted");
              // The time is written in the current culture's format, and Convert.ToDateTime reads
              // it back with the current culture. Both must therefore run under the same culture.
              writer.WriteString(TimeTermsAccepted.ToString());
              writer.WriteEndElement();
              writer.WriteStartElement("Guid");
              writer.WriteString(SecurityCreator.ToString());
              writer.WriteEndElement();
        }

        private static string GetSecurityGuid;
        public static Guid ShowGuid;

        /// <summary>
        /// Each tag takes the text of its first child. An empty element makes Item(0) return null,
        /// and the resulting exception skips every tag after it.
        /// </summary>
        public static void ReadSecurityXML()
        {
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(SecurityFileLocation);
                XmlNodeList nodeList;
                int i = 0;
                                       
                        
                nodeList = xdoc.GetElementsByTagName("FirstTimeLogin");
                // If a tag repeats, the last value sets the flag and every value is added to
                // SecurityData.
                for (i = 0; i <= nodeList.Count - 1; i++)
                {
                    nodeList[i].ChildNodes.Item(0).InnerText.Trim();
                      String URL = nodeList[i].ChildNodes.Item(0).InnerText.Trim();
                      GetFirstTimeLogin = URL;
                      // SecurityData is never cleared, so each call appends another set of values.
                      SecurityData.Add(URL);
                      // Only the exact text "True", the form bool.ToString writes, counts. "true"
                      // or any other text sets false.
                      if (GetFirstTimeLogin == "True")
                      {
                          IsFirstTimeLogin = true;
                      }
                      else
                      {
                          IsFirstTimeLogin = false;
                      }
                }
                nodeList = xdoc.GetElementsByTagName("TermsAccepted");
                for (i = 0; i <= nodeList.Count - 1; i++)
                {
                      nodeList[i].ChildNodes.Item(0).InnerText.Trim();
                      String URL = nodeList[i].ChildNodes.Item(0).InnerText.Trim();

                      if (URL == "True")
                      {
                          IsTermsAccepted = true;
                      }
                      else
                      {
                          IsTermsAccepted = false;
                      }
                      SecurityData.Add(URL);
                }

                nodeList = xdoc.GetElementsByTagName("TimeTermsAccepted");
                for (i = 0; i <= nodeList.Count - 1; i++)
                {
                    nodeList[i].ChildNodes.Item(0).InnerText.Trim();
                    String URL = nodeList[i].ChildNodes.Item(0).InnerText.Trim();
                    // A value that cannot be parsed throws FormatException, and the Guid is then
                    // not read.
                    TimeTermsAccepted = Convert.ToDateTime(URL);
                    SecurityData.Add(URL);
                }

                nodeList = xdoc.GetElementsByTagName("Guid");
                for (i = 0; i <= nodeList.Count - 1; i++)
                {
                      nodeList[i].ChildNodes.Item(0).InnerText.Trim();
                      String URL = nodeList[i].ChildNodes.Item(0).InnerText.Trim();
                      GetSecurityGuid = URL;
                      SecurityData.Add(URL);
                }



            }
            catch(Exception ex)
            {
                // Any failure here, such as a missing file, malformed XML, an empty element or a
                // bad date, is shown in the ErrorDisplay window. Values read before the failure
                // stay set.
                ErrorDisplay.ErrorDisplayGlobals.ErrorToDisplay = ex.ToString();

                ErrorDisplay.MainWindow DisplayError;
                DisplayError = new ErrorDisplay.MainWindow();
                DisplayError.Show();
                DisplayError.Focus();
            }
        }

        /// <summary>
        /// Terms and Conditions acceptance time.
        /// </summary>
        private static DateTime TimeTermsAccepted;
    }
}
