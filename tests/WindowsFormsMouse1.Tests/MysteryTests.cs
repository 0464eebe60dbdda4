/*
 * Drives the Mystery form through its named controls. A timer cycles letters onto the form, a clue
 * label steps through hints on each wrong key, and the right key sets a saved flag. Reflection
 * reads the private textToDraw field because the drawn letter has no public accessor.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using MouseScribe.Properties;
using Xunit;

namespace WindowsFormsMouse1.Tests
{
    public class MysteryTests
    {
        /// <summary>
        /// Controls are looked up by Name among the form's direct children, so renaming or nesting
        /// them breaks these tests.
        /// </summary>
        private static void Check(Mystery mystery, string key)
        {
            mystery.Controls["KeyBox"].Text = key;
            ((Button)mystery.Controls["ApplyButton"]).PerformClick();
        }

        [Fact]
        public void TimerShowsTheWordShiftedByTen()
        {
            using (Mystery mystery = new Mystery())
            {
                mystery.Show();
                FieldInfo textToDraw = typeof(Mystery).GetField("textToDraw", BindingFlags.NonPublic | BindingFlags.Instance);
                string shown = "";
                DateTime end = DateTime.Now.AddSeconds(5);
                // DoEvents lets the timer's ticks run on this thread. A letter is appended only
                // when it differs from the last one, so it counts once however many polls see it.
                while (shown.Length < 3 && DateTime.Now < end)
                {
                    Application.DoEvents();
                    string letter = (string)textToDraw.GetValue(mystery);
                    if (letter != null && !shown.EndsWith(letter))
                    {
                        shown += letter;
                    }
                }
                Assert.Equal("SKW", shown);
            }
        }

        [Fact]
        public void WrongKeysShowTheCluesInOrderAndWrap()
        {
            using (Mystery mystery = new Mystery())
            {
                mystery.Show();
                Control clueLabel = mystery.Controls["clueLabel"];
                Check(mystery, "");
                Assert.Equal("Nope.", clueLabel.Text);
                Check(mystery, "IAMAGENIU");
                Assert.Equal("It’s not correct.", clueLabel.Text);
                // Eight more misses make ten in all, and the leading space shows that the key is
                // not trimmed.
                for (int i = 2; i < 10; i++)
                {
                    Check(mystery, " IAMAGENIUS");
                }
                Assert.Equal("The thing is in shifting and the key lies in counting switchings... literally!", clueLabel.Text);
                // The eleventh miss wraps back to the first clue.
                Check(mystery, "SKWKQOXSEC");
                Assert.Equal("Nope.", clueLabel.Text);
            }
        }

        [Fact]
        public void RightKeyInAnyCaseSavesTheFlag()
        {
            Settings.Default.mysteryCodeOk = false;
            Settings.Default.Save();
            using (Mystery mystery = new Mystery())
            {
                mystery.Show();
                // Mixed case is accepted, so the key comparison ignores case.
                Check(mystery, "iamaGENIUS");
                // Reload rereads the stored settings, which proves the flag was saved and not just
                // set in memory.
                Settings.Default.Reload();
                Assert.True(Settings.Default.mysteryCodeOk);
                Assert.StartsWith("Wow, you are truly a genius!", mystery.Controls["clueLabel"].Text);
            }
        }
    }
}
