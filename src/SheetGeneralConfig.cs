/*
 * Holds the settings for one sheet: its name, table id, description, protection flag, input area
 * type id and position index, as plain mutable values. Callers either build a default instance and
 * fill it through the properties, or pass all six values to the full constructor. No property
 * checks or changes what it is given.
 */
using System.Windows.Forms;

namespace Lannoza
{
    public class SheetGeneralConfig
    {
        //Nome da folha
        string sheetName;
        //Id da tabela de config.obra
        int sheetTableId;
        //Descrição da folha
        string sheetDescription;
        //Está protegida
        bool isProtected;
        //Tipo de linha
        int inputAreaTypeId;
        //Posição da folha
        int sheetPositionIndex;

        /// <summary>
        /// Strings start empty rather than null, ids start at 0 and the sheet starts unprotected;
        /// the position starts at -1, so it differs from any non-negative index a caller later
        /// sets.
        /// </summary>
        public SheetGeneralConfig()
        {
            this.sheetName = "";
            this.sheetTableId = 0;
            this.sheetDescription = "";
            this.isProtected = false;
            this.inputAreaTypeId = 0;
            this.sheetPositionIndex = -1;
        }

        /// <summary>
        /// Sets each value through its property; since the setters only store the value, null
        /// strings and negative numbers are kept as given.
        /// </summary>
        public SheetGeneralConfig(string sheetName, int sheetTableId, string sheetDescription, bool isProtected, int inputAreaTypeId, int sheetPositionIndex)
        {
            this.SheetName = sheetName;
            this.SheetTableId = sheetTableId;
            this.SheetDescription = sheetDescription;
            this.IsProtected = isProtected;
            this.InputAreaTypeId = inputAreaTypeId;
            this.SheetPositionIndex = sheetPositionIndex;
        }

        /// <summary>
        /// A default instance returns an empty string here, never null, until a caller assigns
        /// null.
        /// </summary>
        public string SheetName
        {
            get
            {
                return this.sheetName;
            }
            set
            {
                this.sheetName = value;
            }
        }

        public int SheetTableId
        {
            get
            {
                return this.sheetTableId;
            }
            set
            {
                this.sheetTableId = value;
            }
        }

        public string SheetDescription
        {
            get
            {
                return this.sheetDescription;
            }
            set
            {
                this.sheetDescription = value;
            }
        }

        public bool IsProtected
        {
            get
            {
                return this.isProtected;
            }
            set
            {
                this.isProtected = value;
            }
        }

        public int InputAreaTypeId
        {
            get
            {
                return this.inputAreaTypeId;
            }
            set
            {
                this.inputAreaTypeId = value;
            }
        }

        /// <summary>
        /// Reads -1 on a default instance; the setter takes any int with no range check.
        /// </summary>
        public int SheetPositionIndex
        {
            get
            {
                return this.sheetPositionIndex;
            }
            set
            {
                this.sheetPositionIndex = value;
            }
        }
    }
}
