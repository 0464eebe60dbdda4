/*
 * Runs a cipher puzzle form: once loaded, a one-second timer shows the letters of a fixed key one
 * at a time, each Caesar-shifted by 10, in a large white font, with a picture near the bottom. The
 * tick, load and paint handlers share the text and image fields set by the two DrawXAtLocation
 * methods, and Mystery_Paint is the only place anything is drawn. A wrong guess in KeyBox shows
 * the next clue, and the right one saves a flag in the user settings. Double-clicking closes the
 * form, and closing stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace WindowsFormsMouse1
{
    public partial class Mystery : Form
    {
        private string textToDraw;
        private float textX;
        private float textY;
        private float textFontSize;
        private string originalText = "IAMAGENIUS";
        private Image imageToDraw;
        private float imageX;
        private float imageY;
        /// <summary>
        /// Next position in originalText to show. It runs 0 through originalText.Length, then is
        /// reset to 0.
        /// </summary>
        private int letterIndex;
        private bool closed;
        private int currentClueIndex = 0;
        private List<string> clues;
        private System.Windows.Forms.Timer letterTimer;
        public bool Closed
        {
            get
            {
                return closed;
            }
            set
            {
                closed = value;
                Invalidate(); // Refresh the form
            }
        }
        public Mystery()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.Black;
            InitializeComponent();
            InitializeClues();
        }
        /// <summary>
        /// Only the letters A to Z are moved; anything else comes back unchanged. Example with
        /// shift 10: 'A' gives (0+10)%26 = 10, so 'K'; 'W' gives (22+10)%26 = 6, so 'G'. A negative
        /// shift can make the % result negative and leave the alphabet, but only 10 is passed.
        /// </summary>
        private char CaesarShift(char c, int shift)
        {
            if (char.IsUpper(c))
            {
                return (char)(((c - 'A' + shift) % 26) + 'A');
            }
            return c;
        }
        private void Mystery_Load(object sender, EventArgs e)
        {
            // Code to execute when the form loads.
            // Initialize and start the timer
            letterTimer = new System.Windows.Forms.Timer();
            letterTimer.Interval = 1000; // 1 second
            letterTimer.Tick += letterTimer_Tick;
            letterTimer.Start();
            // The image is drawn 100 px shorter than its resource height, so adding 100 here puts
            // its bottom edge exactly at Height.
            DrawImageAtLocation(0, Height - MouseScribe.Properties.Resources.Caesar.Height+100); // Adjust x and y as needed
        }
        private void letterTimer_Tick(object sender, EventArgs e)
        {
            // With 10 letters, ticks 1 to 10 each show one letter. Tick 11 only resets the index,
            // so the last letter stays on screen for an extra second before the cycle starts
            // again.
            if (letterIndex < originalText.Length)
            {
                char c = originalText[letterIndex]; // Get the current character
                char encrypted = CaesarShift(c, 10); // Apply Caesar cipher shift
                // The text anchor is its top-left corner at the middle and upper third of the
                // form. Size 500 is the em-size of the font.
                DrawStringAtLocation(encrypted.ToString(), Width / 2, Height / 3, 500);
                letterIndex++; // Move to the next letter
                Invalidate(); // Refresh the form
                Update();     // Repaint immediately
            }
            else
            {
                letterIndex = 0; // Start again from the first letter
            }
        }
        private void Mystery_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer only exists once Load has run, so this stops the ticks from outliving the
            // form.
            letterTimer.Stop();     // Stop the timer
            letterTimer.Dispose();  // Clean up the timer resources
            letterTimer.Tick -= letterTimer_Tick; // Unsubscribe from the Tick event
        }
        private void Mystery_DoubleClick(object? sender, EventArgs e)
        {
            closed = true;
            Close();
        }
        private void InitializeClues()
        {
            clues = new List<string>(new[]
            {
                "Nope.",
                "It’s not correct.",
                "Hmm, still not the right one.",
                "The key might lie in switching.",
                "Do you know who this person was down there?",
                "This general might have used this code to send secret messages.",
                "He was an emperor!",
                "What if A becomes D, B becomes E, or something similar?",
                "The code is named after this famous Roman general.",
                "The thing is in shifting and the key lies in counting switchings... literally!",
            });
        }
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            // ToLower on both sides makes the match case-insensitive.
            if(KeyBox.Text.ToLower() != originalText.ToLower())
            {
                clueLabel.Text = clues[currentClueIndex];
                // Clues cycle. After the tenth (index 9), (9+1)%10 wraps back to the first.
                currentClueIndex = (currentClueIndex + 1) % clues.Count;
                return;
            }
            MouseScribe.Properties.Settings.Default.mysteryCodeOk = true;
            // Save persists the flag beyond this run.
            MouseScribe.Properties.Settings.Default.Save();
            clueLabel.Text = "Wow, you are truly a genius! You've entered the correct key. \nWe've unlocked some extra features for you: \n1. You can now use additional colors for drawing. \n2. Your trial is now 14 days long.\n3. You've opened a discount code for purchasing this software. \nYou can use the same key \"IAMAGENIUS\" to redeem it.";

        }
        /// <summary>
        /// Only stores values and does not repaint. The caller must invalidate, as letterTimer_Tick
        /// does.
        /// </summary>
        public void DrawStringAtLocation(string text, float x, float y, float fontSize)
        {
            textToDraw = text;
            textX = x;
            textY = y;
            textFontSize = fontSize;
        }
        public void DrawImageAtLocation(float x, float y)
        {
            imageToDraw = MouseScribe.Properties.Resources.Caesar;
            imageX = x;
            imageY = y;
            Invalidate();
            Update();
        }
        private void Mystery_Paint(object? sender, PaintEventArgs e)
        {
            if (!string.IsNullOrEmpty(textToDraw))
            {
                using (Font font = new Font("Arial", textFontSize))
                {
                    e.Graphics.DrawString(textToDraw, font, Brushes.White, textX, textY);
                }
            }
            // Draw the image if it's not null
            if (imageToDraw != null)
            {
                // Draws the image 100 px smaller in each dimension than its natural size.
                e.Graphics.DrawImage(imageToDraw, imageX, imageY, imageToDraw.Width-100,imageToDraw.Height-100);
            }
        }
    }
}
