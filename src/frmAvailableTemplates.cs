/*
 * Runs a four-page wizard that edits an existing generated template. Step 1 picks the template and
 * the model group and model it belongs to, step 2 edits its sheets, step 3 edits each sheet's
 * columns, and step 4 picks the Excel file path and input start cell before saving. Pages change
 * only when the Next and Back handlers set tcEditTemplateSteps.SelectedIndex. Each page's Enter
 * handler rebuilds its controls from static lists such as SheetsConfigs, and the Leave handlers of
 * steps 2 and 3 copy the edited controls back into those lists before clearing them. Database work
 * runs on BackgroundWorkers: one loads the template's sheets and columns, and saving chains an
 * Excel-file worker into a database-write worker. Most wizard state is in static fields shared by
 * every instance of the form, which is why FormClosed resets it.
 */
using DevExpress.Utils.Animation;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lannoza.TemplateGenerator;


namespace Lannoza
{
    public partial class frmAvailableTemplates : Form
    {
        public frmAvailableTemplates()
        {
            InitializeComponent();                                     
            // InitializeComponent never assigns ttMouseHover, so it is created here after it. The
            // info-icon hover handler and the sheet and column helper calls all use this tooltip.
            ttMouseHover = new ToolTip();
        }
        /// <summary>
        /// The wizard state is kept in static fields, which outlive this form instance. They are
        /// reset here, when the form is closed, to the same values the designer file initialises
        /// them with.
        /// </summary>
        private void frmAvailableTemplates_FormClosed(object sender, EventArgs e)
        {
            SheetsConfigs.Clear();
            selectedStep1TemplateId = -1;
            ExistingTemplatesSettings.Clear();
            LastModifiedTemplateSettings = new TemplateEditorModel();
            DeletedSheetTableIDs.Clear();
            DeletedDataColumnIDs.Clear();
            DeletedListValueIDs.Clear();
            step1LastLoadedSQLsettingsForTemplateId = -2;
            step2NumberOfSheetsChangedInUI = true;
            step3SelectedSheetDictionaryNumber = -1;
            step3SheetToDefineChangedInUI = true;
            step3PreviouslySelectedSheetDictionaryNumber = 1;
            step3RealEnterEvent = false;
            excelTemplateLocation = "";
            step4ExcelDataRangeStartingCell = "";
            step4ExcelDataRangeStartingRow = -1;
            step4ExcelDataRangeStartingColumn = -1;
            step4UseAlternativeExcelLayout = false;
        }
        /// <summary>
        /// Fills the step 1 template combo from the database and preselects an entry. Next is
        /// disabled first and re-enabled only when at least one template exists, so the later steps
        /// always have a selected template.
        /// </summary>
        private void RefreshEditableTemplatesList()
        {
            Cursor.Current = Cursors.WaitCursor;

            btnStep1next.Enabled = false;
            cbStep1TemplateName.Items.Clear();
            cbModelGroup.Items.Clear();
            cbModel.Items.Clear();            
            tbStep1ModelDesc.Text = "";
            tbStep1TemplateDesc.Text = "";
            ExistingTemplatesSettings.Clear();

            // ExistingTemplatesSettings keeps the templates as they were read. The save worker
            // uses it to find the template's original ModelId and decide whether the template must
            // be moved to another model.
            ExistingTemplatesSettings = TemplateEditorSQL.GetEditableTemplates();

            foreach (TemplateEditorModel tem in TemplateEditorSQL.GetEditableTemplates())
            {
                cbStep1TemplateName.Items.Add(tem);
            }
            if (cbStep1TemplateName.Items.Count > 0)
            {
                // -2 means no template's sheets have been loaded yet. Once a load has succeeded,
                // that same template is reselected, so returning to this list keeps the template
                // whose settings are held in SheetsConfigs.
                if (step1LastLoadedSQLsettingsForTemplateId != -2)
                {
                    foreach (TemplateEditorModel tem in cbStep1TemplateName.Items)
                    {
                        if (tem.GeneratedTemplateId == step1LastLoadedSQLsettingsForTemplateId)
                        {
                            cbStep1TemplateName.SelectedItem = tem;
                            break;
                        }
                        else
                        {
                            // Each non-matching item met before the match sets index 0. The match
                            // then overrides it, and if no item matches, the first template stays
                            // selected.
                            cbStep1TemplateName.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    cbStep1TemplateName.SelectedIndex = 0;
                }
                btnStep1next.Enabled = true;
            }
            else
            {
                btnStep1next.Enabled = false;
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Lists the model groups the selected template can be attached to and preselects one. Next
        /// is disabled before the query, so if the query throws, the exception is only logged and
        /// Next stays disabled.
        /// </summary>
        private void RefreshModelGroupsTemplateCanBeMovedTo()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                btnStep1next.Enabled = false;
                cbModelGroup.Items.Clear();

                foreach (Lannoza.CoreModels.ModelGroup mg in GeneratorAndEditorSQL.GetAvailableModelGroups(((TemplateEditorModel)cbStep1TemplateName.SelectedItem).ModelGroupId))
                {
                    cbModelGroup.Items.Add(mg);
                }
                if (cbModelGroup.Items.Count > 0)
                {
                    // When the user already confirmed step 1 for this same template, the group
                    // saved in LastModifiedTemplateSettings wins. Otherwise the template's current
                    // group is chosen, with the first group as the fallback in both cases.
                    if (LastModifiedTemplateSettings.GeneratedTemplateId != -1 && LastModifiedTemplateSettings.GeneratedTemplateId == selectedStep1TemplateId)
                    {
                        foreach (Lannoza.CoreModels.ModelGroup mgSelected in cbModelGroup.Items)
                        {
                            if (mgSelected.Id == LastModifiedTemplateSettings.ModelGroupId)
                            {
                                cbModelGroup.SelectedItem = mgSelected;
                                break;
                            }
                            else
                            {
                                // Setting SelectedItem or SelectedIndex raises
                                // cbModelGroup_SelectedIndexChanged, which reloads the model list
                                // for the group now shown.
                                cbModelGroup.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        foreach (Lannoza.CoreModels.ModelGroup mgSelected in cbModelGroup.Items)
                        {
                            if (mgSelected.Id == ((TemplateEditorModel)cbStep1TemplateName.SelectedItem).ModelGroupId)
                            {
                                cbModelGroup.SelectedItem = mgSelected;
                                break;
                            }
                            else
                            {
                                cbModelGroup.SelectedIndex = 0;
                            }
                        }
                    }
                    btnStep1next.Enabled = true;
                }
                else
                {
                    btnStep1next.Enabled = false;
                }
                Cursor.Current = Cursors.Default;
            }
            catch(Exception ex)
            {
                Cursor.Current = Cursors.Default;
                EventLogs.WriteEvent("Could not get model groups without generated template: " + ex.Message, "Error");
            }
        }
        /// <summary>
        /// Lists the models of the given group that the template can be moved to. It uses the same
        /// preselection and error handling as the model-group refresh.
        /// </summary>
        private void RefreshModelsTemplateCanBeMovedTo(long selectedModelGroupId)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                btnStep1next.Enabled = false;
                cbModel.Items.Clear();

                foreach (Lannoza.CoreModels.Model m in GeneratorAndEditorSQL.GetAvailableModels(selectedModelGroupId, ((TemplateEditorModel)cbStep1TemplateName.SelectedItem).ModelId))
                {
                    cbModel.Items.Add(m);
                }
                if (cbModel.Items.Count > 0)
                {
                    // The saved ModelId is reused only if the group now selected is also the saved
                    // group. A model from another group would never match an item in this list.
                    if (LastModifiedTemplateSettings.GeneratedTemplateId != -1 && LastModifiedTemplateSettings.GeneratedTemplateId == selectedStep1TemplateId &&
                        Convert.ToInt32(((Lannoza.CoreModels.ModelGroup)cbModelGroup.SelectedItem).Id) == LastModifiedTemplateSettings.ModelGroupId)
                    {
                        foreach (Lannoza.CoreModels.Model mSelected in cbModel.Items)
                        {
                            if (mSelected.Id == LastModifiedTemplateSettings.ModelId)
                            {
                                cbModel.SelectedItem = mSelected;
                                break;
                            }
                            else
                            {
                                cbModel.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        foreach (Lannoza.CoreModels.Model mSelected in cbModel.Items)
                        {
                            if (mSelected.Id == ((TemplateEditorModel)cbStep1TemplateName.SelectedItem).ModelId)
                            {
                                cbModel.SelectedItem = mSelected;
                                break;
                            }
                            else
                            {
                                cbModel.SelectedIndex = 0;
                            }
                        }
                    }
                    btnStep1next.Enabled = true;
                }
                else
                {
                    btnStep1next.Enabled = false;
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                EventLogs.WriteEvent("Could not get models without generated template: " + ex.Message, "Error");
            }
        }
        /// <summary>
        /// Rebuilds the in-memory copy of the template. It clears the sheet list and the three
        /// deleted-ID lists, loads the sheets of selectedStep1TemplateId, then loads each sheet's
        /// columns.
        /// </summary>
        private void LoadExistingSheetAndColumnSettings(int templateId)
        {
            Cursor.Current = Cursors.WaitCursor;
            SheetsConfigs.Clear();
            DeletedSheetTableIDs.Clear();
            DeletedDataColumnIDs.Clear();
            DeletedListValueIDs.Clear();
            // SheetsConfigs was just cleared, so the loop below only sees the sheets present after
            // this load call.
            TemplateEditorSQL.LoadTemplateSheetsInList(selectedStep1TemplateId);
            foreach (Sheet sh in SheetsConfigs)
            {
                TemplateEditorSQL.LoadTemplateColumnsInListProperty(sh.SheetTableId);
                // Only columns whose ColumnTypeId is 3 get a list of values fetched from the
                // database.
                IEnumerable<Sheet.Column> cwithlists = sh.Columns.Where(c => c.ColumnTypeId == 3);

                if (cwithlists.Count() > 0)
                {
                    foreach (Sheet.Column col in cwithlists)
                    {
                        // The column is looked up again in SheetsConfigs by sheet and
                        // DataColumnId, and the values are stored on that entry. A column that is
                        // not found is skipped.
                        Sheet.Column columnInConfig = SheetsConfigs.Where(s => s.SheetTableId == sh.SheetTableId).FirstOrDefault().Columns.Where(c => c.DataColumnId == col.DataColumnId).FirstOrDefault();
                        if (columnInConfig != null)
                        {
                            columnInConfig.ColumnValues = TemplateEditorSQL.GetColumnListOfValues(columnInConfig.DataColumnId);
                        }
                    }
                }                
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Takes a snapshot of step 1 into LastModifiedTemplateSettings. It casts SelectedItem from
        /// the template, model group and model combos, so all three need a selection.
        /// </summary>
        private void CollectCurrentTemplateSettings()
        {
            int generatedTemplateId = ((TemplateEditorModel)cbStep1TemplateName.SelectedItem).GeneratedTemplateId;   
            string templateName = tbStep1TemplateName.Text;
            string templateDesc = tbStep1TemplateDesc.Text;
            int modelGroupId = Convert.ToInt32(((Lannoza.CoreModels.ModelGroup)cbModelGroup.SelectedItem).Id);
            int modelId = Convert.ToInt32(((Lannoza.CoreModels.Model)cbModel.SelectedItem).Id);            
            LastModifiedTemplateSettings = new TemplateEditorModel(generatedTemplateId, templateName, templateDesc, modelGroupId, modelId);
        }
        private void tpStep1_Enter(object sender, EventArgs e)
        {
            // Returns early when the helper reports this page as already entered, so the template
            // list is not reloaded a second time.
            if (HelperClass.StepAlreadyEntered((TabPage)sender)) return;
            RefreshEditableTemplatesList();
        }
        private void cbStep1TemplateName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbStep1TemplateName.Items.Count > 0)
            {
                // The ID is stored before the group refresh because that refresh compares
                // LastModifiedTemplateSettings with selectedStep1TemplateId.
                selectedStep1TemplateId = ((TemplateEditorModel)cbStep1TemplateName.SelectedItem).GeneratedTemplateId;
                RefreshModelGroupsTemplateCanBeMovedTo();
                // A -1 GeneratedTemplateId is treated as no saved edits. Otherwise, when the user
                // comes back to the template they already edited, their typed name and description
                // are restored instead of the database values.
                if (LastModifiedTemplateSettings.GeneratedTemplateId != -1 && LastModifiedTemplateSettings.GeneratedTemplateId == selectedStep1TemplateId)
                {
                    tbStep1TemplateName.Text = LastModifiedTemplateSettings.TemplateName;
                    tbStep1TemplateDesc.Text = LastModifiedTemplateSettings.TemplateDesc;
               }
                else
                {
                    tbStep1TemplateName.Text = ((TemplateEditorModel)cbStep1TemplateName.SelectedItem).TemplateName;
                    tbStep1TemplateDesc.Text = ((TemplateEditorModel)cbStep1TemplateName.SelectedItem).TemplateDesc;
                }                
            }            
        }
        private void cbModelGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the model combo for the newly chosen group, which in turn fills the model
            // description through cbModel_SelectedIndexChanged.
            RefreshModelsTemplateCanBeMovedTo(((Lannoza.CoreModels.ModelGroup)cbModelGroup.SelectedItem).Id);
            tbStep1ModelGroupDesc.Text = ((Lannoza.CoreModels.ModelGroup)cbModelGroup.SelectedItem).Description;
        }
        private void cbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbStep1ModelDesc.Text = ((Lannoza.CoreModels.Model)cbModel.SelectedItem).ModelDescription;
        }
        private void btnStep1Cancel_Click(object sender, EventArgs e)
        {
            HelperClass.CancelButtonClick(this);
        }
        private void btnStep1next_Click(object sender, EventArgs e)
        {
            // Invalid name or description leaves the user on step 1, with errors shown through
            // errorProvider1.
            if (InputValidation.EditorTemplateInfoIsValid(tbStep1TemplateName, tbStep1TemplateDesc, errorProvider1))
            {
                CollectCurrentTemplateSettings();

                // The database is read only on the first Next or after a different template was
                // picked. Going back and forward with the same template keeps the edits already
                // held in SheetsConfigs and the deleted-ID lists.
                if ((step1LastLoadedSQLsettingsForTemplateId == -2) || (step1LastLoadedSQLsettingsForTemplateId != selectedStep1TemplateId))
                {
                    progressPanel1.Visible = true;
                    btnStep1next.Enabled = false;
                    progressPanel1.Description = "Reading Template settings from Database...";
                    // Next stays disabled while the worker runs, so a second click cannot start it
                    // again while it is busy.
                    backgroundWorker1.RunWorkerAsync();
                }
                else
                {
                    tcEditTemplateSteps.SelectedIndex = 1;
                }
            }
        }
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a worker thread and fills the static SheetsConfigs that steps 2 to 4 read.
            LoadExistingSheetAndColumnSettings(selectedStep1TemplateId);
        }
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // A failed load stays on step 1 and is not recorded, so Next reads the template again.
            if (e.Error != null)
            {
                progressPanel1.Visible = false;
                btnStep1next.Enabled = true;
                MessageBox.Show("The Template settings could not be read from the Database.\r\n" + e.Error.Message, "Template Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Recording the loaded ID here, only on success, lets later Next clicks for the same
            // template skip the reload.
            step1LastLoadedSQLsettingsForTemplateId = selectedStep1TemplateId;
            progressPanel1.Visible = false;
            btnStep1next.Enabled = true;
            tcEditTemplateSteps.SelectedIndex = 1;
        }
        private void btnStep2back_Click(object sender, EventArgs e)
        {
            tcEditTemplateSteps.SelectedIndex = 0;
        }
        private void btnStep2Cancel_Click(object sender, EventArgs e)
        {
            HelperClass.CancelButtonClick(this);
        }
        private void tpStep2_Enter(object sender, EventArgs e)
        {
            if (HelperClass.StepAlreadyEntered((TabPage)sender)) return;
            // With sheets already loaded or collected, their group boxes are rebuilt. A template
            // with no sheets starts with a single sheet numbered "1".
            if (SheetsConfigs.Count > 0)
            {
                HelperClass.RestoreSheetListSettings(flpStep2Sheets, SheetsConfigs, ttEverything, ttMouseHover, DeletedSheetTableIDs, SheetsConfigs, tbStep2NumberOfSheets, true, errorProvider1);                
            }
            else
            {
                HelperClass.AddSheetGroupBoxUI("1", "0", flpStep2Sheets, ttEverything, ttMouseHover, DeletedSheetTableIDs, SheetsConfigs, tbStep2NumberOfSheets, true, errorProvider1);                
            }
        }
        private void btnStep2SheetsIncrease_Click(object sender, EventArgs e)
        {
            // The new sheet is numbered one past the count shown, for example "4" when the box
            // reads 3.
            HelperClass.AddSheetGroupBoxUI((Convert.ToInt32(tbStep2NumberOfSheets.Text) + 1).ToString(), "0", flpStep2Sheets, ttEverything, ttMouseHover, DeletedSheetTableIDs, SheetsConfigs, tbStep2NumberOfSheets, true, errorProvider1);                
        }
        private void btnStep2SheetsDecrease_Click(object sender, EventArgs e)
        {
            // The count box is disabled for typing and changed by the helpers, so its text is
            // parsed as the current sheet count. Only the last sheet can be removed, and never the
            // only one.
            if (Convert.ToInt32(tbStep2NumberOfSheets.Text) > 1)
            {
                DialogResult dialogResult = MessageBox.Show("Are You sure you want to delete the last sheet?\r\nYou will lose all data that has been previously saved inside that sheet.", "Delete Last Sheet", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    HelperClass.RemoveSpecificSheetGroupBoxUI(flpStep2Sheets, Convert.ToInt32(tbStep2NumberOfSheets.Text), DeletedSheetTableIDs, SheetsConfigs, tbStep2NumberOfSheets);
                }
            }
            else
            {                
                MessageBox.Show("Your Template must contain at least one sheet.", "Cannot delete sheet", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void tbStep2NumberOfSheets_TextChanged(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            // The decrease button is disabled at exactly one sheet, matching the at-least-one rule
            // in the decrease handler.
            if (t.Text == "1")
            {
                btnStep2SheetsDecrease.Enabled = false;
            }
            else
            {
                btnStep2SheetsDecrease.Enabled = true;
            }
        }
        private void tpStep2_Leave(object sender, EventArgs e)
        {
            // The group boxes are read back into SheetsConfigs before they are cleared. Without
            // this, any edits made on this page would be lost when the user leaves it.
            HelperClass.CollectSheetSettings(flpStep2Sheets, SheetsConfigs);
            HelperClass.ClearAllSheetsUI(flpStep2Sheets);
        }
        private void btnStep2next_Click(object sender, EventArgs e)
        {
            // Validation is given the model ID chosen in step 1, so sheet settings are checked
            // against that model.
            if (InputValidation.SheetSettingsAreValid(flpStep2Sheets, LastModifiedTemplateSettings.ModelId, errorProvider1))
            {
                // This flag tells tpStep3_Enter that the page was reached by navigation, so it
                // rebuilds the column tabs. It is set here and in the step 4 Back handler.
                step3RealEnterEvent = true;
                tcEditTemplateSteps.SelectedIndex = 2;
            }
        }
        private void tpStep3_Enter(object sender, EventArgs e)
        {
            if (HelperClass.StepAlreadyEntered((TabPage)sender)) return;
            if (step3RealEnterEvent)
            {
                // This flag is turned off while the sheet combo is refilled in code, so the
                // combo's SelectedIndexChanged handler does not collect or rebuild columns during
                // the refresh.
                step3SheetToDefineChangedInUI = false;
                HelperClass.RefreshSheetsToDefine(cbStep3SheetToDefine, SheetsConfigs, step3SelectedSheetDictionaryNumber);
                // Sheet numbers are 1-based positions that match SheetPositionIndex. For example,
                // combo index 1 selects the sheet with position 2.
                step3SelectedSheetDictionaryNumber = cbStep3SheetToDefine.SelectedIndex + 1;
                step3PreviouslySelectedSheetDictionaryNumber = step3SelectedSheetDictionaryNumber;
                step3SheetToDefineChangedInUI = true;

                Sheet selectedSheetConfig = SheetsConfigs.Where(s => s.SheetPositionIndex == step3SelectedSheetDictionaryNumber).FirstOrDefault();

                // Saved columns are restored as tabs. A sheet without columns gets one new column
                // tab numbered 1.
                if (selectedSheetConfig.Columns.Count > 0)
                {
                    HelperClass.RestoreColumnSettings(dtcStep3ColConfig, selectedSheetConfig, ttEverything, ttMouseHover, DeletedDataColumnIDs, DeletedListValueIDs, tbStep3NumberOfColumns, true);
                }
                else
                {
                    HelperClass.AddColumnTabUI(dtcStep3ColConfig, step3SelectedSheetDictionaryNumber, 1, "0", ttEverything, ttMouseHover, DeletedDataColumnIDs, DeletedListValueIDs, tbStep3NumberOfColumns, true);
                }
                dtcStep3ColConfig.SelectedIndex = 0;
                // Clearing the flag makes later Enter events, such as focus returning to the page,
                // leave the tabs untouched.
                step3RealEnterEvent = false;
            }          
        }
        private void cbStep3SheetToDefine_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (step3SheetToDefineChangedInUI)
            {
                step3RealEnterEvent = false;

                // The outgoing sheet's tabs are collected under its old number before they are
                // removed. The order matters: collecting after removal would save nothing.
                HelperClass.CollectColumnSettings(dtcStep3ColConfig, SheetsConfigs, step3PreviouslySelectedSheetDictionaryNumber);
                
                HelperClass.RemoveAllColumnTabUIs(dtcStep3ColConfig);

                step3SelectedSheetDictionaryNumber = ((ComboBox)sender).SelectedIndex + 1;

                Sheet selectedSheetConfig = SheetsConfigs.Where(s => s.SheetPositionIndex == step3SelectedSheetDictionaryNumber).FirstOrDefault();

                if (selectedSheetConfig.Columns.Count > 0)
                {
                    
                    HelperClass.RestoreColumnSettings(dtcStep3ColConfig, selectedSheetConfig, ttEverything, ttMouseHover, DeletedDataColumnIDs, DeletedListValueIDs, tbStep3NumberOfColumns, true);
                }
                else
                {
                    // The count is reset to "0" before the first column tab is added for an empty
                    // sheet.
                    tbStep3NumberOfColumns.Text = "0";
                    HelperClass.AddColumnTabUI(dtcStep3ColConfig, step3SelectedSheetDictionaryNumber, 1, "0", ttEverything, ttMouseHover, DeletedDataColumnIDs, DeletedListValueIDs, tbStep3NumberOfColumns, true);                    
                }
                dtcStep3ColConfig.SelectedIndex = 0;

                // Remembering this number lets the next sheet switch, or leaving the page, save
                // the tabs under the sheet they belong to.
                step3PreviouslySelectedSheetDictionaryNumber = step3SelectedSheetDictionaryNumber;

            }
        }
        private void btnStep3back_Click(object sender, EventArgs e)
        {
            tcEditTemplateSteps.SelectedIndex = 1;
        }
        private void btnStep3Cancel_Click(object sender, EventArgs e)
        {
            HelperClass.CancelButtonClick(this);
        }
        private void btnStep3ColumnIncrease_Click(object sender, EventArgs e)
        {
            HelperClass.AddColumnTabUI(dtcStep3ColConfig, step3SelectedSheetDictionaryNumber, Convert.ToInt32(tbStep3NumberOfColumns.Text) + 1, "0", ttEverything, ttMouseHover, DeletedDataColumnIDs, DeletedListValueIDs, tbStep3NumberOfColumns, true);
            // The new column's tab is selected so the user can edit it right away.
            dtcStep3ColConfig.SelectedIndex = dtcStep3ColConfig.TabPages.Count - 1;
        }
        private void btnStep3ColumnDecrease_Click(object sender, EventArgs e)
        {
            // As with sheets, only the last column is removed, and a sheet keeps at least one
            // column.
            if (Convert.ToInt32(tbStep3NumberOfColumns.Text) > 1)
            {
                DialogResult dialogResult = MessageBox.Show("Are You sure you want to delete the last column in this sheet?\r\nYou will lose all data that has been previously saved inside that column.", "Delete Last Column", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    HelperClass.RemoveSpecificColumnTabUI(dtcStep3ColConfig, Convert.ToInt32(tbStep3NumberOfColumns.Text), DeletedDataColumnIDs, tbStep3NumberOfColumns);
                }
            }
            else
            {
                MessageBox.Show("Each sheet must have at least one column.", "Cannot delete column", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void tbStep3NumberOfColumns_TextChanged(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            if (t.Text == "1")
            {
                btnStep3ColumnDecrease.Enabled = false;
            }
            else
            {
                btnStep3ColumnDecrease.Enabled = true;
            }
        }
        private void tpStep3_Leave(object sender, EventArgs e)
        {
            // Collects the tabs under the previously selected sheet number, which matches the
            // current sheet after any switch. It then resets the count and removes the tabs, so
            // step 3 starts empty on the next entry.
            HelperClass.CollectColumnSettings(dtcStep3ColConfig, SheetsConfigs, step3PreviouslySelectedSheetDictionaryNumber);
            tbStep3NumberOfColumns.Text = "0";
            HelperClass.RemoveAllColumnTabUIs(dtcStep3ColConfig);

        }
        private void btnStep3next_Click(object sender, EventArgs e)
        {
            // The visible sheet is collected before validation, so the check also covers edits
            // that have not yet been saved by a sheet switch.
            HelperClass.CollectColumnSettings(dtcStep3ColConfig, SheetsConfigs, step3SelectedSheetDictionaryNumber);
            if (InputValidation.AllSheetsColumnsAreValid(dtcStep3ColConfig, step3SelectedSheetDictionaryNumber, SheetsConfigs, errorProvider1, cbStep3SheetToDefine))
            {
                tcEditTemplateSteps.SelectedIndex = 3;
            }
        }
        /// <summary>
        /// Callback passed to the Excel selector; it records the cell range the user picked. Excel
        /// may raise it off the UI thread, so the work is wrapped in a delegate and run through
        /// Invoke when InvokeRequired is true.
        /// </summary>
        void ExcelSelectionChange(Range Target)
        {
            MethodInvoker methodInvoker = delegate
            {
                // The loading panel stays visible until the first selection arrives from Excel.
                if (progressPanel2.Visible)
                {
                    progressPanel2.Visible = false;
                }
                // An empty address falls back to cell A4. The row and column below are still taken
                // from Target.
                if (Target.get_Address(0, 0, XlReferenceStyle.xlA1, Type.Missing, Type.Missing) == String.Empty)
                {
                    tbStep4ExcelInputRange.Text = "A4";
                    step4ExcelDataRangeStartingCell = "A4";
                }
                else
                {
                    tbStep4ExcelInputRange.Text = Target.get_Address(0, 0, XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    step4ExcelDataRangeStartingCell = tbStep4ExcelInputRange.Text;
                }
                // Target.Row and Target.Column give the 1-based row and column of the selection.
                // For example, C5 gives row 5 and column 3, and these are the values the Excel
                // file worker receives.
                step4ExcelDataRangeStartingRow = Convert.ToInt32(Target.Row);
                step4ExcelDataRangeStartingColumn = Convert.ToInt32(Target.Column);
            };
            if (this.InvokeRequired)
            {
                this.Invoke(methodInvoker);
            }
            else
            {
                methodInvoker();
            }
        }
        private void DebugProgressPanel()
        {
            // Blocks the calling thread for 3000 ms.
            Thread.Sleep(3000);
        }
        private void btnStep4back_Click(object sender, EventArgs e)
        {
            // Set so that returning to step 3 rebuilds its column tabs from SheetsConfigs.
            step3RealEnterEvent = true;
            tcEditTemplateSteps.SelectedIndex = 2;
        }
        private void btnStep4Cancel_Click(object sender, EventArgs e)
        {
            HelperClass.CancelButtonClick(this);
        }
        private void tpStep4_Enter(object sender, EventArgs e)
        {
            if (HelperClass.StepAlreadyEntered((TabPage)sender)) return;
            progressPanel2.Visible = false;
            btnStep4Execute.Enabled = true;
            btnStep4Execute.Text = "Generate";
            // Shows the start cell chosen earlier, which is empty until a cell has been picked in
            // the Excel selector.
            tbStep4ExcelInputRange.Text = step4ExcelDataRangeStartingCell;
            // An empty location gets a default path on the desktop. For example, a template named
            // Budget gives the Desktop folder followed by \Budget.xlsx.
            if (excelTemplateLocation == "")
            {
                excelTemplateLocation = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\" + LastModifiedTemplateSettings.TemplateName + ".xlsx";
            }
            tbExcelLocation.Text = excelTemplateLocation;
        }
        private void btnStep4BrowseExcel_Click(object sender, EventArgs e)
        {            
            // Whatever the helper returns replaces the stored location that the Excel file worker
            // reads.
            excelTemplateLocation = HelperClass.ChooseTemplateExcelLocation(tbExcelLocation);
        }
        private void btnStep4Execute_Click(object sender, EventArgs e)
        {
            // Validation receives the starting row as well, so it can check the chosen start cell
            // together with the layout checkbox.
            if (InputValidation.ExcelTemplateSettingsAreValid(errorProvider1, tbExcelLocation, tbStep4ExcelInputRange, ckbUseAlternativeExcelLayout, step4ExcelDataRangeStartingRow))
            {
                btnStep4Execute.Enabled = false;
                btnStep4Execute.Text = "Working...";
                progressPanel2.Visible = true;
                progressPanel2.Description = "Creating Template Excel File...";
                // Saving is a chain: this worker writes the Excel file, and its completed handler
                // starts backgroundWorker3 for the database.
                backgroundWorker2.RunWorkerAsync();
            }
        }
        private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Reads only the static wizard fields and LastModifiedTemplateSettings, which must not
            // change while this worker runs.
            ExcelOperations.CreateExcelFile(LastModifiedTemplateSettings.ModelId, frmAvailableTemplates.SheetsConfigs, frmAvailableTemplates.excelTemplateLocation, frmAvailableTemplates.step4ExcelDataRangeStartingRow, frmAvailableTemplates.step4ExcelDataRangeStartingColumn, frmAvailableTemplates.step4UseAlternativeExcelLayout);
        }
        /// <summary>
        /// The database write starts only after the Excel file step has finished, and only when the
        /// file was written. This handler runs on the UI thread, so it can update the progress
        /// panel directly.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                progressPanel2.Visible = false;
                btnStep4Execute.Enabled = true;
                btnStep4Execute.Text = "Generate";
                MessageBox.Show("The Template Excel file could not be created.\r\n" + e.Error.Message, "Template Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            progressPanel2.Description = "Writing Template to Database...";
            backgroundWorker3.RunWorkerAsync();
        }
        private void backgroundWorker3_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The basic name and description are written first, under the Windows user name with
            // the domain part removed.
            GeneratorAndEditorSQL.ModifyTemplateBasicInfo("U", LastModifiedTemplateSettings.GeneratedTemplateId, LastModifiedTemplateSettings.TemplateName, LastModifiedTemplateSettings.TemplateDesc, ADuserOnly);
            // Items removed in steps 2 and 3 are deleted before the create-or-update calls below
            // run.
            HelperClass.CleanUpDeletedItems(DeletedSheetTableIDs, DeletedDataColumnIDs, DeletedListValueIDs);

            // Compares with the template as it was first read from the database. The template is
            // moved only when step 1 changed its model.
            TemplateEditorModel previousSettings = ExistingTemplatesSettings.Where(t => t.GeneratedTemplateId == LastModifiedTemplateSettings.GeneratedTemplateId).FirstOrDefault();
            if (LastModifiedTemplateSettings.ModelId != previousSettings.ModelId)
            {
                TemplateEditorSQL.MoveTemplateToAnotherModel(LastModifiedTemplateSettings.GeneratedTemplateId, previousSettings.ModelId, LastModifiedTemplateSettings.ModelId);
            }

            // Tables, data tables and data columns are written in this order, all under the model
            // chosen in step 1.
            HelperClass.CreateOrUpdateTemplateSQLtables(LastModifiedTemplateSettings.ModelId, SheetsConfigs);
            HelperClass.CreateOrUpdateDataTables(LastModifiedTemplateSettings.ModelId, SheetsConfigs);
            HelperClass.CreateOrUpdateDataColumns(LastModifiedTemplateSettings.ModelId, SheetsConfigs);
        }
        private void backgroundWorker3_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Generate and Back stay disabled after the save, whether it worked or not, so the same
            // changes cannot be submitted twice.
            progressPanel2.Visible = false;
            btnStep4Execute.Enabled = false;
            btnStep4back.Enabled = false;
            btnStep4Execute.Text = "Done!";
            if (e.Error != null)
            {
                btnStep4Execute.Text = "Failed";
                MessageBox.Show("The Template could not be written to the Database.\r\n" + e.Error.Message, "Template Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The box offers only OK, so the form closes. Closing runs FormClosed, which resets
            // the static wizard state for the next time the editor is opened.
            if (MessageBox.Show("Your Template was updated successfully.\r\nYou can come back to Template Editor to make further changes at any time.\r\nPress OK to close Template Editor", "Template Update Successful", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
            {
                Close();
            }
        }
        private void btnStep4ChooseStartingCell_Click(object sender, EventArgs e)
        {
            // The panel and the disabled button stay this way until the selector worker finishes.
            // The first cell selection also hides the panel.
            progressPanel2.Description = "Loading Excel Selector...";
            progressPanel2.Visible = true;
            btnStep4ChooseStartingCell.Enabled = false;
            bgwExcelSelector.RunWorkerAsync();
        }
        private void bgwExcelSelector_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Opens the selector workbook from the user's local application data folder and passes
            // ExcelSelectionChange as the callback for selections.
            ExcelOperations.LoadExcelSelector(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\LannozaTemplateRangeSelector.xlsx", new Action<Range>(ExcelSelectionChange));
        }
        private void pbStep4XaddLayoutInfo_MouseHover(object sender, EventArgs e)
        {
            ttMouseHover.ToolTipIcon = ToolTipIcon.Info;
            ttMouseHover.ToolTipTitle = "Xadd™ Layout";
            // The first Show call has empty text and a duration of 0. The second shows the
            // explanation for 3000 ms next to the icon.
            ttMouseHover.Show(string.Empty, (PictureBox)sender, 0);
            ttMouseHover.Show("In this layout the Sheet tabs at the bottom of Excel are hidden and replaced with\r\na navigation menu on top of each sheet. Row and Column Headers are also hidden.", (PictureBox)sender, 3000);
        }
        private void bgwExcelSelector_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            progressPanel2.Visible = false;
            btnStep4ChooseStartingCell.Enabled = true;
        }
        private void ckbUseAlternativeExcelLayout_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbUseAlternativeExcelLayout.Checked)
            {
                // The checkbox state is copied into the static field that the Excel file worker
                // reads.
                step4UseAlternativeExcelLayout = true;
            }
            else
            {
                step4UseAlternativeExcelLayout = false;
            }
        }        
    }
}
