/*
 * xUnit tests that drive the main form through its private members by reflection: they read the
 * board and info tables from the view's document, overwrite the board and the per-colour count
 * array, and invoke private button handlers or the event sink's internal mouse-down method.
 * Answering captures the modal dialogs an action opens and records each one's message or form
 * name. Board rows are written as strings of colour initials with '.' for empty, row 19 being the
 * bottom. Tests that save scores point the form at a fresh temporary file first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nevron.Diagram;
using Nevron.Diagram.WinForm;
using Xunit;

namespace Clickomania.Tests
{
    // Each test runs a real frmMain as Program starts it. Clicks reach it as the view hands them on,
    // through its document's event sink; dialogs are answered by a timer on the UI thread.
    public class GameTests
    {
        /// <summary>
        /// Colour names in the order of the form's count array and of info rows 1 to 4; a board
        /// letter is a name's first letter, which is unique among the four.
        /// </summary>
        static readonly string[] COLORS = { "Yellow", "Blue", "Red", "Green" };
        static readonly string NL = Environment.NewLine;

        [Fact]
        public void StartShowsAFullBoardAndItsCounts()
        {
            using (frmMain form = new frmMain())
            {
                AssertNewBoard(form);
            }
        }

        [Fact]
        public void ClearingAGroupScoresAndLetsCellsFallAndColumnsClose()
        {
            using (frmMain form = new frmMain())
            {
                // Column 0 holds R over B over B and column 1 a single B, so pressing [0, 19]
                // clears the three-cell blue group: R falls to the bottom, column 1 empties and
                // the G and Y columns close leftwards.
                SetBoard(form, "R..............", "B..............", "BBGYY..........");

                // No dialog may open, since the two Y cells still make a move.
                Assert.Empty(Click(form, Table(form)[0, 19]));

                Assert.Equal("RGYY...........", Row(form, 19));
                Assert.All(Enumerable.Range(0, 19), i => Assert.Equal("...............", Row(form, i)));
                // Counts left are Yellow 2, Blue 0, Red 1, Green 1; the expected 4 for three
                // cells, like 1 for two cells in the other tests, fits (n - 1) squared.
                Assert.Equal(new[] { "2", "0", "1", "1", "Score:" + NL + "4" }, InfoTexts(form));
            }
        }

        [Fact]
        public void LoneEmptyAndInfoPanelClicksChangeNothing()
        {
            using (frmMain form = new frmMain())
            {
                SetBoard(form, "R..............", "BB.............");
                // All 20 rows followed by the five info texts, compared whole after the three
                // presses.
                string[] before = Enumerable.Range(0, 20).Select(i => Row(form, i)).Concat(InfoTexts(form)).ToArray();

                // A lone R, an empty cell and an info panel cell: none may open a dialog or change
                // the board or the counts.
                Assert.Empty(Click(form, Table(form)[0, 18]));
                Assert.Empty(Click(form, Table(form)[5, 19]));
                Assert.Empty(Click(form, Info(form)[0, 1]));

                Assert.Equal(before, Enumerable.Range(0, 20).Select(i => Row(form, i)).Concat(InfoTexts(form)));
            }
        }

        [Fact]
        public void NoMoveLeftIsGameOverAndCancelSavesNoScore()
        {
            using (frmMain form = new frmMain())
            {
                string file = UseHighScoresFile(form);
                SetBoard(form, "R..............", "BB.............");

                // Clearing BB leaves one R with no partner, so the game ends with 1 point; the
                // message box is answered OK and the name dialog cancelled.
                List<string> dialogs = Click(form, Table(form)[0, 19], Press("OK"), f => f.CancelButton.PerformClick());

                Assert.Equal(new[] { "Game Over !" + NL + "Your score is 1", "frmInput" }, dialogs);
                // No scores were passed to UseHighScoresFile, so the file could only exist if
                // cancelling the name dialog had still saved.
                Assert.False(File.Exists(file));
            }
        }

        [Fact]
        public void ClearingAllDoublesTheScoreAndANewHighScoreIsSavedSortedAndShown()
        {
            using (frmMain form = new frmMain())
            {
                string file = UseHighScoresFile(form, new NScore("Bob", 5), new NScore("Cy", 1));
                SetBoard(form, "BB.............");

                // Clearing the only pair empties the board: 1 point, doubled to 2, beats Cy's 1,
                // so the name dialog opens; Ann is entered and the table shown afterwards is
                // closed.
                List<string> dialogs = Click(form, Table(form)[1, 19], Press("OK"), f =>
                {
                    ((frmInput)f).txtName.Text = "Ann";
                    f.AcceptButton.PerformClick();
                }, f => f.CancelButton.PerformClick());

                Assert.Equal(new[] { "Congratulations you've cleared all cells !!!" + NL + "Your score is 2", "frmInput", "frmHighScores" }, dialogs);
                // Reloaded from the file, Ann's 2 sits between Bob's 5 and Cy's 1, so the saved
                // table is ordered highest first.
                Assert.Equal(new[] { "Bob 5", "Ann 2", "Cy 1" }, new NHighScores(file).Scores.Take(3).Select(s => s.Name + " " + s.Score));
            }
        }

        [Fact]
        public void HighScoresFileLoadsBackAndAMissingOrMalformedOneGivesTenEmptyEntries()
        {
            string file = Path.GetTempFileName();
            // Cut off inside an element, so the file cannot be parsed as XML.
            File.WriteAllText(file, "<NHighScores><Scores><Score");
            NHighScores table = new NHighScores(file);
            Assert.Equal(10, table.Scores.Length);
            Assert.All(table.Scores, s => Assert.Equal(0, s.Score));
            Assert.Equal(10, new NHighScores(file + ".missing").Scores.Length);

            table.Scores[0] = new NScore("Ann", 7);
            table.Save();
            NHighScores loaded = new NHighScores(file);

            // The second entry has no name, so it prints as " 0".
            Assert.Equal(new[] { "Ann 7", " 0" }, loaded.Scores.Take(2).Select(s => s.Name + " " + s.Score));
            Assert.Equal(10, loaded.Scores.Length);
            string html = loaded.ToString();
            // Splitting on "<tr><td" gives one piece more than there are rows, hence the - 1; each
            // of the ten entries is one row.
            Assert.Equal(10, html.Split(new[] { "<tr><td" }, StringSplitOptions.None).Length - 1);
            Assert.Contains(">1</td><td style=\"padding-left:10px\">Ann</td><td>7</td>", html);
            // An entry with a score of 0 shows a space in the score column.
            Assert.Contains(">2</td><td style=\"padding-left:10px\"></td><td> </td>", html);
            File.Delete(file);
        }

        [Fact]
        public void NewGameAnsweredNoKeepsTheGameAndYesStartsAnother()
        {
            using (frmMain form = new frmMain())
            {
                SetBoard(form, "BB.............");
                // The test expects a new game to bring a new document, so the document's identity
                // tells whether one started.
                NDrawingDocument before = View(form).Document;

                Assert.Equal(new[] { "Start a new game ?" }, Answering(() => Call(form, "btnNewGame_Click"), Press("No")));
                Assert.Same(before, View(form).Document);
                Assert.Equal("BB.............", Row(form, 19));

                Assert.Equal(new[] { "Start a new game ?" }, Answering(() => Call(form, "btnNewGame_Click"), Press("Yes")));
                Assert.NotSame(before, View(form).Document);
                AssertNewBoard(form);
            }
        }

        [Fact]
        public void HighScoresAndAboutOpenTheirDialogsAndEscapeClosesThem()
        {
            using (frmMain form = new frmMain())
            {
                // Escape is played by clicking each dialog's CancelButton, which in frmAbout is
                // its OK button.
                Action<Form> escape = f => f.CancelButton.PerformClick();

                List<string> dialogs = Answering(() =>
                {
                    Call(form, "btnHighScores_Click");
                    Call(form, "btnAbout_Click");
                }, escape, escape);

                Assert.Equal(new[] { "frmHighScores", "frmAbout" }, dialogs);
            }
        }

        //--------------------------------------------------------------------------
        // Helpers

        static void AssertNewBoard(frmMain form)
        {
            NTableShape table = Table(form);
            Assert.Equal(15, table.ColumnCount);
            Assert.Equal(20, table.RowCount);

            string board = string.Concat(Enumerable.Range(0, 20).Select(i => Row(form, i)));
            Assert.DoesNotContain(".", board);

            // Counts each colour's initial on the board in COLORS order; with no cell empty, the
            // four counts must sum to 15 × 20 = 300.
            string[] expected = COLORS.Select(c => board.Count(x => x == c[0]).ToString()).ToArray();
            Assert.Equal(expected.Concat(new[] { "Score:" + NL + "0" }), InfoTexts(form));
            Assert.Equal(300, expected.Sum(int.Parse));
        }

        static NDrawingView View(frmMain form)
        {
            // GetField gives null for a name that is not there, so renaming the field makes every
            // test throw here.
            return (NDrawingView)typeof(frmMain).GetField("view", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        // The board is the first shape of the view's document, the info panel the second.
        static NTableShape Table(frmMain form)
        {
            return (NTableShape)View(form).Document.ActiveLayer.GetChildAt(0);
        }

        static NTableShape Info(frmMain form)
        {
            return (NTableShape)View(form).Document.ActiveLayer.GetChildAt(1);
        }

        static string Row(frmMain form, int row)
        {
            NTableShape table = Table(form);
            // One character per column: '.' for a cell with no style sheet name, else the name's
            // first letter, e.g. "Blue" gives 'B'.
            return string.Concat(Enumerable.Range(0, 15).Select(j => string.IsNullOrEmpty(table[j, row].StyleSheetName) ? '.' : table[j, row].StyleSheetName[0]));
        }

        static string[] InfoTexts(frmMain form)
        {
            NTableShape info = Info(form);
            // Column 1 of info rows 1 to 4 holds the per-colour counts and cell [0, 5] the score
            // text, five strings in all.
            return Enumerable.Range(1, 4).Select(i => info[1, i].Text).Concat(new[] { info[0, 5].Text }).ToArray();
        }

        // Sets the bottom rows of the board, one letter a colour and '.' for empty, and the counts.
        static void SetBoard(frmMain form, params string[] rows)
        {
            NTableShape table = Table(form);
            // An array is returned by reference, so clearing and incrementing it here changes the
            // counts the form itself uses.
            int[] cells = (int[])typeof(frmMain).GetField("cells", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            Array.Clear(cells, 0, cells.Length);

            for (int i = 0; i < 20; i++)
            {
                // With two rows given, board rows 0 to 17 are empty and rows 18 and 19 take
                // rows[0] and rows[1]; each given row needs at least 15 characters, or row[j]
                // throws.
                string row = i < 20 - rows.Length ? new string('.', 15) : rows[i - 20 + rows.Length];

                for (int j = 0; j < 15; j++)
                {
                    // FindIndex gives -1 for '.' or any other letter, which leaves the cell empty
                    // and uncounted.
                    int color = Array.FindIndex(COLORS, c => c[0] == row[j]);
                    table[j, i].StyleSheetName = color < 0 ? string.Empty : COLORS[color];
                    if (color >= 0) cells[color]++;
                }
            }
        }

        // Points the game at a high scores file of its own, holding the given scores if any.
        static string UseHighScoresFile(frmMain form, params NScore[] scores)
        {
            // A GUID name keeps each test's file apart from the others.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // With no scores the file is not written, which
            // NoMoveLeftIsGameOverAndCancelSavesNoScore relies on.
            if (scores.Length > 0)
            {
                NHighScores saved = new NHighScores(file);
                // The given scores fill the first places in order; the rest stay as the table read
                // them from the file that did not yet exist.
                scores.CopyTo(saved.Scores, 0);
                saved.Save();
            }

            // Replaces the form's table, so the game reads and writes this file, as the later
            // asserts expect.
            typeof(frmMain).GetField("highScores", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, new NHighScores(file));
            return file;
        }

        static void Call(frmMain form, string handler)
        {
            // Handlers get a null sender and empty arguments, so they must not depend on either;
            // an exception they throw comes out wrapped in a TargetInvocationException.
            typeof(frmMain).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        // Hands a press on the cell to the document as the view does, and answers the dialogs.
        static List<string> Click(frmMain form, NTableCell cell, params Action<Form>[] answers)
        {
            NEventSinkService sink = View(form).Document.EventSinkService;
            // OnNodeMouseDown is internal, so it is reached by reflection; this skips the view's
            // hit test and left-button check and hands the cell straight to the form's handler.
            MethodInfo raise = typeof(NEventSinkService).GetMethod("OnNodeMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
            return Answering(() => raise.Invoke(sink, new object[] { cell }), answers);
        }

        static Action<Form> Press(string text)
        {
            // Finds a button by caption, e.g. "Yes" or "OK"; First throws if the dialog has none.
            return f => f.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        // Runs the action and answers each dialog it opens in turn; one beyond the answers is
        // cancelled, so that no test hangs. Returns each dialog's message, or its form's name.
        static List<string> Answering(Action action, params Action<Form>[] answers)
        {
            List<string> seen = new List<string>();
            // Dialogs already handled, so one still closing is not answered again on a later tick.
            HashSet<Form> answered = new HashSet<Form>();

            // A Windows Forms timer ticks on the UI thread, and its ticks also run inside a modal
            // dialog's message loop, so a dialog is answered while ShowDialog blocks the action.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // At most one new dialog per tick; one opened after it, such as frmInput after
                    // the message box, is picked up on a later tick.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                    if (dialog == null) return;

                    answered.Add(dialog);
                    FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    seen.Add(message != null ? (string)message.GetValue(dialog) : dialog.GetType().Name);

                    // The n-th dialog seen gets answers[n - 1]; e.g. with two answers a third
                    // dialog is cancelled.
                    if (seen.Count <= answers.Length) answers[seen.Count - 1](dialog);
                    else dialog.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                // Runs synchronously and returns only once every dialog it opened has closed;
                // leaving the using block disposes the timer, which stops it.
                action();
            }

            return seen;
        }
    }
}
