namespace PC600.Shell
{
    partial class DefaultView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button test;
        private ImageButton tipsButton;
        private ImageButton transferButton;
        private ImageButton pinButton;
        private ImageButton supervisorButton;
        private ImageButton totalsButton;
        private System.Windows.Forms.Button language;
        private System.Windows.Forms.Button exit;
        private System.Windows.Forms.Button modeChange;
        private ImageButton adminButton;


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.test = new System.Windows.Forms.Button();
            this.pinButton = new ImageButton();
            this.transferButton = new ImageButton();
            this.tipsButton = new ImageButton();
            this.supervisorButton = new ImageButton();
            this.totalsButton = new ImageButton();
            this.adminButton = new ImageButton();
            this.language = new System.Windows.Forms.Button();
            this.exit = new System.Windows.Forms.Button();
            this.modeChange = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // test
            // 
            this.test.Location = new System.Drawing.Point(0, 146);
            this.test.Name = "test";
            this.test.Size = new System.Drawing.Size(83, 23);
            this.test.TabIndex = 0;
            this.test.Text = "Sample DB";
            this.test.Visible = false;
            // 
            // pinButton
            // 
            this.pinButton.BackColor = System.Drawing.Color.White;
            this.pinButton.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.pinButton.ForeColor = System.Drawing.Color.Black;
            this.pinButton.Location = new System.Drawing.Point(12, 11);
            this.pinButton.Name = "pinButton";
            this.pinButton.Size = new System.Drawing.Size(216, 37);
            this.pinButton.TabIndex = 1;
            // 
            // transferButton
            // 
            this.transferButton.BackColor = System.Drawing.Color.White;
            this.transferButton.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.transferButton.ForeColor = System.Drawing.Color.Black;
            this.transferButton.Location = new System.Drawing.Point(12, 62);
            this.transferButton.Name = "transferButton";
            this.transferButton.Size = new System.Drawing.Size(216, 37);
            this.transferButton.TabIndex = 2;
            // 
            // tipsButton
            // 
            this.tipsButton.BackColor = System.Drawing.Color.White;
            this.tipsButton.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.tipsButton.ForeColor = System.Drawing.Color.Black;
            this.tipsButton.Location = new System.Drawing.Point(12, 113);
            this.tipsButton.Name = "tipsButton";
            this.tipsButton.Size = new System.Drawing.Size(216, 37);
            this.tipsButton.TabIndex = 3;
            // 
            // supervisorButton
            // 
            this.supervisorButton.BackColor = System.Drawing.Color.White;
            this.supervisorButton.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.supervisorButton.ForeColor = System.Drawing.Color.Black;
            this.supervisorButton.Location = new System.Drawing.Point(12, 215);
            this.supervisorButton.Name = "supervisorButton";
            this.supervisorButton.Size = new System.Drawing.Size(100, 37);
            this.supervisorButton.TabIndex = 4;
            // 
            // totalsButton
            // 
            this.totalsButton.BackColor = System.Drawing.Color.White;
            this.totalsButton.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.totalsButton.ForeColor = System.Drawing.Color.Black;
            this.totalsButton.Location = new System.Drawing.Point(12, 164);
            this.totalsButton.Name = "totalsButton";
            this.totalsButton.Size = new System.Drawing.Size(216, 37);
            this.totalsButton.TabIndex = 5;
            // 
            // adminButton
            // 
            this.adminButton.BackColor = System.Drawing.Color.White;
            this.adminButton.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.adminButton.ForeColor = System.Drawing.Color.Black;
            this.adminButton.Location = new System.Drawing.Point(128, 215);
            this.adminButton.Name = "adminButton";
            this.adminButton.Size = new System.Drawing.Size(100, 37);
            this.adminButton.TabIndex = 6;
            // 
            // language
            // 
            this.language.Location = new System.Drawing.Point(89, 146);
            this.language.Name = "language";
            this.language.Size = new System.Drawing.Size(83, 23);
            this.language.TabIndex = 7;
            this.language.Text = "Language";
            this.language.Visible = false;
            this.language.Click += new System.EventHandler(this.language_Click);
            // 
            // exit
            // 
            this.exit.Location = new System.Drawing.Point(178, 146);
            this.exit.Name = "exit";
            this.exit.Size = new System.Drawing.Size(62, 23);
            this.exit.TabIndex = 8;
            this.exit.Text = "Exit";
            this.exit.Visible = false;
            // 
            // modeChange
            // 
            this.modeChange.Location = new System.Drawing.Point(112, 43);
            this.modeChange.Name = "modeChange";
            this.modeChange.Size = new System.Drawing.Size(116, 23);
            this.modeChange.TabIndex = 11;
            this.modeChange.Text = "Change Mode";
            this.modeChange.Visible = false;
            this.modeChange.Click += new System.EventHandler(this.modeChange_Click);
            // 
            // DefaultView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.adminButton);
            this.Controls.Add(this.totalsButton);
            this.Controls.Add(this.supervisorButton);
            this.Controls.Add(this.tipsButton);
            this.Controls.Add(this.transferButton);
            this.Controls.Add(this.pinButton);
            this.Controls.Add(this.test);
            this.Controls.Add(this.language);
            this.Controls.Add(this.exit);
            this.Controls.Add(this.modeChange);
            this.Name = "DefaultView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
