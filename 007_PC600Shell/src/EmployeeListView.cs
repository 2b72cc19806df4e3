/*
 * Lists employees four at a time on image buttons and forwards the supervisor's choices to the
 * injected IEmployeeAdminPresenter. The constructor styles the buttons and wires their events.
 * OnActivated then loads the list from the presenter, resets paging to the first page and renders
 * it through ShowEmployees. The scroll handlers and ShowEmployees share m_topListIndex and
 * m_EmployeeList, so they need OnActivated to have run first. The New button's state follows the
 * connectivity service, and a selected row is passed back to the presenter through the employee
 * stored in the button's Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Windows.Forms;

using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;

namespace PC600.Shell
{
    public partial class EmployeeListView : ViewBaseSupervisor
    {
        /// <summary>
        ///  Maximum ammount of characters to display on the screen.  It's not simple because
        ///  it depends on the ammount you can display with the 'last' letter of a string and the
        ///  number of characters you can display with a string of 'I's. Managing this work so that
        ///  little talls I's don't waste a character spot
        /// </summary>
        private const int MAX_CHARS = 16;

        /// <summary>
        /// Left margin, in pixels, for the New button's text.
        /// </summary>
        private const int BUTTON_MARGIN = 5;
        /// <summary>
        /// Both brushes are created in the constructor and disposed in Dispose in the designer
        /// part.
        /// </summary>
        Brush m_buttonUpTextBrush;
        Brush m_buttonDownTextBrush;

        /// <summary>
        /// Index in m_EmployeeList of the employee shown on employee1. It starts at 0 and only
        /// moves in steps of EMPLOYEES_SHOWN, so it stays a multiple of 4.
        /// </summary>
        int m_topListIndex;
        int rowHeightRegular = 48;

        bool m_liveAndConnected;

        IEmployee[] m_EmployeeList;
        ListScroller employeeListScroller;

        /// <summary>
        /// Must match the four employee buttons, because the switch in ShowEmployees maps only
        /// indexes 0 to 3 to a button.
        /// </summary>
        private int EMPLOYEES_SHOWN = 4;

        private IDrawingService DrawingService { get; set; }

        [InjectionConstructor]
        public EmployeeListView([ServiceDependency] IEmployeeAdminPresenter presenter,
                                [ServiceDependency] IStringService stringService,
                                [ServiceDependency] IConfigurationService configService,
                                [ServiceDependency] IDrawingService drawingService
            )
        {
            Presenter = presenter;

            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();

            this.StringService = stringService;
            this.DrawingService = drawingService;

            // Run before InitializeComponent, so the value does not depend on the designer layout.
            rowHeightRegular = Properties.Resources.empl_up.Height + 2;
            InitializeComponent();

            // Must follow InitializeComponent, because it draws the title bar into header.Bounds,
            // which the designer sets.
            this.UpdateBackground();

            m_buttonUpTextBrush = new SolidBrush(this.GraphicsConfiguration.ButtonTextUpColor);
            m_buttonDownTextBrush = new SolidBrush(this.GraphicsConfiguration.ButtonTextDownColor);

            //Button New layout
            employee1.UpImage = employee2.UpImage = employee3.UpImage = employee4.UpImage =  Properties.Resources.ListButtonOffline_UP;
            employee1.DownImage = employee2.DownImage = employee3.DownImage = employee4.DownImage = Properties.Resources.ListButtonOffline_DWN;
            employee1.Font = employee2.Font = employee3.Font = employee4.Font = btnNewEmployee.Font =
                            new Font(this.GraphicsConfiguration.SystemFont.Name,
                                this.GraphicsConfiguration.ButtonFontSize,
                                this.GraphicsConfiguration.ButtonFontStyle);
            employee1.LeftMargin = employee2.LeftMargin = employee3.LeftMargin = employee4.LeftMargin =  this.GraphicsConfiguration.LeftAlignedButtonLeftMargin;
            btnUp.UpImage = Properties.Resources.uparrow_up;
            btnUp.DownImage = Properties.Resources.uparrow_down;
            btnDown.UpImage = Properties.Resources.dwnarrow_up;
            btnDown.DownImage = Properties.Resources.dwnarrow_dwn;
            btnBack.UpImage = Properties.Resources.BackButtonUP;
            btnBack.DownImage = Properties.Resources.BackButtonDWN;
            btnNewEmployee.UpImage = Properties.Resources.AddButtonUP;
            btnNewEmployee.DownImage = Properties.Resources.AddButtonDWN;
            header.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;
            header.Font = this.GraphicsConfiguration.StandardTextFont;
            header.Enabled = false;
            btnNewEmployee.LeftMargin = EmployeeListView.BUTTON_MARGIN;
            // Sets the initial header and New button text. SwitchLiveSyncMode later changes the
            // New text depending on connectivity.
            this.RedrawStrings();

            // The scroll buttons page on MouseDown, not Click, so paging happens as soon as the
            // arrow is pressed.
            this.btnUp.MouseDown += new MouseEventHandler(btnScrollUp_Click);
            this.btnDown.MouseDown += new MouseEventHandler(btnScrollDown_Click);
            this.btnBack.Click += (a, d) =>
            {
                // Back takes the same path as a screen timeout, so the presenter decides where to
                // go next.
                OnScreenTimeout();
            };
            this.btnNewEmployee.Click += (a, d) =>
            {
                Presenter.AddNewEmployeePrompt();
            };

            // All four rows share one handler, which finds the employee through the button's Tag.
            employee1.Click += new EventHandler(employeeClick);
            employee2.Click += new EventHandler(employeeClick);
            employee3.Click += new EventHandler(employeeClick);
            employee4.Click += new EventHandler(employeeClick);

            #region Scroller Handling

            // Set up our two arrow scroller buttons
            this.employeeListScroller = RootWorkItem.Items.AddNew<ListScroller>();
            this.employeeListScroller.Attach( new List<ImageButton>
            {
                btnUp,
                btnDown
            });

            #endregion
        }

        private EmployeeSortOrder CurrentSortOrder { get; set; }

        private IEmployeeAdminPresenter Presenter { get; set; }

        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        [EventPublication("event:UseCaseChanged")]
        public event EventHandler<GenericEventArgs<NavigationType>> SupervisorUseCaseChanged;

        /// <summary>
        /// Tag holds the IEmployee set by ShowEmployees. A button that has never shown an employee
        /// has a null Tag, so the click is ignored.
        /// </summary>
        private void employeeClick(object sender, EventArgs e)
        {
            IEmployee employee = ((Control)sender).Tag as IEmployee;
            if (employee == null)
            {
                return;
            }

            Presenter.ViewEmployeeDetails(employee);
        }

       

        /// <summary>
        /// Pages forward by EMPLOYEES_SHOWN, but only when the new top index still points at an
        /// employee. With 10 employees the top index goes 0, 4, 8; from 8, 12 is not below 10, so
        /// it stays put and nothing is redrawn.
        /// </summary>
        private void btnScrollDown_Click(object sender, EventArgs e)
        {
            int y = m_topListIndex;
            int lastTopIndex = m_topListIndex;
            if ((y += EMPLOYEES_SHOWN) < m_EmployeeList.Length)
            {
                m_topListIndex = y;
            }

            if (lastTopIndex != m_topListIndex)
            {
                ShowEmployees(m_topListIndex);
            }
        }

        /// <summary>
        /// Pages back by EMPLOYEES_SHOWN and stops at 0. For example, 8 goes to 4 and then 0; from
        /// 0, -4 fails the test, so there is no redraw.
        /// </summary>
        private void btnScrollUp_Click(object sender, EventArgs e)
        {
            int y = m_topListIndex;
            int lastTopIndex = m_topListIndex;
            if ((y -= EMPLOYEES_SHOWN) >= 0)
            {
                m_topListIndex = y;
            }
            if (lastTopIndex != m_topListIndex)
            {
                ShowEmployees(m_topListIndex);
            }
        }
        
        #region IView
        /// <summary>
        /// Announces the employee admin use case, then reloads the list on every activation so
        /// punch status and new employees are current, and starts again at the first page.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            if (this.SupervisorUseCaseChanged != null)
            {
                this.SupervisorUseCaseChanged(this, new GenericEventArgs<NavigationType>(NavigationType.ShowEmployeeAdminView));
            }

            m_EmployeeList = Presenter.GetEmployeeList(CurrentSortOrder);
            this.m_topListIndex = 0;
            this.ShowEmployees(this.m_topListIndex);
            SwitchLiveSyncMode();
        }

        /// <summary>
        /// Ignored while hidden, so a timeout or Back press does not navigate from a view that is
        /// not on screen.
        /// </summary>
        public override void OnScreenTimeout()
        {
            if (this.Visible == false)
            {
                return;
            }
            this.Presenter.ScreenTimeout();
        }

        #endregion

        /// <summary>
        /// Fills the four row buttons from firstIndex. Rows past the end of the list are hidden,
        /// and the others get the employee in Tag, a name trimmed to MAX_CHARS and images chosen
        /// from status.
        /// </summary>
        void ShowEmployees(int firstIndex)
        {
            this.m_topListIndex = firstIndex;
            int displayMax = firstIndex + EMPLOYEES_SHOWN;
            if (displayMax > m_EmployeeList.Length)
            {
                displayMax = m_EmployeeList.Length;
            }

            for (int i = 0; i < EMPLOYEES_SHOWN; i++)
            {
                ImageButton button = null;

                switch (i)
                {
                    case (0):
                        button = employee1;
                        break;
                    case (1):
                        button = employee2;
                        break;
                    case (2):
                        button = employee3;
                        break;
                    case (3):
                        button = employee4;
                        break;
                }

                // On a last, partial page such as index 8 of 10, rows 3 and 4 are hidden.
                if (firstIndex + i >= m_EmployeeList.Length)
                {
                    button.Visible = false;
                }
                else
                {
                    IEmployee emp = m_EmployeeList[firstIndex + i];
                    button.Tag = emp;
                    button.Visible = true;

                    button.LeftText = StringService.FormatEmployeeOut(emp.FirstName, emp.MiddleInitial, emp.LastName, MAX_CHARS);

                    // Active employees get In or Out images from their punch status, or offline
                    // images when the status could not be retrieved. Inactive employees always get
                    // offline images.
                    if (emp.EmployeeStatus == EmployeeStatus.Active)
                    {
                        // Employee is online
                        if (emp.PunchStatus == PunchStatus.In)
                        {
                            button.UpImage = Properties.Resources.ListButtonIn_UP;
                            button.DownImage = Properties.Resources.ListButtonIn_DWN;
                        }
                        else if (emp.PunchStatus == PunchStatus.Out)
                        {
                            button.UpImage = Properties.Resources.ListButtonOut_UP;
                            button.DownImage = Properties.Resources.ListButtonOut_DWN;
                        }
                        else if (emp.PunchStatus == PunchStatus.UnableToRetrieve)
                        {
                            button.UpImage =Properties.Resources.ListButtonOffline_UP;
                            button.DownImage = Properties.Resources.ListButtonOffline_DWN;
                        }

                    }
                    else // Employee is offline
                    {
                        button.UpImage = Properties.Resources.ListButtonOffline_UP;
                        button.DownImage = Properties.Resources.ListButtonOffline_DWN;
                    }

                }
            }
            // The up arrow is shown only when an earlier page exists.
            this.btnUp.Visible = this.btnUp.Enabled = (firstIndex > 0);
            // The down arrow uses the same rule as btnScrollDown_Click: it is shown when
            // firstIndex + 4 is a valid index. With 10 employees, page 0 gives 4 <= 9 (shown), and
            // page 8 gives 12 <= 9 (hidden).
            this.btnDown.Visible = this.btnDown.Enabled = ((m_EmployeeList != null) && (firstIndex + EMPLOYEES_SHOWN <= m_EmployeeList.Length - 1));
        }

        /// <summary>
        /// Draws the title bar image into a copy of the background at the header's bounds, using
        /// the drawing service's transparency attributes. The copy then replaces BackgroundImage.
        /// </summary>
        void UpdateBackground()
        {
            Bitmap bmp = new Bitmap(this.BackgroundImage);
            using (Graphics gx = Graphics.FromImage(bmp))
            {
                gx.DrawImage(Properties.Resources.S_TitleBar, header.Bounds, 
                    0, 0, Properties.Resources.S_TitleBar.Width, Properties.Resources.S_TitleBar.Height, GraphicsUnit.Pixel, DrawingService.TransparentAttribute);
            }
            this.BackgroundImage = bmp;
        }

        /// <summary>
        /// When connectivity is Synchronised, New is enabled with its normal image and centred
        /// text. Otherwise it is disabled, shows the offline image, and its text moves to the
        /// left-aligned slot.
        /// </summary>
        void SwitchLiveSyncMode()
        {
            m_liveAndConnected = ViewBase.ConnectivityService.ConnectionState == ConnectionState.Synchronised;

            btnNewEmployee.Enabled = m_liveAndConnected;
            btnNewEmployee.UpImage = m_liveAndConnected ? Properties.Resources.AddButtonUP : Properties.Resources.S_OfflineButton;
            btnNewEmployee.LeftText = !m_liveAndConnected ? StringService.GetString("New") : string.Empty;
            btnNewEmployee.CenterText = m_liveAndConnected ? StringService.GetString("New") : string.Empty;
        }

		protected override void RedrawStrings()
		{
			this.header.CenterText = StringService.GetString("SelectAnEmployee");
			this.btnNewEmployee.CenterText = StringService.GetString("New");
		}
    }
}
