/*
 * Modal picker whose value the caller reads through GetDateTime once OK closes it; OK and Cancel
 * only set the dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// Date and time to set in the trip unit; it opens with the PC's current time.
    /// </summary>
    public class FormDateTime : Form
    {
        private System.ComponentModel.IContainer components = null;
        private DateTimePicker dateTimePicker;
        private Button buttonOK;
        private Button buttonCancel;

        public FormDateTime()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates the picker; the clock must lie between
            // 2000 and 2099, the picker's limits.
            dateTimePicker.Value = DateTime.Now;
        }

        public DateTime GetDateTime()
        {
            return dateTimePicker.Value;
        }

        private void FormDateTime_Load(object sender, EventArgs e)
        {
            // Controls inherit the scaled form font, so the whole dialog follows the program's
            // zoom factor.
            Font = new Font(Font.FontFamily, Font.Size * FormMain.ZoomFactor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.CustomFormat = "yyyy.MM.dd  HH:mm:ss";
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker.Location = new System.Drawing.Point(12, 15);
            this.dateTimePicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 23, 59, 59, 0);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(160, 20);
            this.dateTimePicker.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(12, 50);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(97, 50);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormDateTime
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(184, 85);
            this.ControlBox = false;
            this.Controls.Add(this.dateTimePicker);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormDateTime";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Date and Time";
            this.Load += new System.EventHandler(this.FormDateTime_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
