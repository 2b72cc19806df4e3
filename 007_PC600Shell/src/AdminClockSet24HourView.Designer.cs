namespace PC600.Shell
{
  partial class AdminClockSet24HourView
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private ImageButton btnOK;
    private ImageButton btnCancel;
    private ImageButton header;
    private ImageButton btnMinDown;
    private ImageButton btnHourDown;
    private ImageButton btnMinUp;
    private ImageButton btnHourUp;
    private ImageButton lblMin, lblHour;
    private ImageButton lblMessage;

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnOK = new PC600.Shell.ImageButton();
      this.btnCancel = new PC600.Shell.ImageButton();
      this.header = new PC600.Shell.ImageButton();
      this.btnMinDown = new PC600.Shell.ImageButton();
      this.btnHourDown = new PC600.Shell.ImageButton();
      this.btnMinUp = new PC600.Shell.ImageButton();
      this.btnHourUp = new PC600.Shell.ImageButton();
      this.lblMin = new PC600.Shell.ImageButton();
      this.lblHour = new PC600.Shell.ImageButton();
      this.lblMessage = new PC600.Shell.ImageButton();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(158, 276);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(76, 35);
      this.btnOK.TabIndex = 1;
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(9, 276);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(76, 35);
      this.btnCancel.TabIndex = 0;
      // 
      // header
      // 
      this.header.Location = new System.Drawing.Point(9, 5);
      this.header.Name = "header";
      this.header.Size = new System.Drawing.Size(218, 20);
      this.header.TabIndex = HEADER_MAX_CHARS;
      // 
      // btnMinDown
      // 
      this.btnMinDown.Location = new System.Drawing.Point(147, 198);
      this.btnMinDown.Name = "btnMinDown";
      this.btnMinDown.Size = new System.Drawing.Size(49, 25);
      this.btnMinDown.TabIndex = 34;
      // 
      // btnHourDown
      // 
      this.btnHourDown.Location = new System.Drawing.Point(44, 198);
      this.btnHourDown.Name = "btnHourDown";
      this.btnHourDown.Size = new System.Drawing.Size(49, 25);
      this.btnHourDown.TabIndex = 33;
      // 
      // btnMinUp
      // 
      this.btnMinUp.Location = new System.Drawing.Point(147, 101);
      this.btnMinUp.Name = "btnMinUp";
      this.btnMinUp.Size = new System.Drawing.Size(49, 25);
      this.btnMinUp.TabIndex = 32;
      // 
      // btnHourUp
      // 
      this.btnHourUp.Location = new System.Drawing.Point(44, 101);
      this.btnHourUp.Name = "btnHourUp";
      this.btnHourUp.Size = new System.Drawing.Size(49, 25);
      this.btnHourUp.TabIndex = 31;
      // 
      // lblMin
      // 
      this.lblMin.Location = new System.Drawing.Point(142, 136);
      this.lblMin.Name = "lblMin";
      this.lblMin.Size = new System.Drawing.Size(60, 50);
      this.lblMin.TabIndex = 36;
      // 
      // lblHour
      // 
      this.lblHour.Location = new System.Drawing.Point(39, 136);
      this.lblHour.Name = "lblHour";
      this.lblHour.Size = new System.Drawing.Size(60, 50);
      this.lblHour.TabIndex = 37;
      // 
      // lblMessage
      // 
      this.lblMessage.Location = new System.Drawing.Point(9, 61);
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size(218, 20);
      this.lblMessage.TabIndex = 38;
      // 
      // AdminClockSet24HourView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.lblMessage);
      this.Controls.Add(this.btnMinDown);
      this.Controls.Add(this.btnHourDown);
      this.Controls.Add(this.btnMinUp);
      this.Controls.Add(this.btnHourUp);
      this.Controls.Add(this.lblMin);
      this.Controls.Add(this.lblHour);
      this.Controls.Add(this.header);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Name = "AdminClockSet24HourView";
      this.Size = new System.Drawing.Size(240, 320);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
