/*
 * An RC4-style stream cipher: DeEnCodeText calls Init, which turns the password into the key array
 * K and the permutation S, then drops the first 256 keystream bytes and XORs each text byte with a
 * further keystream byte. Because XOR undoes itself, the same call with the same password both
 * encodes and decodes. Init rebuilds S and K on every call.
 */
using System;

#pragma warning disable 675, 1691, 0612

//////////////////////////////////////////////////////////////////////
// Namespace	: HttpLogStat (Contains Programm: HttpLogStat)
// Date			: 08.10.2007
// Version		: 1.0
// Description	: https://de.wikipedia.org/wiki/RC4
//////////////////////////////////////////////////////////////////////

namespace HttpLogStat
{
    class CipherGC1
    {
        private void Init(string sPassword)
        {
            // An empty password could never fill the 256 key bytes below.
            if (sPassword.Length == 0)
                throw new ArgumentException("The password is empty.", "sPassword");
            byte byteTemp;
            int iLenPasswort = sPassword.Length;

            string sPasswortLang = Fnc.StrLeft(sPassword, 256);
            for (; sPasswortLang.Length <= 255; sPasswortLang += sPassword)
            {
            }
            sPasswortLang = Fnc.StrLeft(sPasswortLang, 256);

            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Windows-1252");
            byte[] byteArray = enc.GetBytes(sPasswortLang);
            for (int i = 0; i <= 255; i++)
            {
                // Each byte is mixed with its mirror byte. The array is changed in place, so for i
                // of 128 and above the mirror byte has already been altered.
                byteTemp = System.Convert.ToByte((byteArray[i] ^ byteArray[255 - i]) % 256);
                byteArray[i] = System.Convert.ToByte(byteArray[i] ^ byteTemp * i % 256);
            }
            int j = -1;
            for (int i = 0; i <= 255; i++)
            {
                j++;
                // j wraps at the password length, so a 3-character password fills K with mixed
                // bytes 0, 1, 2, 0, 1, 2 and so on.
                if (j >= iLenPasswort)
                {
                    j = 0;
                }
                K[i] = byteArray[j];
            }
            for (int i = 0; i <= 255; i++)
            {
                S[i] = System.Convert.ToByte(i);
            }
            int j2 = 0;
            for (int i = 0; i <= 255; i++)
            {
                j2 = (j2 + S[i] + K[i]) % 256;
                byteTemp = S[i];
                S[i] = S[j2];
                S[j2] = byteTemp;
            }
        }
        //
        public string DeEnCodeText(string sText, string sPassword)
        {
            Init(sPassword);
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Windows-1252");
            byte[] byteArray = enc.GetBytes(sText);
            byte byteTemp;
            byte bytByte;
            int i = 0;
            int j = 0;
            // These first 256 rounds only stir S; their output is discarded.
            for (int m = 0; m <= 255; m++)
            {
                i = (i + 1) % 256;
                j = (j + S[i]) % 256;
                byteTemp = S[i];
                S[i] = S[j];
                S[j] = byteTemp;
            }
            for (int n = 0; n < byteArray.Length; n++)
            {
                i = (i + 1) % 256;
                j = (j + S[i]) % 256;
                byteTemp = S[i];
                S[i] = S[j];
                S[j] = byteTemp;
                // Unlike plain RC4, the keystream index also adds (n+1) mod 256.
                bytByte = S[(S[i] + S[j] + (n + 1) % 256) % 256];
                byteArray[n] = System.Convert.ToByte(byteArray[n] ^ bytByte);
            }
            return enc.GetString(byteArray);
        }
        //
        //
        private byte[] S = new byte[256];
        private byte[] K = new byte[256];
    } // CipherGC1
} // namespace
