/*
 * Shows a red full-screen error alert: an alert image, the heading "Error", the latest installer
 * error message below it, and a Rollback button that calls IUpdatePresenter.RequestRollback. The
 * text is painted onto the base class's cached bitmap in OnDrawAlert rather than shown in
 * controls. Each message change therefore discards that bitmap before repainting.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CT7x.Shell.Controls;
using OpenNETCF.IoC;
using OpenNETCF.Extensions;
using PC600.Updater;
using PC600.Updater.Constants;
using PC600.Updater.Services; 
using PC600Update.Interfaces; 

namespace PC600.Updater.Views
{
    public class ErrorView : ViewBase
    {
        #region Properties 
        public IUpdatePresenter Presenter { get; set; } 
        #endregion

        private textElement[] txtElements;
        private IContainer components;
        private MetroButton btnRollback;
        private PictureBox image;

        [InjectionConstructor]
        public ErrorView([ServiceDependency] IUpdatePresenter presenter)
        {
            Presenter = presenter;

            InitializeComponent();

            presenter.ErrorMessageChanged += new System.EventHandler<OpenNETCF.GenericEventArgs<string>>(presenter_ErrorMessageChanged);

            image.Image = PC600.Updater.Properties.Resources.alert_red;

            btnRollback.Text = "Rollback";
            btnRollback.Visible = true;

            // Coloring must be set before UpdateColors, which picks the palette from it.
            Coloring = ViewColoring.Red;
            UpdateColors();

            // With the image at top 212 and height 134, this is (212 + 346) / 2 - 25 = 254. The
            // heading is drawn at y 189 and the message at y 244, both at the button's left edge
            // of 223.
            var imageCenter = (image.Top + image.Bottom)/2 - 25;
            txtElements = new textElement[2];
            txtElements[0].location = new Point(btnRollback.Left, imageCenter - 65);
            txtElements[0].font = GraphicsService.Fonts.Bold36pt;
            txtElements[0].text = "Error";
            txtElements[1].location = new Point(btnRollback.Left, imageCenter - 10);
            txtElements[1].font = GraphicsService.Fonts.Normal28pt;
            txtElements[1].text = "";


            btnRollback.Click += new System.EventHandler(rollback_Click);
        }

        protected override void UpdateColors()
        {
            base.UpdateColors();

            btnRollback.Font = GraphicsService.Fonts.Alerts.ButtonText;
            btnRollback.BackColor = BandColor;
            btnRollback.ForeColor = GraphicsService.Colors.TextColor;
            btnRollback.ActiveColor = SelectionColor;
        }

        private void rollback_Click(object sender, System.EventArgs e)
        {
           Presenter.RequestRollback();
        }

        protected override void OnDrawAlert(Graphics g)
        {
            base.OnDrawAlert(g);

            using (var brush = new SolidBrush(ForeColor))
            {
                foreach (var elem in txtElements)
                {
                    g.DrawString(elem.text, elem.font, brush, elem.location.X, elem.location.Y);
                }
            }
        }

        private void presenter_ErrorMessageChanged(object sender, OpenNETCF.GenericEventArgs<string> e)
        {
            // The presenter may raise the event on a worker thread, so the call is repeated on the
            // UI thread.
            if (InvokeRequired)
            {
                this.BeginInvoke((System.EventHandler) ((o, a) =>
                    presenter_ErrorMessageChanged(sender, e)
                    ));
            }
            else
            {
                txtElements[1].text = e.Value;
                // The message is baked into the cached bitmap, so the bitmap must be discarded for
                // Refresh to show the new text.
                ResetBuffers();
                this.Refresh();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Generated Code
        private void InitializeComponent()
        {
            this.btnRollback = new CT7x.Shell.Controls.MetroButton();
            this.image = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // btnRollback
            // 
            this.btnRollback.Location = new System.Drawing.Point(223, 297);
            this.btnRollback.Name = "btnRollback";
            this.btnRollback.Size = new System.Drawing.Size(203, 49);
            this.btnRollback.TabIndex = 1;
            // 
            // image
            // 
            this.image.Location = new System.Drawing.Point(61, 212);
            this.image.Name = "image";
            this.image.Size = new System.Drawing.Size(134, 134);
            // 
            // ErrorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.image);
            this.Controls.Add(this.btnRollback);
            this.Name = "ErrorView";
            this.Size = new System.Drawing.Size(800, 480);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
