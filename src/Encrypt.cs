using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts the save data (AES with the game's fixed key) into a Base64 string that files, JSON
/// and the cloud copies can hold as it is. Decrypt.DecryptString reverses it.
/// </summary>
public static class Encrypt
{
    internal static readonly byte[] Key = Encoding.UTF8.GetBytes("SaveDataKey#0001-FixedInTheCode!");
    internal static readonly byte[] IV = Encoding.UTF8.GetBytes("SaveFileIV-16byt");

    public static string EncryptString(string text)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = Key;
            aes.IV = IV;
            byte[] plain = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
        }
    }
}
