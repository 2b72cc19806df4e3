/*
 * Shows a paged list of departments for the active employee, four per page, and passes the chosen
 * one to the presenter to confirm the transfer. OnActivated reloads the list from the presenter,
 * resets to the first page and fills the four department buttons through ShowDepartments; the
 * scroll buttons move the page by four and refill them. The employee's name and a prompt are
 * painted into the background image. If the active employee changes while the view is hidden,
 * updatePending defers that repaint to the next activation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;

using OpenNETCF.IoC;

using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Shell.Properties;

namespace PC600.Shell
{
    public class EmployeeTransferDepartmentView : ViewBaseSupervisor
    {
        /// <summary>
        /// Page size in list entries; it must match the four department buttons, because
        /// ShowDepartments loops over a literal 4.
        /// </summary>
        private const int ITEMS_SHOWN = 4;
        private const int HEADER_MAX_CHARS = 27;
        private const int BUTTON_MARGIN = 10;

        private Font dateFont;
        private Font headerFont;
        private Font buttonFont;
        private Font largeFont;

        /// <summary>
        /// Index in m_DepartmentList of the department shown on btnDept1. It starts at 0 and moves
        /// only by ITEMS_SHOWN, so it stays a multiple of 4.
        /// </summary>
        private int m_topListIndex = 0;
        private string employeeName;
        /// <summary>
        /// True when the header still has to be repainted for the current employee; set when a
        /// change arrives while the view is hidden.
        /// </summary>
        private bool updatePending = true;
        private IDepartment[] m_DepartmentList;
        private ListScroller buttonScroller;

        [InjectionConstructor]
        public EmployeeTransferDepartmentView(
            [ServiceDependency] IActiveEmployeePresenter presenter,
            [ServiceDependency] PC600.Infrastructure.Services.IStringService stringService,
            [ServiceDependency] PC600.Infrastructure.Services.IConfigurationService configService)

        {
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;
            updatePending = true;

            InitializeComponent();
            RedrawStrings();
            btnScrollUp.UpImage = Resources.UpButton_UP;
            btnScrollUp.DownImage = Resources.UpButton_DWN;
            btnScrollDown.UpImage = Resources.DownButton_UP;
            btnScrollDown.DownImage = Resources.DownButton_DWN;
            {
                Image imgUp = Resources.DeptButtonUP;
                btnDept1.UpImage =
                btnDept2.UpImage =
                btnDept3.UpImage =
                btnDept4.UpImage = imgUp;
            }
            {
                Image imgDwn = Resources.DeptButtonDWN;
                btnDept1.DownImage =
                btnDept2.DownImage =
                btnDept3.DownImage =
                btnDept4.DownImage = imgDwn;
            }
            // The left margin applies only to the department buttons, so department names are
            // inset from the button edge.
            btnDept1.LeftMargin = btnDept2.LeftMargin = btnDept3.LeftMargin = btnDept4.LeftMargin = BUTTON_MARGIN;
            btnBack.UpImage = Resources.BackButtonUP;
            btnBack.DownImage = Resources.BackButtonDWN;
            dateFont = GraphicsConfiguration.StandardTextFont;
            headerFont = dateFont;
            buttonFont = GraphicsConfiguration.ButtonTextFont;
            largeFont = GraphicsConfiguration.LargeTextFont;


            btnDept1.Font = btnDept2.Font = btnDept3.Font = btnDept4.Font = headerFont;
            btnBack.Font = buttonFont;

            // Back does the same as a screen timeout, handing control back to the presenter.
            this.btnBack.Click += (sender, e) => { Presenter.ScreenTimeout(true); };

            // The scroll buttons are wired to MouseDown, so a page moves on press rather than on
            // release.
            this.btnScrollUp.MouseDown += new MouseEventHandler(btnScrollUp_Click);
            this.btnScrollDown.MouseDown += new MouseEventHandler(btnScrollDown_Click);

            this.btnDept1.Click += new EventHandler(btnTransferDept_Click);
            this.btnDept2.Click += new EventHandler(btnTransferDept_Click);
            this.btnDept3.Click += new EventHandler(btnTransferDept_Click);
            this.btnDept4.Click += new EventHandler(btnTransferDept_Click);

            // The scroller comes from the root work item and gets both scroll buttons.
            buttonScroller = RootWorkItem.Items.AddNew<ListScroller>();
            buttonScroller.Attach(new List<ImageButton>() { btnScrollUp, btnScrollDown });
        }

        private IActiveEmployeePresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        /// <summary>
        /// Each department button carries its IDepartment in Tag, set by ShowDepartments. The null
        /// check skips a button whose Tag is not a department.
        /// </summary>
        void btnTransferDept_Click(object sender, EventArgs e)
        {
            var department = (sender as ImageButton).Tag as IDepartment;
            if (department != null)
            {
                Presenter.SetDepartmentAndConfirm(department);
            }
        }

        /// <summary>
        /// Moves forward one page only if the new first index is still inside the list. With 6
        /// departments and index 0, the index becomes 4 and the page shows entries 4 and 5. With 4
        /// departments, 0 + 4 is not below 4, so nothing changes and no redraw happens.
        /// </summary>
        void btnScrollDown_Click(object sender, EventArgs e)
        {
            var oldIndex = m_topListIndex;
            var newIndex = m_topListIndex;
            if ((newIndex += ITEMS_SHOWN) < m_DepartmentList.Length)
            {
                m_topListIndex = newIndex;
            }

            if (oldIndex != m_topListIndex)
            {
                ShowDepartments(m_topListIndex);
            }
        }

        /// <summary>
        /// Moves back one page unless that would go below 0. The index stays a multiple of 4, so it
        /// stops exactly at 0.
        /// </summary>
        void btnScrollUp_Click(object sender, EventArgs e)
        {
            var oldIndex = m_topListIndex;
            var newIndex = m_topListIndex;
            if ((newIndex -= ITEMS_SHOWN) >= 0)
            {
                m_topListIndex = newIndex;
            }

            if (oldIndex != m_topListIndex)
            {
                ShowDepartments(m_topListIndex);
            }
        }

        [EventSubscription("event:ActiveEmployeeChanged", ThreadOption.UserInterface)]
        public void ActiveEmployeeChangedHandler(object sender, OpenNETCF.GenericEventArgs<PC600.Infrastructure.BusinessEntities.IEmployee> employee)
        {
            // The event can arrive off the UI thread; it is re-posted to the UI thread with the
            // same arguments, and this call returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<OpenNETCF.GenericEventArgs<IEmployee>>(ActiveEmployeeChangedHandler), new object[] { sender, employee });
                return;
            }

            this.updatePending = true;
            // When hidden, only the flag is set, and OnActivated paints the header later.
            if (this.Visible)
            {
                UpdateInfo(employee.Value);
                this.updatePending = false;
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();
            // Every activation starts again at the first page of a freshly fetched list.
            m_topListIndex = 0;

            m_DepartmentList = Presenter.GetDepartments();

            ShowDepartments(m_topListIndex);

            // The list is loaded before UpdateInfo because UpdateBackground reads
            // m_DepartmentList.Length to choose the prompt text.
            if (updatePending)
            {
                UpdateInfo(Presenter.ActiveEmployeeSimple);
                this.updatePending = false;
            }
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
        /// Fills the four buttons from firstIndex. Buttons past the end of the list are hidden, and
        /// their old Tag is left in place. With 5 departments and firstIndex 4, only btnDept1 is
        /// shown.
        /// </summary>
        private void ShowDepartments(int firstIndex)
        {
            m_topListIndex = firstIndex;
            int bottom = firstIndex + ITEMS_SHOWN;
            if (bottom > m_DepartmentList.Length)
                bottom = m_DepartmentList.Length;

            for (int i = 0; i < 4; i++)
            {
                ImageButton btn = null;

                switch (i)
                {
                    case 0:
                        btn = btnDept1;
                        break;
                    case 1:
                        btn = btnDept2;
                        break;
                    case 2:
                        btn = btnDept3;
                        break;
                    case 3:
                        btn = btnDept4;
                        break;
                }

                if (firstIndex + i >= m_DepartmentList.Length)
                {
                    btn.Visible = false;
                }
                else
                {
                    var department = m_DepartmentList[firstIndex + i];
                    btn.Tag = department;
                    btn.Visible = true;
                    // The department name goes through the string service with a limit of 20
                    // before it becomes the button text.
                    btn.LeftText = StringService.FormatTextOut(department.DepartmentName, 20);
                }
            }

            btnScrollUp.Visible = btnScrollUp.Enabled = (firstIndex > 0);
            // Scroll-down shows only while a later page exists. With 8 departments: index 0 gives
            // 4 > 7, false, so it shows; index 4 gives 8 > 7, so it is hidden. With exactly 4
            // departments it is hidden at index 0.
            btnScrollDown.Visible = btnScrollDown.Enabled = !(m_DepartmentList == null || firstIndex + ITEMS_SHOWN > m_DepartmentList.Length - 1);

        }

        private void UpdateBackground()
        {
            // The colour key makes magenta pixels of the title bar transparent when it is drawn
            // over the background.
            ImageAttributes imgAttribs = new ImageAttributes();
            imgAttribs.SetColorKey(
                System.Drawing.Color.FromArgb(0xff, 0, 0xff),
                System.Drawing.Color.FromArgb(0xff, 0, 0xff));
            // Drawing is done on a copy of the current background, so each call paints over what
            // earlier calls left there.
            Bitmap b = new Bitmap(this.BackgroundImage);
            using (Graphics gr = Graphics.FromImage(b))
            using (Brush brush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                int x = (this.Width - Resources.DeptTitleBar.Width) / 2;
                int y = 0;
                Rectangle dest = new Rectangle(x, y, Resources.DeptTitleBar.Width, Resources.DeptTitleBar.Height * 2);
                gr.DrawImage(Resources.DeptTitleBar, dest, 0, 0, Resources.DeptTitleBar.Width, Resources.DeptTitleBar.Height * 2,
                                GraphicsUnit.Pixel, imgAttribs);

                // The second line depends on whether any departments were returned, which gives an
                // empty list its own message.
                var labelText = employeeName + Environment.NewLine + (m_DepartmentList.Length > 0 ? StringService.GetString("SelectDepartment") : StringService.GetString("NoAllowedDepartments"));
                var labelSize = gr.MeasureString(labelText, GraphicsConfiguration.StandardTextFont);
                Rectangle rt = new Rectangle(0, 0, (int)labelSize.Width, (int)labelSize.Height);
                // Centres the text horizontally in the view and vertically within the height of
                // the header2line resource.
                rt.Offset(
                    (this.Width - rt.Width) / 2,
                    (Resources.header2line.Height - rt.Height) / 2);
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                gr.DrawString(labelText, GraphicsConfiguration.StandardTextFont, brush, rt, sf);
            }
            this.BackgroundImage = b;
        }

        private void UpdateInfo(IEmployee employee)
        {
            // The name is formatted with a limit of HEADER_MAX_CHARS for the header, then the
            // background is repainted with it.
            employeeName = StringService.FormatEmployeeOut(employee.FirstName, '\0', employee.LastName, HEADER_MAX_CHARS);
            UpdateBackground();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new PC600.Shell.ImageButton();
            this.btnDept4 = new PC600.Shell.ImageButton();
            this.btnDept3 = new PC600.Shell.ImageButton();
            this.btnDept2 = new PC600.Shell.ImageButton();
            this.btnDept1 = new PC600.Shell.ImageButton();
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
            // btnDept4
            // 
            this.btnDept4.Location = new System.Drawing.Point(12, 173);
            this.btnDept4.Name = "btnDept4";
            this.btnDept4.Size = new System.Drawing.Size(157, 29);
            this.btnDept4.TabIndex = 43;
            // 
            // btnDept3
            // 
            this.btnDept3.Location = new System.Drawing.Point(12, 135);
            this.btnDept3.Name = "btnDept3";
            this.btnDept3.Size = new System.Drawing.Size(157, 29);
            this.btnDept3.TabIndex = 42;
            // 
            // btnDept2
            // 
            this.btnDept2.Location = new System.Drawing.Point(12, 97);
            this.btnDept2.Name = "btnDept2";
            this.btnDept2.Size = new System.Drawing.Size(157, 29);
            this.btnDept2.TabIndex = 41;
            // 
            // btnDept1
            // 
            this.btnDept1.Location = new System.Drawing.Point(12, 59);
            this.btnDept1.Name = "btnDept1";
            this.btnDept1.Size = new System.Drawing.Size(157, 29);
            this.btnDept1.TabIndex = 40;
            // 
            // btnScrollUp
            // 
            this.btnScrollUp.Location = new System.Drawing.Point(182, 59);
            this.btnScrollUp.Name = "btnScrollUp";
            this.btnScrollUp.Size = new System.Drawing.Size(50, 25);
            this.btnScrollUp.TabIndex = 44;
            // 
            // btnScrollDown
            // 
            this.btnScrollDown.Location = new System.Drawing.Point(182, 177);
            this.btnScrollDown.Name = "btnScrollDown";
            this.btnScrollDown.Size = new System.Drawing.Size(50, 25);
            this.btnScrollDown.TabIndex = 45;
            // 
            // EmployeeTransferDepartmentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnScrollDown);
            this.Controls.Add(this.btnScrollUp);
            this.Controls.Add(this.btnDept4);
            this.Controls.Add(this.btnDept3);
            this.Controls.Add(this.btnDept2);
            this.Controls.Add(this.btnDept1);
            this.Controls.Add(this.btnBack);
            this.Name = "EmployeeTransferDepartmentView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton btnBack;
        private ImageButton btnDept4;
        private ImageButton btnDept3;
        private ImageButton btnDept2;
        private ImageButton btnDept1;
        private ImageButton btnScrollUp;
        private ImageButton btnScrollDown;
        #endregion
    }
}
