/*
 * Shows a full-screen notice that an update is required. It places wrapped text in one multiline
 * status button drawn over a composed background. Each activation recomposes the background and
 * resets the text to the UpdateRequired string. When the environment configuration enables
 * ShowDataSyncStatus, each DataSyncStatusChanged event replaces that text with the latest status
 * and logs it. RedrawStrings is left empty because the text is set only on activation and by these
 * events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NETLogger;
using OpenNETCF;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Presenters;
using PC600.Shell.Properties;

namespace PC600.Shell
{
    public class UpdateRequiredView : ViewBase
    {
        private const int Y_PADDING_FIRST_GAP = 50;
        private const int Y_PADDING_SECOND_THIRD_GAP = 25;
        private const int Y_PADDING_CENTER_LINE = 5;
        private const int HEADER_MAX_CHARS = 27;
        private const int BODY_MAX_CHARS = 20;
        /// <summary>
        /// Wrap width in characters for both the notice and the status text.
        /// </summary>
        private const int BODY2_MAX_CHARS = 15;

        private System.ComponentModel.IContainer components;
        private ImageButton status;
        
        /// <summary>
        /// Read once from the environment configuration in the constructor; when false, status
        /// events are ignored.
        /// </summary>
        private bool ShowStatusChanges { get; set; }

        [InjectionConstructor]
        public UpdateRequiredView([ServiceDependency] IDefaultPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;
            StringService = stringService;

            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            ShowStatusChanges = configService.GetEnvironmentConfiguration().ShowDataSyncStatus;

            InitializeComponent();

            status.Multiline = true;
            status.UpTextColor = Color.White;
            status.DownTextColor = Color.White;
            status.Font = 
 GraphicsConfiguration.LargeTextFont;

            RedrawStrings();
        }

        private IDefaultPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        [EventSubscription("event:DataSyncStatusChanged", ThreadOption.UserInterface)]
        public void OnStatusChanged(object sender, GenericEventArgs<string> newStatus)
        {
            // The flag is checked before marshalling, so events are dropped without any thread
            // switch when it is off.
            if(ShowStatusChanges == false) return;

            // If the event arrives off the UI thread, the handler reposts itself with BeginInvoke
            // and returns. The reposted call runs the same checks again on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((EventHandler) ((a, d) => { OnStatusChanged(sender, newStatus); }));
                return;
            }

            status.CenterText = StringService.MakeMultiLine(newStatus.Value, BODY2_MAX_CHARS);
            Log.Debug("UpdateRequired Status : " + newStatus.Value);
        }

        public override void OnActivated()
        {
            base.OnActivated();
            UpdateBackground();
            // Overwrites any status text left from an earlier showing.
            status.CenterText = StringService.MakeMultiLine(StringService.GetString("UpdateRequired"), BODY2_MAX_CHARS);
        }

        protected override void RedrawStrings()
        {
        }

        private void UpdateBackground()
        {
            // The starting image is the current BackgroundImage with no cached original. After the
            // first call it is the composed bitmap, and EmpLock_bkgd is drawn over it again.
            var image = new Bitmap(BackgroundImage);
            using (var brush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    var transparencyAttributes = new System.Drawing.Imaging.ImageAttributes();
                    // With equal low and high keys, only pixels of exactly that colour are left
                    // out of the EmpLock_bkgd overlay.
                    transparencyAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255)); 

                    var rect = new Rectangle(0, 0, Resources.EmpLock_bkgd.Width, Resources.EmpLock_bkgd.Height);
                    g.DrawImage(Resources.EmpLock_bkgd, rect, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, transparencyAttributes);
                   
                }
            }

            BackgroundImage = image;
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.status = new PC600.Shell.ImageButton();
            this.SuspendLayout();
            // 
            // status
            // 
            this.status.Location = new System.Drawing.Point(4, 84);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(233, 151);
            this.status.TabIndex = 0;
            // 
            // UpdateRequiredView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.status);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Name = "UpdateRequiredView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
