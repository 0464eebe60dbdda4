/*
 * Checks the trial record that DecryptionClass keeps and its refusal of bad activation keys. The
 * record is an encrypted start date in the registry key's default value and an encrypted end date
 * in default.dat. The constructor wipes both stores, so every test begins as a first run. Tests
 * run one at a time because they share these stores.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The trial record, the saved settings and Application.OpenForms are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsFormsMouse1.Tests
{
    public class DecryptionClassTests
    {
        private const string RegistryPath = @"Software\Classes\CLSID\{D999F0CA-DD1A-4252-A109-E8B57A34135D}";
        private static readonly string DatPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Mou", "default.dat");

        public DecryptionClassTests()
        {
            // Passing false means a missing key raises no error, so setup also succeeds on a
            // machine with no trial record.
            Registry.CurrentUser.DeleteSubKeyTree(RegistryPath, false);
            File.Delete(DatPath);
        }

        /// <summary>
        /// Returns the local date the given number of days from now, in the yyyy-MM-dd form the
        /// trial list holds.
        /// </summary>
        private static string Today(int days)
        {
            return DateTime.Now.AddDays(days).ToString("yyyy-MM-dd");
        }

        [Fact]
        public void FirstCallRecordsTheTrialAndLaterCallsReadItBack()
        {
            // With both stores empty, the first call starts a seven-day trial: today and today
            // plus 7, e.g. 2026-01-01 and 2026-01-08.
            List<object> first = DecryptionClass.WriteEncryptedDateToRegistry();
            Assert.Equal(new object[] { Today(0), Today(7) }, first);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath))
            {
                Assert.Equal(Today(0), DecryptionClass.decryptTryal((string)key.GetValue("")));
            }
            Assert.Equal(Today(7), DecryptionClass.decryptTryal(File.ReadAllText(DatPath)));
            // A second call must read the stored pair back rather than start a new trial.
            Assert.Equal(first, DecryptionClass.WriteEncryptedDateToRegistry());
        }

        [Fact]
        public void LostFileIsRebuiltFromTheRegistryAndLostRegistryFromTheFile()
        {
            // Only the start date exists here, so the end is derived by adding seven days:
            // 2026-01-01 gives 2026-01-08.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
            {
                key.SetValue("", DecryptionClass.Encrypt("2026-01-01"));
            }
            Assert.Equal("2026-01-08", DecryptionClass.WriteEncryptedDateToRegistry()[1]);

            Registry.CurrentUser.DeleteSubKeyTree(RegistryPath);
            // Now only the file exists, so the start is derived by going back seven days:
            // 2026-03-10 gives 2026-03-03.
            File.WriteAllText(DatPath, DecryptionClass.Encrypt("2026-03-10"));
            Assert.Equal("2026-03-03", DecryptionClass.WriteEncryptedDateToRegistry()[0]);
        }

        [Theory]
        [InlineData("AAAAAAAAAAAAAAAAAAAAAA==")]
        [InlineData("not a key!")]
        [InlineData("")]
        public void DecryptRefusesWrongGarbledAndEmptyKeys(string key)
        {
            // Started before the call so that a window opened during decrypt is closed and cannot
            // block the test.
            CloseTheMessageBoxWhenShown();
            Assert.False(DecryptionClass.decrypt(key));
            // A refused key must leave the saved activation flag unset.
            Assert.False(MouseScribe.Properties.Settings.Default.activated);
        }

        private static void CloseTheMessageBoxWhenShown()
        {
            // Polls every 50 ms for about ten seconds. BeginInvoke makes Close run on the window's
            // own thread. The thread is a background thread, so it never keeps the test host
            // alive.
            new Thread(() =>
            {
                for (int i = 0; i < 200; i++)
                {
                    Thread.Sleep(50);
                    if (Application.OpenForms.Count > 0 && Application.OpenForms[0].IsHandleCreated)
                    {
                        Form box = Application.OpenForms[0];
                        box.BeginInvoke(new Action(box.Close));
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
        }
    }
}
