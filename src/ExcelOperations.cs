using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Lannoza.TemplateGenerator;
using System.Linq;
using System.Drawing;

namespace Lannoza
{
    /// <summary>
    /// Drives Excel through COM interop to build an input template workbook from sheet
    /// configurations, then saves it to disk.
    /// </summary>
    class ExcelOperations
    {
        
        /// <summary>
        /// Turns the range into a ListObject whose first row is treated as headers (xlYes).
        /// TableName must be unique within the workbook, because the style is applied by looking
        /// the table up again by that name.
        /// </summary>
        public static void FormatAsTable(Excel.Range SourceRange, string TableName, Excel.TableStyle TableStyle)
        {
            SourceRange.Worksheet.ListObjects.Add(Excel.XlListObjectSourceType.xlSrcRange, SourceRange, Type.Missing, Excel.XlYesNoGuess.xlYes).Name = TableName;
            SourceRange.Select();
            SourceRange.Worksheet.ListObjects[TableName].TableStyle = TableStyle;
        }
        
        /// <summary>
        /// Draws only the four outer edges of the range, with no inside lines, and sets the border
        /// colour to 0 (black).
        /// </summary>
        public static void AllBorders(Excel.Borders _borders)
        {
            _borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle = Excel.XlLineStyle.xlContinuous;
            _borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle = Excel.XlLineStyle.xlContinuous;
            _borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
            _borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
            _borders.Color = 0;
        }        
        
        /// <summary>
        /// Releases one reference to a COM object so Excel can exit once all references are gone.
        /// Null and non-COM arguments are ignored.
        /// </summary>
        public static void COMObjectCleanup(Object comObject)
        {
            //notes for cleaning up after using com objects
            //https://support.microsoft.com/en-gb/help/315233/how-to-properly-clean-up-excel-interop-objects-in-c
            if (comObject != null && Marshal.IsComObject(comObject))
            {
                Marshal.ReleaseComObject(comObject);
                // This clears only the local parameter. The caller's variable still holds the
                // released wrapper and must not be used again.
                comObject = null;
            }
        }        
        
        /// <summary>
        /// Builds the whole workbook in one pass. Every configured sheet is expected to have a
        /// unique SheetPositionIndex running from 1 to sheetsConfigs.Count, because sheets are
        /// looked up by index and FirstOrDefault's result is dereferenced directly.
        /// </summary>
        public static void CreateExcelFile(int selectedStep1ModelId, List<Sheet> sheetsConfigs, string excelFileSaveLocation, int dataRangeStartingRow, int dataRangeStartingColumn, bool useAlternativeExcelLayout)
        {
            Excel.Application ExcelApp = null;
            Excel.Workbooks Workbooks = null;
            Excel.Workbook ExcelWorkbook = null;
            Excel.Worksheet ExcelWorksheet;
            Excel.Worksheet ExcelWorksheetDataSheet;

            //nr of sheets that we need to have
            int nrOfSheets = sheetsConfigs.Count;

            try
            {
                ExcelApp = new Excel.Application();
                Workbooks = ExcelApp.Workbooks;
                // Passing 1 (xlWBATWorksheet) creates a workbook with a single default sheet. That
                // sheet stays in place while the others are added after it, and it is deleted near
                // the end.
                ExcelWorkbook = Workbooks.Add(1);

                #region Add watermark to excel file
                // The watermark is stored as a custom document property so the saved file can be
                // matched back to the model that produced it.
                string modelWatermark = GeneratorAndEditorSQL.GetModelWatermark(selectedStep1ModelId);
                // CustomDocumentProperties is exposed as a late-bound object, so Add has to be
                // called through reflection. The arguments are name, LinkToContent=false, type
                // string, and value.
                ExcelWorkbook.CustomDocumentProperties.GetType().InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, ExcelWorkbook.CustomDocumentProperties,
                    new object[] { "ModelWatermark", false, Office.MsoDocProperties.msoPropertyTypeString, modelWatermark });
                #endregion

                #region Create extra sheet for values that will be used for drop-down menus
                //if template contains at least one column with type 4 (ListValue) then we create an extra sheet where all listvalue vals will be inserted to that sheet and then excel will be referencing them
                //the first sheet that was generated (the one with sheetSQLName = DATA) in settings will be the sheet that will save value from type 4 columns that will be used for drop down menus in excel
                if (HelperClass.TemplateContainsAtLeastOneListOfValColumn(nrOfSheets, sheetsConfigs))
                {
                    // Adding after the current last sheet means Sheets[Count] is the new sheet on
                    // the next line. The same pattern is relied on for every sheet added below.
                    ExcelWorkbook.Worksheets.Add(After: ExcelWorkbook.Sheets[ExcelWorkbook.Sheets.Count]);
                    ExcelWorksheetDataSheet = (Excel.Worksheet)ExcelWorkbook.Sheets[ExcelWorkbook.Sheets.Count];
                    // The validation formulas built later refer to this sheet literally as "DATA",
                    // so the name must stay in sync with those strings.
                    ExcelWorksheetDataSheet.Name = "DATA";
                    int cellNr;
                    // DATA layout: the source sheet's position index picks the DATA column, and
                    // each list column owns a block of rows in that column. For example, sheet 2,
                    // column position 3 writes into column B starting at row 100.
                    foreach (KeyValuePair<int, List<int>> sheetAndColList in HelperClass.ListOfValColumnPositionsInAllSheets(nrOfSheets, sheetsConfigs))
                    {
                        //add all listValues in proper cells now
                        //select the sheet with key that matches 
                        foreach (int colPosNr in sheetAndColList.Value)
                        {
                            // Each list column writes its values from the top of its own block, so
                            // the row offset restarts at zero for each column.
                            cellNr = 0; // reset to 0 for every loop
                            //get this column WITH LISTVALUE
                            foreach (Sheet.Column.ListValue listValue in sheetsConfigs.Where(s => s.SheetPositionIndex == sheetAndColList.Key).FirstOrDefault().Columns.Where(c => c.ColumnPositionIndex == colPosNr).FirstOrDefault().ColumnValues)
                            {
                                //this means that this column is the one where validation will be added in the excel sheet, and the sheetAndColList gives us key that tells us the sheetname which was added in the same order so that excel can refer to it
                                //adds all possible values for this column into nex excel "DATA" worksheet, and then references those cells for adding validation in the other columns in other tabs in excel
                                //use mulitplication to simulate columns in the excel (all input needs to be placed in 1 excel column)
                                int cellPositionInExcelDataSheet;
                                // Block start row is colPos*50-50, except position 1, which starts
                                // at row 1. Position 1 uses rows 1-49, position 2 starts at row
                                // 50, and position 3 at row 100. This arithmetic is repeated in
                                // both validation branches and all three copies must match.
                                if(colPosNr == 1)
                                {
                                    cellPositionInExcelDataSheet = 1;
                                }
                                else
                                {
                                    cellPositionInExcelDataSheet = (colPosNr * 50) - 50;
                                }
                                // Values are written one per row downward from the block start. A
                                // list that runs past its block overwrites the start of the next
                                // column's block.
                                ExcelWorksheetDataSheet.Cells[cellPositionInExcelDataSheet + cellNr, sheetAndColList.Key] = listValue.ListValueText;
                                cellNr++;
                            }
                        }
                    }
                    //hide DATA sheet after inserting all vals there
                    ExcelWorksheetDataSheet.Visible = Excel.XlSheetVisibility.xlSheetHidden;
                    
                    //cleaning up this worksheet
                    COMObjectCleanup(ExcelWorksheetDataSheet);
                }
                #endregion

                #region Create individual excel sheets
                //create excel sheet for every config table sheet in settings and add user inputs placeholders
                for (int i = 1; i <= nrOfSheets; i++)
                {
                    // Sheets are created in SheetPositionIndex order, and i is also used later as
                    // the DATA column for this sheet's list values.
                    ExcelWorkbook.Worksheets.Add(After: ExcelWorkbook.Sheets[ExcelWorkbook.Sheets.Count]);
                    Sheet currentSheet = sheetsConfigs.Where(s => s.SheetPositionIndex == i).FirstOrDefault();
                    int columnIndex = dataRangeStartingColumn;
                    ExcelWorksheet = (Excel.Worksheet)ExcelWorkbook.Sheets[ExcelWorkbook.Sheets.Count];
                    // The upper-cased SQL name serves as the tab name, the table or range name,
                    // and the hyperlink target in the navigation buttons. These three uses must
                    // stay consistent.
                    ExcelWorksheet.Name = currentSheet.SheetSQLName.ToUpper();
                    //add startnigrow with coloumnNames to each excel
                    foreach (Sheet.Column c in currentSheet.Columns.OrderBy(c => c.ColumnPositionIndex))
                    {
                        // Headers are written left to right by ColumnPositionIndex, so column
                        // position p lands in worksheet column dataRangeStartingColumn-1+p. Every
                        // later cell calculation assumes this.
                        ExcelWorksheet.Cells[dataRangeStartingRow, columnIndex] = c.ColumnName;
                        ExcelWorksheet.Columns[columnIndex].AutoFit();
                        columnIndex++;
                    }

                    //add header colors if alternative layout is set to true
                    if (useAlternativeExcelLayout == true)
                    {
                        //add colored headers for the template

                        //set row height for the spacing row above the template caption
                        Excel.Range template_captionCell1 = ExcelWorksheet.Cells[1, dataRangeStartingColumn];
                        // Rows 1-4 are fixed here: a 3pt spacer, a 32pt caption row, another
                        // spacer and a coloured row 4. This only lines up with the header row if
                        // dataRangeStartingRow leaves those rows free.
                        template_captionCell1.EntireRow.RowHeight = 3;

                        //set row height for the template caption row
                        Excel.Range template_captionCell2 = ExcelWorksheet.Cells[2, dataRangeStartingColumn];
                        template_captionCell2.EntireRow.RowHeight = 32;

                        //range for the template caption
                        Excel.Range template_captionEndCell = ExcelWorksheet.Cells[2, 33];
                        // The caption band always runs to column 33 (AG), whatever the number of
                        // columns.
                        Excel.Range template_captionRange2 = ExcelApp.Range[template_captionCell2, template_captionEndCell];

                        //range color
                        ColorConverter colorConverter = new ColorConverter();
                        template_captionRange2.Interior.Color = ColorTranslator.ToOle((Color)colorConverter.ConvertFromString("#00B051"));

                        
                        
                        Excel.Range columnNameCaptionCell1 = ExcelWorksheet.Cells[3, dataRangeStartingColumn];
                        columnNameCaptionCell1.EntireRow.RowHeight = 3;
                        
                        
                        Excel.Range columnNameCaptionCell2 = ExcelWorksheet.Cells[4, dataRangeStartingColumn];
                        // columnIndex has been advanced past the last header, so columnIndex-1 is
                        // the last header column.
                        Excel.Range columnNameCaptionCell3 = ExcelWorksheet.Cells[4, (columnIndex - 1)];
                        Excel.Range columnNameCaptionRange = ExcelApp.Range[columnNameCaptionCell2, columnNameCaptionCell3];
                        

                        //range color
                        columnNameCaptionRange.Interior.Color = ColorTranslator.ToOle((Color)colorConverter.ConvertFromString("#00B051"));

                        

                        //COM cleanups
                        COMObjectCleanup(columnNameCaptionCell2);
                        COMObjectCleanup(columnNameCaptionCell3);
                        COMObjectCleanup(columnNameCaptionRange);
                        
                    }

                    //add formatting parts for columns names
                    Excel.Range inputSectionStartCell = ExcelWorksheet.Cells[(dataRangeStartingRow + 1), dataRangeStartingColumn];
                    // This is the header row's first cell, and it is the top-left corner for both
                    // layouts below.
                    Excel.Range columnNamesCell2 = ExcelWorksheet.Cells[dataRangeStartingRow, dataRangeStartingColumn];

                    

                    //sheet 0 is inputs which is normal table so other formatting needs to be added
                    if (currentSheet.SheetInputAreaTypeId == 0)
                    {
                        //we need to format this area as normal excel table so that we get drop down for dates for example
                        Excel.TableStyle tableStyle = ExcelWorkbook.TableStyles["TableStyleMedium13"];
                        // The table spans only the header row, from the first column to the last.
                        // Formats and validation are then set on the single row below it, which
                        // becomes the table's first data row.
                        Excel.Range makeTableCell = ExcelWorksheet.Cells[dataRangeStartingRow, (dataRangeStartingColumn - 1 + currentSheet.Columns.Count)];
                        Excel.Range combineColsAndRange = ExcelApp.Range[columnNamesCell2, makeTableCell];
                        FormatAsTable(combineColsAndRange, currentSheet.SheetSQLName.ToUpper(), tableStyle);
                        // Type ids used by HelperClass.ColumnPositionsOfTypeInSheet here: 2 =
                        // number, 1 = date, 3 = list of values.
                        List<int> colPosOfTypeNumber = HelperClass.ColumnPositionsOfTypeInSheet(2, i, sheetsConfigs);
                        if (colPosOfTypeNumber.Count > 0)
                        {
                            foreach (int colPos in colPosOfTypeNumber)
                            {
                                // "0" is a whole-number format, so any decimals entered are
                                // displayed rounded.
                                ExcelWorksheet.Cells[(dataRangeStartingRow + 1), (dataRangeStartingColumn - 1 + colPos)].NumberFormat = "0";
                            }
                        }   
                        //set this colpos of a type datepicker which is type 1 as date in excel so that Excel will show the datepicker control
                        List<int> colPosOfTypeDatePicker = HelperClass.ColumnPositionsOfTypeInSheet(1, i, sheetsConfigs);
                        if (colPosOfTypeDatePicker.Count > 0)
                        {
                            foreach (int colPos in colPosOfTypeDatePicker)
                            {
                                ExcelWorksheet.Cells[(dataRangeStartingRow + 1), (dataRangeStartingColumn - 1 + colPos)].NumberFormat = "DD.MM.YYYY";
                            }
                        }
                        
                        //get colPos of column that is type Listvalue which is type 3 in db so that we later apply validation drop down to that column
                        List<int> colPosOfTypeListValue = HelperClass.ColumnPositionsOfTypeInSheet(3, i, sheetsConfigs);
                        if (colPosOfTypeListValue.Count > 0)
                        {
                            foreach (int colPos in colPosOfTypeListValue)
                            {
                                //get the cell range from which should validation start
                                //calculate exact range of values from the 'DATA' sheet where numbers are more spread so that correct vals are in validation drop down 
                                int listValRangeStartFrom;

                                if (colPos == 1)
                                {
                                    listValRangeStartFrom = 1;
                                }
                                else
                                {
                                    listValRangeStartFrom = (colPos * 50) - 50;
                                }

                                // Only the A1 address of this cell is used, and it is prefixed
                                // with DATA! below. The current worksheet merely supplies the
                                // address text, with column i matching the DATA column that holds
                                // this sheet's lists.
                                Excel.Range listValRangeFromCell = ExcelWorksheet.Cells[listValRangeStartFrom, i];
                                string listValRangeFromAddress = listValRangeFromCell.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1].ToString();

                                // Number of list values written for this column. With 0 values the
                                // end row falls one above the start, and the reference is
                                // reversed.
                                int nrOfListValues = HelperClass.NrOfValsForSheetAndColPosIndex(i, colPos, sheetsConfigs);

                                //get the cell range where should validation end
                                Excel.Range listValRangeToCell = ExcelWorksheet.Cells[(listValRangeStartFrom + nrOfListValues - 1), i];
                                // Address defaults to absolute references. For example, sheet 2,
                                // column position 3 with 4 values gives $B$100:$B$103.
                                string listValRangeToAddress = listValRangeToCell.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1].ToString();

                                //build the range mask down)
                                string listValRange = "=DATA!" + listValRangeFromAddress + ":" + listValRangeToAddress;

                                //set validation in the column at position [the first row after the column name row and a proper column cell position based on colPos where this Excel Sheet column is coming from]
                                Excel.Range firstDataCell = ExcelWorksheet.Cells[(dataRangeStartingRow + 1), (dataRangeStartingColumn - 1 + colPos)];
                                // Any existing validation is removed first, because Validation.Add
                                // fails on a cell that already has one.
                                firstDataCell.Validation.Delete();
                                firstDataCell.Validation.Add(
                                    Excel.XlDVType.xlValidateList,
                                    Excel.XlDVAlertStyle.xlValidAlertStop,
                                    Excel.XlFormatConditionOperator.xlBetween,
                                    listValRange
                                    );
                                firstDataCell.Validation.IgnoreBlank = true;
                                firstDataCell.Validation.InCellDropdown = true;
                            }
                        }
                    }
                    //all types except type 0 are handled here (types are custom made)
                    else
                    {
                        //add headers for non-SQL template sheet - change this section of the code when adding a new excel format type
                        Excel.Range inputSectionEndCell = ExcelWorksheet.Cells[(dataRangeStartingRow + 21), (dataRangeStartingColumn - 1 + currentSheet.Columns.Count)];
                        Excel.Range headerEndingCell = ExcelWorksheet.Cells[dataRangeStartingRow, (dataRangeStartingColumn - 1 + currentSheet.Columns.Count)];
                        Excel.Range inputSectionRange = ExcelApp.Range[inputSectionStartCell, inputSectionEndCell];
                        Excel.Range columnNamesHeaderRange = ExcelApp.Range[columnNamesCell2, headerEndingCell];
                        // The input rows get a workbook-level name equal to the sheet name instead
                        // of a table.
                        inputSectionRange.Name = currentSheet.SheetSQLName.ToUpper();

                        //add borders around the column names header and the input section
                        Excel.Range combineFormatRange = ExcelApp.Range[columnNamesCell2, inputSectionEndCell];
                        combineFormatRange.Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle = Excel.XlLineStyle.xlContinuous;
                        combineFormatRange.Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle = Excel.XlLineStyle.xlContinuous;
                        combineFormatRange.Borders[Excel.XlBordersIndex.xlInsideHorizontal].LineStyle = Excel.XlLineStyle.xlContinuous;
                        combineFormatRange.Borders[Excel.XlBordersIndex.xlInsideVertical].LineStyle = Excel.XlLineStyle.xlContinuous;
                        combineFormatRange.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
                        combineFormatRange.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;


                        columnNamesHeaderRange.Font.Bold = true;
                        columnNamesHeaderRange.Font.ThemeColor = Excel.XlThemeColor.xlThemeColorDark1;
                        columnNamesHeaderRange.Font.TintAndShade = 0;
                        columnNamesHeaderRange.Interior.Pattern = Excel.XlPattern.xlPatternSolid;
                        columnNamesHeaderRange.Interior.PatternColorIndex = Excel.XlColorIndex.xlColorIndexAutomatic;
                        // White bold text on a solid green fill distinguishes the header row from
                        // the bordered input rows.
                        columnNamesHeaderRange.Interior.Color = ColorTranslator.ToOle(Color.Green);

                        
                        //set number cell type so that we can accept only digits
                        List<int> colPosOfTypeNumber = HelperClass.ColumnPositionsOfTypeInSheet(2, i, sheetsConfigs);
                        if (colPosOfTypeNumber.Count > 0)
                        {
                            foreach (int colPos in colPosOfTypeNumber)
                            {
                                // Formats cover all 21 input rows of the column, unlike the table
                                // branch, which formats only the first data row.
                                Excel.Range firstDataCell = ExcelWorksheet.Cells[(dataRangeStartingRow + 1), (dataRangeStartingColumn - 1 + colPos)];
                                Excel.Range lastDataCell = ExcelWorksheet.Cells[(dataRangeStartingRow + 21), (dataRangeStartingColumn - 1 + colPos)];
                                Excel.Range dataColumnRange = ExcelApp.Range[firstDataCell, lastDataCell];
                                dataColumnRange.NumberFormat = "0";
                            }
                        }
                        //set this colpos of a type datepicker which is type 1 as date in excel so that Excel will show the datepicker control
                        List<int> colPosOfTypeDatePicker = HelperClass.ColumnPositionsOfTypeInSheet(1, i, sheetsConfigs);
                        if (colPosOfTypeDatePicker.Count > 0)
                        {
                            foreach (int colPos in colPosOfTypeDatePicker)
                            {
                                Excel.Range firstDataCell = ExcelWorksheet.Cells[(dataRangeStartingRow + 1), (dataRangeStartingColumn - 1 + colPos)];
                                Excel.Range lastDataCell = ExcelWorksheet.Cells[(dataRangeStartingRow + 21), (dataRangeStartingColumn - 1 + colPos)];
                                Excel.Range dataColumnRange = ExcelApp.Range[firstDataCell, lastDataCell];
                                dataColumnRange.NumberFormat = "DD.MM.YYYY";
                            }
                        }
                        //get colPos of column that is type Listvalue which is type 3 in db so that we later apply validation drop down to that column
                        List<int> colPosOfTypeListValue = HelperClass.ColumnPositionsOfTypeInSheet(3, i, sheetsConfigs);
                        if (colPosOfTypeListValue.Count > 0)
                        {
                            foreach (int colPos in colPosOfTypeListValue)
                            {
                                Excel.Range firstDataCell = ExcelWorksheet.Cells[(dataRangeStartingRow + 1), (dataRangeStartingColumn - 1 + colPos)];
                                Excel.Range lastDataCell = ExcelWorksheet.Cells[(dataRangeStartingRow + 21), (dataRangeStartingColumn - 1 + colPos)];
                                Excel.Range dataColumnRange = ExcelApp.Range[firstDataCell, lastDataCell];
                                int listValRangeStartFrom;

                                if (colPos == 1)
                                {
                                    listValRangeStartFrom = 1;
                                }
                                else
                                {
                                    listValRangeStartFrom = (colPos * 50) - 50;
                                }

                                // The DATA reference is built the same way as in the table branch,
                                // using the same block arithmetic.
                                Excel.Range listValRangeFromCell = ExcelWorksheet.Cells[listValRangeStartFrom, i];
                                string listValRangeFromAddress = listValRangeFromCell.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1].ToString();

                                int nrOfListValues = HelperClass.NrOfValsForSheetAndColPosIndex(i, colPos, sheetsConfigs);

                                //get the cell range where should validation end
                                Excel.Range listValRangeToCell = ExcelWorksheet.Cells[(listValRangeStartFrom + nrOfListValues - 1), i];
                                string listValRangeToAddress = listValRangeToCell.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1].ToString();

                                //build the range mask down)
                                string listValRange = "=DATA!" + listValRangeFromAddress + ":" + listValRangeToAddress;
                                // Validation is replaced on the whole 21-row column range in one
                                // call.
                                dataColumnRange.Validation.Delete();
                                dataColumnRange.Validation.Add(
                                Excel.XlDVType.xlValidateList,
                                Excel.XlDVAlertStyle.xlValidAlertStop,
                                Excel.XlFormatConditionOperator.xlBetween,
                                listValRange
                                );
                                dataColumnRange.Validation.IgnoreBlank = true;
                                dataColumnRange.Validation.InCellDropdown = true;
                            }
                        }
                    }

                    //clean-up after each sheet for memory reasons
                    COMObjectCleanup(ExcelWorksheet);
                }
                #endregion

                #region Excel cleanup & save
                //after all sheets are created, remeve the template 'Sheet1' from excel

                //delete the first sheet automatically created when creating excel instance -  a workaround
                Excel.Worksheet ws1 = (Excel.Worksheet)ExcelWorkbook.Sheets[1];
                // The default sheet is deleted only after the other sheets exist, because a
                // workbook cannot be left without a visible sheet. When a DATA sheet exists it
                // becomes Sheets[1].
                ws1.Delete();

                // prepare alternative excel layout if checkbox was selected before excel export is executed
                if(useAlternativeExcelLayout == true)
                {
                    // The tab strip is hidden for the whole window, so the rounded-rectangle
                    // buttons become the way to move between sheets.
                    Excel.Window CurrentExcelWindow = ExcelApp.ActiveWindow;

                    CurrentExcelWindow.DisplayWorkbookTabs = false;
                    for (int i = 1; i <= ExcelWorkbook.Worksheets.Count; i++)
                    {
                        Excel.Worksheet ws = (Excel.Worksheet)ExcelWorkbook.Sheets[i];
                        if (ws != null)
                        {
                            // The hidden DATA sheet gets no buttons and is never activated.
                            if (ws.Name != "DATA")
                            {
                                Excel.Range firstCaptionCell = ws.Cells[1, dataRangeStartingColumn];
                                // Buttons start 10 points to the right of the left edge of the
                                // first data column.
                                float positionFrom = Convert.ToSingle(firstCaptionCell.Left + 10); //where to put the sheet links in cell on the first sheet
                                COMObjectCleanup(firstCaptionCell);
                                float posX = 0; //needed for adding offset between sheet links
                                //add a link shape for every sheet in the order of the sheet positions
                                for (int sheetIndex = 1; sheetIndex <= sheetsConfigs.Count; sheetIndex++)
                                {
                                    Excel.Shape shape;
                                    Sheet sheet = sheetsConfigs.Where(s => s.SheetPositionIndex == sheetIndex).FirstOrDefault();
                                    //multy sheet length by 10 because this will give the length of caption based on the sheetname length
                                    float shapeWidth = sheet.SheetName.Length * 10;
                                    if (sheetIndex == 1)
                                    {
                                        //resolve the cell left position for the first sheet
                                        shape = ws.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRoundedRectangle, positionFrom, 10, shapeWidth, 17);
                                        // After the first button, posX starts at its left edge.
                                        // Each following button is placed at the previous left
                                        // edge plus its width plus a 10-point gap. For example, a
                                        // cell left of 50 puts button 1 at 60 (60 wide) and button
                                        // 2 at 130.
                                        posX = posX + positionFrom;
                                    }
                                    else
                                    {
                                        //resolve the cell left position for the other sheets
                                        shape = ws.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRoundedRectangle, posX, 10, shapeWidth, 17);
                                    }
                                    posX = posX + shapeWidth + 10;

                                    shape.ShapeStyle = Office.MsoShapeStyleIndex.msoShapeStylePreset37;
                                    shape.TextFrame.Characters().Text = sheet.SheetName.ToUpper();
                                    shape.TextEffect.FontBold = Office.MsoTriState.msoTrue;
                                    shape.TextEffect.FontSize = 11;
                                    shape.TextFrame.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                                    shape.TextFrame.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                                    // The hyperlink target "#NAME!A1" has to match the tab names
                                    // set from the upper-cased SheetSQLName. A sheet name needing
                                    // quotes would break the link.
                                    ws.Hyperlinks.Add(shape, "#" + sheet.SheetSQLName.ToUpper() + "!" + "A1", Type.Missing, "Jump to " + sheet.SheetName, Type.Missing);
                                    COMObjectCleanup(shape);
                                }
                                // DisplayHeadings is a per-sheet window setting, so each sheet has
                                // to be activated before it is turned off.
                                ws.Activate();
                                Excel.Window CurrentExcelWindowNew = ExcelApp.ActiveWindow;
                                CurrentExcelWindowNew.DisplayHeadings = false;
                                COMObjectCleanup(CurrentExcelWindowNew);
                            }
                            
                        }
                        COMObjectCleanup(ws);
                    }

                    //set to some non-DATA sheet
                    CurrentExcelWindow.Activate();
                    COMObjectCleanup(CurrentExcelWindow);
                }

                //protect each sheet if sheet protection is set to true after MvC operation ends
                foreach (Sheet protectedSheet in sheetsConfigs.Where(s => s.SheetIsProtected == true))
                {
                    // Protect is called with no password and only after all cells, names,
                    // validation, shapes and hyperlinks are set, because later edits to a
                    // protected sheet would fail.
                    ((Excel.Worksheet)ExcelWorkbook.Sheets[protectedSheet.SheetSQLName.ToUpper()]).Protect();
                }

                //set first sheet as the active sheet that will open first when opening excel after MvC
                Excel.Worksheet activeSheet = ExcelWorkbook.Sheets[1];
                // When a DATA sheet exists, it sits first after the default sheet is removed and
                // is hidden. The first visible sheet is then Sheets[2].
                if (activeSheet.Name == "DATA")
                {
                    activeSheet = ExcelWorkbook.Sheets[2];
                    activeSheet.Activate();
                }
                else
                {
                    activeSheet.Activate();
                }
                COMObjectCleanup(activeSheet);


                //disable alerts
                ExcelApp.DisplayAlerts = false;

                //save chaned excel file 
                ExcelWorkbook.SaveAs(excelFileSaveLocation);

                // Passing 0 (SaveChanges false) closes without saving again, because the file was
                // already written by SaveAs.
                ExcelWorkbook.Close(0);
                Workbooks.Close();

                //enable alerts now
                ExcelApp.DisplayAlerts = true;

                //quit excel now
                ExcelApp.Quit();
                #endregion

                #region Cleanup excel related stuff
                //cleanup worksheet
                COMObjectCleanup(ws1);

                //cleanup workbook
                COMObjectCleanup(ExcelWorkbook);

                //cleanup workbooks
                COMObjectCleanup(Workbooks);

                //cleanup app
                COMObjectCleanup(ExcelApp);
                #endregion

            }
            catch (Exception)
            {
                // Excel is closed without saving and released here too, so a failed run leaves no
                // Excel behind; the error goes on to the caller, which reports it.
                if (ExcelApp != null)
                {
                    ExcelApp.DisplayAlerts = false;
                    ExcelApp.Quit();
                    COMObjectCleanup(ExcelWorkbook);
                    COMObjectCleanup(Workbooks);
                    COMObjectCleanup(ExcelApp);
                }
                throw;
            }
        }

        /// <summary>
        /// Opens the selector workbook in a visible Excel, creating it first when it is absent, and
        /// passes every cell the user selects to onSelect. Returns once the workbook is closed.
        /// </summary>
        public static void LoadExcelSelector(string excelFileLocation, Action<Excel.Range> onSelect)
        {
            Excel.Application ExcelApp = new Excel.Application();
            Excel.Workbook ExcelWorkbook;
            if (System.IO.File.Exists(excelFileLocation))
            {
                ExcelWorkbook = ExcelApp.Workbooks.Open(excelFileLocation);
            }
            else
            {
                ExcelWorkbook = ExcelApp.Workbooks.Add(1);
                ExcelWorkbook.SaveAs(excelFileLocation);
            }
            System.Threading.ManualResetEvent workbookClosed = new System.Threading.ManualResetEvent(false);
            ExcelWorkbook.SheetSelectionChange += (Sh, Target) => onSelect(Target);
            ExcelWorkbook.BeforeClose += (ref bool Cancel) => workbookClosed.Set();
            ExcelApp.Visible = true;
            workbookClosed.WaitOne();
            COMObjectCleanup(ExcelWorkbook);
            COMObjectCleanup(ExcelApp);
        }
    }
}
