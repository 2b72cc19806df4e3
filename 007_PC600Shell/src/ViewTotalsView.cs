/*
 * Shows the active employee's time summary by drawing it into the control's background: name, last
 * punch time, worked hours with the time they are current as of, and up to three benefit balances.
 * Opening the view, or an ActiveEmployeeChanged event while it is visible, calls UpdateInfo, which
 * fetches the benefit balances from the presenter and redraws. All text is painted once into a
 * background bitmap rather than into labels. The Back button and a screen timeout both call
 * Presenter.ScreenTimeout(true).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Windows.Forms;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;
using EventTopics = PC600.Infrastructure.Constants.EventNames;

namespace PC600.Shell
{
    /// <summary>
    /// A user control that displays the punch information from the last transaction
    /// </summary>
    public class ViewTotalsView : ViewBase
    {
        #region Constants

        /// <summary>
        /// Pixel gap above the name and above the benefits block.
        /// </summary>
        private const int Y_PADDING_FIRST_THIRD_GAP = 25;
        /// <summary>
        /// Extra pixel gap above the worked-hours line.
        /// </summary>
        private const int Y_PADDING_SECOND_GAP = 15;
        private const int Y_PADDING_CENTER_LINE = 5;
        private const int HEADER_MAX_CHARS = 27;
        /// <summary>
        /// At most this many benefit balances are drawn; any others are not shown.
        /// </summary>
        private const int BENEFITS_DISPLAYED = 3;

        #endregion // Constants

        #region Fields

        /// <summary>
        /// Plain background captured on the first redraw, so each redraw starts from it rather than
        /// from the last composite.
        /// </summary>
        private Image m_originalBackground;
        /// <summary>
        /// Benefit balances fetched by UpdateInfo and read by UpdateBackground.
        /// </summary>
        private IEmployeeBenefit[] m_employeeBenefits;
        private string employeeName = string.Empty;

        #endregion // Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its click is wired to OnScreenTimeout, so Back and a timeout leave the view the same
        /// way.
        /// </summary>
        private ImageButton btnBack;

        [InjectionConstructor]
        public ViewTotalsView([ServiceDependency] IActiveEmployeePresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;

            // ImageButton InitializeComponents() method. ImageButton custom control not
            // supported in VS designer
            InitializeComponent();

            // Make sure the back button's images are "dirty" so they're re-drawn
            btnBack.UpImage = Resources.BackButtonUP;
            btnBack.DownImage = Resources.BackButtonDWN;
            // The Back button leaves through the same path as a timeout.
            btnBack.Click += (a, d) => OnScreenTimeout();
        }

        #region Properties

        private IActiveEmployeePresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        #endregion // Properties

        #region Event Handlers
        /// <summary>
        /// Delegate for handling EmployeeChanged events. Update the summary
        /// data with the info from the current transaction
        /// </summary>
        /// <param name="sender">Publisher of event</param>
        /// <param name="employee">Current employee that's been validated</param>
        [EventSubscription(EventTopics.ActiveEmployeeChanged, ThreadOption.UserInterface)]
        public void AdministeredEmployeeChanged(object sender, GenericEventArgs<IEmployee> employee)
        {
            // Marshals to the UI thread when called from another thread, then returns.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<GenericEventArgs<IEmployee>>(AdministeredEmployeeChanged), new object[] { sender, employee });
                return;
            }
            // Only a visible view redraws; a hidden one picks up the change in OnActivated when it
            // is next shown.
            if (Visible)
                UpdateInfo(employee.Value);
        }

        #endregion //Event Handlers

        #region Methods

        public override void OnActivated()
        {
            base.OnActivated();

            // With no active employee, the presenter is asked to show the wrong-user-type error
            // and the background is not redrawn.
            if (Presenter.ActiveEmployee == null)
            {
                Presenter.WrongUserTypeErrorRequested();
            }
            else
                UpdateInfo(Presenter.ActiveEmployee);
        }

        #endregion // Methods

        public override void OnScreenTimeout()
        {
            Presenter.ScreenTimeout(true);
        }

        /// <summary>
        /// Take the defult background image and draw the punch totals
        /// onto it. That new image will become the new background
        /// </summary>
        private void UpdateBackground()
        {
            if (m_originalBackground == null)
                m_originalBackground = this.BackgroundImage;
            Bitmap newBackground = new Bitmap(m_originalBackground);
            using (Brush brush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                using (Graphics g = Graphics.FromImage(newBackground))
                {
                    // Rectangle of full background image
                    Rectangle destRect = new Rectangle(0, 0, Resources.E_ViewTotals_bkgd.Width, Resources.E_ViewTotals_bkgd.Height);
                    // Draws the totals panel image over the copy using the configured Transparency
                    // attributes.
                    g.DrawImage(Resources.E_ViewTotals_bkgd, destRect, 0, 0, destRect.Width, destRect.Height, GraphicsUnit.Pixel, GraphicsConfiguration.Transparency);

                    // Without an active employee only the panel image is drawn.
                    if (Presenter.ActiveEmployee != null)
                    {
                        SizeF size;
                        int yPadding = 0;

                        // Employee Name
                        string name = StringService.FormatEmployeeOut(Presenter.ActiveEmployee.FirstName, '\0', Presenter.ActiveEmployee.LastName, HEADER_MAX_CHARS);
                        size = g.MeasureString(name, GraphicsConfiguration.LargeTextFont);
                        // Each text block is centred horizontally within the panel's width, and y
                        // advances by the measured height of each line drawn.
                        yPadding += Y_PADDING_FIRST_THIRD_GAP;
                        g.DrawString(name, GraphicsConfiguration.LargeTextFont, brush, (destRect.Width - size.Width) / 2, yPadding);
                        yPadding += (int)size.Height;

                        // Last Punched
                        string lastPunchedAt = StringService.GetString("LastPunchedAt");
                        size = g.MeasureString(lastPunchedAt, GraphicsConfiguration.LargeTextFont);
                        g.DrawString(lastPunchedAt, GraphicsConfiguration.LargeTextFont, brush, (destRect.Width - size.Width) / 2, yPadding);
                        yPadding += (int)size.Height;

                        // Last Punch
                        DateTime lastPunch = Presenter.LastPunchForUser();
                        // DateTime.MinValue from the presenter means there is no last punch; the
                        // NotFound string is shown in its place.
                        string punch = (lastPunch == DateTime.MinValue ? StringService.GetString("NotFound") : lastPunch.GetTime(Presenter.ClockType, StringService.GetCurrentCulture()));
                        size = g.MeasureString(punch, GraphicsConfiguration.LargeTextFont);
                        g.DrawString(punch, GraphicsConfiguration.LargeTextFont, brush, (destRect.Width - size.Width) / 2, yPadding);
                        yPadding += (int)size.Height;

                        // Worked Hours
                        string workedHours = Presenter.WorkedHoursForUser().InHoursAndMinutes() + " " + StringService.GetString("TotalHours");
                        size = g.MeasureString(workedHours, GraphicsConfiguration.LargeTextFont);
                        yPadding += Y_PADDING_SECOND_GAP;
                        g.DrawString(workedHours, GraphicsConfiguration.LargeTextFont, brush, (destRect.Width - size.Width) / 2, yPadding);
                        yPadding += (int)size.Height;

                        // Uses the as-of time of the employee's worked hours when there is one,
                        // otherwise the presenter's realtime as-of date, converted to local time.
                        DateTime worked = TimeService.GetLocalTime(Presenter.ActiveEmployee.RealtimeEmployeeInfo.WorkedHours != null ? Presenter.ActiveEmployee.RealtimeEmployeeInfo.WorkedHours.AsOf : Presenter.RealtimeAsOfDate());
                        // A MinValue time is shown as DataUnavailable instead of an as-of stamp.
                        if (worked != DateTime.MinValue)
                        {
                            string asOf = string.Format(StringService.GetString("AsOf"), worked.GetDateAbbrev(StringService.GetCurrentCulture()), worked.GetTime(Presenter.ClockType, StringService.GetCurrentCulture()));
                            size = g.MeasureString(asOf, GraphicsConfiguration.SmallTextFont);
                            g.DrawString(asOf, GraphicsConfiguration.SmallTextFont, brush, (destRect.Width - size.Width) / 2, yPadding);
                        }
                        else
                        {
                            string dataUnavailable = StringService.GetString("DataUnavailable");
                            size = g.MeasureString(dataUnavailable, GraphicsConfiguration.SmallTextFont);
                            g.DrawString(dataUnavailable, GraphicsConfiguration.SmallTextFont, brush, (this.Width - size.Width) / 2, yPadding);
                        }
                        // The as-of line's own height is not added; the 25-pixel gap is measured
                        // from its top.
                        yPadding += Y_PADDING_FIRST_THIRD_GAP;

                        // Benefits
                        if (m_employeeBenefits == null || m_employeeBenefits.Length == 0)
                        {
                            string noBenefits = StringService.GetString("NoBenefitTimeFound");
                            size = g.MeasureString(noBenefits, GraphicsConfiguration.SystemFont);
                            g.DrawString(noBenefits, GraphicsConfiguration.SystemFont, brush, (destRect.Width - size.Width) / 2, yPadding);
                        }
                        else
                        {
                            // Draws up to three balances, one per line, each as hours and minutes
                            // followed by the benefit name.
                            for (int i = 0; i < BENEFITS_DISPLAYED && i < m_employeeBenefits.Length; i++)
                            {
                                string benefit = m_employeeBenefits[i].Balance.InHoursAndMinutes() + " " + m_employeeBenefits[i].Benefit.BenefitName;
                                size = g.MeasureString(benefit, GraphicsConfiguration.LargeTextFont);
                                g.DrawString(benefit, GraphicsConfiguration.LargeTextFont, brush, (destRect.Width - size.Width) / 2, yPadding);
                                yPadding += (int)size.Height;
                            }
                        }
                    }
                }
            }
            this.BackgroundImage = newBackground;
        }

        /// <summary>
        /// The name is formatted from the employee passed in, but the drawing reads
        /// Presenter.ActiveEmployee.
        /// </summary>
        private void UpdateInfo(IEmployee employee)
        {
            employeeName = StringService.FormatEmployeeOut(employee.FirstName, '\0', employee.LastName, HEADER_MAX_CHARS);
            // Benefits are fetched again on each update, before the redraw.
            m_employeeBenefits = Presenter.GetEmployeeBenefitsForUser();

            UpdateBackground();
        }

        /// <summary>
        /// The text is baked into the background bitmap, so changed strings appear only after the
        /// next UpdateBackground.
        /// </summary>
        protected override void RedrawStrings()
        {
            base.RedrawStrings();
        }

        /// <summary>
        /// Disposes the components container when disposing, then leaves the rest to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new ImageButton();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(9, 276);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 14;
            // 
            // ViewTotalsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnBack);
            this.Name = "ViewTotalsView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
