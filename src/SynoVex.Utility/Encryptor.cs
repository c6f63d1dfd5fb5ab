/*
 * Encrypts and decrypts with Triple DES, using the MD5 hash of the password's ASCII bytes. The
 * string overloads wrap the byte overloads with UTF-8 and Base64. Both byte overloads pass their
 * transform to Transform, which pushes the input through a CryptoStream into memory.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace SynoVex.Utility
{
	public class Encryptor
	{
		public static byte[] Encrypt(byte[] input, string password)
		{
			// Any exception is swallowed, and the method returns a zero-length array instead.
			try
			{
				TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
				var md5 = new MD5CryptoServiceProvider();
				byte[] key = md5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(password));
				// This is the same hash as the key, so key and IV get identical bytes.
				byte[] iv = md5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(password));
				return Transform(input, tripleDes.CreateEncryptor(key, iv));
			}
			catch (Exception)
			{
				return new byte[0];
			}
		}

		public static byte[] Decrypt(byte[] input, string password)
		{
			try
			{
				TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
				var md5 = new MD5CryptoServiceProvider();
				byte[] key = md5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(password));
				byte[] iv = md5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(password));
				return Transform(input, tripleDes.CreateDecryptor(key, iv));
			}
			catch (Exception)
			{
				return new byte[0];
			}
		}

		public static string Encrypt(string text, string password)
		{
			return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(text), password));
		}

		public static string Decrypt(string text, string password)
		{
			// Base64 decoding sits outside any try, so malformed text throws FormatException. A
			// failed decryption comes back as an empty array instead.
			byte[] input = Convert.FromBase64String(text);
			byte[] decryped = Decrypt(input, password);
			return Encoding.UTF8.GetString(decryped);
		}

		private static byte[] Transform(byte[] input, ICryptoTransform CryptoTransform)
		{
			MemoryStream memStream = new MemoryStream();
			CryptoStream cryptStream = new CryptoStream(memStream, CryptoTransform, CryptoStreamMode.Write);
			cryptStream.Write(input, 0, input.Length);
			// Writes the final padded block; without it the trailing partial block would be
			// missing from the output.
			cryptStream.FlushFinalBlock();
			memStream.Position = 0;
			byte[] result = new byte[Convert.ToInt32(memStream.Length)];
			memStream.Read(result, 0, Convert.ToInt32(result.Length));
			memStream.Close();
			cryptStream.Close();
			return result;
		}
	}
}
