// Stand-in for the phone's application settings, kept in the isolated store with DataContractSerializer.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Xml;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// Unlike the phone's class, which also has Remove, TryGetValue, Count, Keys and Values, this
    /// stub offers only the indexer, Contains, Add, Clear and Save.
    /// </summary>
    public sealed class IsolatedStorageSettings
    {
        private const string FileName = "ApplicationSettings.xml";
        private static IsolatedStorageSettings applicationSettings;
        private static Application loadedFor;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// Loaded from the store on first use after each app start.
        /// </summary>
        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                // The settings are read from the store again whenever Application.Current is a
                // different App, so a later App in the same process sees what an earlier one
                // saved.
                if (applicationSettings == null || loadedFor != Application.Current)
                {
                    applicationSettings = Load();
                    loadedFor = Application.Current;
                }
                return applicationSettings;
            }
        }

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public bool Contains(string key)
        {
            return values.ContainsKey(key);
        }

        public void Add(string key, object value)
        {
            values.Add(key, value);
        }

        public void Clear()
        {
            values.Clear();
        }

        /// <summary>
        /// Writes every value with its type's name, so that Load can read it back.
        /// </summary>
        public void Save()
        {
            Dictionary<string, string[]> saved = values.ToDictionary(v => v.Key, v => new[] { v.Value.GetType().AssemblyQualifiedName, Write(v.Value) });
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (Stream stream = store.CreateFile(FileName))
            {
                new DataContractSerializer(saved.GetType()).WriteObject(stream, saved);
            }
        }

        private static IsolatedStorageSettings Load()
        {
            IsolatedStorageSettings settings = new IsolatedStorageSettings();
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!store.FileExists(FileName))
                {
                    return settings;
                }
                using (Stream stream = store.OpenFile(FileName, FileMode.Open))
                {
                    var saved = (Dictionary<string, string[]>)new DataContractSerializer(typeof(Dictionary<string, string[]>)).ReadObject(stream);
                    foreach (KeyValuePair<string, string[]> value in saved)
                    {
                        Type type = Type.GetType(value.Value[0]);
                        using (XmlReader reader = XmlReader.Create(new StringReader(value.Value[1])))
                        {
                            settings.values[value.Key] = new DataContractSerializer(type).ReadObject(reader);
                        }
                    }
                }
            }
            return settings;
        }

        private static string Write(object value)
        {
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml))
            {
                new DataContractSerializer(value.GetType()).WriteObject(writer, value);
            }
            return xml.ToString();
        }
    }
}
