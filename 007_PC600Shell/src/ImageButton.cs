/*
 * Owner-drawn push button that the shell uses both for buttons and, when disabled, for text
 * labels. Each paint builds an off-screen bitmap: it is filled with the key colour, a parent that
 * provides a background paints the part behind the button, and the up or down image is laid over
 * it. The bitmap is then drawn with that colour keyed out, and up to three texts are drawn on top.
 * Mouse down shows the down state and asks the audio service for a click; mouse up restores the up
 * state unless the button was locked down. Colour setters drop the cached brushes so the next
 * paint rebuilds them.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OpenNETCF.IoC;
using PC600.Infrastructure.Services;

namespace PC600.Shell
{
    /// <summary>
    /// The shell's button (missing from the tree; written from its callers and subclasses). Draws
    /// the up or down image over the parent's background with the transparent colour keyed out,
    /// then its left, centre and right texts.
    /// </summary>
    public class ImageButton : UserControl
    {
        #region Fields

        protected Image m_upImage;
        protected Image m_downImage;
        protected Color m_upTextColor = Color.Black;
        protected Color m_downTextColor = Color.Black;
        /// <summary>
        /// Defaults to magenta (full red and blue); pixels of this colour in the images and in the
        /// buffer are drawn as transparent.
        /// </summary>
        protected Color m_transparentColor = Color.FromArgb(0xFF, 0x00, 0xFF);
        /// <summary>
        /// The three brushes are created lazily in OnPaint and set back to null by ResetBuffers, so
        /// a null brush means it will be rebuilt from the current colour.
        /// </summary>
        protected SolidBrush m_upTextBrush;
        protected SolidBrush m_downTextBrush;
        protected SolidBrush m_transparentBrush;
        protected ImageAttributes m_transparency;

        private ButtonState m_buttonState = ButtonState.Up;
        private bool m_locked;
        private string m_leftText;
        private string m_centerText;
        private string m_rightText;
        private int m_leftMargin;
        private bool m_multiline;

        #endregion

        #region Constructor

        public ImageButton()
        {
            PlayClickSound = true;
            m_transparency = new ImageAttributes();
            // The key range is a single colour, so only exact matches of m_transparentColor become
            // transparent; TransparentColor re-keys this same object.
            m_transparency.SetColorKey(m_transparentColor, m_transparentColor);
        }

        #endregion

        #region Properties

        public Image UpImage
        {
            get { return m_upImage; }
            set { m_upImage = value; Invalidate(); }
        }

        public Image DownImage
        {
            get { return m_downImage; }
            set { m_downImage = value; Invalidate(); }
        }

        public string LeftText
        {
            get { return m_leftText; }
            set { m_leftText = value; Invalidate(); }
        }

        public string CenterText
        {
            get { return m_centerText; }
            set { m_centerText = value; Invalidate(); }
        }

        public string RightText
        {
            get { return m_rightText; }
            set { m_rightText = value; Invalidate(); }
        }

        public Color UpTextColor
        {
            get { return m_upTextColor; }
            // The brushes must be reset because the cached up brush keeps the old colour;
            // Invalidate alone would repaint the text with it.
            set { m_upTextColor = value; ResetBuffers(); }
        }

        public Color DownTextColor
        {
            get { return m_downTextColor; }
            set { m_downTextColor = value; ResetBuffers(); }
        }

        public Color TransparentColor
        {
            get { return m_transparentColor; }
            set
            {
                m_transparentColor = value;
                m_transparency.SetColorKey(value, value);
                ResetBuffers();
            }
        }

        /// <summary>
        /// Pixels between the left edge and LeftText.
        /// </summary>
        public int LeftMargin
        {
            get { return m_leftMargin; }
            set { m_leftMargin = value; Invalidate(); }
        }

        /// <summary>
        /// Wraps the texts at the button's width; otherwise each stays on its lines.
        /// </summary>
        public bool Multiline
        {
            get { return m_multiline; }
            set { m_multiline = value; Invalidate(); }
        }

        /// <summary>
        /// Asks the audio service for a screen click on each press.
        /// </summary>
        public bool PlayClickSound { get; set; }

        public ButtonState ButtonState
        {
            get { return m_buttonState; }
            set { m_buttonState = value; Invalidate(); }
        }

        #endregion

        #region Press and lock

        /// <summary>
        /// Shows the button down; while locked a mouse up leaves it down. PressDownAndLocked(false)
        /// releases the lock.
        /// </summary>
        public void PressDownAndLocked(bool locked)
        {
            m_locked = locked;
            // Setting the state through the property makes the button repaint with its down image.
            ButtonState = ButtonState.Down;
        }

        public void PressUpAndUnlock()
        {
            m_locked = false;
            ButtonState = ButtonState.Up;
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            ButtonState = ButtonState.Down;
            if (PlayClickSound)
            {
                // The audio service is looked up on every press; when none is registered, the
                // press is silent.
                IAudioService audio = RootWorkItem.Services.Get<IAudioService>();
                if (audio != null) audio.PlayScreenClick();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // After PressDownAndLocked(true), this check keeps the button down through mouse up
            // until PressUpAndUnlock or PressDownAndLocked(false) is called.
            if (!m_locked) ButtonState = ButtonState.Up;
            base.OnMouseUp(e);
        }

        #endregion

        #region Painting

        /// <summary>
        /// Drops the cached brushes so they are made again from the current colours, and repaints.
        /// </summary>
        protected void ResetBuffers()
        {
            if (m_upTextBrush != null) m_upTextBrush.Dispose();
            if (m_downTextBrush != null) m_downTextBrush.Dispose();
            if (m_transparentBrush != null) m_transparentBrush.Dispose();
            m_upTextBrush = m_downTextBrush = m_transparentBrush = null;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A zero or negative size is skipped, since a Bitmap of that size cannot be created.
            if (Width <= 0 || Height <= 0) return;
            if (m_transparentBrush == null) m_transparentBrush = new SolidBrush(m_transparentColor);

            // Background and image go to a buffer filled with the transparent colour; drawing the
            // buffer keyed lets what lies behind show where neither covers it.
            using (Bitmap buffer = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(buffer))
                {
                    g.FillRectangle(m_transparentBrush, ClientRectangle);
                    IBackgroundPaintProvider provider = Parent as IBackgroundPaintProvider;
                    if (provider != null && provider.BackgroundImage != null)
                    {
                        // The provider receives the button's client area as the target and its
                        // Bounds within the parent, so it knows which part of its background lies
                        // behind the button.
                        provider.PaintBackground(g, ClientRectangle, Bounds);
                    }
                    // The down image is used only while pressed and only if one is set; a button
                    // with no down image keeps showing its up image when pressed.
                    Image image = (m_buttonState == ButtonState.Down && m_downImage != null) ? m_downImage : m_upImage;
                    if (image != null)
                    {
                        // The whole image is stretched to the client area (a 76x35 image fills a
                        // 76x35 button one to one), and its key-coloured pixels leave the
                        // background beneath visible.
                        g.DrawImage(image, ClientRectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, m_transparency);
                    }
                }
                // Any buffer pixel still in the key colour, where neither background nor image
                // painted, is skipped in this second keyed draw.
                e.Graphics.DrawImage(buffer, ClientRectangle, 0, 0, Width, Height, GraphicsUnit.Pixel, m_transparency);
            }

            SolidBrush brush;
            if (m_buttonState == ButtonState.Down)
            {
                if (m_downTextBrush == null) m_downTextBrush = new SolidBrush(m_downTextColor);
                brush = m_downTextBrush;
            }
            else
            {
                if (m_upTextBrush == null) m_upTextBrush = new SolidBrush(m_upTextColor);
                brush = m_upTextBrush;
            }

            // Left text starts LeftMargin pixels in: with LeftMargin 10 and Width 100, its box
            // runs from x 10 to 100 and is 90 wide. Centre and right texts use the full client
            // area, and all three are vertically centred.
            DrawText(e.Graphics, m_leftText, brush, StringAlignment.Near, new Rectangle(m_leftMargin, 0, Width - m_leftMargin, Height));
            DrawText(e.Graphics, m_centerText, brush, StringAlignment.Center, ClientRectangle);
            DrawText(e.Graphics, m_rightText, brush, StringAlignment.Far, ClientRectangle);
        }

        private void DrawText(Graphics g, string text, Brush brush, StringAlignment alignment, Rectangle rect)
        {
            // Unset texts draw nothing, so a button may show any subset of its three texts.
            if (string.IsNullOrEmpty(text)) return;
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = alignment;
                format.LineAlignment = StringAlignment.Center;
                // The admin test view's lblSteps sets Multiline so that long step lines wrap
                // within its 204-pixel width.
                if (!m_multiline) format.FormatFlags = StringFormatFlags.NoWrap;
                g.DrawString(text, Font, brush, rect, format);
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_upTextBrush != null) m_upTextBrush.Dispose();
                if (m_downTextBrush != null) m_downTextBrush.Dispose();
                if (m_transparentBrush != null) m_transparentBrush.Dispose();
                // The ImageAttributes created in the constructor is owned here and disposed
                // together with the brushes.
                m_transparency.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
