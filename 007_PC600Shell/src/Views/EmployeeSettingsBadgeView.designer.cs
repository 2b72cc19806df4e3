using OpenNETCF.Windows.Forms;

namespace PC600.Shell.Views
{
    public partial class EmployeeSettingsBadgeView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnChangeBadge = new ImageButton();
            this.btnDeleteBadge = new ImageButton();
            this.btnBack = new ImageButton();
            this.header = new ImageButton();
            this.lblCurrentText = new ImageButton();
            this.lblCurrentBadgeActual = new ImageButton();
            this.btnBadgeDisableCheck = new ImageButton();
            this.lblDisableBadgeText = new ImageButton();
            this.SuspendLayout();
            // 
            // btnChangeBadge
            // 
            this.btnChangeBadge.Location = new System.Drawing.Point(12, 86);
            this.btnChangeBadge.Name = "btnChangeBadge";
            this.btnChangeBadge.Size = new System.Drawing.Size(216, 35);
            this.btnChangeBadge.TabIndex = 5;
            // 
            // btnDeleteBadge
            // 
            this.btnDeleteBadge.Location = new System.Drawing.Point(12, 133);
            this.btnDeleteBadge.Name = "btnDeleteBadge";
            this.btnDeleteBadge.Size = new System.Drawing.Size(216, 35);
            this.btnDeleteBadge.TabIndex = 6;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(12, 215);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 15;
            // 
            // header
            // 
            this.header.Location = new System.Drawing.Point(11, 0);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(218, 30);
            this.header.TabIndex = 28;
            // 
            // lblCurrentText
            // 
            this.lblCurrentText.Location = new System.Drawing.Point(12, 43);
            this.lblCurrentText.Name = "lblCurrentText";
            this.lblCurrentText.Size = new System.Drawing.Size(95, 29);
            this.lblCurrentText.TabIndex = 29;
            // 
            // lblCurrentBadgeActual
            // 
            this.lblCurrentBadgeActual.Location = new System.Drawing.Point(113, 43);
            this.lblCurrentBadgeActual.Name = "lblCurrentBadgeActual";
            this.lblCurrentBadgeActual.Size = new System.Drawing.Size(115, 25);
            this.lblCurrentBadgeActual.TabIndex = 30;
            // 
            // btnBadgeDisableCheck
            // 
            this.btnBadgeDisableCheck.Location = new System.Drawing.Point(12, 180);
            this.btnBadgeDisableCheck.Name = "btnBadgeDisableCheck";
            this.btnBadgeDisableCheck.Size = new System.Drawing.Size(30, 30);
            this.btnBadgeDisableCheck.TabIndex = 31;
            // 
            // lblDisableBadgeText
            // 
            this.lblDisableBadgeText.Location = new System.Drawing.Point(48, 180);
            this.lblDisableBadgeText.Name = "lblDisableBadgeText";
            this.lblDisableBadgeText.Size = new System.Drawing.Size(174, 29);
            this.lblDisableBadgeText.TabIndex = 32;
            // 
            // EmployeeSettingsBadgeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblDisableBadgeText);
            this.Controls.Add(this.btnBadgeDisableCheck);
            this.Controls.Add(this.lblCurrentBadgeActual);
            this.Controls.Add(this.lblCurrentText);
            this.Controls.Add(this.header);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnDeleteBadge);
            this.Controls.Add(this.btnChangeBadge);
            this.Name = "EmployeeSettingsBadgeView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton btnChangeBadge;
        private ImageButton btnDeleteBadge;
        private ImageButton btnBack;
        private ImageButton header;
        private ImageButton lblCurrentText;
        private ImageButton lblCurrentBadgeActual;
        private ImageButton btnBadgeDisableCheck;
        private ImageButton lblDisableBadgeText;
    }
}
