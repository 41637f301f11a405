using System;
using System.IO;
using System.Security.Cryptography;
using Infragistics.Documents.PDF.Atoms;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// Holds the file key of an encrypted document and derives the key of each object from it
	/// (file key, object number and generation, plus "sAlT" for AES, hashed with MD5).
	/// </summary>
	internal class Encryptor
	{
		private PdfDocument _document;
		private byte[] _fileKey;
		private byte[] _key;

		public Encryptor(PdfDocument document, byte[] fileKey)
		{
			_document = document;
			_fileKey = fileKey;
		}

		public PdfDocument Document
		{
			get { return _document; }
		}

		/// <summary>
		/// The key of the object last passed to UpdateKey.
		/// </summary>
		public byte[] Key
		{
			get { return _key; }
		}

		public void UpdateKey(int id)
		{
			bool aes = _document.Cipher == CipherType.AES;
			byte[] data = new byte[_fileKey.Length + 5 + (aes ? 4 : 0)];
			System.Array.Copy(_fileKey, data, _fileKey.Length);
			int n = _fileKey.Length;
			data[n] = (byte)id;
			data[n + 1] = (byte)(id >> 8);
			data[n + 2] = (byte)(id >> 16);
			data[n + 3] = 0;
			data[n + 4] = 0;
			if (aes)
			{
				data[n + 5] = 0x73;
				data[n + 6] = 0x41;
				data[n + 7] = 0x6c;
				data[n + 8] = 0x54;
			}
			byte[] hash;
			using (MD5 md5 = MD5.Create())
				hash = md5.ComputeHash(data);
			_key = new byte[Math.Min(_fileKey.Length + 5, 16)];
			System.Array.Copy(hash, _key, _key.Length);
		}
	}

	/// <summary>
	/// Encrypts string and stream data: RC4 for the default cipher, AES-128 in CBC mode with the
	/// random IV written first for AES.
	/// </summary>
	internal static class Cipher
	{
		public static MemoryStream Encrypt(MemoryStream stream, byte[] key, CipherType cipher)
		{
			byte[] data = new byte[stream.Length - stream.Position];
			stream.Read(data, 0, data.Length);

			if (cipher == CipherType.AES)
			{
				using (Aes aes = Aes.Create())
				{
					aes.Key = key;
					aes.Mode = CipherMode.CBC;
					aes.Padding = PaddingMode.PKCS7;
					aes.GenerateIV();
					MemoryStream result = new MemoryStream();
					result.Write(aes.IV, 0, aes.IV.Length);
					using (ICryptoTransform encryptor = aes.CreateEncryptor())
					{
						byte[] encrypted = encryptor.TransformFinalBlock(data, 0, data.Length);
						result.Write(encrypted, 0, encrypted.Length);
					}
					result.Position = 0;
					return result;
				}
			}

			return new MemoryStream(RC4(key, data));
		}

		private static byte[] RC4(byte[] key, byte[] data)
		{
			byte[] s = new byte[256];
			for (int i = 0; i < 256; i++)
				s[i] = (byte)i;
			for (int i = 0, j = 0; i < 256; i++)
			{
				j = (j + s[i] + key[i % key.Length]) & 0xff;
				byte t = s[i]; s[i] = s[j]; s[j] = t;
			}
			byte[] result = new byte[data.Length];
			for (int k = 0, i = 0, j = 0; k < data.Length; k++)
			{
				i = (i + 1) & 0xff;
				j = (j + s[i]) & 0xff;
				byte t = s[i]; s[i] = s[j]; s[j] = t;
				result[k] = (byte)(data[k] ^ s[(s[i] + s[j]) & 0xff]);
			}
			return result;
		}
	}

	/// <summary>
	/// The encryption dictionary of the standard security handler. Publishing refuses encryption
	/// before one would be made, so none is ever built or written.
	/// </summary>
	internal class Encrypt : Object
	{
	}
}
