/*
 * Builds and checks license keys tied to an email address and an application string. A key is 16
 * bytes written as 32 upper-case hex digits. Bytes 0–7 are the first eight characters of the
 * upper-cased email, bytes 8–11 are that email's string hash, and bytes 12–15 are the hash of the
 * upper-cased application string. The whole array is XOR-masked before it is hex-encoded. Checking
 * reverses this path: HexToBytes, then the same mask, since XOR undoes itself, then field
 * comparisons against recomputed values. BuildSignature and FullCheck form the matched pair, while
 * Check tests one randomly chosen field per call.
 */
using System;
using System.Text;

namespace ProcessManager2.Registration_system {
    /// <summary>
    /// A LicenseKey is used to determine whether a person is legally allowed to run an application..
    /// </summary>
    public class LicenseKey {
        /// <summary>
        /// A source of random numbers that is served up as needed.
        /// </summary>
        static Random _randomNumberGenerator = new Random();

        /// <summary>
        /// Given a string of hex, encode it into an array of byte
        /// </summary>
        /// <param name="hexString">Hex string</param>
        /// <returns>Encoded array of byte</returns>
        static byte[] HexToBytes(string hexString) {
            // Only upper-case digits are accepted, so a lower-case letter makes IndexOf return -1
            // and the method return null; an odd length also gives null.
            string hexChars = "0123456789ABCDEF";
            if (hexString.Length % 2 == 1)
                return null;
            byte[] result = new byte[hexString.Length / 2];
            for (int ix = 0; ix < hexString.Length; ix += 2) {
                int a = hexChars.IndexOf(hexString[ix]);
                int b = hexChars.IndexOf(hexString[ix + 1]);
                if (a == -1 || b == -1)
                    return null;
                // High nibble then low nibble: "1F" gives 1*16+15 = 31.
                result[ix / 2] = (byte)(a * 16 + b);
            }
            return result;
        }

        /// <summary>
        /// XORs each byte with the next mask character, wrapping around the string, and with a
        /// rolling byte that is multiplied by 9 each step modulo 256 (85, then 765 mod 256 = 253).
        /// The sequence depends only on position, so applying it twice restores the input.
        /// </summary>
        static byte[] Obfuscate(byte[] values) {
            string mask = "OBFUSCATION_KEY_PLACEHOLDER";
            int maskIndex = 0;
            byte additionalMask = (byte) 85;
            byte[] result = new byte[values.Length];
            for (int ix = 0; ix < values.Length; ix++) {
                result[ix] = (byte)(values[ix] ^ mask[maskIndex] ^ additionalMask);
                additionalMask *= 9;
                maskIndex = (maskIndex + 1) % mask.Length;
            }
            return result;
        }

        public bool Check(string email, string key, string applicationMagicString) {
            // Each call picks a check at random, so repeated calls on one key can test different
            // fields.
            int operation = _randomNumberGenerator.Next(1, 3);
            byte[] decodedKey = HexToBytes(key);
            if (decodedKey == null)
                return false;
            byte[] decoded = Obfuscate(decodedKey);
            string mailAddress = FixEmail(email);
            switch (operation) {
                case 1:
                    return VerifyEmail(decoded, mailAddress);
                case 2:
                    return VerifyHash(decoded, mailAddress);
                case 3:
                    return VerifySignature(decoded, applicationMagicString.GetHashCode());
            }
            return false;
        }

       /// <summary>
       /// Runs Check 100 times and stops at the first false, so the key passes only if every random
       /// pick succeeded.
       /// </summary>
       public bool BigCheck(string email, string key, string applicationMagicString)
        {
            for (int i = 0; i < 100; i++) {
                if (!Check(email, key, applicationMagicString))
                    return false;
            }
            return true;
        }

        private static byte[] KeyToBytes(string key) {
            byte[] decodedKey = HexToBytes(key);
            if (decodedKey == null)
                return null;
            return Obfuscate(decodedKey);
        }

        /// <summary>
        /// Keeps indexes 0–7 valid: addresses of seven characters or fewer get eight digits
        /// appended, so "a" becomes "A12345678".
        /// </summary>
        static string FixEmail(string email) {
            if (email.Length > 7)
                return email.ToUpper();
            return email.ToUpper() + "12345678";
        }

        static string FixMagicString(string magic) {
            return magic.ToUpper();
        }

        /// <summary>
        /// All three fields must match; upper-casing both strings first makes the check ignore
        /// case.
        /// </summary>
        public static bool FullCheck(string email, string key, string applicationMagicString) {
            byte[] decoded = KeyToBytes(key);
            if (decoded == null)
                return false;
            string mailAddress = FixEmail(email);
            string magicString = FixMagicString(applicationMagicString);

            return VerifyEmail(decoded, mailAddress) && VerifyHash(decoded, mailAddress) && VerifySignature(decoded, magicString.GetHashCode());
        }

        static bool VerifyEmail(byte[] decoded, string email) {
            for (int i = 0; i < 8; i++) {
                // The (byte) cast keeps only the low eight bits of each character, the same cast
                // BuildSignature applies.
                if (decoded[i] != (byte)email[i]) {
                    return false;
                }
            }
            return true;
        }

        static bool VerifyHash(byte[] decoded, string email) {
            // BitConverter reads in the machine's byte order, the same order GetBytes used when
            // the key was built.
            int savedHash = BitConverter.ToInt32(decoded, 8);
            int computedHash = email.GetHashCode();
            return savedHash == computedHash;
        }

        static bool VerifySignature(byte[] decoded, int appMagicNumber) {
            int signature = BitConverter.ToInt32(decoded, 12);
            return signature == appMagicNumber;
        }

        private static string ToHexString(byte[] bytes) {
            string s = "";
            // Two upper-case digits per byte, so 16 bytes give the 32 characters that HexToBytes
            // expects.
            for (int i = 0; i < bytes.Length; i++)
                s += bytes[i].ToString("X2");
            return s;
        }

        /// <summary>
        /// This is for the admin routine only.
        /// </summary>
        /// <param name="email">Email to work on</param>
        /// <param name="appMagicString">The magic string that corresonds</param>
        /// <returns>The key</returns>
        public static string BuildSignature(string email, string appMagicString) {
            // Same normalisation as FullCheck, so a key built here round-trips through it.
            string mailAddress = FixEmail(email);
            string magicString = FixMagicString(appMagicString);
            int applicationMagicInteger = magicString.GetHashCode();
            byte[] keyData = new byte[16];
            int i;
            for (i = 0; i < 8; i++) {
                keyData[i] = (byte)mailAddress[i];
            }
            byte[] hashData = BitConverter.GetBytes(mailAddress.GetHashCode());
            for (i = 0; i < 4; i++) {
                keyData[8 + i] = hashData[i];
            }
            byte[] signatureData = BitConverter.GetBytes(applicationMagicInteger);
            for (i = 0; i < 4; i++) {
                keyData[12 + i] = signatureData[i];
            }
            // Masking comes last, so checkers must unmask before reading any field.
            byte[] obfuscated = Obfuscate(keyData);
            return ToHexString(obfuscated);
        }
    }
}
