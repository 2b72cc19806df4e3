using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;

namespace PC600.Shell
{
  public partial class AdminDeviceInfoView
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private ImageButton btnBack;
    private ImageButton lblHeader;
    private ImageButton lblMemoryLoad;
    private ImageButton lblDeviceID;
    private ImageButton lblCompanyName;
    private ImageButton lblUsedSpace;
    private ImageButton lblAppVersion;
    private ImageButton btnUpdateCheck;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnBack = new PC600.Shell.ImageButton();
      this.lblHeader = new PC600.Shell.ImageButton();
      this.lblMemoryLoad = new PC600.Shell.ImageButton();
      this.lblDeviceID = new PC600.Shell.ImageButton();
      this.lblCompanyName = new PC600.Shell.ImageButton();
      this.lblUsedSpace = new PC600.Shell.ImageButton();
      this.lblAppVersion = new PC600.Shell.ImageButton();
      this.btnUpdateCheck = new PC600.Shell.ImageButton();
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
      // lblMemoryLoad
      // 
      this.lblMemoryLoad.Location = new System.Drawing.Point(9, 146);
      this.lblMemoryLoad.Name = "lblMemoryLoad";
      this.lblMemoryLoad.Size = new System.Drawing.Size(218, 20);
      this.lblMemoryLoad.TabIndex = 15;
      // 
      // lblDeviceID
      // 
      this.lblDeviceID.Location = new System.Drawing.Point(9, 110);
      this.lblDeviceID.Name = "lblDeviceID";
      this.lblDeviceID.Size = new System.Drawing.Size(218, 20);
      this.lblDeviceID.TabIndex = 16;
      // 
      // lblCompanyName
      // 
      this.lblCompanyName.Location = new System.Drawing.Point(9, 74);
      this.lblCompanyName.Name = "lblCompanyName";
      this.lblCompanyName.Size = new System.Drawing.Size(218, 20);
      this.lblCompanyName.TabIndex = 17;
      // 
      // lblUsedSpace
      // 
      this.lblUsedSpace.Location = new System.Drawing.Point(9, 182);
      this.lblUsedSpace.Name = "lblUsedSpace";
      this.lblUsedSpace.Size = new System.Drawing.Size(218, 20);
      this.lblUsedSpace.TabIndex = 18;
      // 
      // lblAppVersion
      // 
      this.lblAppVersion.Location = new System.Drawing.Point(167, 284);
      this.lblAppVersion.Name = "lblAppVersion";
      this.lblAppVersion.Size = new System.Drawing.Size(60, 20);
      this.lblAppVersion.TabIndex = 18;
      // 
      // btnUpdateCheck
      // 
      this.btnUpdateCheck.Location = new System.Drawing.Point(12, 231);
      this.btnUpdateCheck.Name = "btnUpdateCheck";
      this.btnUpdateCheck.Size = new System.Drawing.Size(216, 35);
      this.btnUpdateCheck.TabIndex = 19;
      // 
      // AdminDeviceInfoView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.btnUpdateCheck);
      this.Controls.Add(this.lblUsedSpace);
      this.Controls.Add(this.lblCompanyName);
      this.Controls.Add(this.lblDeviceID);
      this.Controls.Add(this.lblMemoryLoad);
      this.Controls.Add(this.lblAppVersion);
      this.Controls.Add(this.lblHeader);
      this.Controls.Add(this.btnBack);
      this.Name = "AdminDeviceInfoView";
      this.Size = new System.Drawing.Size(240, 320);
      this.ResumeLayout(false);
    }

    #endregion

  }
}
