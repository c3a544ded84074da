/*
 * BZip2 compresses byte arrays, AES in CBC mode with PKCS7 padding encrypts them with the static
 * key and iv, and the string pipelines chain the two steps with UTF-8 and Base64. Each encrypt
 * method has its matching decrypt method, but a 256-bit result cannot be read by the 128-bit path,
 * or the other way round. The cipher methods log any exception and return null instead of
 * throwing. A separate format with a length prefix serves CompressString and DeCompressString.
 */
using ICSharpCode.SharpZipLib.BZip2;
using System;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public static class Zipper
{
    /// <summary>
    /// The 256-bit methods need this key to encode to exactly 32 UTF-8 bytes. The 128-bit methods
    /// use its first 16 characters, which must encode to 16 bytes. Any other length makes the Key
    /// setter throw, and the catch turns that into a logged null.
    /// </summary>
    private static string key = "YOUR_32_BYTE_ENCRYPTION_KEY_HERE";
    /// <summary>
    /// Must encode to 16 bytes, the AES block size; every cipher method shares this one iv.
    /// </summary>
    private static string iv = "YOUR_IV_16_BYTES";

    public static byte[] CompressBytes(byte[] data)
    {
        using (MemoryStream sourceStream = new MemoryStream(data))
        using (MemoryStream destStream = new MemoryStream())
        {
            // false keeps the helper from closing the two MemoryStreams, which the using blocks
            // dispose; 3 is the level argument passed to BZip2.Compress.
            BZip2.Compress(sourceStream, destStream, false, 3);
            return destStream.ToArray();
        }
    }

    public static byte[] DecompressBytes(byte[] data)
    {
        // A null array, such as the one a failed DecryptBytes returns, throws here in the
        // MemoryStream constructor.
        using (MemoryStream sourceStream = new MemoryStream(data))
        using (MemoryStream destStream = new MemoryStream())
        {
            BZip2.Decompress(sourceStream, destStream, false);
            return destStream.ToArray();
        }
    }

    /// <summary>
    /// Produces Base64 of a 4-byte little-endian length of the UTF-8 text, followed by the BZip2
    /// stream of that text. For example, "abc" is 3 bytes, so the decoded data starts with 03 00 00
    /// 00.
    /// </summary>
    private static string CompressString(string sBuffer)
    {
        MemoryStream ms = null;
        BZip2OutputStream outStream = null;
        try
        {
            ms = new MemoryStream();
            byte[] bytes = Encoding.UTF8.GetBytes(sBuffer);
            int length = bytes.Length;
            using (BinaryWriter br = new BinaryWriter(ms, Encoding.ASCII))
            {
                br.Write(length);
                //创建BZip2压缩流
                outStream = new BZip2OutputStream(ms);
                outStream.Write(bytes, 0, bytes.Length);
                // Closing the BZip2 stream writes its final block, so ToArray must come after it.
                // ToArray still works even if this close also closed ms.
                outStream.Close();
                string compressedString = Convert.ToBase64String(ms.ToArray());
                ms.Close();
                br.Close();
                return compressedString;
            }
        }
        finally
        {
            if (outStream != null)
                outStream.Dispose();
            if (ms != null)
                ms.Dispose();
        }
    }

    /// <summary>
    /// Reverses CompressString: decodes the Base64, reads the length prefix, decompresses into a
    /// buffer of that size and decodes the buffer as UTF-8.
    /// </summary>
    public static string DeCompressString(string compbytes)
    {
        MemoryStream ms = null;
        BZip2InputStream outStream = null;
        try
        {
            ms = new MemoryStream(Convert.FromBase64String(compbytes));
            using (BinaryReader br = new BinaryReader(ms, Encoding.ASCII))
            {
                int length = br.ReadInt32();
                outStream = new BZip2InputStream(ms);
                // The prefix alone sets the buffer size, so a prefix of 3 gives a 3-byte buffer.
                Byte[] buffer = new Byte[length];
                outStream.Read(buffer, 0, buffer.Length);
                outStream.Close();
                ms.Close();
                string buffer_str = Encoding.UTF8.GetString(buffer);
                br.Close();
                return buffer_str;
            }
        }
        finally
        {
            if (outStream != null)
                outStream.Dispose();
            if (ms != null)
                ms.Dispose();
        }
    }

    /// <summary>
    /// AES-128 variant that uses the first 16 key characters. The ciphertext is the input rounded
    /// up to the next multiple of 16 bytes; for example, 20 bytes give 32, and 16 bytes also give
    /// 32.
    /// </summary>
    public static byte[] EncryptBytes128(byte[] data)
    {
        using (var rijndCSP = new AesManaged())
        {
            rijndCSP.Mode = CipherMode.CBC;
            rijndCSP.Padding = PaddingMode.PKCS7;
            try
            {
                //从指定字符串生成Rijndael密钥
                rijndCSP.KeySize = 128;
                rijndCSP.Key = Encoding.UTF8.GetBytes(key.Substring(0, 16));
                rijndCSP.IV = Encoding.UTF8.GetBytes(iv);
                //获取Rijndael加密对象
                using (var encryptor = rijndCSP.CreateEncryptor())
                {
                    byte[] result = encryptor.TransformFinalBlock(data, 0, data.Length);
                    //返回加密结果
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a null data array or a wrong key length, is logged here,
                // and the method then returns null.
                Logger.LogError(ex.Message);
            }
        }
        return default(byte[]);
    }
    /// <summary>
    /// Reads only the output of EncryptBytes128. A different key, key size or iv, or data whose
    /// length is not a multiple of 16 bytes, normally fails the padding or length checks and
    /// returns null.
    /// </summary>
    public static byte[] DecryptBytes128(byte[] data)
    {
        using (var rijndCSP = new AesManaged())
        {
            rijndCSP.Mode = CipherMode.CBC;
            rijndCSP.Padding = PaddingMode.PKCS7;
            try
            {
                //从指定字符串生成Rijndael密钥
                rijndCSP.KeySize = 128;
                rijndCSP.Key = Encoding.UTF8.GetBytes(key.Substring(0, 16));
                rijndCSP.IV = Encoding.UTF8.GetBytes(iv);
                //获取Rijndael加密对象
                using (var decryptor = rijndCSP.CreateDecryptor())
                {
                    byte[] result = decryptor.TransformFinalBlock(data, 0, data.Length);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message);
            }
        }
        return default(byte[]);
    }
    /// <summary>
    /// AES-256 variant that uses the whole key; otherwise it matches EncryptBytes128, including the
    /// null returned on failure.
    /// </summary>
    public static byte[] EncryptBytes(byte[] data)
    {
        using (var rijndCSP = new AesManaged())
        {
            rijndCSP.Mode = CipherMode.CBC;
            rijndCSP.Padding = PaddingMode.PKCS7;
            try
            {
                rijndCSP.KeySize = 256;
                rijndCSP.Key = Encoding.UTF8.GetBytes(key);
                rijndCSP.IV = Encoding.UTF8.GetBytes(iv);
                //获取Rijndael加密对象
                using (var encryptor = rijndCSP.CreateEncryptor())
                {
                    byte[] result = encryptor.TransformFinalBlock(data, 0, data.Length);
                    //返回加密结果
                    return result;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message);
            }
        }
        return default(byte[]);
    }
    public static byte[] DecryptBytes(byte[] data)
    {
        using (var rijndCSP = new AesManaged())
        {
            rijndCSP.Mode = CipherMode.CBC;
            rijndCSP.Padding = PaddingMode.PKCS7;
            try
            {
                //从指定字符串生成Rijndael密钥
                rijndCSP.KeySize = 256;
                rijndCSP.Key = Encoding.UTF8.GetBytes(key);
                rijndCSP.IV = Encoding.UTF8.GetBytes(iv);
                //获取Rijndael加密对象
                using (var decryptor = rijndCSP.CreateDecryptor())
                {
                    byte[] result = decryptor.TransformFinalBlock(data, 0, data.Length);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message);
            }
        }
        return default(byte[]);
    }

    /// <summary>
    /// Works like EncryptBytes on the UTF-8 bytes of data; a null string throws inside the try and
    /// returns null.
    /// </summary>
    public static byte[] EncryptStringToBytes(string data)
    {
        using (var rijndCSP = new AesManaged())
        {
            rijndCSP.Mode = CipherMode.CBC;
            rijndCSP.Padding = PaddingMode.PKCS7;
            try
            {
                //从指定字符串生成Rijndael密钥
                rijndCSP.KeySize = 256;
                rijndCSP.Key = Encoding.UTF8.GetBytes(key);
                rijndCSP.IV = Encoding.UTF8.GetBytes(iv);
                //获取Rijndael加密对象
                using (var encryptor = rijndCSP.CreateEncryptor())
                {
                    var dataToEncrypt = Encoding.UTF8.GetBytes(data);
                    byte[] result = encryptor.TransformFinalBlock(dataToEncrypt, 0, dataToEncrypt.Length);
                    //返回加密结果
                    return result;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message);
            }
        }
        return default(byte[]);
    }

    /// <summary>
    /// Reverses EncryptStringToBytes by decrypting and then decoding the bytes as UTF-8, and
    /// returns null on any failure.
    /// </summary>
    public static string DecryptBytesToString(byte[] data)
    {
        using (var rijndCSP = new AesManaged())
        {
            rijndCSP.Mode = CipherMode.CBC;
            rijndCSP.Padding = PaddingMode.PKCS7;
            try
            {
                //从指定字符串生成Rijndael密钥
                rijndCSP.KeySize = 256;
                rijndCSP.Key = Encoding.UTF8.GetBytes(key);
                rijndCSP.IV = Encoding.UTF8.GetBytes(iv);
                //获取Rijndael加密对象
                using (var decryptor = rijndCSP.CreateDecryptor())
                {
                    byte[] result = decryptor.TransformFinalBlock(data, 0, data.Length);
                    string decryptedString = Encoding.UTF8.GetString(result);
                    return decryptedString;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message);
            }
        }
        return null;
    }

    public static string CompressAndEncryptString(string data)
    {
        // Runs UTF-8, then BZip2, then AES-256, then Base64. Compression has to come first,
        // because ciphertext does not compress.
        return Convert.ToBase64String(EncryptBytes(CompressBytes(Encoding.UTF8.GetBytes(data))));
    }

    public static string DecryptAndDecompressString(string data)
    {
        // Undoes CompressAndEncryptString in reverse order. A failed decrypt passes null to
        // DecompressBytes, which then throws instead of returning null.
        return Encoding.UTF8.GetString(DecompressBytes(DecryptBytes(Convert.FromBase64String(data))));
    }

    public static string CompressAndEncrypt128String(string data)
    {
        // Same pipeline with the 128-bit cipher; only Decrypt128AndDeCompressString can read its
        // output.
        return Convert.ToBase64String(EncryptBytes128(CompressBytes(Encoding.UTF8.GetBytes(data))));
    }

    public static string Decrypt128AndDeCompressString(string data)
    {
        return Encoding.UTF8.GetString(DecompressBytes(DecryptBytes128(Convert.FromBase64String(data))));
    }
}
