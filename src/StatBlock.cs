using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// A persisted block of stats. Its public fields are kept as JSON, AES-encrypted with the 32
/// character key given to Save and Load, and stored as Base64 in PlayerPrefs under the block's own
/// name (its GameObject's name).
/// </summary>
public class StatBlock : MonoBehaviour
{
    public void Save(string key)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = Encoding.UTF8.GetBytes(key);
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(JsonUtility.ToJson(this)), aes.IV);

            // The random IV is stored in front of the cipher text.
            byte[] saved = new byte[aes.IV.Length + cipher.Length];
            aes.IV.CopyTo(saved, 0);
            cipher.CopyTo(saved, aes.IV.Length);
            PlayerPrefs.SetString(name, Convert.ToBase64String(saved));
        }
    }

    /// <summary>
    /// Answers false, and changes nothing, when the block is missing or cannot be read with this key.
    /// </summary>
    public bool Load(string key)
    {
        if (!PlayerPrefs.HasKey(name))
            return false;

        try
        {
            byte[] saved = Convert.FromBase64String(PlayerPrefs.GetString(name));
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                int iv_length = aes.BlockSize / 8;
                byte[] plain = aes.DecryptCbc(saved.AsSpan(iv_length), saved.AsSpan(0, iv_length));
                JsonUtility.FromJsonOverwrite(Encoding.UTF8.GetString(plain), this);
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
