#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lannoza.TemplateGenerator;

namespace Lannoza
{
    
    
    /// <summary>
    /// frmGenerateTemplate class.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Form" />
    public partial class frmGenerateTemplate
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="frmGenerateTemplate"/> class.
        /// </summary>
        public frmGenerateTemplate()
        {
            InitializeComponent();
            ttMouseHover = new System.Windows.Forms.ToolTip();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the tt mouse hover.
        /// </summary>
        /// <value>
        /// The tt mouse hover.
        /// </value>
        public System.Windows.Forms.ToolTip ttMouseHover { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Handles the FormClosed event of the frmGenerateTemplate form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void frmGenerateTemplate_FormClosed(object sender, System.EventArgs e)
        {
            //This is done because sometimes the form remains open and the next time
            // that it is opened, it fires the Leave event of the tpStep1 control. Then when
            //we get to the Step3, the list of sheet configs builds up and builds up. This is fixed 
            //here because when the form is 'Left' (i.e. the X is clicked or the form otherwise closed) these values are reset.
            frmGenerateTemplate.newTemplateName = "";
            frmGenerateTemplate.newTemplateDesc = "";
            frmGenerateTemplate.selectedStep1ModelGroupId = -1;
            frmGenerateTemplate.selectedStep1ModelId = -1;
            frmGenerateTemplate.step3RealEnterEvent = false;
            frmGenerateTemplate.step3SelectedSheetDictionaryNumber = -1;
            frmGenerateTemplate.step3PreviouslySelectedSheetDictionaryNumber = 1;
            frmGenerateTemplate.step3SheetToDefineChangedInUI = true;
            frmGenerateTemplate.SheetsConfigs.Clear();
            frmGenerateTemplate.DeletedSheetTableIDs.Clear();
            frmGenerateTemplate.DeletedDataColumnIDs.Clear();
            frmGenerateTemplate.DeletedListValueIDs.Clear();
            frmGenerateTemplate.excelTemplateLocation = "";
            frmGenerateTemplate.step4ExcelDataRangeStartingCell = "";
            frmGenerateTemplate.step4ExcelDataRangeStartingRow = -1;
            frmGenerateTemplate.step4ExcelDataRangeStartingColumn = -1;
            frmGenerateTemplate.step4UseAlternativeExcelLayout = false;
        }

        /// <summary>
        /// This method refreshes the combobox lists in the control tpStep1 to reflect models that 
        /// are availavle for generation. It shows only models that have been associated
        /// to a model group and don't have a template.
        /// </summary>
        private void RefreshModelGroupsWithoutGeneratedTemplate()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                btnStep1next.Enabled = false;

                cbModelGroupsToGenerate.Items.Clear();
                List<Lannoza.CoreModels.ModelGroup> lstAvailableModelGroups = GeneratorAndEditorSQL.GetAvailableModelGroups(-1);

                foreach (Lannoza.CoreModels.ModelGroup mg in lstAvailableModelGroups)
                {
                    cbModelGroupsToGenerate.Items.Add(mg);
                }

                if (cbModelGroupsToGenerate.Items.Count > 0)
                {
                    if (selectedStep1ModelGroupId != -1)
                    {
                        cbModelGroupsToGenerate.SelectedIndex = 0;
                        foreach (Lannoza.CoreModels.ModelGroup mg in cbModelGroupsToGenerate.Items)
                        {
                            if (mg.Id == selectedStep1ModelGroupId)
                            {
                                cbModelGroupsToGenerate.SelectedItem = mg;
                                break;
                            }
                        }
                    }
                    else
                    {
                        cbModelGroupsToGenerate.SelectedIndex = 0;
                    }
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
                EventLogs.WriteEvent("Could not get model groups without generated template: " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// This method refreshes the combobox lists in the control tpStep1 to reflect models that 
        /// belong to the selected model group.
        /// </summary>
        /// <param name="selectedModelGroupId">The selected model group identifier.</param>
        private void RefreshModelsWithoutGeneratedTemplate(long selectedModelGroupId)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                btnStep1next.Enabled = false;

                cbModelsToGenerate.Items.Clear();
                List<Lannoza.CoreModels.Model> lstAvailableModels = GeneratorAndEditorSQL.GetAvailableModels(selectedModelGroupId, -1);

                foreach (Lannoza.CoreModels.Model m in lstAvailableModels)
                {
                    cbModelsToGenerate.Items.Add(m);
                }

                if (cbModelsToGenerate.Items.Count > 0)
                {
                    if (selectedStep1ModelId != -1)
                    {
                        cbModelsToGenerate.SelectedIndex = 0;
                        foreach (Lannoza.CoreModels.Model m in cbModelsToGenerate.Items)
                        {
                            if (m.Id == selectedStep1ModelId)
                            {
                                cbModelsToGenerate.SelectedItem = m;
                                break;
                            }
                        }
                    }
                    else
                    {
                        cbModelsToGenerate.SelectedIndex = 0;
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
        /// Handles the SelectedIndexChanged event of the cbModelGroupsToGenerate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbModelGroupsToGenerate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbModelGroupsToGenerate.Items.Count > 0)
            {
                RefreshModelsWithoutGeneratedTemplate(((Lannoza.CoreModels.ModelGroup)cbModelGroupsToGenerate.SelectedItem).Id);
                tbStep1ModelGroupDesc.Text = ((Lannoza.CoreModels.ModelGroup)cbModelGroupsToGenerate.SelectedItem).Description;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cbModelsToGenerate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbModelsToGenerate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbModelsToGenerate.Items.Count > 0)
            {
                tbStep1ModelDesc.Text = ((Lannoza.CoreModels.Model)cbModelsToGenerate.SelectedItem).ModelDescription;
            }
        }

        /// <summary>
        /// Handles the 1 Enter event of the tpStep1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tpStep1_Enter(object sender, System.EventArgs e)
        {
            if (HelperClass.StepAlreadyEntered((TabPage)sender)) return;
            cbModelsToGenerate.Items.Clear();
            RefreshModelGroupsWithoutGeneratedTemplate();
        }

        /// <summary>
        /// Handles the Click event of the btnStep1next control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep1next_Click(object sender, System.EventArgs e)
        {
            bool inputError = false;
            //Validate entry
            if (tbNewTemplateName.Text.Trim() == "")
            {
                errorProvider1.SetError(this.tbNewTemplateName, "Please enter a name!");
                inputError = true;
            }
            else
            {
                errorProvider1.SetError(this.tbNewTemplateName, "");
            }
            if (tbNewTemplateDesc.Text.Trim() == "")
            {
                errorProvider1.SetError(this.tbNewTemplateDesc, "Please enter a description");
                inputError = true;
            }
            else
            {
                errorProvider1.SetError(this.tbNewTemplateDesc, "");
            }
            if (!inputError)
            {
                selectedStep1ModelId = ((Lannoza.CoreModels.Model)cbModelsToGenerate.SelectedItem).Id;
                selectedStep1ModelGroupId = ((Lannoza.CoreModels.ModelGroup)cbModelGroupsToGenerate.SelectedItem).Id;
                newTemplateName = tbNewTemplateName.Text;
                newTemplateDesc = tbNewTemplateDesc.Text;
                tcGenerateTemplateSteps.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Handles the 1 Click event of the btnStep1Cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep1Cancel_Click(object sender, System.EventArgs e)
        {
            HelperClass.CancelButtonClick(this);
        }

        /// <summary>
        /// Handles the 1 Leave event of the tpStep1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tpStep1_Leave(object sender, System.EventArgs e)
        {
            if (cbModelGroupsToGenerate.Items.Count > 0 && cbModelsToGenerate.Items.Count > 0)
            {
                selectedStep1ModelGroupId = ((Lannoza.CoreModels.ModelGroup)cbModelGroupsToGenerate.SelectedItem).Id;
                selectedStep1ModelId = ((Lannoza.CoreModels.Model)cbModelsToGenerate.SelectedItem).Id;
            }
        }

        /// <summary>
        /// Handles the 1 Leave event of the tbNewTemplateName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tbNewTemplateName_Leave(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ToolTip tooltip = new System.Windows.Forms.ToolTip();
            tooltip.IsBalloon = true;
            tooltip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            tooltip.ToolTipTitle = "Invalid name";

            if (tbNewTemplateName.Text.Trim() == "")
            {
                tooltip.Show(string.Empty, tbNewTemplateName, 0);
                tooltip.Show("Please enter a template name.", tbNewTemplateName, 2000);
            }
        }

        /// <summary>
        /// Handles the 1 Leave event of the tbNewTemplateDesc control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tbNewTemplateDesc_Leave(object sender, System.EventArgs e)
        {
            ToolTip tooltip = new ToolTip();
            tooltip.IsBalloon = true;
            tooltip.ToolTipIcon = ToolTipIcon.Error;
            tooltip.ToolTipTitle = "Invalid description";

            if (tbNewTemplateDesc.Text.Trim() == "")
            {
                tooltip.Show(string.Empty, this.tbNewTemplateDesc, 0);
                tooltip.Show("Please enter a template description.", this.tbNewTemplateDesc, 2000);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnStep2back control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep2back_Click(object sender, System.EventArgs e)
        {
            tcGenerateTemplateSteps.SelectedIndex = 0;
        }

        /// <summary>
        /// Handles the 2 Enter event of the tpStep2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /* STEP 2 EVENTS */
        private void tpStep2_Enter(object sender, System.EventArgs e)
        {
            if (HelperClass.StepAlreadyEntered((TabPage)sender)) return;
            //If there are existing settings - load those up and put them in step 2 gui. Else - load one instance with defaults.
            if (SheetsConfigs.Count > 0)
            {
                HelperClass.RestoreSheetListSettings(flpStep2Sheets, SheetsConfigs, ttEverything, ttMouseHover, DeletedSheetTableIDs, SheetsConfigs, tbStep2NumberOfSheets, false, errorProvider1);
            }
            else
            {
                HelperClass.AddSheetGroupBoxUI("1", "0", flpStep2Sheets, ttEverything, ttMouseHover, DeletedSheetTableIDs, SheetsConfigs, tbStep2NumberOfSheets, false, errorProvider1);
            }
        }

        /// <summary>
        /// Handles the 2 Click event of the btnStep2SheetsIncrease control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep2SheetsIncrease_Click(object sender, System.EventArgs e)
        {
            HelperClass.AddSheetGroupBoxUI((Convert.ToInt32(tbStep2NumberOfSheets.Text) + 1).ToString(), "0", flpStep2Sheets, ttEverything, ttMouseHover, DeletedSheetTableIDs, SheetsConfigs, tbStep2NumberOfSheets, false, errorProvider1);
        }

        /// <summary>
        /// Handles the 2 Click event of the btnStep2SheetsDecrease control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep2SheetsDecrease_Click(object sender, System.EventArgs e)
        {
            if (Convert.ToInt32(tbStep2NumberOfSheets.Text) > 1)
            {
                HelperClass.RemoveSpecificSheetGroupBoxUI(flpStep2Sheets, Convert.ToInt32(tbStep2NumberOfSheets.Text), DeletedSheetTableIDs, SheetsConfigs, tbStep2NumberOfSheets);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Your Template must contain at least one sheet.", "Cannot delete sheet", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Handles the 2 TextChanged event of the tbStep2NumberOfSheets control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tbStep2NumberOfSheets_TextChanged(object sender, System.EventArgs e)
        {
            if (((System.Windows.Forms.TextBox)sender).Text == "1")
            {
                btnStep2SheetsDecrease.Enabled = false;
            }
            else
            {
                btnStep2SheetsDecrease.Enabled = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnStep2next control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep2next_Click(object sender, System.EventArgs e)
        {
            //validate all of the sheet settings in the GUI
            //If valid - go to Step 3
            if (InputValidation.SheetSettingsAreValid(flpStep2Sheets, Convert.ToInt32(frmGenerateTemplate.selectedStep1ModelId), errorProvider1))
            {
                step3RealEnterEvent = true;
                tcGenerateTemplateSteps.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Handles the 2 Click event of the btnStep2Cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep2Cancel_Click(object sender, System.EventArgs e)
        {
            HelperClass.CancelButtonClick(this);
        }

        /// <summary>
        /// Handles the 2 Leave event of the tpStep2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tpStep2_Leave(object sender, System.EventArgs e)
        {
            //Collect Sheet settings from this step 2.
            HelperClass.CollectSheetSettings(flpStep2Sheets, SheetsConfigs);

            //Remove Sheet UI elements if user decides to go back to step 1 from this step.
            HelperClass.ClearAllSheetsUI(flpStep2Sheets);
        }

        /* STEP 3 EVENTS */

        /// <summary>
        /// Handles the 3 Enter event of the tpStep3 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tpStep3_Enter(object sender, System.EventArgs e)
        {
            if (HelperClass.StepAlreadyEntered((TabPage)sender)) return;
            if (step3RealEnterEvent)
            {
                //This variable is used to control what will happen inside the SelectedIndexChanged event of the cbSheetToDefine control.
                // because this event needs to be able to switch between tab pages of the dtcStep3ColConfig control.
                step3SheetToDefineChangedInUI = false;

                //Load up the existing sheets
                HelperClass.RefreshSheetsToDefine(cbSheetToDefine, SheetsConfigs, step3SelectedSheetDictionaryNumber);

                step3SelectedSheetDictionaryNumber = cbSheetToDefine.SelectedIndex + 1;
                step3PreviouslySelectedSheetDictionaryNumber = step3SelectedSheetDictionaryNumber;
                step3SheetToDefineChangedInUI = true;

                Sheet selectedSheetConfig = SheetsConfigs.Where(s => s.SheetPositionIndex == step3SelectedSheetDictionaryNumber).FirstOrDefault();

                //Check if any settings exist for this sheet
                //If they do, add a number of tabPages to match number of columns, and fill in the settings.
                //else, just add one colTab control with defaults.
                if (selectedSheetConfig.Columns.Count > 0)
                {
                    HelperClass.RestoreColumnSettings(dtcStep3ColConfig, selectedSheetConfig, ttEverything, ttMouseHover, DeletedDataColumnIDs, frmGenerateTemplate.DeletedListValueIDs, tbStep3NumberOfColumns, false);
                }
                else
                {
                    HelperClass.AddColumnTabUI(dtcStep3ColConfig, step3SelectedSheetDictionaryNumber, 1, "0", ttEverything, ttMouseHover, DeletedDataColumnIDs, frmGenerateTemplate.DeletedListValueIDs, tbStep3NumberOfColumns, false);
                }

                dtcStep3ColConfig.SelectedIndex = 0;

                step3RealEnterEvent = false;
            }
        }

        /// <summary>
        /// Handles the 3 Click event of the btnStep3back control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep3back_Click(object sender, System.EventArgs e)
        {
            tcGenerateTemplateSteps.SelectedIndex = 1;
        }

        /// <summary>
        /// Handles the 3 Click event of the btnStep3next control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep3next_Click(object sender, System.EventArgs e)
        {
            //Collect current sheet settings
            HelperClass.CollectColumnSettings(dtcStep3ColConfig, SheetsConfigs, step3SelectedSheetDictionaryNumber);

            //Validate All settings and move to step 4 if valid
            if (InputValidation.AllSheetsColumnsAreValid(dtcStep3ColConfig, step3SelectedSheetDictionaryNumber, SheetsConfigs, errorProvider1, cbSheetToDefine))
            {
                tcGenerateTemplateSteps.SelectedIndex = 3;
            }
        }

        /// <summary>
        /// Handles the 3 Click event of the btnStep3Cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep3Cancel_Click(object sender, System.EventArgs e)
        {
            HelperClass.CancelButtonClick(this);
        }

        /// <summary>
        /// Handles the 3 Click event of the btnStep3ColumnIncrease control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep3ColumnIncrease_Click(object sender, System.EventArgs e)
        {
            HelperClass.AddColumnTabUI(dtcStep3ColConfig, step3SelectedSheetDictionaryNumber, (Convert.ToInt32(tbStep3NumberOfColumns.Text) + 1), "0", ttEverything, ttMouseHover, DeletedDataColumnIDs, DeletedListValueIDs, tbStep3NumberOfColumns, false);

            dtcStep3ColConfig.SelectedIndex = dtcStep3ColConfig.TabPages.Count - 1;
        }

        /// <summary>
        /// Handles the 3 Click event of the btnStep3ColumnDecrease control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep3ColumnDecrease_Click(object sender, System.EventArgs e)
        {
            if (Convert.ToInt32(tbStep3NumberOfColumns.Text) > 1)
            {
                HelperClass.RemoveSpecificColumnTabUI(dtcStep3ColConfig, Convert.ToInt32(tbStep3NumberOfColumns.Text), DeletedDataColumnIDs, tbStep3NumberOfColumns);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Each sheet must have at least one column.", "Cannot delete column", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Handles the 3 TextChanged event of the tbStep3NumberOfColumns control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tbStep3NumberOfColumns_TextChanged(object sender, System.EventArgs e)
        {
            //enabling or disabling Decrease button.
            if (((System.Windows.Forms.TextBox)sender).Text == "1")
            {
                btnStep3ColumnDecrease.Enabled = false;
            }
            else
            {
                btnStep3ColumnDecrease.Enabled = true;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cbSheetToDefine control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbSheetToDefine_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (step3SheetToDefineChangedInUI)
            {
                step3RealEnterEvent = false;

                //Collect current sheet settings
                HelperClass.CollectColumnSettings(dtcStep3ColConfig, SheetsConfigs, step3PreviouslySelectedSheetDictionaryNumber);

                //remove all instances of the DraggableDataColumnsTab
                HelperClass.RemoveAllColumnTabUIs(dtcStep3ColConfig);

                step3SelectedSheetDictionaryNumber = ((System.Windows.Forms.ComboBox)sender).SelectedIndex + 1;

                Sheet selectedSheetConfig = SheetsConfigs.Where(s => s.SheetPositionIndex == step3SelectedSheetDictionaryNumber).FirstOrDefault();

                //Check if any settings exist for this sheet
                //If they do, add a number of tabPages to match number of columns, and fill in the settings.
                //else, just add one colTab control with defaults.
                if (selectedSheetConfig.Columns.Count > 0)
                {
                    HelperClass.RestoreColumnSettings(dtcStep3ColConfig, selectedSheetConfig, ttEverything, ttMouseHover, DeletedDataColumnIDs, frmGenerateTemplate.DeletedListValueIDs, tbStep3NumberOfColumns, false);
                }
                else
                {
                    tbStep3NumberOfColumns.Text = "0";
                    HelperClass.AddColumnTabUI(dtcStep3ColConfig, step3SelectedSheetDictionaryNumber, 1, "0", ttEverything, ttMouseHover, DeletedDataColumnIDs, frmGenerateTemplate.DeletedListValueIDs, tbStep3NumberOfColumns, false);
                }

                dtcStep3ColConfig.SelectedIndex = 0;
                step3PreviouslySelectedSheetDictionaryNumber = step3SelectedSheetDictionaryNumber;
            }
        }

        /// <summary>
        /// Handles the 3 Leave event of the tpStep3 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tpStep3_Leave(object sender, System.EventArgs e)
        {
            //When leaving this step, remove ALL tabs, they will be re-added based on the loaded up list of COLUMNS
            //Collect current sheet settings
            HelperClass.CollectColumnSettings(dtcStep3ColConfig, SheetsConfigs, step3SelectedSheetDictionaryNumber);
            tbStep3NumberOfColumns.Text = "0";
            //remove column tab UIs
            HelperClass.RemoveAllColumnTabUIs(dtcStep3ColConfig);
        }

        /* STEP4 EVENTS*/
        /// <summary>
        /// Excels the selection change.
        /// </summary>
        /// <param name="Target">The target.</param>
        /* helper method used by the ExcelOperations.LoadExcelSelector method's use of delegates. Moves data from diffrent thread to the GUI thread */
        private void ExcelSelectionChange(Microsoft.Office.Interop.Excel.Range Target)
        {
            System.Windows.Forms.MethodInvoker md = delegate { tbStep4ExcelInputRange.Text = Target.Address[1, Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, Type.Missing]; };
            step4ExcelDataRangeStartingRow = Convert.ToInt32(Target.Row);
            step4ExcelDataRangeStartingColumn = Convert.ToInt32(Target.Column);
            if (this.InvokeRequired)
            {
                this.Invoke(md);
            }
            else
            {
                md.Invoke();
            }
        }

        /// <summary>
        /// Handles the 4 Enter event of the tpStep4 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tpStep4_Enter(object sender, System.EventArgs e)
        {
            if (HelperClass.StepAlreadyEntered((TabPage)sender)) return;
            progressPanel1.Visible = false;
            btnStep4Execute.Enabled = true;
            btnStep4Execute.Text = "Generate";
            tbStep4ExcelInputRange.Text = frmGenerateTemplate.step4ExcelDataRangeStartingCell;

            if (frmGenerateTemplate.excelTemplateLocation == "")
            {
                //set excelTemplateLocation to the user's desktop, with new Template's name as a name for the Excel file.
                frmGenerateTemplate.excelTemplateLocation = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\" + newTemplateName + ".xlsx";
            }
            tbExcelLocation.Text = frmGenerateTemplate.excelTemplateLocation;
            
        }

        /// <summary>
        /// Handles the 4 MouseHover event of the pbStep4NormeviaLayoutInfo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void pbStep4NormeviaLayoutInfo_MouseHover(object sender, System.EventArgs e)
        {
            ttMouseHover.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            ttMouseHover.ToolTipTitle = "Normevia™ Layout";
            ttMouseHover.Show(string.Empty, (System.Windows.Forms.PictureBox)sender, 0);
            ttMouseHover.Show("In this layout the Sheet tabs at the bottom of Excel are hidden and replaced with" +
                "\r\na navigation menu on top of each sheet. Row and Column Headers are also hidden.", (System.Windows.Forms.PictureBox)sender, 3000);
        }

        /// <summary>
        /// Handles the 4 Click event of the btnStep4Execute control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep4Execute_Click(object sender, System.EventArgs e)
        {
            //validating Excel settings input, then executing if all inputs are valid.
            if (InputValidation.ExcelTemplateSettingsAreValid(errorProvider1, tbExcelLocation, tbStep4ExcelInputRange, ckbUseAlternativeExcelLayout, step4ExcelDataRangeStartingRow))
            {
                btnStep4Execute.Enabled = false;
                btnStep4Execute.Text = "Working...";
                progressPanel1.Visible = true;
                progressPanel1.Description = "Creating Template Excel File...";
                backgroundWorker1.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Handles the DoWork event of the backgroundWorker1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ExcelOperations.CreateExcelFile(Convert.ToInt32(selectedStep1ModelId), SheetsConfigs, excelTemplateLocation, step4ExcelDataRangeStartingRow, step4ExcelDataRangeStartingColumn, step4UseAlternativeExcelLayout);
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the backgroundWorker1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //A failed Excel file stops here, so nothing is written to the database and Generate can be pressed again.
            if (e.Error != null)
            {
                progressPanel1.Visible = false;
                btnStep4Execute.Enabled = true;
                btnStep4Execute.Text = "Generate";
                System.Windows.Forms.MessageBox.Show("The Template Excel file could not be created.\r\n" + e.Error.Message, "Template Creation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //backgroundWorker1 - Excel Creation Worker is done, moving to backgroundWorker2 (Template to DB) now.
            progressPanel1.Description = "Writing Template to Database...";
            backgroundWorker2.RunWorkerAsync();
        }

        /// <summary>
        /// Handles the 4 Click event of the btnStep4BrowseExcel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep4BrowseExcel_Click(object sender, System.EventArgs e)
        {
            //HelperClass class uses the tbExcelLocation control to open up the file SaveDialog. The result will be entered in the tbExcelLocation textbox and 
            // also return the value to be used here.
            excelTemplateLocation = HelperClass.ChooseTemplateExcelLocation(tbExcelLocation);
        }

        /// <summary>
        /// Handles the 4 Click event of the btnStep4back control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep4back_Click(object sender, System.EventArgs e)
        {
            step3RealEnterEvent = true;
            tcGenerateTemplateSteps.SelectedIndex = 2;
        }

        /// <summary>
        /// Handles the DoWork event of the backgroundWorker2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            GeneratorAndEditorSQL.ModifyTemplateBasicInfo("I", -1, frmGenerateTemplate.newTemplateName, frmGenerateTemplate.newTemplateDesc, ADuserOnly);
            GeneratorAndEditorSQL.AttachTemplateToModel(frmGenerateTemplate.newTemplateName, frmGenerateTemplate.selectedStep1ModelId);
            HelperClass.CreateOrUpdateTemplateSQLtables(Convert.ToInt32(frmGenerateTemplate.selectedStep1ModelId), SheetsConfigs);
            HelperClass.CreateOrUpdateDataTables(Convert.ToInt32(frmGenerateTemplate.selectedStep1ModelId), SheetsConfigs);
            HelperClass.CreateOrUpdateDataColumns(Convert.ToInt32(frmGenerateTemplate.selectedStep1ModelId), SheetsConfigs);
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the backgroundWorker2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void backgroundWorker2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //Closing the form after all work has been done.
            progressPanel1.Visible = false;
            btnStep4Execute.Enabled = false;
            btnStep4back.Enabled = false;
            btnStep4Execute.Text = "Done!";
            if (e.Error != null)
            {
                btnStep4Execute.Text = "Failed";
                System.Windows.Forms.MessageBox.Show("The Template could not be written to the Database.\r\n" + e.Error.Message, "Template Creation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (System.Windows.Forms.MessageBox.Show("Your Template was created successfully.\r\nYou can use Template Editor to change Your template at any time.\r\nPress OK to close Template Creator", "Template Creation Successful",
                    MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Handles the 4 Click event of the btnStep4Cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep4Cancel_Click(object sender, System.EventArgs e)
        {
            HelperClass.CancelButtonClick(this);
        }

        /// <summary>
        /// Handles the 4 Click event of the btnStep4ChooseStartingCell control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStep4ChooseStartingCell_Click(object sender, System.EventArgs e)
        {
            //Launching the Excel Range Selector
            progressPanel1.Description = "Loading Excel Selector...";
            progressPanel1.Visible = true;
            btnStep4ChooseStartingCell.Enabled = false;
            bgwExcelSelector.RunWorkerAsync();
        }

        /// <summary>
        /// Handles the DoWork event of the bgwExcelSelector control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void bgwExcelSelector_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ExcelOperations.LoadExcelSelector(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\LannozaTemplateRangeSelector.xlsx", excelObject => { ExcelSelectionChange(excelObject); });
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the bgwExcelSelector control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void bgwExcelSelector_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            progressPanel1.Visible = false;
            btnStep4ChooseStartingCell.Enabled = true;
        }

        /// <summary>
        /// Handles the 4 Leave event of the tpStep4 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tpStep4_Leave(object sender, System.EventArgs e)
        {
            frmGenerateTemplate.step4ExcelDataRangeStartingCell = tbStep4ExcelInputRange.Text;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the ckbUseAlternativeExcelLayout control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /* STEP 4 CHECKBOXES */
        private void ckbUseAlternativeExcelLayout_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ckbUseAlternativeExcelLayout.Checked)
            {
                frmGenerateTemplate.step4UseAlternativeExcelLayout = true;
            }
            else
            {
                frmGenerateTemplate.step4UseAlternativeExcelLayout = false;
            }
        }
        #endregion Methods

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tcGenerateTemplateSteps = new System.Windows.Forms.TabControl();
            this.tpStep1 = new System.Windows.Forms.TabPage();
            this.btnStep1Cancel = new System.Windows.Forms.Button();
            this.btnStep1Back = new System.Windows.Forms.Button();
            this.lblStep1Line = new System.Windows.Forms.Label();
            this.lblStep1LineText = new System.Windows.Forms.Label();
            this.cbModelGroupsToGenerate = new System.Windows.Forms.ComboBox();
            this.lblModelGroupsToGenerate = new System.Windows.Forms.Label();
            this.btnStep1next = new System.Windows.Forms.Button();
            this.cbModelsToGenerate = new System.Windows.Forms.ComboBox();
            this.tbNewTemplateDesc = new System.Windows.Forms.TextBox();
            this.tbNewTemplateName = new System.Windows.Forms.TextBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblStep1Instructions = new System.Windows.Forms.Label();
            this.tpStep2 = new System.Windows.Forms.TabPage();
            this.btnStep2SheetsDecrease = new System.Windows.Forms.Button();
            this.tbStep2NumberOfSheets = new System.Windows.Forms.TextBox();
            this.btnStep2SheetsIncrease = new System.Windows.Forms.Button();
            this.lblStep2Line = new System.Windows.Forms.Label();
            this.lblStep2LineText = new System.Windows.Forms.Label();
            this.btnStep2Cancel = new System.Windows.Forms.Button();
            this.flpStep2Sheets = new System.Windows.Forms.FlowLayoutPanel();
            this.btnStep2back = new System.Windows.Forms.Button();
            this.btnStep2next = new System.Windows.Forms.Button();
            this.lblNrOfSheets = new System.Windows.Forms.Label();
            this.lblStep2Instructions = new System.Windows.Forms.Label();
            this.tpStep3 = new System.Windows.Forms.TabPage();
            this.btnStep3ColumnDecrease = new System.Windows.Forms.Button();
            this.tbStep3NumberOfColumns = new System.Windows.Forms.TextBox();
            this.btnStep3Cancel = new System.Windows.Forms.Button();
            this.lblStep3Line = new System.Windows.Forms.Label();
            this.lblStep3LineText = new System.Windows.Forms.Label();
            this.lblNrOfCols = new System.Windows.Forms.Label();
            this.cbSheetToDefine = new System.Windows.Forms.ComboBox();
            this.lblSheetToDefine = new System.Windows.Forms.Label();
            this.btnStep3back = new System.Windows.Forms.Button();
            this.btnStep3next = new System.Windows.Forms.Button();
            this.lblStep3Instructions = new System.Windows.Forms.Label();
            this.btnStep3ColumnIncrease = new System.Windows.Forms.Button();
            this.dtcStep3ColConfig = new Lannoza.TemplateGenerator.DraggableTabControl();
            this.tpStep4 = new System.Windows.Forms.TabPage();
            this.btnStep4ChooseStartingCell = new System.Windows.Forms.Button();
            this.pbStep4NormeviaLayoutInfo = new System.Windows.Forms.PictureBox();
            this.lblStep4AlternativeExcelLayout = new System.Windows.Forms.Label();
            this.ckbUseAlternativeExcelLayout = new System.Windows.Forms.CheckBox();
            this.lblStep4ExcelInputRange = new System.Windows.Forms.Label();
            this.tbStep4ExcelInputRange = new System.Windows.Forms.TextBox();
            this.btnStep4Cancel = new System.Windows.Forms.Button();
            this.lblStep4Line = new System.Windows.Forms.Label();
            this.lblStep4LineText = new System.Windows.Forms.Label();
            this.btnStep4BrowseExcel = new System.Windows.Forms.Button();
            this.lblExcelFileLocation = new System.Windows.Forms.Label();
            this.lblStep4SheetSettings = new System.Windows.Forms.Label();
            this.tbExcelLocation = new System.Windows.Forms.TextBox();
            this.btnStep4back = new System.Windows.Forms.Button();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.btnStep4Execute = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.ttEverything = new System.Windows.Forms.ToolTip(this.components);
            this.bgwExcelSelector = new System.ComponentModel.BackgroundWorker();
            this.tbStep1ModelGroupDesc = new System.Windows.Forms.TextBox();
            this.lblStep1ModelGroupDesc = new System.Windows.Forms.Label();
            this.tbStep1ModelDesc = new System.Windows.Forms.TextBox();
            this.lblStep1ModelDesc = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tcGenerateTemplateSteps.SuspendLayout();
            this.tpStep1.SuspendLayout();
            this.tpStep2.SuspendLayout();
            this.tpStep3.SuspendLayout();
            this.tpStep4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep4NormeviaLayoutInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // tcGenerateTemplateSteps
            // 
            this.tcGenerateTemplateSteps.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tcGenerateTemplateSteps.Controls.Add(this.tpStep1);
            this.tcGenerateTemplateSteps.Controls.Add(this.tpStep2);
            this.tcGenerateTemplateSteps.Controls.Add(this.tpStep3);
            this.tcGenerateTemplateSteps.Controls.Add(this.tpStep4);
            this.tcGenerateTemplateSteps.ItemSize = new System.Drawing.Size(0, 1);
            this.tcGenerateTemplateSteps.Location = new System.Drawing.Point(1, 1);
            this.tcGenerateTemplateSteps.Multiline = true;
            this.tcGenerateTemplateSteps.Name = "tcGenerateTemplateSteps";
            this.tcGenerateTemplateSteps.SelectedIndex = 0;
            this.tcGenerateTemplateSteps.Size = new System.Drawing.Size(818, 442);
            this.tcGenerateTemplateSteps.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tcGenerateTemplateSteps.TabIndex = 0;
            // 
            // tpStep1
            // 
            this.tpStep1.Controls.Add(this.tbStep1ModelDesc);
            this.tpStep1.Controls.Add(this.lblStep1ModelDesc);
            this.tpStep1.Controls.Add(this.tbStep1ModelGroupDesc);
            this.tpStep1.Controls.Add(this.lblStep1ModelGroupDesc);
            this.tpStep1.Controls.Add(this.btnStep1Cancel);
            this.tpStep1.Controls.Add(this.btnStep1Back);
            this.tpStep1.Controls.Add(this.lblStep1Line);
            this.tpStep1.Controls.Add(this.lblStep1LineText);
            this.tpStep1.Controls.Add(this.cbModelGroupsToGenerate);
            this.tpStep1.Controls.Add(this.lblModelGroupsToGenerate);
            this.tpStep1.Controls.Add(this.btnStep1next);
            this.tpStep1.Controls.Add(this.cbModelsToGenerate);
            this.tpStep1.Controls.Add(this.tbNewTemplateDesc);
            this.tpStep1.Controls.Add(this.tbNewTemplateName);
            this.tpStep1.Controls.Add(this.lblModel);
            this.tpStep1.Controls.Add(this.lblDesc);
            this.tpStep1.Controls.Add(this.lblName);
            this.tpStep1.Controls.Add(this.lblStep1Instructions);
            this.tpStep1.Location = new System.Drawing.Point(4, 5);
            this.tpStep1.Name = "tpStep1";
            this.tpStep1.Padding = new System.Windows.Forms.Padding(3);
            this.tpStep1.Size = new System.Drawing.Size(810, 433);
            this.tpStep1.TabIndex = 0;
            this.tpStep1.Text = "Step 1";
            this.tpStep1.UseVisualStyleBackColor = true;
            this.tpStep1.Enter += new System.EventHandler(this.tpStep1_Enter);
            this.tpStep1.Leave += new System.EventHandler(this.tpStep1_Leave);
            // 
            // btnStep1Cancel
            // 
            this.btnStep1Cancel.Location = new System.Drawing.Point(424, 315);
            this.btnStep1Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep1Cancel.Name = "btnStep1Cancel";
            this.btnStep1Cancel.Size = new System.Drawing.Size(62, 24);
            this.btnStep1Cancel.TabIndex = 110;
            this.btnStep1Cancel.Text = "Cancel";
            this.btnStep1Cancel.UseVisualStyleBackColor = true;
            this.btnStep1Cancel.Click += new System.EventHandler(this.btnStep1Cancel_Click);
            // 
            // btnStep1Back
            // 
            this.btnStep1Back.Enabled = false;
            this.btnStep1Back.Location = new System.Drawing.Point(282, 315);
            this.btnStep1Back.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep1Back.Name = "btnStep1Back";
            this.btnStep1Back.Size = new System.Drawing.Size(62, 24);
            this.btnStep1Back.TabIndex = 109;
            this.btnStep1Back.Text = "< Back";
            this.btnStep1Back.UseVisualStyleBackColor = true;
            // 
            // lblStep1Line
            // 
            this.lblStep1Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStep1Line.Location = new System.Drawing.Point(146, 310);
            this.lblStep1Line.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1Line.Name = "lblStep1Line";
            this.lblStep1Line.Size = new System.Drawing.Size(750, 1);
            this.lblStep1Line.TabIndex = 108;
            // 
            // lblStep1LineText
            // 
            this.lblStep1LineText.AutoSize = true;
            this.lblStep1LineText.Location = new System.Drawing.Point(6, 301);
            this.lblStep1LineText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1LineText.Name = "lblStep1LineText";
            this.lblStep1LineText.Size = new System.Drawing.Size(132, 13);
            this.lblStep1LineText.TabIndex = 107;
            this.lblStep1LineText.Text = "Lannoza Template Creator";
            // 
            // cbModelGroupsToGenerate
            // 
            this.cbModelGroupsToGenerate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelGroupsToGenerate.FormattingEnabled = true;
            this.cbModelGroupsToGenerate.Items.AddRange(new object[] {
            "Normevia",
            "Model2",
            "Model3"});
            this.cbModelGroupsToGenerate.Location = new System.Drawing.Point(132, 95);
            this.cbModelGroupsToGenerate.Margin = new System.Windows.Forms.Padding(2);
            this.cbModelGroupsToGenerate.Name = "cbModelGroupsToGenerate";
            this.cbModelGroupsToGenerate.Size = new System.Drawing.Size(406, 21);
            this.cbModelGroupsToGenerate.TabIndex = 105;
            this.cbModelGroupsToGenerate.SelectedIndexChanged += new System.EventHandler(this.cbModelGroupsToGenerate_SelectedIndexChanged);
            // 
            // lblModelGroupsToGenerate
            // 
            this.lblModelGroupsToGenerate.AutoSize = true;
            this.lblModelGroupsToGenerate.Location = new System.Drawing.Point(6, 98);
            this.lblModelGroupsToGenerate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblModelGroupsToGenerate.Name = "lblModelGroupsToGenerate";
            this.lblModelGroupsToGenerate.Size = new System.Drawing.Size(102, 13);
            this.lblModelGroupsToGenerate.TabIndex = 106;
            this.lblModelGroupsToGenerate.Text = "Model Group Name:";
            // 
            // btnStep1next
            // 
            this.btnStep1next.Location = new System.Drawing.Point(349, 315);
            this.btnStep1next.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep1next.Name = "btnStep1next";
            this.btnStep1next.Size = new System.Drawing.Size(62, 24);
            this.btnStep1next.TabIndex = 3;
            this.btnStep1next.Text = "Next >";
            this.btnStep1next.UseVisualStyleBackColor = true;
            this.btnStep1next.Click += new System.EventHandler(this.btnStep1next_Click);
            // 
            // cbModelsToGenerate
            // 
            this.cbModelsToGenerate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelsToGenerate.FormattingEnabled = true;
            this.cbModelsToGenerate.Items.AddRange(new object[] {
            "Normevia",
            "Model2",
            "Model3"});
            this.cbModelsToGenerate.Location = new System.Drawing.Point(132, 152);
            this.cbModelsToGenerate.Margin = new System.Windows.Forms.Padding(2);
            this.cbModelsToGenerate.Name = "cbModelsToGenerate";
            this.cbModelsToGenerate.Size = new System.Drawing.Size(406, 21);
            this.cbModelsToGenerate.TabIndex = 2;
            this.cbModelsToGenerate.SelectedIndexChanged += new System.EventHandler(this.cbModelsToGenerate_SelectedIndexChanged);
            // 
            // tbNewTemplateDesc
            // 
            this.tbNewTemplateDesc.Location = new System.Drawing.Point(132, 67);
            this.tbNewTemplateDesc.Margin = new System.Windows.Forms.Padding(2);
            this.tbNewTemplateDesc.Name = "tbNewTemplateDesc";
            this.tbNewTemplateDesc.Size = new System.Drawing.Size(406, 20);
            this.tbNewTemplateDesc.TabIndex = 1;
            this.tbNewTemplateDesc.Leave += new System.EventHandler(this.tbNewTemplateDesc_Leave);
            // 
            // tbNewTemplateName
            // 
            this.tbNewTemplateName.Location = new System.Drawing.Point(132, 41);
            this.tbNewTemplateName.Margin = new System.Windows.Forms.Padding(2);
            this.tbNewTemplateName.Name = "tbNewTemplateName";
            this.tbNewTemplateName.Size = new System.Drawing.Size(406, 20);
            this.tbNewTemplateName.TabIndex = 0;
            this.tbNewTemplateName.Leave += new System.EventHandler(this.tbNewTemplateName_Leave);
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(6, 155);
            this.lblModel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(70, 13);
            this.lblModel.TabIndex = 104;
            this.lblModel.Text = "Model Name:";
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(6, 67);
            this.lblDesc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(110, 13);
            this.lblDesc.TabIndex = 103;
            this.lblDesc.Text = "Template Description:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 41);
            this.lblName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(85, 13);
            this.lblName.TabIndex = 102;
            this.lblName.Text = "Template Name:";
            // 
            // lblStep1Instructions
            // 
            this.lblStep1Instructions.AutoSize = true;
            this.lblStep1Instructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStep1Instructions.Location = new System.Drawing.Point(6, 12);
            this.lblStep1Instructions.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1Instructions.Name = "lblStep1Instructions";
            this.lblStep1Instructions.Size = new System.Drawing.Size(446, 13);
            this.lblStep1Instructions.TabIndex = 101;
            this.lblStep1Instructions.Text = "Provide a name and description for your template and associate it to a model.";
            // 
            // tpStep2
            // 
            this.tpStep2.Controls.Add(this.btnStep2SheetsDecrease);
            this.tpStep2.Controls.Add(this.tbStep2NumberOfSheets);
            this.tpStep2.Controls.Add(this.btnStep2SheetsIncrease);
            this.tpStep2.Controls.Add(this.lblStep2Line);
            this.tpStep2.Controls.Add(this.lblStep2LineText);
            this.tpStep2.Controls.Add(this.btnStep2Cancel);
            this.tpStep2.Controls.Add(this.flpStep2Sheets);
            this.tpStep2.Controls.Add(this.btnStep2back);
            this.tpStep2.Controls.Add(this.btnStep2next);
            this.tpStep2.Controls.Add(this.lblNrOfSheets);
            this.tpStep2.Controls.Add(this.lblStep2Instructions);
            this.tpStep2.Location = new System.Drawing.Point(4, 5);
            this.tpStep2.Name = "tpStep2";
            this.tpStep2.Padding = new System.Windows.Forms.Padding(3);
            this.tpStep2.Size = new System.Drawing.Size(810, 433);
            this.tpStep2.TabIndex = 1;
            this.tpStep2.Text = "Step 2";
            this.tpStep2.UseVisualStyleBackColor = true;
            this.tpStep2.Enter += new System.EventHandler(this.tpStep2_Enter);
            this.tpStep2.Leave += new System.EventHandler(this.tpStep2_Leave);
            // 
            // btnStep2SheetsDecrease
            // 
            this.btnStep2SheetsDecrease.Image = global::Lannoza.Properties.Resources.navigate_minus_16p;
            this.btnStep2SheetsDecrease.Location = new System.Drawing.Point(715, 12);
            this.btnStep2SheetsDecrease.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep2SheetsDecrease.Name = "btnStep2SheetsDecrease";
            this.btnStep2SheetsDecrease.Size = new System.Drawing.Size(19, 20);
            this.btnStep2SheetsDecrease.TabIndex = 126;
            this.btnStep2SheetsDecrease.UseVisualStyleBackColor = true;
            this.btnStep2SheetsDecrease.Click += new System.EventHandler(this.btnStep2SheetsDecrease_Click);
            // 
            // tbStep2NumberOfSheets
            // 
            this.tbStep2NumberOfSheets.Enabled = false;
            this.tbStep2NumberOfSheets.Location = new System.Drawing.Point(738, 12);
            this.tbStep2NumberOfSheets.Margin = new System.Windows.Forms.Padding(2);
            this.tbStep2NumberOfSheets.Name = "tbStep2NumberOfSheets";
            this.tbStep2NumberOfSheets.Size = new System.Drawing.Size(35, 20);
            this.tbStep2NumberOfSheets.TabIndex = 125;
            this.tbStep2NumberOfSheets.Text = "0";
            this.tbStep2NumberOfSheets.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbStep2NumberOfSheets.TextChanged += new System.EventHandler(this.tbStep2NumberOfSheets_TextChanged);
            // 
            // btnStep2SheetsIncrease
            // 
            this.btnStep2SheetsIncrease.Image = global::Lannoza.Properties.Resources.navigate_plus_16p;
            this.btnStep2SheetsIncrease.Location = new System.Drawing.Point(777, 12);
            this.btnStep2SheetsIncrease.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep2SheetsIncrease.Name = "btnStep2SheetsIncrease";
            this.btnStep2SheetsIncrease.Size = new System.Drawing.Size(19, 20);
            this.btnStep2SheetsIncrease.TabIndex = 124;
            this.btnStep2SheetsIncrease.UseVisualStyleBackColor = true;
            this.btnStep2SheetsIncrease.Click += new System.EventHandler(this.btnStep2SheetsIncrease_Click);
            // 
            // lblStep2Line
            // 
            this.lblStep2Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStep2Line.Location = new System.Drawing.Point(146, 310);
            this.lblStep2Line.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep2Line.Name = "lblStep2Line";
            this.lblStep2Line.Size = new System.Drawing.Size(750, 1);
            this.lblStep2Line.TabIndex = 110;
            // 
            // lblStep2LineText
            // 
            this.lblStep2LineText.AutoSize = true;
            this.lblStep2LineText.Location = new System.Drawing.Point(6, 301);
            this.lblStep2LineText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep2LineText.Name = "lblStep2LineText";
            this.lblStep2LineText.Size = new System.Drawing.Size(132, 13);
            this.lblStep2LineText.TabIndex = 109;
            this.lblStep2LineText.Text = "Lannoza Template Creator";
            // 
            // btnStep2Cancel
            // 
            this.btnStep2Cancel.Location = new System.Drawing.Point(424, 315);
            this.btnStep2Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep2Cancel.Name = "btnStep2Cancel";
            this.btnStep2Cancel.Size = new System.Drawing.Size(62, 24);
            this.btnStep2Cancel.TabIndex = 103;
            this.btnStep2Cancel.Text = "Cancel";
            this.btnStep2Cancel.UseVisualStyleBackColor = true;
            this.btnStep2Cancel.Click += new System.EventHandler(this.btnStep2Cancel_Click);
            // 
            // flpStep2Sheets
            // 
            this.flpStep2Sheets.AutoScroll = true;
            this.flpStep2Sheets.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flpStep2Sheets.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpStep2Sheets.Location = new System.Drawing.Point(8, 43);
            this.flpStep2Sheets.Margin = new System.Windows.Forms.Padding(2);
            this.flpStep2Sheets.Name = "flpStep2Sheets";
            this.flpStep2Sheets.Size = new System.Drawing.Size(788, 232);
            this.flpStep2Sheets.TabIndex = 102;
            this.flpStep2Sheets.WrapContents = false;
            // 
            // btnStep2back
            // 
            this.btnStep2back.Location = new System.Drawing.Point(282, 315);
            this.btnStep2back.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep2back.Name = "btnStep2back";
            this.btnStep2back.Size = new System.Drawing.Size(62, 24);
            this.btnStep2back.TabIndex = 1;
            this.btnStep2back.Text = "< Back";
            this.btnStep2back.UseVisualStyleBackColor = true;
            this.btnStep2back.Click += new System.EventHandler(this.btnStep2back_Click);
            // 
            // btnStep2next
            // 
            this.btnStep2next.Location = new System.Drawing.Point(349, 315);
            this.btnStep2next.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep2next.Name = "btnStep2next";
            this.btnStep2next.Size = new System.Drawing.Size(62, 24);
            this.btnStep2next.TabIndex = 2;
            this.btnStep2next.Text = "Next >";
            this.btnStep2next.UseVisualStyleBackColor = true;
            this.btnStep2next.Click += new System.EventHandler(this.btnStep2next_Click);
            // 
            // lblNrOfSheets
            // 
            this.lblNrOfSheets.AutoSize = true;
            this.lblNrOfSheets.Location = new System.Drawing.Point(616, 16);
            this.lblNrOfSheets.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNrOfSheets.Name = "lblNrOfSheets";
            this.lblNrOfSheets.Size = new System.Drawing.Size(95, 13);
            this.lblNrOfSheets.TabIndex = 101;
            this.lblNrOfSheets.Text = "Number of Sheets:";
            // 
            // lblStep2Instructions
            // 
            this.lblStep2Instructions.AutoSize = true;
            this.lblStep2Instructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStep2Instructions.Location = new System.Drawing.Point(6, 12);
            this.lblStep2Instructions.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep2Instructions.Name = "lblStep2Instructions";
            this.lblStep2Instructions.Size = new System.Drawing.Size(374, 13);
            this.lblStep2Instructions.TabIndex = 100;
            this.lblStep2Instructions.Text = "Provide a name and description for the sheet(s) in your template.";
            // 
            // tpStep3
            // 
            this.tpStep3.Controls.Add(this.btnStep3ColumnDecrease);
            this.tpStep3.Controls.Add(this.tbStep3NumberOfColumns);
            this.tpStep3.Controls.Add(this.btnStep3Cancel);
            this.tpStep3.Controls.Add(this.lblStep3Line);
            this.tpStep3.Controls.Add(this.lblStep3LineText);
            this.tpStep3.Controls.Add(this.lblNrOfCols);
            this.tpStep3.Controls.Add(this.cbSheetToDefine);
            this.tpStep3.Controls.Add(this.lblSheetToDefine);
            this.tpStep3.Controls.Add(this.btnStep3back);
            this.tpStep3.Controls.Add(this.btnStep3next);
            this.tpStep3.Controls.Add(this.lblStep3Instructions);
            this.tpStep3.Controls.Add(this.btnStep3ColumnIncrease);
            this.tpStep3.Controls.Add(this.dtcStep3ColConfig);
            this.tpStep3.Location = new System.Drawing.Point(4, 5);
            this.tpStep3.Name = "tpStep3";
            this.tpStep3.Size = new System.Drawing.Size(810, 433);
            this.tpStep3.TabIndex = 2;
            this.tpStep3.Text = "Step 3";
            this.tpStep3.UseVisualStyleBackColor = true;
            this.tpStep3.Enter += new System.EventHandler(this.tpStep3_Enter);
            this.tpStep3.Leave += new System.EventHandler(this.tpStep3_Leave);
            // 
            // btnStep3ColumnDecrease
            // 
            this.btnStep3ColumnDecrease.Image = global::Lannoza.Properties.Resources.navigate_minus_16p;
            this.btnStep3ColumnDecrease.Location = new System.Drawing.Point(119, 73);
            this.btnStep3ColumnDecrease.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep3ColumnDecrease.Name = "btnStep3ColumnDecrease";
            this.btnStep3ColumnDecrease.Size = new System.Drawing.Size(19, 20);
            this.btnStep3ColumnDecrease.TabIndex = 117;
            this.btnStep3ColumnDecrease.UseVisualStyleBackColor = true;
            this.btnStep3ColumnDecrease.Click += new System.EventHandler(this.btnStep3ColumnDecrease_Click);
            // 
            // tbStep3NumberOfColumns
            // 
            this.tbStep3NumberOfColumns.Enabled = false;
            this.tbStep3NumberOfColumns.Location = new System.Drawing.Point(142, 73);
            this.tbStep3NumberOfColumns.Margin = new System.Windows.Forms.Padding(2);
            this.tbStep3NumberOfColumns.Name = "tbStep3NumberOfColumns";
            this.tbStep3NumberOfColumns.Size = new System.Drawing.Size(35, 20);
            this.tbStep3NumberOfColumns.TabIndex = 116;
            this.tbStep3NumberOfColumns.Text = "0";
            this.tbStep3NumberOfColumns.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbStep3NumberOfColumns.TextChanged += new System.EventHandler(this.tbStep3NumberOfColumns_TextChanged);
            // 
            // btnStep3Cancel
            // 
            this.btnStep3Cancel.Location = new System.Drawing.Point(424, 315);
            this.btnStep3Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep3Cancel.Name = "btnStep3Cancel";
            this.btnStep3Cancel.Size = new System.Drawing.Size(62, 24);
            this.btnStep3Cancel.TabIndex = 113;
            this.btnStep3Cancel.Text = "Cancel";
            this.btnStep3Cancel.UseVisualStyleBackColor = true;
            this.btnStep3Cancel.Click += new System.EventHandler(this.btnStep3Cancel_Click);
            // 
            // lblStep3Line
            // 
            this.lblStep3Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStep3Line.Location = new System.Drawing.Point(146, 310);
            this.lblStep3Line.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep3Line.Name = "lblStep3Line";
            this.lblStep3Line.Size = new System.Drawing.Size(750, 1);
            this.lblStep3Line.TabIndex = 112;
            // 
            // lblStep3LineText
            // 
            this.lblStep3LineText.AutoSize = true;
            this.lblStep3LineText.Location = new System.Drawing.Point(6, 301);
            this.lblStep3LineText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep3LineText.Name = "lblStep3LineText";
            this.lblStep3LineText.Size = new System.Drawing.Size(132, 13);
            this.lblStep3LineText.TabIndex = 111;
            this.lblStep3LineText.Text = "Lannoza Template Creator";
            // 
            // lblNrOfCols
            // 
            this.lblNrOfCols.AutoSize = true;
            this.lblNrOfCols.Location = new System.Drawing.Point(6, 76);
            this.lblNrOfCols.Name = "lblNrOfCols";
            this.lblNrOfCols.Size = new System.Drawing.Size(109, 13);
            this.lblNrOfCols.TabIndex = 102;
            this.lblNrOfCols.Text = "Columns in this sheet:";
            // 
            // cbSheetToDefine
            // 
            this.cbSheetToDefine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSheetToDefine.FormattingEnabled = true;
            this.cbSheetToDefine.Location = new System.Drawing.Point(121, 37);
            this.cbSheetToDefine.Name = "cbSheetToDefine";
            this.cbSheetToDefine.Size = new System.Drawing.Size(121, 21);
            this.cbSheetToDefine.TabIndex = 0;
            this.cbSheetToDefine.SelectedIndexChanged += new System.EventHandler(this.cbSheetToDefine_SelectedIndexChanged);
            // 
            // lblSheetToDefine
            // 
            this.lblSheetToDefine.AutoSize = true;
            this.lblSheetToDefine.Location = new System.Drawing.Point(6, 40);
            this.lblSheetToDefine.Name = "lblSheetToDefine";
            this.lblSheetToDefine.Size = new System.Drawing.Size(38, 13);
            this.lblSheetToDefine.TabIndex = 101;
            this.lblSheetToDefine.Text = "Sheet:";
            // 
            // btnStep3back
            // 
            this.btnStep3back.Location = new System.Drawing.Point(282, 315);
            this.btnStep3back.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep3back.Name = "btnStep3back";
            this.btnStep3back.Size = new System.Drawing.Size(62, 24);
            this.btnStep3back.TabIndex = 2;
            this.btnStep3back.Text = "< Back";
            this.btnStep3back.UseVisualStyleBackColor = true;
            this.btnStep3back.Click += new System.EventHandler(this.btnStep3back_Click);
            // 
            // btnStep3next
            // 
            this.btnStep3next.Location = new System.Drawing.Point(349, 315);
            this.btnStep3next.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep3next.Name = "btnStep3next";
            this.btnStep3next.Size = new System.Drawing.Size(62, 24);
            this.btnStep3next.TabIndex = 3;
            this.btnStep3next.Text = "Next >";
            this.btnStep3next.UseVisualStyleBackColor = true;
            this.btnStep3next.Click += new System.EventHandler(this.btnStep3next_Click);
            // 
            // lblStep3Instructions
            // 
            this.lblStep3Instructions.AutoSize = true;
            this.lblStep3Instructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStep3Instructions.Location = new System.Drawing.Point(6, 12);
            this.lblStep3Instructions.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep3Instructions.Name = "lblStep3Instructions";
            this.lblStep3Instructions.Size = new System.Drawing.Size(184, 13);
            this.lblStep3Instructions.TabIndex = 100;
            this.lblStep3Instructions.Text = "Define columns for each sheet.";
            // 
            // btnStep3ColumnIncrease
            // 
            this.btnStep3ColumnIncrease.Image = global::Lannoza.Properties.Resources.navigate_plus_16p;
            this.btnStep3ColumnIncrease.Location = new System.Drawing.Point(181, 73);
            this.btnStep3ColumnIncrease.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep3ColumnIncrease.Name = "btnStep3ColumnIncrease";
            this.btnStep3ColumnIncrease.Size = new System.Drawing.Size(19, 20);
            this.btnStep3ColumnIncrease.TabIndex = 115;
            this.btnStep3ColumnIncrease.UseVisualStyleBackColor = true;
            this.btnStep3ColumnIncrease.Click += new System.EventHandler(this.btnStep3ColumnIncrease_Click);
            // 
            // dtcStep3ColConfig
            // 
            this.dtcStep3ColConfig.Location = new System.Drawing.Point(8, 103);
            this.dtcStep3ColConfig.Margin = new System.Windows.Forms.Padding(2);
            this.dtcStep3ColConfig.Name = "dtcStep3ColConfig";
            this.dtcStep3ColConfig.SelectedIndex = 0;
            this.dtcStep3ColConfig.Size = new System.Drawing.Size(697, 187);
            this.dtcStep3ColConfig.TabIndex = 103;
            // 
            // tpStep4
            // 
            this.tpStep4.Controls.Add(this.btnStep4ChooseStartingCell);
            this.tpStep4.Controls.Add(this.pbStep4NormeviaLayoutInfo);
            this.tpStep4.Controls.Add(this.lblStep4AlternativeExcelLayout);
            this.tpStep4.Controls.Add(this.ckbUseAlternativeExcelLayout);
            this.tpStep4.Controls.Add(this.lblStep4ExcelInputRange);
            this.tpStep4.Controls.Add(this.tbStep4ExcelInputRange);
            this.tpStep4.Controls.Add(this.btnStep4Cancel);
            this.tpStep4.Controls.Add(this.lblStep4Line);
            this.tpStep4.Controls.Add(this.lblStep4LineText);
            this.tpStep4.Controls.Add(this.btnStep4BrowseExcel);
            this.tpStep4.Controls.Add(this.lblExcelFileLocation);
            this.tpStep4.Controls.Add(this.lblStep4SheetSettings);
            this.tpStep4.Controls.Add(this.tbExcelLocation);
            this.tpStep4.Controls.Add(this.btnStep4back);
            this.tpStep4.Controls.Add(this.progressPanel1);
            this.tpStep4.Controls.Add(this.btnStep4Execute);
            this.tpStep4.Location = new System.Drawing.Point(4, 5);
            this.tpStep4.Margin = new System.Windows.Forms.Padding(2);
            this.tpStep4.Name = "tpStep4";
            this.tpStep4.Size = new System.Drawing.Size(810, 433);
            this.tpStep4.TabIndex = 3;
            this.tpStep4.Text = "Step 4";
            this.tpStep4.UseVisualStyleBackColor = true;
            this.tpStep4.Enter += new System.EventHandler(this.tpStep4_Enter);
            this.tpStep4.Leave += new System.EventHandler(this.tpStep4_Leave);
            // 
            // btnStep4ChooseStartingCell
            // 
            this.btnStep4ChooseStartingCell.Image = global::Lannoza.Properties.Resources.EXCEL_16p;
            this.btnStep4ChooseStartingCell.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStep4ChooseStartingCell.Location = new System.Drawing.Point(349, 122);
            this.btnStep4ChooseStartingCell.Name = "btnStep4ChooseStartingCell";
            this.btnStep4ChooseStartingCell.Size = new System.Drawing.Size(318, 23);
            this.btnStep4ChooseStartingCell.TabIndex = 121;
            this.btnStep4ChooseStartingCell.Text = "Choose Input Table / Range starting cell...";
            this.btnStep4ChooseStartingCell.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStep4ChooseStartingCell.UseVisualStyleBackColor = true;
            this.btnStep4ChooseStartingCell.Click += new System.EventHandler(this.btnStep4ChooseStartingCell_Click);
            // 
            // pbStep4NormeviaLayoutInfo
            // 
            this.pbStep4NormeviaLayoutInfo.Image = global::Lannoza.Properties.Resources.StatusInformationOutline_16x;
            this.pbStep4NormeviaLayoutInfo.Location = new System.Drawing.Point(188, 161);
            this.pbStep4NormeviaLayoutInfo.Name = "pbStep4NormeviaLayoutInfo";
            this.pbStep4NormeviaLayoutInfo.Size = new System.Drawing.Size(16, 16);
            this.pbStep4NormeviaLayoutInfo.TabIndex = 120;
            this.pbStep4NormeviaLayoutInfo.TabStop = false;
            this.pbStep4NormeviaLayoutInfo.MouseHover += new System.EventHandler(this.pbStep4NormeviaLayoutInfo_MouseHover);
            // 
            // lblStep4AlternativeExcelLayout
            // 
            this.lblStep4AlternativeExcelLayout.AutoSize = true;
            this.lblStep4AlternativeExcelLayout.Location = new System.Drawing.Point(6, 164);
            this.lblStep4AlternativeExcelLayout.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep4AlternativeExcelLayout.Name = "lblStep4AlternativeExcelLayout";
            this.lblStep4AlternativeExcelLayout.Size = new System.Drawing.Size(177, 13);
            this.lblStep4AlternativeExcelLayout.TabIndex = 119;
            this.lblStep4AlternativeExcelLayout.Text = "Use Normevia™ Excel Template Layout:";
            // 
            // ckbUseAlternativeExcelLayout
            // 
            this.ckbUseAlternativeExcelLayout.AutoSize = true;
            this.ckbUseAlternativeExcelLayout.Location = new System.Drawing.Point(261, 163);
            this.ckbUseAlternativeExcelLayout.Name = "ckbUseAlternativeExcelLayout";
            this.ckbUseAlternativeExcelLayout.Size = new System.Drawing.Size(15, 14);
            this.ckbUseAlternativeExcelLayout.TabIndex = 118;
            this.ckbUseAlternativeExcelLayout.UseVisualStyleBackColor = true;
            this.ckbUseAlternativeExcelLayout.CheckedChanged += new System.EventHandler(this.ckbUseAlternativeExcelLayout_CheckedChanged);
            // 
            // lblStep4ExcelInputRange
            // 
            this.lblStep4ExcelInputRange.AutoSize = true;
            this.lblStep4ExcelInputRange.Location = new System.Drawing.Point(6, 127);
            this.lblStep4ExcelInputRange.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep4ExcelInputRange.Name = "lblStep4ExcelInputRange";
            this.lblStep4ExcelInputRange.Size = new System.Drawing.Size(250, 13);
            this.lblStep4ExcelInputRange.TabIndex = 117;
            this.lblStep4ExcelInputRange.Text = "The User Input Table / Range's top-left cell will be: ";
            // 
            // tbStep4ExcelInputRange
            // 
            this.tbStep4ExcelInputRange.Enabled = false;
            this.tbStep4ExcelInputRange.Location = new System.Drawing.Point(261, 124);
            this.tbStep4ExcelInputRange.Name = "tbStep4ExcelInputRange";
            this.tbStep4ExcelInputRange.Size = new System.Drawing.Size(66, 20);
            this.tbStep4ExcelInputRange.TabIndex = 116;
            // 
            // btnStep4Cancel
            // 
            this.btnStep4Cancel.Location = new System.Drawing.Point(424, 315);
            this.btnStep4Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep4Cancel.Name = "btnStep4Cancel";
            this.btnStep4Cancel.Size = new System.Drawing.Size(62, 24);
            this.btnStep4Cancel.TabIndex = 115;
            this.btnStep4Cancel.Text = "Cancel";
            this.btnStep4Cancel.UseVisualStyleBackColor = true;
            this.btnStep4Cancel.Click += new System.EventHandler(this.btnStep4Cancel_Click);
            // 
            // lblStep4Line
            // 
            this.lblStep4Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStep4Line.Location = new System.Drawing.Point(146, 310);
            this.lblStep4Line.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep4Line.Name = "lblStep4Line";
            this.lblStep4Line.Size = new System.Drawing.Size(750, 1);
            this.lblStep4Line.TabIndex = 114;
            // 
            // lblStep4LineText
            // 
            this.lblStep4LineText.AutoSize = true;
            this.lblStep4LineText.Location = new System.Drawing.Point(6, 301);
            this.lblStep4LineText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep4LineText.Name = "lblStep4LineText";
            this.lblStep4LineText.Size = new System.Drawing.Size(132, 13);
            this.lblStep4LineText.TabIndex = 113;
            this.lblStep4LineText.Text = "Lannoza Template Creator";
            // 
            // btnStep4BrowseExcel
            // 
            this.btnStep4BrowseExcel.Image = global::Lannoza.Properties.Resources.Folder_16x;
            this.btnStep4BrowseExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStep4BrowseExcel.Location = new System.Drawing.Point(9, 84);
            this.btnStep4BrowseExcel.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep4BrowseExcel.Name = "btnStep4BrowseExcel";
            this.btnStep4BrowseExcel.Size = new System.Drawing.Size(658, 23);
            this.btnStep4BrowseExcel.TabIndex = 0;
            this.btnStep4BrowseExcel.Text = "Change Excel file location...";
            this.btnStep4BrowseExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStep4BrowseExcel.UseVisualStyleBackColor = true;
            this.btnStep4BrowseExcel.Click += new System.EventHandler(this.btnStep4BrowseExcel_Click);
            // 
            // lblExcelFileLocation
            // 
            this.lblExcelFileLocation.AutoSize = true;
            this.lblExcelFileLocation.Location = new System.Drawing.Point(6, 44);
            this.lblExcelFileLocation.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblExcelFileLocation.Name = "lblExcelFileLocation";
            this.lblExcelFileLocation.Size = new System.Drawing.Size(261, 13);
            this.lblExcelFileLocation.TabIndex = 101;
            this.lblExcelFileLocation.Text = "The Excel file will be created in the following location: ";
            // 
            // lblStep4SheetSettings
            // 
            this.lblStep4SheetSettings.AutoSize = true;
            this.lblStep4SheetSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStep4SheetSettings.Location = new System.Drawing.Point(6, 12);
            this.lblStep4SheetSettings.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep4SheetSettings.Name = "lblStep4SheetSettings";
            this.lblStep4SheetSettings.Size = new System.Drawing.Size(215, 13);
            this.lblStep4SheetSettings.TabIndex = 100;
            this.lblStep4SheetSettings.Text = "Adjust Your Excel Template settings.";
            // 
            // tbExcelLocation
            // 
            this.tbExcelLocation.Enabled = false;
            this.tbExcelLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbExcelLocation.Location = new System.Drawing.Point(9, 59);
            this.tbExcelLocation.Margin = new System.Windows.Forms.Padding(2);
            this.tbExcelLocation.Name = "tbExcelLocation";
            this.tbExcelLocation.Size = new System.Drawing.Size(658, 21);
            this.tbExcelLocation.TabIndex = 102;
            // 
            // btnStep4back
            // 
            this.btnStep4back.Location = new System.Drawing.Point(282, 315);
            this.btnStep4back.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep4back.Name = "btnStep4back";
            this.btnStep4back.Size = new System.Drawing.Size(62, 24);
            this.btnStep4back.TabIndex = 1;
            this.btnStep4back.Text = "< Back";
            this.btnStep4back.UseVisualStyleBackColor = true;
            this.btnStep4back.Click += new System.EventHandler(this.btnStep4back_Click);
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Appearance.Options.UseBorderColor = true;
            this.progressPanel1.Appearance.Options.UseForeColor = true;
            this.progressPanel1.BarAnimationElementThickness = 2;
            this.progressPanel1.Location = new System.Drawing.Point(9, 221);
            this.progressPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(334, 61);
            this.progressPanel1.TabIndex = 103;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
            // 
            // btnStep4Execute
            // 
            this.btnStep4Execute.Location = new System.Drawing.Point(349, 315);
            this.btnStep4Execute.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep4Execute.Name = "btnStep4Execute";
            this.btnStep4Execute.Size = new System.Drawing.Size(62, 24);
            this.btnStep4Execute.TabIndex = 2;
            this.btnStep4Execute.Text = "Generate";
            this.btnStep4Execute.UseVisualStyleBackColor = true;
            this.btnStep4Execute.Click += new System.EventHandler(this.btnStep4Execute_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // bgwExcelSelector
            // 
            this.bgwExcelSelector.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwExcelSelector_DoWork);
            this.bgwExcelSelector.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwExcelSelector_RunWorkerCompleted);
            // 
            // tbStep1ModelGroupDesc
            // 
            this.tbStep1ModelGroupDesc.Enabled = false;
            this.tbStep1ModelGroupDesc.Location = new System.Drawing.Point(132, 124);
            this.tbStep1ModelGroupDesc.Margin = new System.Windows.Forms.Padding(2);
            this.tbStep1ModelGroupDesc.Name = "tbStep1ModelGroupDesc";
            this.tbStep1ModelGroupDesc.Size = new System.Drawing.Size(406, 20);
            this.tbStep1ModelGroupDesc.TabIndex = 111;
            // 
            // lblStep1ModelGroupDesc
            // 
            this.lblStep1ModelGroupDesc.AutoSize = true;
            this.lblStep1ModelGroupDesc.Location = new System.Drawing.Point(6, 124);
            this.lblStep1ModelGroupDesc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1ModelGroupDesc.Name = "lblStep1ModelGroupDesc";
            this.lblStep1ModelGroupDesc.Size = new System.Drawing.Size(127, 13);
            this.lblStep1ModelGroupDesc.TabIndex = 112;
            this.lblStep1ModelGroupDesc.Text = "Model Group Description:";
            // 
            // tbStep1ModelDesc
            // 
            this.tbStep1ModelDesc.Enabled = false;
            this.tbStep1ModelDesc.Location = new System.Drawing.Point(132, 180);
            this.tbStep1ModelDesc.Margin = new System.Windows.Forms.Padding(2);
            this.tbStep1ModelDesc.Name = "tbStep1ModelDesc";
            this.tbStep1ModelDesc.Size = new System.Drawing.Size(406, 20);
            this.tbStep1ModelDesc.TabIndex = 113;
            // 
            // lblStep1ModelDesc
            // 
            this.lblStep1ModelDesc.AutoSize = true;
            this.lblStep1ModelDesc.Location = new System.Drawing.Point(6, 180);
            this.lblStep1ModelDesc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1ModelDesc.Name = "lblStep1ModelDesc";
            this.lblStep1ModelDesc.Size = new System.Drawing.Size(95, 13);
            this.lblStep1ModelDesc.TabIndex = 114;
            this.lblStep1ModelDesc.Text = "Model Description:";
            // 
            // frmGenerateTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 443);
            this.Controls.Add(this.tcGenerateTemplateSteps);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmGenerateTemplate";
            this.Text = "Generate New Template";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGenerateTemplate_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tcGenerateTemplateSteps.ResumeLayout(false);
            this.tpStep1.ResumeLayout(false);
            this.tpStep1.PerformLayout();
            this.tpStep2.ResumeLayout(false);
            this.tpStep2.PerformLayout();
            this.tpStep3.ResumeLayout(false);
            this.tpStep3.PerformLayout();
            this.tpStep4.ResumeLayout(false);
            this.tpStep4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep4NormeviaLayoutInfo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TabControl tcGenerateTemplateSteps;
        private System.Windows.Forms.TabPage tpStep1;
        private System.Windows.Forms.TabPage tpStep2;
        private System.Windows.Forms.TabPage tpStep3;
        private System.Windows.Forms.ComboBox cbModelsToGenerate;
        private System.Windows.Forms.TextBox tbNewTemplateDesc;
        private System.Windows.Forms.TextBox tbNewTemplateName;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblStep1Instructions;
        private System.Windows.Forms.Button btnStep1next;
        private System.Windows.Forms.Label lblNrOfSheets;
        private System.Windows.Forms.Label lblStep2Instructions;
        private System.Windows.Forms.Button btnStep2back;
        private System.Windows.Forms.Button btnStep2next;
        private System.Windows.Forms.Label lblNrOfCols;
        private System.Windows.Forms.ComboBox cbSheetToDefine;
        private System.Windows.Forms.Label lblSheetToDefine;
        private System.Windows.Forms.Button btnStep3back;
        private System.Windows.Forms.Button btnStep3next;
        private System.Windows.Forms.Label lblStep3Instructions;
        private System.Windows.Forms.TabPage tpStep4;
        private System.Windows.Forms.Button btnStep4Execute;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.TextBox tbExcelLocation;
        private System.Windows.Forms.Label lblExcelFileLocation;
        private System.Windows.Forms.Button btnStep4BrowseExcel;
        private System.Windows.Forms.Button btnStep4back;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private Lannoza.TemplateGenerator.DraggableTabControl dtcStep3ColConfig;
        private System.Windows.Forms.ToolTip ttEverything;
        private System.Windows.Forms.FlowLayoutPanel flpStep2Sheets;
        private System.Windows.Forms.Label lblStep4SheetSettings;
        private System.Windows.Forms.ComboBox cbModelGroupsToGenerate;
        private System.Windows.Forms.Label lblModelGroupsToGenerate;
        private System.Windows.Forms.Label lblStep1LineText;
        private System.Windows.Forms.Label lblStep1Line;
        private System.Windows.Forms.Button btnStep1Back;
        private System.Windows.Forms.Button btnStep1Cancel;
        private System.Windows.Forms.Button btnStep2Cancel;
        private System.Windows.Forms.Label lblStep2Line;
        private System.Windows.Forms.Label lblStep2LineText;
        private System.Windows.Forms.Label lblStep3Line;
        private System.Windows.Forms.Label lblStep3LineText;
        private System.Windows.Forms.Button btnStep3Cancel;
        private System.Windows.Forms.Label lblStep4Line;
        private System.Windows.Forms.Label lblStep4LineText;
        private System.Windows.Forms.Button btnStep4Cancel;
        private System.Windows.Forms.Button btnStep3ColumnIncrease;
        private System.Windows.Forms.TextBox tbStep3NumberOfColumns;
        private System.Windows.Forms.Button btnStep3ColumnDecrease;
        private System.ComponentModel.BackgroundWorker bgwExcelSelector;
        private System.Windows.Forms.Label lblStep4ExcelInputRange;
        private System.Windows.Forms.TextBox tbStep4ExcelInputRange;
        private System.Windows.Forms.CheckBox ckbUseAlternativeExcelLayout;
        private System.Windows.Forms.Label lblStep4AlternativeExcelLayout;
        private System.Windows.Forms.PictureBox pbStep4NormeviaLayoutInfo;
        private System.Windows.Forms.Button btnStep4ChooseStartingCell;
        private System.Windows.Forms.Button btnStep2SheetsDecrease;
        private System.Windows.Forms.TextBox tbStep2NumberOfSheets;
        private System.Windows.Forms.Button btnStep2SheetsIncrease;
        private System.Windows.Forms.TextBox tbStep1ModelGroupDesc;
        private System.Windows.Forms.Label lblStep1ModelGroupDesc;
        private System.Windows.Forms.TextBox tbStep1ModelDesc;
        private System.Windows.Forms.Label lblStep1ModelDesc;
    }
}
