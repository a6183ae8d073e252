using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;
using ObreLor.Controls.Sprites;
using ObreLor.Forms.Base;
using ObreLor.Forms.Support;
using ObreLor.Utility;

namespace ObreLor.Forms.Decorators
{
    /// <summary>
    /// Static helpers for graphics panel input behaviour.
    /// </summary>
    public static class GraphicsPanelDecorator
    {
        /// <summary>
        /// Currently has no effect when called.
        /// </summary>
        public static void ConfigureWheelZoom()
        {
          
        }

        public static void ConfigureDirectionalKeyMove()
        {

        }
    }
}
