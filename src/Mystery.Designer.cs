using System.Drawing;
using System.Windows.Forms;
namespace WindowsFormsMouse1
{
    partial class Mystery
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mystery));
            ApplyButton = new Button();
            KeyBox = new TextBox();
            clueLabel = new Label();
            SuspendLayout();
            // 
            // ApplyButton
            // 
            ApplyButton.BackColor = SystemColors.ActiveCaptionText;
            ApplyButton.FlatStyle = FlatStyle.Flat;
            ApplyButton.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            ApplyButton.ForeColor = SystemColors.ButtonHighlight;
            ApplyButton.Location = new Point(1013, 14);
            ApplyButton.Name = "ApplyButton";
            ApplyButton.Size = new Size(71, 45);
            ApplyButton.TabIndex = 0;
            ApplyButton.Text = "Check";
            ApplyButton.UseVisualStyleBackColor = false;
            ApplyButton.Click += new System.EventHandler(ApplyButton_Click);
            // 
            // KeyBox
            // 
            KeyBox.BorderStyle = BorderStyle.FixedSingle;
            KeyBox.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point);
            KeyBox.Location = new Point(852, 14);
            KeyBox.Name = "KeyBox";
            KeyBox.Size = new Size(155, 43);
            KeyBox.TabIndex = 1;
            // 
            // clueLabel
            // 
            clueLabel.AutoSize = true;
            clueLabel.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point);
            clueLabel.ForeColor = Color.OrangeRed;
            clueLabel.Location = new Point(580, 69);
            clueLabel.Name = "clueLabel";
            clueLabel.Size = new Size(0, 32);
            clueLabel.TabIndex = 2;
            // 
            // Mystery
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(1100, 338);
            Controls.Add(clueLabel);
            Controls.Add(KeyBox);
            Controls.Add(ApplyButton);
            DoubleBuffered = true;
            Name = "Mystery";
            Text = "Mystery";
            FormClosing += new FormClosingEventHandler(Mystery_FormClosing);
            Load += new System.EventHandler(Mystery_Load);
            Paint += new PaintEventHandler(Mystery_Paint);
            DoubleClick += new System.EventHandler(Mystery_DoubleClick);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Button button1;
        private TextBox KeyBox;
        private Button ApplyButton;
        private Label clueLabel;
    }
}
