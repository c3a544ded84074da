/*
 * Keeps int, long and float values in memory only as DES ciphertext and decrypts them on every
 * read. SecValue holds one random key per process, made lazily on first use and shared by every
 * subclass, which uses it as both key and IV. Each subclass turns its value into bytes with
 * BitConverter and encrypts them in its constructor. Its implicit conversion back to the primitive
 * decrypts and reads the bytes again, so the wrapper can stand in for the plain type in
 * assignments.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Calvirix
{
    public class SecValue
    {

        private static byte[] __key = null;
        private static byte[] _key
        {
            get
            {
                // The key is created on first access and then kept for the life of the process, so
                // ciphertext made earlier can still be decrypted.
                if (__key == null)
                {
                    __key = RandomKey();
                }
                return __key;
            }
        }
        public static string keyStr {
            // Each key byte is an ASCII letter code, so this gives an eight-letter string.
            get { return new ASCIIEncoding().GetString(_key); }
        }

        private static DESCryptoServiceProvider _provider = new DESCryptoServiceProvider();
        private static RandomNumberGenerator _rng = new RNGCryptoServiceProvider();

        private const int KeyLength = 8;
        private static int SecureRange(int min, int max) {
            byte[] buffer = new byte[4];
            _rng.GetBytes(buffer);
            uint value = BitConverter.ToUInt32(buffer, 0);
            // Maps 32 random bits into [min, max) by remainder. For example, SecureRange(65, 91)
            // is 65 + value % 26, which is an uppercase letter code. max must be greater than min,
            // because equal bounds divide by zero.
            return min + (int)(value % (uint)(max - min));
        }
        private static byte[] RandomKey() {
            byte[] key = new byte[KeyLength];
            for (int i = 0; i < KeyLength; i++) {
                // A fair coin chooses between an uppercase and a lowercase letter.
                if (SecureRange(0, 2) == 0) {
                    key[i] = (byte)(SecureRange(65, 91));
                }
                else {
                    key[i] = (byte)(SecureRange(97, 123));
                }
            }

            return key;
        }
        protected static byte[] DesEncrypt(byte[] data) {
            var transform = _provider.CreateEncryptor(_key, _key);
            // With the provider's default PKCS7 padding, the output is rounded up to whole 8-byte
            // blocks. A 4-byte input gives 8 bytes, and an 8-byte input gives 16.
            return transform.TransformFinalBlock(data, 0, data.Length);
        }
        protected static byte[] DesDecrypt(byte[] data) {
            var transform = _provider.CreateDecryptor(_key, _key);
            // Removing the padding gives back the original byte count, which the typed readers
            // below depend on.
            return transform.TransformFinalBlock(data, 0, data.Length);
        }
    }

    public class SecInt : SecValue
    {
        byte[] _value;
        public SecInt(int val) {
            _value = DesEncrypt(BitConverter.GetBytes(val));
        }
        public string valueStr
        {
            // Shows the ciphertext as dash-separated hex, not the stored number.
            get { return BitConverter.ToString(_value); }
        }
        public static implicit operator SecInt(int val)
        {
            return new SecInt(val);
        }
        public static implicit operator int(SecInt secInt) {
            // A null wrapper converts to 0 instead of throwing.
            if (secInt == null) {
                return 0;
            }
            return BitConverter.ToInt32(DesDecrypt(secInt._value), 0);
        }
    }

    public class SecLong : SecValue
    {
        byte[] _value;
        public SecLong(long val)
        {
            // The 8 bytes of a long fill one block, so padding adds a second one and the
            // ciphertext is 16 bytes.
            _value = DesEncrypt(BitConverter.GetBytes(val));
        }
        public string valueStr
        {
            get { return BitConverter.ToString(_value); }
        }
        public static implicit operator SecLong(long val)
        {
            return new SecLong(val);
        }
        public static implicit operator long(SecLong secLong)
        {
            if (secLong == null)
            {
                return 0;
            }
            return BitConverter.ToInt64(DesDecrypt(secLong._value), 0);
        }
    }

    public class SecFloat : SecValue
    {
        byte[] _value;
        public SecFloat(float val)
        {
            // A float's 4 bytes become one 8-byte cipher block, like an int.
            _value = DesEncrypt(BitConverter.GetBytes(val));
        }
        public string valueStr
        {
            get { return BitConverter.ToString(_value); }
        }
        public static implicit operator SecFloat(float val)
        {
            return new SecFloat(val);
        }
        public static implicit operator float(SecFloat secFloat) {
            if (secFloat == null) {
                return 0;
            }
            return BitConverter.ToSingle(DesDecrypt(secFloat._value), 0);
        }
    }
}
