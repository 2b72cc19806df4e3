using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PC600.Shell
{
    partial class WiFiView
    {
        private IContainer components;
        private ImageButton btnBack;
        private ImageButton header;
        private ImageButton ssid4;
        private ImageButton ssid3;
        private ImageButton ssid2;
        private ImageButton ssid1;
        private ImageButton btnDown;
        private ImageButton btnUp;
        private ImageButton ssid5;
        private ImageButton enableDisable;
        private ImageButton enabledLabel;

        private void InitializeComponent()
        {
            this.btnBack = new ImageButton();
            this.header = new ImageButton();
            this.ssid4 = new ImageButton();
            this.ssid3 = new ImageButton();
            this.ssid2 = new ImageButton();
            this.ssid1 = new ImageButton();
            this.btnDown = new ImageButton();
            this.btnUp = new ImageButton();
            this.ssid5 = new ImageButton();
            this.enableDisable = new ImageButton();
            this.enabledLabel = new ImageButton();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new Point(10, 270);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(76, 35);
            this.btnBack.TabIndex = 15;
            // 
            // header
            // 
            this.header.Location = new Point(11, 0);
            this.header.Name = "header";
            this.header.Size = new Size(216, 29);
            this.header.TabIndex = 25;
            // 
            // ssid4
            // 
            this.ssid4.Location = new Point(10, 172);
            this.ssid4.Name = "ssid4";
            this.ssid4.Size = new Size(180, 35);
            this.ssid4.TabIndex = 24;
            this.ssid4.Visible = false;
            // 
            // ssid3
            // 
            this.ssid3.Location = new Point(10, 128);
            this.ssid3.Name = "ssid3";
            this.ssid3.Size = new Size(180, 35);
            this.ssid3.TabIndex = 23;
            this.ssid3.Visible = false;
            // 
            // ssid2
            // 
            this.ssid2.Location = new Point(10, 85);
            this.ssid2.Name = "ssid2";
            this.ssid2.Size = new Size(180, 35);
            this.ssid2.TabIndex = 22;
            this.ssid2.Visible = false;
            // 
            // ssid1
            // 
            this.ssid1.Location = new Point(10, 42);
            this.ssid1.Name = "ssid1";
            this.ssid1.Size = new Size(180, 35);
            this.ssid1.TabIndex = 21;
            this.ssid1.Visible = false;
            // 
            // btnDown
            // 
            this.btnDown.Location = new Point(203, 216);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(24, 35);
            this.btnDown.TabIndex = 19;
            // 
            // btnUp
            // 
            this.btnUp.Location = new Point(203, 42);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(24, 35);
            this.btnUp.TabIndex = 18;
            // 
            // ssid5
            // 
            this.ssid5.Location = new Point(10, 216);
            this.ssid5.Name = "ssid5";
            this.ssid5.Size = new Size(180, 35);
            this.ssid5.TabIndex = 26;
            this.ssid5.Visible = false;
            // 
            // enableDisable
            // 
            this.enableDisable.Location = new Point(127, 277);
            this.enableDisable.Name = "enableDisable";
            this.enableDisable.Size = new Size(100, 28);
            this.enableDisable.TabIndex = 27;
            // 
            // enabledLabel
            // 
            this.enabledLabel.Location = new Point(127, 257);
            this.enabledLabel.Name = "enabledLabel";
            this.enabledLabel.Size = new Size(100, 20);
            this.enabledLabel.TabIndex = 28;
            // 
            // WiFiView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.enabledLabel);
            this.Controls.Add(this.enableDisable);
            this.Controls.Add(this.ssid5);
            this.Controls.Add(this.header);
            this.Controls.Add(this.ssid4);
            this.Controls.Add(this.ssid3);
            this.Controls.Add(this.ssid2);
            this.Controls.Add(this.ssid1);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnBack);
            this.Name = "WiFiView";
            this.Size = new Size(240, 320);
            this.ResumeLayout(false);
        }
    }
}
