/*
 * Provides static helpers that turn strings into reversible encoded forms and back. These cover
 * DES and AES (CBC, PKCS7) encryption returning Base64, Base64 encoding with a named or given
 * Encoding, and a two-stage XOR scheme whose output is Base64. They also cover MD5 hex digests of
 * strings and streams, byte-order and UTF-8 detection, and a Base64 format check. Encrypt and
 * Decrypt are a matched pair built on XorEncrypt and the Encoding overloads of EncodeBase64 and
 * DecodeBase64, and GenerateMD5 falls back on Encode when hashing throws. Fixed literals come from
 * ResourceStrings.StringLookup through GetResourceString, and the only shared state is static
 * arrays.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
namespace SELDABEX
{
    /// <summary>
    /// Every member is static and the class is abstract, so callers use it as ClsSecurity.Member
    /// without creating an instance.
    /// </summary>
    public abstract class ClsSecurity
    {
        private static char[] charTable;
        /// <summary>
        /// PinYinToChinese reads entries 0, 1 and 2 of this array, so it must hold at least three
        /// elements by the time that method takes one of those branches.
        /// </summary>
        private static string[] resultTexts;
        #region ********数据加密处理********
        /// <summary>
        /// 数据加密处理
        /// </summary>
        /// <param name="data">加密数据</param>
        /// <param name="KEY_64">密钥</param>
        /// <param name="IV_64">密钥</param>
        public static string Encode(string data, string KEY_64, string IV_64)
        {
            byte[] byKey = { };
            byte[] IV = { };
            // DES needs an 8-byte key and an 8-byte IV, so both strings are forced to exactly 8
            // characters: "abc" becomes "abc" plus five spaces, and "abcdefghij" becomes
            // "abcdefgh". Encoding.ASCII then yields one byte per character.
            if (KEY_64.Length > 8)
            {
                KEY_64 = KEY_64.Substring(0, 8);
            }
            if (KEY_64.Length < 8)
            {
                KEY_64 = KEY_64.PadRight(8);
            }
            IV_64 = (IV_64.Length > 8) ? IV_64.Substring(0, 8) : IV_64;
            if (IV_64.Length < 8)
            {
                IV_64 = IV_64.PadRight(8);
            }

            byKey = Encoding.ASCII.GetBytes(KEY_64);
            IV = Encoding.ASCII.GetBytes(IV_64);

            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, cryptoProvider.CreateEncryptor(byKey, IV), CryptoStreamMode.Write);
            // StreamWriter writes UTF-8 by default, and DeCode's StreamReader reads UTF-8 by
            // default, so text round-trips between the two methods.
            StreamWriter sw = new StreamWriter(cs);
            sw.Write(data);
            // The writer must be flushed before FlushFinalBlock, or characters still buffered in
            // the StreamWriter would miss the padded final DES block and be lost.
            sw.Flush();
            //将缓冲区中的所有数据发送到后备流并将缓冲区清零
            cs.FlushFinalBlock();
            sw.Flush();
            // GetBuffer returns the stream's whole internal array, which can be longer than what
            // was written, so only the first ms.Length bytes are encoded.
            return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
        }
        #endregion
        #region ********数据解密处理********
        /// <summary>
        /// 数据解密处理
        /// </summary>
        /// <param name="data">解密数据</param>
        /// <param name="KEY_64">密钥</param>
        /// <param name="IV_64">密钥</param>
        public static string DeCode(string data, string KEY_64, string IV_64)
        {
            byte[] byKey = { };
            byte[] IV = { };
            byte[] byEnc;
            string result;

            if (KEY_64.Length > 8)
            {
                KEY_64 = KEY_64.Substring(0, 8);
            }
            if (KEY_64.Length < 8)
            {
                KEY_64 = KEY_64.PadRight(8);
            }
            IV_64 = (IV_64.Length > 8) ? IV_64.Substring(0, 8) : IV_64;
            if (IV_64.Length < 8)
            {
                IV_64 = IV_64.PadRight(8);
            }

            byKey = Encoding.ASCII.GetBytes(KEY_64);
            IV = Encoding.ASCII.GetBytes(IV_64);

            // Input that is not valid Base64 yields null rather than an exception. A wrong key, IV
            // or padding fails later inside the read and is not caught here.
            try
            {
                byEnc = Convert.FromBase64String(data);
            }
            catch
            {
                return null;
            }

            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream(byEnc);
            CryptoStream cs = new CryptoStream(ms, cryptoProvider.CreateDecryptor(byKey, IV), CryptoStreamMode.Read);
            StreamReader sr = new StreamReader(cs);
            result = sr.ReadToEnd();
            return result;
        }
        #endregion
        #region ********使用AES加密数据********   
        /// <summary>  
        /// 使用AES加密数据  
        /// </summary>  
        /// <param name="text">待加密的数据</param>  
        /// <param name="password">密码</param>  
        /// <param name="iv">密钥</param>  
        public static string AESEncrypt(string text, string password, string iv)
        {
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            byte[] plainText = Encoding.UTF8.GetBytes(text);
            byte[] salt = Encoding.UTF8.GetBytes(password);
            // The AES key is always 16 bytes. The UTF-8 password bytes are copied in and cut at
            // 16, and any shorter password leaves zero bytes: "abc" gives 61 62 63 followed by 13
            // zeros.
            byte[] keyBytes = new byte[16];
            bool flag = salt.Length > keyBytes.Length;
            int num;
            if (flag)
            {
                num = keyBytes.Length;
            }
            else
            {
                num = salt.Length;
            }
            int length2 = num;

            Array.Copy(salt, keyBytes, length2);
            // The IV is used unadjusted, so iv must encode to exactly 16 UTF-8 bytes. Assigning an
            // IV of another length throws CryptographicException.
            byte[] ivBytes = Encoding.UTF8.GetBytes(iv);
            // BlockSize and KeySize are set before IV and Key because setting a size clears the
            // matching IV or key value. The opposite order would discard them.
            rijndaelCipher.BlockSize = 128;
            rijndaelCipher.KeySize = 128;
            rijndaelCipher.IV = ivBytes;
            rijndaelCipher.Padding = PaddingMode.PKCS7;
            rijndaelCipher.Mode = CipherMode.CBC;
            rijndaelCipher.Key = keyBytes;
            ICryptoTransform transform = rijndaelCipher.CreateEncryptor();
            // PKCS7 always adds padding: 5 plain bytes give 16 cipher bytes, and 16 plain bytes
            // give 32.
            byte[] cipherBytes = transform.TransformFinalBlock(plainText, 0, plainText.Length);
            return Convert.ToBase64String(cipherBytes);
        }
        #endregion
        #region ********使用AES解密数据********
        /// <summary>
        /// 使用AES解密数据
        /// </summary>
        /// <param name="text">待解密的数据</param>
        /// <param name="password">密码</param>
        /// <param name="iv">密钥</param>
        public static string AESDecrypt(string text, string password, string iv)
        {
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            // Unlike DeCode, invalid Base64 here throws FormatException. Wrong key or IV bytes
            // usually surface as a CryptographicException from TransformFinalBlock.
            byte[] encryptedData = Convert.FromBase64String(text);
            byte[] pwdBytes = Encoding.UTF8.GetBytes(password);
            byte[] keyBytes = new byte[16];
            int length = pwdBytes.Length;
            if (length > keyBytes.Length)
            {
                length = keyBytes.Length;
            }
            Array.Copy(pwdBytes, keyBytes, length);
            byte[] ivBytes = Encoding.UTF8.GetBytes(iv);
            rijndaelCipher.KeySize = 128;
            rijndaelCipher.BlockSize = 128;
            rijndaelCipher.Key = keyBytes;
            rijndaelCipher.IV = ivBytes;
            rijndaelCipher.Padding = PaddingMode.PKCS7;
            rijndaelCipher.Mode = CipherMode.CBC;
            ICryptoTransform transform = rijndaelCipher.CreateDecryptor();
            byte[] plainText = transform.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
            return Encoding.UTF8.GetString(plainText);
        }
        #endregion
        #region ********对字符串进行Base64编码********
        /// <summary>
        /// 对字符串进行Base64编码
        /// </summary>
        /// <param name="code_type">编码类型</param>
        /// <param name="code">待编码的字符串</param>
        public static string EncodeBase64(string code_type, string code)
        {
            string encode = "";
            // Encoding.GetEncoding runs outside the try, so an unknown code_type name throws. The
            // catch only covers the Base64 conversion.
            byte[] bytes = Encoding.GetEncoding(code_type).GetBytes(code);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = code;
            }
            return encode;
        }
        #endregion
        #region ********把Base64编码的字符串进行解密********
        /// <summary>
        /// 把Base64编码的字符串进行解密
        /// </summary>
        /// <param name="code_type">编码类型</param>
        /// <param name="code">待解码的字符串</param>
        public static string DecodeBase64(string code_type, string code)
        {
            string decode = "";
            // Invalid Base64 throws here, before the try. The catch, which returns the input
            // unchanged, only covers turning the decoded bytes into text.
            byte[] bytes = Convert.FromBase64String(code);
            try
            {
                decode = Encoding.GetEncoding(code_type).GetString(bytes);
            }
            catch
            {
                decode = code;
            }
            return decode;
        }
        #endregion
        #region ********用可扩展编码对字符串进行Base64编码********
        /// <summary>
        /// 用可扩展编码对字符串进行Base64编码
        /// </summary>
        /// <param name="source">待编码的字符串</param>
        /// <param name="encodeType">编码类型（如：utf-8编码）</param>
        public static string EncodeBase64(Encoding encodeType, string source)
        {
            string encode = string.Empty;
            byte[] bytes = encodeType.GetBytes(source);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = source;
            }
            return encode;
        }
        #endregion
        #region ********将Base64编码的字符串进行解密********
        /// <summary>
        /// /把Base64编码的字符串进行解密
        /// </summary>
        /// <param name="encode">编码类型（如：utf-8编码）</param>
        /// <param name="result">待解码的字符串</param>
        public static string DecodeBase64(Encoding encode, string result)
        {
            string decode = "";
            byte[] bytes = Convert.FromBase64String(result);
            try
            {
                decode = encode.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }
        #endregion
        #region ********动态获取编码********
        /// <summary>
        /// 动态获取编码
        /// </summary>
        /// <param name="data">待判断的数据</param>
        public static Encoding GetByteEncoding(byte[] data)
        {
            Encoding _result = Encoding.Default;
            // An empty array or pure ASCII passes Is_UTF8, so it is reported as UTF-8. Each
            // byte-order check needs at least three bytes and also tests the third byte, and
            // anything unmatched falls back to Encoding.Default.
            if (Is_UTF8(data) || (data.Length > 2 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)) { _result = Encoding.UTF8; }
            else if (data.Length > 2 && data[0] == 0xFE && data[1] == 0xFF && data[2] == 0x00) { _result = Encoding.BigEndianUnicode; }
            else if (data.Length > 2 && data[0] == 0xFF && data[1] == 0xFE && data[2] == 0x41) { _result = Encoding.Unicode; }
            return _result;
        }
        /// <summary>
        /// 判断数据是否为UTF-8
        /// </summary>
        /// <param name="data">待判断的数据</param>
        private static bool Is_UTF8(byte[] data)
        {
            // count holds how many bytes of the current sequence are still expected, including the
            // one being read. A value of 1 means the next byte must start a new character.
            int count = 1;
            byte current;

            for (int index = 0; index < data.Length; index++)
            {
                current = data[index];
                if (count == 1)
                {
                    if (current >= 128)
                    {
                        // The number of leading 1 bits in the lead byte is counted by shifting
                        // left. For 0xE4 (11100100) the shifts give 11001000 (count 2), then
                        // 10010000 (count 3), then 00100000 (stop), so two continuation bytes must
                        // follow.
                        while (((current <<= 1) & 128) != 0)
                        {
                            count++;
                        }
                        // A lead byte of 10xxxxxx leaves count at 1, so it is rejected as a stray
                        // continuation byte. 0xFE reaches count 7 and is rejected as more than six
                        // bytes.
                        if (count == 1 || count > 6)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // Every continuation byte must have the form 10xxxxxx, meaning its top two
                    // bits, masked with 192, equal 128.
                    if ((current & 192) != 128)
                    {
                        return false;
                    }
                    count--;
                }
            }
            // A sequence cut off at the end of the data leaves count above 1, so the data is
            // rejected.
            if (count > 1)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region ********数据加密处理********
        /// <summary>
        /// 数据加密处理
        /// </summary>
        /// <param name="str">待加密的字符串</param>
        /// <param name="key">密匙</param>
        /// <param name="encoding">编码类型</param>
        public static string Encrypt(string str, string key, Encoding encoding = null)
        {
            string result;
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
            }

            // The verification string is the MD5 hex of the current time text, so encrypting the
            // same input twice generally gives different output. Decrypt does not need the time,
            // because each hash character is stored next to its XOR result.
            string ctr = string.Empty;
            //加密验证码
            string now = DateTime.Now.ToString();
            //当前时间的MD5值
            string verification_code = GenerateMD5(now);

            //获得字符串长度
            int length = str.Length;

            // The output is twice as long as str: each input character is followed by a hash
            // character and then by the input XOR that hash character. For "AB" with a hash
            // starting "3f", 'A'^'3' = 0x72 'r' and 'B'^'f' = 0x24 '$', so ctr is "3rf$". j cycles
            // through positions 0 to 31 of the hash.
            for (int i = 0, j = 0; i < length; i++, j++)
            {
                if (j == 32)
                {
                    j = 0;
                }
                string s = ctr;
                char c = Convert.ToChar(str[i] ^ verification_code[j]);
                ctr = s + verification_code[j].ToString() + c.ToString();
            }
            // The interleaved text is XORed with the key's hash before Base64, so both secrets are
            // needed to reverse it.
            result = EncodeBase64(encoding, XorEncrypt(ctr, key));
            return result;
        }
        #endregion
        #region ********解密********
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="str">待解密的字符串</param>
        /// <param name="key">密匙</param>
        /// <param name="encoding">编码类型</param>
        public static string Decrypt(string str, string key, Encoding encoding = null)
        {
            string res;
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
            }
            // The steps undo Encrypt in reverse order. Base64 is decoded with the same encoding,
            // and then XorEncrypt is applied again, which cancels the key XOR because x^k^k == x.
            str = DecodeBase64(encoding, str);
            str = XorEncrypt(str, key);

            //获得字符串的长度
            int length = str.Length;

            string ctr = string.Empty;

            // Each pair holds a hash character h and c = p^h, and h^c recovers p. With "3rf$",
            // '3'^'r' gives 'A' and 'f'^'$' gives 'B'. If the length is odd, the last character
            // has no partner and is dropped.
            for (int i = 0; i < length - 1; i += 2)
            {
                string s = ctr;
                char c = Convert.ToChar(str[i] ^ str[i + 1]);
                ctr = s + c.ToString();
            }
            res = ctr;
            return res;
        }
        #endregion
        #region ********将加密字符串与密匙进行编码********
        /// <summary>
        /// 将加密字符串与密匙进行编码
        /// </summary>
        /// <param name="text">待编码的字符串</param>
        /// <param name="key">密匙</param>
        private static string XorEncrypt(string text, string key)
        {
            string result = "";
            //获得字符串text的长度
            int length = text.Length;

            // Encrypt and Decrypt both call this same routine, because XOR with the same hash
            // sequence is its own inverse. A null key gives an empty hash, so indexing it throws
            // IndexOutOfRangeException for any non-empty text.
            string keyHash = GenerateMD5(key);

            for (int i = 0, j = 0; i < length; i++, j++)
            {
                if (j == 32)
                    j = 0;
                //将字符分别与密匙的MD5值做异或运算
                string s = result;
                char c = Convert.ToChar(text[i] ^ keyHash[j]);
                result = s + c.ToString();
            }
            return result;
        }
        #endregion
        #region ********判断是否为Base64********
        /// <summary>
        /// 判断字符串是否为Base64格式
        /// </summary>
        /// <param name="base64Str">待判断的字符串</param>
        public static bool IsBase64(string base64Str)
        {
            bool _result = false;
            byte[] _tmpByte;
            // Only the success flag matters here, and the decoded bytes are thrown away.
            _result = TryDecodeBase64(base64Str, out _tmpByte);
            _tmpByte = null;
            return _result;
        }
        /// <summary>
        /// 尝试将字符串解码为Base64字节
        /// </summary>
        /// <param name="text">待解码的字符串</param>
        /// <param name="b">解码后的字节</param>
        private static bool TryDecodeBase64(string text, out byte[] b)
        {
            bool IS_B64 = true;
            b = null;

            if (string.IsNullOrEmpty(text)) return false;

            // When the text contains the marker from resource 604, only the part between the first
            // and second comma is tested.
            if (text.Contains(GetResourceString(604)))
            {
                text = text.Split(new char[] { ',' })[1];
            }
            // Base64 text always has a length that is a multiple of 4, so "abc" (length 3) is
            // rejected without attempting a decode.
            if (text.Length % 4 != 0) IS_B64 = false;

            if (IS_B64 == true)
            {
                try
                {
                    b = Convert.FromBase64String(text);
                    IS_B64 = true;
                }
                catch (FormatException)
                {
                    IS_B64 = false;
                }
            }
            return IS_B64;
        }
        #endregion
        #region ********获取过去生成MD5********
        /// <summary>
        /// 获取过去生成MD5
        /// </summary>
        /// <param name="txt">待计算的字符串</param>
        public static string GenerateMD5(string txt)
        {
            string res;
            if (txt == null)
            {
                res = "";
            }
            else
            {
                try
                {
                    MD5 mD = MD5.Create();
                    try
                    {
                        // The string is hashed through Encoding.Default bytes, and each hash byte
                        // is formatted with the pattern from resource 610, so the result depends
                        // on both.
                        byte[] array = mD.ComputeHash(Encoding.Default.GetBytes(txt));
                        int i = 0;
                        StringBuilder stringBuilder = new StringBuilder();
                        while (i < array.Length)
                        {
                            stringBuilder.Append(array[i].ToString(GetResourceString(610)));
                            i++;
                        }
                        res = stringBuilder.ToString();
                    }
                    finally
                    {
                        // The finally disposes the hasher before the outer catch runs, so the
                        // fallback path never uses it.
                        if (mD != null)
                        {
                            mD.Dispose();
                        }
                    }
                }
                catch
                {
                    // If the hashing block throws, a substitute value is built instead. The text
                    // is DES-encrypted with a key and IV taken from resources, cut to 30
                    // characters and prefixed with resource 618. If that also fails, the result is
                    // an empty string.
                    try
                    {
                        string key = ResourceStrings.StringLookup.GetString(372);
                        string iv = GetResourceString(400);
                        string text = Encode(txt, key, iv);
                        if (text.Length >= 30)
                        {
                            text = text.Substring(0, 30);
                        }
                        res = GetResourceString(618) + text;
                    }
                    catch
                    {
                        res = "";
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// 计算流的MD5值
        /// </summary>
        /// <param name="inputStream">待计算的流</param>
        public static string GenerateMD5(Stream inputStream)
        {
            string result;
            MD5 mD = MD5.Create();
            try
            {
                // ComputeHash reads the stream from its current position to the end, so callers
                // must rewind it first if they want the whole content hashed. The stream is left
                // open, and any exception propagates.
                byte[] array = mD.ComputeHash(inputStream);
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < array.Length; i++)
                {
                    stringBuilder.Append(array[i].ToString(GetResourceString(610)));
                }
                result = stringBuilder.ToString();
            }
            finally
            {
                if (mD != null)
                {
                    ((IDisposable)mD).Dispose();
                }
            }
            return result;
        }
        #endregion
        #region ********汉字转拼音********
        /// <summary>
        /// 汉字转拼音
        /// </summary>
        /// <param name="pinyin">待转换的字符串</param>
        public static string PinYinToChinese(string pinyin)
        {
            string result;
            // The marker tests run in a fixed order, and the first match wins. A null argument
            // throws NullReferenceException on the first Contains.
            if (pinyin.Contains(GetResourceString(626)))
            {
                string[] array = pinyin.Split(new char[]
                {
                    '|'
                });
                string str = GetResourceString(660);
                // The default value from resource 660 is replaced by the text after the first '='
                // in the part before the first '|'. For example, "a=b|c" gives "b", if it contains
                // the marker.
                bool flag2 = array[0].Split(new char[]
                {
                    '='
                }).Length > 1;
                if (flag2)
                {
                    str = array[0].Split(new char[]
                    {
                        '='
                    })[1];
                }
                result = ClsSecurity.resultTexts[0] + GetResourceString(670) + str;
            }
            else
            {
                if (pinyin.Contains(GetResourceString(676)))
                {
                    result = ClsSecurity.resultTexts[1];
                }
                else
                {
                    if (pinyin.Contains(GetResourceString(688)))
                    {
                        result = ClsSecurity.resultTexts[2];
                    }
                    else
                    {
                        // Input that matches only the last marker is returned unchanged, and input
                        // that matches no marker gives null.
                        if (pinyin.Contains(GetResourceString(728)))
                        {
                            result = pinyin;
                        }
                        else
                        {
                            result = null;
                        }
                    }
                }
            }
            return result;
        }
        #endregion
        /// <summary>
        /// The index is passed straight to ResourceStrings.StringLookup, which supplies the literal
        /// for each number.
        /// </summary>
        private static string GetResourceString(int index)
        {
            return ResourceStrings.StringLookup.GetString(index);
        }
    }
}
