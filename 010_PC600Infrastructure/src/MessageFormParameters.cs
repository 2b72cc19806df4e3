/*
 * Carries everything a message form needs to render and route a message. That includes up to five
 * text lines with optional fonts, a message kind and button set, a background bitmap, a vertical
 * text offset, a title, a top-line character limit and the form type to go back to. The four
 * constructors differ only in how many of these they take. Each fills the rest with String.Empty,
 * null or 0, because a struct constructor must assign every field. HasData is true for any
 * constructed value and false for default(MessageFormParameters) or after ClearEntry.
 */
using System;
using System.Drawing;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure
{
    public struct MessageFormParameters
    {
        private string _messageFormTopText;
        private string _messageFormLine2Text;
        private string _messageFormLine3Text;
        private string _messageFormLine4Text;
        private string _messageFormLine5Text;
        /// <summary>
        /// The font fields stay null unless the sixteen-argument constructor supplies them.
        /// </summary>
        private Font _messageFormTopTextFont;
        private Font _messageFormLine2TextFont;
        private Font _messageFormLine3TextFont;
        private Font _messageFormLine4TextFont;
        private Font _messageFormLine5TextFont;
        private MessageFormTypes _messageKind;
        private MessageFormButtons _messageButtons;
        /// <summary>
        /// This is null from the four-argument constructor; the other constructors take it from the
        /// caller.
        /// </summary>
        private Bitmap _messageBackground;
        /// <summary>
        /// This holds a Type, not a form instance. It is the only field writable after
        /// construction, through MessageViewGoBack.
        /// </summary>
        private Type _backToForm;
        /// <summary>
        /// This is nonzero only through the image-and-title constructor or the sixteen-argument
        /// constructor.
        /// </summary>
        private int _yTextOffset;
        /// <summary>
        /// This stays 0 except in the sixteen-argument constructor.
        /// </summary>
        private int _topTextMaxChars;
        /// <summary>
        /// This is non-empty only through the image-and-title constructor.
        /// </summary>
        private string _titleText;
        /// <summary>
        /// This is false in default(MessageFormParameters), since bool defaults to false. Every
        /// constructor sets it true, and ClearEntry sets it back to false.
        /// </summary>
        private bool _hasData;

        public MessageFormButtons MessageButtons
        {
            get
            {
                return _messageButtons;
            }
        }
        /// <summary>
        /// This returns null for values built with the four-argument constructor, so drawing code
        /// must allow for a missing background.
        /// </summary>
        public Bitmap MessageBackground
        {
            get
            {
                return _messageBackground;
            }
        }
        public string MessageFormTopText
        {
            get
            {
                return _messageFormTopText;
            }
        }
        public string MessageFormLine2Text
        {
            get
            {
                return _messageFormLine2Text;
            }
        }
        public string MessageFormLine3Text
        {
            get
            {
                return _messageFormLine3Text;
            }
        }
        public string MessageFormLine4Text
        {
            get
            {
                return _messageFormLine4Text;
            }
        }
        /// <summary>
        /// The fourth and fifth lines read as String.Empty, never null, unless a constructor that
        /// takes them was given null.
        /// </summary>
        public string MessageFormLine5Text
        {
            get
            {
                return _messageFormLine5Text;
            }
        }

        public Font MessageFormTopTextFont
        {
            get
            {
                return _messageFormTopTextFont;
            }
        }
        /// <summary>
        /// This is 0 unless set by the sixteen-argument constructor.
        /// </summary>
        public int TopTextMaxChars
        {
            get
            {
                return _topTextMaxChars;
            }
        }
        public Font MessageFormLine2TextFont
        {
            get
            {
                return _messageFormLine2TextFont;
            }
        }
        public Font MessageFormLine3TextFont
        {
            get
            {
                return _messageFormLine3TextFont;
            }
        }
        public Font MessageFormLine4TextFont
        {
            get
            {
                return _messageFormLine4TextFont;
            }
        }
        public Font MessageFormLine5TextFont
        {
            get
            {
                return _messageFormLine5TextFont;
            }
        }
        public MessageFormTypes MessageKind
        {
            get
            {
                return _messageKind;
            }
        }

        public int YTextOffset
        {
            get
            {
                return _yTextOffset;
            }
        }
        public string TitleText
        {
            get
            {
                return _titleText;
            }
        }

        /// <summary>
        /// Setting this through a copy, such as a value read from another property or list, changes
        /// only that copy, because this is a struct.
        /// </summary>
        public Type MessageViewGoBack
        {
            get
            {
                return _backToForm;
            }
            set
            {
                _backToForm = value;
            }
        }

        public bool HasData
        {
            get
            {
                return _hasData;
            }
        }

        // Constructor for situations that use no images
        public MessageFormParameters(string messageFormTopText, MessageFormTypes messageKind, MessageFormButtons messageButtons, Type goBackForm)
        {
            // Only the top text, kind, buttons and go-back type come from the caller. The second
            // to fifth lines become String.Empty and the fonts and background null, so readers get
            // empty strings rather than null for unused lines.
            _hasData = true;
            _messageFormTopText = messageFormTopText;
            _messageKind = messageKind;
            _messageButtons = messageButtons;
            _messageFormLine2Text = String.Empty;
            _messageFormLine3Text = String.Empty;
            _messageFormLine4Text = String.Empty;
            _messageFormLine5Text = String.Empty;
            _messageFormTopTextFont = null;
            _messageFormLine2TextFont = null;
            _messageFormLine3TextFont = null;
            _messageFormLine4TextFont = null;
            _messageFormLine5TextFont = null;
            _messageBackground = null;
            _titleText = String.Empty;
            _yTextOffset = 0;
            _topTextMaxChars = 0;
            _backToForm = goBackForm;
        }
        // Constructor for an image and a title
        public MessageFormParameters(string messageFormTopText, string messageFormLine2Text, string messageFormLine3Text, MessageFormTypes messageKind, MessageFormButtons messageButtons, Bitmap messageBackground, int yOffset, string titleText, Type goBackForm)
        {
            // This constructor adds the second and third lines, a background, a Y offset and the
            // title. It is the only one that sets a title, and the fourth and fifth lines stay
            // empty.
            _hasData = true;
            _messageFormTopText = messageFormTopText;
            _messageFormLine2Text = messageFormLine2Text;
            _messageFormLine3Text = messageFormLine3Text;
            _messageFormLine4Text = String.Empty;
            _messageFormLine5Text = String.Empty;
            _messageFormTopTextFont = null;
            _messageFormLine2TextFont = null;
            _messageFormLine3TextFont = null;
            _messageFormLine4TextFont = null;
            _messageFormLine5TextFont = null;
            _messageKind = messageKind;
            _messageButtons = messageButtons;
            _messageBackground = messageBackground;
            _yTextOffset = yOffset;
            _titleText = titleText;
            _yTextOffset = yOffset;
            _topTextMaxChars = 0;
            _backToForm = goBackForm;
        }
        // For 5-line labels
        public MessageFormParameters(string messageFormTopText, string messageFormLine2Text, string messageFormLine3Text, string messageFormLine4Text, string messageFormLine5Text, MessageFormTypes messageKind, MessageFormButtons messageButtons, Bitmap messageBackground, Type goBackForm)
        {
            // This constructor takes all five lines and a background, but leaves the title empty
            // and the Y offset and top-text limit at 0.
            _hasData = true;
            _messageFormTopText = messageFormTopText;
            _messageFormLine2Text = messageFormLine2Text;
            _messageFormLine3Text = messageFormLine3Text;
            _messageFormLine4Text = messageFormLine4Text;
            _messageFormLine5Text = messageFormLine5Text;
            _messageFormTopTextFont = null;
            _messageFormLine2TextFont = null;
            _messageFormLine3TextFont = null;
            _messageFormLine4TextFont = null;
            _messageFormLine5TextFont = null;
            _messageKind = messageKind;
            _messageButtons = messageButtons;
            _messageBackground = messageBackground;
            _titleText = String.Empty;
            _yTextOffset = 0;
            _topTextMaxChars = 0;
            _backToForm = goBackForm;
        }
        /// <summary>
        /// This is the only constructor that takes fonts and a top-text character limit. It sets
        /// every field from its arguments except the title, which stays empty.
        /// </summary>
        public MessageFormParameters(string messageFormTopText, string messageFormLine2Text, string messageFormLine3Text, string messageFormLine4Text, string messageFormLine5Text, Font messageFormTopTextFont, int topTextMaxChars, Font messageFormLine2TextFont, Font messageFormLine3TextFont, Font messageFormLine4TextFont, Font messageFormLine5TextFont, MessageFormTypes messageKind, MessageFormButtons messageButtons, Bitmap messageBackground, int yOffset, Type goBackForm)
        {
            _hasData = true;
            _messageFormTopText = messageFormTopText;
            _messageFormLine2Text = messageFormLine2Text;
            _messageFormLine3Text = messageFormLine3Text;
            _messageFormLine4Text = messageFormLine4Text;
            _messageFormLine5Text = messageFormLine5Text;
            _messageFormTopTextFont = messageFormTopTextFont;
            _messageFormLine2TextFont = messageFormLine2TextFont;
            _messageFormLine3TextFont = messageFormLine3TextFont;
            _messageFormLine4TextFont = messageFormLine4TextFont;
            _messageFormLine5TextFont = messageFormLine5TextFont;
            _messageKind = messageKind;
            _messageButtons = messageButtons;
            _messageBackground = messageBackground;
            _titleText = String.Empty;
            _yTextOffset = yOffset;
            _topTextMaxChars = topTextMaxChars;
            _backToForm = goBackForm;
        }

        /// <summary>
        /// The struct is taken by ref, so the caller's own variable changes rather than a copy.
        /// Only the top text, the go-back type and HasData are reset; the other lines, fonts,
        /// background and settings keep their old values.
        /// </summary>
        public static void ClearEntry(ref MessageFormParameters mfp)
        {
            mfp._messageFormTopText = String.Empty;
            mfp._backToForm = null;
            mfp._hasData = false;
        }
    }
}
