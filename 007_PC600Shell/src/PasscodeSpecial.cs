/*
 * Builds a touch keypad of special-character buttons and reports each press as a character. The
 * constructor wires every child ImageButton's MouseDown to pinNumberClick and gives each button
 * its caption, tag, images, font and text colors. pinNumberClick then turns the pressed button
 * into a char for OnCharChange subscribers, with '\0' standing for backspace. Background painting
 * goes through the class's own BackgroundImage: OnPaintBackground rebuilds it by drawing the home
 * background through a magenta color key, and PaintBackground copies regions of it, using the same
 * ImageAttributes.
 */
using System.Windows.Forms;
using OpenNETCF.Windows.Forms;
using System.Drawing;
using OpenNETCF;
using PC600.Infrastructure.Services;
using System.Drawing.Imaging;

namespace PC600.Shell
{
    //<summary>Main control to display Special characters keypad</summary>
    public partial class PasscodeSpecial : System.Windows.Forms.UserControl, IBackgroundPaintProvider
    {
        /// <summary>
        /// Raised from MouseDown, so it fires on press rather than release. Its argument is the
        /// first character of the button's caption, a space for the Space key, or '\0' for
        /// Backspace. Nothing is raised while there are no subscribers.
        /// </summary>
        internal event System.EventHandler<GenericEventArgs<char>> OnCharChange;

        //use this field name to store value in Resource file
        private string BACKSPACE = "Backspace";
        /// <summary>
        /// Resource key for the Space button's localized caption. The caption is only shown, since
        /// pinNumberClick sends ' ' for that button.
        /// </summary>
        private string SPACE = "SpaceKey";

        /// <summary>
        /// Supplies the font name, font sizes, font style and text colors; it is read only inside
        /// the constructor.
        /// </summary>
        PC600.Infrastructure.BusinessEntities.IGraphicsConfiguration graphics;

        /// <summary>
        /// Shared by OnPaintBackground and PaintBackground. Its low and high color keys are both
        /// pure magenta (255,0,255), so only pixels of exactly that color are skipped when drawing.
        /// </summary>
        private ImageAttributes m_transparency = new ImageAttributes();

        // The bitmap most recently created by OnPaintBackground, so it can be released once replaced.
        private Bitmap m_paintedImage;

        public PasscodeSpecial(PC600.Infrastructure.BusinessEntities.IGraphicsConfiguration gc, IStringService service)
        {
            // Must run first, because the button fields are null until it creates them and adds
            // them to Controls.
            InitializeComponent();
            m_transparency.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

            graphics = gc;
            // The loop below casts every entry of Controls to ImageButton. That holds because the
            // designer adds only ImageButtons; adding any other control type would make the cast
            // throw.
            SuspendLayout();
            // Starting image. OnPaintBackground copies whatever this holds as its canvas, so it
            // has to be set before the first paint.
            this.BackgroundImage = PC600.Shell.Properties.Resources.Admin_Home_Bkgd;

            // do repetitive tasks for all ImageButtons here
            // rather than specifying each property individually
            foreach (ImageButton pinButton in this.Controls)
            {
                // add mousedown event
                pinButton.MouseDown += new MouseEventHandler(pinNumberClick);
            }

            // unique properties for specific buttons
            pinAmpersand.Tag = pinAmpersand.CenterText = "@";
            // Tag and caption get the same string. pinNumberClick sends CenterText[0], so each
            // caption here is a single character; for example "&" sends '&'.
            pinAnd.Tag = pinAnd.CenterText = "&";
            pinPercent.Tag = pinPercent.CenterText = "%";
            pinEquals.Tag = pinEquals.CenterText = "=";
            pinPlus.Tag = pinPlus.CenterText = "+";
            pinMinus.Tag = pinMinus.CenterText = "-";
            pinAsterisk.Tag = pinAsterisk.CenterText = "*";
            pinFwdSlash.Tag = pinFwdSlash.CenterText = "/";
            pinLeftParen.Tag = pinLeftParen.CenterText = "(";
            pinRightParen.Tag = pinRightParen.CenterText = ")";
            pinBang.Tag = pinBang.CenterText = "!";
            pinQuestion.Tag = pinQuestion.CenterText = "?";
            pinApostrophe.Tag = pinApostrophe.CenterText = "'";
            pinDblQuotes.Tag = pinDblQuotes.CenterText = "\"";
            pinColon.Tag = pinColon.CenterText = ":";
            pinSemiColon.Tag = pinSemiColon.CenterText = ";";
            pinPound.Tag = pinPound.CenterText = "#";
            pinUnderscore.Tag = pinUnderscore.CenterText = "_";
            pinBackslash.Tag = pinBackslash.CenterText = "\\";
            pinLeftBracket.Tag = pinLeftBracket.CenterText = "[";
            pinRightBracket.Tag = pinRightBracket.CenterText = "]";
            pinLeftBrace.Tag = pinLeftBrace.CenterText = "{";
            pinRightBrace.Tag = pinRightBrace.CenterText = "}";
            pinLessThan.Tag = pinLessThan.CenterText = "<";
            pinGreaterThan.Tag = pinGreaterThan.CenterText = ">";
            pinDollar.Tag = pinDollar.CenterText = "$";
            pinSpace.Tag = pinSpace.CenterText = " ";
            // The Backspace caption is localized text, and pressing it sends '\0', not the
            // caption's first character.
            pinBackspace.Tag = pinBackspace.CenterText = service.GetString(BACKSPACE);
            // Replaces the " " set above with the localized caption. pinNumberClick still sends '
            // ' for this button, whatever the caption starts with.
            pinSpace.Tag = pinSpace.CenterText = service.GetString(SPACE);

            // only the large "backspace" button has a different image
            foreach (ImageButton pinButton in new ImageButton[] { 
                        
                pinDollar,pinAmpersand, pinAnd, pinPercent, pinEquals, pinPlus, pinMinus, pinAsterisk, pinFwdSlash, 
                        pinLeftParen,pinBang, pinRightParen, pinQuestion, pinApostrophe, pinDblQuotes, pinColon, pinSemiColon,
                        pinPound, pinUnderscore, pinBackslash, pinLeftBracket, pinRightBracket, pinLeftBrace,
                        pinRightBrace, pinLessThan, pinGreaterThan})
            {
                // The 26 small keys share one up image. Space and Backspace, which the designer
                // makes 68 wide instead of 32, get the large one on the next line.
                pinButton.UpImage = PC600.Shell.Properties.Resources.Alpha_Sm_Button_Up;
            }
            pinSpace.UpImage = pinBackspace.UpImage = PC600.Shell.Properties.Resources.Alpha_Lrg_Button_Up;

            foreach (ImageButton pinButton in new ImageButton[] { 
                        
                pinAmpersand, pinAnd, pinPercent, pinEquals, pinPlus, pinMinus, pinAsterisk, pinFwdSlash, 
                        pinLeftParen,pinBang, pinRightParen, pinQuestion, pinApostrophe, pinDblQuotes, pinColon, pinSemiColon,
                        pinPound, pinUnderscore, pinBackslash, pinLeftBracket, pinRightBracket, pinLeftBrace,
                        pinRightBrace, pinLessThan, pinGreaterThan,pinDollar})
            {
                pinButton.DownImage = PC600.Shell.Properties.Resources.Alpha_Sm_Button_Dwn;
            }
            pinSpace.DownImage = pinBackspace.DownImage = PC600.Shell.Properties.Resources.Alpha_Lrg_Button_Dwn;

            // One Font instance of each size is created and shared by all buttons that receive it.
            Font numFont = new Font(graphics.SystemFont.Name, graphics.ButtonFontSize, graphics.ButtonFontStyle);
            Font smallFont = new Font(graphics.SystemFont.Name, graphics.SmallTextSize, graphics.ButtonFontStyle);
            foreach (ImageButton pinButton in new ImageButton[] { 
                        
                pinDollar,pinAmpersand, pinAnd, pinPercent, pinEquals, pinPlus, pinMinus, pinAsterisk, pinFwdSlash, 
                        pinLeftParen,pinBang, pinRightParen, pinQuestion, pinApostrophe, pinDblQuotes, pinColon, pinSemiColon,
                        pinPound, pinUnderscore, pinBackslash, pinLeftBracket, pinRightBracket, pinLeftBrace,
                        pinRightBrace, pinLessThan, pinGreaterThan})
            {
                pinButton.Font = numFont;
            }
            pinSpace.Font = pinBackspace.Font = smallFont;

            // This list and the next together cover all 28 buttons and give them the same up text
            // color. The down colors below use the same split.
            foreach (ImageButton pinButton in new ImageButton[] { 
                        
                pinDollar,pinApostrophe,pinDblQuotes, pinColon, pinSemiColon,
                        pinPound, pinUnderscore, pinBackslash, pinLeftBracket, pinRightBracket, pinLeftBrace,
                        pinRightBrace, pinLessThan, pinGreaterThan,pinSpace,pinBackspace})
            {
                pinButton.UpTextColor = graphics.ButtonTextUpColor;
            }
            foreach (ImageButton pinButton in new ImageButton[] { 
                        
                pinAmpersand, pinAnd, pinPercent, pinEquals, pinPlus, pinMinus, pinAsterisk, pinFwdSlash, 
                        pinLeftParen,pinBang, pinRightParen, pinQuestion})
            {
                pinButton.UpTextColor = graphics.ButtonTextUpColor;
            }

            foreach (ImageButton pinButton in new ImageButton[] { 
                        
                pinDollar,pinApostrophe,pinDblQuotes, pinColon, pinSemiColon,
                        pinPound, pinUnderscore, pinBackslash, pinLeftBracket, pinRightBracket, pinLeftBrace,
                        pinRightBrace, pinLessThan, pinGreaterThan,pinSpace,pinBackspace})
            {
                pinButton.DownTextColor = graphics.ButtonTextDownColor;
            }
            foreach (ImageButton pinButton in new ImageButton[] { 
                        
                pinAmpersand, pinAnd, pinPercent, pinEquals, pinPlus, pinMinus, pinAsterisk, pinFwdSlash, 
                        pinLeftParen,pinBang, pinRightParen, pinQuestion})
            {
                pinButton.DownTextColor = graphics.ButtonTextDownColor;
            }

            ResumeLayout();
        }

        /// <summary>
        /// Handles MouseDown for every button, as wired in the constructor.
        /// </summary>
        private void pinNumberClick(object sender, MouseEventArgs e)
        {
            if (OnCharChange != null)
            {
                //For Backspace character \0 is defined
                if (sender == pinBackspace)
                {
                    OnCharChange(sender, new GenericEventArgs<char>('\0'));
                    return;
                }
                //The Space key shows a localized caption, so send the space character itself
                if (sender == pinSpace)
                {
                    OnCharChange(sender, new GenericEventArgs<char>(' '));
                    return;
                }
                // Other keys send the caption's first character; for example pinDblQuotes,
                // captioned "\"", sends '"'. The cast holds because only ImageButtons are wired to
                // this handler.
                OnCharChange(sender, new GenericEventArgs<char>(((ImageButton)sender).CenterText[0]));
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Starts from a copy of the current BackgroundImage, so the drawing below never
            // touches the image still assigned.
            Bitmap tempImage = new Bitmap(this.BackgroundImage);
            using (Graphics g = Graphics.FromImage(tempImage))
            using (Bitmap background = PC600.Shell.Properties.Resources.Admin_Home_Bkgd)
            {
                ImageAttributes m_transparency = this.m_transparency;
                // The local only aliases the field, so this reapplies the magenta key to the
                // shared object. Magenta pixels in the resource then leave the copy's pixels
                // beneath them visible.
                m_transparency.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                Rectangle size=new Rectangle(0,0,background.Width,background.Height);
                // The source and destination rectangles both equal the resource's size at the
                // origin, so it is drawn 1:1 with no scaling.
                g.DrawImage(background, size, 0, 0,size.Width,size.Height, 
                                   GraphicsUnit.Pixel,m_transparency);
            }
            Image previousImage = this.BackgroundImage;
            this.BackgroundImage = tempImage;
            // Only the bitmap this method created on the previous paint is disposed. The resource
            // assigned in the constructor, or an image set from outside, is left alone. Disposing
            // after the swap means BackgroundImage never refers to a disposed image.
            if (previousImage != null && previousImage == m_paintedImage)
            {
                previousImage.Dispose();
            }
            // Remembered so the next paint can release it once it has been replaced.
            m_paintedImage = tempImage;
        }

        /// <summary>
        /// Auto-property read by both painting methods. It starts as the resource assigned in the
        /// constructor and is replaced on every OnPaintBackground.
        /// </summary>
        public Image BackgroundImage { get; set; }

        public void PaintBackground(Graphics g, Rectangle targetRect, Rectangle sourceRect)
        {
            // Copies sourceRect of BackgroundImage into targetRect, scaling when the sizes differ;
            // for example, source (0,0,50,30) drawn to target (10,10,100,60) is doubled.
            // Exact-magenta pixels are skipped.
            g.DrawImage(
                 BackgroundImage,
                 targetRect,
                 sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height,
                 GraphicsUnit.Pixel,
                 m_transparency);
        }
    }
}
