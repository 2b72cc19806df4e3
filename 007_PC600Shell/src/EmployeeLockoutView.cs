/*
 * Lockout screen that shows the locked-out employee under a localized header and offers one
 * Override button. The override and screen-timeout requests go to the injected active-employee
 * presenter, and employee-change events are moved onto the UI thread.
 */
using System;
using OpenNETCF;
using PC600.Infrastructure.BusinessEntities;
using System.Windows.Forms;
using OpenNETCF.IoC;
using PC600.Infrastructure;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;

namespace PC600.Shell
{
    public partial class EmployeeLockoutView : ViewBaseSupervisor
    {
        [InjectionConstructor]
        public EmployeeLockoutView(
            [ServiceDependency] IActiveEmployeePresenter presenter,
            [ServiceDependency] IStringService stringService,
            [ServiceDependency] IConfigurationService configService)
        {
            Presenter = presenter;
            StringService = stringService;
            InitializeComponent();

            //set button properties
            btnOverride.Font = configService.GetGraphicsConfiguration().ButtonTextFont;

            // Any "..." in the localized string is removed before it is used as the button label.
            btnOverride.CenterText = StringService.GetString("Override").Replace("...",string.Empty);
            btnOverride.Click += btnOverride_Click;

            //labels
            lblHeader.Text = StringService.GetString("LockoutScreenFor");
        }
        private IActiveEmployeePresenter Presenter { get; set; }

        private void btnOverride_Click(object sender, EventArgs e)
        {
            Presenter.SupervisorOverridePIN(false);
        }

        public override void OnScreenTimeout()
        {
            if (!Visible)
                return;

            // The timeout is forwarded only while this view is visible.
            Presenter.ScreenTimeout(true);
        }

        [EventSubscription("event:ActiveEmployeeChanged", ThreadOption.UserInterface)]
        public void ActiveEmployeeChangedHandler(object sender, GenericEventArgs<IEmployee> employee)
        {
            //can come in on a BE thread - switch to UI thread via Invoke call
            if (InvokeRequired)
            {
                // Posts the same call to the UI thread and returns, so UpdateInfo runs only on the
                // UI thread and only while the view is visible.
                BeginInvoke(new EventHandler<GenericEventArgs<IEmployee>>(ActiveEmployeeChangedHandler),
                            new object[] {sender, employee});
                return;
            }

            if (Visible)
                UpdateInfo(employee.Value);
        }

        private void UpdateInfo(IEmployee employee)
        {

        }
    }
}
