using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Reverses Encrypt.EncryptString: Base64, then AES with the same key.
/// </summary>
public static class Decrypt
{
    public static string DecryptString(string text)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = Encrypt.Key;
            aes.IV = Encrypt.IV;
            byte[] cipher = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
        }
    }
}
