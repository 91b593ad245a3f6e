/*
 * Describes one template sheet as an editable tree: a Sheet owns a list of Columns, and each
 * Column owns a list of ListValues. Every member except the derived SQL names is a settable
 * property, so loaders can build the tree step by step and fill in columns after the sheet exists.
 * Setting SheetName or ColumnName also derives a SQL-style name with spaces turned into
 * underscores. That name is read through the get-only SheetSQLName and ColumnSQLName properties.
 */
using System;
using System.Collections.Generic;

namespace Lannoza.TemplateGenerator
{
    public class Sheet
    {
        /// <summary>
        /// Defaults are empty names, table id 0, unprotected, input area type 0 and position -1,
        /// which differs from the 1 used for new columns and list values. The column list starts
        /// empty, never null.
        /// </summary>
        public Sheet()
        {
            // Goes through the property setter, so _sheetSQLName becomes "" as well.
            this.SheetName = "";
            this.SheetTableId = 0;
            this.SheetDescription = "";
            this.SheetIsProtected = false;
            this.SheetInputAreaTypeId = 0;
            this.SheetPositionIndex = -1;
            this.Columns = new List<Column>();
        }

        /// <summary>
        /// Each argument passes through its property setter; a null sheetName makes the SheetName
        /// setter throw, because it calls Replace on the value.
        /// </summary>
        public Sheet(string sheetName, int sheetTableId, string sheetDescription, bool isProtected, int inputAreaTypeId, int sheetPositionIndex)
        {
            this.SheetName = sheetName;
            this.SheetTableId = sheetTableId;
            this.SheetDescription = sheetDescription;
            this.SheetIsProtected = isProtected;
            this.SheetInputAreaTypeId = inputAreaTypeId;
            this.SheetPositionIndex = sheetPositionIndex;
            this.Columns = new List<Column>();
        }

        /// <summary>
        /// Backing fields; _sheetSQLName has no setter of its own and changes only when SheetName
        /// is assigned.
        /// </summary>
        private string sheetName;
        private string _sheetSQLName;
        private int sheetTableId;
        private string sheetDescription;
        private bool sheetIsProtected;
        private int sheetInputAreaTypeId;
        private int sheetPositionIndex;
        private List<Column> columns;

        public string SheetName
        {
            get { return sheetName; }
            // Keeps the SQL name in step with the display name: "Risk Data Q1" gives
            // "Risk_Data_Q1". Only the space character is replaced, and other characters pass
            // through unchanged.
            set
            {
                sheetName = value;
                _sheetSQLName = value.Replace(" ", "_");
            }
        }

        public int SheetTableId
        {
            get { return sheetTableId; }
            set { sheetTableId = value; }
        }

        public string SheetDescription
        {
            get { return sheetDescription; }
            set { sheetDescription = value; }
        }

        public bool SheetIsProtected
        {
            get { return sheetIsProtected; }
            set { sheetIsProtected = value; }
        }

        public int SheetInputAreaTypeId
        {
            get { return sheetInputAreaTypeId; }
            set { sheetInputAreaTypeId = value; }
        }

        public int SheetPositionIndex
        {
            get { return sheetPositionIndex; }
            set { sheetPositionIndex = value; }
        }

        /// <summary>
        /// Can be replaced as a whole; the column loader assigns a freshly built list here rather
        /// than adding to the existing one.
        /// </summary>
        public List<Column> Columns
        {
            get { return columns; }
            set { columns = value; }
        }

        public string SheetSQLName
        {
            get { return _sheetSQLName; }
        }

        /// <summary>
        /// One column of a sheet: its position, data column id, type id, calculated flag and an
        /// optional list of allowed values.
        /// </summary>
        public class Column
        {
            /// <summary>
            /// Defaults put a new column at position 1 with an empty name, ids of 0 and no allowed
            /// values.
            /// </summary>
            public Column()
            {
                this.ColumnPositionIndex = 1;
                this.DataColumnId = 0;
                this.ColumnName = "";
                this.ColumnTypeId = 0;
                this.ColumnValues = new List<ListValue>();
                this.ColumnIsCalculated = false;
            }

            public Column(int positionIndex, int dataColumnId, string name, int type, bool isCalculated)
            {
                this.ColumnPositionIndex = positionIndex;
                this.DataColumnId = dataColumnId;
                this.ColumnName = name;
                this.ColumnTypeId = type;
                this.ColumnValues = new List<ListValue>();
                this.ColumnIsCalculated = isCalculated;
            }

            /// <summary>
            /// Stores the given list itself rather than a copy, so later changes the caller makes
            /// to that list also show up in this column.
            /// </summary>
            public Column(int positionIndex, int dataColumnId, string name, int type, List<ListValue> values, bool isCalculated)
            {
                this.ColumnPositionIndex = positionIndex;
                this.DataColumnId = dataColumnId;
                this.ColumnName = name;
                this.ColumnTypeId = type;
                this.ColumnValues = values;
                this.ColumnIsCalculated = isCalculated;
            }

            private int _columnPositionIndex;
            private int _dataColumnId;
            private string _columnName;
            private string _columnSQLName;
            private int _columnTypeId;
            private List<ListValue> _columnValues;
            private bool _columnIsCalculated;

            public int ColumnPositionIndex
            {
                get { return _columnPositionIndex; }
                set { _columnPositionIndex = value; }
            }

            public int DataColumnId
            {
                get { return _dataColumnId; }
                set { _dataColumnId = value; }
            }

            public string ColumnName
            {
                get { return _columnName; }
                // Same rule as SheetName: "Due Date" becomes "Due_Date" in ColumnSQLName, and a
                // null name throws.
                set
                {
                    _columnName = value;
                    _columnSQLName = value.Replace(" ", "_");
                }
            }

            public int ColumnTypeId
            {
                get { return _columnTypeId; }
                set { _columnTypeId = value; }
            }

            public List<ListValue> ColumnValues
            {
                get { return _columnValues; }
                set { _columnValues = value; }
            }

            public bool ColumnIsCalculated
            {
                get { return _columnIsCalculated; }
                set { _columnIsCalculated = value; }
            }

            public string ColumnSQLName
            {
                get { return _columnSQLName; }
            }

            /// <summary>
            /// One allowed value of a list column, with its id, display text and position.
            /// </summary>
            public class ListValue
            {
                /// <summary>
                /// A new value starts as "Value1" at position 1 with id 0.
                /// </summary>
                public ListValue()
                {
                    this.ListValueId = 0;
                    this.ListValueText = "Value1";
                    this.ListValuePositionIndex = 1;
                }

                public ListValue(int listValueId, string listValueText, int listValuePosition)
                {
                    this.ListValueId = listValueId;
                    this.ListValueText = listValueText;
                    this.ListValuePositionIndex = listValuePosition;
                }

                private int _listValueId;
                private string _listValueText;
                private int _listValuePositionIndex;

                public int ListValueId
                {
                    get { return _listValueId; }
                    set { _listValueId = value; }
                }

                public string ListValueText
                {
                    get { return _listValueText; }
                    set { _listValueText = value; }
                }

                public int ListValuePositionIndex
                {
                    get { return _listValuePositionIndex; }
                    set { _listValuePositionIndex = value; }
                }
            }
        }
    }
}
