using System.Windows.Forms;
namespace PC600.Shell
{
    partial class PasscodeNumeric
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
            this.pin7 = new ImageButton();
            this.pin6 = new ImageButton();
            this.pin5 = new ImageButton();
            this.pin4 = new ImageButton();
            this.pin3 = new ImageButton();
            this.pin2 = new ImageButton();
            this.pin1 = new ImageButton();
            this.pin0 = new ImageButton();
            this.pinBackspace = new ImageButton();
            this.pin9 = new ImageButton();
            this.pin8 = new ImageButton();
            this.SuspendLayout();
            // 
            // pin7
            // 
            this.pin7.Location = new System.Drawing.Point(168, 53);
            this.pin7.Name = "pin7";
            this.pin7.Size = new System.Drawing.Size(49, 43);
            this.pin7.TabIndex = 24;
            // 
            // pin6
            // 
            this.pin6.Location = new System.Drawing.Point(112, 53);
            this.pin6.Name = "pin6";
            this.pin6.Size = new System.Drawing.Size(49, 43);
            this.pin6.TabIndex = 23;
            // 
            // pin5
            // 
            this.pin5.Location = new System.Drawing.Point(56, 53);
            this.pin5.Name = "pin5";
            this.pin5.Size = new System.Drawing.Size(49, 43);
            this.pin5.TabIndex = 22;
            // 
            // pin4
            // 
            this.pin4.Location = new System.Drawing.Point(1, 53);
            this.pin4.Name = "pin4";
            this.pin4.Size = new System.Drawing.Size(49, 43);
            this.pin4.TabIndex = 21;
            // 
            // pin3
            // 
            this.pin3.Location = new System.Drawing.Point(168, 4);
            this.pin3.Name = "pin3";
            this.pin3.Size = new System.Drawing.Size(49, 43);
            this.pin3.TabIndex = 18;
            // 
            // pin2
            // 
            this.pin2.Location = new System.Drawing.Point(112, 4);
            this.pin2.Name = "pin2";
            this.pin2.Size = new System.Drawing.Size(49, 43);
            this.pin2.TabIndex = 17;
            // 
            // pin1
            // 
            this.pin1.Location = new System.Drawing.Point(56, 4);
            this.pin1.Name = "pin1";
            this.pin1.Size = new System.Drawing.Size(49, 43);
            this.pin1.TabIndex = 16;
            // 
            // pin0
            // 
            this.pin0.Location = new System.Drawing.Point(1, 4);
            this.pin0.Name = "pin0";
            this.pin0.Size = new System.Drawing.Size(49, 43);
            this.pin0.TabIndex = 15;
            // 
            // pinBackspace
            // 
            this.pinBackspace.Location = new System.Drawing.Point(112, 102);
            this.pinBackspace.Name = "pinBackspace";
            this.pinBackspace.Size = new System.Drawing.Size(104, 43);
            this.pinBackspace.TabIndex = 42;
            // 
            // pin9
            // 
            this.pin9.Location = new System.Drawing.Point(56, 102);
            this.pin9.Name = "pin9";
            this.pin9.Size = new System.Drawing.Size(49, 43);
            this.pin9.TabIndex = 40;
            // 
            // pin8
            // 
            this.pin8.Location = new System.Drawing.Point(1, 102);
            this.pin8.Name = "pin8";
            this.pin8.Size = new System.Drawing.Size(49, 43);
            this.pin8.TabIndex = 39;
            // 
            // PasscodeNumeric
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pinBackspace);
            this.Controls.Add(this.pin9);
            this.Controls.Add(this.pin8);
            this.Controls.Add(this.pin7);
            this.Controls.Add(this.pin6);
            this.Controls.Add(this.pin5);
            this.Controls.Add(this.pin4);
            this.Controls.Add(this.pin3);
            this.Controls.Add(this.pin2);
            this.Controls.Add(this.pin1);
            this.Controls.Add(this.pin0);
            this.Name = "PasscodeNumeric";
            this.Size = new System.Drawing.Size(219, 152);
            this.ResumeLayout(false);

        }

        #endregion

	    private ImageButton pin7;
        private ImageButton pin6;
        private ImageButton pin5;
        private ImageButton pin4;
        private ImageButton pin3;
        private ImageButton pin2;
        private ImageButton pin1;
        private ImageButton pin0;
		private ImageButton pinBackspace;
        private ImageButton pin9;
        private ImageButton pin8;

    }
}
