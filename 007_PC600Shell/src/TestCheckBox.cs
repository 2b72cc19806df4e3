/*
 * Provides a disabled ImageButton that shows the status of a test as a picture, with white text
 * and a transparent key color set up the same way as ImageCheckBox. Callers report progress
 * through UpdateTestState, which picks one of four pictures and then resets the button's buffers.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace PC600.Shell
{
    public class TestCheckBox : ImageButton
    {
        private System.ComponentModel.IContainer components;

        #region Constructor

        public TestCheckBox()
        {
            InitializeComponent();

            // Set up basic colors
            m_upTextColor = Color.White;
            m_downTextColor = Color.White;
            m_transparentColor = Color.FromArgb(0xFF, 0x00, 0xFF);

            m_transparency = new ImageAttributes();
            // A key range with equal low and high bounds makes only the one exact color
            // transparent.
            m_transparency.SetColorKey(this.TransparentColor, this.TransparentColor);

            // Disabled so that it only displays status and takes no user input.
            this.Enabled = false;
        }

        #endregion

        #region Internals

        /// <summary>
        /// Failure, InProgress and Success each map to their own image, and any other value,
        /// including the waiting state, shows TestWaiting. For example, Success sets TestSuccess as
        /// both the up and down image, and ResetBuffers is called after the images are replaced.
        /// </summary>
        public void UpdateTestState(TestProgressState State)
        {
            Image img = Properties.Resources.CheckBoxClear;
            switch (State)
            {
                case TestProgressState.Failure:
                    img = Properties.Resources.TestFailed;
                    break;
                case TestProgressState.InProgress:
                    img = Properties.Resources.TestInProgress;
                    break;
                case TestProgressState.Success:
                    img = Properties.Resources.TestSuccess;
                    break;
                default: //Waiting
                    img = Properties.Resources.TestWaiting;
                    break;
            }
            m_downImage = m_upImage = img;
            this.ResetBuffers();
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Brushes held by the base class are released regardless of the disposing flag.
            if (m_downTextBrush != null) m_downTextBrush.Dispose();
            if (m_upTextBrush != null) m_upTextBrush.Dispose();
            if (m_transparentBrush != null) m_transparentBrush.Dispose();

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
            this.SuspendLayout();
            //
            // ImageCheckBox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ImageCheckBox";
            this.Size = new System.Drawing.Size(207, 46);
            this.ResumeLayout(false);

        }

        #endregion
    }

}
