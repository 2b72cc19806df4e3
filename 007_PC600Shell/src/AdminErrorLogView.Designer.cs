namespace PC600.Shell
{
    partial class AdminErrorLogView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private ImageButton btnBack;
		private ImageButton lblHeader;

		private ImageButton lblDetails;
		private ImageButton lblLogTimestamp;
		private ImageButton lblLogLevel;
		private ImageButton btnPrevious;
		private ImageButton btnNext;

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
			this.btnBack = new PC600.Shell.ImageButton();
			this.lblHeader = new PC600.Shell.ImageButton();
			this.lblDetails = new PC600.Shell.ImageButton();
			this.lblLogTimestamp = new PC600.Shell.ImageButton();
			this.lblLogLevel = new PC600.Shell.ImageButton();
			this.btnPrevious = new PC600.Shell.ImageButton();
			this.btnNext = new PC600.Shell.ImageButton();
			this.SuspendLayout();
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(9, 276);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(76, 35);
			this.btnBack.TabIndex = 14;
			// 
			// lblHeader
			// 
			this.lblHeader.Location = new System.Drawing.Point(9, 5);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(218, 20);
			this.lblHeader.TabIndex = 1;
			// 
			// lblDetails
			// 
			this.lblDetails.Location = new System.Drawing.Point(18, 127);
			this.lblDetails.Name = "lblDetails";
			this.lblDetails.Size = new System.Drawing.Size(200, 90);
			this.lblDetails.TabIndex = 15;
			// 
			// lblLogTimestamp
			// 
			this.lblLogTimestamp.Location = new System.Drawing.Point(18, 94);
			this.lblLogTimestamp.Name = "lblLogTimestamp";
			this.lblLogTimestamp.Size = new System.Drawing.Size(200, 20);
			this.lblLogTimestamp.TabIndex = 16;
			// 
			// lblLogLevel
			// 
			this.lblLogLevel.Location = new System.Drawing.Point(18, 61);
			this.lblLogLevel.Name = "lblLogLevel";
			this.lblLogLevel.Size = new System.Drawing.Size(200, 20);
			this.lblLogLevel.TabIndex = 17;
			// 
			// btnPrevious
			// 
			this.btnPrevious.Location = new System.Drawing.Point(18, 232);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(50, 25);
			this.btnPrevious.TabIndex = 21;
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(174, 232);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(50, 25);
			this.btnNext.TabIndex = 20;
			// 
			// AdminErrorLogView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.lblLogLevel);
			this.Controls.Add(this.lblLogTimestamp);
			this.Controls.Add(this.lblDetails);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.btnBack);
			this.Name = "AdminErrorLogView";
			this.Size = new System.Drawing.Size(240, 320);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
