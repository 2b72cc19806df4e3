/*
 * Shows update progress on a full-screen view. Each install-state event from the presenter
 * rebuilds a short list of text lines, sets the icon, coloring and restart button visibility, and
 * then forces a repaint that OnDrawAlert renders. The first activation starts the update service
 * on a pool thread after a one-second pause. As a result, state events usually arrive off the UI
 * thread and are marshalled back with BeginInvoke.
 */
using System;
using System.Windows.Forms;
using PC600Update.Interfaces;
using OpenNETCF.IoC;
using PC600.Updater.Interfaces;
using OpenNETCF;
using System.Threading;
using PC600.Updater.Constants;
using System.Drawing;

namespace PC600.Updater.Views
{
    public partial class UpdateView : ViewBase
    {
        /// <summary>
        /// Lines drawn by OnDrawAlert, replaced whole on every state change: one element for
        /// progress states, two for final ones.
        /// </summary>
        private textElement[] txtElements;
        /// <summary>
        /// Used only in the constructor, to learn the state reached before this view subscribed.
        /// </summary>
        private IUpdateService svc;

        public IUpdatePresenter Presenter {get; set;}

        /// <summary>
        /// Cleared on the first OnActivated, so the service starts once however often the view is
        /// reactivated.
        /// </summary>
        private bool m_firstActivation = true;

        [InjectionConstructor]
        public UpdateView([ServiceDependency] IUpdatePresenter presenter)
        {
            svc = RootWorkItem.Services.Get<IUpdateService>();
            Presenter = presenter;
            InitializeComponent();
            // Run the handler once with the service's current state before subscribing, so
            // txtElements is set before the first paint and the screen shows the real stage even
            // if no change event arrives. It needs btnRestart and image, so it must come after
            // InitializeComponent.
            presenter_InstallStateChanged(this, new GenericEventArgs<InstallState>(svc.CurrentState));
            presenter.InstallStateChanged += presenter_InstallStateChanged;

            // Runs after the initial state handler, so this image and the Red coloring below
            // replace whatever that call chose.
            image.Image = Properties.Resources.syncing;

            Coloring = ViewColoring.Red;
            UpdateColors();
            btnRestart.Text = "restart now";
            btnRestart.Click += (e, g) => Presenter.RequestRestart();
        }

        protected override void UpdateColors()
        {
            base.UpdateColors();
            btnRestart.Font = GraphicsService.Fonts.Alerts.ButtonText;
            btnRestart.BackColor = BandColor;
            btnRestart.ForeColor = GraphicsService.Colors.TextColor;
            btnRestart.ActiveColor = SelectionColor;
        }

        void presenter_InstallStateChanged(object sender, GenericEventArgs<InstallState> e)
        {         
            // Events raised on another thread are re-posted to the UI thread with the same sender
            // and args. This call then returns without waiting for the redraw.
            if (this.InvokeRequired)
            {
                BeginInvoke((EventHandler)((g,n) => presenter_InstallStateChanged(sender, e)));
                return;
            }

            // Centers text on the icon. At the designer layout the image spans 212 to 346, so txtY
            // is 279 - 35 = 244. Lines start at the button's left edge, 223.
            int txtY = (image.Top + image.Bottom) / 2 - 35;
            txtElements = new textElement[1];
            txtElements[0].location = new Point(btnRestart.Left, txtY);
            txtElements[0].font = GraphicsService.Fonts.Normal35pt;

            switch (e.Value)
            {
                case InstallState.StoppingPC600:
                    txtElements[0].text = "Starting Update...";
                    image.Image = Properties.Resources.syncing;
                    break;
                case InstallState.NotStarted:
                    txtElements[0].text = "Getting Ready...";
                    image.Image = Properties.Resources.syncing;
                    break;
                case InstallState.CheckingForUpdates:
                    txtElements[0].text = "Checking for updates...";
                    image.Image = Properties.Resources.syncing;
                    break;
                case InstallState.CopyFiles:
                    txtElements[0].text = "Copying update files...";
                    image.Image = Properties.Resources.syncing;
                    break;
                case InstallState.InstallCABs:
                    txtElements[0].text = "Unpacking update...";
                    image.Image = Properties.Resources.syncing;
                    break;
                case InstallState.RecoveryFailed:
                    // Two smaller lines stacked 35 pixels apart. Icon and coloring stay as the
                    // previous state left them.
                    txtElements = new textElement[2];
                    txtElements[0].location = new Point(btnRestart.Left, txtY-35);
                    txtElements[0].font = GraphicsService.Fonts.Normal20pt;
                    txtElements[0].text = "The update has failed and your clock can't";
                    txtElements[1].location = new Point(btnRestart.Left, txtY);
                    txtElements[1].font = GraphicsService.Fonts.Normal20pt;
                    txtElements[1].text = "recover. Please contact technical support.";
                    btnRestart.Visible = true;
                    break;
                // Success states turn green, show the check icon and reveal the restart button.
                // The bold first line sits 55 or 30 pixels above txtY to fit its font.
                case InstallState.InstallComplete:
                    Coloring = ViewColoring.Green;
                    image.Image = Properties.Resources.check_green;            
                    txtElements = new textElement[2];
                    txtElements[0].location = new Point(btnRestart.Left, txtY - 55);
                    txtElements[0].font = GraphicsService.Fonts.Bold36pt;
                    txtElements[0].text = "Update complete.";
                    txtElements[1].location = new Point(btnRestart.Left, txtY);
                    txtElements[1].font = GraphicsService.Fonts.Normal28pt;
                    txtElements[1].text = "A restart is required.";
                    btnRestart.Visible = true;
                    break;
                case InstallState.UpToDate:
                    Coloring = ViewColoring.Green;
                    image.Image = Properties.Resources.check_green;             
                    txtElements = new textElement[2];
                    txtElements[0].location = new Point(btnRestart.Left, txtY-30);
                    txtElements[0].font = GraphicsService.Fonts.Bold28pt;
                    txtElements[0].text = "Your software is up to date";
                    txtElements[1].location = new Point(btnRestart.Left, txtY);
                    txtElements[1].font = GraphicsService.Fonts.Normal28pt;
                    txtElements[1].text = "";
                    btnRestart.Visible = true;
                    break;
            }

            // Reapplied after the switch so the button picks up band and selection colors for a
            // Coloring that may just have changed.
            UpdateColors();

            ResetBuffers();
            Refresh();
        }

        public override void OnActivated()
        {
            base.OnActivated();

            if (!m_firstActivation) return;
            m_firstActivation = false;
            // Sleep and start run off the UI thread, so activation returns and the view paints
            // first.
            ThreadPool.QueueUserWorkItem((e) =>
                {
                    Thread.Sleep(1000);
                    Presenter.StartService();
                });

        }
        
        protected override void OnDrawAlert(Graphics g)
        {
            base.OnDrawAlert(g);

            // Text is drawn in the control's ForeColor, and the brush is disposed after each
            // paint.
            using (var fontBrush = new SolidBrush(ForeColor))
            {
                foreach (var elem in txtElements)
                    g.DrawString(elem.text, elem.font, fontBrush, elem.location.X, elem.location.Y);
            }
        }
    }
}
