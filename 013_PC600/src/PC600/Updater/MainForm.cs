/*
 * The kiosk main form for the updater, hosting one deck workspace that shows one view at a time.
 * The constructor registers the workspace and the updater's services with the root work item, then
 * shows the update view. Later view switches arrive through the ViewChangeRequest event topic and
 * are handled on the UI thread. Each view type is created once as a service and the same instance
 * is reused on later requests.
 */
namespace PC600.Updater
{
    using System;
    using OpenNETCF.IoC;
    using OpenNETCF.IoC.UI;
    using PC600Update.Presenters;
    using PC600.Updater.Services;
    using PC600.Updater.Views;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using PC600.Updater.Entities;
    using PC600.Updater.Interfaces;
    using OpenNETCF;
    using PC600;
    using PC600.Shell;

    public class MainForm : KioskForm
    {
        private IContainer components = null;

        public MainForm()
            : base()
        {
            this.InitializeComponent();
            
            //Setup Workspace the Application is going to use
            RootWorkItem.Items.Add(this.mainWorkspace, "wks:MainWorkspace");

            // The device and update services are registered before UpdatePresenter because its
            // injection constructor takes IUpdateService and IDeviceService.
            RootWorkItem.Services.AddNew<LocalDeviceService, IDeviceService>();
            RootWorkItem.Services.AddNew<DataService, IDataService>();
            RootWorkItem.Services.AddNew<UpdateService, IUpdateService>();
            RootWorkItem.Services.AddNew<GraphicsService>();
            RootWorkItem.Services.AddNew<UpdatePresenter, PC600Update.Interfaces.IUpdatePresenter>();

            // Called directly, rather than through the event, to show the first view.
            OnRequestNewView(this, new GenericEventArgs<Type>(typeof(UpdateView)));
        }

        [EventSubscription("event:ViewChangeRequest", ThreadOption.UserInterface)]
        public void OnRequestNewView(object sender, GenericEventArgs<Type> e)
        {
            // Rejects any requested type that doesn't implement ISmartPart by throwing.
            if (!e.Value.Implements<ISmartPart>()) 
                throw new Exception(string.Format("View Type '{0}' is not an ISmartPart.", e.Value.Name));

            ISmartPart thisPart;

            // Views are stored in the services collection keyed by their type, so the first
            // request creates the view and later requests return that same instance.
            if (!RootWorkItem.Services.Contains(e.Value))
            {
                thisPart = RootWorkItem.Services.AddNew(e.Value) as ISmartPart;
            }
            else
            {
                thisPart = RootWorkItem.Services.Get(e.Value) as ISmartPart;
            }

            this.mainWorkspace.Show(thisPart);
        }

        /// <summary>
        /// Left empty, so no background erase happens before the workspace paints.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainWorkspace = new OpenNETCF.IoC.UI.DeckWorkspace();
            this.SuspendLayout();
            // 
            // mainWorkspace
            // 
            this.mainWorkspace.Location = new System.Drawing.Point(0, 0);
            this.mainWorkspace.Name = "mainWorkspace";
            this.mainWorkspace.Size = new System.Drawing.Size(800, 480);
            this.mainWorkspace.TabIndex = 0;
            this.mainWorkspace.Text = "deckWorkspace1";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.mainWorkspace);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "Form1";
            this.ResumeLayout(false);

        }

        private DeckWorkspace mainWorkspace;
    }
}
