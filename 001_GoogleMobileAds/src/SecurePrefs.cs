using UnityEngine;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Protected save values: each int is kept in PlayerPrefs together with a check made from keys,
/// so a value never set, or changed by hand in the saved prefs, reads back as 0.
/// </summary>
public static class SecurePrefs {

	public static string[] keys;

	public static void SetInt(string key, int value){
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetString(key + "_check", makeCheck(key, value));
	}

	public static int GetInt(string key){
		int value = PlayerPrefs.GetInt(key);
		if (PlayerPrefs.GetString(key + "_check") != makeCheck(key, value)){
			return 0;
		}
		return value;
	}

	static string makeCheck(string key, int value){
		string text = string.Join("|", keys) + "|" + key + "|" + value;
		using (SHA256 sha = SHA256.Create()){
			byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
			StringBuilder check = new StringBuilder();
			foreach (byte b in hash){
				check.Append(b.ToString("x2"));
			}
			return check.ToString();
		}
	}
}
