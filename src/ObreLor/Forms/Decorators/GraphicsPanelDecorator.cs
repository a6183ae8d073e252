/*
 * Static holder for wheel-zoom and directional-key-move setup entry points on graphics panels.
 */
using System.Windows.Forms;
using ObreLor.Controls.Sprites;
using ObreLor.Forms.Base;

namespace ObreLor.Forms.Decorators
{
    public static class GraphicsPanelDecorator
    {
        public static void ConfigureWheelZoom()
        {
          
        }

        public static void ConfigureDirectionalKeyMove()
        {

        }
    }
}
