namespace PC600.Shell
{
	partial class AdminNetworkSetupGatewayView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.digit1 = new PC600.Shell.ImageButton();
            this.digit2 = new PC600.Shell.ImageButton();
            this.digit3 = new PC600.Shell.ImageButton();
            this.digit6 = new PC600.Shell.ImageButton();
            this.digit5 = new PC600.Shell.ImageButton();
            this.digit4 = new PC600.Shell.ImageButton();
            this.digit9 = new PC600.Shell.ImageButton();
            this.digit8 = new PC600.Shell.ImageButton();
            this.digit7 = new PC600.Shell.ImageButton();
            this.digitPeriod = new PC600.Shell.ImageButton();
            this.digit0 = new PC600.Shell.ImageButton();
            this.digitDel = new PC600.Shell.ImageButton();
            this.digitDisplay = new PC600.Shell.ImageButton();
            this.btnBack = new PC600.Shell.ImageButton();
            this.btnOK = new PC600.Shell.ImageButton();
            this.lblHeader = new PC600.Shell.ImageButton();
            this.SuspendLayout();
            // 
            // digit1
            // 
            this.digit1.Location = new System.Drawing.Point(21, 96);
            this.digit1.Name = "digit1";
            this.digit1.Size = new System.Drawing.Size(60, 37);
            this.digit1.TabIndex = 1;
            // 
            // digit2
            // 
            this.digit2.Location = new System.Drawing.Point(89, 96);
            this.digit2.Name = "digit2";
            this.digit2.Size = new System.Drawing.Size(60, 37);
            this.digit2.TabIndex = 2;
            // 
            // digit3
            // 
            this.digit3.Location = new System.Drawing.Point(157, 96);
            this.digit3.Name = "digit3";
            this.digit3.Size = new System.Drawing.Size(60, 37);
            this.digit3.TabIndex = 3;
            // 
            // digit6
            // 
            this.digit6.Location = new System.Drawing.Point(157, 139);
            this.digit6.Name = "digit6";
            this.digit6.Size = new System.Drawing.Size(60, 37);
            this.digit6.TabIndex = 6;
            // 
            // digit5
            // 
            this.digit5.Location = new System.Drawing.Point(89, 139);
            this.digit5.Name = "digit5";
            this.digit5.Size = new System.Drawing.Size(60, 37);
            this.digit5.TabIndex = 5;
            // 
            // digit4
            // 
            this.digit4.Location = new System.Drawing.Point(21, 139);
            this.digit4.Name = "digit4";
            this.digit4.Size = new System.Drawing.Size(60, 37);
            this.digit4.TabIndex = 4;
            // 
            // digit9
            // 
            this.digit9.Location = new System.Drawing.Point(157, 182);
            this.digit9.Name = "digit9";
            this.digit9.Size = new System.Drawing.Size(60, 37);
            this.digit9.TabIndex = 9;
            // 
            // digit8
            // 
            this.digit8.Location = new System.Drawing.Point(89, 182);
            this.digit8.Name = "digit8";
            this.digit8.Size = new System.Drawing.Size(60, 37);
            this.digit8.TabIndex = 8;
            // 
            // digit7
            // 
            this.digit7.Location = new System.Drawing.Point(21, 182);
            this.digit7.Name = "digit7";
            this.digit7.Size = new System.Drawing.Size(60, 37);
            this.digit7.TabIndex = 7;
            // 
            // digitPeriod
            // 
            this.digitPeriod.Location = new System.Drawing.Point(157, 225);
            this.digitPeriod.Name = "digitPeriod";
            this.digitPeriod.Size = new System.Drawing.Size(60, 37);
            this.digitPeriod.TabIndex = 12;
            // 
            // digit0
            // 
            this.digit0.Location = new System.Drawing.Point(89, 225);
            this.digit0.Name = "digit0";
            this.digit0.Size = new System.Drawing.Size(60, 37);
            this.digit0.TabIndex = 11;
            // 
            // digitDel
            // 
            this.digitDel.Location = new System.Drawing.Point(21, 225);
            this.digitDel.Name = "digitDel";
            this.digitDel.Size = new System.Drawing.Size(60, 37);
            this.digitDel.TabIndex = 10;
            // 
            // digitDisplay
            // 
            this.digitDisplay.Location = new System.Drawing.Point(12, 50);
            this.digitDisplay.Name = "digitDisplay";
            this.digitDisplay.Size = new System.Drawing.Size(216, 40);
            this.digitDisplay.TabIndex = 14;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(9, 276);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 13;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(152, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 35);
            this.btnOK.TabIndex = 15;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(9, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(218, 20);
            this.lblHeader.TabIndex = 16;
            // 
            // AdminNetworkSetupGatewayView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.digitDisplay);
            this.Controls.Add(this.digitPeriod);
            this.Controls.Add(this.digit0);
            this.Controls.Add(this.digitDel);
            this.Controls.Add(this.digit9);
            this.Controls.Add(this.digit8);
            this.Controls.Add(this.digit7);
            this.Controls.Add(this.digit6);
            this.Controls.Add(this.digit5);
            this.Controls.Add(this.digit4);
            this.Controls.Add(this.digit3);
            this.Controls.Add(this.digit2);
            this.Controls.Add(this.digit1);
            this.Name = "AdminNetworkSetupIPView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

		}

		#endregion

		private ImageButton digit1;
		private ImageButton digit2;
		private ImageButton digit3;
		private ImageButton digit6;
		private ImageButton digit5;
		private ImageButton digit4;
		private ImageButton digit9;
		private ImageButton digit8;
		private ImageButton digit7;
		private ImageButton digitPeriod;
		private ImageButton digit0;
		private ImageButton digitDel;
		private ImageButton digitDisplay;
		private ImageButton btnBack;
		private ImageButton btnOK;
		private ImageButton lblHeader;
	}
}
