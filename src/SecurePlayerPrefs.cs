using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Saves each value in PlayerPrefs under its own key, encrypted (AES) so the save file holds no
/// plain value. A missing or unreadable key reads 0, 0f or the empty string.
/// </summary>
public static class SecurePlayerPrefs
{
	static readonly byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes("SecurePlayerPrefs"));

	public static void SetInt(string name, int value) { SetString(name, value.ToString(CultureInfo.InvariantCulture)); }
	public static void SetFloat(string name, float value) { SetString(name, value.ToString("R", CultureInfo.InvariantCulture)); }

	public static int GetInt(string name)
	{
		int value;
		return int.TryParse(GetString(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
	}

	public static float GetFloat(string name)
	{
		float value;
		return float.TryParse(GetString(name), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
	}

	public static void SetString(string name, string value)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = key;
			byte[] plain = Encoding.UTF8.GetBytes(name + "\n" + value);
			byte[] cipher = aes.EncryptCbc(plain, aes.IV);
			byte[] all = new byte[aes.IV.Length + cipher.Length];
			aes.IV.CopyTo(all, 0);
			cipher.CopyTo(all, aes.IV.Length);
			PlayerPrefs.SetString(name, Convert.ToBase64String(all));
		}
	}

	public static string GetString(string name)
	{
		string stored = PlayerPrefs.GetString(name);
		if (stored == string.Empty) return string.Empty;
		try
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				byte[] all = Convert.FromBase64String(stored);
				byte[] plain = aes.DecryptCbc(new ArraySegment<byte>(all, aes.IV.Length, all.Length - aes.IV.Length).ToArray(), new ArraySegment<byte>(all, 0, aes.IV.Length).ToArray());
				string text = Encoding.UTF8.GetString(plain);
				// The key is sealed with the value, so a value copied to another key does not read.
				return text.StartsWith(name + "\n", StringComparison.Ordinal) ? text.Substring(name.Length + 1) : string.Empty;
			}
		}
		catch (Exception)
		{
			return string.Empty;
		}
	}
}
