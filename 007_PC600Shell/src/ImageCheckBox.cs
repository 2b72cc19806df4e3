/*
 * Provides an ImageButton that shows a checked or cleared check box picture. It uses white text in
 * both pressed and released states and draws one key color as transparent. UpdateState records the
 * checked flag and swaps both state images to match.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace PC600.Shell
{
    public class ImageCheckBox : ImageButton
    {
        private System.ComponentModel.IContainer components;

        #region Constructor

        public ImageCheckBox()
        {
            InitializeComponent();

            // Set up basic colors
            m_upTextColor = Color.White;
            m_downTextColor = Color.White;
            m_transparentColor = Color.FromArgb(0xFF, 0x00, 0xFF);

            m_transparency = new ImageAttributes();
            // The key range has the same low and high bound, so only that exact color becomes
            // transparent.
            m_transparency.SetColorKey(this.TransparentColor, this.TransparentColor);
        }

        #endregion

        #region Properties

        public bool IsChecked { get; private set; }

        #endregion

        #region Internals

        public void UpdateState(bool Checked)
        {
            this.IsChecked = Checked;
            // Both images get the same picture, so pressing shows no separate pressed look; for
            // example, UpdateState(true) sets CheckBoxChecked for each.
            m_downImage = m_upImage = (this.IsChecked ? Properties.Resources.CheckBoxChecked : Properties.Resources.CheckBoxClear);
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // These base-class brushes are disposed whatever the disposing flag is, before
            // base.Dispose runs.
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
