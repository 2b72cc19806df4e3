/*
 * Lists the presenter's audio cues four at a time on image buttons, lets the user page through
 * them with the scroll buttons, and passes the chosen cue to the presenter. It also paints a title
 * bar into the background image, showing a prompt and the name of the employee being administered.
 * Employee changes arrive through an event subscription. If the view is hidden at that moment, the
 * change is only flagged and is applied on the next activation. OnActivated loads m_AudioList,
 * which ShowAudios and both scroll handlers read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OpenNETCF.IoC;

using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;
using NETLogger;
using OpenNETCF;
using OpenNETCF.Windows.Forms;
using PC600.Infrastructure;
using OpenNETCF.Extensions;

namespace PC600.Shell
{
    public class EmployeeSendAudioMessageView : ViewBaseSupervisor
    {
        /// <summary>
        /// Number of cue buttons on screen; scrolling moves by one whole page of this many cues.
        /// </summary>
        private const int ITEMS_SHOWN = 4;
        /// <summary>
        /// Character limit passed to FormatEmployeeOut for the name shown in the header.
        /// </summary>
        private const int HEADER_MAX_CHARS = 27;
        private const int BUTTON_MARGIN = 10;

        private Font dateFont;
        private Font headerFont;
        private Font buttonFont;
        private Font largeFont;

        /// <summary>
        /// Index in m_AudioList of the cue on the first button; it keeps its value between
        /// activations because OnActivated redraws from it.
        /// </summary>
        private int m_topListIndex;
        private String employeeName;
        
        /// <summary>
        /// True when the header must be rebuilt for a new employee at the next activation.
        /// </summary>
        private bool updatePending;

        private IAudioCue[] m_AudioList;

        ListScroller buttonScroller;

        private System.ComponentModel.IContainer components;
        

        [InjectionConstructor]
        public EmployeeSendAudioMessageView([ServiceDependency] IEmployeeAdminPresenter presenter,
                                            [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
        {
            this.Presenter = presenter;
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
            this.StringService = stringService;
            // Starts true so the first activation draws the header for the current employee.
            this.updatePending = true;
            
            InitializeComponent();
            RedrawStrings();
            
            this.btnScrollUp.UpImage = Resources.UpButton_UP;
            this.btnScrollUp.DownImage = Resources.UpButton_DWN;
            this.btnScrollDown.UpImage = Resources.DownButton_UP;
            this.btnScrollDown.DownImage = Resources.DownButton_DWN;

            btnAudio1.UpImage = btnAudio2.UpImage = btnAudio3.UpImage = btnAudio4.UpImage = Resources.PunchButton_UP;
            btnAudio1.DownImage = btnAudio2.DownImage = btnAudio3.DownImage = btnAudio4.DownImage = Resources.PunchButton_DWN;
            btnAudio1.LeftMargin = btnAudio2.LeftMargin = btnAudio3.LeftMargin = btnAudio4.LeftMargin = BUTTON_MARGIN;

            this.btnBack.UpImage = Resources.BackButtonUP;
            this.btnBack.DownImage = Resources.BackButtonDWN;

            this.dateFont = this.GraphicsConfiguration.StandardTextFont;
            this.headerFont = this.dateFont;
            this.buttonFont = this.GraphicsConfiguration.ButtonTextFont;
            this.largeFont = this.GraphicsConfiguration.LargeTextFont;
            this.btnAudio1.Font = btnAudio2.Font = btnAudio3.Font = btnAudio4.Font = this.headerFont;
            this.lblMessage.Font = dateFont;
            this.btnBack.Font = buttonFont;

            this.lblMessage.Enabled = false;
            this.lblMessage.UpTextColor = GraphicsConfiguration.SystemTextColorLight;

            this.btnBack.Click += (a, d) => Presenter.EmployeeSendMessageRequested();
            // The scroll buttons react on MouseDown rather than Click.
            this.btnScrollUp.MouseDown += btnScrollUp_Click;
            this.btnScrollDown.MouseDown += btnScrollDown_Click;

            btnAudio1.Click += btnSetAudio_Click;
            btnAudio2.Click += btnSetAudio_Click;
            btnAudio3.Click += btnSetAudio_Click;
            btnAudio4.Click += btnSetAudio_Click;

            this.buttonScroller = RootWorkItem.Items.AddNew<ListScroller>();
            buttonScroller.Attach(new List<ImageButton>
                                      {
                                          this.btnScrollUp, this.btnScrollDown
                                      });
        }

        private IEmployeeAdminPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        private void btnSetAudio_Click(object sender, EventArgs e)
        {
            // ShowAudios stores the cue in Tag; a button that never got a cue has a null Tag, so
            // nothing is sent.
            IAudioCue audio = (sender as ImageButton).Tag as IAudioCue;
            if (audio != null)
            {
                Presenter.PromptSetAudioMessage(audio);
            }
        }

        private void btnScrollDown_Click(object sender, EventArgs e)
        {
            int firstIndex = m_topListIndex;
            int origIndex = m_topListIndex;

           // Moves only if the next page has at least one cue. For example, with 10 cues, top 4
           // becomes 8 (8 < 10) and shows cues 8 and 9; from 8, 12 is not below 10, so the index
           // stays.
           if ((firstIndex += ITEMS_SHOWN) < m_AudioList.Length)
           {
                m_topListIndex = firstIndex;
           }

            // Redraws only when the index actually changed.
            if (origIndex != m_topListIndex)
            {
                ShowAudios(m_topListIndex);
            }
        }

        private void btnScrollUp_Click(object sender, EventArgs e)
        {
            int firstIndex = m_topListIndex;
            int origIndex = m_topListIndex;

            // From 4 the index goes to 0; from 0 it would be -4, so it stays.
            if ((firstIndex -= ITEMS_SHOWN) >= 0)
            {
                m_topListIndex = firstIndex;
            }

            if (origIndex != m_topListIndex)
            {
                ShowAudios(m_topListIndex);
            }
        }

        [EventSubscription("event:AdministeredEmployeeChanged", ThreadOption.UserInterface)]
        public void AdministeredEmployeeChangedHandler(object sender, GenericEventArgs<IEmployee> employee)
        {
            // When raised off the UI thread, the handler re-posts itself with BeginInvoke and
            // returns, so the body below only runs on the UI thread.
            if (this.InvokeRequired)
            {
                BeginInvoke(new EventHandler<GenericEventArgs<IEmployee>>(AdministeredEmployeeChangedHandler), sender, employee);
                return;
            }

            // The flag is set first, so a hidden view defers the work to OnActivated; a visible
            // view updates now and clears the flag.
            this.updatePending = true;
            if (this.Visible)
            {
                this.UpdateInfo(employee.Value);
                this.updatePending = false;
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();

            // Reloads the cue list on every activation; the page start is kept, and if the list
            // has shrunk below it, ShowAudios hides all four buttons.
            this.m_AudioList = Presenter.GetAudioCues();
            this.ShowAudios(this.m_topListIndex);

            if (updatePending)
            {
                this.UpdateInfo(Presenter.AdministeredEmployee);
                updatePending = false;
            }
        }

        public override void OnScreenTimeout()
        {
            // Hidden views ignore the timeout, so only the view on screen tells the presenter.
            if (!Visible) return;
            Presenter.ScreenTimeout();
        }

        protected override void RedrawStrings()
        {
            this.lblMessage.CenterText = StringService.GetString("SelectAudioMessage");

        }

        private void ShowAudios(int firstIndex)
        {
            // Stores the start so the scroll handlers page on from it.
            m_topListIndex = firstIndex;

            // Maps the positions 0 to 3 onto btnAudio1 to btnAudio4.
            for (int i = 0; i < ITEMS_SHOWN; i++)
            {
                ImageButton btnAudio = null;
                switch (i)
                {
                    case 0: btnAudio = btnAudio1;
                        break;
                    case 1: btnAudio = btnAudio2;
                        break;
                    case 2: btnAudio = btnAudio3;
                        break;
                    case 3: btnAudio = btnAudio4;
                        break;
                }


                // Buttons past the end of the list are hidden. For example, with 6 cues and a
                // start of 4, buttons 1 and 2 show cues 4 and 5, and buttons 3 and 4 are hidden.
                if (firstIndex + i >= m_AudioList.Length)
                {
                    btnAudio.Visible = false;
                    continue;
                }

                IAudioCue audio = m_AudioList[firstIndex + i];
                btnAudio.Tag = audio;
                btnAudio.Visible = true;

                // The cue's friendly name is formatted by the string service with a limit of 20.
                btnAudio.LeftText = StringService.FormatTextOut(audio.FriendlyName, 20);

            }

            // Up is shown and enabled only when the view is not on the first page.
            this.btnScrollUp.Visible = btnScrollUp.Enabled = firstIndex > 0;
            // Down is shown only when a cue lies beyond the current page. With 8 cues and a start
            // of 4, 8 <= 7 fails and Down is hidden; with 9 cues, 8 <= 8 holds and Down is shown.
            this.btnScrollDown.Visible = this.btnScrollDown.Enabled = m_AudioList != null && (firstIndex + ITEMS_SHOWN) <= (m_AudioList.Length - 1);

        }

        private void UpdateBackground()
        {
            // Magenta is used as the colour key, so magenta pixels of the title bar are not drawn.
            var attributes = new ImageAttributes();
            attributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
            // Drawing is done on a copy of the current BackgroundImage, which then replaces it.
            var bitmap = new Bitmap(BackgroundImage);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                using (Brush textBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
                {
                    // The title bar is centred horizontally and drawn at the top edge.
                    int x = (Width - Resources.S_MessageTitleBar.Width) / 2;
                    int y = 0;
                    var type = GraphicsUnit.Pixel;
                    var backgroundRect = new Rectangle(x, y, Resources.S_MessageTitleBar.Width, Resources.S_MessageTitleBar.Height * 2);
                    graphics.DrawImage(Resources.S_MessageTitleBar, backgroundRect, 0, 0,
                                        Resources.S_MessageTitleBar.Width, Resources.S_MessageTitleBar.Height * 2, type, attributes);
                                      
                    // Two lines of text: the localized prompt, then the formatted employee name.
                    var stringToDisplay = StringService.GetString("SendAudioMessageTo") + "\r\n" + this.employeeName;
                    SizeF size = graphics.MeasureString(stringToDisplay, GraphicsConfiguration.StandardTextFont);
                    Rectangle stringRect = new Rectangle(0, 0, (int) size.Width, (int) size.Height);
                    // The text is centred horizontally in the view and vertically within the
                    // height of the header2line resource.
                    stringRect.Offset((Width - stringRect.Width) / 2, (Resources.header2line.Height - stringRect.Height) / 2);
                    var format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    graphics.DrawString(stringToDisplay, GraphicsConfiguration.StandardTextFont, textBrush, stringRect, format);
                }
            }

            BackgroundImage = bitmap;

            // The label's backdrop is built only once: it takes the part of lcd_bkgd at the
            // label's own position and size, so the label lines up with that image.
            if (lblMessage.UpImage == null)
            {
                Bitmap lcdupbmp = new Bitmap(lblMessage.Width, lblMessage.Height);
                using (Graphics graphics = Graphics.FromImage(lcdupbmp))
                {
                    graphics.DrawImage(Resources.lcd_bkgd, 0, 0,
                                        new Rectangle(lblMessage.Left, lblMessage.Top, lblMessage.Width, lblMessage.Height), GraphicsUnit.Pixel);
                }
                lblMessage.UpImage = lcdupbmp;
            }
        }

        private void UpdateInfo(IEmployee employee)
        {
            // The name is formatted to at most HEADER_MAX_CHARS before the header is redrawn with
            // it.
            this.employeeName = StringService.FormatEmployeeOut(employee.FirstName, '\0', employee.LastName, HEADER_MAX_CHARS);
            this.UpdateBackground();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose; the base class then
            // runs in both cases.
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
            this.btnBack = new PC600.Shell.ImageButton();
            this.lblMessage = new PC600.Shell.ImageButton();
            this.btnAudio4 = new PC600.Shell.ImageButton();
            this.btnAudio3 = new PC600.Shell.ImageButton();
            this.btnAudio2 = new PC600.Shell.ImageButton();
            this.btnAudio1 = new PC600.Shell.ImageButton();
            this.btnScrollUp = new PC600.Shell.ImageButton();
            this.btnScrollDown = new PC600.Shell.ImageButton();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(9, 220);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 64);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(216, 29);
            this.lblMessage.TabIndex = 39;
            // 
            // btnAudio4
            // 
            this.btnAudio4.Location = new System.Drawing.Point(12, 190);
            this.btnAudio4.Name = "btnAudio4";
            this.btnAudio4.Size = new System.Drawing.Size(157, 25);
            this.btnAudio4.TabIndex = 43;
            // 
            // btnAudio3
            // 
            this.btnAudio3.Location = new System.Drawing.Point(12, 159);
            this.btnAudio3.Name = "btnAudio3";
            this.btnAudio3.Size = new System.Drawing.Size(157, 25);
            this.btnAudio3.TabIndex = 42;
            // 
            // btnAudio2
            // 
            this.btnAudio2.Location = new System.Drawing.Point(12, 128);
            this.btnAudio2.Name = "btnAudio2";
            this.btnAudio2.Size = new System.Drawing.Size(157, 25);
            this.btnAudio2.TabIndex = 41;
            // 
            // btnAudio1
            // 
            this.btnAudio1.Location = new System.Drawing.Point(12, 97);
            this.btnAudio1.Name = "btnAudio1";
            this.btnAudio1.Size = new System.Drawing.Size(157, 25);
            this.btnAudio1.TabIndex = 40;
            // 
            // btnScrollUp
            // 
            this.btnScrollUp.Location = new System.Drawing.Point(182, 97);
            this.btnScrollUp.Name = "btnScrollUp";
            this.btnScrollUp.Size = new System.Drawing.Size(50, 25);
            this.btnScrollUp.TabIndex = 44;
            // 
            // btnScrollDown
            // 
            this.btnScrollDown.Location = new System.Drawing.Point(182, 189);
            this.btnScrollDown.Name = "btnScrollDown";
            this.btnScrollDown.Size = new System.Drawing.Size(50, 25);
            this.btnScrollDown.TabIndex = 45;
            // 
            // EmployeeSendAudioMessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnScrollDown);
            this.Controls.Add(this.btnScrollUp);
            this.Controls.Add(this.btnAudio4);
            this.Controls.Add(this.btnAudio3);
            this.Controls.Add(this.btnAudio2);
            this.Controls.Add(this.btnAudio1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnBack);
            this.Name = "EmployeeSendAudioMessageView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);

        }

        private ImageButton btnBack;
        private ImageButton lblMessage;
        private ImageButton btnAudio4;
        private ImageButton btnAudio3;
        private ImageButton btnAudio2;
        private ImageButton btnAudio1;
        private ImageButton btnScrollUp;
        private ImageButton btnScrollDown;

    }
}
