/*
 * A supervisor menu screen for the administered employee with three buttons: send an audio
 * message, send a text message, or go back to the employee details. Each button calls the
 * presenter directly. The employee name is drawn into the title area of the background. Name
 * changes arriving while the view is hidden are held in updatePending until OnActivated.
 * UpdateBackground always redraws from the background saved on its first call, so a new name
 * replaces the old one instead of being drawn over it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OpenNETCF;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;
using EventTopicNames = PC600.Infrastructure.Constants.EventNames;

namespace PC600.Shell.Views
{
    public class EmployeeSendMessageView : ViewBaseSupervisor
    {
        protected const int BUTTON_MARGIN = 10;
		/// <summary>
		/// Captured on the first UpdateBackground before any title is drawn. Every later redraw
		/// copies this image, so earlier names never show through.
		/// </summary>
		Image m_originalBackground = null;
        /// <summary>
        /// Empty until UpdateInfo runs, so a title drawn before then has only the prefix line.
        /// </summary>
        string employeeName = string.Empty;
        bool updatePending = false;

        private IContainer components;
        private ImageButton btnSendAudio;
        private ImageButton btnSendText;
        private ImageButton btnBack;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Injected Members
		private IEmployeeAdminPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        #endregion
        
		[InjectionConstructor]
		public EmployeeSendMessageView(
			[ServiceDependency]IEmployeeAdminPresenter presenter,
			[ServiceDependency]IStringService stringService,
            [ServiceDependency]IConfigurationService configService)
        {
			Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
			StringService = stringService;
            // Pending from the start so the first activation draws the title.
            this.updatePending = true;

			InitializeComponent();

			// Handle specific button Click events
            this.btnSendAudio.Click += delegate { Presenter.EmployeeSendAudioMessageRequested(); };
            this.btnSendText.Click += delegate { Presenter.EmployeeSendTextMessageRequested(); };
            // AdministeredEmployee is read at click time, not when the handler is attached.
            this.btnBack.Click += delegate { Presenter.ViewEmployeeDetails(Presenter.AdministeredEmployee); };

			// back button images
			this.btnBack.UpImage = Resources.BackButtonUP;
			this.btnBack.DownImage = Resources.BackButtonDWN;

			// set the localized strings
			RedrawStrings();

            // set button parameters
            btnSendAudio.LeftMargin = btnSendText.LeftMargin = BUTTON_MARGIN;
            btnSendAudio.DownImage = btnSendText.DownImage = Resources.S_EmpSet_ButtonDWN;
            btnSendAudio.UpImage = btnSendText.UpImage = Resources.S_EmpSet_ButtonUP;
            btnSendAudio.Font = btnSendText.Font = this.GraphicsConfiguration.ButtonTextFont;
            btnSendAudio.DownTextColor = btnSendText.DownTextColor = this.GraphicsConfiguration.ButtonTextDownColor;
            btnSendAudio.UpTextColor = btnSendText.UpTextColor = this.GraphicsConfiguration.ButtonTextUpColor;
        }

        [EventSubscription(EventTopicNames.AdministeredEmployeeChanged, ThreadOption.UserInterface)]
        public void AdministeredEmployeeChanged(object sender, GenericEventArgs<IEmployee> employee)
        {
            if (InvokeRequired)
            {
                // Re-posts the call to the UI thread and returns; the posted call does the work.
                BeginInvoke(new EventHandler<GenericEventArgs<IEmployee>>(AdministeredEmployeeChanged), new object[] { sender, employee });
                return;
            }

            // When hidden, the event's employee is not used. OnActivated later reads
            // Presenter.AdministeredEmployee instead.
            updatePending = true;

            if (Visible)
            {
                UpdateInfo(employee.Value);
                updatePending = false;
            }
        }

        /// <summary>
        /// This handles reloading of background, updating user info, etc when the form is loaded/switched to.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();

            if (updatePending)
            {
                UpdateInfo(Presenter.AdministeredEmployee);
                updatePending = false;
            }
        }

        /// <summary>
        /// Handles timeouts, including in this case, redirecting back to the employee details.
        /// </summary>
        public override void OnScreenTimeout()
        {
            if (!Visible)
            {
                return;
            }

            // A timeout leads to the same place as the Back button, but only while the view is
            // visible.
            Presenter.ViewEmployeeDetails(Presenter.AdministeredEmployee);
        }

        private void UpdateBackground()
        {
            if (m_originalBackground == null)
            {
                m_originalBackground = this.BackgroundImage;
            }
            
            ImageAttributes ia = new ImageAttributes();
            ia.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

            // Always starts from the saved original, never from the current BackgroundImage.
            Bitmap tmp = new Bitmap(m_originalBackground);
            using (Graphics g = Graphics.FromImage(tmp))
            {
                using (Brush textBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
                {
                    int x = (Width - Resources.S_MessageTitleBar.Width) / 2;
                    int y = 0;
                    Rectangle titleRect = new Rectangle(x, y, Resources.S_MessageTitleBar.Width, Resources.S_MessageTitleBar.Height * 2);
                    g.DrawImage(Resources.S_MessageTitleBar, titleRect, 0, 0, Resources.S_MessageTitleBar.Width, Resources.S_MessageTitleBar.Height * 2, GraphicsUnit.Pixel, ia);

                    string txt = StringService.GetString("SendMessageTo") + "\r\n" + employeeName;
                    SizeF textSize = g.MeasureString(txt, GraphicsConfiguration.StandardTextFont);
                    Rectangle textRect = new Rectangle(0, 0, (int)textSize.Width, (int)textSize.Height);
                    // Centres the text horizontally in the view and vertically within the height
                    // of header2line.
                    textRect.Offset((Width - textRect.Width) / 2, (Resources.header2line.Height - textRect.Height) / 2);
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    g.DrawString(txt, GraphicsConfiguration.StandardTextFont, textBrush, textRect, format);
                }
            }

            BackgroundImage = tmp;
        }

        private void UpdateInfo(IEmployee employee)
        {
            // Formats the name as "LastName, FirstName" with no length limit, then redraws the
            // title that shows it.
            this.employeeName = string.Format("{0}, {1}", employee.LastName, employee.FirstName);
            UpdateBackground();
        }

        protected override void RedrawStrings()
        {
			this.btnSendAudio.LeftText = StringService.GetString("SendAudioMessage");
			this.btnSendText.LeftText = StringService.GetString("SendTextMessage");
			// The button texts are set before the base class refreshes its own strings.
			base.RedrawStrings();
        }



        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a 240x262 view with two full-width 216x35 action buttons at y 83 and 141, and
        /// Back at the bottom left.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSendAudio = new ImageButton();
            this.btnSendText = new ImageButton();
            this.btnBack = new ImageButton();
            this.SuspendLayout();
            // 
            // btnSendAudio
            // 
            this.btnSendAudio.Location = new System.Drawing.Point(12, 83);
            this.btnSendAudio.Name = "btnSendAudio";
			this.btnSendAudio.Size = new System.Drawing.Size(216, 35);
			this.btnSendAudio.TabIndex = 4;
			// 
			// btnSendText
			// 
			this.btnSendText.Location = new System.Drawing.Point(12, 141);
			this.btnSendText.Name = "btnSendText";
			this.btnSendText.Size = new System.Drawing.Size(216, 35);
			this.btnSendText.TabIndex = 5;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(12, 215);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 15;
            // 
            // EmployeeSendMessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnSendText);
            this.Controls.Add(this.btnSendAudio);
            this.Name = "EmployeeSendMessageView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
