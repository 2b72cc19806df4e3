/*
 * Shows the administered employee's inquiry screen: their name, the last punch time, today's
 * worked hours, an "as of" timestamp and up to three benefit balances, all painted as centered
 * text onto a copy of the background image. A refresh happens when the view is activated, or when
 * the AdministeredEmployeeChanged event arrives while the view is visible; both call UpdateInfo,
 * which loads benefits from the presenter and then calls UpdateBackground to repaint. The
 * presenter supplies all the data and also handles the back button and screen timeouts.
 */
using System;
using OpenNETCF;
using System.Drawing;
using OpenNETCF.IoC;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;
using OpenNETCF.Windows.Forms;
using EventTopicNames = PC600.Infrastructure.Constants.EventNames;

namespace PC600.Shell
{
    public class InquiryView : ViewBase
    {
        /// <summary>
        /// Vertical gaps in pixels between blocks of text, added to the running paddingY cursor in
        /// UpdateBackground.
        /// </summary>
        private const int Y_PADDING_FIRST_THIRD_GAP = 20;
        private const int Y_PADDING_SECOND_GAP = 12;
        private const int Y_PADDING_CENTER_LINE = 5;
        /// <summary>
        /// Maximum length passed to FormatEmployeeOut for the employee name in the title.
        /// </summary>
        private const int HEADER_MAX_CHARS = 27;
        private const int TOP_PADDING = 12;
        private const int LEFT_PADDING = 12;
        /// <summary>
        /// Upper bound on how many benefit balances are drawn, whatever the number the presenter
        /// returns.
        /// </summary>
        private const int BENEFITS_DISPLAYED = 3;

        /// <summary>
        /// The first background image seen by UpdateBackground. Each repaint starts from this
        /// image, because BackgroundImage is later replaced with the painted copy.
        /// </summary>
        private Image m_originalBackground;
        /// <summary>
        /// Benefits loaded by UpdateInfo and read by UpdateBackground. Null or empty produces the
        /// "no benefit time" message.
        /// </summary>
        private IEmployeeBenefit[] m_employeeBenefits;

        private string employeeName = string.Empty;

        [InjectionConstructor]
        public InquiryView([ServiceDependency]IEmployeeAdminPresenter presenter,
                            [ServiceDependency]IStringService stringService,
                            [ServiceDependency]IConfigurationService configService)
            : base(true)
        {
            // Presenter, GraphicsConfiguration and StringService are set before anything can
            // trigger a repaint, because UpdateBackground reads all three.
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;
            InitializeComponent();

            this.btnBack.UpImage = Resources.BackButtonUP;
            btnBack.DownImage = Resources.BackButtonDWN;
            // The back button asks the presenter to show the details of the same administered
            // employee.
            btnBack.Click += (a, b) => { Presenter.ViewEmployeeDetails(Presenter.AdministeredEmployee); };
            BackgroundImage = Resources.lcd_bkgdLong;
        }


        private IEmployeeAdminPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        [EventSubscription(EventTopicNames.AdministeredEmployeeChanged, ThreadOption.UserInterface)]
        public void AdministeredEmployeeChanged(object sender, GenericEventArgs<IEmployee> employee)
        {
            // The event can arrive off the UI thread. BeginInvoke re-posts this same handler to
            // the UI thread, and the early return stops the drawing from running on the wrong
            // thread.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<GenericEventArgs<IEmployee>>(AdministeredEmployeeChanged), new object[] { sender, employee });
                return;
            }

            // A hidden view is not repainted here; OnActivated refreshes it from the presenter
            // when it is shown.
            if (Visible)
            {
                UpdateInfo(employee.Value);
            }

        }

        public override void OnActivated()
        {
            base.OnActivated();
            UpdateInfo(Presenter.AdministeredEmployee);
        }

        /// <summary>
        /// The presenter is told about a timeout only while this view is on screen.
        /// </summary>
        public override void OnScreenTimeout()
        {
            if (!Visible)
            {
                return;
            }
            Presenter.ScreenTimeout();
        }

        /// <summary>
        /// Paints the inquiry text onto a new Bitmap copied from m_originalBackground, then assigns
        /// it as BackgroundImage. Every string is centered horizontally at (Width - textWidth) / 2;
        /// for example, a width of 240 and text 100 pixels wide gives x = 70. paddingY is a cursor
        /// that moves down by each drawn line's height plus the fixed gaps.
        /// </summary>
        private void UpdateBackground()
        {
            if (m_originalBackground == null)
            {
                m_originalBackground = BackgroundImage;
            }

            Bitmap o = new Bitmap(m_originalBackground);
            using (Brush bNonDimmed = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            using (Brush bSysColor = new SolidBrush(GraphicsConfiguration.SystemTextColorDark))
            using (Graphics g = Graphics.FromImage(o))
            {
                SizeF strSize;

                int paddingY = 0;
                // The totals box image is drawn at its natural size, offset by the left and top
                // padding.
                Rectangle bkgRect = new Rectangle(LEFT_PADDING, TOP_PADDING, Resources.S_ViewTotalsBox.Width, Resources.S_ViewTotalsBox.Height);

                // draw background within padding from edge
                g.DrawImage(Resources.S_ViewTotalsBox, bkgRect, 0, 0, bkgRect.Width, bkgRect.Height, GraphicsUnit.Pixel, GraphicsConfiguration.Transparency);

                // title
                if (Presenter.AdministeredEmployee != null)
                {
                    // The title uses the presenter's current administered employee, not the
                    // employee that was passed to UpdateInfo.
                    string employeeInfo = StringService.FormatEmployeeOut(Presenter.AdministeredEmployee.FirstName,
                                                                          '\0',
                                                                          Presenter.AdministeredEmployee.LastName,
                                                                          HEADER_MAX_CHARS);

                    strSize = g.MeasureString(employeeInfo, GraphicsConfiguration.LargeTextFont);
                    // The first line starts 20 pixels down; every later line is placed below the
                    // height of the previous string.
                    paddingY += Y_PADDING_FIRST_THIRD_GAP;
                    g.DrawString(employeeInfo,
                                GraphicsConfiguration.LargeTextFont,
                                bSysColor,
                                (Width - strSize.Width) / 2,
                                paddingY);
                    paddingY += (int)strSize.Height;



                    // Punch In Last Punched in at:
                    string punchInHeader = StringService.GetString("LastPunchedAt");
                    strSize = g.MeasureString(punchInHeader, GraphicsConfiguration.LargeTextFont);
                    g.DrawString(punchInHeader,
                                    GraphicsConfiguration.LargeTextFont,
                                    bSysColor,
                                    (Width - strSize.Width) / 2,
                                    paddingY);
                    paddingY += (int)strSize.Height;

                    DateTime lastPunchEvent = Presenter.LastPunchForUser();
                    // DateTime.MinValue means no punch was found, so the localized "NotFound" text
                    // is shown in place of a time.
                    string lastPunch = (lastPunchEvent == DateTime.MinValue) ?
                                            StringService.GetString("NotFound") :
                                            lastPunchEvent.GetTime(Presenter.ClockType, StringService.GetCurrentCulture());

                    strSize = g.MeasureString(lastPunch, GraphicsConfiguration.LargeTextFont);
                    g.DrawString(lastPunch,
                                    GraphicsConfiguration.LargeTextFont,
                                    bSysColor,
                                    (Width - strSize.Width) / 2,
                                    paddingY);
                    paddingY += (int)strSize.Height;

                    // Total hours for today
                    string employeeTotalHours = Presenter.WorkedHoursForUser().InHoursAndMinutes() + " " + StringService.GetString("TotalHours");
                    strSize = g.MeasureString(employeeTotalHours, GraphicsConfiguration.LargeTextFont);
                    // An extra 12 pixel gap separates the punch block from the total hours line.
                    paddingY += Y_PADDING_SECOND_GAP;
                    g.DrawString(employeeTotalHours,
                                GraphicsConfiguration.LargeTextFont,
                                bSysColor,
                                (Width - strSize.Width) / 2,
                                paddingY);
                    paddingY += (int)strSize.Height;


                    // timestamp
                    string asOf = string.Format(StringService.GetString("AsOf"),
                                                ViewBase.LastTimeOnline.GetDateAbbrev(StringService.GetCurrentCulture()),
                                                ViewBase.LastTimeOnline.GetTime(Presenter.ClockType, StringService.GetCurrentCulture()));
                    strSize = g.MeasureString(asOf, GraphicsConfiguration.SmallTextFont);
                    g.DrawString(asOf, GraphicsConfiguration.SmallTextFont, bSysColor, (Width - strSize.Width) / 2, paddingY);

                    // The cursor moves only 20 pixels past the top of the "as of" line, not by its
                    // measured height. That 20 pixels covers the small font line and places the
                    // benefits block below it.
                    paddingY += Y_PADDING_FIRST_THIRD_GAP;

                    // benefits
                    if (m_employeeBenefits == null || m_employeeBenefits.Length == 0)
                    {
                        // No benefit time record found.
                        string noBenefits = StringService.GetString("NoBenefitTimeFound");
                        strSize = g.MeasureString(noBenefits, GraphicsConfiguration.ButtonTextFont);
                        g.DrawString(noBenefits,
                                    GraphicsConfiguration.ButtonTextFont,
                                    bNonDimmed,
                                    (Width - strSize.Width) / 2,
                                    paddingY);
                    }
                    else
                    {
                        // i and corrIdx advance together, so the loop stops after three entries or
                        // at the end of the array, whichever comes first. With five benefits,
                        // indexes 0 to 2 are drawn; with two, both are drawn.
                        for (int i = 0, corrIdx = 0; i < BENEFITS_DISPLAYED && corrIdx < m_employeeBenefits.Length; i++, corrIdx++)
                        {
                            // write balance
                            string balance = m_employeeBenefits[corrIdx].Balance.InHoursAndMinutes() + " " + m_employeeBenefits[corrIdx].Benefit.BenefitName;
                            strSize = g.MeasureString(balance, GraphicsConfiguration.SystemFont);

                            g.DrawString(balance,
                                        GraphicsConfiguration.SystemFont,
                                        bNonDimmed,
                                        (Width - strSize.Width) / 2,
                                        paddingY);
                            paddingY += (int)strSize.Height;
                        }
                    }
                }

            }
            // Assigning the painted copy replaces the displayed background. The clean original
            // stays in m_originalBackground for the next repaint.
            BackgroundImage = o;
        }

        /// <summary>
        /// employeeName is formatted from the given employee. Benefits are fetched from the
        /// presenter before the repaint, because UpdateBackground reads m_employeeBenefits.
        /// </summary>
        private void UpdateInfo(IEmployee employee)
        {
            employeeName = StringService.FormatEmployeeOut(employee.FirstName,
                                                            '\0',
                                                            employee.LastName,
                                                            HEADER_MAX_CHARS);
            m_employeeBenefits = Presenter.GetEmployeeBenefitsForUser();

            UpdateBackground();
        }

        protected override void RedrawStrings()
        {
            base.RedrawStrings();
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The back button is placed at the lower left of the 240 by 320 view by
        /// InitializeComponent, and its images and click handler are wired in the constructor.
        /// </summary>
        private ImageButton btnBack;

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
            // InquiryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnBack);
            this.Name = "InquiryView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
