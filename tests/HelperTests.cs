using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using Helper;
using Xunit;

namespace SelmeTor.Tests
{
    public class HelperTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "helper-tests-" + Guid.NewGuid().ToString("N"));

        public HelperTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void EncryptString_WithTheDefaultKey_GivesTheKnownCiphertext_AndDecryptsBack()
        {
            // AES-256-CBC, the key's UTF-8 bytes, a zero IV, PKCS7: the same bytes as openssl gives.
            Assert.Equal("Wp82H8/bNwH6ptZGxt607w==", EncryptionHelper.EncryptString("s3cret!"));
            Assert.Equal("pass word", EncryptionHelper.DecryptString(EncryptionHelper.EncryptString("pass word")));
        }

        [Fact]
        public void EncryptEx_IsNewEachTime_AndOnlyTheRightKeyOpensIt()
        {
            Tuple<string, string> first = EncryptionHelper.EncryptEx("pass word", "key one");
            Tuple<string, string> second = EncryptionHelper.EncryptEx("pass word", "key one");
            Assert.NotEqual(first.Item1, second.Item1);
            Assert.Equal("pass word", EncryptionHelper.DecryptEx(first.Item1, first.Item2, "key one"));

            string withWrongKey;
            try
            {
                withWrongKey = EncryptionHelper.DecryptEx(first.Item1, first.Item2, "key two");
            }
            catch (CryptographicException)
            {
                withWrongKey = null;
            }
            Assert.NotEqual("pass word", withWrongKey);
        }

        [Fact]
        public void DeployerFolders_LieUnderAllUsersProfile_AndOnlyCreateCreatesTheTemporaryOne()
        {
            Environment.SetEnvironmentVariable("AllUsersProfile", folder);
            Assert.Equal(Path.Combine(folder, "IxvatorWindowsDeployer"), Common.GetSFDeployerFolder());
            string temporary = Path.Combine(folder, "sfdeployertmp");
            Assert.Equal(temporary, Common.GetTempSFDeployerFolder());
            Assert.False(Directory.Exists(temporary));
            Assert.Equal(temporary, Common.GetTempSFDeployerFolder(create: true));
            Assert.True(Directory.Exists(temporary));
        }

        [Fact]
        public void AreWeRunningFromSourceCode_LooksForAPdbInTheCurrentFolder()
        {
            string current = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = folder;
                Assert.False(Common.AreWeRunningFromSourceCode());
                File.WriteAllText(Path.Combine(folder, "App.pdb"), "");
                Assert.True(Common.AreWeRunningFromSourceCode());
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
        }

        [Fact]
        public void OpenFolder_StartsExplorerOnAFolderThatExists_AndDeleteFolderRemovesIt()
        {
            // An explorer.exe of this test's own, first on PATH, notes the folder it is given.
            string bin = Path.Combine(folder, "bin");
            string opened = Path.Combine(folder, "opened.txt");
            string target = Path.Combine(folder, "target");
            Directory.CreateDirectory(bin);
            Directory.CreateDirectory(Path.Combine(target, "sub"));
            File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "explorer.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            try
            {
                Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
                Common.OpenFolder(Path.Combine(folder, "missing"));
                Thread.Sleep(500);
                Assert.False(File.Exists(opened));
                Common.OpenFolder(target);
                for (int i = 0; i < 100 && (!File.Exists(opened) || new FileInfo(opened).Length == 0); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.Equal(target, File.ReadAllText(opened).Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            Common.DeleteFolder(target);
            Assert.False(Directory.Exists(target));
            Common.DeleteFolder(target);
        }
    }
}
