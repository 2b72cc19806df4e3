namespace PC600.Shell
{
    partial class EmployeeDetailView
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
            this.btnNextPunch = new ImageButton();
            this.btnPunches = new ImageButton();
            this.btnViewTotals = new ImageButton();
            this.header = new ImageButton();
            this.btnOverrideLockout = new ImageButton();
            this.btnSettings = new ImageButton();
            this.btnBack = new ImageButton();
            this.SuspendLayout();
            // 
            // btnNextPunch
            // 
            this.btnNextPunch.Location = new System.Drawing.Point(16, 126);
            this.btnNextPunch.Name = "btnNextPunch";
            this.btnNextPunch.Size = new System.Drawing.Size(207, 36);
            this.btnNextPunch.TabIndex = 8;
            // 
            // btnPunches
            // 
            this.btnPunches.Location = new System.Drawing.Point(16, 36);
            this.btnPunches.Name = "btnPunches";
            this.btnPunches.Size = new System.Drawing.Size(207, 36);
            this.btnPunches.TabIndex = 10;
            // 
            // btnViewTotals
            // 
            this.btnViewTotals.Location = new System.Drawing.Point(16, 81);
            this.btnViewTotals.Name = "btnViewTotals";
            this.btnViewTotals.Size = new System.Drawing.Size(207, 36);
            this.btnViewTotals.TabIndex = 9;
            // 
            // header
            // 
            this.header.Location = new System.Drawing.Point(12, 0);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(216, 29);
            this.header.TabIndex = 11;
            // 
            // btnOverrideLockout
            // 
            this.btnOverrideLockout.Location = new System.Drawing.Point(16, 171);
            this.btnOverrideLockout.Name = "btnOverrideLockout";
            this.btnOverrideLockout.Size = new System.Drawing.Size(207, 36);
            this.btnOverrideLockout.TabIndex = 12;
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(136, 218);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(90, 35);
            this.btnSettings.TabIndex = 13;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(16, 218);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 14;
            // 
            // EmployeeDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnOverrideLockout);
            this.Controls.Add(this.header);
            this.Controls.Add(this.btnPunches);
            this.Controls.Add(this.btnViewTotals);
            this.Controls.Add(this.btnNextPunch);
            this.Name = "EmployeeDetailView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton btnNextPunch;
        private ImageButton btnPunches;
        private ImageButton btnViewTotals;
        private ImageButton header;
        private ImageButton btnOverrideLockout;
        private ImageButton btnSettings;
        private ImageButton btnBack;
    }
}
