// Stand-in for the maker's Oblador.Settings library (not in this repository): settings kept as the
// public fields of a derived class, in an XML file.
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Oblador.Settings
{
    public abstract class SettingsBase
    {
        private readonly string path;

        /// <summary>
        /// For the XML serializer, which builds the instance it loads.
        /// </summary>
        protected SettingsBase() { }

        /// <summary>
        /// Loads the derived class's public fields from the file at path when it exists, otherwise
        /// calls SetDefaults. Save writes them back to the same path.
        /// </summary>
        protected SettingsBase(string path)
        {
            this.path = path;
            if (!File.Exists(path))
            {
                SetDefaults();
                return;
            }
            object loaded;
            using (var stream = File.OpenRead(path))
                loaded = new XmlSerializer(GetType()).Deserialize(stream);
            foreach (var field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (!field.IsInitOnly)
                    field.SetValue(this, field.GetValue(loaded));
        }

        public virtual void SetDefaults() { }

        /// <summary>
        /// The whole text is made before the file is opened, so a failing field leaves the old
        /// file whole.
        /// </summary>
        public void Save()
        {
            using (var text = new MemoryStream())
            {
                new XmlSerializer(GetType()).Serialize(text, this);
                File.WriteAllBytes(path, text.ToArray());
            }
        }
    }
}
