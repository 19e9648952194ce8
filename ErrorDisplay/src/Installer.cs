/*
 * Lists the install questions a message window can ask; ErrorDisplayGlobals.IQ holds one, and
 * NoQuestion means none.
 */
using System.Media;

namespace ErrorDisplay
{
    public class Installer
    {
        public enum InstallerQuestions
        {

            NoQuestion,//at 0
            JustNotification,//at 1
            ChangeToMainModFolder,//at 2
            ChangeToPluginFolder,//at 3
            ChangeToCalloutFolder,//at 4
            OpenIVModelInstall//at 5
        }

    }
}
