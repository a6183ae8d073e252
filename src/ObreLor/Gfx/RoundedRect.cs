using System;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace ObreLor.Gfx
{
    /// <summary>
    /// Draws shapes with rounded corners.
    /// </summary>
    public static class RoundedRect
    {
        /// <summary>
        /// Creates a rounded rectangle by specifing the X and Y coordinates, the width, the height and the radius
        /// of the arcs on the corners.
        /// </summary>
        /// <param name="x"> X coordinate of the upper left corner of the rectangle.</param>
        /// <param name="y"> Y coordinate of the upper left corner of the rectangle.</param>
        /// <param name="width"> Width of the rectangle.</param>
        /// <param name="height"> Height of the rectangle.</param>
        /// <param name="radius"> The radius of the arc made on the corners.</param>
        /// <param name="corners"> To set what corners are to be rounded and what corners are to be vertices.</param>
        /// <returns></returns>
        public static GraphicsPath Create(int x, int y, int width, int height, int radius, RectangleCorners corners)
        
        {
            int xw = x + width;
            int yh = y + height;
            int xwr = xw - radius;
            int yhr = yh - radius;
            int xr = x + radius;
            int yr = y + radius;
            int r2 = radius * 2;
            int xwr2 = xw - r2;
            int yhr2 = yh - r2;
            GraphicsPath p = new GraphicsPath();

            // Edges are added clockwise from the top-left. Each segment starts where the previous
            // one ended, so arcs and lines join without gaps.
            p.StartFigure();

            // A corner is rounded only when its flag bit is set. None leaves all four corners
            // square.
            if ((RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft)
            {
                // The arc starts at 180 degrees (left side) and sweeps 90 degrees to the top,
                // ending at (xr, y), where the top edge begins.
                p.AddArc(x, y, r2, r2, 180, 90);
            }
            else
            {
                // A square corner is drawn as two lines through the vertex. They start and end at
                // the same points the arc would, so the straight edges stay identical.
                p.AddLine(x, yr, x, y);
                p.AddLine(x, y, xr, y);
            }
            p.AddLine(xr, y, xwr, y);
            if ((RectangleCorners.TopRight & corners) == RectangleCorners.TopRight)
            {
                p.AddArc(xwr2, y, r2, r2, 270, 90);
            }
            else
            {
                p.AddLine(xwr, y, xw, y);
                p.AddLine(xw, y, xw, yr);
            }
            p.AddLine(xw, yr, xw, yhr);
            if ((RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight)
            {
                p.AddArc(xwr2, yhr2, r2, r2, 0, 90);
            }
            else
            {
                p.AddLine(xw, yhr, xw, yh);
                p.AddLine(xw, yh, xwr, yh);
            }
            p.AddLine(xwr, yh, xr, yh);
            if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft)
            {
                p.AddArc(x, yhr2, r2, r2, 90, 90);
            }
            else
            {
                p.AddLine(xr, yh, x, yh);
                p.AddLine(x, yh, x, yhr);

            }
            p.AddLine(x, yhr, x, yr);

            // Closes back to the first point, which joins the left edge to the top-left corner.
            p.CloseFigure();

            return p;
        }

        public static GraphicsPath Create(Rectangle rect, int radius, RectangleCorners c)
        {
            return Create(rect.X, rect.Y, rect.Width,
                rect.Height, radius, c);
        }

        public static GraphicsPath Create(int x, int y,
            int width, int height, int radius)
        {
            return Create(x, y, width,
                height, radius, RectangleCorners.All);
        }

        public static GraphicsPath Create(Rectangle rect,
            int radius)
        {
            return Create(rect.X, rect.Y, rect.Width,
                rect.Height, radius);
        }

        public static GraphicsPath Create(int x, int y,
            int width, int height)
        {
            // Omitting the radius gives a default of 5.
            return Create(x, y, width,
                height, 5);
        }

        public static GraphicsPath Create(Rectangle rect)
        {
            return Create(rect.X, rect.Y, rect.Width,
                rect.Height);
        }

        /// <summary>
        /// The values are single bits so they can be combined with |. All is the union of the four.
        /// </summary>
        public enum RectangleCorners
        {
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8,
            All = TopLeft | TopRight | BottomLeft | BottomRight
        }

        /// <summary>
        /// This is an extension method. Fill is not, and takes graphics as a plain argument.
        /// </summary>
        public static void Draw(this Graphics graphics, Pen pen,
            Rectangle bounds, int cornerRadius)
        {
            if (graphics == null)
                throw new ArgumentNullException("graphics");
            if (pen == null)
                throw new ArgumentNullException("pen");

            // GraphicsPath holds a native GDI+ handle, so it is disposed as soon as it has been
            // drawn.
            using (GraphicsPath path = RoundedRect.Create(bounds,
                cornerRadius))
            {
                graphics.DrawPath(pen, path);
            }
        }

        public static void Fill(Graphics graphics, Brush brush,
            Rectangle bounds, int cornerRadius)
        {
            if (graphics == null)
                throw new ArgumentNullException("graphics");
            if (brush == null)
                throw new ArgumentNullException("brush");

            using (GraphicsPath path = RoundedRect.Create(bounds,
                cornerRadius))
            {
                graphics.FillPath(brush, path);
            }
        }
    }
}
