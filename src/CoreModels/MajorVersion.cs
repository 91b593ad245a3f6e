/*
 * Immutable major-version record whose values are all set by the constructor and cannot change
 * afterwards; ToString returns Name, so the version shows by name in lists.
 */
using System;

namespace Lannoza.CoreModels
{
    public class MajorVersion
    {
        public long Id { get; private set; }
        public int MajorNumber { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public DateTime CreatedDate { get; private set; }
        /// <summary>
        /// Open is a string, not a bool; this class keeps whatever text it is given and does not
        /// interpret it.
        /// </summary>
        public string Open { get; private set; }

        public MajorVersion(long id, int majorNumber, string name, string description, DateTime createdDate, string open)
        {
            this.Id = id;
            this.MajorNumber = majorNumber;
            this.Name = name;
            this.Description = description;
            this.CreatedDate = createdDate;
            this.Open = open;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
