// Replacement for the SaveGame class of the save library, written from its callers: each identifier is
// kept in a file of its own in the folder that SavePath names, through Serializer with Encoding.
using System.IO;
using System.Text;
using BayatGames.SaveGameFree.Serializers;
using UnityEngine;

namespace BayatGames.SaveGameFree
{
    public static class SaveGame
    {
        public static ISaveGameSerializer Serializer = new SaveGameJsonSerializer();
        public static Encoding Encoding = Encoding.UTF8;
        public static SaveGamePath SavePath = SaveGamePath.PersistentDataPath;

        static string PathOf(string identifier) =>
            Path.Combine(SavePath == SaveGamePath.DataPath ? Application.dataPath : Application.persistentDataPath, identifier);

        public static void Save<T>(string identifier, T obj)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(identifier)));
            using var stream = File.Create(PathOf(identifier));
            Serializer.Serialize(obj, stream, Encoding);
        }

        public static T Load<T>(string identifier) => Load(identifier, default(T));

        /// <summary>Gives defaultValue when nothing is saved under identifier.</summary>
        public static T Load<T>(string identifier, T defaultValue)
        {
            if (!Exists(identifier)) return defaultValue;
            using var stream = File.OpenRead(PathOf(identifier));
            return Serializer.Deserialize<T>(stream, Encoding);
        }

        public static bool Exists(string identifier) => File.Exists(PathOf(identifier));
    }
}
