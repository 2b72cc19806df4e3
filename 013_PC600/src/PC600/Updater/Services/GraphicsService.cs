/*
 * GraphicsService builds one Colors and one Fonts instance in its constructor and exposes them
 * through private setters. Positions holds a single adjustable layout offset, HeaderBlockTextLeft,
 * which defaults to 78.
 */
using PC600.Updater.Services.Graphics_Elements;

namespace PC600.Updater.Services
{
    public class GraphicsService
    {
        public GraphicsService()
        {
            this.Colors = new Colors();
            this.Fonts = new Fonts();
        }

        public Colors Colors { get; private set; }
        public Fonts Fonts { get; private set; }
    }



    public class Positions
    {
        public Positions()
        {
            this.HeaderBlockTextLeft = 78;
        }

        public int HeaderBlockTextLeft { get; set; }


    }
}
