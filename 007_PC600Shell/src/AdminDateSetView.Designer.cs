namespace PC600.Shell
{
    partial class AdminDateSetView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new ImageButton();
            this.btnCancel = new ImageButton();
            this.header = new ImageButton();
            this.btnDayDown = new ImageButton();
            this.btnMonthDown = new ImageButton();
            this.btnDayUp = new ImageButton();
            this.btnMonthUp = new ImageButton();
            this.lblDay = new ImageButton();
            this.lblMonth = new ImageButton();
            this.lblMessage = new ImageButton();
            this.btnYearDown = new ImageButton();
            this.btnYearUp = new ImageButton();
            this.lblYear = new ImageButton();
            this.lblMonthText = new ImageButton();
            this.lblDayText = new ImageButton();
            this.lblYearText = new ImageButton();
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
            // btnDayDown
            // 
            this.btnDayDown.Location = new System.Drawing.Point(96, 221);
            this.btnDayDown.Name = "btnDayDown";
            this.btnDayDown.Size = new System.Drawing.Size(49, 25);
            this.btnDayDown.TabIndex = 34;
            // 
            // btnMonthDown
            // 
            this.btnMonthDown.Location = new System.Drawing.Point(23, 221);
            this.btnMonthDown.Name = "btnMonthDown";
            this.btnMonthDown.Size = new System.Drawing.Size(49, 25);
            this.btnMonthDown.TabIndex = 33;
            // 
            // btnDayUp
            // 
            this.btnDayUp.Location = new System.Drawing.Point(96, 126);
            this.btnDayUp.Name = "btnDayUp";
            this.btnDayUp.Size = new System.Drawing.Size(49, 25);
            this.btnDayUp.TabIndex = 32;
            // 
            // btnMonthUp
            // 
            this.btnMonthUp.Location = new System.Drawing.Point(23, 126);
            this.btnMonthUp.Name = "btnMonthUp";
            this.btnMonthUp.Size = new System.Drawing.Size(49, 25);
            this.btnMonthUp.TabIndex = 31;
            // 
            // lblDay
            // 
            this.lblDay.Location = new System.Drawing.Point(90, 161);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(60, 50);
            this.lblDay.TabIndex = 36;
            // 
            // lblMonth
            // 
            this.lblMonth.Location = new System.Drawing.Point(17, 161);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(60, 50);
            this.lblMonth.TabIndex = 37;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(9, 61);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(218, 20);
            this.lblMessage.TabIndex = 38;
            // 
            // btnYearDown
            // 
            this.btnYearDown.Location = new System.Drawing.Point(168, 221);
            this.btnYearDown.Name = "btnYearDown";
            this.btnYearDown.Size = new System.Drawing.Size(49, 25);
            this.btnYearDown.TabIndex = 40;
            // 
            // btnYearUp
            // 
            this.btnYearUp.Location = new System.Drawing.Point(168, 126);
            this.btnYearUp.Name = "btnYearUp";
            this.btnYearUp.Size = new System.Drawing.Size(49, 25);
            this.btnYearUp.TabIndex = 39;
            // 
            // lblYear
            // 
            this.lblYear.Location = new System.Drawing.Point(163, 161);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(60, 50);
            this.lblYear.TabIndex = 41;
            // 
            // lblMonthText
            // 
            this.lblMonthText.Location = new System.Drawing.Point(23, 100);
            this.lblMonthText.Name = "lblMonthText";
            this.lblMonthText.Size = new System.Drawing.Size(49, 20);
            this.lblMonthText.TabIndex = 42;
            // 
            // lblDayText
            // 
            this.lblDayText.Location = new System.Drawing.Point(96, 100);
            this.lblDayText.Name = "lblDayText";
            this.lblDayText.Size = new System.Drawing.Size(49, 20);
            this.lblDayText.TabIndex = 43;
            // 
            // lblYearText
            // 
            this.lblYearText.Location = new System.Drawing.Point(168, 100);
            this.lblYearText.Name = "lblYearText";
            this.lblYearText.Size = new System.Drawing.Size(49, 20);
            this.lblYearText.TabIndex = 44;
            // 
            // AdminDateSetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblYearText);
            this.Controls.Add(this.lblDayText);
            this.Controls.Add(this.lblMonthText);
            this.Controls.Add(this.btnYearDown);
            this.Controls.Add(this.btnYearUp);
            this.Controls.Add(this.lblYear);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnDayDown);
            this.Controls.Add(this.btnMonthDown);
            this.Controls.Add(this.btnDayUp);
            this.Controls.Add(this.btnMonthUp);
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.lblMonth);
            this.Controls.Add(this.header);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "AdminDateSetView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton btnOK;
        private ImageButton btnCancel;
        private ImageButton header;
        private ImageButton btnDayDown;
        private ImageButton btnMonthDown;
        private ImageButton btnDayUp;
        private ImageButton btnMonthUp;
        private ImageButton lblDay;
        private ImageButton lblMonth;
        private ImageButton lblMessage;
        private ImageButton btnYearDown;
        private ImageButton btnYearUp;
        private ImageButton lblYear;
        private ImageButton lblMonthText;
        private ImageButton lblDayText;
        private ImageButton lblYearText;
    }
}
