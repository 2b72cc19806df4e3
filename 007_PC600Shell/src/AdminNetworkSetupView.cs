/*
 * Shows the network settings of the presenter's last NIC (IP, subnet mask, gateway, DHCP state) on
 * a touch admin screen, and lets the user toggle DHCP or open the screens that edit each address.
 * The constructor sets images, fonts and click handlers, and subscribes to the presenter's IP
 * change event. UpdateInfo is the single refresh path: it runs on activation, on the IP change
 * event after marshalling to the UI thread, and when the DHCP toggle's polling timer stops.
 * UpdateInfo caches the fetched settings in mLastNetworkInfo, which the DHCP toggle then changes
 * and sends back. UpdateBackground rebuilds the background and the label images after each
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using OpenNETCF.Extensions;
using OpenNETCF.Net;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;
using OpenNETCF.IoC;

namespace PC600.Shell
{
    public class AdminNetworkSetupView : ViewBaseAdmin
    {
        /// <summary>
        /// OpenNETCF.IoC picks this constructor and supplies each ServiceDependency parameter from
        /// its service registry.
        /// </summary>
        [InjectionConstructor]
        public AdminNetworkSetupView([ServiceDependency] IAdminMenuPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService, [ServiceDependency] IWiFiService networkService)
            : base(true)
        {
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;
            NetworkService = networkService;

            // InitializeComponent must come first, because RedrawStrings and the lines below write
            // to the controls it creates.
            InitializeComponent();
            RedrawStrings();

            btnBack.UpImage = Resources.BackButtonUP;
            btnBack.DownImage = Resources.BackButtonDWN;
            btnBack.Click += (s, e) => Presenter.RequestAdminHome();

            btnIPAddress.UpImage = btnSubnet.UpImage = btnGateway.UpImage = Resources.Admin_NetB_ButtonsUP;
            btnIPAddress.DownImage = btnSubnet.DownImage = btnGateway.DownImage = Resources.Admin_NetB_ButtonsDWN;

            btnIPAddress.Font = btnSubnet.Font = btnGateway.Font = GraphicsConfiguration.TitleTextFont;

            // The three address labels use the standard text font at one size unit smaller. Each
            // label gets its own Font object.
            lblSubnet.Font = new Font(GraphicsConfiguration.StandardTextFont.Name, GraphicsConfiguration.StandardTextFont.Size - 1f, GraphicsConfiguration.StandardTextFont.Style);
            lblGateway.Font = new Font(GraphicsConfiguration.StandardTextFont.Name, GraphicsConfiguration.StandardTextFont.Size - 1f, GraphicsConfiguration.StandardTextFont.Style);
            lblIP.Font = new Font(GraphicsConfiguration.StandardTextFont.Name, GraphicsConfiguration.StandardTextFont.Size - 1f, GraphicsConfiguration.StandardTextFont.Style);
            lblDHCPEnabled.Font = GraphicsConfiguration.StandardTextFont;
            lblHeader.Font = GraphicsConfiguration.ButtonTextFont;
            btnIPAddress.UpTextColor = btnSubnet.UpTextColor = btnGateway.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            btnIPAddress.DownTextColor = btnSubnet.DownTextColor = btnGateway.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;
            lblHeader.UpTextColor = lblSubnet.UpTextColor = lblDHCPEnabled.UpTextColor = lblGateway.UpTextColor = lblIP.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
            // Disabling the five label controls stops them taking taps, so they show text only.
            lblHeader.Enabled=lblSubnet.Enabled=lblDHCPEnabled.Enabled=lblGateway.Enabled=lblIP.Enabled = false;
            btnDHCPSwitch.Click += new EventHandler(btnDHCPSwitch_Click);
            btnIPAddress.Click += new EventHandler(btnIPAddress_Click);
            btnSubnet.Click += new EventHandler(btnSubnet_Click);
            btnGateway.Click += new EventHandler(btnGateway_Click);


            btnIPAddress.DownImage = btnSubnet.DownImage = btnGateway.DownImage = Resources.Admin_NetB_ButtonsDWN;

            btnIPAddress.Font = btnSubnet.Font = btnGateway.Font = GraphicsConfiguration.TitleTextFont;


            // The designer creates the wifi button hidden. It is shown, and its click handler
            // attached, only when the service reports WiFi support.
            if (NetworkService.WiFiSupported == true)
            {
                wifi.Font = GraphicsConfiguration.TitleTextFont;
                wifi.UpImage = Resources.Admin_NetB_ButtonsUP;
                wifi.DownImage = Resources.Admin_NetB_ButtonsDWN;
                wifi.Click += new EventHandler(wifi_Click);
                wifi.Visible = true;
            }

            // The presenter may raise this event off the UI thread, so the handler marshals before
            // touching controls.
            presenter.IPAddressChanged += new EventHandler<OpenNETCF.GenericEventArgs<System.Net.IPAddress>>(presenter_IPAddressChanged);

        }

        private void wifi_Click(object sender, EventArgs e)
        {
            Presenter.RequestWifiConfigView();
        }

        void presenter_IPAddressChanged(object sender, OpenNETCF.GenericEventArgs<System.Net.IPAddress> e)
        {
            try
            {
                // Once the view is disposed, BeginInvoke would throw, so the event is ignored.
                if (IsDisposed)
                {
                    return;
                }

                // BeginInvoke posts this same handler with the same arguments to the UI thread
                // without blocking the raising thread. On that second pass InvokeRequired is false
                // and UpdateInfo runs.
                if (this.InvokeRequired)
                {
                    BeginInvoke(new EventHandler<OpenNETCF.GenericEventArgs<System.Net.IPAddress>>(presenter_IPAddressChanged), new object[] { sender, e });
                    return;
                }

                UpdateInfo();
            }
            catch
            {

            }
        }

        private IAdminMenuPresenter Presenter
        {
            get;
            set;
        }

        private IGraphicsConfiguration GraphicsConfiguration
        {
            get;
            set;
        }

        private IWiFiService NetworkService
        {
            get;
            set;
        }

        private string employeeName=string.Empty;

        /// <summary>
        /// Refreshes the shown settings every time the view is activated.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();

            UpdateInfo();
        }

        public override void OnScreenTimeout()
        {
            // Only a visible view forwards the screen timeout to the presenter.
            if (this.Visible == false)
                return;
            Presenter.ScreenTimeout();
        }

        /// <summary>
        /// Copy of the background resource, loaded on the first UpdateBackground call and reused as
        /// the base of each rebuilt background.
        /// </summary>
        private System.Drawing.Image m_originalBackground;
        /// <summary>
        /// The last non-null settings read by UpdateInfo. While it is null, the DHCP toggle does
        /// nothing.
        /// </summary>
        private NetworkInformation mLastNetworkInfo;
        /// <summary>
        /// The polling timer started by the DHCP toggle, or null when no poll is running.
        /// </summary>
        private Timer pendingTimer;

        /// <summary>
        /// Builds a new bitmap from the cached background and draws the background resource over
        /// it, then sets the result as BackgroundImage. Any label without an UpImage then gets a
        /// crop of that bitmap taken at the label's own position, so it blends into the background.
        /// A label keeps its crop once set, so the crop is made only on the first call for each
        /// label.
        /// </summary>
        private void UpdateBackground()
        {
            if (m_originalBackground==null)
            {
                m_originalBackground = Resources.Admin_NetworkB2_bkgd;
            }

            Bitmap bkgd = Resources.Admin_NetworkB2_bkgd;
            Bitmap bm = new Bitmap(m_originalBackground);

            using (SolidBrush blankBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                using(System.Drawing.Graphics graph = Graphics.FromImage(bm))
                {
					ImageAttributes attribs = new ImageAttributes();
                    // The low and high key colours are equal, so only pixels of exactly that
                    // magenta are left undrawn.
                    attribs.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                    System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0,0,bkgd.Width, bkgd.Height);
                    graph.DrawImage(bkgd,rect,0,0,rect.Width,rect.Height,GraphicsUnit.Pixel,attribs);
                }
            }

            BackgroundImage = bm;

            List<ImageButton> labels = new List<ImageButton>() { lblSubnet, lblHeader, lblIP, lblDHCPEnabled, lblGateway };
            foreach (var label in labels)
            {
                if (label.UpImage == null)
                {
                    Bitmap labelBkgd = new Bitmap(label.Width, label.Height);
                    using (System.Drawing.Graphics labelGraph = System.Drawing.Graphics.FromImage(labelBkgd))
                    {
                        labelGraph.DrawImage(bm, 0, 0, new Rectangle(label.Left, label.Top, label.Width, label.Height), GraphicsUnit.Pixel);
                    }
                    label.UpImage = labelBkgd;
                }
            }
            if (mLastNetworkInfo != null && mLastNetworkInfo.bDHCP == false)
            {
                List<ImageButton> buttons = new List<ImageButton>();
                buttons.Add(btnIPAddress);
                buttons.Add(btnSubnet);
                buttons.Add(btnGateway);
                foreach (var button in labels)
                {
                    if (button.UpImage == null)
                    {
                        Bitmap labelBkgd = new Bitmap(button.Width, button.Height);
                        using (System.Drawing.Graphics labelGraph = System.Drawing.Graphics.FromImage(labelBkgd))
                        {
                            labelGraph.DrawImage(Resources.Admin_DeviceBkgd, 0, 0, new Rectangle(button.Left, button.Top, button.Width, button.Height), GraphicsUnit.Pixel);
                        }
                        button.UpImage = labelBkgd;
                    }
                }
            }

        }
        /// <summary>
        /// Poll budget for the DHCP toggle. At 500 ms per tick the counter runs 40, 39 … 0, -1, and
        /// the check sees -1 on the 42nd tick, so the poll gives up after about 21 seconds.
        /// </summary>
        private const int IP_CHECK_TICKS = 40;

        /// <summary>
        /// Flips the cached DHCP flag and clears the three addresses before sending the settings
        /// for the last NIC. It then polls every 500 ms until an IP address is reported or the
        /// budget runs out, and calls UpdateInfo at that point.
        /// </summary>
        void btnDHCPSwitch_Click(object sender, EventArgs e)
        {
            if (mLastNetworkInfo == null)
            {
                return;
            }
            mLastNetworkInfo.bDHCP = !mLastNetworkInfo.bDHCP;
            // With the addresses cleared, the object sent carries the new DHCP flag and null
            // addresses, and the poll below can tell when a new IP appears.
            mLastNetworkInfo.ip = null;
            mLastNetworkInfo.subnet = null;
            mLastNetworkInfo.gateway = null;
            
            // Environment.TickCount is in milliseconds, so the logged difference is the time
            // SetNetworkInfo took.
            int ticks = Environment.TickCount;

            // The thread runs at Highest priority from here until the old priority is restored
            // after the timer is started.
            System.Threading.ThreadPriority nOldPriority = System.Threading.Thread.CurrentThread.Priority;
            System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Highest;
            
            Presenter.SetNetworkInfo(Presenter.LastNIC, mLastNetworkInfo);
            
            int otherTicks = Environment.TickCount;
            
            NETLogger.NetLogger.Instance.WriteLine("SetNetInfo ticks: " + (otherTicks - ticks).ToString());
            
            // Stops and releases any earlier poll, so two timers never both refresh the view.
            if (pendingTimer!=null)
            {
                try
                {
                    pendingTimer.Enabled = false;
                    pendingTimer.Dispose();
                    pendingTimer = null;
                }
                catch
                {
                }
            }
            
            
            // A Forms timer raises Tick on the UI thread, so the handler can call UpdateInfo
            // directly.
            var m_tmrTimeout = new System.Windows.Forms.Timer();
            m_tmrTimeout.Interval = 500;
            int tmrTicksAllowed = IP_CHECK_TICKS;
            // The closure keeps its own countdown and its own timer, so each toggle has its own
            // budget.
            m_tmrTimeout.Tick += delegate
            {
                NetworkInformation info = Presenter.GetNetworkInfo(Presenter.LastNIC);
                if (info != null)
                {
                    // Stops on the first tick that reports an IP, or once the countdown has gone
                    // below zero. A null result from GetNetworkInfo still uses up a tick.
                    if (info.ip != null || tmrTicksAllowed < 0)
                    {
                        m_tmrTimeout.Enabled = false;
                        m_tmrTimeout.Dispose();
                        pendingTimer = null;
                        UpdateInfo();
                        return;
                    }
                }
                tmrTicksAllowed--;
            };
            pendingTimer = m_tmrTimeout;
            m_tmrTimeout.Enabled = true;
            System.Threading.Thread.CurrentThread.Priority = nOldPriority;
        }

        void btnGateway_Click(object sender, EventArgs e)
        {
            Presenter.RequestNetworkSetupGatewayView();
        }

        void btnSubnet_Click(object sender, EventArgs e)
        {
            Presenter.RequestNetworkSetupSubnetView();
        }

        void btnIPAddress_Click(object sender, EventArgs e)
        {
            Presenter.RequestNetworkSetupIPView();
        }

        /// <summary>
        /// Layout is suspended during the refresh and resumed in finally, even if an exception is
        /// thrown. If GetNetworkInfo returns null, all three labels are set to empty text, and both
        /// the cache and the DHCP controls keep their previous state.
        /// </summary>
        private void UpdateInfo()
        {
            this.SuspendLayout();
            try
            {
                string strError = StringService.GetString("ZeroIPv4");

                string szIP = string.Empty;
                string szSubnet = string.Empty;
                string szGateway = string.Empty;

                NetworkInformation info = Presenter.GetNetworkInfo(Presenter.LastNIC);
                if (info != null)
                {
                    mLastNetworkInfo = info;
                    // Any address that is missing shows the localized "ZeroIPv4" string instead.
                    szIP = info.ip != null ? info.ip.ToString() : strError;
                    szSubnet = info.subnet != null ? info.subnet.ToString() : strError;
                    szGateway = info.gateway != null ? info.gateway.ToString() : strError;
                    if (szIP == "0.0.0.0" && szSubnet == "0.0.0.0")
                    {
                        szGateway = "0.0.0.0";
                    }
                    ShowDHCPControls(info.bDHCP);
                }
                
                lblIP.LeftText = szIP;
                lblSubnet.LeftText = szSubnet;
                lblGateway.LeftText = szGateway;
                // The background is rebuilt after the cache is updated, so UpdateBackground sees
                // the current DHCP flag.
                UpdateBackground();
                Refresh();
            }
            finally
            {
                this.ResumeLayout();
            }

        }

        /// <summary>
        /// A true argument means DHCP is on. The three address buttons are then disabled, lose
        /// their button image and use label text colour, so they look like plain text. When DHCP is
        /// off they become normal edit buttons again. The switch uses the same image for up and
        /// down, chosen by the state.
        /// </summary>
        private void ShowDHCPControls(bool enabled)
        {
            btnGateway.Enabled = btnIPAddress.Enabled = btnSubnet.Enabled = !enabled;
            btnDHCPSwitch.UpImage = btnDHCPSwitch.DownImage = enabled ? Resources.Admin_ClockOn : Resources.Admin_ClockOff;
            if (enabled)
            {
                btnIPAddress.UpImage = btnSubnet.UpImage = btnGateway.UpImage = null;
                btnIPAddress.UpTextColor = btnSubnet.UpTextColor = btnGateway.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
            }
            else
            {
                btnIPAddress.UpImage = btnSubnet.UpImage = btnGateway.UpImage = Resources.Admin_NetB_ButtonsUP;
                btnIPAddress.UpTextColor = btnSubnet.UpTextColor = btnGateway.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            }

        }

        /// <summary>
        /// Fills each control's text from the string service by key, including the wifi button even
        /// when it is hidden, before the base class redraws its own strings.
        /// </summary>
        protected override void RedrawStrings()
        {
            btnIPAddress.CenterText = StringService.GetString("IPAddress");
            btnSubnet.CenterText = StringService.GetString("SubnetMask");
            btnGateway.CenterText = StringService.GetString("Gateway");
            lblDHCPEnabled.LeftText = StringService.GetString("DHCP");
            lblHeader.CenterText = StringService.GetString("NetworkSetup");

            wifi.CenterText = StringService.GetString("WiFi");


            base.RedrawStrings();
        }

        /// <summary>
        /// Releases the designer container when disposing, then defers to the base class.
        /// </summary>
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
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ImageButton btnBack;
        private ImageButton lblHeader;
        private ImageButton btnDHCPSwitch;
        private ImageButton btnIPAddress;
        private ImageButton btnSubnet;
        private ImageButton btnGateway;
        private ImageButton lblDHCPEnabled;
        private ImageButton lblIP;
        private ImageButton lblSubnet;
        private ImageButton lblGateway;
        private ImageButton wifi;
        /// <summary>
        /// Lays out a 240 by 320 view scaled for 96 DPI. The edit buttons sit in a left column 42
        /// pixels apart, and each value label sits to the right of its button.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new ImageButton();
            this.lblHeader = new ImageButton();
            this.btnDHCPSwitch = new ImageButton();
            this.btnIPAddress = new ImageButton();
            this.btnSubnet = new ImageButton();
            this.btnGateway = new ImageButton();
            this.lblDHCPEnabled = new ImageButton();
            this.lblIP = new ImageButton();
            this.lblSubnet = new ImageButton();
            this.lblGateway = new ImageButton();
            this.wifi = new ImageButton();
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
            // btnDHCPSwitch
            // 
            this.btnDHCPSwitch.Location = new System.Drawing.Point(18, 96);
            this.btnDHCPSwitch.Name = "btnDHCPSwitch";
            this.btnDHCPSwitch.Size = new System.Drawing.Size(94, 35);
            this.btnDHCPSwitch.TabIndex = 15;
            // 
            // btnIPAddress
            // 
            this.btnIPAddress.Location = new System.Drawing.Point(18, 138);
            this.btnIPAddress.Name = "btnIPAddress";
            this.btnIPAddress.Size = new System.Drawing.Size(94, 35);
            this.btnIPAddress.TabIndex = 16;
            // 
            // btnSubnet
            // 
            this.btnSubnet.Location = new System.Drawing.Point(18, 180);
            this.btnSubnet.Name = "btnSubnet";
            this.btnSubnet.Size = new System.Drawing.Size(94, 35);
            this.btnSubnet.TabIndex = 17;
            // 
            // btnGateway
            // 
            this.btnGateway.Location = new System.Drawing.Point(18, 222);
            this.btnGateway.Name = "btnGateway";
            this.btnGateway.Size = new System.Drawing.Size(94, 35);
            this.btnGateway.TabIndex = 18;
            // 
            // lblDHCPEnabled
            // 
            this.lblDHCPEnabled.Location = new System.Drawing.Point(124, 104);
            this.lblDHCPEnabled.Name = "lblDHCPEnabled";
            this.lblDHCPEnabled.Size = new System.Drawing.Size(102, 20);
            this.lblDHCPEnabled.TabIndex = 5;
            // 
            // lblIP
            // 
            this.lblIP.Location = new System.Drawing.Point(124, 146);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(102, 20);
            this.lblIP.TabIndex = 4;
            // 
            // lblSubnet
            // 
            this.lblSubnet.Location = new System.Drawing.Point(124, 188);
            this.lblSubnet.Name = "lblSubnet";
            this.lblSubnet.Size = new System.Drawing.Size(102, 20);
            this.lblSubnet.TabIndex = 3;
            // 
            // lblGateway
            // 
            this.lblGateway.Location = new System.Drawing.Point(124, 228);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(102, 20);
            this.lblGateway.TabIndex = 2;
            // 
            // wifi
            // 
            this.wifi.Location = new System.Drawing.Point(124, 47);
            this.wifi.Name = "wifi";
            this.wifi.Size = new System.Drawing.Size(94, 35);
            this.wifi.TabIndex = 21;
            this.wifi.Visible = false;
            // 
            // AdminNetworkSetupView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.wifi);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblGateway);
            this.Controls.Add(this.lblSubnet);
            this.Controls.Add(this.lblIP);
            this.Controls.Add(this.lblDHCPEnabled);
            this.Controls.Add(this.btnGateway);
            this.Controls.Add(this.btnSubnet);
            this.Controls.Add(this.btnIPAddress);
            this.Controls.Add(this.btnDHCPSwitch);
            this.Controls.Add(this.btnBack);
            this.Name = "AdminNetworkSetupView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
