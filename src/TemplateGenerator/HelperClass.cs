/*
 * Builds and maintains the Template Generator's sheet and column editors, then writes the finished
 * template to SQL Server. Each sheet is an IndexedGroupBox in a FlowLayoutPanel and each column is
 * an IndexedTabPage in a DraggableTabControl. Children are always found by fixed child index, and
 * the sheet number, column number and saved database id are kept as digit runs in control names,
 * which NthNumberIndexAndLength parses. The Collect methods copy the UI into a shared List<Sheet>
 * keyed by 1-based SheetPositionIndex, and the Restore methods rebuild the UI from it. The
 * deleted-id lists that the UI fills are later read by CleanUpDeletedItems, alongside the
 * CreateOrUpdate methods that issue SQL and metadata calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using Lannoza.Properties;

namespace Lannoza.TemplateGenerator
{
    /// <summary>
    /// Holds only static helpers and keeps no state of its own. Every panel, counter TextBox,
    /// tooltip and id list it works on is passed in by the caller, and lambdas wired here keep
    /// references to them for as long as the created controls live.
    /// </summary>
    internal class HelperClass
    {
        /// <summary>
        /// Scans input once and returns the start index and length of the nrOccurrence-th run of
        /// consecutive digits, counting from 1. For "gbSheet3Id42" and 2, the runs are "3" at index
        /// 7 and "42" at index 10, so the result is [10, 2]. When there are fewer runs than asked
        /// for, the result stays [-1, 0].
        /// </summary>
        public static List<int> NthNumberIndexAndLength(int nrOccurrence, string input)
        {
            var sheetOrCol = -1;
            var length = 0;
            // Starting at -2 means a digit at index 0 is seen as a new run, because -2 never
            // equals i - 1. A start value of -1 would count that digit as the continuation of a
            // run that does not exist.
            var lastNumberIndex = -2;
            var countNthNumber = 0;

            for (var i = 0; i < input.Length; ++i)
            {
                if (char.IsDigit(input[i]))
                {
                    // A digit whose left neighbour was not a digit starts a new run. Only the run
                    // being searched for records a start and a length; later digits of that run
                    // extend the length through the else branch.
                    if (lastNumberIndex != i - 1)
                    {
                        ++countNthNumber;
                        if (countNthNumber == nrOccurrence)
                        {
                            sheetOrCol = i;
                            length = 1;
                        }
                    }
                    else if ((lastNumberIndex == i - 1) && (countNthNumber == nrOccurrence)) ++length;
                    // Updated for every digit, whichever run it belongs to, so that run boundaries
                    // are detected for all runs and not only for the target run.
                    lastNumberIndex = i;
                }
            }

            // Element 0 is the start index and element 1 is the length; callers pass them straight
            // to Substring.
            return new List<int> { sheetOrCol, length };
        }

        /// <summary>
        /// Returns the digit text of the index-th number in input. Control names built in this file
        /// encode numbers in a fixed order: "gbSheet3Id42" gives the sheet at 1 and the table id at
        /// 2, while "tpSheet2col5Id17" and "lviSheet2col5Id0" give the sheet, column and id at 1, 2
        /// and 3. If input has too few numbers, Substring(-1, 0) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string ResolveSheetOrColNr(int index, string input)
        {
            var indexes = NthNumberIndexAndLength(index, input);
            return input.Substring(indexes[0], indexes[1]);
        }

        /// <summary>
        /// Cuts off the first five characters, which hold the "Data." schema prefix in names built
        /// elsewhere in this file. For "Data.Orders__12", true gives "Orders__12", which is the
        /// form used in the key column and PK names, and false gives "Orders". The false path needs
        /// "__" at or after index 5, or Substring throws.
        /// </summary>
        public static string TableShortName(string tableSQLName, bool getPKstyleName)
        {
            string tableShortName;

            if (getPKstyleName) tableShortName = tableSQLName.Substring(5, tableSQLName.Length - 5);
            else tableShortName = tableSQLName.Substring(5, tableSQLName.IndexOf("__") - 5);

            return tableShortName;
        }

        /// <summary>
        /// Mono raises a step page's Enter when the step is selected and again whenever focus moves
        /// into the page; true for those repeats, so each step is set up once per visit.
        /// </summary>
        public static bool StepAlreadyEntered(TabPage step)
        {
            // The TabControl's Tag remembers the last step entered. The marker is replaced only
            // when a different step is entered, so coming back to a step after visiting another
            // one sets it up again.
            if (step.Parent.Tag == step) return true;
            step.Parent.Tag = step;
            return false;
        }

        /// <summary>
        /// Asks for confirmation and closes parentForm only on Yes; No leaves the form and its
        /// unsaved state as they are.
        /// </summary>
        public static void CancelButtonClick(Form parentForm)
        {
            var result = MessageBox.Show("Are You sure you want to exit Template Generator?\r\nAll changes will be discarded.",
                "Exit Template Generator", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes) return;
            parentForm.Close();
        }

        /// <summary>
        /// Creates one sheet row, appends it to parentPanel and increments the count in
        /// numberOfSheets. sheetNumber must parse as an integer, and sheetTableID is the saved
        /// table id, with "0" for a sheet that is not yet saved. The lists and controls passed in
        /// are captured by the row's handlers, so later moves and deletes act on the caller's own
        /// sheetsConfigs and deletedSheetTableIDs.
        /// </summary>
        public static void AddSheetGroupBoxUI(string sheetNumber,
                                              string sheetTableID,
                                              FlowLayoutPanel parentPanel,
                                              ToolTip universalTooltip,
                                              ToolTip ttMouseHover,
                                              List<int> deletedSheetTableIDs,
                                              List<Sheet> sheetsConfigs,
                                              TextBox numberOfSheets,
                                              bool parentIsEditor,
                                              ErrorProvider errorProvider)
        {
            // Layout stays suspended until the end, so the panel does not reflow after each child
            // is added; the matching ResumeLayout comes before the scroll.
            parentPanel.SuspendLayout();

            // Children are added in a fixed order that later code relies on: 0 name label, 1 name
            // box, 2 description label, 3 description box, 4 protected checkbox, 5 input-type
            // label, 6 input-type combo, 7 up, 8 down, 9 delete, and 10 the optional protection
            // warning. IndexedGroupBox keeps ErrorProvider icons behind these.
            var gbSheetI = new IndexedGroupBox();
            gbSheetI.Size = new Size(750, 66);
            // Only the first two numbers in this name are parsed. The second, the table id, is
            // what RemoveSpecificSheetGroupBoxUI and CollectSheetSettings read back, so the name
            // must travel with the sheet's data whenever rows swap.
            gbSheetI.Name = "gbSheet" + sheetNumber + "Id" + sheetTableID;
            gbSheetI.Text = "Sheet " + sheetNumber + " Config";
            // The lambda captures the universalTooltip parameter variable itself. The Leave
            // handler below assigns new ToolTips to that same variable, so disposing the row
            // disposes whichever tooltip was created last.
            gbSheetI.Disposed += (sender, e) =>
            {
                universalTooltip?.Dispose();
            };

            var lblSheetIName = new Label();
            lblSheetIName.Name = "lblSheet" + sheetNumber + "Name";
            lblSheetIName.Text = "Name:";
            lblSheetIName.AutoSize = true;
            gbSheetI.Controls.Add(lblSheetIName);
            lblSheetIName.Location = new Point(6, 32);

            var tbSheetIName = new TextBox();
            tbSheetIName.Name = "tbSheet" + sheetNumber + "Name";
            tbSheetIName.Size = new Size(100, 22);
            gbSheetI.Controls.Add(tbSheetIName);
            tbSheetIName.Location = new Point(46, 29);
            // Validates the name when focus leaves the box and only warns; the invalid text stays
            // and focus still moves on.
            tbSheetIName.Leave += (sender, e) =>
            {
                if (!InputValidation.IsValidSQLName(((TextBox)sender).Text))
                {
                    parentPanel.SuspendLayout();
                    // Scrolls the group box that owns the offending TextBox into view before the
                    // balloon is shown next to it.
                    var gbSheetToScroll = parentPanel.Controls[parentPanel.Controls.IndexOf(((TextBox)sender).Parent)] as GroupBox;
                    parentPanel.ScrollControlIntoView(gbSheetToScroll);
                    parentPanel.ResumeLayout();

                    // The previous balloon is disposed and a new ToolTip is built, so at most one
                    // error balloon from this row is live at a time. The Show with an empty text
                    // and zero duration comes before the real message, which lasts two seconds.
                    universalTooltip?.Dispose();
                    universalTooltip = new ToolTip();
                    universalTooltip.IsBalloon = true;
                    universalTooltip.ToolTipIcon = ToolTipIcon.Error;
                    universalTooltip.ToolTipTitle = "Invalid Sheet name";
                    universalTooltip.ShowAlways = false;
                    universalTooltip.Show(string.Empty, (TextBox)sender, 0);
                    universalTooltip.Show("Sheet Name must begin with a letter.", (TextBox)sender, 2000);
                }
            };

            var lblSheetIDesc = new Label();
            lblSheetIDesc.Name = "lblSheet" + sheetNumber + "Desc";
            lblSheetIDesc.Text = "Description:";
            lblSheetIDesc.AutoSize = true;
            gbSheetI.Controls.Add(lblSheetIDesc);
            lblSheetIDesc.Location = new Point(160, 32);

            var tbSheetIDesc = new TextBox();
            tbSheetIDesc.Name = "tbSheet" + sheetNumber + "Desc";
            tbSheetIDesc.Size = new Size(100, 22);
            gbSheetI.Controls.Add(tbSheetIDesc);
            tbSheetIDesc.Location = new Point(226, 29);

            var ckSheetIIsProtected = new CheckBox();
            ckSheetIIsProtected.Name = "ckSheet" + sheetNumber + "IsProtected";
            ckSheetIIsProtected.Text = "Protected Sheet";
            ckSheetIIsProtected.AutoSize = true;
            // Checking adds a warning icon that, being added after the ten fixed children, lands
            // at index 10. Unchecking removes whatever sits at index 10, which holds only while
            // the icon was added by an earlier check.
            ckSheetIIsProtected.CheckedChanged += (sender, e) =>
            {
                if (((CheckBox)sender).Checked)
                {
                    var pbSheetIProtectedWarning = new PictureBox();
                    // Takes the single character after "ckSheet", which is seven characters long,
                    // so for the checkbox "ckSheet3IsProtected" this is "3". For sheet 12 it would
                    // be "1".
                    pbSheetIProtectedWarning.Name = "pbSheet" + ((CheckBox)sender).Name.Substring(7, 1) + "ProtectedWarning";
                    pbSheetIProtectedWarning.Image = Resources.StatusSecurityWarning_16x;
                    pbSheetIProtectedWarning.Size = new Size(16, 16);
                    ((CheckBox)sender).Parent.Controls.Add(pbSheetIProtectedWarning);
                    pbSheetIProtectedWarning.Location = new Point(331, 30);
                    // Each check creates a new icon with its own hover handler. All of them share
                    // the single ttMouseHover passed in, so the last warning shown wins.
                    pbSheetIProtectedWarning.MouseHover += (sender1, e1) =>
                    {
                        ttMouseHover.ToolTipIcon = ToolTipIcon.Warning;
                        ttMouseHover.ToolTipTitle = "Warning";
                        ttMouseHover.Show(string.Empty, (PictureBox)sender1, 0);
                        ttMouseHover.Show("When creating a protected sheet you will not be able to add new data to it, unless manually unprotecting cells in Excel.",
                            (PictureBox)sender1, 3000);
                    };
                }
                else if (!((CheckBox)sender).Checked)
                {
                    // Index 10 is the slot right after the delete button (index 9).
                    // IndexedControls moves ErrorProvider windows behind it, so an error icon on
                    // the name box does not take this slot.
                    var pbSheetIWarningToRemove = ((CheckBox)sender).Parent.Controls[10];
                    if (pbSheetIWarningToRemove != null)
                    {
                        ((CheckBox)sender).Parent.Controls.Remove(pbSheetIWarningToRemove);
                        pbSheetIWarningToRemove.Dispose();
                    }
                }
            };
            // Added fifth, so the checkbox is child 4, the index MoveSheetUp, MoveSheetDown and
            // CollectSheetSettings cast to CheckBox.
            gbSheetI.Controls.Add(ckSheetIIsProtected);
            ckSheetIIsProtected.Location = new Point(351, 31);

            var lblSheetIInputType = new Label();
            lblSheetIInputType.Name = "lblSheet" + sheetNumber + "InputType";
            lblSheetIInputType.Text = "Input area:";
            lblSheetIInputType.AutoSize = true;
            gbSheetI.Controls.Add(lblSheetIInputType);
            lblSheetIInputType.Location = new Point(461, 32);

            var cbSheetIInputType = new ComboBox();
            cbSheetIInputType.Name = "cbSheet" + sheetNumber + "InputType";
            cbSheetIInputType.Size = new Size(95, 24);
            cbSheetIInputType.Items.Add("Table");
            cbSheetIInputType.Items.Add("Named Range");
            // Index 0 is "Table" and 1 is "Named Range". The index itself is stored as
            // SheetInputAreaTypeId, and CreateOrUpdateDataTables maps 0 to 1 and anything else to
            // 0.
            cbSheetIInputType.SelectedIndex = 0;
            cbSheetIInputType.DropDownStyle = ComboBoxStyle.DropDownList;
            gbSheetI.Controls.Add(cbSheetIInputType);
            cbSheetIInputType.Location = new Point(524, 29);

            var btnMoveSheetIUp = new Button();
            btnMoveSheetIUp.Name = "btnMoveSheet" + sheetNumber + "Up";
            btnMoveSheetIUp.AutoSize = false;
            btnMoveSheetIUp.Size = new Size(24, 24);
            btnMoveSheetIUp.TextAlign = ContentAlignment.MiddleRight;
            btnMoveSheetIUp.ImageAlign = ContentAlignment.MiddleLeft;
            btnMoveSheetIUp.Image = Resources.Upload_16x;
            btnMoveSheetIUp.Enabled = true;
            btnMoveSheetIUp.Click += (sender, e) =>
            {
                // The top row (panel index 0) has nothing above it and is ignored. Other rows pass
                // their 1-based position, so the row at panel index 2 calls MoveSheetUp with 3.
                var gbSheetWhoseUpButtonIsClicked = ((Button)sender).Parent as GroupBox;
                if (parentPanel.Controls.IndexOf(gbSheetWhoseUpButtonIsClicked) != 0)
                {
                    MoveSheetUp(parentPanel, parentPanel.Controls.IndexOf(gbSheetWhoseUpButtonIsClicked) + 1, sheetsConfigs, errorProvider);
                }
            };
            gbSheetI.Controls.Add(btnMoveSheetIUp);
            btnMoveSheetIUp.Location = new Point(635, 27);

            var btnMoveSheetIDown = new Button();
            btnMoveSheetIDown.Name = "btnMoveSheet" + sheetNumber + "Down";
            btnMoveSheetIDown.AutoSize = false;
            btnMoveSheetIDown.Size = new Size(24, 24);
            btnMoveSheetIDown.TextAlign = ContentAlignment.MiddleRight;
            btnMoveSheetIDown.ImageAlign = ContentAlignment.MiddleLeft;
            btnMoveSheetIDown.Image = Resources.Download_16x;
            // A new row is always appended last, so its down button starts disabled.
            btnMoveSheetIDown.Enabled = false;
            if (Convert.ToInt32(sheetNumber) > 1)
            {
                // This runs before the new box is added, so Count - 1 is still the previous last
                // row; its down button (child 8) is enabled because a row now follows it.
                parentPanel.Controls[parentPanel.Controls.Count - 1].Controls[8].Enabled = true;
            }
            btnMoveSheetIDown.Click += (sender, e) =>
            {
                var gbSheetWhoseDownButtonIsClicked = ((Button)sender).Parent as GroupBox;
                // The last row cannot move down; others pass their 1-based position, and
                // MoveSheetDown swaps them with the row below.
                if (parentPanel.Controls.IndexOf(gbSheetWhoseDownButtonIsClicked) != parentPanel.Controls.Count - 1)
                {
                    MoveSheetDown(parentPanel, parentPanel.Controls.IndexOf(gbSheetWhoseDownButtonIsClicked) + 1, sheetsConfigs, errorProvider);
                }
            };
            gbSheetI.Controls.Add(btnMoveSheetIDown);
            btnMoveSheetIDown.Location = new Point(664, 27);

            var btnDeleteSheetI = new Button();
            btnDeleteSheetI.Name = "btnSheet" + sheetNumber + "Delete";
            btnDeleteSheetI.AutoSize = false;
            btnDeleteSheetI.Size = new Size(24, 24);
            btnDeleteSheetI.TextAlign = ContentAlignment.MiddleRight;
            btnDeleteSheetI.ImageAlign = ContentAlignment.MiddleLeft;
            btnDeleteSheetI.Image = Resources.Cancel_16x;
            btnDeleteSheetI.Enabled = true;
            btnDeleteSheetI.Click += (sender, e) =>
            {
                // Refuses to delete when this is the only row, so a template never ends up with
                // zero sheets.
                if (parentPanel.Controls.Count == 1)
                {
                    MessageBox.Show("Each template must contain at least one sheet.",
                        "Cannot delete sheet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                var gbSheetWhereDeleteButtonIsClicked = ((Button)sender).Parent as GroupBox;

                // In the editor a sheet may already hold saved data, so removal needs a Yes. In
                // the generator it is removed at once; both paths pass the same 1-based position.
                if (parentIsEditor)
                {
                    var confirmDeleteResult = MessageBox.Show("Are You sure you want to delete this sheet?" +
                                            "\r\nYou will lose all data that has been previously saved inside the sheet.",
                        "Confirm Sheet Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (confirmDeleteResult != DialogResult.Yes) return;

                    RemoveSpecificSheetGroupBoxUI(parentPanel, parentPanel.Controls.IndexOf(gbSheetWhereDeleteButtonIsClicked) + 1, deletedSheetTableIDs, sheetsConfigs, numberOfSheets);
                }
                else
                {
                    RemoveSpecificSheetGroupBoxUI(parentPanel, parentPanel.Controls.IndexOf(gbSheetWhereDeleteButtonIsClicked) + 1, deletedSheetTableIDs, sheetsConfigs, numberOfSheets);
                }
            };
            gbSheetI.Controls.Add(btnDeleteSheetI);
            btnDeleteSheetI.Location = new Point(693, 27);

            // From here on the new box is the panel's last child, so Controls[Count - 1] below
            // refers to it.
            parentPanel.Controls.Add(gbSheetI);

            // The first sheet has no row above it, so its up button (child 7) is disabled.
            if (Convert.ToInt32(sheetNumber) == 1)
            {
                parentPanel.Controls[parentPanel.Controls.Count - 1].Controls[7].Enabled = false;
            }
            // A lone first sheet gets its delete button (child 9) disabled. Adding any later sheet
            // re-enables delete on the first row, which was disabled while it was alone.
            if (Convert.ToInt32(sheetNumber) == 1)
            {
                parentPanel.Controls[parentPanel.Controls.Count - 1].Controls[9].Enabled = false;
            }
            else parentPanel.Controls[0].Controls[9].Enabled = true;

            // numberOfSheets doubles as the running sheet count that other methods compare
            // positions against. Its text must parse as an integer.
            var totalNumberOfSheets = Convert.ToInt32(numberOfSheets.Text);
            numberOfSheets.Text = (totalNumberOfSheets + 1).ToString();

            parentPanel.ResumeLayout();
            // Scrolling happens after ResumeLayout so the new box already has its final position.
            parentPanel.ScrollControlIntoView(gbSheetI);
        }

        /// <summary>
        /// Swaps the row at 1-based position sheetToMoveUp with the row above it by exchanging
        /// their contents, not the controls themselves. Values are read from both rows first and
        /// then written crosswise. Each box's Text, "Sheet N Config", is not touched, so captions
        /// stay positional. Both rows must exist, which the up button handler ensures by skipping
        /// the top row.
        /// </summary>
        public static void MoveSheetUp(FlowLayoutPanel parentPanel, int sheetToMoveUp, List<Sheet> sheetsConfigs, ErrorProvider errorProvider)
        {
            var sheetUp = new Sheet();
            var gbSheetWhoseUpButtonIsClicked = parentPanel.Controls[sheetToMoveUp - 1] as GroupBox;
            // The box Name carries the table id, so it is swapped along with the values; otherwise
            // a saved sheet's id would stay at the old position.
            var sheetWhoseUpButtonIsClickedName = gbSheetWhoseUpButtonIsClicked.Name;
            sheetUp.SheetName = gbSheetWhoseUpButtonIsClicked.Controls[1].Text;
            sheetUp.SheetDescription = gbSheetWhoseUpButtonIsClicked.Controls[3].Text;
            sheetUp.SheetIsProtected = ((CheckBox)gbSheetWhoseUpButtonIsClicked.Controls[4]).Checked;
            sheetUp.SheetInputAreaTypeId = ((ComboBox)gbSheetWhoseUpButtonIsClicked.Controls[6]).SelectedIndex;
            sheetUp.SheetPositionIndex = sheetToMoveUp;
            // ErrorProvider messages are copied too, so an error marker moves with the text it
            // refers to rather than staying on the position.
            var sheetUpNameErr = errorProvider.GetError(gbSheetWhoseUpButtonIsClicked.Controls[1]);
            var sheetUpDescErr = errorProvider.GetError(gbSheetWhoseUpButtonIsClicked.Controls[3]);

            var sheetDown = new Sheet();
            var gbSheetAboveOneWhoseUpButtonIsClicked = parentPanel.Controls[sheetToMoveUp - 2] as GroupBox;
            var sheetDownName = gbSheetAboveOneWhoseUpButtonIsClicked.Name;
            sheetDown.SheetName = gbSheetAboveOneWhoseUpButtonIsClicked.Controls[1].Text;
            sheetDown.SheetDescription = gbSheetAboveOneWhoseUpButtonIsClicked.Controls[3].Text;
            sheetDown.SheetIsProtected = ((CheckBox)gbSheetAboveOneWhoseUpButtonIsClicked.Controls[4]).Checked;
            sheetDown.SheetInputAreaTypeId = ((ComboBox)gbSheetAboveOneWhoseUpButtonIsClicked.Controls[6]).SelectedIndex;
            sheetDown.SheetPositionIndex = sheetToMoveUp - 1;
            var sheetDownNameErr = errorProvider.GetError(gbSheetAboveOneWhoseUpButtonIsClicked.Controls[1]);
            var sheetDownDescErr = errorProvider.GetError(gbSheetAboveOneWhoseUpButtonIsClicked.Controls[3]);

            parentPanel.SuspendLayout();

            // Writing Checked raises CheckedChanged when the value differs, which adds or removes
            // the protection warning icon at child 10 so it matches the new contents.
            parentPanel.Controls[sheetToMoveUp - 2].Name = sheetWhoseUpButtonIsClickedName;

            parentPanel.Controls[sheetToMoveUp - 2].Controls[1].Text = sheetUp.SheetName;
            parentPanel.Controls[sheetToMoveUp - 2].Controls[3].Text = sheetUp.SheetDescription;
            ((CheckBox)parentPanel.Controls[sheetToMoveUp - 2].Controls[4]).Checked = sheetUp.SheetIsProtected;
            ((ComboBox)parentPanel.Controls[sheetToMoveUp - 2].Controls[6]).SelectedIndex = sheetUp.SheetInputAreaTypeId;
            errorProvider.SetError(parentPanel.Controls[sheetToMoveUp - 2].Controls[1], sheetUpNameErr);
            errorProvider.SetError(parentPanel.Controls[sheetToMoveUp - 2].Controls[3], sheetUpDescErr);

            parentPanel.Controls[sheetToMoveUp - 1].Name = sheetDownName;

            parentPanel.Controls[sheetToMoveUp - 1].Controls[1].Text = sheetDown.SheetName;
            parentPanel.Controls[sheetToMoveUp - 1].Controls[3].Text = sheetDown.SheetDescription;
            ((CheckBox)parentPanel.Controls[sheetToMoveUp - 1].Controls[4]).Checked = sheetDown.SheetIsProtected;
            ((ComboBox)parentPanel.Controls[sheetToMoveUp - 1].Controls[6]).SelectedIndex = sheetDown.SheetInputAreaTypeId;
            errorProvider.SetError(parentPanel.Controls[sheetToMoveUp - 1].Controls[1], sheetDownNameErr);
            errorProvider.SetError(parentPanel.Controls[sheetToMoveUp - 1].Controls[3], sheetDownDescErr);

            parentPanel.ResumeLayout();

            // Swaps the matching configs by position through a temporary -99. For sheetToMoveUp =
            // 3, the config at 3 becomes -99, the config at 2 becomes 3, and then -99 becomes 2.
            // Without the placeholder, the second lookup would find the first config again.
            if (sheetsConfigs.Count > 0)
            {
                var sheetToMove = sheetsConfigs.Where(s => s.SheetPositionIndex == sheetToMoveUp).FirstOrDefault();
                // Either config may be missing, for example when this sheet has not been collected
                // yet; each step is then skipped, and only the present one is renumbered.
                if (sheetToMove != null) sheetToMove.SheetPositionIndex = -99;

                var sheetToPush = sheetsConfigs.Where(s => s.SheetPositionIndex == sheetToMoveUp - 1).FirstOrDefault();
                if (sheetToPush != null) sheetToPush.SheetPositionIndex = sheetToMoveUp;

                if (sheetToMove != null) sheetToMove.SheetPositionIndex = sheetToMoveUp - 1;
            }
        }

        /// <summary>
        /// Mirror of MoveSheetUp: exchanges the contents, names and error texts of the row at
        /// 1-based position sheetToMoveDown (panel index sheetToMoveDown - 1) and the row below it
        /// (panel index sheetToMoveDown). The down button handler ensures the lower row exists.
        /// </summary>
        public static void MoveSheetDown(FlowLayoutPanel parentPanel, int sheetToMoveDown, List<Sheet> sheetsConfigs, ErrorProvider errorProvider)
        {
            var sheetToMove = new Sheet();
            var gbSheetWhoseDownButtonIsClicked = parentPanel.Controls[sheetToMoveDown - 1] as GroupBox;
            var sheetWhoseDownButtonIsClickedName = gbSheetWhoseDownButtonIsClicked.Name;
            sheetToMove.SheetName = gbSheetWhoseDownButtonIsClicked.Controls[1].Text;
            sheetToMove.SheetDescription = gbSheetWhoseDownButtonIsClicked.Controls[3].Text;
            sheetToMove.SheetIsProtected = ((CheckBox)gbSheetWhoseDownButtonIsClicked.Controls[4]).Checked;
            sheetToMove.SheetInputAreaTypeId = ((ComboBox)gbSheetWhoseDownButtonIsClicked.Controls[6]).SelectedIndex;
            sheetToMove.SheetPositionIndex = sheetToMoveDown;
            var sheetToMoveNameErr = errorProvider.GetError(gbSheetWhoseDownButtonIsClicked.Controls[1]);
            var sheetToMoveDescErr = errorProvider.GetError(gbSheetWhoseDownButtonIsClicked.Controls[3]);

            var sheetToJump = new Sheet();
            var gbSheetBelowOneWhoseDownButtonIsClicked = parentPanel.Controls[sheetToMoveDown] as GroupBox;
            var sheetToJumpName = gbSheetBelowOneWhoseDownButtonIsClicked.Name;
            sheetToJump.SheetName = gbSheetBelowOneWhoseDownButtonIsClicked.Controls[1].Text;
            sheetToJump.SheetDescription = gbSheetBelowOneWhoseDownButtonIsClicked.Controls[3].Text;
            sheetToJump.SheetIsProtected = ((CheckBox)gbSheetBelowOneWhoseDownButtonIsClicked.Controls[4]).Checked;
            sheetToJump.SheetInputAreaTypeId = ((ComboBox)gbSheetBelowOneWhoseDownButtonIsClicked.Controls[6]).SelectedIndex;
            sheetToJump.SheetPositionIndex = sheetToMoveDown + 1;
            var sheetToJumpNameErr = errorProvider.GetError(gbSheetBelowOneWhoseDownButtonIsClicked.Controls[1]);
            var sheetToJumpDescErr = errorProvider.GetError(gbSheetBelowOneWhoseDownButtonIsClicked.Controls[3]);

            parentPanel.SuspendLayout();

            // The row below receives the moved sheet's name, and with it the table id, before its
            // own values are written back into the upper row.
            parentPanel.Controls[sheetToMoveDown].Name = sheetWhoseDownButtonIsClickedName;

            parentPanel.Controls[sheetToMoveDown].Controls[1].Text = sheetToMove.SheetName;
            parentPanel.Controls[sheetToMoveDown].Controls[3].Text = sheetToMove.SheetDescription;
            ((CheckBox)parentPanel.Controls[sheetToMoveDown].Controls[4]).Checked = sheetToMove.SheetIsProtected;
            ((ComboBox)parentPanel.Controls[sheetToMoveDown].Controls[6]).SelectedIndex = sheetToMove.SheetInputAreaTypeId;
            errorProvider.SetError(parentPanel.Controls[sheetToMoveDown].Controls[1], sheetToMoveNameErr);
            errorProvider.SetError(parentPanel.Controls[sheetToMoveDown].Controls[3], sheetToMoveDescErr);

            parentPanel.Controls[sheetToMoveDown - 1].Name = sheetToJumpName;

            parentPanel.Controls[sheetToMoveDown - 1].Controls[1].Text = sheetToJump.SheetName;
            parentPanel.Controls[sheetToMoveDown - 1].Controls[3].Text = sheetToJump.SheetDescription;
            ((CheckBox)parentPanel.Controls[sheetToMoveDown - 1].Controls[4]).Checked = sheetToJump.SheetIsProtected;
            ((ComboBox)parentPanel.Controls[sheetToMoveDown - 1].Controls[6]).SelectedIndex = sheetToJump.SheetInputAreaTypeId;
            errorProvider.SetError(parentPanel.Controls[sheetToMoveDown - 1].Controls[1], sheetToJumpNameErr);
            errorProvider.SetError(parentPanel.Controls[sheetToMoveDown - 1].Controls[3], sheetToJumpDescErr);

            parentPanel.ResumeLayout();

            // Same three-step swap as in MoveSheetUp: for sheetToMoveDown = 2, position 2 becomes
            // -99, 3 becomes 2, and -99 becomes 3.
            if (sheetsConfigs.Count > 0)
            {
                var sheetToMoveConfigs = sheetsConfigs.Where(s => s.SheetPositionIndex == sheetToMoveDown).FirstOrDefault();
                if (sheetToMoveConfigs != null) sheetToMoveConfigs.SheetPositionIndex = -99;

                var sheetToJumpConfigs = sheetsConfigs.Where(s => s.SheetPositionIndex == sheetToMoveDown + 1).FirstOrDefault();
                if (sheetToJumpConfigs != null) sheetToJumpConfigs.SheetPositionIndex = sheetToMoveDown;

                if (sheetToMoveConfigs != null) sheetToMoveConfigs.SheetPositionIndex = sheetToMoveDown + 1;
            }
        }

        /// <summary>
        /// Removes the row at 1-based position sheetToRemove and keeps configs, captions, button
        /// states and the counter in line. A saved sheet's table id is queued in
        /// deletedSheetTableIDs, so that CleanUpDeletedItems can drop its table later.
        /// </summary>
        public static void RemoveSpecificSheetGroupBoxUI(FlowLayoutPanel parentPanel, int sheetToRemove, List<int> deletedSheetTableIDs, List<Sheet> sheetsConfigs, TextBox numberOfSheets)
        {
            var clickedGBSheet = parentPanel.Controls[sheetToRemove - 1] as GroupBox;
            // The second number in the box Name is the table id; "0" marks a sheet that was never
            // saved, so it has no table to drop.
            var clickedGBSheetId = (ResolveSheetOrColNr(2, clickedGBSheet.Name));
            if (clickedGBSheetId != "0") deletedSheetTableIDs.Add(Convert.ToInt32(clickedGBSheetId));

            // The config is looked up before positions are shifted down. After the shift, the next
            // sheet's config would carry this same position.
            var sheetToDelete = sheetsConfigs.Where(s => s.SheetPositionIndex == sheetToRemove).FirstOrDefault();

            if (sheetsConfigs.Count > 0)
            {
                // numberOfSheets is still the count before removal here. Removing the last sheet
                // shifts nothing. Removing sheet 2 of 4 moves configs 3 and 4 to 2 and 3.
                if (sheetToRemove < Convert.ToInt32(numberOfSheets.Text))
                {
                    foreach (var sheetConfig in sheetsConfigs.Where(s => s.SheetPositionIndex > sheetToRemove).ToList())
                    {
                        sheetConfig.SheetPositionIndex = sheetConfig.SheetPositionIndex - 1;
                    }
                }

                if (sheetToDelete != null) sheetsConfigs.Remove(sheetToDelete);
            }

            parentPanel.SuspendLayout();

            if (clickedGBSheet != null)
            {
                // Children are cleared before the box is removed from the panel and disposed.
                clickedGBSheet.Controls.Clear();
                parentPanel.Controls.Remove(clickedGBSheet);
                clickedGBSheet.Dispose();
            }

            // Captions are renumbered from the removed position to the end. Removing sheet 2 of 4
            // turns the box at index 1, "Sheet 3 Config", into "Sheet 2 Config". Only Text
            // changes; box Names keep their original sheet numbers.
            if (sheetToRemove < Convert.ToInt32(numberOfSheets.Text))
            {
                var indices = new List<int>();
                for (var i = sheetToRemove - 1; i <= parentPanel.Controls.Count - 1; i++) indices.Add(i);

                foreach (var index in indices)
                {
                    // The first number in the caption "Sheet N Config" is N, and it is lowered by
                    // one.
                    var currLblSheetNumber = Convert.ToInt32(ResolveSheetOrColNr(1, parentPanel.Controls[index].Text)) - 1;
                    parentPanel.Controls[index].Text = "Sheet " + currLblSheetNumber.ToString() + " Config";
                }
            }

            // Whatever row is now first loses its up button and whatever is last loses its down
            // button, and a single remaining row cannot be deleted. Other rows' buttons are not
            // changed here.
            parentPanel.Controls[0].Controls[7].Enabled = false;
            parentPanel.Controls[parentPanel.Controls.Count - 1].Controls[8].Enabled = false;
            if (parentPanel.Controls.Count == 1)
            {
                parentPanel.Controls[0].Controls[9].Enabled = false;
            }
            parentPanel.ScrollControlIntoView(parentPanel.Controls[0] as GroupBox);

            parentPanel.ResumeLayout();

            // The counter drops only after all comparisons above have used the old count.
            var totalNumberOfSheets = Convert.ToInt32(numberOfSheets.Text);
            numberOfSheets.Text = (totalNumberOfSheets - 1).ToString();
        }

        /// <summary>
        /// Removes and disposes every sheet row in the panel. It does not touch numberOfSheets or
        /// any config list.
        /// </summary>
        public static void ClearAllSheetsUI(FlowLayoutPanel parentPanel)
        {
            parentPanel.SuspendLayout();

            var controlsInDictionary = new Dictionary<int, Control>();

            // The rows are snapshotted first, keyed by their index at that moment. Removing them
            // while walking the live collection would shift the remaining indices.
            foreach (Control control in parentPanel.Controls) controlsInDictionary.Add(parentPanel.Controls.IndexOf(control), control);

            for (var i = 0; i < controlsInDictionary.Count; i++)
            {
                var gbSheetI = controlsInDictionary[i];
                if (gbSheetI != null)
                {
                    gbSheetI.Controls.Clear();
                    parentPanel.Controls.Remove(gbSheetI);
                    gbSheetI.Dispose();
                }
            }

            controlsInDictionary.Clear();

            parentPanel.ResumeLayout();
        }

        /// <summary>
        /// Copies every row into sheetsConfigs, matching by 1-based position, which is the panel
        /// index + 1. An existing config for that position is overwritten; otherwise a new Sheet is
        /// appended. Configs at positions beyond the panel's row count are left as they are.
        /// </summary>
        public static void CollectSheetSettings(FlowLayoutPanel parentPanel, List<Sheet> sheetsConfigs)
        {
            for (var i = 0; i < parentPanel.Controls.Count; i++)
            {
                var gbSheetControl = parentPanel.Controls[i];
                var sheetName = ((TextBox)gbSheetControl.Controls[1]).Text.Trim();
                // The table id is the second number in the box Name, with 0 for an unsaved sheet.
                // The Name follows the sheet through moves, so the id stays with its data.
                var sheetId = Convert.ToInt32(ResolveSheetOrColNr(2, gbSheetControl.Name));
                var sheetDesc = ((TextBox)gbSheetControl.Controls[3]).Text;
                var sheetIsProtected = false;
                if (((CheckBox)gbSheetControl.Controls[4]).Checked) sheetIsProtected = true;
                var sheetInputAreaType = ((ComboBox)gbSheetControl.Controls[6]).SelectedIndex;

                var sheetActual = sheetsConfigs.Where(s => s.SheetPositionIndex == i + 1).FirstOrDefault();
                if (sheetActual != null)
                {
                    sheetActual.SheetName = sheetName;
                    sheetActual.SheetTableId = sheetId;
                    sheetActual.SheetDescription = sheetDesc;
                    sheetActual.SheetIsProtected = sheetIsProtected;
                    sheetActual.SheetInputAreaTypeId = sheetInputAreaType;
                }
                else sheetsConfigs.Add(new Sheet(sheetName, sheetId, sheetDesc, sheetIsProtected, sheetInputAreaType, i + 1));
            }
        }

        /// <summary>
        /// Rebuilds the rows from sheetSettings in position order, then fills each one. Positions
        /// must run 1, 2, 3 … without gaps, because a row is reached as Controls[position - 1]
        /// right after it is appended.
        /// </summary>
        public static void RestoreSheetListSettings(FlowLayoutPanel parentPanel, List<Sheet> sheetSettings, ToolTip universalTooltip, ToolTip ttMouseHover, List<int> deletedSheetTableIDs, List<Sheet> sheetsConfigs, TextBox numberOfSheets, bool parentIsEditor, ErrorProvider errorProvider)
        {
            parentPanel.SuspendLayout();

            // Reset to 0 so that each AddSheetGroupBoxUI call increments it, leaving it equal to
            // the number of restored sheets.
            numberOfSheets.Text = "0";

            foreach (var sheetObject in sheetSettings.OrderBy(s => s.SheetPositionIndex))
            {
                // The saved position is passed as the sheet number, which sets the caption, the
                // button states and the Name's first number. The saved table id becomes the Name's
                // second number.
                AddSheetGroupBoxUI(sheetObject.SheetPositionIndex.ToString(), sheetObject.SheetTableId.ToString(),
                    parentPanel, universalTooltip, ttMouseHover, deletedSheetTableIDs, sheetsConfigs, numberOfSheets, parentIsEditor, errorProvider);

                // Assigning Checked and SelectedIndex raises the same handlers as user input, so a
                // protected sheet gets its warning icon here.
                parentPanel.Controls[sheetObject.SheetPositionIndex - 1].Controls[1].Text = sheetObject.SheetName;
                parentPanel.Controls[sheetObject.SheetPositionIndex - 1].Controls[3].Text = sheetObject.SheetDescription;
                ((CheckBox)parentPanel.Controls[sheetObject.SheetPositionIndex - 1].Controls[4]).Checked = sheetObject.SheetIsProtected;
                ((ComboBox)parentPanel.Controls[sheetObject.SheetPositionIndex - 1].Controls[6]).SelectedIndex = sheetObject.SheetInputAreaTypeId;
            }

            parentPanel.ResumeLayout();
        }

        /// <summary>
        /// Refills the combo with sheet names in position order. selectedSheetTracker is a 1-based
        /// position; if it points past the list, the setter throws and the catch falls back to the
        /// first entry. Zero or less also selects the first entry.
        /// </summary>
        public static void RefreshSheetsToDefine(ComboBox parentBox, List<Sheet> sheetsConfigs, int selectedSheetTracker)
        {
            parentBox.Items.Clear();

            foreach (var sc in sheetsConfigs.OrderBy(s => s.SheetPositionIndex).ToList())
            {
                parentBox.Items.Add(sc.SheetName);
            }

            if (selectedSheetTracker > 0)
            {
                try { parentBox.SelectedIndex = selectedSheetTracker - 1; }
                catch { parentBox.SelectedIndex = 0; }
            }
            else parentBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds one column tab, appends it to parentDTC and increments numberOfColumns. Children
        /// are added in this order: 0 name label, 1 name box, 2 type label, 3 type combo, 4
        /// calculated label, 5 calculated checkbox, 6 remove button. Index 7 holds either the
        /// list-of-values group box or the calculated warning icon, never both, because a
        /// calculated column cannot be of type List of Values.
        /// </summary>
        public static void AddColumnTabUI(DraggableTabControl parentDTC,
                                          int sheetNrInDictionary,
                                          int colNrForThisSheet,
                                          string dataColumnId,
                                          ToolTip universalTooltip,
                                          ToolTip ttMouseHover,
                                          List<int> deletedDataColumnIDs,
                                          List<int> deletedListValueIDs,
                                          TextBox numberOfColumns,
                                          bool parentIsEditor)
        {
            parentDTC.SuspendLayout();

            TabPage tabPageN = new IndexedTabPage();
            tabPageN.Text = "Column" + colNrForThisSheet.ToString();
            // For sheet 2, column 5 and saved id 17 the name is "tpSheet2col5Id17"; the third
            // number is the data column id, with "0" for a new column. Column numbers in names are
            // not renumbered after removals; collection uses tab order instead.
            tabPageN.Name = "tpSheet" + sheetNrInDictionary.ToString() + "col" + colNrForThisSheet.ToString() + "Id" + dataColumnId;
            tabPageN.UseVisualStyleBackColor = true;
            // Each repaint fills the visible region with the system control colour.
            tabPageN.Paint += (sender, e) =>
            {
                using (SolidBrush sb = new SolidBrush(SystemColors.Control))
                    e.Graphics.FillRectangle(sb, e.ClipRectangle);
            };
            tabPageN.Disposed += (sender, e) =>
            {
                universalTooltip?.Dispose();
            };

            var lblTabPageNName = new Label();
            lblTabPageNName.Name = "lblSheet" + sheetNrInDictionary.ToString() + "col" + colNrForThisSheet.ToString() + "name";
            lblTabPageNName.Text = "Column Name:";
            lblTabPageNName.Location = new Point(16, 16);
            lblTabPageNName.AutoSize = true;
            tabPageN.Controls.Add(lblTabPageNName);

            var tbTabPageNNameText = new TextBox();
            tbTabPageNNameText.Name = "tbSheet" + sheetNrInDictionary.ToString() + "col" + colNrForThisSheet.ToString() + "name";
            tbTabPageNNameText.Location = new Point(117, 13);
            tbTabPageNNameText.Size = new Size(100, 22);
            tbTabPageNNameText.Text = "Column" + colNrForThisSheet.ToString();
            // Empty or invalid names show an error balloon and return early, leaving the tab
            // caption unchanged. A duplicate name only warns and falls through, so the caption is
            // still updated.
            tbTabPageNNameText.Leave += (sender, e) =>
            {
                // The second number in "tbSheet2col5name" is the column number used in the
                // message.
                var tbColumnNameColNr = ResolveSheetOrColNr(2, ((TextBox)sender).Name);

                if (((TextBox)sender).Text.Trim() == "" || (!InputValidation.IsValidSQLName(((TextBox)sender).Text)))
                {
                    universalTooltip?.Dispose();
                    universalTooltip = new ToolTip();
                    universalTooltip.IsBalloon = true;
                    universalTooltip.ToolTipIcon = ToolTipIcon.Error;
                    universalTooltip.ToolTipTitle = "Invalid name";
                    universalTooltip.ShowAlways = false;
                    universalTooltip.Show(string.Empty, (TextBox)sender, 0);
                    universalTooltip.Show("Please enter a column name for Column #" + tbColumnNameColNr + " that begins with a letter.",
                        (TextBox)sender, 2000);
                    return;
                }
                else
                {
                    // Duplicates are checked against the other columns of parentDTC, which holds
                    // only the currently selected sheet's tabs.
                    if (InputValidation.ColumnNameInSelectedSheetIsDuplicated(((TextBox)sender).Text, parentDTC))
                    {
                        universalTooltip?.Dispose();
                        universalTooltip = new ToolTip();
                        universalTooltip.IsBalloon = true;
                        universalTooltip.ToolTipIcon = ToolTipIcon.Error;
                        universalTooltip.ToolTipTitle = "Duplicated name";
                        universalTooltip.ShowAlways = false;
                        universalTooltip.Show(string.Empty, (TextBox)sender, 0);
                        universalTooltip.Show("There is another column called '" + ((TextBox)sender).Text + "'. Column names must be unique within the same Sheet!",
                            (TextBox)sender, 2000);
                    }
                }

                ((TextBox)sender).Parent.Text = ((TextBox)sender).Text;

                // Type index 3 is List of Values, which has a group box at child 7 whose caption
                // repeats the column name.
                if (((ComboBox)((TextBox)sender).Parent.Controls[3]).SelectedIndex == 3)
                {
                    ((GroupBox)((TextBox)sender).Parent.Controls[7]).Text = "List of Values for '" + ((TextBox)sender).Text + "': ";
                }
            };
            tabPageN.Controls.Add(tbTabPageNNameText);

            var lblTabPageNType = new Label();
            lblTabPageNType.Name = "lblSheet" + sheetNrInDictionary.ToString() + "col" + colNrForThisSheet.ToString() + "type";
            lblTabPageNType.Location = new Point(16, 56);
            lblTabPageNType.AutoSize = true;
            lblTabPageNType.Text = "Column Type:";
            tabPageN.Controls.Add(lblTabPageNType);

            var cbTabPageNType = new ComboBox();
            cbTabPageNType.Name = "cbSheet" + sheetNrInDictionary.ToString() + "col" + colNrForThisSheet.ToString() + "type";
            cbTabPageNType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTabPageNType.Location = new Point(117, 53);
            cbTabPageNType.Size = new Size(100, 24);
            cbTabPageNType.Items.Add("String");
            cbTabPageNType.Items.Add("Date");
            cbTabPageNType.Items.Add("Number");
            cbTabPageNType.Items.Add("List of Values");
            cbTabPageNType.SelectedIndex = 0;
            // Choosing index 3 builds the list-of-values box. Any other choice first queues the
            // ids of already saved values in deletedListValueIDs, then removes the box.
            cbTabPageNType.SelectedIndexChanged += (sender, e) =>
            {
                if (((ComboBox)sender).SelectedIndex == 3)
                {
                    AddColListOfValsModule((TabPage)((ComboBox)sender).Parent, deletedListValueIDs);
                }
                else
                {
                    // Values already saved for this column are deleted when the template is saved.
                    if (((ComboBox)sender).Parent.Controls.Count > 7)
                    {
                        foreach (ListViewItem lvi in ((ListViewReorderable)((ComboBox)sender).Parent.Controls[7].Controls[3]).Items)
                        {
                            // Item names follow "lviSheet2col5Id17", so the third number is the
                            // saved value id; "0" means the value was added in this session and
                            // has nothing to delete.
                            var valueId = ResolveSheetOrColNr(3, lvi.Name);
                            if (valueId != "0") deletedListValueIDs.Add(Convert.ToInt32(valueId));
                        }
                    }
                    RemoveColListOfValsModule((TabPage)((ComboBox)sender).Parent);
                }
            };
            tabPageN.Controls.Add(cbTabPageNType);

            var lblTabPageNIsCalc = new Label();
            lblTabPageNIsCalc.Name = "lblSheet" + sheetNrInDictionary.ToString() + "col" + colNrForThisSheet.ToString() + "isCalc";
            lblTabPageNIsCalc.Location = new Point(16, 97);
            lblTabPageNIsCalc.AutoSize = true;
            lblTabPageNIsCalc.Text = "Calculated Column:";
            tabPageN.Controls.Add(lblTabPageNIsCalc);

            var ckTabPageNIsCalc = new CheckBox();
            ckTabPageNIsCalc.Name = "ckSheet" + sheetNrInDictionary.ToString() + "col" + colNrForThisSheet.ToString() + "isCalc";
            ckTabPageNIsCalc.Location = new Point(117, 99);
            ckTabPageNIsCalc.AutoSize = true;
            ckTabPageNIsCalc.Text = "";
            // Checking adds a warning icon and drops "List of Values" from the type list,
            // switching the type to String first when it was selected. That switch raises
            // SelectedIndexChanged, which removes the list box. Unchecking removes the icon and
            // appends the option again.
            ckTabPageNIsCalc.CheckedChanged += (sender, e) =>
            {
                var currSheet = ResolveSheetOrColNr(1, ((CheckBox)sender).Name);
                var currCol = ResolveSheetOrColNr(2, ((CheckBox)sender).Name);

                if (((CheckBox)sender).Checked)
                {
                    var pbTabPageNIsCalcWarning = new PictureBox();
                    pbTabPageNIsCalcWarning.Name = "pbSheet" + currSheet + "col" + currCol + "isCalcWarning";
                    pbTabPageNIsCalcWarning.Image = Resources.StatusSecurityWarning_16x;
                    pbTabPageNIsCalcWarning.Size = new Size(16, 16);
                    // Placed after the six fixed children and the remove button, so the icon
                    // becomes child 7, the slot the unchecked branch later reads.
                    pbTabPageNIsCalcWarning.Location = new Point(134, 97);
                    ((CheckBox)sender).Parent.Controls.Add(pbTabPageNIsCalcWarning);
                    pbTabPageNIsCalcWarning.MouseHover += (moSender, moE) =>
                    {
                        ttMouseHover.ToolTipIcon = ToolTipIcon.Warning;
                        ttMouseHover.ToolTipTitle = "Warning";
                        ttMouseHover.Show(string.Empty, (PictureBox)moSender, 0);
                        ttMouseHover.Show("Calculated columns cannot be of type 'List of Values'.",
                            (PictureBox)moSender, 3000);
                    };

                    var cbColumnType = (ComboBox)((CheckBox)sender).Parent.Controls[3];

                    // Resetting to index 0 before removing the item fires the type handler while
                    // index 3 is still valid, so saved values are queued and the list box is
                    // disposed.
                    if (cbColumnType.SelectedIndex == 3)
                    {
                        cbColumnType.SelectedIndex = 0;
                        cbColumnType.Items.Remove("List of Values");
                    }
                    else
                    {
                        cbColumnType.Items.Remove("List of Values");
                    }
                }
                else if (!((CheckBox)sender).Checked)
                {
                    // With the column calculated, no list box can exist, so child 7 is the warning
                    // icon added by the earlier check.
                    var pbTabPageNWarningToRemove = (PictureBox)((CheckBox)sender).Parent.Controls[7];
                    ((CheckBox)sender).Parent.Controls.Remove(pbTabPageNWarningToRemove);
                    if (pbTabPageNWarningToRemove != null) pbTabPageNWarningToRemove.Dispose();

                    var cbColumnType = (ComboBox)((CheckBox)sender).Parent.Controls[3];
                    // Three items remain while checked, so the re-added option lands at index 3
                    // again, matching type id 3 used throughout.
                    cbColumnType.Items.Add("List of Values");
                }
            };
            tabPageN.Controls.Add(ckTabPageNIsCalc);

            var btnTabPageNDelete = new Button();
            btnTabPageNDelete.Name = "btnSheet" + sheetNrInDictionary.ToString() + "col" + colNrForThisSheet.ToString() + "delete";
            btnTabPageNDelete.Location = new Point(16, 130);
            btnTabPageNDelete.AutoSize = false;
            btnTabPageNDelete.Size = new Size(110, 24);
            btnTabPageNDelete.TextAlign = ContentAlignment.MiddleRight;
            btnTabPageNDelete.ImageAlign = ContentAlignment.MiddleLeft;
            btnTabPageNDelete.Image = Resources.Cancel_16x;
            btnTabPageNDelete.Text = "Remove Column";
            btnTabPageNDelete.Click += (sender, e) =>
            {
                // Refuses to remove the only tab, so a sheet always keeps at least one column.
                if (parentDTC.TabPages.Count == 1)
                {
                    MessageBox.Show("Each sheet must have at least one column.",
                        "Cannot delete column", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                TabPage tpColumnToRemoveUI = ((Button)sender).Parent as TabPage;

                if (parentIsEditor)
                {
                    var confirmDeleteResult = MessageBox.Show("Are You sure you want to remove this column?" +
                                            "\r\nYou will lose all data that has been previously saved inside the column.",
                        "Confirm Column Removal", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (confirmDeleteResult != DialogResult.Yes) return;

                    // The 1-based tab position is passed on. In the editor this runs only after a
                    // Yes, because the column may hold saved data.
                    RemoveSpecificColumnTabUI(parentDTC, parentDTC.TabPages.IndexOf(tpColumnToRemoveUI) + 1, deletedDataColumnIDs, numberOfColumns);
                }
                else
                {
                    RemoveSpecificColumnTabUI(parentDTC, parentDTC.TabPages.IndexOf(tpColumnToRemoveUI) + 1, deletedDataColumnIDs, numberOfColumns);
                }
            };
            tabPageN.Controls.Add(btnTabPageNDelete);

            if (parentDTC.TabPages.Contains(tabPageN)) parentDTC.TabPages.Remove(tabPageN);

            // Appended last, so restoring columns in position order leaves tab index = position -
            // 1.
            parentDTC.TabPages.Add(tabPageN);

            // numberOfColumns must parse as an integer; it counts the tabs of the sheet being
            // edited.
            var numberOfTemplateColumns = Convert.ToInt32(numberOfColumns.Text);
            numberOfColumns.Text = (numberOfTemplateColumns + 1).ToString();

            parentDTC.ResumeLayout();
        }

        /// <summary>
        /// Adds the list-of-values box to a column tab: Add, Edit and Remove buttons at children
        /// 0-2 and a ListViewReorderable at child 3. The box joins the tab after its seven fixed
        /// children, so it becomes child 7. Removed value ids go to deletedListValueIDs.
        /// </summary>
        public static void AddColListOfValsModule(TabPage parentTabPage, List<int> deletedListValueIDs)
        {
            parentTabPage.SuspendLayout();

            // The sheet and column numbers come from the tab Name's first two numbers and are
            // reused in every child name and in new item names.
            string currSheet = ResolveSheetOrColNr(1, parentTabPage.Name);
            string currCol = ResolveSheetOrColNr(2, parentTabPage.Name);

            var gbSheetXColYListOfVals = new GroupBox();
            gbSheetXColYListOfVals.Name = "gbSheet" + currSheet + "col" + currCol + "listOfVals";
            gbSheetXColYListOfVals.Text = "Possible values for '" + parentTabPage.Text + "': ";
            gbSheetXColYListOfVals.SetBounds(240, 10, 380, 145);
            parentTabPage.Controls.Add(gbSheetXColYListOfVals);

            var btnSheetXColYAddVal = new Button();
            btnSheetXColYAddVal.Name = "btnSheet" + currSheet + "col" + currCol + "addVal";
            btnSheetXColYAddVal.Text = "Add";
            btnSheetXColYAddVal.Location = new Point(28, 30);
            btnSheetXColYAddVal.Size = new Size(75, 23);
            // Adds an item "Value1" whose name ends in "Id0", marking it unsaved, and starts
            // editing it at once.
            btnSheetXColYAddVal.Click += (sender, e) =>
            {
                var lvrParentListOfVals = (ListViewReorderable)((Button)sender).Parent.Controls[3];

                var lviX = new ListViewItem();
                lviX.Name = "lviSheet" + currSheet + "col" + currCol + "Id0";
                lviX.Text = "Value1";
                lvrParentListOfVals.Items.Add(lviX);

                // Starting the edit raises BeforeLabelEdit, whose check removes this item again if
                // an unrenamed "Value1" already exists.
                lviX.BeginEdit();
            };
            gbSheetXColYListOfVals.Controls.Add(btnSheetXColYAddVal);

            var btnSheetXColYEditVal = new Button();
            btnSheetXColYEditVal.Name = "btnSheet" + currSheet + "col" + currCol + "editVal";
            btnSheetXColYEditVal.Text = "Edit";
            btnSheetXColYEditVal.Location = new Point(28, 59);
            btnSheetXColYEditVal.Size = new Size(75, 23);
            // Edits only the selected item; with nothing selected the click does nothing.
            // MultiSelect is off, so at most one item is selected.
            btnSheetXColYEditVal.Click += (sender, e) =>
            {
                var lvrParentListOfVals = (ListViewReorderable)((Button)sender).Parent.Controls[3];
                if (lvrParentListOfVals.SelectedItems.Count > 0)
                {
                    lvrParentListOfVals.SelectedItems[0].BeginEdit();
                }
            };
            gbSheetXColYListOfVals.Controls.Add(btnSheetXColYEditVal);

            var btnSheetXColYRemoveVal = new Button();
            btnSheetXColYRemoveVal.Name = "btnSheet" + currSheet + "col" + currCol + "removeVal";
            btnSheetXColYRemoveVal.Text = "Remove";
            btnSheetXColYRemoveVal.Location = new Point(28, 88);
            btnSheetXColYRemoveVal.Size = new Size(75, 23);
            // Queues the selected item's saved id, its third name number, unless it is "0", and
            // then removes the item.
            btnSheetXColYRemoveVal.Click += (sender, e) =>
            {
                var lvrParentListOfVals = (ListViewReorderable)((Button)sender).Parent.Controls[3];
                if (lvrParentListOfVals.SelectedItems.Count > 0)
                {
                    var valueToRemove = lvrParentListOfVals.SelectedItems[0];
                    var valueToRemoveId = ResolveSheetOrColNr(3, valueToRemove.Name);
                    if (valueToRemoveId != "0") deletedListValueIDs.Add(Convert.ToInt32(valueToRemoveId));
                    valueToRemove.Remove();
                }
            };
            gbSheetXColYListOfVals.Controls.Add(btnSheetXColYRemoveVal);

            var lvrSheetXColYListOfVals = new ListViewReorderable();
            lvrSheetXColYListOfVals.Name = "lvrSheet" + currSheet + "col" + currCol + "listOfVals";
            var columnHeader = new ColumnHeader();
            columnHeader.Name = "columnHeader1";
            columnHeader.Text = "";
            columnHeader.Width = 140;
            lvrSheetXColYListOfVals.Columns.Add(columnHeader);
            lvrSheetXColYListOfVals.HeaderStyle = ColumnHeaderStyle.None;
            // LabelEdit lets items be renamed in place; the two label-edit handlers below enforce
            // unique values.
            lvrSheetXColYListOfVals.LabelEdit = true;
            lvrSheetXColYListOfVals.Location = new Point(109, 30);
            lvrSheetXColYListOfVals.MultiSelect = false;
            lvrSheetXColYListOfVals.Scrollable = true;
            lvrSheetXColYListOfVals.Size = new Size(239, 105);
            lvrSheetXColYListOfVals.View = View.Details;
            lvrSheetXColYListOfVals.AllowDrop = true;
            // e.Label is null when an edit ends without a change, so such edits pass. Any other
            // item with the same text, compared case-insensitively, cancels the edit and keeps the
            // old text. "Red" is rejected when "RED" already exists.
            lvrSheetXColYListOfVals.AfterLabelEdit += (sender, e) =>
            {
                foreach (ListViewItem lvi in ((ListViewReorderable)sender).Items)
                {
                    if (e.Label != null && (lvi.Text.ToUpper() == e.Label.ToUpper()) && (e.Item != lvi.Index))
                    {
                        MessageBox.Show("You cannot have duplicate values in the list!");
                        e.CancelEdit = true;
                    }
                }
            };
            // Counts items whose text is "Value1" in any case. More than one means a new default
            // item was added while an earlier one was still unrenamed.
            lvrSheetXColYListOfVals.BeforeLabelEdit += (sender, e) =>
            {
                var value1Count = 0;

                foreach (ListViewItem item in ((ListViewReorderable)sender).Items)
                {
                    if (item.Text.ToUpper() == "VALUE1") value1Count++;
                }

                if (value1Count > 1)
                {
                    MessageBox.Show("There is already an item called 'Value1' in the list. You need to rename it before you can add more items.");

                    // The last one is the item just added; an older one may be saved already.
                    foreach (ListViewItem item in ((ListViewReorderable)sender).Items.Cast<ListViewItem>().Reverse())
                    {
                        if (item.Text.ToUpper() == "VALUE1")
                        {
                            item.Remove();
                            break;
                        }
                    }
                }
            };
            gbSheetXColYListOfVals.Controls.Add(lvrSheetXColYListOfVals);

            parentTabPage.ResumeLayout();
        }

        /// <summary>
        /// Removes and disposes the list-of-values box if the tab has one. Tabs with seven children
        /// or fewer are left untouched.
        /// </summary>
        public static void RemoveColListOfValsModule(TabPage parentTabPage)
        {
            if (parentTabPage.Controls.Count > 7)
            {
                GroupBox ListOfValsToRemove = null;
                // The exact type check makes sure only the list box is removed; when child 7 is
                // the calculated warning icon, nothing happens.
                if (parentTabPage.Controls[7].GetType() == typeof(GroupBox))
                {
                    ListOfValsToRemove = (GroupBox)parentTabPage.Controls[7];
                }

                if (ListOfValsToRemove != null)
                {
                    parentTabPage.SuspendLayout();
                    ListOfValsToRemove.Controls.Clear();
                    parentTabPage.Controls.Remove(ListOfValsToRemove);
                    ListOfValsToRemove.Dispose();
                    parentTabPage.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Removes the tab at 1-based position columnNumberToRemove, queues its saved data column
        /// id, and lowers numberOfColumns. The remaining tabs keep their names and captions;
        /// CollectColumnSettings assigns positions from tab order.
        /// </summary>
        public static void RemoveSpecificColumnTabUI(DraggableTabControl parentDTC, int columnNumberToRemove, List<int> deletedDataColumnIDs, TextBox numberOfColumns)
        {
            TabPage tabPage = parentDTC.TabPages[columnNumberToRemove - 1];

            // The third number in "tpSheet2col5Id17" is the column id; "0" marks a column never
            // saved.
            var clickedTabPageColumnID = ResolveSheetOrColNr(3, tabPage.Name);
            if (clickedTabPageColumnID != "0") deletedDataColumnIDs.Add(Convert.ToInt32(clickedTabPageColumnID));

            if (tabPage != null)
            {
                parentDTC.SuspendLayout();
                tabPage.Controls.Clear();
                // Removing the page from the TabControl's Controls takes it out of TabPages as
                // well.
                parentDTC.Controls.Remove(tabPage);
                tabPage.Dispose();
                parentDTC.ResumeLayout();
            }

            var totalNumberOfColumns = Convert.ToInt32(numberOfColumns.Text);
            numberOfColumns.Text = (totalNumberOfColumns - 1).ToString();
        }

        /// <summary>
        /// Clears every column tab and disposes each page. numberOfColumns is not reset here; the
        /// Restore method resets it.
        /// </summary>
        public static void RemoveAllColumnTabUIs(DraggableTabControl parentDTC)
        {
            var tabPagesInDictionary = new Dictionary<int, TabPage>();

            // Pages are snapshotted before Controls.Clear empties the tab control, so each one can
            // still be cleared and disposed afterwards.
            foreach (TabPage tp in parentDTC.TabPages) tabPagesInDictionary.Add(parentDTC.TabPages.IndexOf(tp), tp);

            parentDTC.SuspendLayout();

            parentDTC.Controls.Clear();

            foreach (var key in tabPagesInDictionary)
            {
                var tabPage = tabPagesInDictionary[key.Key];
                if (tabPage != null)
                {
                    tabPage.Controls.Clear();
                    parentDTC.Controls.Remove(tabPage);
                    tabPage.Dispose();
                }
            }

            parentDTC.ResumeLayout();

            tabPagesInDictionary.Clear();
        }

        /// <summary>
        /// Rebuilds the column list of the sheet at position sheetNr from the current tabs. A
        /// config for sheetNr must already exist, for example from CollectSheetSettings, or the
        /// Columns access throws NullReferenceException.
        /// </summary>
        public static void CollectColumnSettings(DraggableTabControl parentDTC, List<Sheet> sheetsConfigs, int sheetNr)
        {
            // No tabs means they were already collected and removed (Mono raises a step page's Leave twice).
            if (parentDTC.TabPages.Count == 0) return;
            var columns = new List<Sheet.Column>();

            for (var i = 0; i < parentDTC.TabPages.Count; i++)
            {
                var tabPageControl = parentDTC.TabPages[i];
                // Position comes from the current tab order, not from the number in the tab Name,
                // so reordered or removed tabs still collect as 1, 2, 3 ….
                var dataColumnPosition = i + 1;
                // The third name number is the saved column id, and 0 makes the later save insert
                // the column.
                var dataColumnId = Convert.ToInt32(ResolveSheetOrColNr(3, tabPageControl.Name));
                var dataColumnName = ((TextBox)tabPageControl.Controls[1]).Text.Trim();
                var dataColumnTypeId = ((ComboBox)tabPageControl.Controls[3]).SelectedIndex;
                var dataColumnIsCalculated = ((CheckBox)tabPageControl.Controls[5]).Checked;
                var dataColumnValues = new List<Sheet.Column.ListValue>();
                // Values are read only for List of Values columns; other types get an empty list,
                // even if a list box was shown earlier.
                if (dataColumnTypeId == 3)
                {
                    for (var j = 0; j < ((ListViewReorderable)tabPageControl.Controls[7].Controls[3]).Items.Count; j++)
                    {
                        var lvi = ((ListViewReorderable)tabPageControl.Controls[7].Controls[3]).Items[j];
                        // Each value keeps its saved id (third number, 0 when new) and takes its
                        // 1-based row position, so reordering in the list changes the saved order.
                        dataColumnValues.Add(new Sheet.Column.ListValue(Convert.ToInt32(ResolveSheetOrColNr(3, lvi.Name)), lvi.Text, j + 1));
                    }
                }

                columns.Add(new Sheet.Column(dataColumnPosition, dataColumnId, dataColumnName, dataColumnTypeId, dataColumnValues, dataColumnIsCalculated));
            }

            var currSheet = sheetsConfigs.Where(s => s.SheetPositionIndex == sheetNr).FirstOrDefault();
            currSheet.Columns.Clear();
            // The sheet's Columns list is emptied and then replaced by the new list.
            currSheet.Columns = columns;
        }

        /// <summary>
        /// Rebuilds the tabs for one sheet from its saved columns. Column positions must run 1, 2,
        /// 3 … without gaps, because each tab is reached as TabPages[position - 1] right after it
        /// is appended.
        /// </summary>
        public static void RestoreColumnSettings(DraggableTabControl parentDTC,
                                                 Sheet sheetWhoseColumnsToRestore,
                                                 ToolTip universalTooltip,
                                                 ToolTip ttMouseHover,
                                                 List<int> deletedDataColumnIDs,
                                                 List<int> deletedListValueIDs,
                                                 TextBox numberOfColumns,
                                                 bool parentIsEditor)
        {
            parentDTC.SuspendLayout();

            // Reset to 0 so that the AddColumnTabUI calls leave it equal to the number of restored
            // columns.
            numberOfColumns.Text = "0";

            var sheetToRestoreSettings = sheetWhoseColumnsToRestore.SheetPositionIndex;
            foreach (var columnObject in sheetWhoseColumnsToRestore.Columns.OrderBy(c => c.ColumnPositionIndex))
            {
                // The saved column id becomes the tab Name's third number, so a later remove can
                // queue it for deletion.
                AddColumnTabUI(parentDTC, sheetToRestoreSettings,
                               columnObject.ColumnPositionIndex,
                               columnObject.DataColumnId.ToString(),
                               universalTooltip, ttMouseHover,
                               deletedDataColumnIDs, deletedListValueIDs,
                               numberOfColumns,
                               parentIsEditor);

                // Both the tab caption and the name box get the saved name; the caption is what
                // the user sees on the tab strip.
                parentDTC.TabPages[columnObject.ColumnPositionIndex - 1].Text = columnObject.ColumnName;
                parentDTC.TabPages[columnObject.ColumnPositionIndex - 1].Controls[1].Text = columnObject.ColumnName;
                ((ComboBox)parentDTC.TabPages[columnObject.ColumnPositionIndex - 1].Controls[3]).SelectedIndex = columnObject.ColumnTypeId;
                // Type is set first. For type 3 the type handler builds the list box at child 7,
                // which the value loop below fills. A calculated column raises the checkbox
                // handler, which adds the warning and removes the List of Values option.
                if (columnObject.ColumnIsCalculated == true)
                {
                    ((CheckBox)parentDTC.TabPages[columnObject.ColumnPositionIndex - 1].Controls[5]).Checked = true;
                }
                else
                {
                    ((CheckBox)parentDTC.TabPages[columnObject.ColumnPositionIndex - 1].Controls[5]).Checked = false;
                    // Values are restored only for non-calculated List of Values columns. Existing
                    // items are removed first, and errors while removing are swallowed.
                    if (columnObject.ColumnTypeId == 3)
                    {
                        try
                        {
                            foreach (ListViewItem lvi in ((ListViewReorderable)parentDTC.TabPages[columnObject.ColumnPositionIndex - 1].Controls[7].Controls[3]).Items)
                            {
                                ((ListView)parentDTC.TabPages[columnObject.ColumnPositionIndex - 1].Controls[7].Controls[3]).Items.Remove(lvi);
                            }
                        }
                        catch { }

                        foreach (var value in columnObject.ColumnValues.OrderBy(v => v.ListValuePositionIndex))
                        {
                            ListViewItem lviX = new ListViewItem();
                            // Item names repeat the sheet position, the column position and the
                            // saved value id, matching what the Add button builds, with the real
                            // id in place of 0.
                            lviX.Name = "lviSheet" + sheetToRestoreSettings.ToString() + "col" +
                                columnObject.ColumnPositionIndex.ToString() + "Id" + value.ListValueId.ToString();
                            lviX.Text = value.ListValueText;

                            ((ListViewReorderable)parentDTC.TabPages[columnObject.ColumnPositionIndex - 1].Controls[7].Controls[3]).Items.Add(lviX);
                        }
                    }
                }
            }

            parentDTC.ResumeLayout();
        }

        /// <summary>
        /// Shows a save dialog for .xlsx files. On OK it writes the chosen path into
        /// tbExcelLocation and returns it.
        /// </summary>
        public static string ChooseTemplateExcelLocation(TextBox tbExcelLocation)
        {
            string returnLoc = "";

            var saveFileDialog = new SaveFileDialog()
            {
                Filter = "Excel Workbook|*.xlsx",
                Title = "Choose Excel Template Location"
            };
            // A cancelled dialog keeps the location shown before.
            if (saveFileDialog.ShowDialog() != DialogResult.OK) return tbExcelLocation.Text;

            returnLoc = saveFileDialog.FileName;
            tbExcelLocation.Text = returnLoc;

            return returnLoc;
        }

        /// <summary>
        /// Returns true as soon as any sheet at positions 1 to numberOfSheets has a column of type
        /// 3 (List of Values). Every one of those positions must have a config, or the Columns
        /// access throws.
        /// </summary>
        public static bool TemplateContainsAtLeastOneListOfValColumn(int numberOfSheets, List<Sheet> sheetsConfigs)
        {
            for (var i = 1; i <= numberOfSheets; i++)
            {
                var sheet = sheetsConfigs.Where(s => s.SheetPositionIndex == i).FirstOrDefault();
                foreach (var c in sheet.Columns.OrderBy(c => c.ColumnPositionIndex))
                {
                    if (c.ColumnTypeId == 3)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Maps each sheet position to the positions of its List of Values columns, leaving out
        /// sheets without any. If sheet 1 has such columns at 2 and 4 and sheet 2 has none, the
        /// result is {1: [2, 4]}.
        /// </summary>
        public static Dictionary<int, List<int>> ListOfValColumnPositionsInAllSheets(int numberOfSheets, List<Sheet> sheetsConfigs)
        {
            Dictionary<int, List<int>> sheetsAndCols = new Dictionary<int, List<int>>();

            for (var i = 1; i <= numberOfSheets; i++)
            {
                var listOfValColumnPositions = ColumnPositionsOfTypeInSheet(3, i, sheetsConfigs);
                if (listOfValColumnPositions.Count > 0)
                {
                    sheetsAndCols.Add(i, listOfValColumnPositions);
                }
            }

            return sheetsAndCols;
        }

        /// <summary>
        /// Returns the positions, in ascending order, of columns whose type id equals colType. Type
        /// ids follow the combo order: 0 String, 1 Date, 2 Number, 3 List of Values. The sheet at
        /// sheetNr must exist.
        /// </summary>
        public static List<int> ColumnPositionsOfTypeInSheet(int colType, int sheetNr, List<Sheet> sheetsConfigs)
        {
            var columnPositions = new List<int>();
            var sheetConfig = sheetsConfigs.Where(s => s.SheetPositionIndex == sheetNr).FirstOrDefault();
            foreach (var column in sheetConfig.Columns.OrderBy(c => c.ColumnPositionIndex))
            {
                if (column.ColumnTypeId == colType)
                {
                    columnPositions.Add(column.ColumnPositionIndex);
                }
            }
            return columnPositions;
        }

        /// <summary>
        /// Counts the saved list values of one column. Both the sheet and the column lookups must
        /// match, or the chained call throws NullReferenceException.
        /// </summary>
        public static int NrOfValsForSheetAndColPosIndex(int sheetPositionIndex, int colPosIndex, List<Sheet> sheetsConfigs)
        {
            int nrOfValues = sheetsConfigs.Where(s => s.SheetPositionIndex == sheetPositionIndex).FirstOrDefault().Columns
                                      .Where(c => c.ColumnPositionIndex == colPosIndex).FirstOrDefault().ColumnValues
                                      .Count();

            return nrOfValues;
        }

        /// <summary>
        /// Applies the deletions queued by the UI. For each sheet it drops the data table and
        /// deletes its metadata row, for each column it drops the column from its table and deletes
        /// the metadata, and for each list value it deletes only the metadata. Mode "D" is used
        /// here, while the methods below pass "I" with id -1 for new rows and "U" with an existing
        /// id.
        /// </summary>
        public static void CleanUpDeletedItems(List<int> deletedSheetTableIDs, List<int> deletedDataColumnIDs, List<int> deletedListValueIDs)
        {
            foreach (var item in deletedSheetTableIDs)
            {
                // The table name is fetched first because the drop statement needs it.
                var dataTableName = TemplateEditorSQL.GetDataTableName(item);
                GeneratorAndEditorSQL.ExecuteSQLCommand("drop table " + dataTableName);
                GeneratorAndEditorSQL.ModifyTemplateDataTable("D", item, "", "", "", "", "", "", 0, 1, -1);
            }

            foreach (var item in deletedDataColumnIDs)
            {
                var dataColumnName = TemplateEditorSQL.GetDataColumnName(item);
                var dataColumnParentTableName = TemplateEditorSQL.GetDataColumnParentTableName(item);
                // The parent table and column names are both fetched before the column's metadata
                // row is deleted.
                GeneratorAndEditorSQL.ExecuteSQLCommand("alter table " + dataColumnParentTableName + " drop column " + dataColumnName);
                GeneratorAndEditorSQL.ModifyTemplateColumn("D", item, -1, "", -1, 0, -1);
            }

            foreach (var item in deletedListValueIDs)
            {
                GeneratorAndEditorSQL.ModifyTemplateListValue("D", item, "", -1, -1);
            }
        }

        /// <summary>
        /// Registers or updates the metadata row for each sheet, in position order, together with
        /// the select, insert and delete statements built from its columns. New sheets (table id 0)
        /// are inserted and then attached to the model by looking up the new id by table name;
        /// saved sheets are updated in place.
        /// </summary>
        public static void CreateOrUpdateDataTables(int selectedStep1ModelId, List<Sheet> sheetsConfigs)
        {
            foreach (var sheetConfig in sheetsConfigs.OrderBy(s => s.SheetPositionIndex))
            {
                int currSheetIsProtected;
                if (sheetConfig.SheetIsProtected) currSheetIsProtected = 1;
                else currSheetIsProtected = 0;

                int currentSheetInputTypeId;
                // The combo's index 0 ("Table") is stored as 1 and "Named Range" as 0.
                if (sheetConfig.SheetInputAreaTypeId == 0) currentSheetInputTypeId = 1;
                else currentSheetInputTypeId = 0;

                string selectStatement = "select ";
                // The table name is "Data." + SheetSQLName + "__" + model id; for SheetSQLName
                // Orders, model 12 and columns A, B, this builds "insert into Data.Orders__12
                // (A,B,MinorId) values (@A,@B,@MinorId)".
                string insertStatement = "insert into Data." + sheetConfig.SheetSQLName + "__" + selectedStep1ModelId.ToString() + " (";
                var currentColumns = new List<string>();
                foreach (var c in sheetConfig.Columns.OrderBy(c => c.ColumnPositionIndex))
                {
                    currentColumns.Add(c.ColumnSQLName);
                }
                foreach (var c in currentColumns)
                {
                    selectStatement = selectStatement + c + ",";
                    insertStatement = insertStatement + c + ",";
                }

                // Drops the trailing comma left by the column loop, so "select A,B," becomes
                // "select A,B". This relies on at least one column, which the column tabs require.
                selectStatement = selectStatement.Substring(0, selectStatement.Length - 1);
                // For the same example this gives "select A,B from Data.Orders__12 where MinorId =
                // @MinorId order by Orders__12Id".
                selectStatement = selectStatement + " from Data." + sheetConfig.SheetSQLName +
                                              "__" + selectedStep1ModelId.ToString() + " where MinorId = @MinorId order by " +
                                              sheetConfig.SheetSQLName + "__" + selectedStep1ModelId.ToString() + "Id";
                insertStatement = insertStatement + "MinorId) values (";
                foreach (var c in currentColumns)
                {
                    insertStatement = insertStatement + "@" + c + ",";
                }
                insertStatement = insertStatement + "@MinorId)";
                // For the same example this gives "delete from Data.Orders__12 where Orders__12Id
                // = @OrdersId".
                var deleteStatement = "delete from Data." + sheetConfig.SheetSQLName +
                                      "__" + selectedStep1ModelId.ToString() + " where " + sheetConfig.SheetSQLName + "__" + selectedStep1ModelId.ToString() + "Id = @" +
                                      sheetConfig.SheetSQLName + "Id";

                if (sheetConfig.SheetTableId == 0)
                {
                    GeneratorAndEditorSQL.ModifyTemplateDataTable("I", -1, "Data." + sheetConfig.SheetSQLName + "__" + selectedStep1ModelId.ToString(),
                                                            sheetConfig.SheetDescription, sheetConfig.SheetSQLName.ToUpper(), selectStatement,
                                                            insertStatement, deleteStatement, currSheetIsProtected, currentSheetInputTypeId,
                                                            sheetConfig.SheetPositionIndex);
                    // The new table's id is looked up by the name just registered, and that id
                    // links the table to selectedStep1ModelId.
                    GeneratorAndEditorSQL.AttachDataTableToModel(GeneratorAndEditorSQL.GetTableId("Data." + sheetConfig.SheetSQLName + "__"
                                                                + selectedStep1ModelId.ToString()), selectedStep1ModelId);
                }
                else
                {
                    GeneratorAndEditorSQL.ModifyTemplateDataTable("U", sheetConfig.SheetTableId, "Data." + sheetConfig.SheetSQLName + "__" + selectedStep1ModelId.ToString(),
                                                            sheetConfig.SheetDescription, sheetConfig.SheetSQLName.ToUpper(), selectStatement,
                                                            insertStatement, deleteStatement, currSheetIsProtected, currentSheetInputTypeId,
                                                            sheetConfig.SheetPositionIndex);
                }
            }
        }

        /// <summary>
        /// Registers or updates the column metadata and list values for every sheet. For new sheets
        /// it looks the table id up by the name CreateOrUpdateDataTables registers, so it depends
        /// on that insert having run. Columns with id 0 are inserted; saved ones are updated, and
        /// their values are inserted or updated depending on whether the value id is 0.
        /// </summary>
        public static void CreateOrUpdateDataColumns(int selectedStep1ModelId, List<Sheet> sheetsConfigs)
        {
            foreach (var sheetConfig in sheetsConfigs.OrderBy(s => s.SheetPositionIndex))
            {
                int SQLtableId;
                if (sheetConfig.SheetTableId == 0)
                {
                    SQLtableId = GeneratorAndEditorSQL.GetTableId("Data." + sheetConfig.SheetSQLName + "__" + selectedStep1ModelId.ToString());
                    foreach (var c in sheetConfig.Columns.OrderBy(c => c.ColumnPositionIndex))
                    {
                        int columnIsCalculated;
                        if (c.ColumnIsCalculated) columnIsCalculated = 1;
                        else columnIsCalculated = 0;

                        GeneratorAndEditorSQL.ModifyTemplateColumn("I", -1, SQLtableId, c.ColumnSQLName,
                                                                   c.ColumnTypeId, columnIsCalculated,
                                                                   c.ColumnPositionIndex);
                        if (c.ColumnTypeId == 3)
                        {
                            // A newly inserted column's id is not known locally, so it is fetched
                            // by table id and column name before its values are inserted.
                            int currColId = GeneratorAndEditorSQL.GetDataColumnId(SQLtableId, c.ColumnSQLName);
                            foreach (var v in c.ColumnValues.OrderBy(v => v.ListValuePositionIndex))
                            {
                                GeneratorAndEditorSQL.ModifyTemplateListValue("I", -1, v.ListValueText, currColId, v.ListValuePositionIndex);
                            }
                        }
                    }
                }
                else
                {
                    SQLtableId = sheetConfig.SheetTableId;
                    foreach (var c in sheetConfig.Columns.OrderBy(c => c.ColumnPositionIndex))
                    {
                        int columnIsCalculated;
                        if (c.ColumnIsCalculated) columnIsCalculated = 1;
                        else columnIsCalculated = 0;

                        // A new column in a saved sheet follows the same insert path as a column
                        // in a new sheet.
                        if (c.DataColumnId == 0)
                        {
                            GeneratorAndEditorSQL.ModifyTemplateColumn("I", -1, SQLtableId, c.ColumnSQLName,
                               c.ColumnTypeId, columnIsCalculated,
                               c.ColumnPositionIndex);
                            if (c.ColumnTypeId == 3)
                            {
                                int currColId = GeneratorAndEditorSQL.GetDataColumnId(SQLtableId, c.ColumnSQLName);
                                foreach (var v in c.ColumnValues.OrderBy(v => v.ListValuePositionIndex))
                                {
                                    GeneratorAndEditorSQL.ModifyTemplateListValue("I", -1, v.ListValueText, currColId, v.ListValuePositionIndex);
                                }
                            }
                        }
                        else
                        {
                            int dataColumnId = c.DataColumnId;
                            GeneratorAndEditorSQL.ModifyTemplateColumn("U", dataColumnId, SQLtableId, c.ColumnSQLName,
                                                                   c.ColumnTypeId, columnIsCalculated,
                                                                   c.ColumnPositionIndex);
                            if (c.ColumnTypeId == 3)
                            {
                                foreach (var v in c.ColumnValues.OrderBy(v => v.ListValuePositionIndex))
                                {
                                    // Values added in this session carry id 0 and are inserted;
                                    // saved values are updated with their new text and position.
                                    if (v.ListValueId == 0)
                                    {
                                        GeneratorAndEditorSQL.ModifyTemplateListValue("I", -1, v.ListValueText, dataColumnId, v.ListValuePositionIndex);
                                    }
                                    else
                                    {
                                        GeneratorAndEditorSQL.ModifyTemplateListValue("U", v.ListValueId, v.ListValueText, dataColumnId, v.ListValuePositionIndex);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the physical data tables for new sheets and, for saved sheets, renames tables
        /// and columns and adds new columns. Column type ids are not mapped to SQL types: every
        /// data column is nvarchar(max) null.
        /// </summary>
        public static void CreateOrUpdateTemplateSQLtables(int selectedStep1ModelId, List<Sheet> sheetsConfigs)
        {
            foreach (var sheetConfig in sheetsConfigs.OrderBy(s => s.SheetPositionIndex))
            {
                var sqlCreateTableCommand = "";
                if (sheetConfig.SheetTableId == 0)
                {
                    // For Orders, model 12 and column A this builds "CREATE TABLE
                    // Data.Orders__12(Orders__12Id int IDENTITY(1, 1) NOT NULL,A nvarchar(max)
                    // null," followed by the MinorId column and the PK_Orders__12 clustered key.
                    sqlCreateTableCommand = "CREATE TABLE Data." + sheetConfig.SheetSQLName + "__" + selectedStep1ModelId.ToString()
                            + "(" + sheetConfig.SheetSQLName + "__" + selectedStep1ModelId.ToString()
                            + "Id int IDENTITY(1, 1) NOT NULL,";
                    foreach (var col in sheetConfig.Columns.OrderBy(c => c.ColumnPositionIndex))
                    {
                        sqlCreateTableCommand = sqlCreateTableCommand + col.ColumnSQLName;
                        // All four type ids, 0 to 3, append the same column definition.
                        switch (col.ColumnTypeId)
                        {
                            case 0:
                            case 3:
                                sqlCreateTableCommand = sqlCreateTableCommand + " nvarchar(max) null,";
                                break;
                            case 1:
                                sqlCreateTableCommand = sqlCreateTableCommand + " nvarchar(max) null,";
                                break;
                            case 2:
                                sqlCreateTableCommand = sqlCreateTableCommand + " nvarchar(max) null,";
                                break;
                        }
                    }
                    sqlCreateTableCommand = sqlCreateTableCommand + "MinorId int not null, CONSTRAINT PK_" + sheetConfig.SheetSQLName + "__" 
                        + selectedStep1ModelId.ToString() + " PRIMARY KEY CLUSTERED (" + sheetConfig.SheetSQLName + "__" + selectedStep1ModelId.ToString()
                        + "Id ASC) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) "
                        + "ON [PRIMARY]) ON [PRIMARY]";
                    GeneratorAndEditorSQL.ExecuteSQLCommand(sqlCreateTableCommand);
                }
                else
                {
                    var desiredSheetNewName = "Data." + sheetConfig.SheetSQLName + "__" + selectedStep1ModelId.ToString();
                    // Renames only when TemplateEditorSQL reports that the saved table differs
                    // from the desired name. All three renames then run in sequence.
                    if (TemplateEditorSQL.DataTableIsRenamed(sheetConfig.SheetTableId, desiredSheetNewName.ToUpper()))
                    {
                        // sp_rename takes the new name without a schema, so "Data." is cut off.
                        // From "Data.Old__12" to "Data.New__12", the steps rename the table to
                        // New__12, then Data.New__12.Old__12Id to New__12Id, then
                        // Data.New__12.PK_Old__12 to PK_New__12. Later steps address the table by
                        // its new name.
                        var desiredSheetShortName = desiredSheetNewName.Substring(5, desiredSheetNewName.Length - 5);
                        var existingSheetName = TemplateEditorSQL.GetDataTableName(sheetConfig.SheetTableId);
                        // Sheet itself
                        sqlCreateTableCommand = "exec sp_rename '" + existingSheetName + "', '" + desiredSheetShortName + "';";
                        GeneratorAndEditorSQL.ExecuteSQLCommand(sqlCreateTableCommand);
                        // Sheet PK 
                        sqlCreateTableCommand = "exec sp_rename '" + desiredSheetNewName + "." + TableShortName(existingSheetName, true) 
                            + "Id', '" + TableShortName(desiredSheetNewName, true) + "Id';";
                        GeneratorAndEditorSQL.ExecuteSQLCommand(sqlCreateTableCommand);
                        // Sheet Primary Key
                        sqlCreateTableCommand = "exec sp_rename '" + desiredSheetNewName + ".PK_" + TableShortName(existingSheetName, true) + "', 'PK_" 
                            + TableShortName(desiredSheetNewName, true) + "';";
                        GeneratorAndEditorSQL.ExecuteSQLCommand(sqlCreateTableCommand);
                    }

                    foreach (var col in sheetConfig.Columns.OrderBy(c => c.ColumnPositionIndex))
                    {
                        // Columns never saved are added; saved ones are renamed only when
                        // TemplateEditorSQL reports a name change, using the stored name as the
                        // source.
                        if (col.DataColumnId == 0)
                        {
                            sqlCreateTableCommand = "alter table " + desiredSheetNewName + " add " + col.ColumnSQLName + " nvarchar(max) null;";
                            GeneratorAndEditorSQL.ExecuteSQLCommand(sqlCreateTableCommand);
                        }
                        else if(TemplateEditorSQL.DataColumnIsRenamed(col.DataColumnId, col.ColumnSQLName.ToUpper()))
                        {
                            var existingColumnName = TemplateEditorSQL.GetDataColumnName(col.DataColumnId);
                            sqlCreateTableCommand = "exec sp_rename '" + desiredSheetNewName + "." + existingColumnName + "', '" + col.ColumnSQLName + "';";
                            GeneratorAndEditorSQL.ExecuteSQLCommand(sqlCreateTableCommand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a path in double quotes when it contains a space, leaves it unchanged otherwise,
        /// and turns null or empty into an empty string. For example, C:\Temp Files\a.xlsx becomes
        /// "C:\Temp Files\a.xlsx".
        /// </summary>
        public static string AddQuotesIfRequired(string path)
        {
            if (string.IsNullOrEmpty(path)) return string.Empty;
            if (!path.Contains(" ")) return path;

            return "\"" + path + "\"";
        }
    }

    /// <summary>
    /// Mono's ErrorProvider puts its icon window into the marked control's parent, right after the
    /// control. These controls keep such windows last, so the fixed child indices above still hold.
    /// </summary>
    internal class IndexedControls : Control.ControlCollection
    {
        /// <summary>
        /// Attached by IndexedGroupBox and IndexedTabPage through CreateControlsInstance, so the
        /// sheet rows and column tabs built above use this collection.
        /// </summary>
        public IndexedControls(Control owner) : base(owner) { }

        /// <summary>
        /// After each add, every ErrorWindow child, matched by type name, is moved to the end, so
        /// newly added controls such as the warning icons take the next fixed index ahead of it.
        /// </summary>
        public override void Add(Control value)
        {
            base.Add(value);
            // The matches are copied into a list before any reordering, since SetChildIndex
            // changes the collection being enumerated. Calling base.SetChildIndex skips the
            // override, which would redirect the move anyway.
            foreach (Control c in this.Cast<Control>().Where(c => c.GetType().Name == "ErrorWindow").ToList()) base.SetChildIndex(c, Count - 1);
        }

        /// <summary>
        /// Any request to move an ErrorWindow is turned into a move to the last slot; other
        /// children go where asked.
        /// </summary>
        public override void SetChildIndex(Control child, int newIndex)
        {
            base.SetChildIndex(child, child.GetType().Name == "ErrorWindow" ? Count - 1 : newIndex);
        }
    }

    /// <summary>
    /// A GroupBox whose children stay at fixed indices; AddSheetGroupBoxUI builds every sheet row
    /// from it.
    /// </summary>
    internal class IndexedGroupBox : GroupBox
    {
        protected override ControlCollection CreateControlsInstance() { return new IndexedControls(this); }
    }

    /// <summary>
    /// A TabPage with the same fixed-index behaviour; AddColumnTabUI builds every column tab from
    /// it.
    /// </summary>
    internal class IndexedTabPage : TabPage
    {
        protected override ControlCollection CreateControlsInstance() { return new IndexedControls(this); }
    }
}
