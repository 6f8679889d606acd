/*
 * Encrypts a string with DES and returns Base64 text, and decrypts such text back to a string. The
 * key and IV strings are converted as ASCII, so each must give the 8 bytes DES expects.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Web;

namespace ZENDARIX.Project.Utils.DESEncrypt
{
    public class DESEncryptCore
    {
        public static string DESEncrypt(string data, string key, string iv)
        {
            byte[] byKey = System.Text.ASCIIEncoding.ASCII.GetBytes(key);
            byte[] byIV = System.Text.ASCIIEncoding.ASCII.GetBytes(iv);

            using DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            using MemoryStream ms = new MemoryStream();
            using CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateEncryptor(byKey, byIV), CryptoStreamMode.Write);

            using StreamWriter sw = new StreamWriter(cst);
            sw.Write(data);
            sw.Flush();
            // Flush moves the written bytes into the CryptoStream, and FlushFinalBlock then pads
            // and encrypts the last block so the complete ciphertext is in ms.
            cst.FlushFinalBlock();
            sw.Flush();
            // GetBuffer returns the stream's backing array, which can be longer than the data, so
            // only the first ms.Length bytes are encoded.
            return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
        }
        public static string DESDecrypt(string data, string key, string iv)
        {
            byte[] byKey = System.Text.ASCIIEncoding.ASCII.GetBytes(key);
            byte[] byIV = System.Text.ASCIIEncoding.ASCII.GetBytes(iv);
            byte[] byEnc;
            try
            {
                byEnc = Convert.FromBase64String(data);
            }
            catch
            {
                // Input that is not valid Base64 gives null; errors raised by decryption itself
                // are not caught and come out of ReadToEnd.
                return null;
            }

            using DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            using MemoryStream ms = new MemoryStream(byEnc);
            using CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateDecryptor(byKey, byIV), CryptoStreamMode.Read);
            using StreamReader sr = new StreamReader(cst);
            return sr.ReadToEnd();
        }
    }
}
