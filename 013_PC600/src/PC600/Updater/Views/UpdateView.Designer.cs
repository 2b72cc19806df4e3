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
            this.button1 = new CT7x.Shell.Controls.MetroButton();
            this.image = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(223, 297);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(203, 49);
            this.button1.TabIndex = 1;
            this.button1.Visible = false;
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
            this.Controls.Add(this.button1);
            this.Name = "UpdateView";
            this.Size = new System.Drawing.Size(800, 480);
            this.ResumeLayout(false);
        }

        private CT7x.Shell.Controls.MetroButton button1;
        private System.Windows.Forms.PictureBox image;
    }
}
