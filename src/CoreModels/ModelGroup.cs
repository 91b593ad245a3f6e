/*
 * Immutable model-group record of id, name and description, set once by the constructor; ToString
 * returns Name, so the group shows by name in list controls.
 */
namespace Lannoza.CoreModels
{
    public class ModelGroup
    {
        public long Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }

        public ModelGroup(long id, string name, string description)
        {
            this.Id = id;
            this.Name = name;
            this.Description = description;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
