using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Guards saved PlayerPrefs strings with an MD5 checksum over a secret and their values, kept under
/// "CHECKSUM", so that a value changed behind the game's back is noticed.
/// </summary>
public class SavePlayerPrefs
{
    private string key;
    private string[] keys;

    public SavePlayerPrefs(string key, string[] keys)
    {
        this.key = key;
        this.keys = keys;
    }

    public string GenerateChecksum()
    {
        StringBuilder data = new StringBuilder(key);
        foreach (string k in keys)
        {
            data.Append('|').Append(k).Append('=').Append(PlayerPrefs.GetString(k));
        }
        using (MD5 md5 = MD5.Create())
        {
            return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(data.ToString()))).Replace("-", "").ToLower();
        }
    }

    /// <summary>
    /// False before anything was ever saved: no checksum and none of the keys.
    /// </summary>
    public bool HasBeenEdited()
    {
        if (!PlayerPrefs.HasKey("CHECKSUM"))
        {
            return Array.Exists(keys, PlayerPrefs.HasKey);
        }
        return PlayerPrefs.GetString("CHECKSUM") != GenerateChecksum();
    }

    public void Save()
    {
        PlayerPrefs.SetString("CHECKSUM", GenerateChecksum());
    }
}
