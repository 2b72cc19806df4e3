
namespace PC600.Shell
{
    partial class AdminClockResetView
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
            this.btnBack = new ImageButton();
            this.btnDoReset = new ImageButton();
            this.lblHeader = new ImageButton();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(9, 276);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 14;
            // 
            // btnDoReset
            // 
            this.btnDoReset.Location = new System.Drawing.Point(20, 112);
            this.btnDoReset.Name = "btnDoReset";
            this.btnDoReset.Size = new System.Drawing.Size(200, 35);
            this.btnDoReset.TabIndex = 15;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(11, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(218, 20);
            this.lblHeader.TabIndex = 1;
            // 
            // AdminClockResetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnDoReset);
            this.Controls.Add(this.btnBack);
            this.Name = "AdminClockResetView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton btnBack;
        private ImageButton btnDoReset;
        private ImageButton lblHeader;
    }
}
