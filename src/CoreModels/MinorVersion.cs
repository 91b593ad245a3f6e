/*
 * Immutable minor-version record with id, number, publish date and user name, all set once by the
 * constructor.
 */
using System;

namespace Lannoza.CoreModels
{
    public class MinorVersion
    {
        public long Id { get; private set; }
        public int MinorNumber { get; private set; }
        public DateTime PublishDate { get; private set; }
        public string UserName { get; private set; }

        public MinorVersion(long id, int minorNumber, DateTime publishDate, string userName)
        {
            this.Id = id;
            this.MinorNumber = minorNumber;
            this.PublishDate = publishDate;
            this.UserName = userName;
        }

        /// <summary>
        /// Displays as the bare number, so MinorNumber 3 gives "3"; two versions with equal numbers
        /// look the same in a list.
        /// </summary>
        public override string ToString()
        {
            return this.MinorNumber.ToString();
        }
    }
}
