using OpenNETCF.Windows.Forms;
using PC600.Infrastructure.Services;

namespace PC600.Shell
{
    public partial class PasscodeSpecial
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.pinQuestion = new ImageButton();
            this.pinBang = new ImageButton();
            this.pinRightParen = new ImageButton();
            this.pinLeftParen = new ImageButton();
            this.pinFwdSlash = new ImageButton();
            this.pinAsterisk = new ImageButton();
            this.pinMinus = new ImageButton();
            this.pinPlus = new ImageButton();
            this.pinEquals = new ImageButton();
            this.pinPercent = new ImageButton();
            this.pinAnd = new ImageButton();
            this.pinAmpersand = new ImageButton();
            this.pinLessThan = new ImageButton();
            this.pinRightBrace = new ImageButton();
            this.pinLeftBrace = new ImageButton();
            this.pinRightBracket = new ImageButton();
            this.pinLeftBracket = new ImageButton();
            this.pinBackslash = new ImageButton();
            this.pinUnderscore = new ImageButton();
            this.pinPound = new ImageButton();
            this.pinSemiColon = new ImageButton();
            this.pinColon = new ImageButton();
            this.pinDblQuotes = new ImageButton();
            this.pinApostrophe = new ImageButton();
            this.pinBackspace = new ImageButton();
            this.pinDollar = new ImageButton();
            this.pinGreaterThan = new ImageButton();
            this.pinSpace = new ImageButton();
            this.SuspendLayout();
            // 
            // pinQuestion
            // 
            this.pinQuestion.Location = new System.Drawing.Point(184, 34);
            this.pinQuestion.Name = "pinQuestion";
            this.pinQuestion.Size = new System.Drawing.Size(32, 26);
            this.pinQuestion.TabIndex = 24;
            // 
            // pinBang
            // 
            this.pinBang.Location = new System.Drawing.Point(148, 34);
            this.pinBang.Name = "pinBang";
            this.pinBang.Size = new System.Drawing.Size(32, 26);
            this.pinBang.TabIndex = 23;
            // 
            // pinRightParen
            // 
            this.pinRightParen.Location = new System.Drawing.Point(111, 34);
            this.pinRightParen.Name = "pinRightParen";
            this.pinRightParen.Size = new System.Drawing.Size(32, 26);
            this.pinRightParen.TabIndex = 22;
            // 
            // pinLeftParen
            // 
            this.pinLeftParen.Location = new System.Drawing.Point(74, 34);
            this.pinLeftParen.Name = "pinLeftParen";
            this.pinLeftParen.Size = new System.Drawing.Size(32, 26);
            this.pinLeftParen.TabIndex = 21;
            // 
            // pinFwdSlash
            // 
            this.pinFwdSlash.Location = new System.Drawing.Point(37, 34);
            this.pinFwdSlash.Name = "pinFwdSlash";
            this.pinFwdSlash.Size = new System.Drawing.Size(32, 26);
            this.pinFwdSlash.TabIndex = 20;
            // 
            // pinAsterisk
            // 
            this.pinAsterisk.Location = new System.Drawing.Point(1, 34);
            this.pinAsterisk.Name = "pinAsterisk";
            this.pinAsterisk.Size = new System.Drawing.Size(32, 26);
            this.pinAsterisk.TabIndex = 19;
            // 
            // pinMinus
            // 
            this.pinMinus.Location = new System.Drawing.Point(184, 4);
            this.pinMinus.Name = "pinMinus";
            this.pinMinus.Size = new System.Drawing.Size(32, 26);
            this.pinMinus.TabIndex = 18;
            // 
            // pinPlus
            // 
            this.pinPlus.Location = new System.Drawing.Point(148, 4);
            this.pinPlus.Name = "pinPlus";
            this.pinPlus.Size = new System.Drawing.Size(32, 26);
            this.pinPlus.TabIndex = 17;
            // 
            // pinEquals
            // 
            this.pinEquals.Location = new System.Drawing.Point(111, 4);
            this.pinEquals.Name = "pinEquals";
            this.pinEquals.Size = new System.Drawing.Size(32, 26);
            this.pinEquals.TabIndex = 16;
            // 
            // pinPercent
            // 
            this.pinPercent.Location = new System.Drawing.Point(74, 4);
            this.pinPercent.Name = "pinPercent";
            this.pinPercent.Size = new System.Drawing.Size(32, 26);
            this.pinPercent.TabIndex = 15;
            // 
            // pinAnd
            // 
            this.pinAnd.Location = new System.Drawing.Point(37, 4);
            this.pinAnd.Name = "pinAnd";
            this.pinAnd.Size = new System.Drawing.Size(32, 26);
            this.pinAnd.TabIndex = 14;
            // 
            // pinAmpersand
            // 
            this.pinAmpersand.Location = new System.Drawing.Point(1, 4);
            this.pinAmpersand.Name = "pinAmpersand";
            this.pinAmpersand.Size = new System.Drawing.Size(32, 26);
            this.pinAmpersand.TabIndex = 13;
            // 
            // pinLessThan
            // 
            this.pinLessThan.Location = new System.Drawing.Point(184, 94);
            this.pinLessThan.Name = "pinLessThan";
            this.pinLessThan.Size = new System.Drawing.Size(32, 26);
            this.pinLessThan.TabIndex = 36;
            // 
            // pinRightBrace
            // 
            this.pinRightBrace.Location = new System.Drawing.Point(148, 94);
            this.pinRightBrace.Name = "pinRightBrace";
            this.pinRightBrace.Size = new System.Drawing.Size(32, 26);
            this.pinRightBrace.TabIndex = 35;
            // 
            // pinLeftBrace
            // 
            this.pinLeftBrace.Location = new System.Drawing.Point(111, 94);
            this.pinLeftBrace.Name = "pinLeftBrace";
            this.pinLeftBrace.Size = new System.Drawing.Size(32, 26);
            this.pinLeftBrace.TabIndex = 34;
            // 
            // pinRightBracket
            // 
            this.pinRightBracket.Location = new System.Drawing.Point(74, 94);
            this.pinRightBracket.Name = "pinRightBracket";
            this.pinRightBracket.Size = new System.Drawing.Size(32, 26);
            this.pinRightBracket.TabIndex = 33;
            // 
            // pinLeftBracket
            // 
            this.pinLeftBracket.Location = new System.Drawing.Point(37, 94);
            this.pinLeftBracket.Name = "pinLeftBracket";
            this.pinLeftBracket.Size = new System.Drawing.Size(32, 26);
            this.pinLeftBracket.TabIndex = 32;
            // 
            // pinBackslash
            // 
            this.pinBackslash.Location = new System.Drawing.Point(1, 94);
            this.pinBackslash.Name = "pinBackslash";
            this.pinBackslash.Size = new System.Drawing.Size(32, 26);
            this.pinBackslash.TabIndex = 31;
            // 
            // pinUnderscore
            // 
            this.pinUnderscore.Location = new System.Drawing.Point(183, 64);
            this.pinUnderscore.Name = "pinUnderscore";
            this.pinUnderscore.Size = new System.Drawing.Size(32, 26);
            this.pinUnderscore.TabIndex = 30;
            // 
            // pinPound
            // 
            this.pinPound.Location = new System.Drawing.Point(148, 64);
            this.pinPound.Name = "pinPound";
            this.pinPound.Size = new System.Drawing.Size(32, 26);
            this.pinPound.TabIndex = 29;
            // 
            // pinSemiColon
            // 
            this.pinSemiColon.Location = new System.Drawing.Point(111, 64);
            this.pinSemiColon.Name = "pinSemiColon";
            this.pinSemiColon.Size = new System.Drawing.Size(32, 26);
            this.pinSemiColon.TabIndex = 28;
            // 
            // pinColon
            // 
            this.pinColon.Location = new System.Drawing.Point(74, 64);
            this.pinColon.Name = "pinColon";
            this.pinColon.Size = new System.Drawing.Size(32, 26);
            this.pinColon.TabIndex = 27;
            // 
            // pinDblQuotes
            // 
            this.pinDblQuotes.Location = new System.Drawing.Point(37, 64);
            this.pinDblQuotes.Name = "pinDblQuotes";
            this.pinDblQuotes.Size = new System.Drawing.Size(32, 26);
            this.pinDblQuotes.TabIndex = 26;
            // 
            // pinApostrophe
            // 
            this.pinApostrophe.Location = new System.Drawing.Point(1, 64);
            this.pinApostrophe.Name = "pinApostrophe";
            this.pinApostrophe.Size = new System.Drawing.Size(32, 26);
            this.pinApostrophe.TabIndex = 25;
            // 
            // pinBackspace
            // 
            this.pinBackspace.Location = new System.Drawing.Point(148, 123);
            this.pinBackspace.Name = "pinBackspace";
            this.pinBackspace.Size = new System.Drawing.Size(68, 26);
            this.pinBackspace.TabIndex = 42;
            // 
            // pinDollar
            // 
            this.pinDollar.Location = new System.Drawing.Point(37, 123);
            this.pinDollar.Name = "pinDollar";
            this.pinDollar.Size = new System.Drawing.Size(32, 26);
            this.pinDollar.TabIndex = 38;
            // 
            // pinGreaterThan
            // 
            this.pinGreaterThan.Location = new System.Drawing.Point(1, 123);
            this.pinGreaterThan.Name = "pinGreaterThan";
            this.pinGreaterThan.Size = new System.Drawing.Size(32, 26);
            this.pinGreaterThan.TabIndex = 37;
            // 
            // pinSpace
            // 
            this.pinSpace.Location = new System.Drawing.Point(75, 123);
            this.pinSpace.Name = "pinSpace";
            this.pinSpace.Size = new System.Drawing.Size(68, 26);
            this.pinSpace.TabIndex = 39;
            // 
            // PasscodeSpecial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pinBackspace);
            this.Controls.Add(this.pinSpace);
            this.Controls.Add(this.pinDollar);
            this.Controls.Add(this.pinGreaterThan);
            this.Controls.Add(this.pinLessThan);
            this.Controls.Add(this.pinRightBrace);
            this.Controls.Add(this.pinLeftBrace);
            this.Controls.Add(this.pinRightBracket);
            this.Controls.Add(this.pinLeftBracket);
            this.Controls.Add(this.pinBackslash);
            this.Controls.Add(this.pinUnderscore);
            this.Controls.Add(this.pinPound);
            this.Controls.Add(this.pinSemiColon);
            this.Controls.Add(this.pinColon);
            this.Controls.Add(this.pinDblQuotes);
            this.Controls.Add(this.pinApostrophe);
            this.Controls.Add(this.pinQuestion);
            this.Controls.Add(this.pinBang);
            this.Controls.Add(this.pinRightParen);
            this.Controls.Add(this.pinLeftParen);
            this.Controls.Add(this.pinFwdSlash);
            this.Controls.Add(this.pinAsterisk);
            this.Controls.Add(this.pinMinus);
            this.Controls.Add(this.pinPlus);
            this.Controls.Add(this.pinEquals);
            this.Controls.Add(this.pinPercent);
            this.Controls.Add(this.pinAnd);
            this.Controls.Add(this.pinAmpersand);
            this.Name = "PasscodeSpecial";
            this.Size = new System.Drawing.Size(219, 152);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton pinQuestion;
        private ImageButton pinBang;
        private ImageButton pinRightParen;
        private ImageButton pinLeftParen;
        private ImageButton pinFwdSlash;
        private ImageButton pinAsterisk;
        private ImageButton pinMinus;
        private ImageButton pinPlus;
        private ImageButton pinEquals;
        private ImageButton pinPercent;
        private ImageButton pinAnd;
        private ImageButton pinAmpersand;
        private ImageButton pinLessThan;
        private ImageButton pinRightBrace;
        private ImageButton pinLeftBrace;
        private ImageButton pinRightBracket;
        private ImageButton pinLeftBracket;
        private ImageButton pinBackslash;
        private ImageButton pinUnderscore;
        private ImageButton pinPound;
        private ImageButton pinSemiColon;
        private ImageButton pinColon;
        private ImageButton pinDblQuotes;
        private ImageButton pinApostrophe;
        private ImageButton pinBackspace;
        private ImageButton pinDollar;
        private ImageButton pinGreaterThan;
        private ImageButton pinSpace;
    }
}
