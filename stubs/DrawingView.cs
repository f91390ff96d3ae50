// Stand-in for the diagram library, which can't be had: the view that paints a document and
// hands mouse presses on to it, with only the members that src/MainForm.cs calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nevron.GraphicsCore;

namespace Nevron.Diagram.WinForm
{
    public enum ViewLayout
    {
        Normal,
        Centered
    }

    public static class NDWFR
    {
        public const string ToolSelector = "Selector";
    }

    public class NVisibleElement
    {
        public bool Visible = true;
    }

    public class NGlobalVisibility
    {
        public bool ShowPorts = true;
    }

    public class NToolCollection
    {
        public void DisableTools(string[] names)
        {
            this.DisabledTools.AddRange(names);
        }

        internal readonly List<string> DisabledTools = new List<string>();
    }

    public class NController
    {
        public readonly NToolCollection Tools = new NToolCollection();
    }

    public class NDrawingView : Control
    {
        public NDrawingView()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public NDrawingDocument Document
        {
            get { return this.document; }
            set
            {
                this.document = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this.document == null)
            {
                return;
            }

            PointF origin = this.DocumentOrigin();
            e.Graphics.TranslateTransform(origin.X, origin.Y);

            foreach (NShape shape in this.document.Shapes)
            {
                shape.Paint(e.Graphics, this.document);
            }
        }

        // A left press over a node raises the document's NodeMouseDown, then the view repaints.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (this.document == null || e.Button != MouseButtons.Left)
            {
                return;
            }

            PointF origin = this.DocumentOrigin();
            PointF point = new PointF(e.X - origin.X, e.Y - origin.Y);

            foreach (NShape shape in this.document.Shapes)
            {
                NNode node = shape.HitTest(point);

                if (node != null)
                {
                    this.document.EventSinkService.OnNodeMouseDown(node);
                    this.Invalidate();
                    return;
                }
            }
        }

        //--------------------------------------------------------------------------
        // Returns where the document's top left corner is painted, inside DocumentPadding and,
        // when the layout is Centered, centred in the control.
        private PointF DocumentOrigin()
        {
            RectangleF bounds = this.document.Bounds;
            float x = this.DocumentPadding.Left - bounds.X;
            float y = this.DocumentPadding.Top - bounds.Y;

            if (this.ViewLayout == ViewLayout.Centered)
            {
                x += Math.Max(0, (this.ClientSize.Width - bounds.Width - this.DocumentPadding.Left - this.DocumentPadding.Right) / 2);
                y += Math.Max(0, (this.ClientSize.Height - bounds.Height - this.DocumentPadding.Top - this.DocumentPadding.Bottom) / 2);
            }

            return new PointF(x, y);
        }

        public ViewLayout ViewLayout;
        public NMargins DocumentPadding;
        /// <summary>
        /// These visibility settings are only kept in this stub, which never paints a grid, rulers
        /// or ports, while the library's view draws each of these that is left visible.
        /// </summary>
        public readonly NVisibleElement Grid = new NVisibleElement();
        public readonly NVisibleElement HorizontalRuler = new NVisibleElement();
        public readonly NVisibleElement VerticalRuler = new NVisibleElement();
        public readonly NGlobalVisibility GlobalVisibility = new NGlobalVisibility();
        public readonly NController Controller = new NController();

        private NDrawingDocument document;
    }
}
