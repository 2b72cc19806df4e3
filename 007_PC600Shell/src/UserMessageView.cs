/*
 * Shows a presenter-supplied message as text drawn into the view's background image. The
 * constructor subscribes to the presenter's UserMessageChanged event. That handler and OnActivated
 * both call UpdateBackground, which paints the EmpLock background, wraps and centres the message,
 * and swaps in the new bitmap. Events raised on another thread are re-posted to the UI thread
 * before any drawing.
 */
namespace PC600.Shell
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infrastructure.Constants;
    using OpenNETCF.IoC;
    using OpenNETCF.Net.NetworkInformation;

    public class UserMessageView : ViewBase
    {
        private const int Y_PADDING_FIRST_GAP = 50;
        private const int Y_PADDING_SECOND_THIRD_GAP = 25;
        private const int Y_PADDING_CENTER_LINE = 5;
        private const int HEADER_MAX_CHARS = 27;
        private const int BODY_MAX_CHARS = 20;
        private const int BODY2_MAX_CHARS = 15;

        private Infrastructure.Presenters.IUserMessagePresenter Presenter { get; set; }
        private Infrastructure.BusinessEntities.IGraphicsConfiguration GraphicsConfiguration { get; set; }

        /// <summary>
        /// Bitmap most recently built by UpdateBackground, kept so the next call can dispose it
        /// once it is no longer the BackgroundImage.
        /// </summary>
        private Bitmap renderedBackground;

        [OpenNETCF.IoC.InjectionConstructor]
        public UserMessageView([OpenNETCF.IoC.ServiceDependency]Infrastructure.Presenters.IUserMessagePresenter presenter, [OpenNETCF.IoC.ServiceDependency]Infrastructure.Services.IStringService stringService,
            [OpenNETCF.IoC.ServiceDependency]Infrastructure.Services.IConfigurationService configService)
            : base(true)
        {
            this.Presenter = presenter;
            this.Presenter.UserMessageChanged += this.Presenter_UserMessageChanged;
            this.StringService = stringService;
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
            this.InitializeComponent();
            RedrawStrings();
        }

        private void Presenter_UserMessageChanged(object sender, OpenNETCF.GenericEventArgs<string> e)
        {
            // Drawing and Refresh must run on the UI thread, so a call from another thread
            // re-posts itself with BeginInvoke and returns at once.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler((_ ,__) => this.Presenter_UserMessageChanged(sender, e)));
                return;
            }

            this.UpdateBackground();
            this.Refresh();
        }

        public override void OnActivated()
        {
            base.OnActivated();
            this.UpdateBackground();
        }

        /// <summary>
        /// Nothing to refresh here; the only text this view shows is drawn by UpdateBackground.
        /// </summary>
        protected override void RedrawStrings()
        {
        }

        private void UpdateBackground()
        {
            // Starts from a copy of the current background, so BackgroundImage must already be set
            // when this runs.
            Bitmap Image = new Bitmap(this.BackgroundImage);
            using (Brush brText = new SolidBrush(this.GraphicsConfiguration.SystemTextColorLight))
            {
                using (Graphics g = Graphics.FromImage(Image))
                {
                    int yPadding = Y_PADDING_FIRST_GAP;

                    // draw background
                    Rectangle r = new Rectangle(0, 0, PC600.Shell.Properties.Resources.EmpLock_bkgd.Width, Properties.Resources.EmpLock_bkgd.Height);
                    g.DrawImage(Properties.Resources.EmpLock_bkgd, r, 0, 0, r.Width, r.Height, GraphicsUnit.Pixel, GraphicsConfiguration.Transparency);

                    // print to the screen

                    StringFormat strFormat = new StringFormat();
                    strFormat.Alignment = StringAlignment.Center;

                    // The message is wrapped with a limit of 15 characters before measuring, so
                    // the measured box covers every line.
                    string sMessage = StringService.MakeMultiLine(Presenter.UserMessage, BODY2_MAX_CHARS);
                    SizeF strBounds = g.MeasureString(sMessage, GraphicsConfiguration.LargeTextFont);
                    
                    // Centres the box horizontally at y = 50; for example, a 180-pixel-wide
                    // message on a 240-pixel view starts at x = (240 - 180) / 2 = 30.
                    Rectangle rBounds = new Rectangle((int)((base.Width - strBounds.Width) / 2), yPadding, (int)strBounds.Width, (int)strBounds.Height);

                    // draw the value
                    g.DrawString(sMessage, GraphicsConfiguration.LargeTextFont, brText, rBounds, strFormat);
                }
            }

            // The new bitmap is installed before the old one is disposed, so the control never
            // holds a disposed image. On the first call previous is null, and the image that came
            // from elsewhere is left alone.
            Bitmap previous = this.renderedBackground;
            this.BackgroundImage = Image;
            this.renderedBackground = Image;
            if (previous != null)
            {
                previous.Dispose();
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.SuspendLayout();
            // 
            // UpdateRequiredView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ForeColor = Color.FromArgb(0, 0, 0);
            this.Name = "UpdateRequiredView";
            this.Size = new Size(240, 320);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
