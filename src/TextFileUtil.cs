/*
 * Reads text as lists of non-empty lines, from Resources or from files, and writes or reads files
 * encrypted with AES in CBC mode under a key derived from a password. Encryption draws a fresh
 * 16-byte salt, derives a 32-byte key with PBKDF2 and SHA-256 over 10000 rounds, and writes salt,
 * IV and ciphertext in that order. Decryption takes the same offsets back and splits the plaintext
 * with SplitLines.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;

/// <summary>
/// テキストファイルの読み書きユーティリティ．
/// 暗号化ファイルはソルト(16byte)，IV(16byte)，パスワードから作った鍵でのAES暗号文の順に並ぶ．
/// </summary>
public class TextFileUtil
{
	private const int SALT_SIZE = 16;
	private const int IV_SIZE = 16;
	private const int KEY_SIZE = 32;
	private const int ITERATIONS = 10000;

	/// <summary>
	/// Reads a text asset from Resources as its non-empty lines, or null when there is none.
	/// </summary>
	public static List<string> ReadFromResources (string textFile)
	{
		TextAsset textAsset = Resources.Load (textFile) as TextAsset;
		if (textAsset == null) {
			return null;
		}
		return SplitLines (textAsset.text);
	}

	/// <summary>
	/// Splits text into lines, dropping carriage returns and empty lines.
	/// </summary>
	public static List<string> SplitLines (string text)
	{
		// Dropping every \r first turns \r\n endings into \n; for example "a\r\n\r\nb" gives ["a",
		// "b"], since the empty middle entry is removed.
		return new List<string> (text.Replace ("\r", "").Split (new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
	}

	public static bool CheckExistFileOnly (string filePath)
	{
		return File.Exists (filePath);
	}

	public static List<string> ReadAndDecryptFromFile (string filePath, string password)
	{
		byte[] data = File.ReadAllBytes (filePath);
		byte[] salt = data.AsSpan (0, SALT_SIZE).ToArray ();
		byte[] iv = data.AsSpan (SALT_SIZE, IV_SIZE).ToArray ();
		using (Aes aes = CreateAes (password, salt)) {
			byte[] plain = aes.DecryptCbc (data.AsSpan (SALT_SIZE + IV_SIZE), iv);
			return SplitLines (Encoding.UTF8.GetString (plain));
		}
	}

	public static void EncryptAndWriteToFile (string filePath, List<string> stringList, string password)
	{
		byte[] salt = RandomNumberGenerator.GetBytes (SALT_SIZE);
		using (Aes aes = CreateAes (password, salt)) {
			// aes.IV is the random IV made by Aes.Create, and it is written after the salt because
			// decryption needs it. The lines are joined with \n, so an empty line in the list is
			// lost on the next read.
			byte[] cipher = aes.EncryptCbc (Encoding.UTF8.GetBytes (string.Join ("\n", stringList)), aes.IV);
			using (FileStream stream = File.Create (filePath)) {
				stream.Write (salt);
				stream.Write (aes.IV);
				stream.Write (cipher);
			}
		}
	}

	public static void DeleteFile (string filePath)
	{
		File.Delete (filePath);
	}

	private static Aes CreateAes (string password, byte[] salt)
	{
		Aes aes = Aes.Create ();
		aes.Key = Rfc2898DeriveBytes.Pbkdf2 (password, salt, ITERATIONS, HashAlgorithmName.SHA256, KEY_SIZE);
		return aes;
	}
}
