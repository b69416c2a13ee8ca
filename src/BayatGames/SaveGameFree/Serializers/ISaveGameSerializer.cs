/*
 * Contract for writing any object to a stream and reading it back using a given text encoding.
 */
using System.IO;
using System.Text;

namespace BayatGames.SaveGameFree.Serializers
{
	public interface ISaveGameSerializer
	{
		void Serialize<T>(T obj, Stream stream, Encoding encoding);
		T Deserialize<T>(Stream stream, Encoding encoding);
	}
}
