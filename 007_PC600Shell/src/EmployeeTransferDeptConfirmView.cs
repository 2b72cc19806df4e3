/*
 * Shows the confirmation after an employee has been moved to another department and returns on its
 * own after a configured idle time. On activation it paints, when needed, the employee name, a
 * success message and the new department name, centred vertically, into the background. It then
 * restarts a one-shot timer. When the timer fires, or the view is clicked, the view calls
 * Presenter.ScreenTimeout(true). Every mouse press also raises the published RequestScreenClick
 * event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

using OpenNETCF.IoC;

using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Shell.Properties;

namespace PC600.Shell
{
    public class EmployeeTransferDeptConfirmView : ViewBaseSupervisor
    {
        private const int Y_PADDING_FIRST_GAP = 75;
        private const int Y_PADDING_SECOND_THIRD_GAP = 30;
        private const int Y_PADDING_CENTER_LINE = 5;
        private const int HEADER_MAX_CHARS = 27;
        private const int CHARS_MAX_MED = 20;
        private const int CHARS_MAX_LARGE = 12;

        /// <summary>
        /// Set when the active employee changes while the view is hidden, or through SetUpdateFlag;
        /// OnActivated then repaints and clears it.
        /// </summary>
        private bool updatePending = true;
        private Timer m_tmrTimeout;
        /// <summary>
        /// Holds the bitmap most recently made the background, so it can be disposed when the next
        /// one replaces it.
        /// </summary>
        private Bitmap m_bgImage;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        [InjectionConstructor]
        public EmployeeTransferDeptConfirmView(
            [ServiceDependency] IActiveEmployeePresenter presenter,
            [ServiceDependency] PC600.Infrastructure.Services.IStringService stringService,
            [ServiceDependency] PC600.Infrastructure.Services.IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;
            StringService = stringService;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            ConfigService = configService;
            updatePending = true;

            InitializeComponent();

            // A one-shot timer: the Tick handler disables it after one tick. It acts only if the
            // view still exists and is shown.
            m_tmrTimeout = new Timer();
            m_tmrTimeout.Tick += (a, d) =>
                {
                    if (!this.IsDisposed && this.Visible)
                    {
                        Presenter.ScreenTimeout(true);
                    }
                    m_tmrTimeout.Enabled = false;
                };

            // hook click to show screen
            this.Click += (a, d) => { Presenter.ScreenTimeout(true); };

        }

        private IActiveEmployeePresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        private PC600.Infrastructure.Services.IConfigurationService ConfigService { get; set; }

        /// <summary>
        /// Backing delegate for RequestScreenClick; the public event's add and remove are
        /// synchronized.
        /// </summary>
        private event EventHandler _RequestScreenClick;

        [EventPublication("event:RequestScreenClick")]
        public event EventHandler RequestScreenClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _RequestScreenClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _RequestScreenClick -= value; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Raised with null event args before normal mouse handling. The null check skips the
            // call when nothing is subscribed.
            if (_RequestScreenClick != null)
                _RequestScreenClick(this, null);

            base.OnMouseDown(e);
        }

        [EventSubscription("event:ActiveEmployeeChanged", ThreadOption.UserInterface)]
        public void ActiveEmployeeChangedHandler(object sender, OpenNETCF.GenericEventArgs<IEmployee> employee)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<OpenNETCF.GenericEventArgs<IEmployee>>(ActiveEmployeeChangedHandler), new object[] { sender, employee });
                return;
            }

            this.updatePending = true;
            if (this.Visible)
            {
                UpdateInfo(employee.Value);
                updatePending = false;
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();

            if (updatePending)
            {
                UpdateInfo(Presenter.ActiveEmployee);
                updatePending = false;
            }
            // Screen timeout
            var config = ConfigService.GetCurrentConfiguration();
            int time = config.IdleMessageTimeout;
            m_tmrTimeout.Enabled = false;
            m_tmrTimeout.Interval = time;
            m_tmrTimeout.Enabled = true;
        }

        public override void OnScreenTimeout()
        {
            if (!this.Visible)
            {
                return;
            }

            Presenter.ScreenTimeout(true);
        }

        /// <summary>
        /// Lets other code force or cancel a repaint on the next activation.
        /// </summary>
        public void SetUpdateFlag(bool flag)
        {
            updatePending = flag;
        }

        /// <summary>
        /// The employee argument is not used; UpdateBackground reads Presenter.ActiveEmployee.
        /// </summary>
        private void UpdateInfo(IEmployee employee)
        {
            UpdateBackground();
        }

        private void UpdateBackground()
        {
            // The copy is taken from the current background, which may be m_bgImage. It is taken
            // before that image is disposed at the end of this method.
            Bitmap ib = new Bitmap(this.BackgroundImage);
            using (Brush brush = new SolidBrush(GraphicsConfiguration.SystemTextColorDark))
            {
                using(Graphics gr = Graphics.FromImage(ib))
                {

                    ImageAttributes imgAttribs = new ImageAttributes();
                    imgAttribs.SetColorKey(
                        System.Drawing.Color.FromArgb(0xff, 0, 0xff),
                        System.Drawing.Color.FromArgb(0xff, 0, 0xff));

                    int y = 0;
                    Rectangle dest = new Rectangle(0, 0, Resources.ClockedIN_bkgd.Width, Resources.ClockedIN_bkgd.Height);
                    gr.DrawImage(Resources.ClockedIN_bkgd, dest, 0, 0, dest.Width, dest.Height,
                                    GraphicsUnit.Pixel, imgAttribs);

                    // With no active employee, only the background graphic is drawn, and
                    // updatePending is not cleared here.
                    if (Presenter.ActiveEmployee != null)
                    {
                        StringFormat sf = new StringFormat();
                        sf.Alignment = StringAlignment.Center;
                        string headerStr = StringService.FormatEmployeeOut(Presenter.ActiveEmployee.FirstName, '\0', Presenter.ActiveEmployee.LastName, HEADER_MAX_CHARS);
                        SizeF szHeader = gr.MeasureString(headerStr, GraphicsConfiguration.ButtonTextFont);

                        // The message and the department name are wrapped at 20 and 12 characters,
                        // the narrower limit going with the larger font.
                        string transferString = StringService.MakeMultiLine(StringService.GetString("SuccessfullyTransferredTo"), CHARS_MAX_MED);
                        SizeF szTransferString = gr.MeasureString(transferString, GraphicsConfiguration.LargeTextFont);
                        string nameString = StringService.MakeMultiLine(Presenter.ActiveEmployee.Department.DepartmentName, CHARS_MAX_LARGE);
                        SizeF szNameString = gr.MeasureString(nameString, GraphicsConfiguration.VeryLargeTextFont);

                        // Centres the three text blocks plus two 30-pixel gaps vertically. Heights
                        // of 20, 40 and 50 in a 262-pixel view give y = (262 - 170) / 2 = 46. The
                        // header is then drawn at 46, the message at 96 and the department name at
                        // 166.
                        y += (this.Height - ((int)(szHeader.Height + szTransferString.Height +
                            szNameString.Height) + 2 * (Y_PADDING_SECOND_THIRD_GAP))) / 2;

                        // Each block is centred horizontally in a rectangle exactly the size of
                        // its measured text.
                        Rectangle r = new Rectangle((int)((this.Width - szHeader.Width) / 2), y, (int)szHeader.Width, (int)szHeader.Height);
                        gr.DrawString(headerStr, GraphicsConfiguration.ButtonTextFont, brush, r, sf);
                        y += (int)szHeader.Height;
                        y += Y_PADDING_SECOND_THIRD_GAP;

                        r = new Rectangle((int)((this.Width - szTransferString.Width) / 2),
                            y, (int)szTransferString.Width, (int)szTransferString.Height);
                        gr.DrawString(transferString, GraphicsConfiguration.LargeTextFont, brush, r, sf);
                        y += (int)szTransferString.Height;
                        y += Y_PADDING_SECOND_THIRD_GAP;

                        r = new Rectangle((int)((this.Width - szNameString.Width) / 2),
                            y, (int)szNameString.Width, (int)szNameString.Height);
                        gr.DrawString(nameString, GraphicsConfiguration.VeryLargeTextFont, brush, r, sf);

                        updatePending = false;
                    }
                }
            }
            // The new bitmap becomes the background before the previous one is disposed, so the
            // control never holds a disposed image.
            this.BackgroundImage = ib;
            if (m_bgImage != null)
                m_bgImage.Dispose();
            m_bgImage = ib;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.SuspendLayout();
            // 
            // UserConfirmationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Name = "UserConfirmationView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
