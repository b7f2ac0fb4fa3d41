// Stand-in for the phone platform's store of the app's properties: it keeps them in a file in
// the user's local application data folder, so they survive a restart of the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace OrangeBoxes.Host
{
    /// <summary>
    /// Keeps Application.Properties in a file.
    /// </summary>
    public class PropertiesDeserializer : IDeserializer
    {
        static readonly string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OrangeBoxes", "properties.xml");

        static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        /// <summary>
        /// Reads the saved properties, or none when nothing is saved yet.
        /// </summary>
        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            if (!File.Exists(FilePath))
                return Task.FromResult<IDictionary<string, object>>(null);
            using (FileStream stream = File.OpenRead(FilePath))
                return Task.FromResult((IDictionary<string, object>)Serializer.ReadObject(stream));
        }

        /// <summary>
        /// Writes the properties to the file.
        /// </summary>
        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (FileStream stream = File.Create(FilePath))
                Serializer.WriteObject(stream, properties);
            return Task.CompletedTask;
        }
    }
}
