namespace PC600.Shell
{
    partial class AdminSignalEventSchedule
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
            this.btnBack = new ImageButton();
            this.header = new ImageButton();
            this.btnEvent4 = new ImageButton();
            this.btnEvent3 = new ImageButton();
            this.btnEvent2 = new ImageButton();
            this.btnEvent1 = new ImageButton();
            this.btnDown = new ImageButton();
            this.btnUp = new ImageButton();
            this.btnEvent5 = new ImageButton();
            this.btnAddEvent = new ImageButton();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(10, 270);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 15;
            // 
            // header
            // 
            this.header.Location = new System.Drawing.Point(11, 0);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(216, 29);
            this.header.TabIndex = 25;
            // 
            // btnEvent4
            // 
            this.btnEvent4.Location = new System.Drawing.Point(10, 172);
            this.btnEvent4.Name = "btnEvent4";
            this.btnEvent4.Size = new System.Drawing.Size(178, 35);
            this.btnEvent4.TabIndex = 24;
            this.btnEvent4.Visible = false;
            // 
            // btnEvent3
            // 
            this.btnEvent3.Location = new System.Drawing.Point(10, 128);
            this.btnEvent3.Name = "btnEvent3";
            this.btnEvent3.Size = new System.Drawing.Size(178, 35);
            this.btnEvent3.TabIndex = 23;
            this.btnEvent3.Visible = false;
            // 
            // btnEvent2
            // 
            this.btnEvent2.Location = new System.Drawing.Point(10, 85);
            this.btnEvent2.Name = "btnEvent2";
            this.btnEvent2.Size = new System.Drawing.Size(178, 35);
            this.btnEvent2.TabIndex = 22;
            this.btnEvent2.Visible = false;
            // 
            // btnEvent1
            // 
            this.btnEvent1.Location = new System.Drawing.Point(10, 42);
            this.btnEvent1.Name = "btnEvent1";
            this.btnEvent1.Size = new System.Drawing.Size(178, 35);
            this.btnEvent1.TabIndex = 21;
            this.btnEvent1.Visible = false;
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(203, 216);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(24, 35);
            this.btnDown.TabIndex = 19;
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(203, 42);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(24, 35);
            this.btnUp.TabIndex = 18;
            // 
            // btnEvent5
            // 
            this.btnEvent5.Location = new System.Drawing.Point(10, 216);
            this.btnEvent5.Name = "btnEvent5";
            this.btnEvent5.Size = new System.Drawing.Size(178, 35);
            this.btnEvent5.TabIndex = 26;
            this.btnEvent5.Visible = false;
            // 
            // btnAddEvent
            // 
            this.btnAddEvent.Location = new System.Drawing.Point(151, 270);
            this.btnAddEvent.Name = "btnAddEvent";
            this.btnAddEvent.Size = new System.Drawing.Size(76, 35);
            this.btnAddEvent.TabIndex = 27;
            // 
            // AdminSignalEventSchedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnAddEvent);
            this.Controls.Add(this.btnEvent5);
            this.Controls.Add(this.header);
            this.Controls.Add(this.btnEvent4);
            this.Controls.Add(this.btnEvent3);
            this.Controls.Add(this.btnEvent2);
            this.Controls.Add(this.btnEvent1);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnBack);
            this.Name = "AdminSignalEventSchedule";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton btnBack;
        private ImageButton header;
        private ImageButton btnEvent4;
        private ImageButton btnEvent3;
        private ImageButton btnEvent2;
        private ImageButton btnEvent1;
        private ImageButton btnDown;
        private ImageButton btnUp;
        private ImageButton btnEvent5;
        private ImageButton btnAddEvent;
    }
}
