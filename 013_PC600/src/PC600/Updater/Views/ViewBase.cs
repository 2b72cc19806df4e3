/*
 * Base for updater views that draw from one cached full-size bitmap. On the first paint after the
 * bitmap is cleared, BuildBuffers fills it with the back color and a horizontal band, then lets
 * the subclass draw in OnDrawAlert, and OnPaint copies the result to the screen. Colors come from
 * GraphicsService according to Coloring. Subclasses call ResetBuffers after changing what they
 * draw.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OpenNETCF.IoC; 
using OpenNETCF.IoC.UI;
using PC600.Updater.Constants;
using PC600.Updater.Services; 
namespace PC600.Updater.Views
{  
    public class ViewBase : SmartPart
    {
        #region Properties and Fields 
        protected Bitmap m_backBuffer;
        
        public Color BandColor { get; set; }
        public Color SelectionColor { get; set; }
        /// <summary>
        /// These declare their own ForeColor and BackColor, hiding the inherited Control
        /// properties. Setting them changes only what BuildBuffers and subclasses read.
        /// </summary>
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public ViewColoring Coloring { get; protected set; }
        protected GraphicsService GraphicsService { get; private set; }
        #endregion

        #region Constructors
        public ViewBase()
        {
            InitializeComponent();
            // Resolved in the base constructor, so it is available when a subclass constructor
            // calls UpdateColors.
            GraphicsService = RootWorkItem.Services.Get<GraphicsService>();
        }
        #endregion


	    protected virtual void UpdateColors()
	    {
	        ForeColor = Color.White;
	        // The default case leaves SelectionColor unchanged.
	        switch (Coloring)
	        {
	            case ViewColoring.Red:
	                BackColor = GraphicsService.Colors.Alert.ErrorBack;
	                BandColor = GraphicsService.Colors.Alert.ErrorBand;
	                SelectionColor = GraphicsService.Colors.Alert.ErrorSelect;
                    break;
                case ViewColoring.Yellow:
	                BackColor = GraphicsService.Colors.Alert.WarnBack;
	                BandColor = GraphicsService.Colors.Alert.WarnBand;
                    SelectionColor = GraphicsService.Colors.Alert.WarnSelect;
                    break;
                case ViewColoring.Green:
	                BackColor = GraphicsService.Colors.Alert.SuccessBack;
	                BandColor = GraphicsService.Colors.Alert.SuccessBand;
                    SelectionColor = GraphicsService.Colors.Alert.SuccessSelect;
                    break;
	            default:
	                BackColor = Color.Black;
					BandColor = Color.Black;
	                break;
	        }
	    }
        protected struct textElement
        {
            public string text;
            public Point location;
            public Font font;
        }

        /// <summary>
        /// With a height of 186 and a bottom of 371, the band covers y 185 to 371.
        /// </summary>
        protected virtual int BandHeight { get { return 186; }}
        protected virtual int BandBottom { get { return 371; }}

        /// <summary>
        /// The cached bitmap covers the whole control in OnPaint, so the background is not painted
        /// underneath it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do nothing!
        }

        protected virtual void BuildBuffers()
        {
            using (var bandBrush = new SolidBrush(BandColor))
            {
                m_backBuffer = new Bitmap(this.Width, this.Height);
                using (var g = Graphics.FromImage(m_backBuffer))
                {
                    g.Clear(BackColor);
                    g.FillRectangle(bandBrush, 0, BandBottom - BandHeight, this.Width, BandHeight);
                    OnDrawAlert(g);
                }
            }
        }

        protected virtual void OnDrawAlert(Graphics g)
        { }

        /// <summary>
        /// Disposing and clearing the bitmap makes the next OnPaint rebuild it with the current
        /// colors and text.
        /// </summary>
        protected void ResetBuffers()
        {
            lock (this)
            {
                if (m_backBuffer != null)
                {
                    m_backBuffer.Dispose();
                    m_backBuffer = null;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if(m_backBuffer == null)
                BuildBuffers();

            e.Graphics.DrawImage(m_backBuffer, 0, 0);
        }

        #region Designer Generated Code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ViewBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ViewBase";
            this.Size = new System.Drawing.Size(800, 480);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
