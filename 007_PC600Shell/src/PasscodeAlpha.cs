/*
 * Builds a touch keypad control with 26 letter keys, comma, period and backspace, and reports each
 * key press as a single character event. The constructor wires every key's MouseDown to one
 * handler, labels the letters in the chosen case through SetText, and styles the keys from the
 * graphics configuration and string service. A press raises OnCharChange with the first character
 * of the key's label, or '\0' for backspace. The control keeps a background bitmap, which
 * OnPaintBackground rebuilds with a magenta color key and PaintBackground copies regions from.
 * SetText can be called again later to switch the case of the letter keys.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using OpenNETCF;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;

namespace PC600.Shell
{
    /// <summary>
    /// This passcodeAlpha class is used to modify the lower/upper alphaButtons to lower/upper case.
    /// </summary>
    public class PasscodeAlpha : UserControl, IBackgroundPaintProvider
    {
        #region delegates and events
        /// <summary>
        /// This event will be sent when a alpha key is pressed.
        /// Dialog that uses this should convert the <code>char</code> to a <code>string</code> and append to userText
        /// </summary>
        internal event EventHandler<GenericEventArgs<char>> OnCharChange;
        
        #endregion

        /// <summary>
        /// Shared by OnPaintBackground and PaintBackground, so the color key set here decides which
        /// pixels are skipped in both drawing paths.
        /// </summary>
        ImageAttributes m_transparency = new ImageAttributes();

        /// <summary>
        /// This method will create a new password alpha keypad.
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="lowerCase"></param>
        /// <param name="service"></param>
        public PasscodeAlpha(IGraphicsConfiguration gc, bool lowerCase, IStringService service)
        {
            InitializeComponent();

            // Pixels of exactly RGB (255,0,255) become transparent when drawn with these
            // attributes. Because this is set in the constructor, PaintBackground works even if
            // OnPaintBackground has not run yet.
            m_transparency.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

            // Must be assigned before the fonts and colors below are read from it.
            this.graphics = gc;
            // Paired with ResumeLayout at the end of the constructor, so the many property changes
            // below are applied in one layout pass.
            this.SuspendLayout();
            // The control owns this bitmap: OnPaintBackground later disposes it when it swaps in a
            // new one.
            this.BackgroundImage = Properties.Resources.Admin_Home_Bkgd;
            //Subscribe to all alphaButton datapad pad events
            pinA.MouseDown += this.pinNumberClick;
            pinB.MouseDown += this.pinNumberClick;
            pinC.MouseDown += this.pinNumberClick;
            pinD.MouseDown += this.pinNumberClick;
            pinE.MouseDown += this.pinNumberClick;
            pinF.MouseDown += this.pinNumberClick;
            pinG.MouseDown += this.pinNumberClick;
            pinH.MouseDown += this.pinNumberClick;
            pinI.MouseDown += this.pinNumberClick;
            pinJ.MouseDown += this.pinNumberClick;
            pinK.MouseDown += this.pinNumberClick;
            pinL.MouseDown += this.pinNumberClick;
            pinM.MouseDown += this.pinNumberClick;
            pinN.MouseDown += this.pinNumberClick;
            pinO.MouseDown += this.pinNumberClick;
            pinP.MouseDown += this.pinNumberClick;
            pinQ.MouseDown += this.pinNumberClick;
            pinR.MouseDown += this.pinNumberClick;
            pinS.MouseDown += this.pinNumberClick;
            pinT.MouseDown += this.pinNumberClick;
            pinU.MouseDown += this.pinNumberClick;
            pinV.MouseDown += this.pinNumberClick;
            pinW.MouseDown += this.pinNumberClick;
            pinX.MouseDown += this.pinNumberClick;
            pinY.MouseDown += this.pinNumberClick;
            pinZ.MouseDown += this.pinNumberClick;
            pinComma.MouseDown += this.pinNumberClick;
            pinPeriod.MouseDown += this.pinNumberClick;
            pinBackspace.MouseDown += this.pinNumberClick;

            // Sets only the 26 letter keys; the comma, period and backspace labels are set just
            // below and do not depend on case.
            SetText(lowerCase);
            pinComma.Tag = pinComma.CenterText = ",";
            pinPeriod.Tag = pinPeriod.CenterText = ".";          
            // The backspace label is looked up through the string service. pinNumberClick never
            // reads this text, so any returned word works without changing what the key sends.
            pinBackspace.Tag = pinBackspace.CenterText = service.GetString(BACKSPACE);

            //Set alphaButton images
            ImageButton[] alphaButtons =
                new ImageButton[]{pinA, pinB, pinC, pinD, pinE, pinF, pinG, pinH, pinI, pinK, pinJ
                    , pinL, pinM, pinN, pinO, pinP, pinQ, pinR, pinS, pinT, pinU, pinV, pinW, pinX ,pinY, pinZ, pinComma, pinPeriod};
            // One Bitmap instance is shared by all the small keys. Backspace is 67 pixels wide
            // rather than 30, so it gets the large image instead.
            Bitmap upImage =  Properties.Resources.Alpha_Sm_Button_Up;
            pinPeriod.UpImage = upImage;
            foreach (ImageButton ib in  alphaButtons)
            {
                ib.UpImage = upImage;
            }
            pinBackspace.UpImage = Properties.Resources.Alpha_Lrg_Button_Up;

            ImageButton[] downImageButtons =
                new ImageButton[]{pinA, pinB, pinC, pinD, pinE, pinF, pinG, pinH, pinI, pinK, pinJ
                    , pinL, pinM, pinN, pinO, pinP, pinQ, pinR, pinS, pinT, pinU, pinV, pinW, pinX ,pinY, pinZ, pinComma, pinPeriod};
            Bitmap downImage = Properties.Resources.Alpha_Sm_Button_Dwn;
            
            pinPeriod.DownImage = downImage;
            foreach (ImageButton imageButton in downImageButtons)
            {
                imageButton.DownImage = downImage;
            }
            this.pinBackspace.DownImage = Properties.Resources.Alpha_Lrg_Button_Dwn;


            // Letter keys use the button font size, while backspace uses the smaller text size so
            // its looked-up word fits the key.
            System.Drawing.Font buttonFont = new Font(graphics.SystemFont.Name, graphics.ButtonFontSize, graphics.ButtonFontStyle);
            System.Drawing.Font miniFont = new Font(graphics.SystemFont.Name, graphics.SmallTextSize, graphics.ButtonFontStyle);
            
            //set font
            this.pinA.Font = this.pinB.Font = this.pinC.Font = this.pinD.Font = this.pinE.Font = this.pinF.Font = this.pinG.Font = this.pinH.Font = this.pinI.Font = this.pinK.Font = this.pinJ.Font
                = this.pinL.Font = this.pinM.Font = this.pinN.Font = this.pinO.Font = this.pinP.Font = this.pinQ.Font = this.pinR.Font = this.pinS.Font = this.pinT.Font = this.pinU.Font = this.pinV.Font = this.pinW.Font = this.pinX.Font = this.pinY.Font = this.pinZ.Font = this.pinComma.Font = this.pinPeriod.Font
                    = buttonFont;
            this.pinBackspace.Font = miniFont;

            //set font fore color
            this.pinA.UpTextColor = this.pinB.UpTextColor = this.pinC.UpTextColor = this.pinD.UpTextColor = this.pinE.UpTextColor = this.pinF.UpTextColor = this.pinG.UpTextColor = this.pinH.UpTextColor = this.pinI.UpTextColor = this.pinK.UpTextColor = this.pinJ.UpTextColor
                = this.pinL.UpTextColor = this.pinM.UpTextColor = this.pinN.UpTextColor = this.pinO.UpTextColor = this.pinP.UpTextColor = this.pinQ.UpTextColor = this.pinR.UpTextColor = this.pinS.UpTextColor = this.pinT.UpTextColor = this.pinU.UpTextColor = this.pinV.UpTextColor = this.pinW.UpTextColor = this.pinX.UpTextColor = this.pinY.UpTextColor = this.pinZ.UpTextColor = this.pinComma.UpTextColor = this.pinPeriod.UpTextColor = this.pinBackspace.UpTextColor = graphics.ButtonTextUpColor;
            // Every key, backspace included, gets the same pressed and released text colors from
            // the configuration.
            this.pinA.DownTextColor = this.pinB.DownTextColor = this.pinC.DownTextColor = this.pinD.DownTextColor = this.pinE.DownTextColor = this.pinF.DownTextColor = this.pinG.DownTextColor = this.pinH.DownTextColor = this.pinI.DownTextColor = this.pinK.DownTextColor = this.pinJ.DownTextColor
               = this.pinL.DownTextColor = this.pinM.DownTextColor = this.pinN.DownTextColor = this.pinO.DownTextColor = this.pinP.DownTextColor = this.pinQ.DownTextColor = this.pinR.DownTextColor = this.pinS.DownTextColor = this.pinT.DownTextColor = this.pinU.DownTextColor = this.pinV.DownTextColor = this.pinW.DownTextColor = this.pinX.DownTextColor = this.pinY.DownTextColor = this.pinZ.DownTextColor = this.pinComma.DownTextColor = this.pinPeriod.DownTextColor = this.pinBackspace.DownTextColor = graphics.ButtonTextDownColor;

            this.ResumeLayout();
            
        }

        // The background image is assigned once at initialisation. It
        // has the same dimensions than this control.
        public Image BackgroundImage
        {
            // Replaced by OnPaintBackground and read by PaintBackground; it must not be null when
            // either runs.
            get;
            set;
        }

        public string PasscodeText
        {
            get;
            set;
        }

        /// <summary>
        /// Copies the current BackgroundImage into a new bitmap, draws the resource background over
        /// it at full size with the color key, then stores the result as BackgroundImage. Nothing
        /// is drawn to e.Graphics here; the on-screen result comes from code that calls
        /// PaintBackground.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Create a new bitmap which will hold the resulting image with
            // the set transparency.
            Bitmap bm = new Bitmap(this.BackgroundImage);
            // The Graphics and the resource bitmap are released at the end of the block, but bm is
            // kept because it becomes the new BackgroundImage.
            using (Graphics g = Graphics.FromImage(bm))
            using (Bitmap background = Properties.Resources.Admin_Home_Bkgd)
            {
                //Set the bitmap transparent
                ImageAttributes transparency = m_transparency;
                transparency.SetColorKey(Color.FromArgb(255, 0, 255),Color.FromArgb(255,0,255));

                // The source rectangle spans the whole resource, and the destination starts at 0,0
                // with the same width and height, so the image is drawn unscaled over the copy.
                Rectangle sourceRect = new Rectangle(0, 0, background.Width, background.Height);

                // Draw the background image onto a new image with
                // the predefined transparency attributes.
                g.DrawImage(background, sourceRect, 0, 0, sourceRect.Width, sourceRect.Height, GraphicsUnit.Pixel, transparency);

                // Paint the resulting image on the screen.
                Image previous = this.BackgroundImage;
                // Swap first, then dispose. bm was already copied from the old image, so disposing
                // the old one afterwards is fine, but any outside reference to it becomes
                // unusable.
                this.BackgroundImage = bm;
                previous.Dispose();
            }
        }

        /// <summary>
        /// Draws the sourceRect region of BackgroundImage into targetRect, scaling if the two sizes
        /// differ. Magenta pixels are skipped via m_transparency. For example, a source of
        /// (10,10,30,25) drawn to (0,0,30,25) copies that patch one to one.
        /// </summary>
        public void PaintBackground(Graphics g, Rectangle targetRect, Rectangle sourceRect)
        {
            g.DrawImage(BackgroundImage, targetRect, sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height, GraphicsUnit.Pixel, m_transparency);
        }

        /// <summary>
        /// Raises the <seealso cref="OnCharChange"/>
        /// </summary>
        private void pinNumberClick(object sender, MouseEventArgs e)
        {
            // With no subscribers, the press is ignored.
            if (OnCharChange != null)
            {
                // Backspace is matched by reference and sent as '\0', a value the other keys
                // cannot produce. For example, pinComma sends ',' and pinA sends 'a' or 'A'
                // depending on the last SetText call.
                if (sender == pinBackspace)
                    OnCharChange(sender, new GenericEventArgs<char>('\0'));
                else
                    OnCharChange(sender, new GenericEventArgs<char>(((ImageButton)sender).CenterText[0]));
            }
        }
        /**
         * Changes all the text on the buttons to alpha values. This function can change between lower and upper case
         * @param lowerCase defines if the buttons should show lower or upper case alpha values
         */        
        public void SetText(bool  lowerCase) 
        {
            // Each line stores the same one-letter string in both CenterText and Tag, because the
            // value of the assignment is also the value of the conditional. With lowerCase true,
            // pinA gets "a" in both.
            pinA.Tag = lowerCase? pinA.CenterText = "a" : pinA.CenterText = "A";
            pinB.Tag = lowerCase ? pinB.CenterText = "b" : pinB.CenterText = "B";
            pinC.Tag = lowerCase? pinC.CenterText = "c" : pinC.CenterText = "C";
            pinD.Tag = lowerCase? pinD.CenterText = "d" : pinD.CenterText = "D";
            pinE.Tag = lowerCase ? pinE.CenterText = "e" : pinE.CenterText = "E";
            pinF.Tag = lowerCase ? pinF.CenterText = "f" : pinF.CenterText = "F";
            pinG.Tag = lowerCase ? pinG.CenterText = "g" : pinG.CenterText = "G";
            pinH.Tag = lowerCase ? pinH.CenterText = "h" : pinH.CenterText = "H";
            pinI.Tag = lowerCase ? pinI.CenterText = "i" : pinI.CenterText = "I";
            pinJ.Tag = lowerCase ? pinJ.CenterText = "j" : pinJ.CenterText = "J";
            pinK.Tag = lowerCase ? pinK.CenterText = "k" : pinK.CenterText = "K";
            pinL.Tag = lowerCase ? pinL.CenterText = "l" : pinL.CenterText = "L";
            pinM.Tag = lowerCase ? pinM.CenterText = "m" : pinM.CenterText = "M";
            pinN.Tag = lowerCase ? pinN.CenterText = "n" : pinN.CenterText = "N";
            pinO.Tag = lowerCase ? pinO.CenterText = "o" : pinO.CenterText = "O";
            pinP.Tag = lowerCase ? pinP.CenterText = "p" : pinP.CenterText = "P";
            pinQ.Tag = lowerCase ? pinQ.CenterText = "q" : pinQ.CenterText = "Q";
            pinR.Tag = lowerCase ? pinR.CenterText = "r" : pinR.CenterText = "R";
            pinS.Tag = lowerCase ? pinS.CenterText = "s" : pinS.CenterText = "S";
            pinT.Tag = lowerCase ? pinT.CenterText = "t" : pinT.CenterText = "T";
            pinU.Tag = lowerCase ? pinU.CenterText = "u" : pinU.CenterText = "U";
            pinV.Tag = lowerCase ? pinV.CenterText = "v" : pinV.CenterText = "V";
            pinW.Tag = lowerCase ? pinW.CenterText = "w" : pinW.CenterText = "W";
            pinX.Tag = lowerCase ? pinX.CenterText = "x" : pinX.CenterText = "X";
            pinY.Tag = lowerCase ? pinY.CenterText = "y" : pinY.CenterText = "Y";
            pinZ.Tag = lowerCase ? pinZ.CenterText = "z" : pinZ.CenterText = "Z";
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Child keys are in Controls, so the base Dispose releases them along with this
            // control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The layout in InitializeComponent places 30x25 keys in rows at y 4, 34, 64, 94 and 123,
        /// with columns at x 0, 37, 74, 111, 148 and 184. That gives rows A–F, G–L, M–R, S–X, and a
        /// last row of Y, Z, comma, period and a 67-wide backspace, inside a 219x152 control.
        /// </summary>
        private ImageButton pinL;
        private ImageButton pinK;
        private ImageButton pinJ;
        private ImageButton pinI;
        private ImageButton pinH;
        private ImageButton pinG;
        private ImageButton pinF;
        private ImageButton pinE;
        private ImageButton pinD;
        private ImageButton pinC;
        private ImageButton pinB;
        private ImageButton pinA;
        private ImageButton pinX;
        private ImageButton pinW;
        private ImageButton pinV;
        private ImageButton pinU;
        private ImageButton pinT;
        private ImageButton pinS;
        private ImageButton pinR;
        private ImageButton pinQ;
        private ImageButton pinP;
        private ImageButton pinO;
        private ImageButton pinN;
        private ImageButton pinM;
        private ImageButton pinBackspace;
        private ImageButton pinPeriod;
        private ImageButton pinComma;
        private ImageButton pinZ;
        private ImageButton pinY;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pinBackspace = new PC600.Shell.ImageButton();
            this.pinPeriod = new PC600.Shell.ImageButton();
            this.pinComma = new PC600.Shell.ImageButton();
            this.pinZ = new PC600.Shell.ImageButton();
            this.pinY = new PC600.Shell.ImageButton();
            this.pinX = new PC600.Shell.ImageButton();
            this.pinW = new PC600.Shell.ImageButton();
            this.pinV = new PC600.Shell.ImageButton();
            this.pinU = new PC600.Shell.ImageButton();
            this.pinT = new PC600.Shell.ImageButton();
            this.pinS = new PC600.Shell.ImageButton();
            this.pinR = new PC600.Shell.ImageButton();
            this.pinQ = new PC600.Shell.ImageButton();
            this.pinP = new PC600.Shell.ImageButton();
            this.pinO = new PC600.Shell.ImageButton();
            this.pinN = new PC600.Shell.ImageButton();
            this.pinM = new PC600.Shell.ImageButton();
            this.pinL = new PC600.Shell.ImageButton();
            this.pinK = new PC600.Shell.ImageButton();
            this.pinJ = new PC600.Shell.ImageButton();
            this.pinI = new PC600.Shell.ImageButton();
            this.pinH = new PC600.Shell.ImageButton();
            this.pinG = new PC600.Shell.ImageButton();
            this.pinF = new PC600.Shell.ImageButton();
            this.pinE = new PC600.Shell.ImageButton();
            this.pinD = new PC600.Shell.ImageButton();
            this.pinC = new PC600.Shell.ImageButton();
            this.pinB = new PC600.Shell.ImageButton();
            this.pinA = new PC600.Shell.ImageButton();
            this.SuspendLayout();
            // 
            // pinBackspace
            // 
            this.pinBackspace.Location = new System.Drawing.Point(148, 123);
            this.pinBackspace.Name = "pinBackspace";
            this.pinBackspace.Size = new System.Drawing.Size(67, 25);
            this.pinBackspace.TabIndex = 42;
            // 
            // pinPeriod
            // 
            this.pinPeriod.Location = new System.Drawing.Point(111, 123);
            this.pinPeriod.Name = "pinPeriod";
            this.pinPeriod.Size = new System.Drawing.Size(30, 25);
            this.pinPeriod.TabIndex = 40;
            // 
            // pinComma
            // 
            this.pinComma.Location = new System.Drawing.Point(74, 123);
            this.pinComma.Name = "pinComma";
            this.pinComma.Size = new System.Drawing.Size(30, 25);
            this.pinComma.TabIndex = 39;
            // 
            // pinZ
            // 
            this.pinZ.Location = new System.Drawing.Point(37, 123);
            this.pinZ.Name = "pinZ";
            this.pinZ.Size = new System.Drawing.Size(30, 25);
            this.pinZ.TabIndex = 38;
            // 
            // pinY
            // 
            this.pinY.Location = new System.Drawing.Point(0, 123);
            this.pinY.Name = "pinY";
            this.pinY.Size = new System.Drawing.Size(30, 25);
            this.pinY.TabIndex = 37;
            // 
            // pinX
            // 
            this.pinX.Location = new System.Drawing.Point(184, 94);
            this.pinX.Name = "pinX";
            this.pinX.Size = new System.Drawing.Size(30, 25);
            this.pinX.TabIndex = 36;
            // 
            // pinW
            // 
            this.pinW.Location = new System.Drawing.Point(148, 94);
            this.pinW.Name = "pinW";
            this.pinW.Size = new System.Drawing.Size(30, 25);
            this.pinW.TabIndex = 35;
            // 
            // pinV
            // 
            this.pinV.Location = new System.Drawing.Point(111, 94);
            this.pinV.Name = "pinV";
            this.pinV.Size = new System.Drawing.Size(30, 25);
            this.pinV.TabIndex = 34;
            // 
            // pinU
            // 
            this.pinU.Location = new System.Drawing.Point(74, 94);
            this.pinU.Name = "pinU";
            this.pinU.Size = new System.Drawing.Size(30, 25);
            this.pinU.TabIndex = 33;
            // 
            // pinT
            // 
            this.pinT.Location = new System.Drawing.Point(37, 94);
            this.pinT.Name = "pinT";
            this.pinT.Size = new System.Drawing.Size(30, 25);
            this.pinT.TabIndex = 32;
            // 
            // pinS
            // 
            this.pinS.Location = new System.Drawing.Point(0, 94);
            this.pinS.Name = "pinS";
            this.pinS.Size = new System.Drawing.Size(30, 25);
            this.pinS.TabIndex = 31;
            // 
            // pinR
            // 
            this.pinR.Location = new System.Drawing.Point(184, 64);
            this.pinR.Name = "pinR";
            this.pinR.Size = new System.Drawing.Size(30, 25);
            this.pinR.TabIndex = 30;
            // 
            // pinQ
            // 
            this.pinQ.Location = new System.Drawing.Point(148, 64);
            this.pinQ.Name = "pinQ";
            this.pinQ.Size = new System.Drawing.Size(30, 25);
            this.pinQ.TabIndex = 29;
            // 
            // pinP
            // 
            this.pinP.Location = new System.Drawing.Point(111, 64);
            this.pinP.Name = "pinP";
            this.pinP.Size = new System.Drawing.Size(30, 25);
            this.pinP.TabIndex = 28;
            // 
            // pinO
            // 
            this.pinO.Location = new System.Drawing.Point(74, 64);
            this.pinO.Name = "pinO";
            this.pinO.Size = new System.Drawing.Size(30, 25);
            this.pinO.TabIndex = 27;
            // 
            // pinN
            // 
            this.pinN.Location = new System.Drawing.Point(37, 64);
            this.pinN.Name = "pinN";
            this.pinN.Size = new System.Drawing.Size(30, 25);
            this.pinN.TabIndex = 26;
            // 
            // pinM
            // 
            this.pinM.Location = new System.Drawing.Point(0, 64);
            this.pinM.Name = "pinM";
            this.pinM.Size = new System.Drawing.Size(30, 25);
            this.pinM.TabIndex = 25;
            // 
            // pinL
            // 
            this.pinL.Location = new System.Drawing.Point(184, 34);
            this.pinL.Name = "pinL";
            this.pinL.Size = new System.Drawing.Size(30, 25);
            this.pinL.TabIndex = 24;
            // 
            // pinK
            // 
            this.pinK.Location = new System.Drawing.Point(148, 34);
            this.pinK.Name = "pinK";
            this.pinK.Size = new System.Drawing.Size(30, 25);
            this.pinK.TabIndex = 23;
            // 
            // pinJ
            // 
            this.pinJ.Location = new System.Drawing.Point(111, 34);
            this.pinJ.Name = "pinJ";
            this.pinJ.Size = new System.Drawing.Size(30, 25);
            this.pinJ.TabIndex = 22;
            // 
            // pinI
            // 
            this.pinI.Location = new System.Drawing.Point(74, 34);
            this.pinI.Name = "pinI";
            this.pinI.Size = new System.Drawing.Size(30, 25);
            this.pinI.TabIndex = 21;
            // 
            // pinH
            // 
            this.pinH.Location = new System.Drawing.Point(37, 34);
            this.pinH.Name = "pinH";
            this.pinH.Size = new System.Drawing.Size(30, 25);
            this.pinH.TabIndex = 20;
            // 
            // pinG
            // 
            this.pinG.Location = new System.Drawing.Point(0, 34);
            this.pinG.Name = "pinG";
            this.pinG.Size = new System.Drawing.Size(30, 25);
            this.pinG.TabIndex = 19;
            // 
            // pinF
            // 
            this.pinF.Location = new System.Drawing.Point(184, 4);
            this.pinF.Name = "pinF";
            this.pinF.Size = new System.Drawing.Size(30, 25);
            this.pinF.TabIndex = 18;
            // 
            // pinE
            // 
            this.pinE.Location = new System.Drawing.Point(148, 4);
            this.pinE.Name = "pinE";
            this.pinE.Size = new System.Drawing.Size(30, 25);
            this.pinE.TabIndex = 17;
            // 
            // pinD
            // 
            this.pinD.Location = new System.Drawing.Point(111, 4);
            this.pinD.Name = "pinD";
            this.pinD.Size = new System.Drawing.Size(30, 25);
            this.pinD.TabIndex = 16;
            // 
            // pinC
            // 
            this.pinC.Location = new System.Drawing.Point(74, 4);
            this.pinC.Name = "pinC";
            this.pinC.Size = new System.Drawing.Size(30, 25);
            this.pinC.TabIndex = 15;
            // 
            // pinB
            // 
            this.pinB.Location = new System.Drawing.Point(37, 4);
            this.pinB.Name = "pinB";
            this.pinB.Size = new System.Drawing.Size(30, 25);
            this.pinB.TabIndex = 14;
            // 
            // pinA
            // 
            this.pinA.Location = new System.Drawing.Point(0, 4);
            this.pinA.Name = "pinA";
            this.pinA.Size = new System.Drawing.Size(30, 25);
            this.pinA.TabIndex = 13;
            // 
            // PasscodeAlpha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pinBackspace);
            this.Controls.Add(this.pinPeriod);
            this.Controls.Add(this.pinComma);
            this.Controls.Add(this.pinZ);
            this.Controls.Add(this.pinY);
            this.Controls.Add(this.pinX);
            this.Controls.Add(this.pinW);
            this.Controls.Add(this.pinV);
            this.Controls.Add(this.pinU);
            this.Controls.Add(this.pinT);
            this.Controls.Add(this.pinS);
            this.Controls.Add(this.pinR);
            this.Controls.Add(this.pinQ);
            this.Controls.Add(this.pinP);
            this.Controls.Add(this.pinO);
            this.Controls.Add(this.pinN);
            this.Controls.Add(this.pinM);
            this.Controls.Add(this.pinL);
            this.Controls.Add(this.pinK);
            this.Controls.Add(this.pinJ);
            this.Controls.Add(this.pinI);
            this.Controls.Add(this.pinH);
            this.Controls.Add(this.pinG);
            this.Controls.Add(this.pinF);
            this.Controls.Add(this.pinE);
            this.Controls.Add(this.pinD);
            this.Controls.Add(this.pinC);
            this.Controls.Add(this.pinB);
            this.Controls.Add(this.pinA);
            this.Name = "PasscodeAlpha";
            this.Size = new System.Drawing.Size(219, 152);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Lookup key passed to IStringService.GetString for the backspace label; the text actually
        /// shown is whatever the service returns.
        /// </summary>
        private const string BACKSPACE = "Backspace";
        /// <summary>
        /// Supplies the font name, sizes, font style and text colors used when the constructor
        /// styles the keys.
        /// </summary>
        IGraphicsConfiguration graphics;
    }
}
