
namespace PC600.Shell
{
    partial class AdminClockSetView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btnOK = new ImageButton();
            this.btnCancel = new ImageButton();
            this.header = new ImageButton();
            this.btnMinDown = new ImageButton();
            this.btnHourDown = new ImageButton();
            this.btnMinUp = new ImageButton();
            this.btnHourUp = new ImageButton();
            this.lblMin = new ImageButton();
            this.lblHour = new ImageButton();
            this.lblMessage = new ImageButton();
            this.btnAMPMDown = new ImageButton();
            this.btnAMPMUp = new ImageButton();
            this.lblAMPM = new ImageButton();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(158, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 35);
            this.btnOK.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(9, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 35);
            this.btnCancel.TabIndex = 0;
            // 
            // header
            // 
            this.header.Location = new System.Drawing.Point(9, 5);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(218, 20);
            this.header.TabIndex = 27;
            // 
            // btnMinDown
            // 
            this.btnMinDown.Location = new System.Drawing.Point(104, 198);
            this.btnMinDown.Name = "btnMinDown";
            this.btnMinDown.Size = new System.Drawing.Size(49, 25);
            this.btnMinDown.TabIndex = 34;
            // 
            // btnHourDown
            // 
            this.btnHourDown.Location = new System.Drawing.Point(22, 198);
            this.btnHourDown.Name = "btnHourDown";
            this.btnHourDown.Size = new System.Drawing.Size(49, 25);
            this.btnHourDown.TabIndex = 33;
            // 
            // btnMinUp
            // 
            this.btnMinUp.Location = new System.Drawing.Point(104, 101);
            this.btnMinUp.Name = "btnMinUp";
            this.btnMinUp.Size = new System.Drawing.Size(49, 25);
            this.btnMinUp.TabIndex = 32;
            // 
            // btnHourUp
            // 
            this.btnHourUp.Location = new System.Drawing.Point(22, 101);
            this.btnHourUp.Name = "btnHourUp";
            this.btnHourUp.Size = new System.Drawing.Size(49, 25);
            this.btnHourUp.TabIndex = 31;
            // 
            // lblMin
            // 
            this.lblMin.Location = new System.Drawing.Point(99, 136);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(60, 50);
            this.lblMin.TabIndex = 36;
            // 
            // lblHour
            // 
            this.lblHour.Location = new System.Drawing.Point(17, 136);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(60, 50);
            this.lblHour.TabIndex = 37;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(9, 61);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(218, 20);
            this.lblMessage.TabIndex = 38;
            // 
            // btnAMPMDown
            // 
            this.btnAMPMDown.Location = new System.Drawing.Point(174, 198);
            this.btnAMPMDown.Name = "btnAMPMDown";
            this.btnAMPMDown.Size = new System.Drawing.Size(49, 25);
            this.btnAMPMDown.TabIndex = 40;
            // 
            // btnAMPMUp
            // 
            this.btnAMPMUp.Location = new System.Drawing.Point(174, 101);
            this.btnAMPMUp.Name = "btnAMPMUp";
            this.btnAMPMUp.Size = new System.Drawing.Size(49, 25);
            this.btnAMPMUp.TabIndex = 39;
            // 
            // lblAMPM
            // 
            this.lblAMPM.Location = new System.Drawing.Point(179, 136);
            this.lblAMPM.Name = "lblAMPM";
            this.lblAMPM.Size = new System.Drawing.Size(40, 50);
            this.lblAMPM.TabIndex = 41;
            // 
            // AdminClockSetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnAMPMDown);
            this.Controls.Add(this.btnAMPMUp);
            this.Controls.Add(this.lblAMPM);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnMinDown);
            this.Controls.Add(this.btnHourDown);
            this.Controls.Add(this.btnMinUp);
            this.Controls.Add(this.btnHourUp);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.lblHour);
            this.Controls.Add(this.header);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "AdminClockSetView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton btnOK;
        private ImageButton btnCancel;
        private ImageButton header;
        private ImageButton btnMinDown;
        private ImageButton btnHourDown;
        private ImageButton btnMinUp;
        private ImageButton btnHourUp;
        private ImageButton lblMin;
        private ImageButton lblHour;
        private ImageButton lblMessage;
        private ImageButton btnAMPMDown;
        private ImageButton btnAMPMUp;
        private ImageButton lblAMPM;
    }
}
