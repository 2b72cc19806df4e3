/*
 * An admin screen that lists the scheduled recurring events five at a time on image buttons, each
 * labelled with its start time and the days it runs. Each activation reloads the events from the
 * schedule service, sorts them by start time into m_displayList, resets m_topIndex to 0 and calls
 * ShowEvents. The up and down arrows move m_topIndex by one page of EVENTS_SHOWN and redraw.
 * Clicking a row hands its event to the presenter for editing, Add Event checks the relay event
 * count before asking to add one, and Back returns to relay settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OpenNETCF.IoC;
using OpenNETCF.Schedule;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;

namespace PC600.Shell
{
    public partial class AdminSignalEventSchedule : ViewBaseAdmin
    {
        /// <summary>
        /// Left text margin, in pixels, that the event rows end up with: the constructor assigns it
        /// after the configured margin, so it overrides that value.
        /// </summary>
        private const int BUTTON_MARGIN = 10;

        /// <summary>
        /// Published under this topic so a subscriber can create and return the requested view;
        /// RaiseRequestNewView is the only caller shown.
        /// </summary>
        [EventPublication("event:ViewChangeRequest")]
        public new event ViewRequestHandler<Type> RequestNewView;

        #region UI-related Members

        /// <summary>
        /// Index in m_displayList of the event shown on the first row; scrolling moves it by
        /// EVENTS_SHOWN and OnActivated resets it to 0.
        /// </summary>
        private int m_topIndex;
        /// <summary>
        /// Events sorted by start time, cleared and refilled on each activation; ShowEvents reads
        /// its rows from here.
        /// </summary>
        private List<EventObject> m_displayList = new List<EventObject>();
        private Dictionary<string, Bitmap> m_upImages = new Dictionary<string, Bitmap>();
        private Brush m_buttonUpTextBrush;
        private Brush m_buttonDownTextBrush;
        private ListScroller m_scroller;

        #endregion

        #region UI layout constants

        private const int WiFiStrengthLeft = 122;
        private const int WiFiStrengthTop = 7;
        private const int WiFiStrengthWidth = 26;
        private const int WiFiStrengthHeight = 21;

        private const int LockLeft = 148;
        private const int LockTop = 10;
        private const int LockWidth = 16;
        private const int LockHeight = 16;

        private const int HilightLeft = 0;
        private const int HilightTop = 0;
        private const int HilightWidth = 9;
        private const int HilightHeight = 40;

        /// <summary>
        /// Number of event rows, matching the five event buttons that ShowEvents maps indices 0 to
        /// 4 onto; it is also the scroll step.
        /// </summary>
        private const int EVENTS_SHOWN = 5;

        #endregion

        /// <summary>
        /// Each day is a distinct bit, so days can be combined with | and tested with &amp;.
        /// </summary>
        [Flags]
        public enum DayOfWeek { Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64 }

        /// <summary>
        /// Returns null when nothing is subscribed to RequestNewView, so callers get null instead
        /// of a view.
        /// </summary>
        protected OpenNETCF.IoC.UI.ISmartPart RaiseRequestNewView(Type viewType)
        {
            if (RequestNewView != null)
                return RequestNewView(this, viewType);
            else
                return null;
        }

        /// <summary>
        /// Services are stored before InitializeComponent and UpdateBackground, since the
        /// background step draws through DrawingService. Layout is suspended while fonts, images,
        /// handlers and strings are applied.
        /// </summary>
        [InjectionConstructor]
        public AdminSignalEventSchedule([ServiceDependency] IAdminMenuPresenter presenter,
                                      [ServiceDependency] IStringService stringService,
                                      [ServiceDependency] IConfigurationService configService,
                                      [ServiceDependency] IScheduleService scheduleService,
                                      [ServiceDependency] IDrawingService drawingService):base(true)
        {
            this.Presenter = presenter;
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
            this.StringService = stringService;
            this.ScheduleService = scheduleService;
            DrawingService = drawingService;

            InitializeComponent();

            SuspendLayout();

            // Create background image            
            this.UpdateBackground();

            m_buttonUpTextBrush = new SolidBrush(GraphicsConfiguration.ButtonTextUpColor);
            m_buttonDownTextBrush = new SolidBrush(GraphicsConfiguration.ButtonTextDownColor);

            // Set the font for the buttons
            btnAddEvent.Font = btnEvent1.Font = btnEvent2.Font = btnEvent3.Font = btnEvent4.Font = btnEvent5.Font = new Font(this.GraphicsConfiguration.SystemFont
                                                                                                               .Name, this.GraphicsConfiguration.ButtonFontSize,
                                                                                                           this.GraphicsConfiguration.ButtonFontStyle);

            this.btnEvent1.LeftMargin = btnEvent2.LeftMargin = btnEvent3.LeftMargin = btnEvent4.LeftMargin =
            btnEvent5.LeftMargin = GraphicsConfiguration.LeftAlignedButtonLeftMargin;

            this.btnUp.UpImage = Resources.uparrow_up;

            this.btnUp.DownImage = Resources.uparrow_down;

            this.btnDown.UpImage = Resources.dwnarrow_up;

            this.btnDown.DownImage = Resources.dwnarrow_dwn;

            this.btnBack.UpImage = Resources.BackButtonUP;

            this.btnBack.DownImage = Resources.BackButtonDWN;

            this.btnAddEvent.UpImage = Resources.Add_EventUP;

            this.btnAddEvent.DownImage = Resources.Add_EventDWN;

            this.btnEvent1.UpImage = this.btnEvent2.UpImage = this.btnEvent3.UpImage = this.btnEvent4.UpImage = this.btnEvent5.UpImage = Resources.Schedule_ButtonUP;
            
            
            this.btnEvent1.DownImage = this.btnEvent2.DownImage = this.btnEvent3.DownImage = this.btnEvent4.DownImage =
            this.btnEvent5.DownImage = Resources.Schedule_ButtonDWN;

            // Attach Click events
            this.btnBack.Click += this.Back_Click;
            this.btnAddEvent.Click += this.AddEvent_Click;

            // The arrows react on MouseDown, so a page moves as soon as an arrow is pressed.
            this.btnUp.MouseDown += new MouseEventHandler(ScrollUpHandler);
            this.btnDown.MouseDown += new MouseEventHandler(ScrollDownHandler);

            this.header.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;
            this.header.Font = this.GraphicsConfiguration.ButtonTextFont;
            this.header.Enabled = false;

            this.RedrawStrings();

            ResumeLayout();

            // This replaces the configured margin assigned above, so the rows finally use
            // BUTTON_MARGIN.
            this.btnEvent1.LeftMargin = this.btnEvent2.LeftMargin = this.btnEvent3.LeftMargin = this.btnEvent4.LeftMargin =
            this.btnEvent5.LeftMargin = BUTTON_MARGIN;
            
            // Attach Click events
            btnEvent1.Click += Event_Click;
            btnEvent2.Click += Event_Click;
            btnEvent3.Click += Event_Click;
            btnEvent4.Click += Event_Click;
            btnEvent5.Click += Event_Click;

            m_scroller = new ListScroller();
            // The scroller is given only the two arrow buttons.
            m_scroller.Attach(new List<ImageButton>() { this.btnUp, this.btnDown });
        }

        private IAdminMenuPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        private IScheduleService ScheduleService { get; set; }
        private IDrawingService DrawingService { get; set; }

        #region Overrides

        /// <summary>
        /// Header and Add Event captions are looked up by key in the string service before the base
        /// refreshes its own strings.
        /// </summary>
        protected override void RedrawStrings()
        {
            header.CenterText = StringService.GetString("SignalEventSchedule");
            btnAddEvent.CenterText = StringService.GetString("AddEvent");
            base.RedrawStrings();
        }

        /// <summary>
        /// Copies the current background into a new bitmap and draws Admin_Home_Bkgd at the origin,
        /// at its own size, through the transparency attribute, so pixels that attribute treats as
        /// transparent let the earlier background show.
        /// </summary>
        private void UpdateBackground()
        {
            Bitmap bgImage = new Bitmap(this.BackgroundImage);
            using (Graphics g = Graphics.FromImage(bgImage))
            {
                Rectangle rectDst = new Rectangle(0, 0, Resources.Admin_Home_Bkgd.Width, Resources.Admin_Home_Bkgd.Height);
                g.DrawImage(Resources.Admin_Home_Bkgd, rectDst, 0, 0, rectDst.Width, rectDst.Height, GraphicsUnit.Pixel,
                            DrawingService.TransparentAttribute);
            }
            BackgroundImage = bgImage;
        }

        #endregion 

        /// <summary>
        /// Row i shows m_displayList[m_topIndex + i]; rows past the end of the list are hidden.
        /// Callers pass m_topIndex, or 0 right after resetting it, so firstIndex and m_topIndex
        /// agree. Each shown button's Tag holds its EventObject for Event_Click.
        /// </summary>
        private void ShowEvents(int firstIndex)
        {
            SuspendLayout();
            for (int i = 0; i < EVENTS_SHOWN; i++)
            {
                ImageButton button;
                switch (i)
                {
                    case 0:
                        button = btnEvent1;
                        break;
                    case 1:
                        button = btnEvent2;
                        break;
                    case 2:
                        button = btnEvent3;
                        break;
                    case 3:
                        button = btnEvent4;
                        break;
                    default:
                        button = btnEvent5;
                        break;
                }

                if ((i + m_topIndex) > m_displayList.Count - 1)
                    button.Visible = false;
                else
                {
                    EventObject displayObject = m_displayList[i + m_topIndex];
                    // For a 14:05 start this shows "14:05" on a 24-hour clock, otherwise "02:05
                    // PM", followed by the day string.
                    if (Presenter.ClockType == ClockType.TwentyFourHour)
                        button.LeftText = displayObject._timeOfDay.ToString("HH:mm") + DisplayDays(displayObject._days);
                    else
                        button.LeftText = displayObject._timeOfDay.ToString("hh:mm tt") + DisplayDays(displayObject._days);
                    button.Visible = true;
                    button.Tag = displayObject;
                    ResumeLayout();
                }

            }
            // The up arrow appears only when the first row is not the first event.
            btnUp.Visible = btnUp.Enabled = (firstIndex > 0);
            // The down arrow appears only when another page exists, i.e. firstIndex + 5 < Count:
            // with 7 events it shows at index 0 and hides at index 5 (10 > 6); with 5 or fewer
            // events it never shows.
            btnDown.Visible = btnDown.Enabled = ((m_displayList != null) && !((firstIndex + EVENTS_SHOWN) > m_displayList.Count - 1));
        }

        /// <summary>
        /// Builds " - " followed by seven slots from Sunday to Saturday, each the localized day
        /// name or "_". A slot is filled when its own flag is set, or when every bit of Weekend
        /// (Sunday and Saturday slots), Weekday (Monday to Friday slots) or Daily is set. If p
        /// holds only Monday, the result is " - _" plus the Monday name plus "_____".
        /// </summary>
        private string DisplayDays(ScheduleDay p)
        {
            bool weekend = (p & ScheduleDay.Weekend) == ScheduleDay.Weekend;
            bool weekdays = (p & ScheduleDay.Weekday) == ScheduleDay.Weekday;
            bool daily = (p & ScheduleDay.Daily) == ScheduleDay.Daily;

            string s = string.Format(" - {0}{1}{2}{3}{4}{5}{6}",
            ((p & ScheduleDay.Sunday) == ScheduleDay.Sunday || weekend || daily) ? StringService.GetString("WeekdaySunday") : "_",
            ((p & ScheduleDay.Monday) == ScheduleDay.Monday || weekdays || daily) ? StringService.GetString("WeekdayMonday") : "_",
            ((p & ScheduleDay.Tuesday) == ScheduleDay.Tuesday || weekdays || daily) ? StringService.GetString("WeekdayTuesday") : "_",
            ((p & ScheduleDay.Wednesday) == ScheduleDay.Wednesday || weekdays || daily) ? StringService.GetString("WeekdayWednesday") : "_",
            ((p & ScheduleDay.Thursday) == ScheduleDay.Thursday || weekdays || daily) ? StringService.GetString("WeekdayThursday") : "_",
            ((p & ScheduleDay.Friday) == ScheduleDay.Friday || weekdays || daily) ? StringService.GetString("WeekdayFriday") : "_",
            ((p & ScheduleDay.Saturday) == ScheduleDay.Saturday || weekend || daily) ? StringService.GetString("WeekdaySaturday") : "_"
            );
            return s;
        }

        /// <summary>
        /// Reloads every time the view is activated, so changes made on other screens appear, and
        /// the list restarts at the first page.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            m_displayList.Clear();
            m_topIndex = 0;
            foreach (RecurringEvent ev in ScheduleService.GetAllEvents<RecurringEvent>().OrderBy(e => e.StartTime))
                m_displayList.Add(new EventObject(ev.Days, ev.Start, null, ev));
            ShowEvents(0);
        }

        private void Back_Click(object sender, EventArgs args)
        {
            Presenter.RequestRelaySettings();
        }

        private void AddEvent_Click(object sender, EventArgs args)
        {
            int eventCount = Presenter.GetRelayEventCount();

            // At 100 or more relay events no add is requested; a message view is requested instead
            // to show an alert.
            if (eventCount >= 100)
            {
                // Info for first alert screen
                MessageView view = RaiseRequestNewView(typeof (MessageView)) as MessageView;
                // The alert text comes from the "EventsGreaterThan100" key and offers a single OK
                // button.
                view.Presenter.MessageOptions = new MessageFormParameters(StringService.GetString("EventsGreaterThan100"), MessageFormTypes.Alert, MessageFormButtons.OK, typeof(DefaultView));

                // Info for second alert screen
                view = RaiseRequestNewView(typeof(MessageView)) as MessageView;
            }
            else
            {
                Presenter.RequestAddNewEvent();
            }
        }

        /// <summary>
        /// The Tag was set by ShowEvents; SelectedEvent must be assigned before RequestEditEvent so
        /// the presenter edits the clicked event.
        /// </summary>
        private void Event_Click(object sender, EventArgs e)
        {
            // Obtain the selected EventObject
            EventObject event1 = (EventObject)((ImageButton)sender).Tag;

            // Pass the selected EventObject to the Presenter
            Presenter.SelectedEvent = event1;
            
            // Call RequestEditEvent()
            Presenter.RequestEditEvent();
        }

        /// <summary>
        /// Advances a page only when the new top index still points at an event: with 7 events,
        /// index 0 moves to 5, but from 5 the step to 10 is refused. Redraws only when the index
        /// changed.
        /// </summary>
        private void ScrollDownHandler(object sender, EventArgs e)
        {
            int topIndex = m_topIndex;
            int origTopIndex = m_topIndex;
            if ((topIndex += EVENTS_SHOWN) < m_displayList.Count)
                m_topIndex = topIndex;
            if (origTopIndex != m_topIndex)
                ShowEvents(m_topIndex);
        }

        /// <summary>
        /// Steps back a page unless that would go below 0: index 5 goes to 0, while at 0 nothing
        /// changes and nothing is redrawn.
        /// </summary>
        private void ScrollUpHandler(object sender, EventArgs e)
        {
            int topIndex = m_topIndex;
            int origTopIndex = m_topIndex;
            if ((topIndex -= EVENTS_SHOWN) >= 0)
                m_topIndex = topIndex;
            if (origTopIndex != m_topIndex)
                ShowEvents(m_topIndex);
        }
    }
}
