namespace PC600.Shell
{
    partial class EmployeePunchInOutView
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
            this.btnDayUp = new ImageButton();
            this.btnDayDown = new ImageButton();
            this.header = new ImageButton();
            this.btnMinDown = new ImageButton();
            this.btnHourDown = new ImageButton();
            this.btnMinUp = new ImageButton();
            this.btnHourUp = new ImageButton();
            this.lblMin = new ImageButton();
            this.lblDate = new ImageButton();
            this.lblHour = new ImageButton();
            this.lblAMPM = new ImageButton();
            this.lblColon = new ImageButton();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(156, 220);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 35);
            this.btnOK.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(9, 220);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 35);
            this.btnCancel.TabIndex = 0;
            // 
            // btnDayUp
            // 
            this.btnDayUp.Location = new System.Drawing.Point(182, 34);
            this.btnDayUp.Name = "btnDayUp";
            this.btnDayUp.Size = new System.Drawing.Size(50, 25);
            this.btnDayUp.TabIndex = 16;
            // 
            // btnDayDown
            // 
            this.btnDayDown.Location = new System.Drawing.Point(9, 34);
            this.btnDayDown.Name = "btnDayDown";
            this.btnDayDown.Size = new System.Drawing.Size(50, 25);
            this.btnDayDown.TabIndex = 19;
            // 
            // header
            // 
            this.header.Location = new System.Drawing.Point(12, 0);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(216, 29);
            this.header.TabIndex = 27;
            // 
            // btnMinDown
            // 
            this.btnMinDown.Location = new System.Drawing.Point(147, 173);
            this.btnMinDown.Name = "btnMinDown";
            this.btnMinDown.Size = new System.Drawing.Size(50, 25);
            this.btnMinDown.TabIndex = 34;
            // 
            // btnHourDown
            // 
            this.btnHourDown.Location = new System.Drawing.Point(44, 173);
            this.btnHourDown.Name = "btnHourDown";
            this.btnHourDown.Size = new System.Drawing.Size(50, 25);
            this.btnHourDown.TabIndex = 33;
            // 
            // btnMinUp
            // 
            this.btnMinUp.Location = new System.Drawing.Point(147, 76);
            this.btnMinUp.Name = "btnMinUp";
            this.btnMinUp.Size = new System.Drawing.Size(50, 25);
            this.btnMinUp.TabIndex = 32;
            // 
            // btnHourUp
            // 
            this.btnHourUp.Location = new System.Drawing.Point(44, 76);
            this.btnHourUp.Name = "btnHourUp";
            this.btnHourUp.Size = new System.Drawing.Size(50, 25);
            this.btnHourUp.TabIndex = 31;
            // 
            // lblMin
            // 
            this.lblMin.Location = new System.Drawing.Point(142, 111);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(60, 50);
            this.lblMin.TabIndex = 36;
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(71, 33);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(98, 24);
            this.lblDate.TabIndex = 0;
            // 
            // lblHour
            // 
            this.lblHour.Location = new System.Drawing.Point(39, 111);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(60, 50);
            this.lblHour.TabIndex = 37;
            // 
            // lblAMPM
            // 
            this.lblAMPM.Location = new System.Drawing.Point(202, 125);
            this.lblAMPM.Name = "lblAMPM";
            this.lblAMPM.Size = new System.Drawing.Size(32, 36);
            this.lblAMPM.TabIndex = 38;
            // 
            // lblColon
            // 
            this.lblColon.Location = new System.Drawing.Point(105, 111);
            this.lblColon.Name = "lblColon";
            this.lblColon.Size = new System.Drawing.Size(31, 50);
            this.lblColon.TabIndex = 39;
            // 
            // EmployeePunchInOutView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblColon);
            this.Controls.Add(this.lblAMPM);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.btnMinDown);
            this.Controls.Add(this.btnHourDown);
            this.Controls.Add(this.btnMinUp);
            this.Controls.Add(this.btnHourUp);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.lblHour);
            this.Controls.Add(this.header);
            this.Controls.Add(this.btnDayDown);
            this.Controls.Add(this.btnDayUp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "EmployeePunchInOutView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);
        }

        #endregion

        private ImageButton btnOK;
        private ImageButton btnCancel;
        private ImageButton btnDayUp;
        private ImageButton btnDayDown;
        private ImageButton header;
        private ImageButton btnMinDown;
        private ImageButton btnHourDown;
        private ImageButton btnMinUp;
        private ImageButton btnHourUp;
        private ImageButton lblMin;
        private ImageButton lblDate;
        private ImageButton lblHour;
        private ImageButton lblAMPM;
        private ImageButton lblColon;
    }
}
