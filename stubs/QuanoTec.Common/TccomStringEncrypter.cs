// Stand-in for the maker's string encryption library (QuanoTec.Common), written for CmFE's config.
using System;
using System.Security.Cryptography;
using System.Text;

namespace QuanoTec.Common {
	/// <summary>
	/// Encrypts strings. The AES key and IV are derived from the key string.
	/// </summary>
	public static class TccomStringEncrypter {
		public static string AES(string data, string key) {
			using (Aes aes = TccomStringCipher.CreateAes(key)) {
				return TccomStringCipher.Encrypt(aes, data);
			}
		}
	}

	/// <summary>
	/// Decrypts strings made by TccomStringEncrypter, or by the older Triple DES format.
	/// </summary>
	public static class TccomStringDecrypter {
		public static string AES(string data, string key) {
			using (Aes aes = TccomStringCipher.CreateAes(key)) {
				return TccomStringCipher.Decrypt(aes, data);
			}
		}

		public static string Decrypt(string data, string key) {
			using (TripleDES des = TripleDES.Create())
			using (MD5 md5 = MD5.Create()) {
				des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
				des.IV = new byte[8];
				return TccomStringCipher.Decrypt(des, data);
			}
		}
	}

	internal static class TccomStringCipher {
		internal static Aes CreateAes(string key) {
			Aes aes = Aes.Create();
			byte[] keyBytes = Encoding.UTF8.GetBytes(key);
			using (SHA256 sha = SHA256.Create())
			using (MD5 md5 = MD5.Create()) {
				aes.Key = sha.ComputeHash(keyBytes);
				aes.IV = md5.ComputeHash(keyBytes);
			}
			return aes;
		}

		internal static string Encrypt(SymmetricAlgorithm algorithm, string data) {
			byte[] plain = Encoding.UTF8.GetBytes(data);
			using (ICryptoTransform transform = algorithm.CreateEncryptor()) {
				return Convert.ToBase64String(transform.TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		internal static string Decrypt(SymmetricAlgorithm algorithm, string data) {
			byte[] cipher = Convert.FromBase64String(data);
			using (ICryptoTransform transform = algorithm.CreateDecryptor()) {
				return Encoding.UTF8.GetString(transform.TransformFinalBlock(cipher, 0, cipher.Length));
			}
		}
	}
}
