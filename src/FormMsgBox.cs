/*
 * Builds its layout at load time: the constructor fills captions and picks which buttons show,
 * then the Load handler sizes the text and packs the shown buttons into a right-aligned row. All
 * three buttons share one click handler that copies the button's answer onto the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// Message box with up to three buttons of free captions. The first answers Yes, the second
    /// No and the third Cancel; an empty caption hides its button. Works shown as a dialog or
    /// modeless, where a button click closes the form.
    /// </summary>
    public class FormMsgBox : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelText;
        private Button button1;
        private Button button2;
        private Button button3;

        public FormMsgBox(string title, string text, string btn1, string btn2, string btn3)
        {
            InitializeComponent();
            Text = title;
            labelText.Text = text;
            button1.Text = btn1;
            button2.Text = btn2;
            button3.Text = btn3;
            // Only an exact empty string hides a button; a null caption leaves it shown with no
            // text.
            button1.Visible = btn1 != string.Empty;
            button2.Visible = btn2 != string.Empty;
            button3.Visible = btn3 != string.Empty;
            // Escape answers Cancel only when that button is shown.
            CancelButton = button3.Visible ? button3 : null;
        }

        private void FormMsgBox_Load(object sender, EventArgs e)
        {
            Font = new Font(Font.FontFamily, Font.Size * FormMain.ZoomFactor);

            // The text wraps at 400 pixels (scaled), and the buttons sit in one row below it,
            // right-aligned.
            Size textSize = TextRenderer.MeasureText(labelText.Text, Font, new Size((int)(400 * FormMain.ZoomFactor), 0), TextFormatFlags.WordBreak);
            labelText.Size = textSize;
            // The row always reserves room for three buttons, each plus a 12-pixel gap, so short
            // text does not shrink the form below that.
            int width = Math.Max(textSize.Width, 3 * (button1.Width + 12));
            int x = labelText.Left + width;
            int y = labelText.Bottom + 20;
            // Placed right to left, so hidden buttons leave no gap: with 75-pixel buttons, a width
            // of 261 and the label at 12, button3 sits at 198, button2 at 111 and button1 at 24.
            foreach (Button b in new Button[] { button3, button2, button1 })
            {
                if (b.Visible)
                {
                    x -= b.Width;
                    b.Location = new Point(x, y);
                    x -= 12;
                }
            }
            ClientSize = new Size(labelText.Left + width + 12, y + button1.Height + 12);
            // Focus goes to the first shown button, so Enter answers with it.
            ActiveControl = button1.Visible ? button1 : button2.Visible ? button2 : button3;
            // Shown modeless it has no parent to centre on.
            if (!Modal)
            {
                CenterToScreen();
            }
        }

        private void Button_Click(object sender, EventArgs e)
        {
            DialogResult = ((Button)sender).DialogResult;
            // A modal form closes when DialogResult is set; a modeless one must be closed here.
            if (!Modal)
            {
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Button locations are left unset here because the Load handler places them.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelText = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(12, 20);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(300, 13);
            this.labelText.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.No;
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.Button_Click);
            // 
            // button3
            // 
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 3;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.Button_Click);
            // 
            // FormMsgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 90);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMsgBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FormMsgBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
