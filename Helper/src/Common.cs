using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Helper
{
    public static class Common
    {
        /// <summary>
        /// Check if the folder exists then only open the folder
        /// </summary>
        public static void OpenFolder(string folderPath)
        {
            // A missing folder is silently ignored. The started explorer process is not awaited or
            // kept.
            if (Directory.Exists(folderPath))
            {
                Process.Start(new ProcessStartInfo()
                {
                    Arguments = folderPath,
                    FileName = Constants.EXPLORER_EXE
                });
            }
        }

        /// <summary>
        /// Deletes Directory in the path represented by a string.
        /// </summary>
        /// <param name="path">
        /// A string having path of Directory to be deleted.
        /// </param>
        public static void DeleteFolder(string path)
        {
            // Failures such as a locked file or denied access are only written to the console and
            // never rethrown, so the folder may still exist after this returns.
            try
            {
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Checks if the source code is run instead of the exe generated.
        /// </summary>
        /// <returns></returns>
        public static bool AreWeRunningFromSourceCode()
        {
            // EndsWith here is ordinal and case-sensitive, so a file named "App.PDB" is not
            // counted. Only the exe's own folder is searched, not its subfolders.
            bool isDebuggingMode = false;

            // if any .pdb file exists in the folder where .exe exists then I can say that we are debugging from the source code 
            if (Directory.EnumerateFiles(AppDomain.CurrentDomain.BaseDirectory, "*.*", SearchOption.TopDirectoryOnly).Where(s => s.EndsWith(Constants.PDB_EXTENSION)).Count() > 0)
            {
                isDebuggingMode = true;
            }

            return isDebuggingMode;
        }

        public static string GetSFDeployerFolder()
        {
            return Path.Combine(Environment.ExpandEnvironmentVariables(Constants.ALL_USERS_PROFILE_ENV_VARIABLE), Constants.SFDEPLOYER_NAME);
        }

        /// <summary>
        /// The temp folder is a sibling of GetSFDeployerFolder(), not inside it. It is created only
        /// when asked, and an existing one is reused with its contents left as they are.
        /// </summary>
        public static string GetTempSFDeployerFolder(bool create = false)
        {
            string tempFolder = Path.Combine(Environment.ExpandEnvironmentVariables(Constants.ALL_USERS_PROFILE_ENV_VARIABLE), Constants.SFDEPLOYER_FOLDER_NAME);
            if (create && !Directory.Exists(tempFolder))
            {
                Directory.CreateDirectory(tempFolder);
            }
            return tempFolder;
        }
    }
}
