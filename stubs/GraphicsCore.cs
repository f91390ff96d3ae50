// Stand-in for the diagram library, which can't be had: geometry and fill styles,
// with only the members that src/MainForm.cs calls.
using System.Drawing;

namespace Nevron.GraphicsCore
{
    public struct NPointF
    {
        public NPointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X;
        public float Y;
    }

    public struct NPoint
    {
        public NPoint(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X;
        public int Y;
    }

    public struct NMargins
    {
        public NMargins(float all)
            : this(all, all, all, all)
        {
        }

        public NMargins(float left, float right, float top, float bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public float Left;
        public float Right;
        public float Top;
        public float Bottom;
    }

    // Each scheme is named after the colour it paints with.
    public enum AdvancedGradientScheme
    {
        Yellow,
        Blue,
        Red,
        Green
    }

    public class NAdvancedGradientFillStyle
    {
        public NAdvancedGradientFillStyle(AdvancedGradientScheme scheme, int points)
        {
            Scheme = scheme;
            Points = points;
        }

        // A simple two-colour gradient, from a light tint down to the scheme's colour.
        internal Brush CreateBrush(RectangleF rect)
        {
            Color color = Color.FromName(Scheme.ToString());

            return new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.White, color, 45f);
        }

        public AdvancedGradientScheme Scheme;
        public int Points;
    }
}
