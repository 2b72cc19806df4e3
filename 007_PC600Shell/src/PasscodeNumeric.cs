/*
 * Numeric keypad of ten digit buttons and a backspace button that reports each press to
 * subscribers through OnCharChange. The constructor, directly or through SetText, hooks every
 * button's MouseDown to pinNumberClick, labels the buttons, and gives all eleven of them images,
 * one shared font and text colors from the injected graphics configuration. pinNumberClick turns
 * the pressed button into a character. OnPaintBackground rebuilds the stored BackgroundImage, and
 * PaintBackground lets a caller copy any region of it onto another surface with magenta keyed out.
 */
using System;
using System.Windows.Forms;
using PC600.Shell.Properties;
using System.Drawing;
using System.Drawing.Imaging;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using OpenNETCF;
namespace PC600.Shell
{
    internal partial class PasscodeNumeric : UserControl, IBackgroundPaintProvider
    {
        #region IBackgroundPaintProvider Members
        /// <summary>
        /// Set in the constructor and replaced by OnPaintBackground, which copies it, so it must
        /// not be null by the time a background paint happens.
        /// </summary>
        public Image BackgroundImage { get; set; }
        private IGraphicsConfiguration graphics;
	    private IStringService StringService;
        internal event EventHandler<GenericEventArgs<char>> OnCharChange;
        /// <summary>
        /// Resource key passed to the string service to get the backspace button's label.
        /// </summary>
        private string BACKSPACE = "Backspace";
        /// <summary>
        /// Low and high color keys are both magenta (255,0,255), so only pixels of exactly that
        /// color become transparent when PaintBackground draws.
        /// </summary>
        private ImageAttributes m_transparency = new System.Drawing.Imaging.ImageAttributes();
        public PasscodeNumeric(IGraphicsConfiguration gc, IStringService service)
        {
            // Must run first: the pin fields are created here, and every following line
            // dereferences them.
            InitializeComponent();
		    // Assigned before SetText, which reads it to look up the backspace label.
		    StringService = service;
            m_transparency.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
            graphics = gc;
            SuspendLayout();
            BackgroundImage = Resources.Admin_Home_Bkgd;
            // Presses are reported on MouseDown, not Click, so a digit fires as soon as the button
            // is touched; pin0 is hooked inside SetText instead of here.
            pin1.MouseDown += new MouseEventHandler(pinNumberClick);
            pin2.MouseDown += new MouseEventHandler(pinNumberClick);
            pin3.MouseDown += new MouseEventHandler(pinNumberClick);
            pin4.MouseDown += new MouseEventHandler(pinNumberClick);
            pin5.MouseDown += new MouseEventHandler(pinNumberClick);
            pin6.MouseDown += new MouseEventHandler(pinNumberClick);
            pin7.MouseDown += new MouseEventHandler(pinNumberClick);
            pin8.MouseDown += new MouseEventHandler(pinNumberClick);
            pin9.MouseDown += new MouseEventHandler(pinNumberClick);
            pinBackspace.MouseDown += new MouseEventHandler(pinNumberClick);
            SetText();
            // Digits share the small button image; the backspace button is twice as wide (104 px)
            // and gets the large one.
            pin0.UpImage = pin1.UpImage = pin2.UpImage = pin3.UpImage = pin4.UpImage = pin6.UpImage = pin5.UpImage = pin7.UpImage = pin8.UpImage = pin9.UpImage = Resources.Numeric_Sm_Button_Up;
            pinBackspace.UpImage = Resources.Numeric_Lrg_Button_Up;

            pin0.DownImage = pin1.DownImage = pin2.DownImage = pin3.DownImage = pin4.DownImage = pin6.DownImage = pin5.DownImage = pin7.DownImage = pin8.DownImage = pin9.DownImage = Resources.Numeric_Sm_Button_Dwn;
            pinBackspace.DownImage = Resources.Numeric_Sm_Button_Dwn;
            // One Font instance is built from the configured face, size and style and assigned to
            // all eleven buttons.
            var graphic = new System.Drawing.Font(graphics.SystemFont.Name, graphics.ButtonFontSize, graphics.ButtonFontStyle);
            pin0.Font = pin1.Font = pin2.Font = pin3.Font = pin4.Font = pin6.Font = pin5.Font = pin7.Font = pin8.Font = pin9.Font = pinBackspace.Font = graphic;
            pin0.UpTextColor = pin1.UpTextColor = pin2.UpTextColor = pin3.UpTextColor = pin4.UpTextColor = pin6.UpTextColor = pin5.UpTextColor = pin7.UpTextColor = pin8.UpTextColor = pin9.UpTextColor = pinBackspace.UpTextColor = graphics.ButtonTextUpColor;
            pin0.DownTextColor = pin1.DownTextColor = pin2.DownTextColor = pin3.DownTextColor = pin4.DownTextColor = pin6.DownTextColor = pin5.DownTextColor = pin7.DownTextColor = pin8.DownTextColor = pin9.DownTextColor = pinBackspace.DownTextColor = graphics.ButtonTextDownColor;
            ResumeLayout();
        }

        private void pinNumberClick(object sender, MouseEventArgs e)
        {
            // With no subscribers a press does nothing.
            if (OnCharChange != null)
            {
                // Backspace is signalled as (char)0; any other button sends the first character of
                // its label, e.g. pin7 with CenterText "7" sends '7'.
                if (sender == pinBackspace)
                    OnCharChange(sender, new GenericEventArgs<char>((char)0));
                else
                    OnCharChange(sender, new GenericEventArgs<char>(((ImageButton)sender).CenterText[0]));
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Works on a copy so the old image can be disposed only after the new one is in place.
            Bitmap bmp = new Bitmap(BackgroundImage);

            using (Graphics g = Graphics.FromImage(bmp))
            {
                // First, prepare a graphics attributes object to make a mask color transparent
                using (System.Drawing.Imaging.ImageAttributes imgAttrib = new ImageAttributes())
                using (Bitmap background = Resources.Admin_Home_Bkgd)
                {
                    // Set the color key (Magenta) to spec transparent
                    imgAttrib.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

                    // Set up rectangle to hold the img
                    Rectangle bkgdRect = new Rectangle(0, 0, background.Width, background.Height);

                    // Draws the admin home background over the copy, leaving magenta pixels of the
                    // source undrawn so the copied image shows through there.
                    g.DrawImage(background,
                                bkgdRect,
                                0, 0,  //  X,Y co-ordinates on source image
                                bkgdRect.Width,
                                bkgdRect.Height,
                                GraphicsUnit.Pixel,
                                imgAttrib);
                }
            }

            // Swapping before disposing keeps BackgroundImage valid throughout; the previous
            // bitmap is released so each repaint does not keep another one alive.
            Image oldImage = BackgroundImage;
            BackgroundImage = bmp;
            if (oldImage != null)
                oldImage.Dispose();
        }
        #endregion
        public void PaintBackground(Graphics g, Rectangle targetRect, Rectangle sourceRect)
        {
            // Copies sourceRect of the stored background into targetRect on the caller's Graphics,
            // skipping magenta pixels via m_transparency.
            g.DrawImage(BackgroundImage, targetRect, sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height, GraphicsUnit.Pixel, m_transparency);
        }
        /// <summary>
        /// Sets the text to Strings
        /// </summary>
	    public void SetText() 
        {
            // pin0 is hooked here rather than with the other pins; the constructor calls SetText,
            // so pin0 is live once construction finishes.
            pin0.MouseDown += new MouseEventHandler(pinNumberClick);
            var backspaceText = StringService.GetString(BACKSPACE);
		    // Tag and CenterText hold the same string; pinNumberClick reads CenterText, so each
		    // label must be non-empty.
		    pin1.Tag = pin1.CenterText = "1";
		    pin2.Tag = pin2.CenterText = "2";
		    pin3.Tag = pin3.CenterText = "3";
		    pin4.Tag = pin4.CenterText = "4";
		    pin5.Tag = pin5.CenterText = "5";
		    pin6.Tag = pin6.CenterText = "6";
		    pin7.Tag = pin7.CenterText = "7";
		    pin8.Tag = pin8.CenterText = "8";
		    pin9.Tag = pin9.CenterText = "9";
		    pin0.Tag = pin0.CenterText = "0";
            pinBackspace.Tag = pinBackspace.CenterText = backspaceText;
	    }
    }
}
