/*
 * A supervisor screen that lists the text messages that can be sent to the administered employee,
 * four at a time, on fixed buttons with paging arrows. OnActivated fetches the list from the
 * presenter and fills the buttons through ShowTexts. The scroll handlers and ShowTexts share
 * m_topListIndex as the page position. Employee changes are applied at once if the view is
 * visible. Otherwise they are flagged in updatePending and applied on the next activation, when
 * UpdateInfo formats the name and redraws the title into the background. A message button hands
 * the IMessage stored in its Tag to the presenter.
 */
using System;
using System.Collections.Generic;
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

namespace PC600.Shell
{
    public class EmployeeSendTextMessageView : ViewBaseSupervisor
    {
        /// <summary>
        /// Both the number of message buttons and the paging step. ShowTexts maps only indices 0 to
        /// 3 to btnText1..btnText4, so this value has to match those four controls.
        /// </summary>
        const int ITEMS_SHOWN = 4;
        /// <summary>
        /// Character limit passed to FormatEmployeeOut for the name shown in the title.
        /// </summary>
        const int HEADER_MAX_CHARS = 27;
        const int BUTTON_MARGIN = 10;
        Font dateFont;
        Font headerFont;
        Font buttonFont;
        Font largeFont;
        /// <summary>
        /// Index in m_TextList of the message shown on btnText1. It starts at 0 and the scroll
        /// handlers move it in steps of ITEMS_SHOWN, so it stays a multiple of 4. It is not reset
        /// when the view is activated again.
        /// </summary>
        int m_topListIndex = 0;
        string employeeName;
		/// <summary>
		/// Null until the first OnActivated. It is replaced on every activation, and the scroll
		/// handlers and ShowTexts read its Length.
		/// </summary>
		IMessage[] m_TextList;
        /// <summary>
        /// True while the title still shows an outdated employee name; it is cleared once
        /// UpdateInfo has run.
        /// </summary>
        bool updatePending = false;

        private IContainer components;
        private ImageButton btnBack;
        private ImageButton lblMessage;
        private ImageButton btnText4;
        private ImageButton btnText3;
        private ImageButton btnText2;
        private ImageButton btnText1;
        private ImageButton btnScrollUp;
        private ImageButton btnScrollDown;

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

		private ListScroller buttonScroller;

		[InjectionConstructor]
		public EmployeeSendTextMessageView(
			[ServiceDependency]IEmployeeAdminPresenter presenter,
			[ServiceDependency]IStringService stringService,
			[ServiceDependency]IConfigurationService configService)
		{
			Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
			StringService = stringService;
            // Starts out pending so the first OnActivated draws the header.
            this.updatePending = true;

			InitializeComponent();

			// Must follow InitializeComponent, because it writes to lblMessage, which is created
			// there.
			RedrawStrings();

			this.btnScrollUp.UpImage = Resources.UpButton_UP;
			this.btnScrollUp.DownImage = Resources.UpButton_DWN;
			this.btnScrollDown.UpImage = Resources.DownButton_UP;
			this.btnScrollDown.DownImage = Resources.DownButton_DWN;

			this.btnText1.UpImage = this.btnText2.UpImage = 
				this.btnText3.UpImage = this.btnText4.UpImage = Resources.PunchButton_UP;
			this.btnText1.DownImage = this.btnText2.DownImage =
				this.btnText3.DownImage = this.btnText4.DownImage = Resources.PunchButton_DWN;

            this.btnText1.LeftMargin = this.btnText2.LeftMargin = this.btnText3.LeftMargin = this.btnText4.LeftMargin = BUTTON_MARGIN;

			// btnBack button images
			this.btnBack.UpImage = Resources.BackButtonUP;
			this.btnBack.DownImage = Resources.BackButtonDWN;

            dateFont = this.GraphicsConfiguration.StandardTextFont;
            headerFont = dateFont;
            buttonFont = this.GraphicsConfiguration.ButtonTextFont;
            largeFont = GraphicsConfiguration.LargeTextFont;

            this.btnText1.Font = this.btnText2.Font = this.btnText3.Font = this.btnText4.Font = headerFont;
            this.lblMessage.Font = dateFont;

			this.btnBack.Font = buttonFont;

            this.lblMessage.Enabled = false;
            this.lblMessage.UpTextColor = GraphicsConfiguration.SystemTextColorLight;

			// Back goes through the presenter rather than closing the view itself.
			this.btnBack.Click += delegate { Presenter.EmployeeSendMessageRequested(); };

			// Paging is wired to MouseDown, so it reacts on press rather than on release.
			this.btnScrollUp.MouseDown += btnScrollUp_Click;
			this.btnScrollDown.MouseDown += btnScrollDown_Click;

			// All four message buttons share one handler and are told apart only by the IMessage
			// that ShowTexts puts in their Tag.
			this.btnText1.Click += new EventHandler(btnSetText_Click);
			this.btnText2.Click += new EventHandler(btnSetText_Click);
			this.btnText3.Click += new EventHandler(btnSetText_Click);
			this.btnText4.Click += new EventHandler(btnSetText_Click);

			// create the scroller object from the WorkItem
			// and attach the buttons for mouse-over processing
            buttonScroller = RootWorkItem.Items.AddNew<ListScroller>();
            buttonScroller.Attach(new List<ImageButton>(new ImageButton[] { btnScrollUp, btnScrollDown }));
        }

		/// <summary>
		/// A button whose Tag holds no IMessage is ignored.
		/// </summary>
		void btnSetText_Click(object sender, EventArgs e)
		{
			ImageButton button = sender as ImageButton;
			IMessage selectedMessage = button.Tag as IMessage;
			if (selectedMessage != null)
			{
				Presenter.PromptSetTextMessage(selectedMessage);
			}
		}

		/// <summary>
		/// Advances one page only if its first index still exists. With 10 messages the top goes 0
		/// to 4 to 8. A further press tries 12, which is not below 10, so it stays at 8 and nothing
		/// is redrawn.
		/// </summary>
		void btnScrollDown_Click(object sender, EventArgs e)
		{
			int newTopIndex = m_topListIndex;
			int originalTopIndex = m_topListIndex;

			if ((newTopIndex += ITEMS_SHOWN) < m_TextList.Length)
			{
				m_topListIndex = newTopIndex;
			}

			if (originalTopIndex != m_topListIndex)
			{
				ShowTexts(m_topListIndex);
			}
		}

		/// <summary>
		/// Mirror of scrolling down: from 8 the top goes to 4 and then 0, and -4 is rejected. The
		/// buttons are repainted only when the index actually changed.
		/// </summary>
		void btnScrollUp_Click(object sender, EventArgs e)
		{
			int newTopIndex = m_topListIndex;
			int originalTopIndex = m_topListIndex;

			if ((newTopIndex -= ITEMS_SHOWN) >= 0)
			{
				m_topListIndex = newTopIndex;
			}

			if (originalTopIndex != m_topListIndex)
			{
				ShowTexts(m_topListIndex);
			}
		} 

        [EventSubscription(EventTopicNames.AdministeredEmployeeChanged, ThreadOption.UserInterface)]
        public void AdministeredEmployeeChangedHandler(object sender, GenericEventArgs<IEmployee> employee)
        {
            // The event can arrive off the UI thread. The call is re-posted with BeginInvoke and
            // this invocation returns.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<GenericEventArgs<IEmployee>>(AdministeredEmployeeChangedHandler), new object[] { sender, employee });
                return;
            }
            
            // The flag is set first. If the view is hidden, OnActivated later uses
            // Presenter.AdministeredEmployee rather than this event's value.
            updatePending = true;

            if (Visible)
            {
                UpdateInfo(employee.Value);
                updatePending = false;
            }
        }

		public override void OnActivated()
		{
			base.OnActivated();

			// set the text messages that the user can send to this employee
			m_TextList = Presenter.GetMessageList();
			// Uses the saved page position, so returning to the view shows the same page as
			// before.
			ShowTexts(m_topListIndex);

            if (updatePending)
            {
                UpdateInfo(Presenter.AdministeredEmployee);
                updatePending = false;
            }
		}

		public override void OnScreenTimeout()
		{
			// Only the visible view reacts to a timeout.
			if (!Visible) 
			{
				return;
			}

			Presenter.ScreenTimeout();
		}

		protected override void RedrawStrings()
		{
			this.lblMessage.CenterText = StringService.GetString("SelectTextMessage");
		}

		/// <summary>
		/// Fills btnText1..btnText4 from m_TextList starting at firstIndex and hides buttons past
		/// the end of the list. Each message is looked up as a string resource keyed by its text
		/// with spaces removed, falling back to the raw text. Up is shown only when firstIndex is
		/// above 0. Down is shown only when an item exists beyond this page: with 8 messages and
		/// top 4, 4+4 &gt; 7, so Down is hidden.
		/// </summary>
		void ShowTexts(int firstIndex)
		{
			m_topListIndex = firstIndex;

			// iterate each button we want to populate
			for (int buttonIndex = 0; buttonIndex < ITEMS_SHOWN; buttonIndex++)
			{
				ImageButton button = null;
				switch (buttonIndex)
				{
					case 0:
						button = this.btnText1;
						break;
					case 1:
						button = this.btnText2;
						break;
					case 2:
						button = this.btnText3;
						break;
					case 3:
						button = this.btnText4;
						break;
				}

				// get the index based upon our current position
				// in the scrolling list
				if (firstIndex + buttonIndex >= m_TextList.Length)
				{
					// need to hide the rest of the buttons,
					// because there is no more text messages to show
					button.Visible = false;
				}
				else
				{
					// get the entry
					IMessage message = m_TextList[firstIndex + buttonIndex];

					// attach it to the button
					button.Tag = message;

					// force redraw
					button.Visible = true;

					// attempt to resolve the message text to a translated resource
					string translatedText = StringService.GetString(message.MessageText.Replace(" ", ""));
					// An empty lookup means no translation exists, so the message text is shown as
					// stored.
					if (string.IsNullOrEmpty(translatedText))
					{
						// attempt to use the text straight from the message
						translatedText = message.MessageText;
					}

					button.LeftText = StringService.FormatTextOut(translatedText, 20);
				}
			}

			// scrollup visibility
			this.btnScrollUp.Visible = this.btnScrollUp.Enabled = (firstIndex > 0);

			// down scroll visibility
			this.btnScrollDown.Visible = this.btnScrollDown.Enabled =
				((m_TextList == null) || 
				(((firstIndex + ITEMS_SHOWN) > (m_TextList.Length - 1)))) ? false : true;
		}

		/// <summary>
		/// Draws the magenta-keyed title bar and a two-line centred title onto a copy of the
		/// current BackgroundImage, then installs that copy. It also builds the LCD panel image for
		/// lblMessage the first time.
		/// </summary>
		private void UpdateBackground()
		{
			ImageAttributes ia = new ImageAttributes();
            // Pixels of exactly 255,0,255 in the title bar bitmap are skipped, letting the
            // background show through.
            ia.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

            Bitmap tmp = new Bitmap(BackgroundImage);
            using (Graphics g = Graphics.FromImage(tmp))
            {
                using (Brush textBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
                {
                    int x = (Width - Resources.S_MessageTitleBar.Width) / 2;
                    int y = 0;
                    Rectangle titleRect = new Rectangle(x, y, Resources.S_MessageTitleBar.Width, Resources.S_MessageTitleBar.Height * 2);
                    g.DrawImage(Resources.S_MessageTitleBar, titleRect, 0, 0, Resources.S_MessageTitleBar.Width, Resources.S_MessageTitleBar.Height * 2, GraphicsUnit.Pixel, ia);

                    string txt = StringService.GetString("SendTextMessageTo") + "\r\n" + employeeName;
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

            // redraw lcd panel without title
            if (lblMessage.UpImage == null)
            {
                // Cut from lcd_bkgd at lblMessage's own position so the panel lines up with the
                // surrounding art. It is built only while lblMessage has no UpImage.
                Bitmap panel = new Bitmap(lblMessage.Width, lblMessage.Height);
                using (Graphics pg = Graphics.FromImage(panel))
                {
                    pg.DrawImage(Resources.lcd_bkgd, 0, 0, new Rectangle(lblMessage.Left, lblMessage.Top, lblMessage.Width, lblMessage.Height), GraphicsUnit.Pixel);
                }

                lblMessage.UpImage = panel;
            }

		}

        private void UpdateInfo(IEmployee employee)
        {
			// The name must be set before UpdateBackground, which reads employeeName when drawing
			// the title.
			this.employeeName = StringService.FormatEmployeeOut(employee.FirstName, '\0', employee.LastName, HEADER_MAX_CHARS);
            UpdateBackground();
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a 240x262 view. The message buttons sit 31 px apart from y 97 to 190, and the
        /// scroll arrows line up with the first and last rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new ImageButton();
            this.lblMessage = new ImageButton();
            this.btnText4 = new ImageButton();
            this.btnText3 = new ImageButton();
            this.btnText2 = new ImageButton();
            this.btnText1 = new ImageButton();
            this.btnScrollUp = new ImageButton();
            this.btnScrollDown = new ImageButton();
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
            // btnText4
            // 
            this.btnText4.Location = new System.Drawing.Point(12, 190);
            this.btnText4.Name = "btnText4";
            this.btnText4.Size = new System.Drawing.Size(157, 25);
            this.btnText4.TabIndex = 43;
            // 
            // btnText3
            // 
            this.btnText3.Location = new System.Drawing.Point(12, 159);
            this.btnText3.Name = "btnText3";
            this.btnText3.Size = new System.Drawing.Size(157, 25);
            this.btnText3.TabIndex = 42;
            // 
            // btnText2
            // 
            this.btnText2.Location = new System.Drawing.Point(12, 128);
            this.btnText2.Name = "btnText2";
            this.btnText2.Size = new System.Drawing.Size(157, 25);
            this.btnText2.TabIndex = 41;
            // 
            // btnText1
            // 
            this.btnText1.Location = new System.Drawing.Point(12, 97);
            this.btnText1.Name = "btnText1";
            this.btnText1.Size = new System.Drawing.Size(157, 25);
            this.btnText1.TabIndex = 40;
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
            // EmployeeSendTextMessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnScrollDown);
            this.Controls.Add(this.btnScrollUp);
            this.Controls.Add(this.btnText4);
            this.Controls.Add(this.btnText3);
            this.Controls.Add(this.btnText2);
            this.Controls.Add(this.btnText1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnBack);
            this.Name = "EmployeeSendTextMessageView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
