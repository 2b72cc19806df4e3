namespace PC600.Shell {
    partial class PunchListView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.btnAddPunch = new PC600.Shell.ImageButton();
            this.btnBack = new PC600.Shell.ImageButton();
            this.btnDayUp = new PC600.Shell.ImageButton();
            this.btnDayDown = new PC600.Shell.ImageButton();
            this.header = new PC600.Shell.ImageButton();
            this.lblDate = new PC600.Shell.ImageButton();
            this.lblMessage = new PC600.Shell.ImageButton();
            this.btnPunch4 = new PC600.Shell.ImageButton();
            this.btnPunch3 = new PC600.Shell.ImageButton();
            this.btnPunch2 = new PC600.Shell.ImageButton();
            this.btnPunch1 = new PC600.Shell.ImageButton();
            this.btnScrollUp = new PC600.Shell.ImageButton();
            this.btnScrollDown = new PC600.Shell.ImageButton();
            this.SuspendLayout();
            // 
            // btnAddPunch
            // 
            this.btnAddPunch.Location = new System.Drawing.Point(156, 220);
            this.btnAddPunch.Name = "btnAddPunch";
            this.btnAddPunch.Size = new System.Drawing.Size(76, 35);
            this.btnAddPunch.TabIndex = 1;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(9, 220);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 0;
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
            this.btnDayDown.Location = new System.Drawing.Point(9, 33);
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
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(71, 33);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(98, 24);
            this.lblDate.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 64);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(216, 29);
            this.lblMessage.TabIndex = 39;
            // 
            // btnPunch4
            // 
            this.btnPunch4.Location = new System.Drawing.Point(12, 190);
            this.btnPunch4.Name = "btnPunch4";
            this.btnPunch4.Size = new System.Drawing.Size(157, 25);
            this.btnPunch4.TabIndex = 43;
            // 
            // btnPunch3
            // 
            this.btnPunch3.Location = new System.Drawing.Point(12, 159);
            this.btnPunch3.Name = "btnPunch3";
            this.btnPunch3.Size = new System.Drawing.Size(157, 25);
            this.btnPunch3.TabIndex = 42;
            // 
            // btnPunch2
            // 
            this.btnPunch2.Location = new System.Drawing.Point(12, 128);
            this.btnPunch2.Name = "btnPunch2";
            this.btnPunch2.Size = new System.Drawing.Size(157, 25);
            this.btnPunch2.TabIndex = 41;
            // 
            // btnPunch1
            // 
            this.btnPunch1.Location = new System.Drawing.Point(12, 97);
            this.btnPunch1.Name = "btnPunch1";
            this.btnPunch1.Size = new System.Drawing.Size(157, 25);
            this.btnPunch1.TabIndex = 40;
            // 
            // btnScrollUp
            // 
            this.btnScrollUp.Location = new System.Drawing.Point(182, 97);
            this.btnScrollUp.Name = "btnScrollUp";
            this.btnScrollUp.Size = new System.Drawing.Size(50, 25);
            this.btnScrollUp.TabIndex = 44;
            // 
            // btnScrollDown
            // 
            this.btnScrollDown.Location = new System.Drawing.Point(182, 189);
            this.btnScrollDown.Name = "btnScrollDown";
            this.btnScrollDown.Size = new System.Drawing.Size(50, 25);
            this.btnScrollDown.TabIndex = 45;
            // 
            // PunchListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnScrollDown);
            this.Controls.Add(this.btnScrollUp);
            this.Controls.Add(this.btnPunch4);
            this.Controls.Add(this.btnPunch3);
            this.Controls.Add(this.btnPunch2);
            this.Controls.Add(this.btnPunch1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.header);
            this.Controls.Add(this.btnDayDown);
            this.Controls.Add(this.btnDayUp);
            this.Controls.Add(this.btnAddPunch);
            this.Controls.Add(this.btnBack);
            this.Name = "PunchListView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton btnAddPunch;
        private ImageButton btnBack;

        private ImageButton btnDayUp;
        private ImageButton btnDayDown;

        System.Drawing.Font dateFont;
        System.Drawing.Font headerFont;
        System.Drawing.Font buttonFont;
        System.Drawing.Font largeFont;

        System.DateTime currentSelectedDate = System.DateTime.MinValue;

        ImageButton header;
        ImageButton lblDate;
        ImageButton lblMessage;
        ImageButton btnPunch4;
        ImageButton btnPunch3;
        ImageButton btnPunch2;
        ImageButton btnPunch1;
        ListScroller buttonScroller;
        ImageButton btnScrollUp;
        ImageButton btnScrollDown;

        int PUNCHES_SHOWN = 4;

        private int m_topListIndex;

        private bool updatePending;
        private bool m_liveAndConnected;
        private bool m_punchAdded;
    }
}
