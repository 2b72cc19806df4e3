namespace PC600.Updater.Views
{
    partial class UpdateView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnRestart = new CT7x.Shell.Controls.MetroButton();
            this.image = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // btnRestart
            // 
            this.btnRestart.Location = new System.Drawing.Point(223, 297);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(203, 49);
            this.btnRestart.TabIndex = 1;
            this.btnRestart.Visible = false;
            // 
            // image
            // 
            this.image.Location = new System.Drawing.Point(61, 212);
            this.image.Name = "image";
            this.image.Size = new System.Drawing.Size(134, 134);
            // 
            // UpdateView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.image);
            this.Controls.Add(this.btnRestart);
            this.Name = "UpdateView";
            this.Size = new System.Drawing.Size(800, 480);
            this.ResumeLayout(false);
        }

        private CT7x.Shell.Controls.MetroButton btnRestart;
        private System.Windows.Forms.PictureBox image;
    }
}
