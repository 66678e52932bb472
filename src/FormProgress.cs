/*
 * Shows a small progress window with a message, an optional Cancel button and a turning picture.
 * Callers use SetMsgText to set the text and lock state and to show the window, then call
 * SetProgress repeatedly; each call turns the picture a quarter turn and repaints at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ELVOVIO
{
    public class FormProgress : Form
    {
        private IContainer components;
        private Label Message;
        private Button ButtonCancel;
        private PictureBox pictureBox1;

        public FormProgress()
        {
            this.InitializeComponent();
            // Shown modeless, so the Cancel button's DialogResult alone would not close it.
            this.ButtonCancel.Click += (s, e) => this.Hide();
        }

        /// <summary>
        /// Chaining to this() builds the controls first, so Message exists before its text is set.
        /// </summary>
        public FormProgress(string msg) : this()
        {
            this.CenterToParent();
            this.Message.Text = msg;
        }

        /// <summary>
        /// Scales the font once on load; for example, 8 pt with a ZoomFactor of 1.5 becomes 12 pt.
        /// </summary>
        private void FormProgress_Load(object sender, EventArgs e)
        {
            // Añado evaluación del zoom para tamaño de fuente en el formulario
            Font = new Font(Font.FontFamily, Font.Size * FormMain.ZoomFactor);
        }

        /// <summary>
        /// A locked window cannot be dismissed: its Cancel button is disabled.
        /// </summary>
        public void SetMsgText(string msg, bool locked)
        {
            this.ButtonCancel.Enabled = !locked;
            this.Message.Text = msg;
            this.CenterToParent();
            this.Show();
            Cursor.Current = Cursors.WaitCursor;
            this.SetProgress();
        }
        public void SetProgress()
        {
            // RotateFlip changes the image in place, so four calls bring it back to its starting
            // position.
            this.pictureBox1.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            this.pictureBox1.Invalidate();
            // Update paints right away instead of waiting for a later paint message.
            this.pictureBox1.Update();
            this.Invalidate();
            this.Update();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormProgress));
            this.Message = new Label();
            ButtonCancel = new Button();
            pictureBox1 = new PictureBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // Message
            // 
            resources.ApplyResources(Message, "Message");
            Message.Name = "Message";
            Message.UseWaitCursor = true;
            // 
            // ButtonCancel
            // 
            ButtonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(ButtonCancel, "ButtonCancel");
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.UseVisualStyleBackColor = true;
            ButtonCancel.UseWaitCursor = true;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            pictureBox1.UseWaitCursor = true;
            // 
            // FormProgress
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = ButtonCancel;
            ControlBox = false;
            Controls.Add(pictureBox1);
            Controls.Add(ButtonCancel);
            Controls.Add(Message);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormProgress";
            UseWaitCursor = true;
            Load += FormProgress_Load;
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);

        }
    }
}
