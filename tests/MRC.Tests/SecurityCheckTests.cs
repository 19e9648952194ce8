/*
 * Tests follow the security file from write to read. WriteSecurityFile builds it, and
 * VeltaRo_Globals.SecurityCheck reads it back from File_Installer_Globals.SecurityFileLocation,
 * setting SecurityCheckerPassed and Disclaimer_Globals.IsFirstTimeLogin. Each test points that
 * location into a fresh TempFolder, and the second one also covers a missing file.
 */
using System.IO;
using System.Text;
using System.Xml;
using Disclaimer;
using File_Installer;
using VeltaRo;
using Xunit;

namespace MRC.Tests
{
    /// <summary>
    /// Accepting the terms writes the security file, and a later start reads it and
    /// skips the terms window.
    /// </summary>
    public class SecurityCheckTests
    {
        /// <summary>
        /// Writes the security file as File_Installer_Globals.CreateSecurityXMLFile does.
        /// </summary>
        static void WriteSecurityFile(string FirstTimeLogin, string TermsAccepted)
        {
            XmlTextWriter writer = new XmlTextWriter(File_Installer_Globals.SecurityFileLocation, Encoding.UTF8);
            writer.WriteStartDocument(true);
            writer.WriteStartElement("FileLocations");
            // The two flags arrive as bool ToString text, "True" or "False". "now" and "guid" fill
            // the other two fields, and no assert depends on them.
            File_Installer_Globals.createSecurityNode(FirstTimeLogin, TermsAccepted, "now", "guid", writer);
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Close flushes and releases the file before SecurityCheck opens it.
            writer.Close();
        }

        [Fact]
        public void AcceptedTermsLetALaterStartPass()
        {
            using (TempFolder Folder = new TempFolder())
            {
                File_Installer_Globals.SecurityFileLocation = Path.Combine(Folder.Root, "HMSec.xml");
                // What the terms window's Accept leaves behind.
                Disclaimer_Globals.IsFirstTimeLogin = false;
                Disclaimer_Globals.IsTermsAccepted = true;
                WriteSecurityFile(Disclaimer_Globals.IsFirstTimeLogin.ToString(), Disclaimer_Globals.IsTermsAccepted.ToString());
                // Setting IsFirstTimeLogin back to true means the later assert passes only if
                // SecurityCheck itself reads false from the file.
                Disclaimer_Globals.IsFirstTimeLogin = true;

                VeltaRo_Globals.SecurityCheck();

                Assert.True(VeltaRo_Globals.SecurityCheckerPassed);
                Assert.False(Disclaimer_Globals.IsFirstTimeLogin);
            }
        }

        [Fact]
        public void NoFileOrTermsNotAcceptedFailsTheCheck()
        {
            using (TempFolder Folder = new TempFolder())
            {
                File_Installer_Globals.SecurityFileLocation = Path.Combine(Folder.Root, "HMSec.xml");
                Disclaimer_Globals.IsFirstTimeLogin = true;
                // With no file at the location the check fails and IsFirstTimeLogin keeps its true
                // value.
                VeltaRo_Globals.SecurityCheck();
                Assert.False(VeltaRo_Globals.SecurityCheckerPassed);
                Assert.True(Disclaimer_Globals.IsFirstTimeLogin);

                // A file that records a non-first login with the terms not accepted still fails
                // the check.
                WriteSecurityFile("False", "False");
                VeltaRo_Globals.SecurityCheck();
                Assert.False(VeltaRo_Globals.SecurityCheckerPassed);
                // Not a first start, so MainWindow's SecurityChecker ends the program.
                Assert.False(Disclaimer_Globals.IsFirstTimeLogin);
            }
        }
    }
}
