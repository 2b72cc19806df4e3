/*
 * Lets an administrator create or edit a recurring relay event by choosing a time of day and a set
 * of weekdays. Each time OnActivated runs, it resets the controls and loads the presenter's
 * selected event, either a recurring one or a single one converted to recurring. The time buttons
 * shift one DateTime by whole minutes, and the day buttons toggle their pressed state, from which
 * a ScheduleDay flag set is rebuilt. OK removes the loaded event, adds a new one from the chosen
 * time and days, and asks the presenter for the event schedule, which Cancel also does without
 * saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using OpenNETCF.Schedule;
using OpenNETCF.IoC;

using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;

using PC600.Shell.Properties;

namespace PC600.Shell
{
    public class AdminEditRelayEventView : ViewBaseAdmin
    {
        private const int HEADER_MAX_CHARS = 27;
        #region Private Member Variables
        /// <summary>
        /// Time being edited; the buttons move it by minutes, and it becomes the new event's Start,
        /// date part included.
        /// </summary>
        DateTime currentSelectedTime;

        Font timeFont, headerFont, buttonFont, largeFont;

        /// <summary>
        /// Taken from the root work item and attached only to the hour and minute buttons; the
        /// AM/PM buttons are not in its list.
        /// </summary>
        ListScroller buttonScroller;

        /// <summary>
        /// Event loaded in OnActivated, or null when a new event is being created; OK deletes it
        /// before adding the replacement.
        /// </summary>
        RecurringEvent selectedEvent;
        /// <summary>
        /// Day flags for the new event, rebuilt from the pressed day buttons after each day click.
        /// </summary>
        private ScheduleDay selectedDay;

        /// <summary>
        /// Identifier of the loaded event, passed to the presenter by the delete button; Guid.Empty
        /// when nothing was loaded.
        /// </summary>
        private Guid guidEdited = Guid.Empty;

        #endregion
        #region Constructor
        /// <summary>
        /// Builds the object
        /// </summary>
        [InjectionConstructor]
        public AdminEditRelayEventView( [ServiceDependency] IAdminMenuPresenter presenter,
                                        [ServiceDependency] IStringService stringService,
                                        [ServiceDependency] IScheduleService scheduleService,
                                        [ServiceDependency] IConfigurationService configService)
            : base(true)
        {
            // Presenter and services are assigned before InitializeComponent and RedrawStrings,
            // because RedrawStrings reads StringService.
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();

            ScheduleService = scheduleService;
            StringService = stringService;

            InitializeComponent();
            RedrawStrings();
            //
            // Set the button images
            //
            // Hour up
            btnHourUp.UpImage = btnMinUp.UpImage = btnAMPMUp.UpImage = Resources.Event_Up_ButtonUP;
            btnHourUp.DownImage = btnMinUp.DownImage = btnAMPMUp.DownImage = Resources.Event_Up_ButtonDWN;
            // Hour down
            btnHourDown.UpImage = btnMinDown.UpImage = btnAMPMDown.UpImage = Resources.Event_Down_ButtonUP;
            btnHourDown.DownImage = btnMinDown.DownImage = btnAMPMDown.DownImage = Resources.Event_Down_ButtonDWN;
            // Apply/Cancel
            btnCancel.UpImage = btnOK.UpImage = Resources.CancelOK_UP;
            btnCancel.DownImage = btnOK.DownImage = Resources.CancelOK_DWN;
            // Delete
            btnDeleteEvent.UpImage = Resources.Event_Delete_ButtonUP;
            btnDeleteEvent.DownImage = Resources.Event_Delete_ButtonDWN;
            // Checkms
            Sunday.UpImage = Monday.UpImage = Tuesday.UpImage = Wednesday.UpImage = Thursday.UpImage = Friday.UpImage = Saturday.UpImage = Resources.Event_CheckboxUP;
            Sunday.DownImage = Monday.DownImage = Tuesday.DownImage = Wednesday.DownImage = Thursday.DownImage = Friday.DownImage = Saturday.DownImage = Resources.Event_CheckboxDWN;
            // Other stuff
            BackgroundImage = Resources.Admin_Edit_EventBkgd;

            // Make changes to some fonts
            timeFont = new Font(GraphicsConfiguration.SystemFont.Name, GraphicsConfiguration.HugeTextSize - 6, GraphicsConfiguration.LargeTextStyle);
            headerFont = GraphicsConfiguration.StandardTextFont;
            buttonFont = GraphicsConfiguration.ButtonTextFont;
            largeFont = GraphicsConfiguration.LargeTextFont;

            lblHour.Font = timeFont;
            lblMin.Font = timeFont;
            lblAMPM.Font = GraphicsConfiguration.LargeTextFont;

            header.Font = GraphicsConfiguration.ButtonTextFont;

            btnDeleteEvent.Font = buttonFont;
            //
            // Additional Setup
            //
            Sunday.Tag = Monday.Tag = Tuesday.Tag = Wednesday.Tag = Thursday.Tag = Friday.Tag = Saturday.Tag = false;
            btnCancel.Font = btnOK.Font = buttonFont;
            // The hour, minute, AM/PM and header cells are disabled; the code changes them only by
            // setting CenterText.
            lblHour.Enabled = lblMin.Enabled = lblAMPM.Enabled = header.Enabled = false;

            lblMin.UpImage = lblHour.UpImage = lblAMPM.UpImage = Resources.HrMinCell;
            header.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
            btnCancel.UpTextColor = btnOK.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            btnCancel.DownTextColor = btnOK.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;
            // Hour/minute colors
            lblHour.UpTextColor = lblMin.UpTextColor = lblAMPM.UpTextColor = Color.Lime;
            // Add events for time buttons
            btnHourUp.MouseDown += new MouseEventHandler(TimeChangeButtonClick);
            btnHourDown.MouseDown += new MouseEventHandler(TimeChangeButtonClick);
            btnMinUp.MouseDown += new MouseEventHandler(TimeChangeButtonClick);
            btnMinDown.MouseDown += new MouseEventHandler(TimeChangeButtonClick);
            btnAMPMUp.MouseDown += new MouseEventHandler(TimeChangeButtonClick);
            btnAMPMDown.MouseDown += new MouseEventHandler(TimeChangeButtonClick);
            // Day button events
            Sunday.MouseDown += new MouseEventHandler(ClickDay);
            Monday.MouseDown += new MouseEventHandler(ClickDay);
            Tuesday.MouseDown += new MouseEventHandler(ClickDay);
            Wednesday.MouseDown += new MouseEventHandler(ClickDay);
            Thursday.MouseDown += new MouseEventHandler(ClickDay);
            Friday.MouseDown += new MouseEventHandler(ClickDay);
            Saturday.MouseDown += new MouseEventHandler(ClickDay);
            // Cancel/Add/Update button events
            btnCancel.Click += (a, d) => Presenter.RequestSignalEventSchedule();
            // Passes guidEdited, which is Guid.Empty for a new event; OnActivated disables this
            // button in that case.
            btnDeleteEvent.Click += (a, d) => Presenter.PromptEventDelete(guidEdited);
            btnOK.Click += new EventHandler(btnOK_Click);

            SundayLabel.Font = SaturdayLabel.Font = MondayLabel.Font = TuesdayLabel.Font = WednesdayLabel.Font = ThursdayLabel.Font = FridayLabel.Font = buttonFont;
            SundayLabel.UpTextColor = SaturdayLabel.UpTextColor = MondayLabel.UpTextColor = TuesdayLabel.UpTextColor = WednesdayLabel.UpTextColor = ThursdayLabel.UpTextColor = FridayLabel.UpTextColor = Color.White;

            buttonScroller = RootWorkItem.Items.AddNew<ListScroller>();
            List<ImageButton> buttonList = new List<ImageButton>();
            buttonList.Add(btnHourUp);
            buttonList.Add(btnHourDown);
            buttonList.Add(btnMinUp);
            buttonList.Add(btnMinDown);
            buttonScroller.Attach(buttonList);

        }
        #endregion
        #region Private Properties
        private IAdminMenuPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        private IScheduleService ScheduleService { get; set; }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Moves the edited time by a fixed number of minutes: ±1 for minutes, ±60 for hours and
        /// ±720 (twelve hours) for AM/PM. An unknown sender adds 0 and only redraws. Because the
        /// whole DateTime moves, the date also rolls over, e.g. 11:30 PM plus one hour gives 12:30
        /// AM on the next day.
        /// </summary>
        void TimeChangeButtonClick( object sender, EventArgs e )
        {
            int add = 0;
            if( sender == btnMinUp )
                add = 1;
            else if( sender == btnHourUp )
                add = 60;
            else if( sender == btnAMPMUp )
                add = 720;
            else if( sender == btnMinDown )
                add = -1;
            else if( sender == btnHourDown )
                add = -60;
            else if( sender == btnAMPMDown )
                add = -720;

            currentSelectedTime = currentSelectedTime.AddMinutes( add );
            UpdateTimeDisplay();
        }
        /// <summary>
        /// Toggles a day button between locked down and released, keeps Tag in step with it, and
        /// then rebuilds selectedDay from the button states.
        /// </summary>
        void ClickDay(object sender, EventArgs e)
        {
            ImageButton btn = sender as ImageButton;
            if((bool)btn.Tag)
            {
                // Button is down
                btn.PressUpAndUnlock();
                btn.Tag = false;
                UpdateSelectedDay();
            }
            else
            {
                // Button is up
                btn.PressDownAndLocked(true);
                btn.Tag = true;
                UpdateSelectedDay();
            }
        }
        /// <summary>
        /// Deletes the loaded event first, then adds a new RecurringEvent carrying only Start and
        /// Days, so the edit acts as a replace.
        /// </summary>
        void btnOK_Click( object sender, EventArgs e )
        {
            if( selectedEvent != null )
            {
                Presenter.DeleteRelayEvent( selectedEvent );
            }

            RecurringEvent re = new RecurringEvent();
            re.Start = currentSelectedTime;
            re.Days = selectedDay;
            Presenter.AddRelayEvent( re );
            
            Presenter.RequestSignalEventSchedule();
 
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Resets all seven day buttons and their Tags before loading, because UpdateDaysDisplay
        /// only presses buttons and never releases them.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();

            Sunday.PressUpAndUnlock();
            Monday.PressUpAndUnlock();
            Tuesday.PressUpAndUnlock();
            Wednesday.PressUpAndUnlock();
            Thursday.PressUpAndUnlock();
            Friday.PressUpAndUnlock();
            Saturday.PressUpAndUnlock();

            Sunday.Tag = Monday.Tag = Tuesday.Tag = Wednesday.Tag = Thursday.Tag = Friday.Tag = Saturday.Tag = false;
            selectedDay = 0;
            selectedEvent = null;
            guidEdited = Guid.Empty;

            // Presenter.SelectedEvent is consumed and cleared here, so a later activation with no
            // new selection opens an empty form for a new event.
            if( Presenter.SelectedEvent != null )
            {
                if( Presenter.SelectedEvent._re != null )
                {
                    selectedEvent = Presenter.SelectedEvent._re;
                    selectedDay = selectedEvent.Days;
                    guidEdited = Presenter.SelectedEvent._re.Identifier;
                }
                else if( Presenter.SelectedEvent._se != null )
                {
                    // A single event is turned into a RecurringEvent with no days and its own
                    // start, description and duration; guidEdited takes the single event's
                    // identifier.
                    RecurringEvent re = new RecurringEvent();
                    re.Days = 0;
                    re.Start = Presenter.SelectedEvent._se.Start;
                    re.Description = Presenter.SelectedEvent._se.Description;
                    re.Duration = Presenter.SelectedEvent._se.Duration;
                    guidEdited = Presenter.SelectedEvent._se.Identifier;
                    selectedEvent = re;
                }
                Presenter.SelectedEvent = null;
            }

            if( selectedEvent != null )
            {
                currentSelectedTime = selectedEvent.Start;
            }
            else
            {
                // A new event starts at the current time with seconds set to zero, e.g. 14:07:45
                // becomes 14:07:00.
                DateTime dt = TimeService.CurrentTime;

                currentSelectedTime = new DateTime( dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0 ); ;
            }

            btnDeleteEvent.Enabled = ( selectedEvent != null );

            // Days must be drawn after selectedDay is set above, and after the reset, since this
            // only presses buttons down.
            UpdateDaysDisplay();
            UpdateTimeDisplay();
        }
        /// <summary>
        /// Timeouts are passed to the presenter only while this view is visible.
        /// </summary>
        public override void OnScreenTimeout()
        {
            if( !Visible )
                return;

            Presenter.ScreenTimeout();
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// Sets the button captions from the string service and labels the seven day columns.
        /// </summary>
        protected override void RedrawStrings()
        {
            btnCancel.CenterText = StringService.GetString( "Cancel" );
            btnOK.CenterText = StringService.GetString( "OK" );
            header.CenterText = StringService.GetString( "EditEvent" );

            btnDeleteEvent.CenterText = StringService.GetString("DeleteEvent");

            // Walks seven consecutive dates starting today, so each DayOfWeek is met once whatever
            // weekday today is, and each label gets its two-character name from a real date.
            DateTime dt = DateTime.Today;
            for (int i = 0; i < 7;i++)
            {
                ImageButton t = null;
                switch(dt.DayOfWeek)
                {
                    case System.DayOfWeek.Friday:       t = FridayLabel;       break;
                    case System.DayOfWeek.Monday:       t = MondayLabel;       break;
                    case System.DayOfWeek.Saturday:     t = SaturdayLabel;     break;
                    case System.DayOfWeek.Sunday:       t = SundayLabel;       break;
                    case System.DayOfWeek.Thursday:     t = ThursdayLabel;     break;
                    case System.DayOfWeek.Tuesday:      t = TuesdayLabel;      break;
                    case System.DayOfWeek.Wednesday:    t = WednesdayLabel;    break;
                }
                if (t != null)
                    t.CenterText = StringService.Get2DigitDayOfWeek(dt);
                dt = dt.AddDays(1);
            }
        }
        #endregion
        /// <summary>
        /// Presses and tags each day that has its own flag set or is covered by a composite flag.
        /// Weekday, Weekend and Daily count only when all of their bits are present. For example,
        /// selectedDay = Weekend presses Sunday and Saturday through the weekend test.
        /// </summary>
        private void UpdateDaysDisplay()
        {
            bool weekday = ((selectedDay & ScheduleDay.Weekday) == ScheduleDay.Weekday);
            bool weekend = ((selectedDay & ScheduleDay.Weekend) == ScheduleDay.Weekend);
            bool daily = ((selectedDay & ScheduleDay.Daily) == ScheduleDay.Daily);

            if( ( ScheduleDay.Sunday & selectedDay ) == ScheduleDay.Sunday || weekend || daily )
            {
                Sunday.PressDownAndLocked( true );
                Sunday.Tag = true;
            }

            if( ( ScheduleDay.Monday & selectedDay ) == ScheduleDay.Monday || weekday || daily )
            {
                Monday.PressDownAndLocked( true );
                Monday.Tag = true;
            }

            if( ( ScheduleDay.Tuesday & selectedDay ) == ScheduleDay.Tuesday || weekday || daily )
            {
                Tuesday.PressDownAndLocked( true );
                Tuesday.Tag = true;
            }

            if( ( ScheduleDay.Wednesday & selectedDay ) == ScheduleDay.Wednesday || weekday || daily )
            {
                Wednesday.PressDownAndLocked( true );
                Wednesday.Tag = true;
            }

            if( ( ScheduleDay.Thursday & selectedDay ) == ScheduleDay.Thursday || weekday || daily )
            {
                Thursday.PressDownAndLocked( true );
                Thursday.Tag = true;
            }

            if( ( ScheduleDay.Friday & selectedDay ) == ScheduleDay.Friday || weekday || daily )
            {
                Friday.PressDownAndLocked( true );
                Friday.Tag = true;
            }

            if( ( ScheduleDay.Saturday & selectedDay ) == ScheduleDay.Saturday || weekend || daily )
            {
                Saturday.PressDownAndLocked( true );
                Saturday.Tag = true;
            }
        }
        /// <summary>
        /// Rebuilds the flags from scratch using ButtonState, not Tag, and ORs in only single-day
        /// flags. After any click, an event first loaded with a composite value such as Weekday is
        /// stored as the matching set of separate days.
        /// </summary>
        private void UpdateSelectedDay()
        {
            selectedDay = ScheduleDay.None;
            if( Monday.ButtonState == ButtonState.Down )
                selectedDay |= ScheduleDay.Monday;
            if( Tuesday.ButtonState == ButtonState.Down )
                selectedDay |= ScheduleDay.Tuesday;
            if( Wednesday.ButtonState == ButtonState.Down )
                selectedDay |= ScheduleDay.Wednesday;
            if( Thursday.ButtonState == ButtonState.Down )
                selectedDay |= ScheduleDay.Thursday;
            if( Friday.ButtonState == ButtonState.Down )
                selectedDay |= ScheduleDay.Friday;
            if( Saturday.ButtonState == ButtonState.Down )
                selectedDay |= ScheduleDay.Saturday;
            if( Sunday.ButtonState == ButtonState.Down )
                selectedDay |= ScheduleDay.Sunday;
        }
        /// <summary>
        /// Chooses two-digit 24-hour or 12-hour format from the presenter's clock type; the AM/PM
        /// cell is filled from the "tt" format in both modes.
        /// </summary>
        private void UpdateTimeDisplay()
        {
            DateTime dt = currentSelectedTime;

            if( Presenter.ClockType == ClockType.H24 )
                lblHour.CenterText = dt.ToString( "HH" );
            else
                lblHour.CenterText = dt.ToString( "hh" );

            lblMin.CenterText = dt.ToString( "mm" );
            lblAMPM.CenterText = dt.ToString( "tt" );
        }
        /// <summary>
        /// Draws the clock-set background over the current background image, with pure magenta
        /// treated as transparent. When the header or AM/PM cell has no image yet, it is given the
        /// part of that background under the control, so their text sits on matching pixels.
        /// </summary>
        private void UpdateBackground()
        {
            Bitmap bkgd = new Bitmap( BackgroundImage );
            using( Graphics g = Graphics.FromImage( bkgd ) )
            {
                System.Drawing.Imaging.ImageAttributes transAtt = new System.Drawing.Imaging.ImageAttributes();
                transAtt.SetColorKey( Color.FromArgb( 255, 0, 255 ), Color.FromArgb( 255, 0, 255 ) );

                Rectangle rc = new Rectangle( 0, 0, Resources.AdminClockSetBkgd.Width, Resources.AdminClockSetBkgd.Height );
                g.DrawImage( Resources.AdminClockSetBkgd, rc, 0, 0, rc.Width, rc.Height, GraphicsUnit.Pixel, transAtt );
            }
            // The composited copy replaces BackgroundImage, so each call draws over the result of
            // the previous call.
            BackgroundImage = bkgd;

            if( header.UpImage == null )
            {
                Bitmap img = new Bitmap( header.Width, header.Height );
                using( Graphics g = Graphics.FromImage( img ) )
                {
                    g.DrawImage( Resources.AdminClockSetBkgd, 0, 0, new Rectangle( header.Left, header.Top, header.Width, header.Height ), GraphicsUnit.Pixel );
                }
                header.UpImage = img;
            }

            if( lblAMPM.UpImage == null )
            {
                Bitmap img = new Bitmap( lblAMPM.Width, lblAMPM.Height );
                using( Graphics g = Graphics.FromImage( img ) )
                {
                    g.DrawImage( Resources.AdminClockSetBkgd, 0, 0, new Rectangle( lblAMPM.Left, lblAMPM.Top, lblAMPM.Width, lblAMPM.Height ), GraphicsUnit.Pixel );
                }
                lblAMPM.UpImage = img;
            }
        }

        #region Designer Stuff
        /// <summary>
        /// Clean up resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing explicitly, then lets the base
            // class clean up.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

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
            this.btnAMPMDown = new PC600.Shell.ImageButton();
            this.btnAMPMUp = new PC600.Shell.ImageButton();
            this.lblAMPM = new PC600.Shell.ImageButton();
            this.btnDeleteEvent = new PC600.Shell.ImageButton();
            this.Sunday = new PC600.Shell.ImageButton();
            this.Monday = new PC600.Shell.ImageButton();
            this.Tuesday = new PC600.Shell.ImageButton();
            this.Wednesday = new PC600.Shell.ImageButton();
            this.Thursday = new PC600.Shell.ImageButton();
            this.Friday = new PC600.Shell.ImageButton();
            this.Saturday = new PC600.Shell.ImageButton();
            this.SaturdayLabel = new PC600.Shell.ImageButton();
            this.FridayLabel = new PC600.Shell.ImageButton();
            this.ThursdayLabel = new PC600.Shell.ImageButton();
            this.WednesdayLabel = new PC600.Shell.ImageButton();
            this.TuesdayLabel = new PC600.Shell.ImageButton();
            this.MondayLabel = new PC600.Shell.ImageButton();
            this.SundayLabel = new PC600.Shell.ImageButton();
            this.SuspendLayout();

            //
            // btnOK
            //
            this.btnOK.Location = new Point( 158, 276 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size( 76, 35 );
            this.btnOK.TabIndex = 1;
            //
            // btnCancel
            //
            this.btnCancel.Location = new Point( 9, 276 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 76, 35 );
            this.btnCancel.TabIndex = 0;
            //
            // header
            //
            this.header.Location = new Point( 9, 5 );
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size( 218, 20 );
            this.header.TabIndex = HEADER_MAX_CHARS;
            //
            // btnMinDown
            //
            this.btnMinDown.Location = new Point( 91, 147 );
            this.btnMinDown.Name = "btnMinDown";
            this.btnMinDown.Size = new System.Drawing.Size( 57, 25 );
            this.btnMinDown.TabIndex = 34;
            //
            // btnHourDown
            //
            this.btnHourDown.Location = new Point( 18, 147 );
            this.btnHourDown.Name = "btnHourDown";
            this.btnHourDown.Size = new System.Drawing.Size( 57, 25 );
            this.btnHourDown.TabIndex = 33;
            //
            // btnMinUp
            //
            this.btnMinUp.Location = new Point( 91, 56 );
            this.btnMinUp.Name = "btnMinUp";
            this.btnMinUp.Size = new System.Drawing.Size( 57, 25 );
            this.btnMinUp.TabIndex = 32;
            //
            // btnHourUp
            //
            this.btnHourUp.Location = new Point( 18, 56 );
            this.btnHourUp.Name = "btnHourUp";
            this.btnHourUp.Size = new System.Drawing.Size( 57, 25 );
            this.btnHourUp.TabIndex = 31;
            //
            // lblMin
            //
            this.lblMin.Location = new Point( 96, 88 );
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size( 48, 50 );
            this.lblMin.TabIndex = 36;
            //
            // lblHour
            //
            this.lblHour.Location = new Point( 23, 88 );
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size( 48, 50 );
            this.lblHour.TabIndex = 37;
            //
            // btnAMPMDown
            //
            this.btnAMPMDown.Location = new Point( 165, 147 );
            this.btnAMPMDown.Name = "btnAMPMDown";
            this.btnAMPMDown.Size = new System.Drawing.Size( 57, 25 );
            this.btnAMPMDown.TabIndex = 40;
            //
            // btnAMPMUp
            //
            this.btnAMPMUp.Location = new Point( 165, 56 );
            this.btnAMPMUp.Name = "btnAMPMUp";
            this.btnAMPMUp.Size = new System.Drawing.Size( 57, 25 );
            this.btnAMPMUp.TabIndex = 39;
            //
            // lblAMPM
            //
            this.lblAMPM.Location = new Point( 170, 88 );
            this.lblAMPM.Name = "lblAMPM";
            this.lblAMPM.Size = new System.Drawing.Size( 48, 50 );
            this.lblAMPM.TabIndex = 41;
            //
            // btnDeleteEvent
            //
            this.btnDeleteEvent.Location = new Point( 13, 238 );
            this.btnDeleteEvent.Name = "btnDeleteEvent";
            this.btnDeleteEvent.Size = new System.Drawing.Size( 216, 25 );
            this.btnDeleteEvent.TabIndex = 42;
            //
            // Sunday
            //
            this.Sunday.Location = new Point( 18, 179 );
            this.Sunday.Name = "Sunday";
            this.Sunday.Size = new System.Drawing.Size( 24, 25 );
            this.Sunday.TabIndex = 43;
            //
            // Monday
            //
            this.Monday.Location = new Point( 48, 179 );
            this.Monday.Name = "Monday";
            this.Monday.Size = new System.Drawing.Size( 24, 25 );
            this.Monday.TabIndex = 44;
            //
            // Tuesday
            //
            this.Tuesday.Location = new Point( 78, 179 );
            this.Tuesday.Name = "Tuesday";
            this.Tuesday.Size = new System.Drawing.Size( 24, 25 );
            this.Tuesday.TabIndex = 45;
            //
            // Wednesday
            //
            this.Wednesday.Location = new Point( 108, 179 );
            this.Wednesday.Name = "Wednesday";
            this.Wednesday.Size = new System.Drawing.Size( 24, 25 );
            this.Wednesday.TabIndex = 46;
            //
            // Thursday
            //
            this.Thursday.Location = new Point( 138, 179 );
            this.Thursday.Name = "Thursday";
            this.Thursday.Size = new System.Drawing.Size( 24, 25 );
            this.Thursday.TabIndex = 47;
            //
            // Friday
            //
            this.Friday.Location = new Point( 168, 179 );
            this.Friday.Name = "Friday";
            this.Friday.Size = new System.Drawing.Size( 24, 25 );
            this.Friday.TabIndex = 48;
            //
            // Saturday
            //
            this.Saturday.Location = new Point( 198, 179 );
            this.Saturday.Name = "Saturday";
            this.Saturday.Size = new System.Drawing.Size( 24, 25 );
            this.Saturday.TabIndex = 49;
            // 
            // SaturdayLabel
            // 
            this.SaturdayLabel.Location = new System.Drawing.Point(198, 204);
            this.SaturdayLabel.Name = "SaturdayLabel";
            this.SaturdayLabel.Size = new System.Drawing.Size(24, 25);
            this.SaturdayLabel.TabIndex = 56;
            // 
            // FridayLabel
            // 
            this.FridayLabel.Location = new System.Drawing.Point(168, 204);
            this.FridayLabel.Name = "FridayLabel";
            this.FridayLabel.Size = new System.Drawing.Size(24, 25);
            this.FridayLabel.TabIndex = 55;
            // 
            // ThursdayLabel
            // 
            this.ThursdayLabel.Location = new System.Drawing.Point(138, 204);
            this.ThursdayLabel.Name = "ThursdayLabel";
            this.ThursdayLabel.Size = new System.Drawing.Size(24, 25);
            this.ThursdayLabel.TabIndex = 54;
            // 
            // WednesdayLabel
            // 
            this.WednesdayLabel.Location = new System.Drawing.Point(108, 204);
            this.WednesdayLabel.Name = "WednesdayLabel";
            this.WednesdayLabel.Size = new System.Drawing.Size(24, 25);
            this.WednesdayLabel.TabIndex = 53;
            // 
            // TuesdayLabel
            // 
            this.TuesdayLabel.Location = new System.Drawing.Point(78, 204);
            this.TuesdayLabel.Name = "TuesdayLabel";
            this.TuesdayLabel.Size = new System.Drawing.Size(24, 25);
            this.TuesdayLabel.TabIndex = 52;
            // 
            // MondayLabel
            // 
            this.MondayLabel.Location = new System.Drawing.Point(48, 204);
            this.MondayLabel.Name = "MondayLabel";
            this.MondayLabel.Size = new System.Drawing.Size(24, 25);
            this.MondayLabel.TabIndex = 51;
            // 
            // SundayLabel
            // 
            this.SundayLabel.Location = new System.Drawing.Point(18, 204);
            this.SundayLabel.Name = "SundayLabel";
            this.SundayLabel.Size = new System.Drawing.Size(24, 25);
            this.SundayLabel.TabIndex = 50;
            // 
            // AdminEditRelayEventView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.SaturdayLabel);
            this.Controls.Add(this.FridayLabel);
            this.Controls.Add(this.ThursdayLabel);
            this.Controls.Add(this.WednesdayLabel);
            this.Controls.Add(this.TuesdayLabel);
            this.Controls.Add(this.MondayLabel);
            this.Controls.Add(this.SundayLabel);
            this.Controls.Add(this.Saturday);
            this.Controls.Add(this.Friday);
            this.Controls.Add(this.Thursday);
            this.Controls.Add(this.Wednesday);
            this.Controls.Add(this.Tuesday);
            this.Controls.Add(this.Monday);
            this.Controls.Add(this.Sunday);
            this.Controls.Add(this.btnDeleteEvent);
            this.Controls.Add(this.btnAMPMDown);
            this.Controls.Add(this.btnAMPMUp);
            this.Controls.Add(this.lblAMPM);
            this.Controls.Add(this.btnMinDown);
            this.Controls.Add(this.btnHourDown);
            this.Controls.Add(this.btnMinUp);
            this.Controls.Add(this.btnHourUp);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.lblHour);
            this.Controls.Add(this.header);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "AdminEditRelayEventView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion



        #region Private Member Variables
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Designer-created controls. The Sunday–Saturday buttons are the toggles, and the ...Label
        /// buttons below them show the localized day names.
        /// </summary>
        ImageButton btnOK;
        ImageButton btnCancel;
        ImageButton header;
        ImageButton btnMinDown;
        ImageButton btnHourDown;
        ImageButton btnMinUp;
        ImageButton btnHourUp;
        ImageButton lblMin;
        ImageButton lblHour;
        ImageButton btnAMPMDown;
        ImageButton btnAMPMUp;
        ImageButton lblAMPM;
        ImageButton btnDeleteEvent;
        ImageButton Sunday;
        ImageButton Monday;
        ImageButton Tuesday;
        ImageButton Wednesday;
        ImageButton Thursday;
        ImageButton Friday;
        ImageButton Saturday;
        private ImageButton SaturdayLabel;
        private ImageButton FridayLabel;
        private ImageButton ThursdayLabel;
        private ImageButton WednesdayLabel;
        private ImageButton TuesdayLabel;
        private ImageButton MondayLabel;
        private ImageButton SundayLabel;
        #endregion
        #endregion
    }
}
