using System.IO;

namespace VeltaRo.Helpers
{
    /// <summary>
    /// States and choices of MainWindow's Smart Installer, and the folders its readme search
    /// steps back to.
    /// </summary>
    public class Smart_Installer
    {
        /// <summary>
        /// One status row each in the installer's process list.
        /// </summary>
        public enum SmartInstallerStatus
        {
            StatusOK,
            StatusError,
            StatusThinking,
            StatusSucceeded,
            StatusStepBack,
            StatusStepBackAgain,
            StatusStepBackFailed,
            StatusStepBackTwiceFailed,
            StatusReadMeReturnNull,
            StatusReadMeFound,
            StatusReadMeNotFound,
            StatusSearchingReadMe,
            StatusInstructionListDisplay,
            StatusCompletedReset,
            StatusWaitingForMod,
            StatusWaitingInput,
            StatusCleanUp,
            StatusFilesInstalled,
            StatusCompletedInstalled,
            StatusInstallerStart,
            StatusTimeoutError,
            StatusFileMoveStart,
            StatusZipFileCreated,
            StatusZipFileExtractSuccessfully,
            StatusFilesMoved,
            StatusFileMoveEnd
        }

        /// <summary>
        /// The folder the readme points the mod to.
        /// </summary>
        public enum SmartInstallerThinker
        {
            MainGTAVDirectory,
            PluginDirectory,
            CalloutDirectory
        }

        /// <summary>
        /// The folder one level above ReadMeSearchPath, or null when it has none.
        /// </summary>
        public static string ReadMeSearchDirectoryStepBackOnce(string ReadMeSearchPath)
        {
            if (ReadMeSearchPath == null || ReadMeSearchPath == "")
            {
                return null;
            }
            DirectoryInfo Parent = new DirectoryInfo(ReadMeSearchPath).Parent;
            return Parent == null ? null : Parent.FullName;
        }

        /// <summary>
        /// The second step back: SmartInstaller hands in the folder the first step reached, so
        /// this is again the folder one level above it.
        /// </summary>
        public static string ReadMeSearchDirectoryStepBackTwice(string ReadMeSearchPath)
        {
            return ReadMeSearchDirectoryStepBackOnce(ReadMeSearchPath);
        }
    }
}
