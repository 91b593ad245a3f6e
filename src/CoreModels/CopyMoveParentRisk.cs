/*
 * Immutable parent-risk choice holding a unique id, name and description, all set once by the
 * constructor; ToString returns the description, so list controls show that text.
 */
namespace Lannoza.CoreModels
{
    public class CopyMoveParentRisk
    {
        public string UniqueId { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }

        public CopyMoveParentRisk(string uniqueId, string name, string description)
        {
            this.UniqueId = uniqueId;
            this.Name = name;
            this.Description = description;
        }

        public override string ToString()
        {
            return this.Description;
        }
    }
}
