/*
 * Extension that hashes a string's UTF-8 bytes with BouncyCastle SHA-512 and returns the 64-byte
 * digest as 128 uppercase hex characters, with BitConverter's dashes removed.
 */
using System;
using System.Text;
using Org.BouncyCastle.Crypto.Digests;

namespace Ixtedex.Mobile.App.Model.Utils
{
    public static class IxtedexEncryption
    {
        public static string GenerateSHA512(this string password)
        {
            byte[] messageBytes = System.Text.Encoding.UTF8.GetBytes(password);

            Sha512Digest sha = new Sha512Digest();
            byte[] result = new byte[sha.GetDigestSize()];

            sha.BlockUpdate(messageBytes, 0, messageBytes.Length);
            sha.DoFinal(result, 0);

            return BitConverter.ToString(result).Replace("-", "");
        }
    }
}
