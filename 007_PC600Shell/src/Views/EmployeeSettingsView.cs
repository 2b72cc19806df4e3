/*
 * Shows the supervisor's employee-settings menu for the employee being administered. Two buttons
 * ask the presenter for the PIN or badge screens, and a back button returns to that employee's
 * details. The header, a localized caption plus the employee's name, is painted onto a copy of the
 * original background. Name changes arrive through the AdministeredEmployeeChanged event; while
 * the view is hidden, the redraw waits, flagged by updatePending, until OnActivated.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OpenNETCF;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Constants;
using PC600.Shell.Properties;

namespace PC600.Shell.Views
{
    public class EmployeeSettingsView : ViewBaseSupervisor
    {
        private IEmployeeAdminPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        /// <summary>
        /// Background before any header text is drawn. It is never reset in this class, so each
        /// redraw starts from the same unmarked image.
        /// </summary>
        private Image m_originalBackground;
        /// <summary>
        /// True while the header name may be out of date. It starts true so the first activation
        /// draws the header.
        /// </summary>
        private bool updatePending;
        private string employeeName = string.Empty;
        private System.ComponentModel.IContainer components;
        private ImageButton pinButton;
        private ImageButton badgeButton;
        private ImageButton btnBack;

        /// <summary>
        /// Limit passed to FormatEmployeeOut for the name shown in the header.
        /// </summary>
        private const int HEADER_MAX_CHARS = 27;
        private const int BUTTON_MARGIN = 10;

        [InjectionConstructor]
        public EmployeeSettingsView([ServiceDependency] IEmployeeAdminPresenter presenter, 
                                    [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
        {
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;
            updatePending = true;
            InitializeComponent();
            pinButton.Click += delegate
                                   {
                                       Presenter.EmployeeSettingsPINRequested();
                                   };

            badgeButton.Click += delegate
                                     {
                                         Presenter.EmployeeSettingsBadgeRequested();
                                     };

            // Back acts like a timeout: OnScreenTimeout returns to the details of the administered
            // employee, but only while the view is visible.
            btnBack.Click += delegate
                                 {
                                     OnScreenTimeout();
                                 };

            btnBack.UpImage = Resources.BackButtonUP;
            btnBack.DownImage = Resources.BackButtonDWN;

            RedrawStrings();

            // The chained assignments give both menu buttons the same margin, images, font and
            // text colors.
            pinButton.LeftMargin = badgeButton.LeftMargin = BUTTON_MARGIN;

            pinButton.DownImage = badgeButton.DownImage = Resources.S_EmpSet_ButtonDWN;
            pinButton.UpImage = badgeButton.UpImage = Resources.S_EmpSet_ButtonUP;
            pinButton.Font = badgeButton.Font = GraphicsConfiguration.ButtonTextFont;
            pinButton.DownTextColor = badgeButton.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;
            pinButton.UpTextColor = badgeButton.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
        }

        [EventSubscription("event:AdministeredEmployeeChanged", ThreadOption.UserInterface)]
        public void AdministeredEmployeeChanged(object sender, GenericEventArgs<IEmployee> employee)
        {
            // The event can arrive off the UI thread. The call is re-posted to the UI thread,
            // returns, and then re-enters this method there.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<GenericEventArgs<IEmployee>>(AdministeredEmployeeChanged), sender, employee);
                return;
            }

            // The header is redrawn now only if the view is visible; otherwise OnActivated picks
            // up the change through updatePending.
            updatePending = true;
            if (Visible)
            {
                UpdateInfo(employee.Value);
                updatePending = false;
            }
        }
        #region Overrides of ViewBase
        public override void OnActivated()
        {
            base.OnActivated();

            if (updatePending)
            {
                UpdateInfo(Presenter.AdministeredEmployee);
                updatePending = false;
            }
        }

        public override void OnScreenTimeout()
        {
            if (!Visible)
            {
                return;
            }

            Presenter.ViewEmployeeDetails(Presenter.AdministeredEmployee);
        }
        #endregion

        /// <summary>
        /// Draws the title bar at the top, then the caption and the name as two centered lines,
        /// vertically centered within the height of the header2line image. For example, a
        /// 40-pixel-tall text block with a 60-pixel header2line image is offset (60 - 40) / 2 = 10
        /// pixels down.
        /// </summary>
        private void UpdateBackground()
        {
            if (m_originalBackground == null)
            {
                m_originalBackground = BackgroundImage;
            }
            
            Bitmap background = new Bitmap(m_originalBackground);
            using (Graphics g = Graphics.FromImage(background))
            {
                using (Brush brush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
                {
                    ImageAttributes imageAttributes = new ImageAttributes();
                    imageAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

                    int headerLeft = (Width - Resources.S_EmplSettingTitleBar.Width) / 2;
                    int headerTop = 0;

                    // Both the destination height and the source height are twice the title-bar
                    // resource's height.
                    Rectangle headerRect = new Rectangle(headerLeft, headerTop, Resources.S_EmplSettingTitleBar.Width, Resources.S_EmplSettingTitleBar.Height * 2);
                    g.DrawImage(Resources.S_EmplSettingTitleBar, headerRect, 0, 0, Resources.S_EmplSettingTitleBar.Width, Resources.S_EmplSettingTitleBar.Height * 2, GraphicsUnit.Pixel, imageAttributes);

                    string text = StringService.GetString("ChangeSettingsFor") + "\r\n" + employeeName;
                    // draw the user name
                    SizeF textSize = g.MeasureString(text, GraphicsConfiguration.StandardTextFont);
                    Rectangle textRect = new Rectangle(0, 0, (int)textSize.Width, (int)textSize.Height);

                    textRect.Offset((Width - textRect.Width)/2, (Resources.header2line.Height - textRect.Height)/2);

                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    g.DrawString(text, GraphicsConfiguration.StandardTextFont, brush, textRect, format);
                }
            }

            BackgroundImage = background;
        }

        private void UpdateInfo(IEmployee employee)
        {
            // The name is read from Presenter.AdministeredEmployee and limited by HEADER_MAX_CHARS
            // (27). The header is then repainted with it.
            employeeName = StringService.FormatEmployeeOut(Presenter.AdministeredEmployee.FirstName, '\0', Presenter.AdministeredEmployee.LastName, HEADER_MAX_CHARS);
            UpdateBackground();
        }
 
        /// <summary>
        /// Sets the localized button labels before the base redraw. The constructor calls it after
        /// InitializeComponent has created the buttons.
        /// </summary>
        protected override void RedrawStrings()
        {
            pinButton.LeftText = StringService.GetString("SetChangePin");

            badgeButton.LeftText = StringService.GetString("ViewAssignBadge");

            base.RedrawStrings();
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
        /// Designer layout: the PIN and badge buttons are stacked at y 64 and 111, and the back
        /// button sits at the bottom left of the 240x262 view.
        /// </summary>
        private void InitializeComponent()
        {
            this.pinButton = new ImageButton();
            this.badgeButton = new ImageButton();
            this.btnBack = new ImageButton();
            this.SuspendLayout();
            // 
            // pinButton
            // 
            this.pinButton.Location = new Point(12, 64);
            this.pinButton.Name = "pinButton";
            this.pinButton.Size = new Size(216, 35);
            this.pinButton.TabIndex = 4;
            // 
            // badgeButton
            // 
            this.badgeButton.Location = new Point(12, 111);
            this.badgeButton.Name = "badgeButton";
            this.badgeButton.Size = new Size(216, 35);
            this.badgeButton.TabIndex = 5;
            // 
            // btnBack
            // 
            this.btnBack.Location = new Point(12, 215);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(76, 35);
            this.btnBack.TabIndex = 15;
            // 
            // EmployeeSettingsView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.badgeButton);
            this.Controls.Add(this.pinButton);
            this.Name = "EmployeeSettingsView";
            this.Size = new Size(240, 262);
            this.ResumeLayout(false);
        }
    }
}
