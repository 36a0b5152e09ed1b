/*
 * Tests the Helper library against a scratch folder under the system temp path. xUnit builds a new
 * instance for every test, so each test gets its own uniquely named folder, created in the
 * constructor and deleted with its contents in Dispose. The tests cover both encryption pairs, the
 * deployer paths taken from AllUsersProfile, the .pdb check, and opening and deleting a folder.
 */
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
        public void EncryptString_IsNewEachTime_AndDecryptsBackWithTheKeyOfTheSettings()
        {
            // "s3cret!" as openssl gives it: AES-256-CBC, PKCS7, the UTF-8 bytes of the key that
            // tests/App.config sets, and a random IV put in front.
            Assert.Equal("s3cret!", EncryptionHelper.DecryptString("E2IV3Dsl4r250QmY1xPdwL3Pukf3nCr52M5HR57NV7k="));
            // Each call uses a fresh random IV, so the same text gives two different strings that
            // both decrypt.
            string first = EncryptionHelper.EncryptString("pass word");
            Assert.NotEqual(first, EncryptionHelper.EncryptString("pass word"));
            Assert.Equal("pass word", EncryptionHelper.DecryptString(first));
        }

        [Fact]
        public void EncryptEx_IsNewEachTime_AndOnlyTheRightKeyOpensIt()
        {
            Tuple<string, string> first = EncryptionHelper.EncryptEx("pass word", "key one");
            Tuple<string, string> second = EncryptionHelper.EncryptEx("pass word", "key one");
            Assert.NotEqual(first.Item1, second.Item1);
            Assert.Equal("pass word", EncryptionHelper.DecryptEx(first.Item1, first.Item2, "key one"));
            Tuple<string, string> withDefaultKey = EncryptionHelper.EncryptEx("pass word");
            // EncryptEx with no key uses the key these tests configure, so passing that key
            // explicitly must open it.
            Assert.Equal("pass word", EncryptionHelper.DecryptEx(withDefaultKey.Item1, withDefaultKey.Item2, "a-32-character-key-for-the-tests"));

            string withWrongKey;
            try
            {
                // With CBC and PKCS7 padding, a wrong key usually fails the padding check and
                // throws, but it can also yield garbage; both count as a failed decrypt.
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
            // This changes the variable for the whole process; the getters read it when called, so
            // both paths fall inside this test's folder.
            Environment.SetEnvironmentVariable("AllUsersProfile", folder);
            Assert.Equal(Path.Combine(folder, "IxvatorWindowsDeployer"), Common.GetSFDeployerFolder());
            string temporary = Path.Combine(folder, "sfdeployertmp");
            Assert.Equal(temporary, Common.GetTempSFDeployerFolder());
            // Without create the path is only computed; the folder appears only after the call
            // with create: true.
            Assert.False(Directory.Exists(temporary));
            Assert.Equal(temporary, Common.GetTempSFDeployerFolder(create: true));
            Assert.True(Directory.Exists(temporary));
        }

        [Fact]
        public void AreWeRunningFromSourceCode_LooksForAPdbBesideTheProgram_NotInTheCurrentFolder()
        {
            // The tests run from their build folder, where dotnet build puts a .pdb.
            string current = Environment.CurrentDirectory;
            try
            {
                // The scratch folder holds no .pdb, so a true result shows the lookup uses the
                // program's own folder rather than the current one.
                Environment.CurrentDirectory = folder;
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
            // A shell script named explorer.exe, made executable below, so this test needs a
            // Unix-like system with sh and chmod.
            File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "explorer.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            try
            {
                Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
                // A folder that doesn't exist must start nothing: after half a second no note file
                // may have appeared.
                Common.OpenFolder(Path.Combine(folder, "missing"));
                Thread.Sleep(500);
                Assert.False(File.Exists(opened));
                Common.OpenFolder(target);
                // Waits up to 100 × 100 ms = 10 s until the note exists and is non-empty, because
                // the shell creates the file empty before echo writes to it.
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
            // A second delete of the now missing folder must not throw.
            Common.DeleteFolder(target);
        }
    }
}
