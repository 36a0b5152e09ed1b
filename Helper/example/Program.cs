using System;
using System.IO;
using System.Threading;
using Helper;

namespace HelperExample
{
    /// <summary>
    /// Shows each job of the Helper library on a password and a folder:
    /// HelperExample.exe PASSWORD FOLDER (the folder is deleted at the end).
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("Usage: HelperExample.exe PASSWORD FOLDER");
                return 1;
            }
            string password = args[0];
            string folder = args[1];

            string encrypted = EncryptionHelper.EncryptString(password);
            Console.WriteLine("EncryptString: " + encrypted);
            Console.WriteLine("DecryptString: " + EncryptionHelper.DecryptString(encrypted));

            Tuple<string, string> encryptedEx = EncryptionHelper.EncryptEx(password);
            Console.WriteLine("EncryptEx: " + encryptedEx.Item1);
            Console.WriteLine("EncryptEx IV: " + encryptedEx.Item2);
            Console.WriteLine("DecryptEx: " + EncryptionHelper.DecryptEx(encryptedEx.Item1, encryptedEx.Item2));

            Console.WriteLine("GetSFDeployerFolder: " + Common.GetSFDeployerFolder());
            string tempFolder = Common.GetTempSFDeployerFolder(create: true);
            Console.WriteLine("GetTempSFDeployerFolder: " + tempFolder + " (exists: " + Directory.Exists(tempFolder) + ")");
            Console.WriteLine("AreWeRunningFromSourceCode: " + Common.AreWeRunningFromSourceCode());

            Console.WriteLine("OpenFolder: " + folder);
            Common.OpenFolder(folder);
            // explorer.exe runs on its own: give it time to show the folder before it is deleted.
            Thread.Sleep(2000);
            Common.DeleteFolder(folder);
            Console.WriteLine("DeleteFolder: " + folder + " (exists: " + Directory.Exists(folder) + ")");
            return 0;
        }
    }
}
