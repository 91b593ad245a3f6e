/*
 * Segment record with two constructors for two different uses. Each constructor fills only its own
 * subset of the properties, and all properties are read-only from outside; ToString returns Name.
 */
using System;

namespace Lannoza.CoreModels
{
    public class Segment
    {
        public long Id { get; private set; }
        public string Name { get; private set; }
        public string SegmentDescription { get; private set; }
        public string IsEnabled { get; private set; }
        public string IsSubmitted { get; private set; }
        public DateTime PublishDate { get; private set; }
        public string UserLogin { get; private set; }
        public int MinorId { get; private set; }

        /// <summary>
        /// Leaves IsSubmitted, UserLogin, PublishDate and MinorId at their defaults: null, null,
        /// DateTime.MinValue and 0.
        /// </summary>
        public Segment(long id, string name, string segmentDescription, string isEnabled)
        {
            this.Id = id;
            this.Name = name;
            this.SegmentDescription = segmentDescription;
            this.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Leaves SegmentDescription and IsEnabled null, so callers must know which constructor
        /// built an instance before reading them.
        /// </summary>
        public Segment(long id, string name, string isSubmitted, DateTime publishDate, string userLogin, int minorId)
        {
            this.Id = id;
            this.Name = name;
            this.IsSubmitted = isSubmitted;
            this.PublishDate = publishDate;
            this.UserLogin = userLogin;
            this.MinorId = minorId;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
