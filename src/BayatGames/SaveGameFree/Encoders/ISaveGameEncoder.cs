/*
 * Contract for encoding a string and decoding it back, keyed by a password.
 */
namespace BayatGames.SaveGameFree.Encoders
{
	public interface ISaveGameEncoder
	{
		string Encode (string input, string password);

		string Decode (string input, string password);
	}
}
