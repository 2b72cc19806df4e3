/*
 * Shows the PIN settings for the employee the presenter is administering: a title with the
 * employee's name, the current PIN, buttons to change or delete it, and a checkbox that turns PIN
 * entry off. Button clicks are passed straight to the injected presenter, and the view only
 * redraws itself from the presenter's state. The updatePending flag is shared by the constructor,
 * the AdministeredEmployeeChanged handler and OnActivated, and decides when the title, checkbox
 * and background are rebuilt rather than just the PIN text. The back button and the screen timeout
 * both return to registration through the presenter.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using OpenNETCF;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;

namespace PC600.Shell.Views
{
    public partial class EmployeeSettingsPINView : ViewBaseSupervisor
    {
        /// <summary>
        /// Left text margin, in pixels, given to the change and delete PIN buttons.
        /// </summary>
        protected const int BUTTON_MARGIN = 10;
        /// <summary>
        /// Character budget for the whole title; the employee's name is limited to what remains
        /// after the template's own text is counted in UpdateInfo.
        /// </summary>
        private const int HEADER_MAX_CHARS = 30;

        private string employeeName = string.Empty;
        /// <summary>
        /// When true, the next UpdateInfo call rebuilds the title, checkbox and background; it
        /// starts true so the first activation does a full build.
        /// </summary>
        private bool updatePending;

        /// <summary>
        /// Marks this constructor for the IoC container, which supplies the presenter, string
        /// service and configuration service.
        /// </summary>
        [InjectionConstructor]
        public EmployeeSettingsPINView([ServiceDependency] IEmployeeAdminPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
        {
            this.Presenter = presenter;
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
            this.StringService = stringService;
            this.updatePending = true;
            this.InitializeComponent();

            this.btnChangePIN.Click += this.btnChangePIN_Click;
            this.btnDeletePIN.Click += this.btnDeletePIN_Click;
            this.btnPINDisableCheck.Click += this.btnPINDisableCheck_Click;
            // Back reuses the timeout path, so pressing back and timing out lead to the same
            // presenter call.
            this.btnBack.Click += (a, d) => this.OnScreenTimeout();

            this.btnBack.UpImage = Resources.BackButtonUP;
            this.btnBack.DownImage = Resources.BackButtonDWN;

            // Fills the control texts from the string service before the fonts and colours below
            // are applied.
            this.RedrawStrings();

            // Buttons
            this.btnChangePIN.DownImage = this.btnDeletePIN.DownImage = Resources.S_PIN_ButtonDWN;
            this.btnChangePIN.UpImage = this.btnDeletePIN.UpImage = Resources.S_PIN_ButtonUP;
            this.lblCurrentPINActual.UpImage = Resources.PIN_Cell;

            this.btnChangePIN.LeftMargin = this.btnDeletePIN.LeftMargin = BUTTON_MARGIN;
            // Fonts are assigned more than once; lblCurrentText and lblDisablePINText keep
            // StandardTextFont, which the next assignment gives them.
            this.btnChangePIN.Font = this.btnDeletePIN.Font = this.lblDisablePINText.Font = this.lblCurrentText.Font = this.GraphicsConfiguration.ButtonTextFont;

            // Main text
            this.lblCurrentText.Font = this.lblDisablePINText.Font = this.GraphicsConfiguration.StandardTextFont;
            this.lblCurrentPINActual.UpTextColor = Color.Lime;
            this.lblCurrentPINActual.Font = this.GraphicsConfiguration.ButtonTextFont;
            this.lblCurrentText.UpTextColor = this.lblDisablePINText.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;

            this.btnChangePIN.DownTextColor = this.btnDeletePIN.DownTextColor = this.GraphicsConfiguration.ButtonTextDownColor;
            this.btnChangePIN.UpTextColor = this.btnDeletePIN.UpTextColor = this.GraphicsConfiguration.ButtonTextUpColor;

            // Header
            this.header.Enabled = this.lblCurrentText.Enabled = this.lblDisablePINText.Enabled = this.lblCurrentPINActual.Enabled = false;
            this.header.Font = this.GraphicsConfiguration.StandardTextFont;
            this.header.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;
            this.btnChangePIN.Font = this.btnDeletePIN.Font = this.GraphicsConfiguration.ButtonTextFont;
        }

        /// <summary>
        /// Gets or sets the presenter.
        /// </summary>
        private IEmployeeAdminPresenter Presenter { get; set; }

        /// <summary>
        /// Gets or sets the graphics configuration.
        /// </summary>
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        /// <summary>
        /// Handles the Click event of the btnChangePIN control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnChangePIN_Click(object sender, EventArgs e)
        {
            this.Presenter.PINRegistrationRequested();
        }

        /// <summary>
        /// Handles the Click event of the btnDeletePIN control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDeletePIN_Click(object sender, EventArgs e)
        {
            this.Presenter.PromptDeletePIN();
        }

        /// <summary>
        /// Handles the Click event of the btnPINDisableCheck control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnPINDisableCheck_Click(object sender, EventArgs e)
        {
            // The checkbox Tag holds a bool, true when PIN entry is disabled, and UpdateInfo sets
            // it; the cast needs it to be a bool. The current value goes to the presenter, which
            // returns whether the update succeeded.
            var result = this.Presenter.UpdateRegistrationMethod(UserValidationTypes.PIN, (bool)this.btnPINDisableCheck.Tag);

            if (result)
            {
                // Flipped only on success, so the checkbox image keeps matching the employee's
                // stored setting.
                this.btnPINDisableCheck.Tag = !(bool)this.btnPINDisableCheck.Tag;
                this.btnPINDisableCheck.UpImage = this.btnPINDisableCheck.DownImage = (bool)this.btnPINDisableCheck.Tag ? Resources.CheckBoxCheckedLg : Resources.CheckBoxClearedLg;
            }
        }

        /// <summary>
        /// Called by the presenter when the administered employee is successfully changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="employee">The employee.</param>
        [EventSubscription("event:AdministeredEmployeeChanged", ThreadOption.UserInterface)]
        public void AdministeredEmployeeChanged(object sender, GenericEventArgs<IEmployee> employee)
        {
            // Events from another thread are queued back onto the UI thread with the same
            // arguments, and this call ends there.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<GenericEventArgs<IEmployee>>(this.AdministeredEmployeeChanged), sender, employee);
                return;
            }

            // Always mark an update as pending. It is done at once only while the view is shown;
            // otherwise OnActivated does it later, and UpdateInfo ignores a null employee value.
            this.updatePending = true;
            if (this.Visible && employee != null)
            {
                this.UpdateInfo(employee.Value, true);
                this.updatePending = false;   
            }
        }

        /// <summary>
        /// Called when the view is activated.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            // Uses the presenter's current employee, and rebuilds the title and background only if
            // an employee change is still pending.
            this.UpdateInfo(this.Presenter.AdministeredEmployee, this.updatePending);
            // Delete is offered only when the employee has a non-empty PIN.
            this.btnDeletePIN.Visible = !string.IsNullOrEmpty(this.Presenter.AdministeredEmployee.EmployeePIN);
            this.updatePending = false;
        }

        /// <summary>
        /// Called when the screen times out.
        /// </summary>
        public override void OnScreenTimeout()
        {
            this.Presenter.RegistrationRequested();
        }

        /// <summary>
        /// Draws the title bar and the text backgrounds onto the view.
        /// </summary>
        #region private void UpdateBackground()

        private void UpdateBackground()
        {
            // Magenta (255, 0, 255) becomes transparent when the title bar image is drawn.
            ImageAttributes imageAttributes = new ImageAttributes();
            imageAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

            // Really, this hack can only be accomplished with the bitmap.
            var bitmap = new Bitmap(this.BackgroundImage);
            
            using (var g = Graphics.FromImage(bitmap))
            {
                using (SolidBrush brush = new SolidBrush(this.GraphicsConfiguration.SystemTextColorLight))
                {
                    // Stretches the whole title bar image into the header's bounds on the
                    // background.
                    g.DrawImage(
                        Resources.S_TitleBar,
                        this.header.Bounds,
                        0,
                        0,
                        Resources.S_TitleBar.Width,
                        Resources.S_TitleBar.Height,
                        GraphicsUnit.Pixel,
                        imageAttributes);
                }
            }

            this.BackgroundImage = bitmap;

            // Each label background is built once: the part of the LCD background under the label
            // is cropped out, for example the 76x29 area at (12, 43) for lblCurrentText, so the
            // label matches the screen behind it.
            if (this.lblCurrentText.UpImage == null)
            {
                var mainTextBitmap = new Bitmap(this.lblCurrentText.Width, this.lblCurrentText.Height);
                using (var g = Graphics.FromImage(mainTextBitmap))
                {
                    g.DrawImage(Resources.lcd_bkgd, 0, 0, new Rectangle(this.lblCurrentText.Left, this.lblCurrentText.Top, this.lblCurrentText.Width, this.lblCurrentText.Height), GraphicsUnit.Pixel);
                }

                this.lblCurrentText.UpImage = mainTextBitmap;
            }

            if (this.lblDisablePINText.UpImage == null)
            {
                var mainTextBitmap = new Bitmap(this.lblDisablePINText.Width, this.lblCurrentText.Height);
                using (var g = Graphics.FromImage(mainTextBitmap))
                {
                    g.DrawImage(Resources.lcd_bkgd, 0, 0, new Rectangle(this.lblDisablePINText.Left, this.lblDisablePINText.Top, this.lblDisablePINText.Width, this.lblDisablePINText.Height), GraphicsUnit.Pixel);
                }

                this.lblDisablePINText.UpImage = mainTextBitmap;
            }
        }

        #endregion

        /// <summary>
        /// Updates the displayed employee information.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <param name="employeeChanged">Whether the employee has changed since the last update.</param>
        #region private void UpdateInfo(IEmployee employee, bool employeeChanged)

        private void UpdateInfo(IEmployee employee, bool employeeChanged)
        {
            if (employee != null)
            {
                if (employeeChanged)
                {
                    // The title template takes the name as its argument. For a 20-character
                    // template, len is 18 and the name gets 30 - 18 = 12 characters.
                    string header = this.StringService.GetString("PINSettingsFor");
                    int len = header.Length - 2;
                    this.header.CenterText = string.Format(header, this.StringService.FormatEmployeeOut(employee.FirstName, '\0', employee.LastName,  HEADER_MAX_CHARS - len));

                    // The box is checked (true) when the employee's supported validation types do
                    // not include PIN, meaning PIN entry is disabled.
                    bool val = (employee.SupportedUserValidationTypes & UserValidationTypes.PIN) == 0 ? true : false;
                    this.btnPINDisableCheck.Tag = val;
                    this.btnPINDisableCheck.UpImage = this.btnPINDisableCheck.DownImage = val ? Resources.CheckBoxCheckedLg : Resources.CheckBoxClearedLg;

                    this.UpdateBackground();
                }

                // The PIN is shown as plain text, and the cell is blank when the employee has
                // none.
                this.lblCurrentPINActual.CenterText = string.IsNullOrEmpty(employee.EmployeePIN) ? string.Empty : employee.EmployeePIN.ToString();
            }
        }

        #endregion

        /// <summary>
        /// Redraw strings in the on-screen controls, using <see cref="IStringService"/>.
        /// </summary>
        protected override void RedrawStrings()
        {
            // Texts come from the string service keys, so changing the language only needs this
            // method to run again; the base class runs after the fields are set.
            this.lblCurrentText.LeftText = this.StringService.GetString("CurrentPIN");
            this.btnChangePIN.LeftText = this.StringService.GetString("ChangePIN");
            this.btnDeletePIN.LeftText = this.StringService.GetString("DeletePIN");
            this.lblDisablePINText.LeftText = this.StringService.GetString("DisablePINEntry");

            base.RedrawStrings();
        }
    }
}
