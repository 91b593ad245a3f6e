/*
 * Holds the settings for one sheet column: its position, data column id, name, integer type code,
 * whether it is calculated, and an optional list of id/text pairs held in the nested ListValue
 * class. Every property only reads or writes its backing field, with no validation. Any caller can
 * set the values in any order.
 */
using System;
using System.Collections.Generic;

namespace Lannoza.TemplateGenerator
{
    public class SheetColumnConfig
    {
        /// <summary>
        /// One id/text entry for a column's value list; the parameterless constructor gives id 0
        /// and text "Value1".
        /// </summary>
        public class ListValue
        {
            private int listValueId;
            private string listValueText;

            public ListValue()
            {
                listValueId = 0;
                listValueText = "Value1";
            }

            /// <summary>
            /// Stores both arguments as given; neither id nor text is checked.
            /// </summary>
            public ListValue(int parListValueId, string parListValueText)
            {
                this.listValueId = parListValueId;
                this.listValueText = parListValueText;
            }

            public int ListValueId
            {
                get
                {
                    return listValueId;
                }

                set
                {
                    listValueId = value;
                }
            }

            public string ListValueText
            {
                get
                {
                    return listValueText;
                }

                set
                {
                    listValueText = value;
                }
            }
        }

        /// <summary>
        /// The parameterless constructor starts this at 1; no setter rejects zero or negative
        /// positions.
        /// </summary>
        private int positionIndex;
        private int dataColumnId;
        private string name;
        /// <summary>
        /// Plain integer code with no range check; any int is accepted.
        /// </summary>
        private int type;
        private List<ListValue> values;
        private bool isCalculated;

        /// <summary>
        /// Defaults are position 1, id 0, empty name, type 0, an empty value list and not
        /// calculated, so Values is non-null after this constructor.
        /// </summary>
        public SheetColumnConfig()
        {
            positionIndex = 1;
            dataColumnId = 0;
            name = "";
            type = 0;
            values = new List<ListValue>();
            isCalculated = false;
        }

        /// <summary>
        /// Assigns through the property setters rather than the fields, and gives the column its
        /// own new empty value list.
        /// </summary>
        public SheetColumnConfig(int positionIndex, int dataColumnId, string name, int type, bool isCalculated)
        {
            this.PositionIndex = positionIndex;
            this.DataColumnId = dataColumnId;
            this.Name = name;
            this.Type = type;
            this.Values = new List<ListValue>();
            this.IsCalculated = isCalculated;
        }

        /// <summary>
        /// Values receives the caller's list reference itself, so later changes the caller makes to
        /// that list show here, and a null argument is stored as null.
        /// </summary>
        public SheetColumnConfig(int positionIndex, int dataColumnId, string name, int type, List<ListValue> values, bool isCalculated)
        {
            this.PositionIndex = positionIndex;
            this.DataColumnId = dataColumnId;
            this.Name = name;
            this.Type = type;
            this.Values = values;
            this.IsCalculated = isCalculated;
        }

        public int PositionIndex
        {
            get
            {
                return positionIndex;
            }

            set
            {
                positionIndex = value;
            }
        }

        public int DataColumnId
        {
            get
            {
                return dataColumnId;
            }

            set
            {
                dataColumnId = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public int Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        public List<ListValue> Values
        {
            get
            {
                return values;
            }

            // Accepts any list, including null, and keeps the reference rather than copying it.
            set
            {
                values = value;
            }
        }

        public bool IsCalculated
        {
            get
            {
                return isCalculated;
            }

            set
            {
                isCalculated = value;
            }
        }
    }
}
