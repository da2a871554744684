// Stand-in for the maker's licence crypto (EProdManager.CryptoManager), which is not to be had here.
// It never decrypts or encrypts anything, so every licence record is refused.
using System.Text;

namespace EProdManager
{
	public class CryptoManager
	{
		public StringBuilder sDecrytedText = new StringBuilder();

		public void getKeysFromPassword(string password, out byte[] key, out byte[] iv)
		{
			key = null;
			iv = null;
		}

		public bool DecryptData(string inFile, string outFile, byte[] key, byte[] iv)
		{
			return false;
		}

		public bool EncryptData(string inFile, string outFile, byte[] key, byte[] iv)
		{
			return false;
		}
	}
}
