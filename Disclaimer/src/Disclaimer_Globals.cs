namespace Disclaimer
{
    /// <summary>
    /// Static state of the terms window, shared by every program that shows it.
    /// File_Installer_Globals polls CompletedDisclaimer and writes the security file from the two
    /// other flags.
    /// </summary>
    public class Disclaimer_Globals
    {
        /// <summary>
        /// True until the terms are accepted.
        /// </summary>
        public static bool IsFirstTimeLogin = true;
        /// <summary>
        /// True once the user has accepted the terms.
        /// </summary>
        public static bool IsTermsAccepted = false;
        /// <summary>
        /// True once the terms window has been completed by accepting.
        /// </summary>
        public static bool CompletedDisclaimer = false;
    }
}
