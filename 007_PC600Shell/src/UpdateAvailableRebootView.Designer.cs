using System.Windows.Forms;
namespace PC600.Shell
{
    partial class UpdateAvailableRebootView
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new ImageButton();
            this.btnDoRestart = new ImageButton();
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
            // btnDoRestart
            // 
            this.btnDoRestart.Location = new System.Drawing.Point(20, 112);
            this.btnDoRestart.Name = "btnDoReset";
            this.btnDoRestart.Size = new System.Drawing.Size(200, 35);
            this.btnDoRestart.TabIndex = 15;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(11, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(218, 20);
            this.lblHeader.TabIndex = 1;
            // 
            // UpdateAvailableRebootView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnDoRestart);
            this.Controls.Add(this.btnBack);
            this.Name = "AdminClockResetView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton btnBack;
        private ImageButton btnDoRestart;
        private ImageButton lblHeader;

    }
}
