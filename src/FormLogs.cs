/*
 * A dialog for choosing a log level and a set of log outputs, each carried as a byte. The
 * two-argument constructor turns the level byte into one checked radio button by index, and the
 * target byte into checkboxes bit by bit. After the dialog closes, GetLogLevel and GetLogTarget
 * read the controls back into the same encodings. The OK and Cancel buttons only set the
 * DialogResult.
 */
using System;
using ELVOVIO;
using System.Windows.Forms;

namespace ELVOVIO
{
	public class FormLogs: Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
        private GroupBox grpBoxLevel;
        private RadioButton[] _levels;
        private CheckBox[] _targets;
        private RadioButton radBtnTrace;
        private RadioButton radBtnDebug;
        private RadioButton radBtnInfo;
        private RadioButton radBtnWrn;
        private RadioButton radBtnError;
        private RadioButton radBtnNone;
        private GroupBox grpBoxDest;
        private CheckBox chkBoxEvent;
        private CheckBox chkBoxSerial;
        private CheckBox chkBoxBuffer;
        private CheckBox chkBoxConsole;

		public FormLogs()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        public FormLogs(byte level, byte target)
            : this()
        {
            // The array order defines the level encoding, from 0 for None up to 5 for Trace, so
            // level must lie in 0 to 5.
            _levels = new RadioButton[] { radBtnNone, radBtnError, radBtnWrn, radBtnInfo, radBtnDebug, radBtnTrace };
            // Bit i of the target byte maps to _targets[i]: bit 0 Buffer, bit 1 Serial, bit 2
            // Console, bit 3 Event. Bits 4 to 7 are ignored.
            _targets = new CheckBox[] { chkBoxBuffer, chkBoxSerial, chkBoxConsole, chkBoxEvent };
            _levels[level].Checked = true;
            for (int i = 0; i < _targets.Length; i++)
            {
                // For example, target 5 (binary 0101) checks Buffer and Console and clears Serial
                // and Event.
                _targets[i].Checked = ((target >> i) & 1) != 0;
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Needs the two-argument constructor, which fills _levels; returns the index of the first
        /// checked button.
        /// </summary>
        public byte GetLogLevel()
        {
            for (byte i = 0; i < _levels.Length; i++)
            {
                if (_levels[i].Checked)
                {
                    return i;
                }
            }
            // Falls back to 0, the None level, when no radio button is checked.
            return 0;
        }

        public byte GetLogTarget()
        {
            byte ret = 0;
            for (int i = 0; i < _targets.Length; i++)
            {
                // For example, Serial and Event checked gives 2 | 8 = 10.
                ret |= (byte)(_targets[i].Checked ? (1 << i) : 0);
            }
            return ret;
        }

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogs));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.grpBoxLevel = new System.Windows.Forms.GroupBox();
            this.radBtnTrace = new System.Windows.Forms.RadioButton();
            this.radBtnDebug = new System.Windows.Forms.RadioButton();
            this.radBtnInfo = new System.Windows.Forms.RadioButton();
            this.radBtnWrn = new System.Windows.Forms.RadioButton();
            this.radBtnError = new System.Windows.Forms.RadioButton();
            this.radBtnNone = new System.Windows.Forms.RadioButton();
            this.grpBoxDest = new System.Windows.Forms.GroupBox();
            this.chkBoxEvent = new System.Windows.Forms.CheckBox();
            this.chkBoxSerial = new System.Windows.Forms.CheckBox();
            this.chkBoxBuffer = new System.Windows.Forms.CheckBox();
            this.chkBoxConsole = new System.Windows.Forms.CheckBox();
            this.grpBoxLevel.SuspendLayout();
            this.grpBoxDest.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(19, 177);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(56, 19);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(329, 177);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(56, 19);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // grpBoxLevel
            // 
            this.grpBoxLevel.Controls.Add(this.radBtnTrace);
            this.grpBoxLevel.Controls.Add(this.radBtnDebug);
            this.grpBoxLevel.Controls.Add(this.radBtnInfo);
            this.grpBoxLevel.Controls.Add(this.radBtnWrn);
            this.grpBoxLevel.Controls.Add(this.radBtnError);
            this.grpBoxLevel.Controls.Add(this.radBtnNone);
            this.grpBoxLevel.Location = new System.Drawing.Point(12, 13);
            this.grpBoxLevel.Name = "grpBoxLevel";
            this.grpBoxLevel.Size = new System.Drawing.Size(373, 63);
            this.grpBoxLevel.TabIndex = 2;
            this.grpBoxLevel.TabStop = false;
            this.grpBoxLevel.Text = "Log Level";
            // 
            // radBtnTrace
            // 
            this.radBtnTrace.AutoSize = true;
            this.radBtnTrace.Location = new System.Drawing.Point(310, 31);
            this.radBtnTrace.Name = "radBtnTrace";
            this.radBtnTrace.Size = new System.Drawing.Size(53, 17);
            this.radBtnTrace.TabIndex = 5;
            this.radBtnTrace.TabStop = true;
            this.radBtnTrace.Text = "Trace";
            this.radBtnTrace.UseVisualStyleBackColor = true;
            // 
            // radBtnDebug
            // 
            this.radBtnDebug.AutoSize = true;
            this.radBtnDebug.Location = new System.Drawing.Point(245, 31);
            this.radBtnDebug.Name = "radBtnDebug";
            this.radBtnDebug.Size = new System.Drawing.Size(57, 17);
            this.radBtnDebug.TabIndex = 4;
            this.radBtnDebug.TabStop = true;
            this.radBtnDebug.Text = "Debug";
            this.radBtnDebug.UseVisualStyleBackColor = true;
            // 
            // radBtnInfo
            // 
            this.radBtnInfo.AutoSize = true;
            this.radBtnInfo.Location = new System.Drawing.Point(194, 31);
            this.radBtnInfo.Name = "radBtnInfo";
            this.radBtnInfo.Size = new System.Drawing.Size(43, 17);
            this.radBtnInfo.TabIndex = 3;
            this.radBtnInfo.TabStop = true;
            this.radBtnInfo.Text = "Info";
            this.radBtnInfo.UseVisualStyleBackColor = true;
            // 
            // radBtnWrn
            // 
            this.radBtnWrn.AutoSize = true;
            this.radBtnWrn.Location = new System.Drawing.Point(121, 31);
            this.radBtnWrn.Name = "radBtnWrn";
            this.radBtnWrn.Size = new System.Drawing.Size(65, 17);
            this.radBtnWrn.TabIndex = 2;
            this.radBtnWrn.TabStop = true;
            this.radBtnWrn.Text = "Warning";
            this.radBtnWrn.UseVisualStyleBackColor = true;
            // 
            // radBtnError
            // 
            this.radBtnError.AutoSize = true;
            this.radBtnError.Location = new System.Drawing.Point(66, 31);
            this.radBtnError.Name = "radBtnError";
            this.radBtnError.Size = new System.Drawing.Size(47, 17);
            this.radBtnError.TabIndex = 1;
            this.radBtnError.TabStop = true;
            this.radBtnError.Text = "Error";
            this.radBtnError.UseVisualStyleBackColor = true;
            // 
            // radBtnNone
            // 
            this.radBtnNone.AutoSize = true;
            this.radBtnNone.Location = new System.Drawing.Point(7, 31);
            this.radBtnNone.Name = "radBtnNone";
            this.radBtnNone.Size = new System.Drawing.Size(51, 17);
            this.radBtnNone.TabIndex = 0;
            this.radBtnNone.TabStop = true;
            this.radBtnNone.Text = "None";
            this.radBtnNone.UseVisualStyleBackColor = true;
            // 
            // grpBoxDest
            // 
            this.grpBoxDest.Controls.Add(this.chkBoxEvent);
            this.grpBoxDest.Controls.Add(this.chkBoxSerial);
            this.grpBoxDest.Controls.Add(this.chkBoxBuffer);
            this.grpBoxDest.Controls.Add(this.chkBoxConsole);
            this.grpBoxDest.Location = new System.Drawing.Point(12, 88);
            this.grpBoxDest.Name = "grpBoxDest";
            this.grpBoxDest.Size = new System.Drawing.Size(373, 65);
            this.grpBoxDest.TabIndex = 3;
            this.grpBoxDest.TabStop = false;
            this.grpBoxDest.Text = "Log Output";
            // 
            // chkBoxEvent
            // 
            this.chkBoxEvent.AutoSize = true;
            this.chkBoxEvent.Location = new System.Drawing.Point(298, 28);
            this.chkBoxEvent.Name = "chkBoxEvent";
            this.chkBoxEvent.Size = new System.Drawing.Size(54, 17);
            this.chkBoxEvent.TabIndex = 0;
            this.chkBoxEvent.Text = "Event";
            this.chkBoxEvent.UseVisualStyleBackColor = true;
            // 
            // chkBoxSerial
            // 
            this.chkBoxSerial.AutoSize = true;
            this.chkBoxSerial.Location = new System.Drawing.Point(104, 28);
            this.chkBoxSerial.Name = "chkBoxSerial";
            this.chkBoxSerial.Size = new System.Drawing.Size(52, 17);
            this.chkBoxSerial.TabIndex = 2;
            this.chkBoxSerial.Text = "Serial";
            this.chkBoxSerial.UseVisualStyleBackColor = true;
            // 
            // chkBoxBuffer
            // 
            this.chkBoxBuffer.AutoSize = true;
            this.chkBoxBuffer.Location = new System.Drawing.Point(7, 28);
            this.chkBoxBuffer.Name = "chkBoxBuffer";
            this.chkBoxBuffer.Size = new System.Drawing.Size(54, 17);
            this.chkBoxBuffer.TabIndex = 1;
            this.chkBoxBuffer.Text = "Buffer";
            this.chkBoxBuffer.UseVisualStyleBackColor = true;
            // 
            // chkBoxConsole
            // 
            this.chkBoxConsole.AutoSize = true;
            this.chkBoxConsole.Location = new System.Drawing.Point(201, 28);
            this.chkBoxConsole.Name = "chkBoxConsole";
            this.chkBoxConsole.Size = new System.Drawing.Size(64, 17);
            this.chkBoxConsole.TabIndex = 3;
            this.chkBoxConsole.Text = "Console";
            this.chkBoxConsole.UseVisualStyleBackColor = true;
            // 
            // FormLogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 212);
            this.ControlBox = false;
            this.Controls.Add(this.grpBoxDest);
            this.Controls.Add(this.grpBoxLevel);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormLogs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QT Ctrl Logs Setup";
            this.grpBoxLevel.ResumeLayout(false);
            this.grpBoxLevel.PerformLayout();
            this.grpBoxDest.ResumeLayout(false);
            this.grpBoxDest.PerformLayout();
            this.ResumeLayout(false);

		}

	}
}
