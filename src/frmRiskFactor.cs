/*
 * Drives a form that copies or moves rows of a chosen datasheet from one minor version to another.
 * Two parallel combo chains, source ("Old") and destination ("New"), cascade from model group to
 * model, segment, major and minor. Each level selects index 0 on the next combo, so that combo's
 * SelectedIndexChanged handler loads the level below. The source minor and datasheet fill the grid
 * with candidate rows. btnCopy_Click and btnMove_Click pass each checked row's UniqueId to
 * DataCollection, branching on the ERM flag and the datasheet's table name, while static flags
 * hold the shared mode and checkbox state.
 */
using Lannoza.CoreModels;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Lannoza
{
    public partial class frmRiskFactor : Form
    {

        /// <summary>
        /// Set only by ckbERM_CheckedChanged. When true, model groups and models of type "E" are
        /// listed, otherwise "N". It is also passed to GetCopyMoveDatasheets and selects the
        /// Data.AssetList, Data.Risk and Data.RiskAction branches in the copy and move handlers.
        /// Being static, its value is shared by every open instance of this form.
        /// </summary>
        public static bool ERMenabled = false;
        /// <summary>
        /// The user's last own choice for ckbKeepOriginalUniqueIDs. It is restored when a datasheet
        /// without a parent combo is selected after a Data.Risk or Data.RiskAction one forced the
        /// box off.
        /// </summary>
        public static bool lastKeepOriginalUIDstate = false;
        /// <summary>
        /// Set to true only around the code's own unchecking of ckbKeepOriginalUniqueIDs, so the
        /// CheckedChanged handler does not store that forced false as the user's choice.
        /// </summary>
        public static bool ignoreKeepOriginalUIDstateChange = false;

        public frmRiskFactor()
        {
            InitializeComponent();
            // Loading waits for the Load event, after InitializeComponent has wired every
            // SelectedIndexChanged handler the cascade depends on.
            this.Load += frmRiskFactor_Load;
        }

        /// <summary>
        /// Empties the combo boxes below the given level on one side. side is "New" or "Old", and
        /// dropdown is "Model", "Segment" or "Major"; any other value empties no combo box. The
        /// "New" side also unbinds the grid, even when dropdown matches no case.
        /// </summary>
        private void clear(string side, string dropdown)
        {

            if (side == "New")
            {

                switch (dropdown)
                {
                    case "Model":

                        cbDatasheetNew.Items.Clear();
                        cbSegmentNew.Items.Clear();
                        cbMajorNew.Items.Clear();
                        cbMinorNew.Items.Clear();
                        cbParentAsset.Items.Clear();
                        break;

                    case "Segment":

                        cbMajorNew.Items.Clear();
                        cbMinorNew.Items.Clear();
                        cbParentAsset.Items.Clear();
                        break;

                    case "Major":

                        cbMinorNew.Items.Clear();
                        cbParentAsset.Items.Clear();
                        break;
                }

                //clear grid
                gdRiskFactor.DataSource = null;
                gdRiskFactor.RefreshDataSource();

                // Returning here keeps the "Old" branch below from being tested on a "New" call.
                return;
            }

            if (side == "Old")
            {

                switch (dropdown)
                {
                    case "Model":

                        cbDatasheetOld.Items.Clear();
                        cbSegmentOld.Items.Clear();
                        cbMajorOld.Items.Clear();
                        cbMinorOld.Items.Clear();
                        break;

                    case "Segment":

                        cbMajorOld.Items.Clear();
                        cbMinorOld.Items.Clear();
                        break;

                    case "Major":

                        cbMinorOld.Items.Clear();
                        break;
                }
            }
        }

        /// <summary>
        /// Binds the grid to the source datasheet's rows that belong to the source minor. It runs
        /// only when both cbMinorOld and cbDatasheetOld have a selection; otherwise the grid keeps
        /// its current binding. The two DataTable columns match the FieldName of the grid's two
        /// designer columns, UniqueId and ItemName.
        /// </summary>
        private void loadGrid()
        {
            // The wait cursor is reset at the end even when no query runs.
            Cursor.Current = Cursors.WaitCursor;

            MinorVersion cbMinorOldSelectedItem = (MinorVersion)cbMinorOld.SelectedItem;
            CopyMoveDatasheet cbDatasheetOldSelectedItem = (CopyMoveDatasheet)cbDatasheetOld.SelectedItem;

            if (cbMinorOldSelectedItem != null && cbDatasheetOldSelectedItem != null)
            {

                // The batch reads the datasheet's MainDescriptionColumn and CanCopy from
                // Conf.DataTables by @TableId and returns nothing unless CanCopy is 1. It splits
                // @SchemaAndTable at its first dot: for "Data.Risk", charindex gives 5, left of 4
                // characters is "Data", and substring from 6 for 9 - 5 = 4 characters is "Risk". A
                // UniqueId column is used as the key if the table has one, otherwise its identity
                // column. The built query returns distinct key and description as UniqueId and
                // AssetName for the given MinorId through sp_executesql.
                const string sql = @"declare @SQLstring nvarchar(1024), @ParamDef nvarchar(512), @DescColumnName nvarchar(60), @Table nvarchar(64), @Schema nvarchar(64), @IdentityColumn nvarchar(128), @CanCopy int; set @ParamDef = '@SQLparamMinorId int'; select @DescColumnName = [MainDescriptionColumn], @CanCopy = isnull(CanCopy, 0) FROM [Conf].[DataTables] where TableId = @TableId; if @CanCopy = 1 begin select @Schema = left(@SchemaAndTable, charindex('.', @SchemaAndTable) - 1); select @Table = substring(@SchemaAndTable, charindex('.', @SchemaAndTable) + 1, len(@SchemaAndTable) - charindex('.', @SchemaAndTable)); if exists (select 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @Table AND TABLE_SCHEMA = @Schema and COLUMN_NAME = 'UniqueId') begin select @SQLstring = 'select distinct UniqueId,' + @DescColumnName + ' AssetName from ' + @SchemaAndTable + ' where MinorId = @SQLparamMinorId'; end else begin select @IdentityColumn = COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @Table AND TABLE_SCHEMA= @Schema and COLUMN_NAME in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA=@Schema and TABLE_NAME = @Table and COLUMNPROPERTY(object_id(TABLE_SCHEMA+'.'+TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1) order by ORDINAL_POSITION; select @SQLstring = 'select distinct ' + @IdentityColumn + ' UniqueId,' + @DescColumnName + ' AssetName from ' + @SchemaAndTable + ' where MinorId = @SQLparamMinorId'; end exec sp_executesql @SQLstring, @ParamDef, @SQLparamMinorId = @MinorId; end";

                DataTable dt = new DataTable("newTable");

                // Both columns are strings, so keys of any SQL type can be shown, and the copy and
                // move handlers read them back with ToString.
                dt.Columns.Add("UniqueId", typeof(string));
                dt.Columns.Add("ItemName", typeof(string));

                try
                {

                    using (SqlConnection conn = new SqlConnection(DBConnection.ConnectionString))
                    using (SqlCommand dcmd = new SqlCommand(sql, conn))
                    {

                        // The minor id goes to the outer batch, which forwards it to the dynamic
                        // query as @SQLparamMinorId.
                        dcmd.Parameters.Add("@MinorId", SqlDbType.Int).Value = cbMinorOldSelectedItem.Id;
                        dcmd.Parameters.Add("@TableId", SqlDbType.Int).Value = cbDatasheetOldSelectedItem.Id;
                        // The parameter is 64 characters wide, the same as the batch's @Schema and
                        // @Table variables.
                        dcmd.Parameters.Add("@SchemaAndTable", SqlDbType.NVarChar, 64).Value = cbDatasheetOldSelectedItem.TableName;

                        conn.Open();

                        using (SqlDataReader reader = dcmd.ExecuteReader())
                        {

                            if (reader.HasRows && reader != null)
                            {

                                while (reader.Read())
                                {

                                    // Each reader row becomes one grid row, and the reader's
                                    // AssetName value fills the ItemName column.
                                    dt.Rows.Add(reader["UniqueId"], reader["AssetName"]);

                                }
                            }
                        }

                    }

                }
                catch (Exception ex)
                {

                    // A failure is only logged. Execution continues and binds whatever rows were
                    // read before it, possibly an empty table.
                    EventLogs.WriteEvent("User : Could not get datatable items list -> " + ex.Message, "Error");

                }

                // The new table replaces the previous binding, and RefreshDataSource makes the
                // grid redraw from it.
                gdRiskFactor.DataSource = dt;
                gdRiskFactor.RefreshDataSource();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Fills cbParentAsset with the destination minor's parent assets, used when copying or
        /// moving Data.Risk rows, and preselects the first. With no destination minor the combo
        /// stays empty.
        /// </summary>
        private void load_CbParentAssets()
        {
            Cursor.Current = Cursors.WaitCursor;

            cbParentAsset.Items.Clear();

            MinorVersion cbMinorNewSelectedItem = (MinorVersion)cbMinorNew.SelectedItem;

            if (cbMinorNewSelectedItem != null)
            {

                List<CopyMoveParentAsset> assets = DataCollection.GetParentAssets(cbMinorNewSelectedItem.Id);
                foreach (CopyMoveParentAsset parentAsset in assets)
                {
                    cbParentAsset.Items.Add(parentAsset);
                }

                // Preselecting index 0 gives the copy and move buttons a parent whenever one
                // exists. An empty result leaves the combo with no selection, which those buttons
                // report to the user.
                if (cbParentAsset.Items.Count > 0)
                {
                    cbParentAsset.SelectedIndex = 0;
                }
                else
                {
                    cbParentAsset.Items.Clear();
                }
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Works like load_CbParentAssets but lists the destination minor's parent risks, for the
        /// Data.RiskAction datasheet. Both methods fill cbParentAsset, so it holds
        /// CopyMoveParentAsset or CopyMoveParentRisk items depending on the datasheet, and the
        /// button handlers cast to the matching type.
        /// </summary>
        private void load_CbParentRisks()
        {
            Cursor.Current = Cursors.WaitCursor;

            cbParentAsset.Items.Clear();

            MinorVersion cbMinorNewSelectedItem = (MinorVersion)cbMinorNew.SelectedItem;

            if (cbMinorNewSelectedItem != null)
            {

                List<CopyMoveParentRisk> risks = DataCollection.GetParentRisks(cbMinorNewSelectedItem.Id);
                foreach (CopyMoveParentRisk parentRisk in risks)
                {
                    cbParentAsset.Items.Add(parentRisk);
                }

                if (cbParentAsset.Items.Count > 0)
                {
                    cbParentAsset.SelectedIndex = 0;
                }
                else
                {
                    cbParentAsset.Items.Clear();
                }
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The destination model group is always the source group: it gets that single item, and
        /// the designer keeps the combo disabled. Selecting the first model raises
        /// cbModelOld_SelectedIndexChanged, which reloads everything below it.
        /// </summary>
        private void load_CbmodelOldAndNew(ModelGroup cbModGrpOldSelectedItem)
        {

            Cursor.Current = Cursors.WaitCursor;

            // Cleared first, so a null group leaves the destination group combo empty.
            cbModelGroupNew.Items.Clear();

            if (cbModGrpOldSelectedItem != null)
            {

                cbModelGroupNew.Items.Add(cbModGrpOldSelectedItem);
                cbModelGroupNew.SelectedIndex = 0;

                //load model
                cbModelOld.Items.Clear();

                // The model type follows the ERM mode: with the ERM box checked, only the group's
                // "E" models are listed.
                string modelType;
                if (ERMenabled)
                {
                    modelType = "E";
                }
                else
                {
                    modelType = "N";
                }

                List<Model> models = DataCollection.GetModelsOfType(cbModGrpOldSelectedItem.Id, modelType);
                foreach (Model model in models)
                {
                    cbModelOld.Items.Add(model);
                }

                if (cbModelOld.Items.Count > 0)
                {
                    cbModelOld.SelectedIndex = 0;
                }
                else
                {
                    // A group with no models of this type empties the source chain below the
                    // model. The destination chain is left as it was.
                    clear("Old", "Model");
                }
            }
            else
            {
                // With no group, both chains are emptied below the model, and the "New" call also
                // unbinds the grid.
                clear("New", "Model");
                clear("Old", "Model");
            }

            Cursor.Current = Cursors.Default;
        } //End load_CbmodelOldAndNew

        /// <summary>
        /// For the chosen source model, this mirrors it as the only destination model, fills both
        /// segment combos from one list, and lists the model's copyable datasheets. Segments are
        /// selected before datasheets. As a result, cbDatasheetOld_SelectedIndexChanged already
        /// sees the newly loaded source minor when it decides whether to call loadGrid.
        /// </summary>
        private void load_cbSegmentOldAndNew_cbDatasheetOld(Model cbModelOldSelectedItem)
        {

            Cursor.Current = Cursors.WaitCursor;

            cbModelNew.Items.Clear();

            if (cbModelOldSelectedItem != null)
            {

                // The destination model is locked to the source model, and the designer keeps
                // cbModelNew disabled.
                cbModelNew.Items.Add(cbModelOldSelectedItem);
                cbModelNew.SelectedIndex = 0;

                //load segments
                cbSegmentOld.Items.Clear();
                cbSegmentNew.Items.Clear();

                // One query serves both sides, and the same Segment objects are added to both
                // combos.
                List<Segment> segments = DataCollection.GetSegmentsInModel(cbModelOldSelectedItem.Id);
                foreach (Segment segment in segments)
                {
                    cbSegmentNew.Items.Add(segment);
                    cbSegmentOld.Items.Add(segment);
                }

                if (cbSegmentNew.Items.Count > 0)
                {
                    // Selecting the first destination segment raises
                    // cbSegmentNew_SelectedIndexChanged. That handler loads the destination majors
                    // and, through them, the minors, and refreshes the parent combo.
                    cbSegmentNew.SelectedIndex = 0;
                }
                else
                {
                    clear("New", "Segment");
                }

                if (cbSegmentOld.Items.Count > 0)
                {
                    // Selecting the first source segment raises cbSegmentOld_SelectedIndexChanged,
                    // which loads the source majors and then the minors.
                    cbSegmentOld.SelectedIndex = 0;
                }
                else
                {
                    clear("Old", "Segment");
                }

                //load datasheet
                cbDatasheetOld.Items.Clear();

                // The ERM flag is passed along. Datasheets are kept only when CanCopy is 1, the
                // same condition the grid query checks before returning rows.
                List<CopyMoveDatasheet> datasheets = DataCollection.GetCopyMoveDatasheets(cbModelOldSelectedItem.Id, ERMenabled);
                foreach (CopyMoveDatasheet datasheet in datasheets)
                {
                    if (datasheet.CanCopy == 1)
                    {
                        cbDatasheetOld.Items.Add(datasheet);
                    }
                }

                if (cbDatasheetOld.Items.Count > 0)
                {
                    cbDatasheetOld.SelectedIndex = 0;
                }
                else
                {
                    // With no copyable datasheet, both chains are emptied below the segment and
                    // the grid is unbound.
                    clear("New", "Segment");
                    clear("Old", "Segment");
                }
            }
            else
            {
                clear("New", "Segment");
                clear("Old", "Segment");
            }

            Cursor.Current = Cursors.Default;
        } //End load_cbSegmentOldAndNew_cbDatasheetOld

        /// <summary>
        /// Lists the major versions of the chosen side's model group and selects the first, which
        /// raises that side's major handler and loads minors. Any side other than "New" or "Old"
        /// empties the minor combos of both sides and unbinds the grid.
        /// </summary>
        private void load_cbMajor(string side)
        {

            Cursor.Current = Cursors.WaitCursor;

            if (side == "New")
            {

                // The destination group combo only ever holds the source group, so both sides list
                // the same majors.
                ModelGroup cbModelGroupNewSelectedItem = (ModelGroup)cbModelGroupNew.SelectedItem;
                cbMajorNew.Items.Clear();

                List<MajorVersion> majorVersions = DataCollection.GetMajorsInGroup(cbModelGroupNewSelectedItem.Id);
                foreach (MajorVersion majorVersion in majorVersions)
                {
                    cbMajorNew.Items.Add(majorVersion);
                }

                if (cbMajorNew.Items.Count > 0)
                {
                    cbMajorNew.SelectedIndex = 0;
                }
                else
                {
                    // An empty major list leaves the destination minor and parent combos empty and
                    // unbinds the grid.
                    clear("New", "Major");
                }

            }
            else if (side == "Old")
            {

                ModelGroup cbModelGroupOldSelectedItem = (ModelGroup)cbModelGroupOld.SelectedItem;
                cbMajorOld.Items.Clear();

                List<MajorVersion> majorVersions = DataCollection.GetMajorsInGroup(cbModelGroupOldSelectedItem.Id);
                foreach (MajorVersion majorVersion in majorVersions)
                {
                    cbMajorOld.Items.Add(majorVersion);
                }

                if (cbMajorOld.Items.Count > 0)
                {
                    cbMajorOld.SelectedIndex = 0;
                }
                else
                {
                    // On the source side only the minor combo is emptied, and the grid keeps its
                    // binding.
                    clear("Old", "Major");
                }

            }
            else
            {
                clear("New", "Major");
                clear("Old", "Major");
            }

            Cursor.Current = Cursors.Default;
        } //End load_cbMajor

        /// <summary>
        /// Minor versions depend on model, major and segment together, so all three must be
        /// selected on the chosen side. Any side other than "New" or "Old" loads nothing.
        /// </summary>
        private void load_cbMinor(string side)
        {

            Cursor.Current = Cursors.WaitCursor;

            Model cbModelSelectedItem;
            Segment cbSegmentSelectedItem;
            MajorVersion cbMajorSelectedItem;

            if (side == "New")
            {

                cbModelSelectedItem = (Model)cbModelNew.SelectedItem;
                cbSegmentSelectedItem = (Segment)cbSegmentNew.SelectedItem;
                cbMajorSelectedItem = (MajorVersion)cbMajorNew.SelectedItem;
                cbMinorNew.Items.Clear();

            }
            else if (side == "Old")
            {

                cbModelSelectedItem = (Model)cbModelOld.SelectedItem;
                cbSegmentSelectedItem = (Segment)cbSegmentOld.SelectedItem;
                cbMajorSelectedItem = (MajorVersion)cbMajorOld.SelectedItem;
                cbMinorOld.Items.Clear();

            }
            else
            {

                cbModelSelectedItem = null;
                cbSegmentSelectedItem = null;
                cbMajorSelectedItem = null;
            }

            // Example: with ids 3, 1 and 2 selected for model, major and segment,
            // GetMinorVersions(3, 1, 2) is called. If any of the three has no selection, the minor
            // combo stays empty.
            if (cbModelSelectedItem != null && cbSegmentSelectedItem != null && cbMajorSelectedItem != null)
            {

                if (side == "New")
                {

                    List<MinorVersion> minorVersions = DataCollection.GetMinorVersions(cbModelSelectedItem.Id, cbMajorSelectedItem.Id, cbSegmentSelectedItem.Id);
                    foreach (MinorVersion minorVersion in minorVersions)
                    {
                        cbMinorNew.Items.Add(minorVersion);
                    }

                    if (cbMinorNew.Items.Count > 0)
                    {
                        // Selecting the first destination minor raises
                        // cbMinorNew_SelectedIndexChanged, which reloads the parent combo for
                        // Data.Risk and Data.RiskAction.
                        cbMinorNew.SelectedIndex = 0;
                    }
                    else
                    {
                        // With no destination minors, the grid is unbound.
                        gdRiskFactor.DataSource = null;
                        gdRiskFactor.RefreshDataSource();
                    }

                }
                else if (side == "Old")
                {

                    List<MinorVersion> minorVersions = DataCollection.GetMinorVersions(cbModelSelectedItem.Id, cbMajorSelectedItem.Id, cbSegmentSelectedItem.Id);
                    foreach (MinorVersion minorVersion in minorVersions)
                    {
                        cbMinorOld.Items.Add(minorVersion);
                    }

                    if (cbMinorOld.Items.Count > 0)
                    {
                        // Selecting the first source minor raises cbMinorOld_SelectedIndexChanged,
                        // which reloads the grid. With no source minors nothing is selected and
                        // the grid keeps its rows.
                        cbMinorOld.SelectedIndex = 0;
                    }
                }
            }

            Cursor.Current = Cursors.Default;

        } //End load_cbMinor

        private void frmRiskFactor_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The designer leaves the box unchecked, so this assignment is a change. It raises
            // ckbERM_CheckedChanged, which fills the model groups and starts the cascade in ERM
            // mode.
            ckbERM.Checked = true;
            Cursor.Current = Cursors.Default;
        }

        private void cbModelGroupOld_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection is passed as is; load_CbmodelOldAndNew then empties both chains.
            load_CbmodelOldAndNew((ModelGroup)cbModelGroupOld.SelectedItem);
        }

        private void cbModelOld_SelectedIndexChanged(object sender, EventArgs e)
        {
            load_cbSegmentOldAndNew_cbDatasheetOld((Model)cbModelOld.SelectedItem);
        }

        private void cbSegmentOld_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the source majors are reloaded here. Destination majors are reloaded by
            // cbSegmentNew_SelectedIndexChanged.
            load_cbMajor("Old");
        }

        /// <summary>
        /// Decides whether the parent combo is needed, mirrors the source datasheet into the
        /// destination datasheet combo, and reloads the grid. In ERM mode, Data.Risk rows need a
        /// parent asset and Data.RiskAction rows need a parent risk. For these two, the
        /// Keep-original-Unique-IDs box is forced off and disabled, and the copy and move handlers
        /// pass the parent's UniqueId instead of the box's value.
        /// </summary>
        private void cbDatasheetOld_SelectedIndexChanged(object sender, EventArgs e)
        {
            CopyMoveDatasheet cbDatasheetOldSelectedItem = (CopyMoveDatasheet)cbDatasheetOld.SelectedItem;

            if (cbDatasheetOldSelectedItem != null)
            {

                if (ERMenabled == true && cbDatasheetOldSelectedItem.TableName == "Data.Risk")
                {
                    cbParentAsset.Enabled = true;
                    // The ignore flag is raised only for this one assignment, so the forced false
                    // is not stored in lastKeepOriginalUIDstate.
                    ignoreKeepOriginalUIDstateChange = true;
                    ckbKeepOriginalUniqueIDs.Checked = false;
                    ignoreKeepOriginalUIDstateChange = false;
                    ckbKeepOriginalUniqueIDs.Enabled = false;

                    cbParentAsset.Items.Clear();
                    // Parents are listed per destination minor. Without one the combo stays empty
                    // until cbMinorNew_SelectedIndexChanged fills it.
                    if (cbMinorNew.SelectedItem != null)
                    {
                        this.load_CbParentAssets();
                    }
                }
                else if (ERMenabled == true && cbDatasheetOldSelectedItem.TableName == "Data.RiskAction")
                {
                    cbParentAsset.Enabled = true;
                    ignoreKeepOriginalUIDstateChange = true;
                    ckbKeepOriginalUniqueIDs.Checked = false;
                    ignoreKeepOriginalUIDstateChange = false;
                    ckbKeepOriginalUniqueIDs.Enabled = false;

                    cbParentAsset.Items.Clear();
                    if (cbMinorNew.SelectedItem != null)
                    {
                        this.load_CbParentRisks();
                    }
                }
                else
                {
                    // Any other datasheet, or ERM mode off, turns off the parent choice and
                    // restores the user's remembered Keep-original-Unique-IDs state.
                    cbParentAsset.Items.Clear();
                    cbParentAsset.Enabled = false;
                    ckbKeepOriginalUniqueIDs.Enabled = true;
                    ckbKeepOriginalUniqueIDs.Checked = lastKeepOriginalUIDstate;
                }
            }
            else
            {
                cbParentAsset.Items.Clear();
                cbParentAsset.Enabled = false;
                ckbKeepOriginalUniqueIDs.Enabled = true;
                ckbKeepOriginalUniqueIDs.Checked = lastKeepOriginalUIDstate;
            }

            //setup new combo
            cbDatasheetNew.Items.Clear();
            // The destination datasheet is always the source datasheet, and the designer keeps
            // cbDatasheetNew disabled.
            cbDatasheetNew.Items.Add(cbDatasheetOldSelectedItem);

            if (cbDatasheetNew.Items.Count > 0)
            {
                cbDatasheetNew.SelectedIndex = 0;
            }

            // The grid is loaded only when a source minor exists; loadGrid checks both selections
            // again.
            if (cbMinorOld.SelectedItem != null && cbDatasheetOldSelectedItem != null)
            {
                this.loadGrid();
            }
        } //End cbDatasheetOld_SelectedIndexChanged

        private void cbMajorOld_SelectedIndexChanged(object sender, EventArgs e)
        {
            load_cbMinor("Old");
        }

        private void cbMinorOld_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every change of the source minor, including the automatic index-0 selection
            // from load_cbMinor.
            this.loadGrid();
        }

        private void cbSegmentNew_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Loads the destination majors first, which cascades to the minors. Then, for ERM
            // Data.Risk or Data.RiskAction, the parent combo is reloaded for the destination minor
            // now selected.
            load_cbMajor("New");

            CopyMoveDatasheet cbDatasheetOldSelectedItem = (CopyMoveDatasheet)cbDatasheetOld.SelectedItem;

            //refresh source assets
            if (cbDatasheetOldSelectedItem != null)
            {
                if (ERMenabled == true && cbDatasheetOldSelectedItem.TableName == "Data.Risk")
                {
                    load_CbParentAssets();
                }
                else if (ERMenabled == true && cbDatasheetOldSelectedItem.TableName == "Data.RiskAction")
                {
                    load_CbParentRisks();
                }
            }
        }

        private void cbMajorNew_SelectedIndexChanged(object sender, EventArgs e)
        {
            load_cbMinor("New");
        }

        /// <summary>
        /// Copies each checked grid row from the source minor to the destination minor. The checks
        /// run in order: a datasheet, then both minors, then one branch per mode. Outside ERM, and
        /// for ERM Data.AssetList, the minors must differ and the Keep-original-Unique-IDs choice
        /// is passed on. For ERM Data.Risk and Data.RiskAction a parent is required instead, the
        /// minors may be equal, and the parent's UniqueId is passed. In ERM mode, any other table
        /// name matches no branch and nothing happens.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {

            Cursor.Current = Cursors.WaitCursor;

            MinorVersion cbMinorNewSelectedItem = (MinorVersion)cbMinorNew.SelectedItem;
            MinorVersion cbMinorOldSelectedItem = (MinorVersion)cbMinorOld.SelectedItem;
            CopyMoveDatasheet cbDatasheetOldSelectedItem = (CopyMoveDatasheet)cbDatasheetOld.SelectedItem;

            if (cbDatasheetOldSelectedItem != null)
            {

                if (cbMinorOldSelectedItem != null && cbMinorNewSelectedItem != null)
                {

                    // Outside ERM mode, one generic path serves every copyable datasheet.
                    if (ERMenabled == false)
                    {

                        if (cbMinorNewSelectedItem.Id != cbMinorOldSelectedItem.Id)
                        {

                            // GetSelectedRows returns handles of the rows checked in the grid's
                            // check-box column. With none checked, the user is told and no
                            // confirmation is asked.
                            int[] SelectedRows = this.gridView1.GetSelectedRows();

                            if (SelectedRows.Length < 1)
                            {
                                MessageBox.Show("Please select one or more rows to copy.");
                            }
                            else
                            {
                                DialogResult result = MessageBox.Show("Are you sure you want to copy data?", "Confirmation", MessageBoxButtons.YesNo);
                                switch (result)
                                {
                                    case DialogResult.No:
                                        break;

                                    case DialogResult.Yes:

                                        // Rows are copied one call at a time, and each call gets
                                        // the row's UniqueId from the DataTable bound by loadGrid.
                                        // For example, three checked rows mean three
                                        // CopyNonERMData calls followed by one success message.
                                        for (int selectedRowHandleIndex = 0; selectedRowHandleIndex < SelectedRows.Length; selectedRowHandleIndex++)
                                        {
                                            int selectedRowHandle = SelectedRows[selectedRowHandleIndex];
                                            var row = gridView1.GetDataRow(selectedRowHandle);
                                            String UniqueId = row["UniqueId"].ToString();

                                            // The source datasheet's TableName is passed, since
                                            // outside ERM mode any copyable datasheet can be
                                            // chosen.
                                            DataCollection.CopyNonERMData(cbDatasheetOldSelectedItem.TableName, UniqueId, cbMinorOldSelectedItem.Id, cbMinorNewSelectedItem.Id, ckbKeepOriginalUniqueIDs.Checked);
                                        }

                                        MessageBox.Show("Successfully copied.");
                                        break;
                                }
                            }

                        }
                        else
                        {
                            MessageBox.Show("Source and destination Minor cannot be the same.");
                        }

                    }
                    else if (ERMenabled == true && cbDatasheetOldSelectedItem.TableName == "Data.AssetList")
                    {

                        // As outside ERM mode, copying an asset list within a single minor is
                        // refused.
                        if (cbMinorNewSelectedItem.Id != cbMinorOldSelectedItem.Id)
                        {

                            int[] SelectedRows = this.gridView1.GetSelectedRows();

                            if (SelectedRows.Length < 1)
                            {
                                MessageBox.Show("Please select one or more rows to copy.");
                            }
                            else
                            {
                                DialogResult result = MessageBox.Show("Are you sure you want to copy data?", "Confirmation", MessageBoxButtons.YesNo);
                                switch (result)
                                {
                                    case DialogResult.No:
                                        break;

                                    case DialogResult.Yes:

                                        for (int selectedRowHandleIndex = 0; selectedRowHandleIndex < SelectedRows.Length; selectedRowHandleIndex++)
                                        {
                                            int selectedRowHandle = SelectedRows[selectedRowHandleIndex];
                                            var row = gridView1.GetDataRow(selectedRowHandle);
                                            String UniqueId = row["UniqueId"].ToString();

                                            // Data.AssetList has its own call, which takes no
                                            // table name but does take the
                                            // Keep-original-Unique-IDs choice.
                                            DataCollection.CopyERMAssetData(UniqueId, cbMinorOldSelectedItem.Id, cbMinorNewSelectedItem.Id, ckbKeepOriginalUniqueIDs.Checked);
                                        }

                                        MessageBox.Show("Successfully copied.");
                                        break;
                                }
                            }

                        }
                        else
                        {
                            MessageBox.Show("Source and destination Minor cannot be the same.");
                        }

                    }
                    else if (ERMenabled == true && cbDatasheetOldSelectedItem.TableName == "Data.Risk")
                    {

                        // The combo holds CopyMoveParentAsset items here, because
                        // cbDatasheetOld_SelectedIndexChanged filled it through
                        // load_CbParentAssets for Data.Risk.
                        CopyMoveParentAsset cbParentAssetSelectedItem = (CopyMoveParentAsset)cbParentAsset.SelectedItem;

                        if (cbParentAssetSelectedItem != null)
                        {

                            int[] SelectedRows = this.gridView1.GetSelectedRows();

                            if (SelectedRows.Length < 1)
                            {
                                MessageBox.Show("Please select one or more rows to copy.");
                            }
                            else
                            {
                                DialogResult result = MessageBox.Show("Are you sure you want to copy data?", "Confirmation", MessageBoxButtons.YesNo);
                                switch (result)
                                {
                                    case DialogResult.No:
                                        break;

                                    case DialogResult.Yes:

                                        for (int selectedRowHandleIndex = 0; selectedRowHandleIndex < SelectedRows.Length; selectedRowHandleIndex++)
                                        {
                                            int selectedRowHandle = SelectedRows[selectedRowHandleIndex];
                                            var row = gridView1.GetDataRow(selectedRowHandle);
                                            String UniqueId = row["UniqueId"].ToString();

                                            // Each risk is linked to the chosen parent asset by
                                            // the parent's UniqueId, together with the source and
                                            // destination minor ids.
                                            DataCollection.CopyERMRiskData(UniqueId, cbMinorOldSelectedItem.Id, cbMinorNewSelectedItem.Id, cbParentAssetSelectedItem.UniqueId);
                                        }

                                        MessageBox.Show("Successfully copied.");

                                        // A copy within one minor adds rows to the same table the
                                        // grid lists, so the grid is reloaded to show them.
                                        if (cbMinorOldSelectedItem.Id == cbMinorNewSelectedItem.Id)
                                        {
                                            this.loadGrid();
                                        }

                                        break;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Please select a source parent asset.");
                        }

                    }
                    else if (ERMenabled == true && cbDatasheetOldSelectedItem.TableName == "Data.RiskAction")
                    {

                        // For Data.RiskAction the combo was filled by load_CbParentRisks, so its
                        // items are CopyMoveParentRisk.
                        CopyMoveParentRisk cbParentRiskSelectedItem = (CopyMoveParentRisk)cbParentAsset.SelectedItem;

                        if (cbParentRiskSelectedItem != null)
                        {

                            int[] SelectedRows = this.gridView1.GetSelectedRows();

                            if (SelectedRows.Length < 1)
                            {
                                MessageBox.Show("Please select one or more rows to copy.");
                            }
                            else
                            {
                                DialogResult result = MessageBox.Show("Are you sure you want to copy data?", "Confirmation", MessageBoxButtons.YesNo);
                                switch (result)
                                {
                                    case DialogResult.No:
                                        break;

                                    case DialogResult.Yes:

                                        for (int selectedRowHandleIndex = 0; selectedRowHandleIndex < SelectedRows.Length; selectedRowHandleIndex++)
                                        {
                                            int selectedRowHandle = SelectedRows[selectedRowHandleIndex];
                                            var row = gridView1.GetDataRow(selectedRowHandle);
                                            String UniqueId = row["UniqueId"].ToString();

                                            // Each action is linked to the chosen parent risk by
                                            // that risk's UniqueId.
                                            DataCollection.CopyERMAction(UniqueId, cbMinorOldSelectedItem.Id, cbMinorNewSelectedItem.Id, cbParentRiskSelectedItem.UniqueId);
                                        }

                                        MessageBox.Show("Successfully copied.");

                                        if (cbMinorOldSelectedItem.Id == cbMinorNewSelectedItem.Id)
                                        {
                                            this.loadGrid();
                                        }

                                        break;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Please select a source parent risk.");
                        }
                    }
                }
                else
                {
                    // Reached when either minor combo has no selection, for example when a chain
                    // found no minor versions.
                    MessageBox.Show("Please select a source and destination Minor.");
                }
            }
            else
            {
                MessageBox.Show("Please select a Datasheet.");
            }

            Cursor.Current = Cursors.Default;
        } //End btnCopy

        /// <summary>
        /// Same checks and branches as btnCopy_Click, but calls the Move methods.
        /// </summary>
        private void btnMove_Click(object sender, EventArgs e)
        {

            Cursor.Current = Cursors.WaitCursor;

            MinorVersion cbMinorNewSelectedItem = (MinorVersion)cbMinorNew.SelectedItem;
            MinorVersion cbMinorOldSelectedItem = (MinorVersion)cbMinorOld.SelectedItem;
            CopyMoveDatasheet cbDatasheetOldSelectedItem = (CopyMoveDatasheet)cbDatasheetOld.SelectedItem;

            if (cbDatasheetOldSelectedItem != null)
            {

                if (cbMinorOldSelectedItem != null && cbMinorNewSelectedItem != null)
                {

                    if (ERMenabled == false)
                    {

                        // Outside ERM mode and for Data.AssetList, a move within one minor is
                        // refused, just as for copying.
                        if (cbMinorNewSelectedItem.Id != cbMinorOldSelectedItem.Id)
                        {

                            int[] SelectedRows = this.gridView1.GetSelectedRows();

                            if (SelectedRows.Length < 1)
                            {
                                MessageBox.Show("Please select one or more rows to move.");
                            }
                            else
                            {
                                DialogResult result = MessageBox.Show("Are you sure you want to move data?", "Confirmation", MessageBoxButtons.YesNo);
                                switch (result)
                                {
                                    case DialogResult.No:
                                        break;

                                    case DialogResult.Yes:

                                        for (int selectedRowHandleIndex = 0; selectedRowHandleIndex < SelectedRows.Length; selectedRowHandleIndex++)
                                        {
                                            int selectedRowHandle = SelectedRows[selectedRowHandleIndex];
                                            var row = gridView1.GetDataRow(selectedRowHandle);
                                            String UniqueId = row["UniqueId"].ToString();

                                            // Takes the same arguments as CopyNonERMData,
                                            // including the Keep-original-Unique-IDs choice.
                                            DataCollection.MoveNonERMData(cbDatasheetOldSelectedItem.TableName, UniqueId, cbMinorOldSelectedItem.Id, cbMinorNewSelectedItem.Id, ckbKeepOriginalUniqueIDs.Checked);
                                        }

                                        MessageBox.Show("Successfully moved.");
                                        break;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Source and destination Minor cannot be the same.");
                        }

                    }
                    else if (ERMenabled == true && cbDatasheetOldSelectedItem.TableName == "Data.AssetList")
                    {

                        if (cbMinorNewSelectedItem.Id != cbMinorOldSelectedItem.Id)
                        {

                            int[] SelectedRows = this.gridView1.GetSelectedRows();

                            if (SelectedRows.Length < 1)
                            {
                                MessageBox.Show("Please select one or more rows to move.");
                            }
                            else
                            {
                                DialogResult result = MessageBox.Show("Are you sure you want to move data?", "Confirmation", MessageBoxButtons.YesNo);
                                switch (result)
                                {
                                    case DialogResult.No:
                                        break;

                                    case DialogResult.Yes:

                                        for (int selectedRowHandleIndex = 0; selectedRowHandleIndex < SelectedRows.Length; selectedRowHandleIndex++)
                                        {
                                            int selectedRowHandle = SelectedRows[selectedRowHandleIndex];
                                            var row = gridView1.GetDataRow(selectedRowHandle);
                                            String UniqueId = row["UniqueId"].ToString();

                                            // Asset-list moves also carry the
                                            // Keep-original-Unique-IDs choice.
                                            DataCollection.MoveERMAssetData(UniqueId, cbMinorOldSelectedItem.Id, cbMinorNewSelectedItem.Id, ckbKeepOriginalUniqueIDs.Checked);
                                        }

                                        MessageBox.Show("Successfully moved.");
                                        break;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Source and destination Minor cannot be the same.");
                        }
                    }
                    else if (ERMenabled == true && cbDatasheetOldSelectedItem.TableName == "Data.Risk")
                    {

                        CopyMoveParentAsset cbParentAssetSelectedItem = (CopyMoveParentAsset)cbParentAsset.SelectedItem;

                        if (cbParentAssetSelectedItem != null)
                        {

                            int[] SelectedRows = this.gridView1.GetSelectedRows();

                            if (SelectedRows.Length < 1)
                            {
                                MessageBox.Show("Please select one or more rows to move.");
                            }
                            else
                            {
                                DialogResult result = MessageBox.Show("Are you sure you want to move data?", "Confirmation", MessageBoxButtons.YesNo);
                                switch (result)
                                {
                                    case DialogResult.No:
                                        break;

                                    case DialogResult.Yes:

                                        for (int selectedRowHandleIndex = 0; selectedRowHandleIndex < SelectedRows.Length; selectedRowHandleIndex++)
                                        {
                                            int selectedRowHandle = SelectedRows[selectedRowHandleIndex];
                                            var row = gridView1.GetDataRow(selectedRowHandle);
                                            String UniqueId = row["UniqueId"].ToString();

                                            // Moved risks are linked to the chosen parent asset by
                                            // its UniqueId.
                                            DataCollection.MoveERMRiskData(UniqueId, cbMinorOldSelectedItem.Id, cbMinorNewSelectedItem.Id, cbParentAssetSelectedItem.UniqueId);
                                        }

                                        MessageBox.Show("Successfully moved.");

                                        // A same-minor move reloads the grid here, and the grid is
                                        // reloaded once more after the whole branch.
                                        if (cbMinorOldSelectedItem.Id == cbMinorNewSelectedItem.Id)
                                        {
                                            this.loadGrid();
                                        }

                                        break;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Please select a source parent asset.");
                        }

                    }
                    else if (ERMenabled == true && cbDatasheetOldSelectedItem.TableName == "Data.RiskAction")
                    {

                        CopyMoveParentRisk cbParentRiskSelectedItem = (CopyMoveParentRisk)cbParentAsset.SelectedItem;

                        if (cbParentRiskSelectedItem != null)
                        {

                            int[] SelectedRows = this.gridView1.GetSelectedRows();

                            if (SelectedRows.Length < 1)
                            {
                                MessageBox.Show("Please select one or more rows to move.");
                            }
                            else
                            {
                                DialogResult result = MessageBox.Show("Are you sure you want to move data?", "Confirmation", MessageBoxButtons.YesNo);
                                switch (result)
                                {
                                    case DialogResult.No:
                                        break;

                                    case DialogResult.Yes:

                                        for (int selectedRowHandleIndex = 0; selectedRowHandleIndex < SelectedRows.Length; selectedRowHandleIndex++)
                                        {
                                            int selectedRowHandle = SelectedRows[selectedRowHandleIndex];
                                            var row = gridView1.GetDataRow(selectedRowHandle);
                                            String UniqueId = row["UniqueId"].ToString();

                                            // Moved actions are linked to the chosen parent risk
                                            // by its UniqueId.
                                            DataCollection.MoveERMAction(UniqueId, cbMinorOldSelectedItem.Id, cbMinorNewSelectedItem.Id, cbParentRiskSelectedItem.UniqueId);
                                        }

                                        MessageBox.Show("Successfully moved.");

                                        if (cbMinorOldSelectedItem.Id == cbMinorNewSelectedItem.Id)
                                        {
                                            this.loadGrid();
                                        }

                                        break;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Please select a source parent risk.");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select a source and destination Minor.");
                }
            }
            else
            {
                MessageBox.Show("Please select a Datasheet.");
            }

            // The grid is reloaded whatever the outcome, including after a refusal or a No answer,
            // so rows moved out of the source minor stop being listed.
            this.loadGrid();

            Cursor.Current = Cursors.Default;
        } //End btnMove

        /// <summary>
        /// Sets the shared ERM flag and refills the source model groups with groups of type "E" or
        /// "N". Selecting the first group restarts the whole cascade; with no groups, none is
        /// selected.
        /// </summary>
        private void ckbERM_CheckedChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Disabled up front. cbDatasheetOld_SelectedIndexChanged enables it again if the
            // cascade selects Data.Risk or Data.RiskAction in ERM mode.
            cbParentAsset.Enabled = false;

            cbModelGroupOld.Items.Clear();

            if (ckbERM.Checked)
            {

                ERMenabled = true;

                // The same type letter is used again for models in load_CbmodelOldAndNew, which
                // reads ERMenabled set just above.
                List<ModelGroup> modGroups = DataCollection.GetModelGroupsOfType("E");
                foreach (ModelGroup modGroup in modGroups)
                {
                    cbModelGroupOld.Items.Add(modGroup);
                }

            }
            else if (!ckbERM.Checked)
            {

                ERMenabled = false;                

                List<ModelGroup> modGroups = DataCollection.GetModelGroupsOfType("N");
                foreach (ModelGroup modGroup in modGroups)
                {
                    cbModelGroupOld.Items.Add(modGroup);
                }
            }

            if (cbModelGroupOld.Items.Count > 0)
            {
                // Selecting index 0 raises cbModelGroupOld_SelectedIndexChanged, which loads
                // everything below the group.
                cbModelGroupOld.SelectedIndex = 0;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Parent assets and parent risks are listed per destination minor, so each change of that
        /// minor refreshes cbParentAsset for the two ERM datasheets that use it.
        /// </summary>
        private void cbMinorNew_SelectedIndexChanged(object sender, EventArgs e)
        {

            CopyMoveDatasheet cbDatasheetOldSelectedItem = (CopyMoveDatasheet)cbDatasheetOld.SelectedItem;

            if (cbDatasheetOldSelectedItem != null)
            {
                //refresh source assets
                if (ERMenabled == true && cbDatasheetOldSelectedItem.TableName == "Data.Risk")
                {
                    load_CbParentAssets();
                }
                else if (ERMenabled == true && cbDatasheetOldSelectedItem.TableName == "Data.RiskAction")
                {
                    load_CbParentRisks();
                }
            }

        }

        private void ckbKeepOriginalUniqueIDs_CheckedChanged(object sender, EventArgs e)
        {

            // Only user-driven changes are stored. Example: the user checks the box, then picks
            // Data.Risk, which forces it off without recording false. When the user next picks
            // another datasheet, the box comes back checked.
            if (ignoreKeepOriginalUIDstateChange == false)
            {
                lastKeepOriginalUIDstate = ((CheckBox)sender).Checked;
            }
        }
    }
}
