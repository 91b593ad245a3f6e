/*
 * Immutable model record with id, name, description and watermark text, all set once by the
 * constructor; ToString returns Name, so a model shows by name in lists.
 */
namespace Lannoza.CoreModels
{
    public class Model
    {
        public long Id { get; private set; }
        public string Name { get; private set; }
        public string ModelDescription { get; private set; }
        public string ModelWatermark { get; private set; }

        public Model(long id, string name, string modelDescription, string modelWatermark)
        {
            this.Id = id;
            this.Name = name;
            this.ModelDescription = modelDescription;
            this.ModelWatermark = modelWatermark;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
