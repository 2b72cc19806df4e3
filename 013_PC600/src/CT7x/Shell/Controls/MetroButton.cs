/*
 * An owner-drawn button that renders its released and pressed looks into two cached bitmaps, then
 * blits the one that matches ButtonState on each paint. Setting any property that changes the look
 * (colors, images, text, enabled state, size) disposes both bitmaps through ResetBuffers. The next
 * OnPaint rebuilds them with BuildBuffers. Mouse-down and mouse-up flip ButtonState and force an
 * immediate repaint. When press-and-hold is on, two Windows Forms timers turn a long press into
 * repeated Click calls: one waits out an initial delay, then the other fires Click at a fixed
 * period until release or focus loss.
 */
namespace CT7x.Shell.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class MetroButton : UserControl
    {
        /// <summary>
        /// Cached renderings of the pressed and released states, each sized to the control. Null
        /// means stale, and OnPaint rebuilds both whenever m_upBuffer is null.
        /// </summary>
        private Bitmap m_downBuffer;
        private Bitmap m_upBuffer;

        private Color m_activeColor;
        private string m_text;
        private Image m_upImage;
        private Image m_downImage;
        private Image m_disabledImage;
        private bool m_enablePressAndHold;
        /// <summary>
        /// Repeats Click every PressedTickPeriod ms while held; m_pressTimer starts it after the
        /// initial delay.
        /// </summary>
        private Timer m_holdTimer;
        private Timer m_pressTimer;
        private Color m_backColor;
        private Color m_foreColor;

        private IContainer components = null;

        /// <summary>
        /// Changed only by OnMouseDown, OnMouseUp and OnLostFocus, and read by OnPaint to choose
        /// which bitmap to draw.
        /// </summary>
        public ButtonState ButtonState { get; private set; }
        /// <summary>
        /// Color.Empty means the disabled look falls back to ForeColor.
        /// </summary>
        public Color DisabledForeColor { get; set; }
        /// <summary>
        /// The frame is drawn in the foreground color; zero or less means no frame.
        /// </summary>
        public int BorderWidth { get; set; }
        /// <summary>
        /// Used for both timer intervals, but only when EnablePressAndHold is switched on, so set
        /// it first; it must stay below 1000 to keep the delay interval positive.
        /// </summary>
        public int PressedTickPeriod { get; set; }
        /// <summary>
        /// Left places text at a fixed x of 22 pixels; every other value centers it.
        /// </summary>
        public HorizontalAlignment TextAlign { get; set; }
        /// <summary>
        /// Extra vertical pixels added to the text's y position in both states.
        /// </summary>
        public int TextOffset { get; set; }

        public MetroButton()
        {
            this.InitializeComponent();

            this.ForeColor = Color.White;
            this.BackColor = Color.Black;
            this.DisabledForeColor = Color.Empty;
            this.BorderWidth = 2;
            // False equals the field's default, so the setter returns early and no timers are
            // created.
            this.EnablePressAndHold = false;
            this.PressedTickPeriod = 200;
            this.TextOffset = 0;
            this.TextAlign = HorizontalAlignment.Center;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Frees the cached bitmaps without invalidating a control that is being torn down.
            this.ResetBuffers(false);
            base.Dispose(disposing);
        }

        protected override void OnResize(EventArgs e)
        {
            // The bitmaps were built at the old Width and Height, so they are discarded and
            // rebuilt at the new size on the next paint.
            ResetBuffers();
            base.OnResize(e);
        }

        public override Color ForeColor
        {
            get { return m_foreColor; }
            set
            {
                // Assigning an equal color skips the costly rebuild and repaint.
                if (value == this.ForeColor) return;

                m_foreColor = value;
                ResetBuffers();
                // Refresh paints synchronously, which runs BuildBuffers at once rather than
                // waiting for the queued invalidate.
                this.Refresh();
            }
        }

        public override Color BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                m_backColor = value;
                ResetBuffers();
                this.Refresh();
            }
        }

        /// <summary>
        /// Hides, rather than overrides, Control.Enabled: only assignments through a MetroButton
        /// reference reset the bitmaps, while assignments through a Control reference change
        /// base.Enabled alone.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                ResetBuffers();
                this.Refresh();
            }
        }

        public Image UpImage
        {
            get { return m_upImage; }
            set
            {
                m_upImage = value;
                ResetBuffers();
                this.Refresh();
            }
        }

        public Image DisabledImage
        {
            get { return m_disabledImage; }
            set
            {
                m_disabledImage = value;
                // No Refresh here; the redraw waits for the invalidate queued by ResetBuffers.
                ResetBuffers();
            }
        }

        public Image DownImage
        {
            get { return m_downImage; }
            set
            {
                m_downImage = value;
                ResetBuffers();
                this.Refresh();
            }
        }

        /// <summary>
        /// Hides Control.Text and keeps the value in m_text, which is what BuildBuffers draws.
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set
            {
                if (this.Text == value) return;

                m_text = value;
                ResetBuffers();
                this.Refresh();
            }
        }

        public Color ActiveColor
        {
            get { return m_activeColor; }
            set
            {
                if (value == this.ActiveColor) return;

                m_activeColor = value;
                ResetBuffers();
            }
        }

        private void ResetBuffers()
        {
            this.ResetBuffers(true);
        }

        /// <summary>
        /// Disposes and nulls both bitmaps under a lock on the control; with invalidate true it
        /// also queues a repaint, and that repaint rebuilds them.
        /// </summary>
        private void ResetBuffers(bool invalidate)
        {
            lock (this)
            {
                if (m_upBuffer != null) { m_upBuffer.Dispose(); m_upBuffer = null; }
                if (m_downBuffer != null) { m_downBuffer.Dispose(); m_downBuffer = null; }
                if (invalidate) Invalidate();
            }
        }

        /// <summary>
        /// Draws both bitmaps at the current size. The foreground color paints the frame and the
        /// text. The up state fills the interior with BackColor, and the down state fills it with
        /// ActiveColor. Each state shows either a centered image with any text 5 pixels below it,
        /// or the text alone.
        /// </summary>
        protected virtual void BuildBuffers()
        {
            try
            {
                if (this.IsDisposed) return;

                Color foreColor;

                // Disabled and DisabledForeColor set gives DisabledForeColor; every other case
                // uses ForeColor.
                if (!Enabled)
                {
                    if (DisabledForeColor != Color.Empty)
                    {
                        foreColor = this.DisabledForeColor;
                    }
                    else
                    {
                        foreColor = this.ForeColor;
                    }
                }
                else
                {
                    foreColor = this.ForeColor;
                }
                using (var fgBrush = new SolidBrush(foreColor))
                {
                    using (var bgBrush = new SolidBrush(this.BackColor))
                    {
                        using (var actBrush = new SolidBrush(this.ActiveColor))
                        {
                            m_upBuffer = new Bitmap(this.Width, this.Height);

                            using (var g = Graphics.FromImage(m_upBuffer))
                            {
                                // The full text is measured here, and its height centers the text
                                // vertically even after the string is truncated below.
                                var sz = g.MeasureString(Text, this.Font);

                                /*
                                 * DRAW STATIC UPPER STATE
                                 */
                                if (BorderWidth > 0)
                                {
                                    // Clearing to the foreground color and then filling an inset
                                    // rectangle leaves a BorderWidth frame; at 167x61 with
                                    // BorderWidth 2, the fill covers 163x57 starting at (2,2).
                                    g.Clear(foreColor);
                                    g.FillRectangle(bgBrush, this.BorderWidth, this.BorderWidth, this.Width - (2 * this.BorderWidth), this.Height - (2 * this.BorderWidth));
                                }
                                else
                                {
                                    g.Clear(this.BackColor);
                                }

                                Image Img = null;
                                // DisabledImage is used only while disabled and set; otherwise
                                // UpImage is used, and a null result means text only.
                                if (!base.Enabled)
                                {
                                    if (this.DisabledImage != null)
                                    {
                                        Img = this.DisabledImage;
                                    }
                                    else
                                    {
                                        Img = this.UpImage;
                                    }
                                }
                                else
                                {
                                    Img = this.UpImage;
                                }

                                if (Img == null)
                                {
                                    int xLoc;
                                    string strOut = Text ?? string.Empty;

                                    switch (TextAlign)
                                    {
                                        case HorizontalAlignment.Left: xLoc = 22; break;
                                        default:
                                            // Reserves the width of an ellipsis plus a margin,
                                            // which centered text must stay inside.
                                            var szDots = g.MeasureString("...   ", this.Font);
                                            var ofSet = szDots.Width;

                                            // If the text doesn't fit, characters are dropped one
                                            // at a time until it does or the string is empty, then
                                            // "..." is appended; for example, with Width 167 and a
                                            // 20-pixel reserve, the text is cut until it measures
                                            // under 147.
                                            if (sz.Width >= (Width - ofSet) && strOut.Length > 0)
                                            {
                                                var newS = sz.Width;
                                                do
                                                {
                                                    strOut = strOut.Substring(0, strOut.Length - 1);
                                                    var newSZ = g.MeasureString(strOut, this.Font);
                                                    newS = newSZ.Width;
                                                }
                                                while (newS >= Width - ofSet && strOut.Length > 0);
                                                strOut = strOut + "...";
                                                newS = g.MeasureString(strOut, this.Font).Width;
                                                // Centers the shortened string; the cast to int
                                                // happens before the division, so this is integer
                                                // division.
                                                xLoc = (int)(this.Width - newS) / 2;
                                            }
                                            else
                                            {
                                                xLoc = (int)(this.Width - sz.Width) / 2;
                                            }
                                            break;
                                    }

                                    g.DrawString(strOut, this.Font, fgBrush, xLoc, (this.Height - sz.Height) / 2 + this.TextOffset);
                                }
                                else
                                {
                                    var imgTop = (this.Height - Img.Height) / 2;
                                    g.DrawImage(Img, (this.Width - Img.Width) / 2, imgTop);
                                    if (!StringExtensions.IsNullOrEmpty(this.Text))
                                    {
                                        g.DrawString(this.Text, this.Font, fgBrush, (this.Width - sz.Width) / 2, imgTop + Img.Height + 5 + this.TextOffset);
                                    }
                                }
                            }

                            m_downBuffer = new Bitmap(this.Width, this.Height);
                            using (var g = Graphics.FromImage(m_downBuffer))
                            {
                                var sz = g.MeasureString(Text, this.Font);

                                /*
                                 * DRAW STATIC DOWN STATE
                                 */
                                if (this.BorderWidth > 0)
                                {
                                    g.Clear(foreColor);
                                    // The pressed look keeps the foreground frame but fills the
                                    // interior with ActiveColor.
                                    g.FillRectangle(actBrush, this.BorderWidth, this.BorderWidth, this.Width - (2 * this.BorderWidth), this.Height - (2 * this.BorderWidth));
                                }
                                else
                                {
                                    g.Clear(this.ActiveColor);
                                }

                                sz = g.MeasureString(Text, this.Font);

                                // Unlike the up state, this test looks only at UpImage, ignores
                                // DisabledImage, and draws the text without ellipsis truncation.
                                if (UpImage == null)
                                {
                                    int xLoc;

                                    switch (TextAlign)
                                    {
                                        case HorizontalAlignment.Left: xLoc = 22; break;
                                        default: xLoc = (int)(this.Width - sz.Width) / 2; break;
                                    }

                                    g.DrawString(Text, this.Font, fgBrush, xLoc, (this.Height - sz.Height) / 2 + this.TextOffset);
                                }
                                else
                                {
                                    // DownImage falls back to UpImage when not set.
                                    var Img = this.DownImage ?? this.UpImage;
                                    var imgTop = (this.Height - Img.Height) / 2;
                                    g.DrawImage(Img, (this.Width - Img.Width) / 2, imgTop);
                                    if (!StringExtensions.IsNullOrEmpty(this.Text))
                                    {
                                        g.DrawString(this.Text, this.Font, fgBrush, (this.Width - sz.Width) / 2, imgTop + Img.Height + 5 + this.TextOffset);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                // sometimes we can't protect ourselves against shutdown
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A null up buffer means the bitmaps were reset, so both are rebuilt before drawing.
            if (m_upBuffer == null) BuildBuffers();

            if (ButtonState == ButtonState.Up)
            {
                e.Graphics.DrawImage(m_upBuffer, 0, 0);
            }
            else
            {
                e.Graphics.DrawImage(m_downBuffer, 0, 0);
            }
        }

        /// <summary>
        /// Left empty because the bitmap drawn in OnPaint covers the whole control, so no separate
        /// erase pass is needed.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        public bool EnablePressAndHold
        {
            get { return m_enablePressAndHold; }
            set
            {
                if (value == this.EnablePressAndHold) return;

                // Any earlier timers are stopped and disposed before new ones are made, so a
                // toggle never leaves two sets running.
                if (m_holdTimer != null)
                {
                    m_holdTimer.Enabled = false;
                    m_holdTimer.Dispose();
                }
                if (m_pressTimer != null)
                {
                    m_pressTimer.Enabled = false;
                    m_pressTimer.Dispose();
                }

                if (value)
                {
                    m_pressTimer = new Timer();
                    // With PressedTickPeriod 200, this delay is 800 ms; HoldTimerProc then fires
                    // every 200 ms, so the first repeated Click comes 1000 ms after the press.
                    m_pressTimer.Interval = 1000 - this.PressedTickPeriod;
                    m_pressTimer.Tick += new EventHandler(PressTimerProc);

                    m_holdTimer = new Timer();
                    m_holdTimer.Interval = this.PressedTickPeriod;
                    m_holdTimer.Tick += new EventHandler(HoldTimerProc);
                }

                this.m_enablePressAndHold = value;
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // suppress the double-clicks because we need *two* mouse-downs for our button
            OnClick(e);
        }

        /// <summary>
        /// Runs once per press: it stops itself and hands over to the repeating hold timer.
        /// </summary>
        private void PressTimerProc(object sender, EventArgs e)
        {
            m_pressTimer.Enabled = false;
            m_holdTimer.Enabled = true;
        }

        /// <summary>
        /// Keeps raising Click until OnMouseUp or OnLostFocus disables the hold timer.
        /// </summary>
        private void HoldTimerProc(object sender, EventArgs e)
        {
            this.OnClick(EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The pressed look is painted before base.OnMouseDown runs any MouseDown handlers.
            this.ButtonState = ButtonState.Down;
            this.Refresh();

            if (this.EnablePressAndHold)
            {
                m_pressTimer.Enabled = true;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.ButtonState = ButtonState.Up;
            this.Refresh();

            if (this.EnablePressAndHold)
            {
                // Stopping both timers ends any repeat, whichever phase the press had reached.
                m_holdTimer.Enabled = false;
                m_pressTimer.Enabled = false;
            }

            base.OnMouseUp(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Resets to the released look so the button doesn't stay drawn as pressed when focus
            // moves away during a press.
            this.ButtonState = ButtonState.Up;
            this.Refresh();

            if (this.EnablePressAndHold)
            {
                m_holdTimer.Enabled = false;
                m_pressTimer.Enabled = false;
            }

            base.OnLostFocus(e);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "MetroButton";
            this.Size = new System.Drawing.Size(167, 61);
            this.ResumeLayout(false);
        }
    }
}
