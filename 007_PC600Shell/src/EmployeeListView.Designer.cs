namespace PC600.Shell
{
    partial class EmployeeListView
    {
        private System.ComponentModel.IContainer components;

        private ImageButton btnUp;
        private ImageButton btnDown;
        private ImageButton btnNewEmployee;
        private ImageButton employee1;
        private ImageButton employee2;
        private ImageButton employee3;
        private ImageButton employee4;
        private ImageButton btnBack;
        private ImageButton header;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (m_buttonUpTextBrush != null)
                {
                    m_buttonUpTextBrush.Dispose();
                }

                if (m_buttonDownTextBrush != null)
                {
                    m_buttonDownTextBrush.Dispose();
                }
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
            this.btnUp = new PC600.Shell.ImageButton();
            this.btnDown = new PC600.Shell.ImageButton();
            this.btnNewEmployee = new PC600.Shell.ImageButton();
            this.employee1 = new PC600.Shell.ImageButton();
            this.employee2 = new PC600.Shell.ImageButton();
            this.employee3 = new PC600.Shell.ImageButton();
            this.employee4 = new PC600.Shell.ImageButton();
            this.btnBack = new PC600.Shell.ImageButton();
            this.header = new PC600.Shell.ImageButton();
            this.SuspendLayout();
            //
            // btnUp
            //

            this.btnUp.Location = new System.Drawing.Point(204, 42);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(24, 35);
            this.btnUp.TabIndex = 6;
            //
            // btnDown
            //

            this.btnDown.Location = new System.Drawing.Point(204, 172);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(24, 35);
            this.btnDown.TabIndex = 7;
            //
            // btnNewEmployee
            //

            this.btnNewEmployee.Location = new System.Drawing.Point(152, 218);
            this.btnNewEmployee.Name = "btnNewEmployee";
            this.btnNewEmployee.Size = new System.Drawing.Size(76, 35);
            this.btnNewEmployee.TabIndex = 10;
            //
            // employee1
            //

            this.employee1.Location = new System.Drawing.Point(11, 42);
            this.employee1.Name = "employee1";
            this.employee1.Size = new System.Drawing.Size(180, 35);
            this.employee1.TabIndex = 12;
            //
            // employee2
            //
            this.employee2.Location = new System.Drawing.Point(11, 85);
            this.employee2.Name = "employee2";
            this.employee2.Size = new System.Drawing.Size(180, 35);
            this.employee2.TabIndex = 13;
            //
            // employee3
            //
            this.employee3.Location = new System.Drawing.Point(11, 128);
            this.employee3.Name = "employee3";
            this.employee3.Size = new System.Drawing.Size(180, 35);
            this.employee3.TabIndex = 14;
            //
            // employee4
            //
            this.employee4.Location = new System.Drawing.Point(11, 172);
            this.employee4.Name = "employee4";
            this.employee4.Size = new System.Drawing.Size(180, 35);
            this.employee4.TabIndex = 15;
            //
            // btnBack
            //

            this.btnBack.Location = new System.Drawing.Point(11, 218);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 16;
            //
            // header
            //
            this.header.Location = new System.Drawing.Point(12, 0);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(216, 29);
            this.header.TabIndex = 17;
            //
            // EmployeeListView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.header);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.employee4);
            this.Controls.Add(this.employee3);
            this.Controls.Add(this.employee2);
            this.Controls.Add(this.employee1);
            this.Controls.Add(this.btnNewEmployee);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Name = "EmployeeListView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);

        }
         
        #endregion
    }
}
