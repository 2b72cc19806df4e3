/*
 * Shows the device's time zones as pages of seven buttons for the admin menu, lets the user
 * highlight one and hands the choice to the presenter on OK. The zone list is read once from the
 * time service in the constructor. OnActivated opens on the page that holds the presenter's
 * current zone, and the arrow buttons move a whole page at a time. ShowTimeZones fills the
 * buttons, and SelectTZButton redraws them from the shared highlighted zone. Back leaves without
 * saving, and OK saves if a zone is highlighted, then returns to the time setup view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OpenNETCF.WindowsCE;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;

namespace PC600.Shell
{
    public class AdminTimeZonePickerView : ViewBaseAdmin
    {
        private const int BUTTON_MARGIN = 10;
        private const string ELLIPSIS = "...";

        [InjectionConstructor]
        public AdminTimeZonePickerView([ServiceDependency] IAdminMenuPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService, [ServiceDependency] ITimeService timeService)
            : base(true)
        {
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;
            TimeService = timeService;
            // The controls must exist before RedrawStrings sets header and OK text and before the
            // images, fonts and handlers below are assigned.
            InitializeComponent();
            RedrawStrings();

            // Scroller 
            btnScrollUp.UpImage = Properties.Resources.uparrow_up;
            btnScrollUp.DownImage = Properties.Resources.uparrow_down;
            btnScrollDown.UpImage = Properties.Resources.dwnarrow_up;
            btnScrollDown.DownImage = Properties.Resources.dwnarrow_dwn;

            // Time zone button
            btnTZ1.UpImage = btnTZ2.UpImage = btnTZ3.UpImage = btnTZ4.UpImage = btnTZ5.UpImage = btnTZ6.UpImage = btnTZ7.UpImage = Properties.Resources.TimeZone_ButtonUP;
            btnTZ1.DownImage = btnTZ2.DownImage = btnTZ3.DownImage = btnTZ4.DownImage = btnTZ5.DownImage = btnTZ6.DownImage = btnTZ7.DownImage = Properties.Resources.TimeZone_ButtonDWN;
            btnTZ1.Font = btnTZ2.Font = btnTZ3.Font = btnTZ4.Font = btnTZ5.Font = btnTZ6.Font = btnTZ7.Font = GraphicsConfiguration.StandardTextFont;
            btnTZ1.LeftMargin = btnTZ2.LeftMargin = btnTZ3.LeftMargin = btnTZ4.LeftMargin = btnTZ5.LeftMargin = btnTZ6.LeftMargin = btnTZ7.LeftMargin = BUTTON_MARGIN;
            btnTZ1.Click += btnHighlight_Click;
            btnTZ2.Click += btnHighlight_Click;
            btnTZ3.Click += btnHighlight_Click;
            btnTZ4.Click += btnHighlight_Click;
            btnTZ5.Click += btnHighlight_Click;
            btnTZ6.Click += btnHighlight_Click;
            btnTZ7.Click += btnHighlight_Click;

            // The arrows are bound to MouseDown, so a page turns as soon as the arrow is pressed
            // rather than on release.
            btnScrollUp.MouseDown += btnScrollUp_Click;
            btnScrollDown.MouseDown += btnScrollDown_Click;

            // Bottom buttons 
            btnBack.UpImage = Properties.Resources.BackButtonUP;
            btnBack.DownImage = Properties.Resources.BackButtonDWN;
            btnOK.UpImage = Properties.Resources.OK_UP;
            btnOK.DownImage = Properties.Resources.OK_DWN;
            btnOK.Font = GraphicsConfiguration.ButtonTextFont;
            m_allTimeZones = timeService.TimeZoneCollection;
            UpdateBackground();
            btnBack.Click += delegate { Presenter.RequestTimeSetupView(); };
            btnOK.Click += btnSave_Click;

            // Header 
            lblHeader.Font = GraphicsConfiguration.ButtonTextFont;
            lblHeader.UpTextColor = GraphicsConfiguration.SystemTextColorLight;

            // Button Lists 
            buttonScroller = RootWorkItem.Items.AddNew<ListScroller>();
            buttonScroller.Attach(new List<ImageButton>()
			{btnScrollUp, btnScrollDown});
        }
        #region Properties 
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

        #endregion 
        #region UI Event handlers 
        /// <summary>
        /// Moves forward one page only if the new top index still points inside the list. With 20
        /// zones, top 7 becomes 14 because 14 &lt; 20, but top 14 stays put because 21 is not below
        /// 20. The list is redrawn only if the top index changed.
        /// </summary>
        private void btnScrollDown_Click(object sender, EventArgs e)
        {
            int firstItemIndex = m_topListIndex;
            int itemIndex = m_topListIndex;
            if ((itemIndex += TZ_SHOWN) < (m_allTimeZones == null ? 0 : m_allTimeZones.Count))
            {
                m_topListIndex = itemIndex;
            }

            if (firstItemIndex != m_topListIndex)
            {
                ShowTimeZones(m_topListIndex);
            }
        }

        /// <summary>
        /// Moves back one page only if the result is not negative, so from top 7 it goes to 0 and
        /// from top 0 it stays put. Nothing is redrawn when the index is unchanged.
        /// </summary>
        private void btnScrollUp_Click(object sender, EventArgs e)
        {
            int firstItemIndex = m_topListIndex;
            int itemIndex = m_topListIndex;
            if ((itemIndex -= TZ_SHOWN) >= 0)
            {
                m_topListIndex = itemIndex;
            }

            if (firstItemIndex != m_topListIndex)
            {
                ShowTimeZones(m_topListIndex);
            }
        }

        /// <summary>
        /// Uses the first non-empty name in this order: display name, daylight name, then standard
        /// name. That name is converted by TimeZoneNameToStore and passed with the zone to the
        /// presenter. The view returns to time setup even when nothing is highlighted, so OK with
        /// no selection acts like Back.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (m_tzHighlighted != null)
            {
                string name = string.Empty;
                if (!string.IsNullOrEmpty(m_tzHighlighted.DisplayName))
                {
                    name = StringService.TimeZoneNameToStore(m_tzHighlighted.DisplayName);
                }
                else if (!string.IsNullOrEmpty(m_tzHighlighted.DaylightName))
                {
                    name = StringService.TimeZoneNameToStore(m_tzHighlighted.DaylightName);
                }
                else
                {
                    name = StringService.TimeZoneNameToStore(m_tzHighlighted.StandardName);
                }

                Presenter.SetTimeZone(m_tzHighlighted, name);
            }

            Presenter.RequestTimeSetupView();
        }

        /// <summary>
        /// Tags are set only in ShowTimeZones, so a button that has never shown a zone is ignored
        /// here.
        /// </summary>
        private void btnHighlight_Click(object sender, EventArgs e)
        {
            ImageButton button = sender as ImageButton;
            if (button != null && button.Tag is TimeZoneInformation)
            {
                m_tzHighlighted = button.Tag as TimeZoneInformation;
                SelectTZButton();
            }
        }
        #endregion 
        #region Overrides 
        /// <summary>
        /// Starts from the presenter's current zone and finds the page whose range [listIndex,
        /// listIndex + TZ_SHOWN) contains its index. For index 9 with seven per page, the loop
        /// passes 0 and stops at 7. If the zone is not in the list, the first page is shown.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            m_tzHighlighted = Presenter.CurrentTZ;
            int index = m_allTimeZones.IndexOf(m_tzHighlighted);
            int listIndex = 0;
            if (index != -1)
            {
                for (int i = 0; i < m_allTimeZones.Count; i++)
                {
                    if (index >= listIndex && index < listIndex + TZ_SHOWN)
                    {
                        break;
                    }

                    listIndex += TZ_SHOWN;
                }
            }

            // With an empty list, listIndex 0 is not below Count, so no page is drawn.
            if (listIndex < m_allTimeZones.Count)
            {
                ShowTimeZones(listIndex);
            }
        }

        public override void OnScreenTimeout()
        {
            // If this view is not visible, do not handle the timeout! 
            if (Visible == false)
            {
                return;
            }

            // Only a visible view passes the timeout on to the presenter.
            Presenter.ScreenTimeout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the seven buttons from firstIndex and stores it as the top index used by the
        /// scroll handlers. Slots past the end of the list are hidden. Each shown button gets its
        /// zone as Tag so selection and saving can read it back.
        /// </summary>
        private void ShowTimeZones(int firstIndex)
        {
            m_topListIndex = firstIndex;
            int lastindex = firstIndex + TZ_SHOWN;
            if (lastindex > m_allTimeZones.Count)
            {
                lastindex = m_allTimeZones.Count;
            }

            for (int i = 0; i < TZ_SHOWN; i++)
            {
                ImageButton button = null;
                // Maps slot number to button, and covers the slots 0 to 6 that TZ_SHOWN produces.
                switch (i)
                {
                    case 0:
                        button = btnTZ1;
                        break;
                    case 1:
                        button = btnTZ2;
                        break;
                    case 2:
                        button = btnTZ3;
                        break;
                    case 3:
                        button = btnTZ4;
                        break;
                    case 4:
                        button = btnTZ5;
                        break;
                    case 5:
                        button = btnTZ6;
                        break;
                    case 6:
                        button = btnTZ7;
                        break;
                    default:
                        break;
                }

                if (firstIndex + i >= m_allTimeZones.Count)
                {
                    button.Visible = false;
                }
                else
                {
                    TimeZoneInformation timeZone = (TimeZoneInformation) m_allTimeZones[firstIndex + i];
                    button.Tag = timeZone;
                    button.Visible = true;
                    string name = string.Empty;
                    if (string.IsNullOrEmpty(timeZone.DisplayName))
                    {
                        // Without a display name, the label follows the presenter's AutoDST
                        // setting and uses the daylight name when it is on and the standard name
                        // when it is off.
                        name = Presenter.AutoDST ? StringService.TimeZoneNameToDisplay(timeZone.DaylightName) : StringService.TimeZoneNameToDisplay(timeZone.StandardName);
                    }
                    else
                    {
                        name = StringService.TimeZoneNameToDisplay(timeZone.DisplayName);
                    }

                    if (string.IsNullOrEmpty(name))
                    {
                        // Fallback label built from Bias in whole hours, using integer division.
                        // Bias 300 gives "+5", and Bias -330 gives "-5" because the division
                        // truncates and negative values already carry their sign.
                        name = string.Format("[Unnamed] GMT {0}{1}", timeZone.Bias > 0 ? "+" : string.Empty, timeZone.Bias / 60);
                    }

                    button.LeftText = name;
                }
            }

            SelectTZButton();
            // Up is shown only when an earlier page exists, and down only when items remain past
            // the current page.
            btnScrollUp.Visible = btnScrollUp.Enabled = (firstIndex > 0);
            btnScrollDown.Visible = btnScrollDown.Enabled = (m_allTimeZones != null) && ((firstIndex + TZ_SHOWN) < m_allTimeZones.Count);
        }

        /// <summary>
        /// Gives the button whose Tag equals the highlighted zone under == the pressed image for
        /// both states, so it stays marked whether or not it is pressed. All other tagged buttons
        /// get the normal image.
        /// </summary>
        private void SelectTZButton()
        {
            List<ImageButton> buttons = new List<ImageButton>()
			{btnTZ1, btnTZ2, btnTZ3, btnTZ4, btnTZ5, btnTZ6, btnTZ7};
            foreach (ImageButton button in buttons)
            {
                if (button.Tag is TimeZoneInformation)
                {
                    if ((button.Tag as TimeZoneInformation) == m_tzHighlighted)
                    {
                        button.UpImage = button.DownImage = Properties.Resources.TimeZone_ButtonDWN;
                    }
                    else
                    {
                        button.UpImage = button.DownImage = Properties.Resources.TimeZone_ButtonUP;
                    }
                }
            }
        }
        #endregion 
        #region UI utilities 
        /// <summary>
        /// Keeps the first BackgroundImage in m_originalBackground, so every call draws on a fresh
        /// copy of it and not on an earlier result. Admin_Home_Bkgd is drawn over its top-left area
        /// using the configured transparency.
        /// </summary>
        private void UpdateBackground()
        {
            if (m_originalBackground == null)
            {
                m_originalBackground = BackgroundImage;
            }

            Bitmap tempImg = new Bitmap(m_originalBackground);
            using (SolidBrush transparentFillBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                using (Graphics grx = Graphics.FromImage(tempImg))
                {
                    Rectangle transparentFillRectangle = new Rectangle(0, 0, Resources.Admin_ClockBkgd.Width, Resources.Admin_Home_Bkgd.Height);
                    grx.DrawImage(Resources.Admin_Home_Bkgd, transparentFillRectangle, 0, 0, transparentFillRectangle.Width, transparentFillRectangle.Height, GraphicsUnit.Pixel, GraphicsConfiguration.Transparency);
                }
            }

            BackgroundImage = tempImg;
            // Built only once, the header image is cut from the part of Admin_Home_Bkgd that lies
            // under the header, so the label matches the backdrop behind it.
            if (lblHeader.UpImage == null)
            {
                Bitmap buttonImage = new Bitmap(lblHeader.Width, lblHeader.Height);
                using (Graphics grx = Graphics.FromImage(buttonImage))
                {
                    grx.DrawImage(Resources.Admin_Home_Bkgd, 0, 0, new Rectangle(lblHeader.Left, lblHeader.Top, lblHeader.Width, lblHeader.Height), GraphicsUnit.Pixel);
                }

                lblHeader.UpImage = buttonImage;
            }
        }

        #endregion 
        #region Strings 
        protected override void RedrawStrings()
        {
            // The strings are looked up by key through the string service, and then the base class
            // redraws its own strings.
            lblHeader.CenterText = StringService.GetString("ChooseTimeZone");
            btnOK.CenterText = StringService.GetString("OK");
            base.RedrawStrings();
        }
        #endregion 
        #region Component Designer generated code 
        private void InitializeComponent()
        {
            this.btnBack = new ImageButton();
            this.lblHeader = new ImageButton();
            this.btnTZ1 = new ImageButton();
            this.btnTZ2 = new ImageButton();
            this.btnTZ3 = new ImageButton();
            this.btnTZ4 = new ImageButton();
            this.btnTZ5 = new ImageButton();
            this.btnTZ6 = new ImageButton();
            this.btnTZ7 = new ImageButton();
            this.btnScrollUp = new ImageButton();
            this.btnScrollDown = new ImageButton();
            this.btnOK = new ImageButton();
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
            // btnTZ1
            // 
            this.btnTZ1.Location = new System.Drawing.Point(9, 47);
            this.btnTZ1.Name = "btnTZ1";
            this.btnTZ1.Size = new System.Drawing.Size(186, 25);
            this.btnTZ1.TabIndex = 41;
            // 
            // btnTZ2
            // 
            this.btnTZ2.Location = new System.Drawing.Point(9, 78);
            this.btnTZ2.Name = "btnTZ2";
            this.btnTZ2.Size = new System.Drawing.Size(186, 25);
            this.btnTZ2.TabIndex = 42;
            // 
            // btnTZ3
            // 
            this.btnTZ3.Location = new System.Drawing.Point(9, 109);
            this.btnTZ3.Name = "btnTZ3";
            this.btnTZ3.Size = new System.Drawing.Size(186, 25);
            this.btnTZ3.TabIndex = 43;
            // 
            // btnTZ4
            // 
            this.btnTZ4.Location = new System.Drawing.Point(9, 140);
            this.btnTZ4.Name = "btnTZ4";
            this.btnTZ4.Size = new System.Drawing.Size(186, 25);
            this.btnTZ4.TabIndex = 44;
            // 
            // btnTZ5
            // 
            this.btnTZ5.Location = new System.Drawing.Point(9, 171);
            this.btnTZ5.Name = "btnTZ5";
            this.btnTZ5.Size = new System.Drawing.Size(186, 25);
            this.btnTZ5.TabIndex = 45;
            // 
            // btnTZ6
            // 
            this.btnTZ6.Location = new System.Drawing.Point(9, 202);
            this.btnTZ6.Name = "btnTZ6";
            this.btnTZ6.Size = new System.Drawing.Size(186, 25);
            this.btnTZ6.TabIndex = 46;
            // 
            // btnTZ7
            // 
            this.btnTZ7.Location = new System.Drawing.Point(9, 233);
            this.btnTZ7.Name = "btnTZ7";
            this.btnTZ7.Size = new System.Drawing.Size(186, 25);
            this.btnTZ7.TabIndex = 47;
            // 
            // btnScrollUp
            // 
            this.btnScrollUp.Location = new System.Drawing.Point(203, 47);
            this.btnScrollUp.Name = "btnScrollUp";
            this.btnScrollUp.Size = new System.Drawing.Size(24, 35);
            this.btnScrollUp.TabIndex = 48;
            // 
            // btnScrollDown
            // 
            this.btnScrollDown.Location = new System.Drawing.Point(203, 223);
            this.btnScrollDown.Name = "btnScrollDown";
            this.btnScrollDown.Size = new System.Drawing.Size(24, 35);
            this.btnScrollDown.TabIndex = 49;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(158, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 35);
            this.btnOK.TabIndex = 50;
            // 
            // AdminTimeZonePickerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnScrollDown);
            this.Controls.Add(this.btnScrollUp);
            this.Controls.Add(this.btnTZ7);
            this.Controls.Add(this.btnTZ6);
            this.Controls.Add(this.btnTZ5);
            this.Controls.Add(this.btnTZ4);
            this.Controls.Add(this.btnTZ3);
            this.Controls.Add(this.btnTZ2);
            this.Controls.Add(this.btnTZ1);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnBack);
            this.Name = "AdminTimeZonePickerView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);
        }
        #endregion 
        #region Fields 
        private Image m_originalBackground;
        /// <summary>
        /// This is the collection index shown on the first button. The scroll handlers and
        /// OnActivated set it in steps of TZ_SHOWN.
        /// </summary>
        private int m_topListIndex;
        /// <summary>
        /// Must equal the seven zone buttons that the switch in ShowTimeZones handles.
        /// </summary>
        private int TZ_SHOWN = 7;
        private TimeZoneCollection m_allTimeZones;
        /// <summary>
        /// The zone the user has chosen, which is not applied until OK. It is reset to the
        /// presenter's current zone on each activation.
        /// </summary>
        private TimeZoneInformation m_tzHighlighted;
        private ListScroller buttonScroller;
        private IContainer components;
        private ImageButton btnBack;
        private ImageButton lblHeader;
        private ImageButton btnTZ1;
        private ImageButton btnTZ2;
        private ImageButton btnTZ3;
        private ImageButton btnTZ4;
        private ImageButton btnTZ5;
        private ImageButton btnTZ6;
        private ImageButton btnTZ7;
        private ImageButton btnScrollUp;
        private ImageButton btnScrollDown;
        private ImageButton btnOK;
        #endregion 
    }
}
