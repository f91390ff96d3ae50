// Stand-in for the diagram library, which can't be had: the document, its shapes and tables,
// with only the members that src/MainForm.cs calls. A table lays out, paints and hit-tests
// its own cells; everything else only keeps what it is given.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.GraphicsCore;

namespace Nevron.Diagram
{
    public class NNode
    {
        public NNode ParentNode { get; internal set; }
    }

    public class NNodeCollection : NNode
    {
        public void AddChild(NNode child)
        {
            child.ParentNode = this;
            this.Children.Add(child);
        }

        public NNode GetChildAt(int index)
        {
            return this.Children[index];
        }

        internal readonly List<NNode> Children = new List<NNode>();
    }

    public class NStyleSheet : NNode
    {
        public NStyleSheet(string name)
        {
            Name = name;
        }

        public readonly string Name;
        internal NAdvancedGradientFillStyle FillStyle;
    }

    public static class NStyle
    {
        public static void SetFillStyle(NStyleSheet styleSheet, NAdvancedGradientFillStyle fillStyle)
        {
            styleSheet.FillStyle = fillStyle;
        }
    }

    public struct NAbilities
    {
        public bool MoveX;
        public bool MoveY;
        public bool InplaceEdit;
        public bool Select;
    }

    public abstract class NShape : NNode
    {
        public abstract RectangleF Bounds { get; }

        public float Width
        {
            get { return this.Bounds.Width; }
        }

        internal abstract void Paint(Graphics graphics, NDrawingDocument document);

        // Returns the node at the point, in document coordinates, or null.
        internal abstract NNode HitTest(PointF point);

        public NAbilities Protection;
        public NPointF Location;
    }

    public enum TableColumnSizeMode
    {
        FitToText
    }

    [Flags]
    public enum TableCellBorder
    {
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8
    }

    public class NTableColumn : NNode
    {
        public TableColumnSizeMode SizeMode;
    }

    public class NTableCell : NNode
    {
        public string Text = string.Empty;
        public string StyleSheetName;
        public int ColumnSpan = 1;
        public NMargins Padding;
        public NMargins Margins;
        public TableCellBorder Borders;
    }

    public class NTableShape : NShape
    {
        // Cells are never smaller than this square.
        const float MIN_CELL_SIZE = 20f;

        public void InitTable(int columns, int rows)
        {
            this.cells = new NTableCell[columns, rows];
            this.Columns = new NNodeCollection();
            this.Columns.ParentNode = this;

            // A cell's parent is the table's cell collection, whose parent is the table.
            NNodeCollection cellCollection = new NNodeCollection();
            cellCollection.ParentNode = this;

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    this.cells[j, i] = new NTableCell();
                    cellCollection.AddChild(this.cells[j, i]);
                }
            }

            for (int j = 0; j < columns; j++)
            {
                this.Columns.AddChild(new NTableColumn());
            }
        }

        /// <summary>
        /// Empty in this stub, which lays the table out afresh on every paint, hit test and Bounds
        /// read; in the library, changes made between BeginUpdate and EndUpdate are applied
        /// together at EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        public NTableCell this[int column, int row]
        {
            get { return this.cells[column, row]; }
        }

        public int ColumnCount
        {
            get { return this.cells.GetLength(0); }
        }

        public int RowCount
        {
            get { return this.cells.GetLength(1); }
        }

        public override RectangleF Bounds
        {
            get
            {
                RectangleF bounds = new RectangleF(this.Location.X, this.Location.Y, 0, 0);

                foreach (KeyValuePair<NTableCell, RectangleF> pair in this.Arrange())
                {
                    bounds = RectangleF.Union(bounds, pair.Value);
                }

                return bounds;
            }
        }

        internal override void Paint(Graphics graphics, NDrawingDocument document)
        {
            foreach (KeyValuePair<NTableCell, RectangleF> pair in this.Arrange())
            {
                NTableCell cell = pair.Key;
                RectangleF rect = pair.Value;
                NStyleSheet styleSheet = document.StyleSheets.Children.OfType<NStyleSheet>().FirstOrDefault(sheet => sheet.Name == cell.StyleSheetName);

                if (styleSheet != null && styleSheet.FillStyle != null)
                {
                    using (Brush brush = styleSheet.FillStyle.CreateBrush(rect))
                    {
                        graphics.FillRectangle(brush, rect);
                    }
                }

                TextRenderer.DrawText(graphics, cell.Text, Control.DefaultFont, Rectangle.Round(rect), Color.Black,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

                TableCellBorder borders = this.ShowGrid ? TableCellBorder.Top | TableCellBorder.Bottom | TableCellBorder.Left | TableCellBorder.Right : cell.Borders;

                if ((borders & TableCellBorder.Top) != 0) graphics.DrawLine(Pens.Gray, rect.Left, rect.Top, rect.Right, rect.Top);
                if ((borders & TableCellBorder.Bottom) != 0) graphics.DrawLine(Pens.Gray, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
                if ((borders & TableCellBorder.Left) != 0) graphics.DrawLine(Pens.Gray, rect.Left, rect.Top, rect.Left, rect.Bottom);
                if ((borders & TableCellBorder.Right) != 0) graphics.DrawLine(Pens.Gray, rect.Right, rect.Top, rect.Right, rect.Bottom);
            }
        }

        internal override NNode HitTest(PointF point)
        {
            foreach (KeyValuePair<NTableCell, RectangleF> pair in this.Arrange())
            {
                if (pair.Value.Contains(point))
                {
                    return pair.Key;
                }
            }

            return null;
        }

        //--------------------------------------------------------------------------
        // Returns each cell that is not covered by a spanning cell, with its place: each column
        // is as wide as its widest single-column cell, each row as tall as its tallest cell.
        private IEnumerable<KeyValuePair<NTableCell, RectangleF>> Arrange()
        {
            int i, j;
            int colCount = this.ColumnCount;
            int rowCount = this.RowCount;
            float[] widths = new float[colCount];
            float[] heights = new float[rowCount];

            for (i = 0; i < rowCount; i++)
            {
                heights[i] = MIN_CELL_SIZE;

                for (j = 0; j < colCount; j += this.SpanOf(j, i))
                {
                    Size size = TextRenderer.MeasureText(this.cells[j, i].Text, Control.DefaultFont);
                    heights[i] = Math.Max(heights[i], size.Height);

                    if (this.SpanOf(j, i) == 1)
                    {
                        widths[j] = Math.Max(widths[j], size.Width);
                    }
                }
            }

            for (j = 0; j < colCount; j++)
            {
                widths[j] = Math.Max(widths[j], MIN_CELL_SIZE);
            }

            float y = this.Location.Y;

            for (i = 0; i < rowCount; i++)
            {
                float x = this.Location.X;

                for (j = 0; j < colCount; j += this.SpanOf(j, i))
                {
                    float width = widths.Skip(j).Take(this.SpanOf(j, i)).Sum();

                    yield return new KeyValuePair<NTableCell, RectangleF>(this.cells[j, i], new RectangleF(x, y, width, heights[i]));

                    x += width;
                }

                y += heights[i];
            }
        }

        private int SpanOf(int column, int row)
        {
            return Math.Max(1, Math.Min(this.cells[column, row].ColumnSpan, this.ColumnCount - column));
        }

        public NNodeCollection Columns;
        public bool ShowGrid = true;

        private NTableCell[,] cells = new NTableCell[0, 0];
    }

    public delegate void NodeMouseEventHandler(NNodeMouseEventArgs args);

    public class NNodeMouseEventArgs : EventArgs
    {
        public NNodeMouseEventArgs(NNode node)
        {
            Node = node;
        }

        public readonly NNode Node;
        public bool Handled;
    }

    public class NEventSinkService
    {
        public event NodeMouseEventHandler NodeMouseDown;

        internal void OnNodeMouseDown(NNode node)
        {
            if (this.NodeMouseDown != null)
            {
                this.NodeMouseDown(new NNodeMouseEventArgs(node));
            }
        }
    }

    public class NDrawingDocument
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        // The document becomes as large as the union of its shapes.
        public void SizeToContent()
        {
            this.Bounds = this.Shapes.Aggregate(RectangleF.Empty, (bounds, shape) => RectangleF.Union(bounds, shape.Bounds));
        }

        internal IEnumerable<NShape> Shapes
        {
            get { return this.ActiveLayer.Children.OfType<NShape>(); }
        }

        public readonly NNodeCollection StyleSheets = new NNodeCollection();
        public readonly NNodeCollection ActiveLayer = new NNodeCollection();
        public readonly NEventSinkService EventSinkService = new NEventSinkService();

        internal RectangleF Bounds;
    }
}
