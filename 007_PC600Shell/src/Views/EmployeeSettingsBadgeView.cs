/*
 * Supervisor screen for one administered employee's badge settings: it shows the current badge
 * number, offers change and delete actions, and has a checkbox that turns badge entry on or off as
 * a registration method. Button clicks are passed to the injected presenter, which does the real
 * work. Employee changes arrive through AdministeredEmployeeChanged. A visible view refreshes at
 * once; a hidden one sets updatePending so that OnActivated does a full refresh later. UpdateInfo
 * rebuilds the header, checkbox and background only on a full refresh, but it always rewrites the
 * badge number. The checkbox state is kept as a bool in its Tag.
 */
using System.Drawing;
using System.Drawing.Imaging;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Windows.Forms;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;

namespace PC600.Shell.Views
{
    public partial class EmployeeSettingsBadgeView : ViewBaseSupervisor
    {
        protected const int BUTTON_MARGIN = 10;
        /// <summary>
        /// Character budget for the header. UpdateInfo gives the name HEADER_MAX_CHARS -
        /// (prefix.Length - 2) characters, so a 12-character prefix leaves 30 - 10 = 20.
        /// </summary>
        private const int HEADER_MAX_CHARS = 30;
        /// <summary>
        /// Starts true in the constructor, so the first OnActivated always does a full UpdateInfo.
        /// </summary>
        private bool updatePending; // whether an AdministeredEmployeeChanged event has been raised
        private string employeeName = string.Empty;
        [InjectionConstructor]
        public EmployeeSettingsBadgeView([ServiceDependency] IEmployeeAdminPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
        {
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;
            updatePending = true;

            InitializeComponent();
            btnChangeBadge.Click += btnChangeBadge_Click;
            btnDeleteBadge.Click += btnDeleteBadge_Click;
            btnBadgeDisableCheck.Click += btnBadgeDisableCheck_Click;
            // Back shares the timeout path, so both leave through Presenter.RegistrationRequested.
            btnBack.Click += (a,d) => this.OnScreenTimeout();
            btnBack.UpImage = Resources.BackButtonUP;
            btnBack.DownImage = Resources.BackButtonDWN;
            // Needs the controls created by InitializeComponent, so it must run after it.
            RedrawStrings();
            btnChangeBadge.DownImage = btnDeleteBadge.DownImage = Resources.S_Badge_ButtonDWN;
            btnChangeBadge.UpImage = btnDeleteBadge.UpImage = Resources.S_Badge_ButtonUP;

            // since the field is grayed out, we want to show the emboss
            lblCurrentBadgeActual.UpImage = Resources.S_BadgeSett_Cell;

            // set up the margins and fonts
            btnChangeBadge.LeftMargin = btnDeleteBadge.LeftMargin = BUTTON_MARGIN;
            btnChangeBadge.Font = btnDeleteBadge.Font = lblDisableBadgeText.Font = lblCurrentText.Font = GraphicsConfiguration.ButtonTextFont;
            // Overrides the font set for both labels on the line above, so the labels end up with
            // StandardTextFont and the buttons keep ButtonTextFont.
            lblCurrentText.Font = lblDisableBadgeText.Font = GraphicsConfiguration.StandardTextFont;
            lblCurrentBadgeActual.UpTextColor = Color.Lime;
            lblCurrentBadgeActual.Font = GraphicsConfiguration.ButtonTextFont;
            lblCurrentText.UpTextColor = lblDisableBadgeText.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
            btnChangeBadge.DownTextColor = btnDeleteBadge.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;
            btnChangeBadge.UpTextColor = btnDeleteBadge.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;

            // set up the header
            this.header.Enabled = lblCurrentText.Enabled = lblDisableBadgeText.Enabled = lblCurrentBadgeActual.Enabled = false;
            this.header.Font = GraphicsConfiguration.StandardTextFont;
            this.header.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
            btnChangeBadge.Font = btnDeleteBadge.Font = GraphicsConfiguration.ButtonTextFont;
        }

        #region Properties
        /// <summary>
        /// The presenter for this view
        /// </summary>
        private IEmployeeAdminPresenter Presenter { get; set; }

        /// <summary>
        /// A convenience getter for the GraphicsConfiguration object
        /// </summary>
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        #endregion

        #region Event Handlers

        private void btnChangeBadge_Click(object sender, System.EventArgs e)
        {
            Presenter.PromptSwipeBadge();
        }

        private void btnDeleteBadge_Click(object sender, System.EventArgs e)
        {
            Presenter.PromptDeleteBadge();
        }

        /// <summary>
        /// Passes the current Tag (true means badge entry is disabled) to the presenter. The
        /// checkbox changes only if the presenter reports success, so a failed update leaves the
        /// shown state unchanged.
        /// </summary>
        private void btnBadgeDisableCheck_Click(object sender, System.EventArgs e)
        {
            // attempt to update the registration method with the checkbox value
            bool successful = Presenter.UpdateRegistrationMethod(UserValidationTypes.Badge, (bool) btnBadgeDisableCheck.Tag);

            // if successful, update the button
            if(successful)
            {
                // Tag must already hold a bool set by UpdateInfo; the cast does not handle a
                // missing value.
                btnBadgeDisableCheck.Tag = !(bool) btnBadgeDisableCheck.Tag;
                btnBadgeDisableCheck.UpImage = btnBadgeDisableCheck.DownImage = (bool)btnBadgeDisableCheck.Tag ? Resources.CheckBoxCheckedLg : Resources.CheckBoxClearedLg;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// The subscription asks for the UI thread. The handler still checks InvokeRequired and
        /// reposts itself through BeginInvoke, then returns so the body runs only on the UI thread.
        /// </summary>
        [EventSubscription("event:AdministeredEmployeeChanged", ThreadOption.UserInterface)]
        public void AdministeredEmployeeChanged(object sender, GenericEventArgs<IEmployee> employee)
        {
            // make sure we're on the UI thread - if not, marshal back
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.EventHandler<GenericEventArgs<IEmployee>>(this.AdministeredEmployeeChanged), new object[] { sender, employee });
                return;
            }

            // Set before the visibility check so that a hidden view remembers to do a full refresh
            // on its next activation.
            updatePending = true;

            if (this.Visible)
            {
                UpdateInfo(employee.Value, true);

                // Cleared only after a visible refresh; otherwise OnActivated consumes the flag.
                updatePending = false;
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();
            // With updatePending true the header, checkbox and background are rebuilt. With false
            // only the badge number is refreshed.
            UpdateInfo(Presenter.AdministeredEmployee, updatePending);
            updatePending = false;
            // The delete button is hidden on every activation.
            btnDeleteBadge.Visible = false;
        }

        public override void OnScreenTimeout()
        {
            // Timeout is handled by asking the presenter to return to registration.
            Presenter.RegistrationRequested();
        }
        #endregion

        #region Private Supporters
        /// <summary>
        /// This method overlays the header onto the view's background image
        /// </summary>
        private void UpdateBackground()
        {
            ImageAttributes imageAttributes = new ImageAttributes();
            // Makes pure magenta (255, 0, 255) pixels of the title bar image transparent when it
            // is drawn.
            imageAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

            // Draws onto a new bitmap made from the current background, then swaps it in. Each
            // call therefore layers the title bar over the previous result.
            Bitmap background = new Bitmap(this.BackgroundImage);
            using (Graphics g = Graphics.FromImage(background))
            {
                using (var brush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
                {
                    // Scales the whole title bar image into the header's bounds.
                    g.DrawImage(Resources.S_BadgeTitleBar, header.Bounds, 0, 0, Resources.S_BadgeTitleBar.Width, Resources.S_BadgeTitleBar.Height, GraphicsUnit.Pixel, imageAttributes);
                }
            }

            this.BackgroundImage = background;

            // Each label background is built only once, while UpEmbossImage is still null. It is
            // the slice of lcd_bkgd lying under the label's own rectangle.
            if(lblCurrentText.UpImage == null)
            {
                Bitmap image = new Bitmap(lblCurrentText.Width, lblCurrentText.Height);
                using (Graphics g = Graphics.FromImage(image))
                {
                    // Copies the source rectangle at the label's left/top/width/height to 0,0 of
                    // the label-sized bitmap.
                    g.DrawImage(Resources.lcd_bkgd, 0, 0, new Rectangle(lblCurrentText.Left, lblCurrentText.Top, lblCurrentText.Width, lblCurrentText.Height), GraphicsUnit.Pixel);
                }

                lblCurrentText.UpImage = image;
            }

            if (lblDisableBadgeText.UpImage == null)
            {
                Bitmap image = new Bitmap(lblDisableBadgeText.Width, lblCurrentText.Height);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.DrawImage(Resources.lcd_bkgd, 0, 0, new Rectangle(lblDisableBadgeText.Left, lblDisableBadgeText.Top, lblDisableBadgeText.Width, lblDisableBadgeText.Height), GraphicsUnit.Pixel);
                }

                lblDisableBadgeText.UpImage = image;
            }
        }

        private void UpdateInfo(IEmployee employee, bool employeeChanged)
        {
            // only update the header and checkbox if the employee has changed
            if (employeeChanged)
            {
                string prefix = StringService.GetString("BadgeSettingsFor");
                this.header.CenterText = string.Format(prefix, StringService.FormatEmployeeOut(employee.FirstName, default(char) , employee.LastName, HEADER_MAX_CHARS - (prefix.Length - 2)));
                // chk is true when the Badge bit is absent from SupportedUserValidationTypes. For
                // example, types that include Badge give a nonzero AND, so chk is false and the
                // box shows cleared.
                bool chk = (((int)employee.SupportedUserValidationTypes) & (int)UserValidationTypes.Badge) == 0;
                btnBadgeDisableCheck.Tag = chk;
                btnBadgeDisableCheck.UpImage = btnBadgeDisableCheck.DownImage = chk ? Resources.CheckBoxCheckedLg : Resources.CheckBoxClearedLg;
                
                // update the background
                UpdateBackground();
            }
            
            // A null or empty badge number is shown as an empty string.
            lblCurrentBadgeActual.CenterText = string.IsNullOrEmpty(employee.BadgeNumber) ? string.Empty : employee.BadgeNumber;
        }

        /// <summary>
        /// Fetches the localized labels by key, then lets the base class redraw its own strings.
        /// The constructor calls this, so the keys must resolve at construction.
        /// </summary>
        protected override void RedrawStrings()
        {
            lblCurrentText.LeftText = StringService.GetString("CurrentBadge");
            btnChangeBadge.LeftText = StringService.GetString("ChangeBadge");
            btnDeleteBadge.LeftText = StringService.GetString("DeleteBadge");
            lblDisableBadgeText.LeftText = StringService.GetString("DisableBadgeEntry");
            base.RedrawStrings();
        }
        #endregion
    }
}
