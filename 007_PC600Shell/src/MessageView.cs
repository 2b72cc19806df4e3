/*
 * Shows a full-screen notice or question, drawing its message text into the control's background
 * and offering Yes/No, a single OK/Cancel button, or no buttons. The presenter's MessageOptions
 * drive it: OnActivated reads MessageButtons to choose which buttons show, and UpdateBackground
 * reads the texts, fonts and background image. Button clicks publish a MessageFormResponse through
 * the MessageViewSubmitted event and then, depending on MessageKind, either reset the options,
 * move to another view or end the message with ScreenTimeout. A badge swipe arriving while the
 * kind is OtherEmployeeBadgePresented is handled here too. Tapping outside the buttons, or a
 * screen timeout while visible, also ends the message.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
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
using Constants = PC600.Infrastructure.Constants;


namespace PC600.Shell
{
    /// <summary>
    /// A message form user control used for general notifications to the user
    /// </summary>
    public class MessageView : ViewBase
    {
        #region Constructors

        /// <summary>
        /// General constructor
        /// </summary>
        [InjectionConstructor]
        public MessageView([ServiceDependency] IEmployeeAdminPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] INotFoundPresenter notFoundPresenter, [ServiceDependency] IConfigurationService configService)
            : base(true)
        {
            // Injected services are stored before InitializeComponent and RedrawStrings run,
            // because RedrawStrings reads StringService.
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;
            NotFoundPresenter = notFoundPresenter;

            // ImageButton InitializeComponents() method. ImageButton custom control not
            // supported in VS designer
            InitializeComponent();

            // Must follow InitializeComponent, which creates the buttons whose text it sets.
            RedrawStrings();

            // Chained assignments give all three buttons the same images, font and text colours,
            // so they look alike in every button mode.
            btnYes.UpImage = btnNo.UpImage = btnOK.UpImage = Resources.YesNo_UP;
            btnYes.DownImage = btnNo.DownImage = btnOK.DownImage = Resources.YesNo_DWN;
            btnYes.Font = btnNo.Font = btnOK.Font = GraphicsConfiguration.ButtonTextFont;
            btnYes.UpTextColor = btnNo.UpTextColor = btnOK.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            btnYes.DownTextColor = btnNo.DownTextColor = btnOK.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;

            // A tap on the control itself, outside any button, is routed to MessageView_Click.
            this.Click += MessageView_Click;
            btnYes.Click += btnYes_Click;
            btnNo.Click += btnNo_Click;
            btnOK.Click += btnOK_Click;
        }

        /// <summary>
        /// Lets a tap anywhere dismiss the message, except for Yes/No prompts, which only a button
        /// press can close.
        /// </summary>
        void MessageView_Click(object sender, EventArgs e)
        {
            if (Presenter.MessageOptions.MessageButtons != Constants.MessageFormButtons.YesNo)
                Presenter.ScreenTimeout();
        }

        #endregion // Constructors

        #region Constants

        private const int NOT_FOUND_TEXT_TOP = 130;
        private const int Y_BUFFER_TEXT = 40;
        /// <summary>
        /// Top margin for the message box image when that image is not full-height.
        /// </summary>
        private const int Y_BUFFER_TOP = 15;
        private const int MAX_CHARS = 20;
        /// <summary>
        /// Default wrap width for the top text when MessageOptions.TopTextMaxChars is 0.
        /// </summary>
        private const int MAX_CHARS_LARGE = 17;
        private const int MAX_CHARS_OTHER = 23;

        #endregion // Constants

        #region Fields
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ImageButton btnYes;
        private ImageButton btnNo;
        private ImageButton btnOK;

        /// <summary>
        /// Untouched background, captured on the first redraw so each later redraw starts from it
        /// instead of drawing over an earlier composite.
        /// </summary>
        private Image m_originalBackground;

        #endregion // Fields

        #region Properties

        internal IEmployeeAdminPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        private INotFoundPresenter NotFoundPresenter { get; set; }

        /// <summary>
        /// Not set by the constructor; it must be assigned before No is pressed on the opt-in
        /// confirmation kinds, which call it.
        /// </summary>
        public IAdminMenuPresenter AdminPresenter { get; set; }

        #endregion // Properties

        /// <summary>
        /// Raised by each button handler; subscribers receive the button pressed and the
        /// MessageKind that was showing.
        /// </summary>
        [EventPublication("event:MessageViewSubmitted")]
        public event EventHandler<GenericEventArgs<MessageFormResponse>> MessageViewSubmittedHandle;

        /// <summary>
        /// Reports ButtonTypes.Cancel for the single button in both its Cancel and OK captions,
        /// then always ends the message.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // When nothing subscribes, the click does nothing at all, not even ending the message;
            // the same holds for Yes and No.
            if (MessageViewSubmittedHandle != null)
            {
                MessageFormResponse response = new MessageFormResponse(Constants.ButtonTypes.Cancel, Presenter.MessageOptions.MessageKind);
                MessageViewSubmittedHandle(this, new GenericEventArgs<MessageFormResponse>(response));
                Presenter.ScreenTimeout();
            }
        }

        /// <summary>
        /// Publishes a No response, then runs a kind-specific follow-up; the switch reads
        /// MessageOptions again after subscribers have run.
        /// </summary>
        private void btnNo_Click(object sender, EventArgs e)
        {
            if (MessageViewSubmittedHandle != null)
            {
                MessageFormResponse response = new MessageFormResponse(Constants.ButtonTypes.No, Presenter.MessageOptions.MessageKind);
                MessageViewSubmittedHandle(this, new GenericEventArgs<MessageFormResponse>(response));
                switch (Presenter.MessageOptions.MessageKind)
                {
                    // Declining account verification returns to the employee list and clears the
                    // options so the message does not reappear.
                    case Constants.MessageFormTypes.ConfirmApproveAccountVerification:
                        Presenter.ViewEmployeeList();
                        Presenter.MessageOptions = new MessageFormParameters();
                        break;
                    // Both opt-in confirmation kinds send the user to the network host definition
                    // view through AdminPresenter.
                    case Constants.MessageFormTypes.ConfirmEditAssignmentOptIn:
                    case Constants.MessageFormTypes.ConfirmReassignmentOptIn:
                        AdminPresenter.RequestNetworkDefineHostView();
                        break;
                    default:
                        Presenter.ScreenTimeout();
                        break;
                }
            }
        }

        /// <summary>
        /// Publishes a Yes response; for the four confirmation kinds it only clears the options,
        /// and for every other kind it ends the message.
        /// </summary>
        private void btnYes_Click(object sender, EventArgs e)
        {
            if (MessageViewSubmittedHandle != null)
            {
                MessageFormResponse response = new MessageFormResponse(Constants.ButtonTypes.Yes, Presenter.MessageOptions.MessageKind);
                MessageViewSubmittedHandle(this, new GenericEventArgs<MessageFormResponse>(response));
                switch (Presenter.MessageOptions.MessageKind)
                {
                    case Constants.MessageFormTypes.ConfirmNewAssignment:
                    case Constants.MessageFormTypes.ConfirmReassignment:
                    case Constants.MessageFormTypes.ConfirmEditAssignment:
                    case Constants.MessageFormTypes.ConfirmTransaction:
                        Presenter.MessageOptions = new MessageFormParameters();
                        break;
                    default:
                        Presenter.ScreenTimeout();
                        break;
                }
            }
        }

        /// <summary>
        /// Handles a badge swipe while the message is showing.
        /// </summary>
        [EventSubscription(EventTopics.BadgePresented, ThreadOption.UserInterface)]
        public void OnBadgePresented(object sender, GenericEventArgs<string> badgeNumber)
        {
            // The handler may be called off the UI thread; it re-posts itself with BeginInvoke and
            // returns, so the rest of the method runs on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<GenericEventArgs<string>>(OnBadgePresented), new object[] { sender, badgeNumber });
                return;
            }
            // Reacts only when the message asks for another employee's badge and a badge number
            // was read; all other swipes are ignored.
            if (Presenter.MessageOptions.MessageKind == Constants.MessageFormTypes.OtherEmployeeBadgePresented && !string.IsNullOrEmpty(badgeNumber.Value))
            {
                // Options are cleared before the lookup, so the prompt is consumed whichever
                // branch follows.
                Presenter.MessageOptions = new MessageFormParameters();
                IEmployee employee = Presenter.GetEmployeeForBadge(badgeNumber.Value);
                // A badge owned by a different employee than the one being administered raises a
                // LocksConflict duplicate error; an unknown badge, or one already owned by that
                // same employee, goes on to the change-badge prompt.
                if (employee != null && employee.EmployeeID != Presenter.AdministeredEmployee.EmployeeID)
                    Presenter.ShowEmployeeDuplicateError(Constants.EmployeeErrorType.LocksConflict, employee, badgeNumber.Value);
                else
                    Presenter.PromptChangeBadge(badgeNumber.Value);
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();

            // Picks the button layout from MessageButtons; a value matching none of the four
            // branches leaves visibility as it was.
            if (Presenter.MessageOptions.MessageButtons == Constants.MessageFormButtons.YesNo)
            {
                btnYes.Visible = btnNo.Visible = true;
                btnOK.Visible = false;
            }
            else if (Presenter.MessageOptions.MessageButtons == Constants.MessageFormButtons.ContinueCancel)
            {
                btnYes.Visible = btnNo.Visible = false;
                btnOK.Visible = btnOK.Visible = true;
                // The single button is captioned here, unlike Yes and No, because its caption
                // depends on the mode.
                btnOK.CenterText = StringService.GetString("Cancel");
            }
            else if (Presenter.MessageOptions.MessageButtons == Constants.MessageFormButtons.Ok)
            {
                btnYes.Visible = btnNo.Visible = false;
                btnOK.Visible = true;
                btnOK.CenterText = StringService.GetString("OK");
            }
            else if (Presenter.MessageOptions.MessageButtons == Constants.MessageFormButtons.None)
            {
                btnYes.Visible = btnNo.Visible = btnOK.Visible = false;
            }
            // Redraws after the buttons are set, so the text reflects the current options each
            // time the view opens.
            UpdateBackground();
        }

        public override void OnScreenTimeout()
        {
            // A timeout while the view is hidden is ignored, so it cannot dismiss a message that
            // isn't shown.
            if (!this.Visible)
                return;
            Presenter.ScreenTimeout();
        }

        /// <summary>
        /// Only Yes and No get captions here; the single button's caption is set in OnActivated.
        /// </summary>
        protected override void RedrawStrings()
        {
            btnYes.CenterText = StringService.GetString("Yes");
            btnNo.CenterText = StringService.GetString("No");
        }

        private void UpdateBackground()
        {
            // Without data the background is left as it was.
            if (Presenter.MessageOptions.HasData)
            {
                if (m_originalBackground == null)
                    m_originalBackground = this.BackgroundImage;
                Bitmap newBackground = new Bitmap(m_originalBackground);
                using (Graphics graphics = Graphics.FromImage(newBackground))
                {
                    using (Brush brushDark = new SolidBrush(GraphicsConfiguration.SystemTextColorDark))
                    using (Brush brushLight = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
                    {
                        Font font = null;
                        // A message without its own box image uses S_DeleteBox.
                        Bitmap bitMap = (Presenter.MessageOptions.MessageBackground == null ? Resources.S_DeleteBox : Presenter.MessageOptions.MessageBackground);
                        ImageAttributes imageAttributes = new ImageAttributes();
                        // Pixels in pure magenta are treated as transparent, so the box image can
                        // have non-rectangular edges.
                        imageAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                        // Centres the box horizontally, e.g. a 200-pixel box on the 240-pixel
                        // control gives left 20.
                        int left = (this.Width - bitMap.Width) / 2;
                        // A full-height box starts at 0; any other height starts Y_BUFFER_TOP (15)
                        // pixels down.
                        Rectangle destRect = new Rectangle(left, (bitMap.Height == this.Height ? 0 : Y_BUFFER_TOP), bitMap.Width, bitMap.Height);
                        graphics.DrawImage(bitMap, destRect, 0, 0, bitMap.Width, bitMap.Height, GraphicsUnit.Pixel, imageAttributes);
                        int y = destRect.Top;
                        // Text starts at the box top plus YTextOffset, and y then advances by the
                        // height of each line drawn.
                        y += Presenter.MessageOptions.YTextOffset;
                        if (!string.IsNullOrEmpty(Presenter.MessageOptions.MessageFormTopText))
                        {
                            font = Presenter.MessageOptions.MessageFormTopTextFont != null ? Presenter.MessageOptions.MessageFormTopTextFont : GraphicsConfiguration.LargeTextFont;
                            int maxChars = Presenter.MessageOptions.TopTextMaxChars != 0 ? Presenter.MessageOptions.TopTextMaxChars : MAX_CHARS_LARGE;
                            // Wraps the top text at maxChars characters.
                            string topText = StringService.MakeMultiLine(Presenter.MessageOptions.MessageFormTopText, maxChars);
                            StringFormat sf = new StringFormat();
                            sf.Alignment = StringAlignment.Center;
                            SizeF size = graphics.MeasureString(topText, font);
                            int number = topText.Split('\n').Length;
                            y = y + Y_BUFFER_TEXT / number;
                            // The rectangle is sized to the measured text and centred on the
                            // control; the centred StringFormat aligns each wrapped line within
                            // it.
                            Rectangle rectangle = new Rectangle((int)((this.Width - size.Width) / 2f), y, (int)size.Width, (int)size.Height);
                            graphics.DrawString(topText, font, brushDark, rectangle, sf);
                            y = y + (int)size.Height;
                        }
                        if (!string.IsNullOrEmpty(Presenter.MessageOptions.MessageFormLine2Text))
                        {
                            font = Presenter.MessageOptions.MessageFormLine2TextFont != null ? Presenter.MessageOptions.MessageFormLine2TextFont : GraphicsConfiguration.StandardTextFont;
                            SizeF size = graphics.MeasureString(Presenter.MessageOptions.MessageFormLine2Text, font);
                            y += (Presenter.MessageOptions.MessageFormLine3TextFont == null ? Y_BUFFER_TEXT: 0);
                            graphics.DrawString(Presenter.MessageOptions.MessageFormLine2Text, font, brushDark, (this.Width - size.Width) / 2f, (float)y);
                            y = y + (int)size.Height;
                        }
                        if (!string.IsNullOrEmpty(Presenter.MessageOptions.MessageFormLine3Text))
                        {
                            font = Presenter.MessageOptions.MessageFormLine3TextFont != null ? Presenter.MessageOptions.MessageFormLine3TextFont : GraphicsConfiguration.HugeTextFont;
                            SizeF size = graphics.MeasureString(Presenter.MessageOptions.MessageFormLine3Text, font);
                            graphics.DrawString(Presenter.MessageOptions.MessageFormLine3Text, font, brushDark, (this.Width - size.Width) / 2f, (float)y);
                            y = y + (int)size.Height;
                        }
                        y += (Presenter.MessageOptions.MessageFormLine3TextFont == null ? Y_BUFFER_TEXT: 0);
                        if (!string.IsNullOrEmpty(Presenter.MessageOptions.MessageFormLine4Text))
                        {
                            font = Presenter.MessageOptions.MessageFormLine4TextFont != null ? Presenter.MessageOptions.MessageFormLine4TextFont : GraphicsConfiguration.StandardTextFont;
                            SizeF size = graphics.MeasureString(Presenter.MessageOptions.MessageFormLine4Text, font);
                            graphics.DrawString(Presenter.MessageOptions.MessageFormLine4Text, font, brushDark, (this.Width - size.Width) / 2f, (float)y);
                            y = y + (int)size.Height;
                        }
                        if (!string.IsNullOrEmpty(Presenter.MessageOptions.MessageFormLine5Text))
                        {
                            font = Presenter.MessageOptions.MessageFormLine5TextFont != null ? Presenter.MessageOptions.MessageFormLine5TextFont : GraphicsConfiguration.HeaderTimeTextFont;
                            SizeF size = graphics.MeasureString(Presenter.MessageOptions.MessageFormLine5Text, font);
                            graphics.DrawString(Presenter.MessageOptions.MessageFormLine5Text, font, brushDark, (this.Width - size.Width) / 2f, (float)y);
                            y = y + (int)size.Height;
                        }

                        // Title text
                        if (!string.IsNullOrEmpty(Presenter.MessageOptions.TitleText))
                        {
                            // The title is centred on the box image's width, not the control's,
                            // and drawn at a fixed y of 7 in the light colour, over the box's
                            // header.
                            SizeF size = graphics.MeasureString(Presenter.MessageOptions.TitleText, GraphicsConfiguration.ButtonTextFont);
                            int x = (int)(bitMap.Width - size.Width) / 2;
                            int yd = 7;
                            graphics.DrawString(Presenter.MessageOptions.TitleText, GraphicsConfiguration.ButtonTextFont, brushLight, (float)x, (float)yd);
                        }
                    }
                }
                // The composite replaces the background; m_originalBackground still holds the
                // plain image for the next redraw.
                BackgroundImage = newBackground;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnYes = new ImageButton();
            this.btnNo = new ImageButton();
            this.btnOK = new ImageButton();
            this.SuspendLayout();
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(150, 273);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(76, 35);
            this.btnYes.TabIndex = 0;
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(14, 273);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(76, 35);
            this.btnNo.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(82, 273);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 35);
            this.btnOK.TabIndex = 2;
            this.btnOK.Visible = false;
            // 
            // MessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Name = "MessageView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Only the components container is disposed here; the rest of disposal is left to the base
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
    }
}
