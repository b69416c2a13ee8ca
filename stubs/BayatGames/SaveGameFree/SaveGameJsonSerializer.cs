// Replacement for the save library's JSON serializer: System.Text.Json, with public fields kept.
using System.IO;
using System.Text;
using System.Text.Json;

namespace BayatGames.SaveGameFree.Serializers
{
    public class SaveGameJsonSerializer : ISaveGameSerializer
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public void Serialize<T>(T obj, Stream stream, Encoding encoding)
        {
            using var writer = new StreamWriter(stream, encoding);
            writer.Write(JsonSerializer.Serialize(obj, options));
        }

        public T Deserialize<T>(Stream stream, Encoding encoding)
        {
            using var reader = new StreamReader(stream, encoding);
            return JsonSerializer.Deserialize<T>(reader.ReadToEnd(), options);
        }
    }
}
