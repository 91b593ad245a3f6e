/*
 * Immutable record of a datasheet that can be offered for copying or moving. The constructor sets
 * its id, table and sheet names, description and CanCopy value once, and ToString returns the
 * description for display.
 */
namespace Lannoza.CoreModels
{
    public class CopyMoveDatasheet
    {
        public long Id { get; private set; }
        public string TableName { get; private set; }
        public string SheetName { get; private set; }
        public string TableDescription { get; private set; }
        /// <summary>
        /// Stored as an int rather than a bool; nothing in this class reads or checks its value.
        /// </summary>
        public int CanCopy { get; private set; }

        public CopyMoveDatasheet(long id, string tableName, string sheetName, string tableDescription, int canCopy)
        {
            this.Id = id;
            this.TableName = tableName;
            this.SheetName = sheetName;
            this.TableDescription = tableDescription;
            this.CanCopy = canCopy;
        }

        public override string ToString()
        {
            return this.TableDescription;
        }
    }
}
