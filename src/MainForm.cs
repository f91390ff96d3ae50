/*
 * Runs a Clickomania game on a Nevron drawing: the form fills a 15-column by 20-row table shape
 * with randomly coloured cells, and shows a side table with the count of each colour and the
 * score. The colour of a cell is the name of its style sheet, and an empty name marks a cleared
 * cell. A mouse-down on a game cell with a same-coloured orthogonal neighbour flood-clears that
 * group and adds (n-1)² to the score. Cells then fall down, empty columns shift left, and the side
 * table is refreshed before checking for a cleared board, no remaining moves and a high-score
 * entry. NHighScores loads and saves the score list as XML beside the executable, and NScore sorts
 * highest first.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Nevron.GraphicsCore;
using Nevron.Diagram;
using Nevron.Diagram.WinForm;

namespace Clickomania
{
    public class frmMain : Form
    {
        #region Constructor

		public frmMain()
		{
			InitializeComponent();

            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

			// Update the UI
            InitApplication();
		}

		#endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnNewGame = new System.Windows.Forms.ToolStripButton();
            this.btnHighScores = new System.Windows.Forms.ToolStripButton();
            this.btnAbout = new System.Windows.Forms.ToolStripButton();
            this.view = new Nevron.Diagram.WinForm.NDrawingView();
            this.document = new Nevron.Diagram.NDrawingDocument();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewGame,
            this.btnHighScores,
            this.btnAbout});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(592, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnNewGame
            // 
            this.btnNewGame.AutoToolTip = false;
            this.btnNewGame.Image = global::Clickomania.Properties.Resources.NewGame;
            this.btnNewGame.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewGame.Name = "btnNewGame";
            this.btnNewGame.Size = new System.Drawing.Size(78, 22);
            this.btnNewGame.Text = "New Game";
            this.btnNewGame.Click += new System.EventHandler(this.btnNewGame_Click);
            // 
            // btnHighScores
            // 
            this.btnHighScores.AutoToolTip = false;
            this.btnHighScores.Image = global::Clickomania.Properties.Resources.HighScores;
            this.btnHighScores.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHighScores.Name = "btnHighScores";
            this.btnHighScores.Size = new System.Drawing.Size(83, 22);
            this.btnHighScores.Text = "High Scores";
            this.btnHighScores.Click += new System.EventHandler(this.btnHighScores_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.AutoToolTip = false;
            this.btnAbout.Image = global::Clickomania.Properties.Resources.About;
            this.btnAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(56, 22);
            this.btnAbout.Text = "About";
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // view
            // 
            this.view.AllowDrop = true;
            this.view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view.Document = this.document;
            this.view.Location = new System.Drawing.Point(0, 25);
            this.view.Name = "view";
            this.view.Size = new System.Drawing.Size(592, 491);
            this.view.TabIndex = 1;
            this.view.Text = "nDrawingView1";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(592, 516);
            this.Controls.Add(this.view);
            this.Controls.Add(this.toolStrip1);
            this.ForeColor = System.Drawing.Color.Black;
            this.MinimumSize = new System.Drawing.Size(600, 550);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nevron Clickomania";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

		#region Public Methods

		private void InitApplication()
		{
			// Initialize the view
			view.BeginInit();

			// Setup nice view
			view.ViewLayout = ViewLayout.Centered;
			view.DocumentPadding = new NMargins(10f);
			view.Grid.Visible = false;
			view.GlobalVisibility.ShowPorts = false;
			view.HorizontalRuler.Visible = false;
			view.VerticalRuler.Visible = false;
			// The selector tool is disabled; game input comes from the document's NodeMouseDown
			// event, not from selection.
			view.Controller.Tools.DisableTools(new string[] { NDWFR.ToolSelector });

			// BeginInit and EndInit bracket the creation of style sheets and shapes in
			// InitDocument.
			document.BeginInit();
			this.InitDocument();
			document.EndInit();

			view.EndInit();

            // The scores file sits next to the executable; if loading fails for any reason, the
            // constructor falls back to ten empty entries, so the handler can index Scores[9].
            this.highScores = new NHighScores(Path.Combine(Application.StartupPath, HIGHSCORES_FILE));
		}

		/// <summary>
		/// The subscription is made on the current document; btnNewGame_Click replaces the document
		/// and runs InitDocument again, so each new document gets its own subscription.
		/// </summary>
		private void AttachToEvents()
		{
			document.EventSinkService.NodeMouseDown += new NodeMouseEventHandler(this.EventSinkService_NodeMouseDown);
		}

        #endregion

		#region Game Logic

		/// <summary>
		/// Builds a full game on the current document: one style sheet per colour, reset counts and
		/// score, the game table, then the info table, then positioning. The order matters because
		/// CreateTableShape increments cells, and CreateInfoShape then displays those counts.
		/// </summary>
		protected void InitDocument()
		{
			int i = 0;
			int count = COLORS.Length;

			this.cells = new int[count];

            for ( i = 0; i < count; i++ )
			{
				// Each sheet is named by the colour's ToString, and cells refer to it by that
				// name; IndexOf relies on the same mapping.
				NStyleSheet styleSheet = new NStyleSheet(COLORS[i].ToString());
				NStyle.SetFillStyle(styleSheet, new NAdvancedGradientFillStyle(COLORS[i], 4));

				document.StyleSheets.AddChild( styleSheet );

				cells[i] = 0;
			}

			score = 0;

			// Create the table shape
			this.table = this.CreateTableShape();

			// Create the info shape
			this.info = this.CreateInfoShape();
			
			// Position
			this.table.Location = new NPointF(this.info.Bounds.Right + this.info.Width/2, this.table.Location.Y);

			// The game table is placed to the right of the info table, half the info table's width
			// past its right edge.
			document.SizeToContent();

			// Set event handlers
			this.AttachToEvents();
        }

		/// <summary>
		/// Takes the shape's Protection abilities, sets the MoveX, MoveY, InplaceEdit and Select
		/// flags to true, and assigns the value back to Protection.
		/// </summary>
		private void ApplyProtections(NShape shape)
		{
			NAbilities abilities = shape.Protection;

			// Allow move in X and Y
			abilities.MoveX = true;
			abilities.MoveY = true;
			
			abilities.InplaceEdit = true;

			// Allow select for all
			abilities.Select = true;

			shape.Protection = abilities;
		}
		
		//--------------------------------------------------------------------------
		// Returns the table shape
		private NTableShape CreateTableShape()
		{
			NTableShape table = new NTableShape();
			document.ActiveLayer.AddChild(table);

			// Init the table with rows and columns
			table.InitTable(TABLE_COLS, TABLE_ROWS);

			table.BeginUpdate();

			int i, j;

			int count = COLORS.Length;

			// Random number generator
			Random random = new Random();

			for ( i = 0; i < TABLE_ROWS; i++ )
			{
				for ( j = 0; j < TABLE_COLS; j++ )
				{
					table[j, i].Text = CELL_TEXT;
					
					// Each cell gets a uniformly random index into COLORS, and cells[colorIndex]
					// counts how many of that colour are on the board.
					int colorIndex = random.Next(count);

					cells[colorIndex] += 1;

					table[j, i].StyleSheetName = COLORS[colorIndex].ToString();
				}
			}

			table.EndUpdate();

			// Apply some protection
			this.ApplyProtections(table);

			return table;
		}
		
		//--------------------------------------------------------------------------
		// Returns the info shape
		private NTableShape CreateInfoShape()
		{
			// Lays out 2 columns and COLORS.Length + 2 rows: a header spanning row 0, then one row
			// per colour with a swatch and its count, then a score footer. With four colours, the
			// footer is row 5.
			NTableShape table = new NTableShape();
			document.ActiveLayer.AddChild(table);

			int i;
			int count = COLORS.Length;

			table.InitTable(2, count + 2);

			table.BeginUpdate();

			table.ShowGrid = false;
			((NTableColumn)table.Columns.GetChildAt(0)).SizeMode = TableColumnSizeMode.FitToText;

			// Add the header
			table[0, 0].ColumnSpan = 2;
			table[0, 0].Padding = new NMargins(2, 2, 2, 0);
			table[0, 0].Borders = TableCellBorder.Bottom;
			table[0, 0].Text = "Cells:";

			for ( i = 0; i < count; i++ )
			{
				table[0, i + 1].Text = CELL_TEXT;
				table[0, i + 1].StyleSheetName = COLORS[i].ToString();
				table[0, i + 1].Margins = new NMargins(2, 2, 5, 5);
				table[0, i + 1].Borders = TableCellBorder.Top | TableCellBorder.Bottom | TableCellBorder.Left | TableCellBorder.Right;
				
				table[1, i + 1].Text = cells[i].ToString();
				table[1, i + 1].Padding = new NMargins(0, 0, 1, 0);
			}
			
			// Add the footer
			table[0, i + 1].ColumnSpan = 2;
			table[0, i + 1].Padding = new NMargins(2, 2, 2, 0);
			table[0, i + 1].Borders = TableCellBorder.Top;
			table[0, i + 1].Text = string.Format("Score:{0}{1}", Environment.NewLine, this.score);
			
			table.EndUpdate();

			this.ApplyProtections(table);

			return table;
		}

        //--------------------------------------------------------------------------
        // Returns the address of the cell
        private NPoint GetCellAddress(NTableCell cell)
        {
            int i, j;

            int rowCount = this.table.RowCount;
            int colCount = this.table.ColumnCount;

            for (i = 0; i < rowCount; i++)
            {
                for (j = 0; j < colCount; j++)
                {
                    if (this.table[j, i] == cell)
                    {
                        return new NPoint(j, i);
                    }
                }
            }

            return new NPoint(-1, -1);
        }

		//--------------------------------------------------------------------------
		// Returns true if the cell at [x, y] has neighbours with the specified color
		private bool Test(int x, int y, string color)
		{
            if (x > 0 && table[x - 1, y].StyleSheetName == color )
            {
                return true;
            }

            if (x < table.ColumnCount - 1 && table[x + 1, y].StyleSheetName == color )
            {
                return true;
            }
            
			if ( y > 0 && 
				table[x, y - 1].StyleSheetName == color )
			{
				return true;
			}

			if ( y < table.RowCount - 1 && 
				table[x, y + 1].StyleSheetName == color )
			{
				return true;
			}

			return false;
		}

		//--------------------------------------------------------------------------
		// Clears all the cell neighbours with the specified color
		private void ClearCell(int x, int y, string color, ref int total)
		{
			total++;

            table[x, y].StyleSheetName = string.Empty;
			
			if ( x > 0 && 
				table[x - 1, y].StyleSheetName == color )
			{
				this.ClearCell(x - 1, y, color, ref total);	
			}

            if (x < table.ColumnCount - 1 &&
                table[x + 1, y].StyleSheetName == color)
            {
                this.ClearCell(x + 1, y, color, ref total);
            }

            if (y > 0 &&
                table[x, y - 1].StyleSheetName == color)
            {
                this.ClearCell(x, y - 1, color, ref total);
            }

			if ( y < table.RowCount - 1 && 
				 table[x, y + 1].StyleSheetName == color )
			{
				this.ClearCell(x, y + 1, color, ref total);	
			}
		}

		// Returns true if there is empty space to the top
		private bool IsEmptyToTop(int x, int y)
		{
			for (int i = y; i >= 0; i--)
			{
				if (table[x, i].StyleSheetName != string.Empty)
				{
					return false;
				}
			}

			return true;
		}

		//--------------------------------------------------------------------------
		// Apply gravity
		private void ApplyGravity()
		{
			int i, j, k;

			int rowCount = table.RowCount;
			int colCount = table.ColumnCount;

			// Apply scroll down
			for ( j = 0; j < colCount; j++ )
			{
				for ( i = rowCount - 1; i > 0; i-- )
				{
					// When an empty cell has any colour above it, rows 0..i of the column shift
					// down by one and row 0 is blanked. The i++ cancels the loop's decrement so
					// the same row is tested again. For example, with rows 18 and 19 empty and row
					// 17 filled, two shifts happen at row 19 before the colour lands there.
					if (table[j, i].StyleSheetName == string.Empty)
					{
						// Once everything above is empty, nothing in this column can fall any
						// further, so the scan of the column stops.
						if (IsEmptyToTop(j, i - 1))
						{
							break;
						}

						for ( k = i; k > 0; k-- )
						{
							table[j, k].StyleSheetName = table[j, k - 1].StyleSheetName;
						}

						table[j, 0].StyleSheetName = string.Empty;

						i++;
					}
				}
			}

			// Apply scroll left
			for ( j = colCount - 2; j >= 0; j-- )
			{
				if (IsEmptyToTop(j, rowCount - 1))
				{
					for ( i = 0; i < rowCount; i++ )
					{
						for ( k = j; k < colCount - 1; k++ )
						{
							table[k, i].StyleSheetName = table[k + 1, i].StyleSheetName;
						}

                        // After the inner loop, k equals colCount - 1, so the vacated rightmost
                        // column is blanked.
                        table[k, i].StyleSheetName = string.Empty;
					}
				}
			}
		}

		//--------------------------------------------------------------------------
		// Returns true if all cells have been cleared
		private bool AllClear()
		{
            int i;
            int count = this.cells.Length;

            for (i = 0; i < count; i++)
            {
                if (cells[i] != 0)
                {
                    return false;
                }
            }

            return true;
		}

        //--------------------------------------------------------------------------
        // Returns true if the game is over
        private bool GameOver()
        {
            int i, j;

            int rowCount = this.table.RowCount;
            int colCount = this.table.ColumnCount;

            for (i = rowCount - 1; i >= 0; i--)
            {
                for (j = 0; j < colCount; j++)
                {
                    NTableCell cell = table[j, i];

                    if (cell.StyleSheetName != string.Empty)
                    {
                        if (this.Test(j, i, cell.StyleSheetName))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

		//--------------------------------------------------------------------------
		// Returns the index of the specified color
		private int IndexOf(string color)
		{
			for (int i = 0; i < COLORS.Length; i++)
			{
				if (COLORS[i].ToString() == color)
				{
					return i;
				}
			}

			return -1;
		}

		//--------------------------------------------------------------------------
		// Cell clicked
		private bool CellClicked(NTableCell cell)
		{
			NPoint address = this.GetCellAddress(cell);
			string color = cell.StyleSheetName;

			if (!this.Test(address.X, address.Y, color))
			{
				return false;
			}

			int total = 0;
			this.ClearCell(address.X, address.Y, color, ref total);

			// The count is decremented by the full group size before total is reduced for scoring.
			cells[this.IndexOf(color)] -= total;

			total--;
			// The score grows by (n-1)²: a group of 2 adds 1, and a group of 5 adds 16.
			score += (total * total);

			this.ApplyGravity();

			return true;
		}

		//--------------------------------------------------------------------------
		// Update the info table
		private void UpdateInfo()
		{
			int count = COLORS.Length;
			info.BeginUpdate();
			
			for ( int i = 0; i < count; i++ )
			{
				info[1, i + 1].Text = cells[i].ToString();
			}

			info[0, count + 1].Text = string.Format("Score:{0}{1}", Environment.NewLine, this.score);
			
			info.EndUpdate();
		}

		#endregion

		#region Event Handlers

		//--------------------------------------------------------------------------
		// Event handler for the table mouse down
		private void EventSinkService_NodeMouseDown( NNodeMouseEventArgs args )
		{
            NTableCell cell = args.Node as NTableCell;

			// If the pointer is not pointer to a cell just quit
			if (cell == null)
			{
				return;
			}

			// A game cell's grandparent is the game table; cells of the info table fail this test
			// and are ignored.
			if (cell.ParentNode.ParentNode != this.table)
			{
				return;
			}

			// Test
			if (cell.StyleSheetName != null && 
				cell.StyleSheetName != string.Empty &&
				this.CellClicked(cell))
			{

				// Update the UI
				this.UpdateInfo();

				// Check for victory
				string gameOverMessage = string.Empty;

				if (this.AllClear())
				{
					// Clearing the whole board doubles the score before the message and the
					// high-score check.
					score *= 2;

					gameOverMessage = "Congratulations you've cleared all cells !!!" + Environment.NewLine;
				}

				// Check for game over
				if (gameOverMessage == string.Empty && this.GameOver())
				{
					gameOverMessage = "Game Over !" + Environment.NewLine;
				}

                // Game over
                if (gameOverMessage != string.Empty)
                {
                    gameOverMessage += "Your score is " + this.score.ToString();

                    MessageBox.Show( gameOverMessage );
                }

                // Check for high score
                if (gameOverMessage != string.Empty && 
                    score > highScores.Scores[9].Score)
                {
                    using (frmInput frm = new frmInput())
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            highScores.Scores[9] = new NScore(frm.txtName.Text, score);

                            Array.Sort(highScores.Scores);

                            highScores.Save();

                            btnHighScores_Click(null, EventArgs.Empty);
                        }
                    }
                }
			}

			// Handled is set only for cells of the game table; the early returns above leave the
			// event unhandled.
			args.Handled = true;
		}

        //--------------------------------------------------------------------------
        // The new game has been clicked
        private void btnNewGame_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Start a new game ?",
                                "Question",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Reinitialize the document
                document = new NDrawingDocument();
                // The new document is given to the view, and InitDocument rebuilds the style
                // sheets, shapes, counts and score on it, and attaches the mouse handler.
                view.Document = document;

                // Init the document
                this.InitDocument();
            }
        }

        //--------------------------------------------------------------------------
        // The high scores button has been clicked
        private void btnHighScores_Click(object sender, EventArgs e)
        {
            using (frmHighScores frm = new frmHighScores(highScores))
            {
                frm.ShowDialog();
            }
        }

        //--------------------------------------------------------------------------
        // The about button has been clicked
        private void btnAbout_Click(object sender, EventArgs e)
        {
            using (frmAbout frm = new frmAbout())
            {
                frm.ShowDialog();
            }
        }

        #endregion

		#region Private Fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnNewGame;
        private System.Windows.Forms.ToolStripButton btnHighScores;
        private System.Windows.Forms.ToolStripButton btnAbout;
        private Nevron.Diagram.WinForm.NDrawingView view;
        private Nevron.Diagram.NDrawingDocument document;

        /// <summary>
        /// The game board; each cell's style sheet name is its colour, or empty once cleared.
        /// </summary>
        private NTableShape table;
        /// <summary>
        /// The side table showing the remaining count of each colour and the score.
        /// </summary>
        private NTableShape info;
        private int score;
        /// <summary>
        /// Remaining cells of each colour, indexed the same way as COLORS.
        /// </summary>
        private int[] cells;
        private NHighScores highScores;

        /// <summary>
        /// The order of this array fixes the style sheet indexes, the rows of the info table and
        /// the indexes of cells.
        /// </summary>
        static readonly AdvancedGradientScheme[] COLORS = 
            new AdvancedGradientScheme[] 
            { 
                AdvancedGradientScheme.Yellow, 
                AdvancedGradientScheme.Blue, 
                AdvancedGradientScheme.Red, 
                AdvancedGradientScheme.Green 
            };

		// Table rows
		const int TABLE_ROWS = 20;

		// Table columns
		const int TABLE_COLS = 15;

		// Cell text
		const string CELL_TEXT = " ";

        // High scores file
        const string HIGHSCORES_FILE = "Clickomania.xml";

	    #endregion
    }

    /// <summary>
    /// Holds information about the high scores
    /// </summary>
    public class NHighScores
    {
        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create the instance it fills.
        /// </summary>
        public NHighScores()
        {
            FileName = string.Empty;
        }

        /// <summary>
        /// Deserializes into a temporary instance and copies only its Scores. Any exception, such
        /// as a missing or malformed file, leaves ten default entries with a null name and a score
        /// of 0.
        /// </summary>
        public NHighScores(string fileName)
        {
            try
            {
                FileName = fileName;

                NHighScores data = null;

                using (StreamReader reader = new StreamReader(fileName))
                using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    XmlSerializer serializer = new XmlSerializer(GetType());

                    data = (NHighScores)serializer.Deserialize(xmlReader);
                }

                Scores = data.Scores;
            }
            catch
            {
                Scores = new NScore[10];
            }
        }

        /// <summary>
        /// Overwrites the file with this instance, including Scores. A failure is reported in a
        /// message box, not thrown.
        /// </summary>
        public void Save()
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(FileName))
                {
                    XmlSerializer serializer = new XmlSerializer(GetType());

                    serializer.Serialize(writer, this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("The high scores could not be saved." + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Builds an HTML table with one row per entry. Names are HTML-encoded, and a score of 0 is
        /// shown as blank text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = 
                new StringBuilder("<html><head></head><body>\r\n" + 
                                  "                  <table width=\"100%\" border=\"0\" cellspacing=\"2\" style=\"font-family:Arial;font-size:14px;white-space:nowrap; background-color:#FFCC99;\">\r\n" + 
                                  "                  <tr style=\"background-color:#3399FF; color:#FFFFFF; text-align:center\">\r\n" + 
                                  "                  <th style=\"width:10px\">No</th><th>Name</th><th style=\"width:40px\">Score</th></tr>");

            int i;
            int count = Scores.Length;

            for (i = 0; i < count; i++)
            {
                sb.AppendFormat("<tr><td style=\"text-align:right;font-weight:bold\">{0}</td><td style=\"padding-left:10px\">{1}</td><td>{2}</td></tr>",
                                i + 1, 
                                System.Net.WebUtility.HtmlEncode(Scores[i].Name), 
                                Scores[i].Score == 0 ? " " : Scores[i].Score.ToString());

                sb.AppendLine();
            }
            
            sb.Append("</table></body></html>");

            return sb.ToString();
        }

        [XmlArrayItem("Score")]
        public NScore[] Scores;

        /// <summary>
        /// This field is private, so XmlSerializer leaves it out of the saved file.
        /// </summary>
        private string FileName;
    }

    /// <summary>
    /// Holds information about a high score
    /// </summary>
    public struct NScore : IComparable<NScore>
    {
        #region Constructor

        public NScore(string name, int score)
        {
            Name = name;
            Score = score;
        }

        #endregion

        #region IComparable<NScore> Members

        /// <summary>
        /// The comparison is negated so Array.Sort places the highest score first.
        /// </summary>
        public int CompareTo(NScore other)
        {
            return -Score.CompareTo(other.Score);
        }

        #endregion

        #region Public Fields

        /// <summary>
        /// Both fields are written as XML attributes of each Score element.
        /// </summary>
        [XmlAttribute] public string Name;
        [XmlAttribute] public int Score;

        #endregion
    }
}
