namespace PC600.Shell.Views
{
    using OpenNETCF.Windows.Forms;

    public partial class EmployeeSettingsPINView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ImageButton btnChangePIN;
        private ImageButton btnDeletePIN;
        private ImageButton btnBack;
        private ImageButton header;
        private ImageButton lblCurrentText;
        private ImageButton lblCurrentPINActual;
        private ImageButton btnPINDisableCheck;
        private ImageButton lblDisablePINText;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnChangePIN = new ImageButton();
            this.btnDeletePIN = new ImageButton();
            this.btnBack = new ImageButton();
            this.header = new ImageButton();
            this.lblCurrentText = new ImageButton();
            this.lblCurrentPINActual = new ImageButton();
            this.btnPINDisableCheck = new ImageButton();
            this.lblDisablePINText = new ImageButton();
            this.SuspendLayout();
            // 
            // btnChangePIN
            // 
            this.btnChangePIN.Location = new System.Drawing.Point(12, 86);
            this.btnChangePIN.Name = "btnChangePIN";
            this.btnChangePIN.Size = new System.Drawing.Size(216, 35);
            this.btnChangePIN.TabIndex = 5;
            // 
            // btnDeletePIN
            // 
            this.btnDeletePIN.Location = new System.Drawing.Point(12, 133);
            this.btnDeletePIN.Name = "btnDeletePIN";
            this.btnDeletePIN.Size = new System.Drawing.Size(216, 35);
            this.btnDeletePIN.TabIndex = 6;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(12, 217);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 15;
            // 
            // header
            // 
            this.header.Location = new System.Drawing.Point(12, 0);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(216, 29);
            this.header.TabIndex = 28;
            // 
            // lblCurrentText
            // 
            this.lblCurrentText.Location = new System.Drawing.Point(12, 43);
            this.lblCurrentText.Name = "lblCurrentText";
            this.lblCurrentText.Size = new System.Drawing.Size(76, 29);
            this.lblCurrentText.TabIndex = 29;
            // 
            // lblCurrentPINActual
            // 
            this.lblCurrentPINActual.Location = new System.Drawing.Point(94, 43);
            this.lblCurrentPINActual.Name = "lblCurrentPINActual";
            this.lblCurrentPINActual.Size = new System.Drawing.Size(76, 29);
            this.lblCurrentPINActual.TabIndex = 30;
            // 
            // btnPINDisableCheck
            // 
            this.btnPINDisableCheck.Location = new System.Drawing.Point(12, 180);
            this.btnPINDisableCheck.Name = "btnPINDisableCheck";
            this.btnPINDisableCheck.Size = new System.Drawing.Size(30, 30);
            this.btnPINDisableCheck.TabIndex = 31;
            // 
            // lblDisablePINText
            // 
            this.lblDisablePINText.Location = new System.Drawing.Point(48, 180);
            this.lblDisablePINText.Name = "lblDisablePINText";
            this.lblDisablePINText.Size = new System.Drawing.Size(174, 29);
            this.lblDisablePINText.TabIndex = 32;
            // 
            // EmployeeSettingsPINView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblDisablePINText);
            this.Controls.Add(this.btnPINDisableCheck);
            this.Controls.Add(this.lblCurrentPINActual);
            this.Controls.Add(this.lblCurrentText);
            this.Controls.Add(this.header);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnDeletePIN);
            this.Controls.Add(this.btnChangePIN);
            this.Name = "EmployeeSettingsPINView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);
        }
    }
}
