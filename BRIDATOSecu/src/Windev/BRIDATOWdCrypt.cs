/*
 * Encrypts and decrypts strings, byte arrays and files with a password, using the byte cipher of
 * BRIDATOWdFast, the routines of BRIDATOWdRc5, or no cipher at all, and can wrap the result in the
 * printable text form of BRIDATOWdPcs. Strings become bytes and back as ISO-8859-1, one byte per
 * character, so every cipher byte survives a trip through a string. Every method derives its key
 * from the password on each call and no state is kept between calls. Files are laid out as a
 * 4-byte little-endian sum of the plain bytes, followed by the body processed in 64000-byte
 * chunks; the decrypt side recomputes that sum and throws when it differs. Neither the cipher type
 * nor the encoding is stored in the output, so decryption must be given the same choices that were
 * used to encrypt.
 */
using System;
using System.IO;
using System.Text;

namespace BRIDATO.Secu.Windev
{
    public class BRIDATOWdCrypt
    {
        /// <summary>
        /// With cryptNone neither cipher branch runs in any method, so the bytes pass through
        /// unchanged.
        /// </summary>
        public enum TypeCryptage
        {
            cryptNone = 0,
            cryptFast = 1,
            cryptSecure = 2
        }
        /// <summary>
        /// Only the file methods take this choice. CryptToString always applies the BRIDATOWdPcs
        /// encoding and CryptToBytes never does.
        /// </summary>
        public enum TypeEncodage
        {
            encodeNone = 0,
            encodePCS = 1
        }

        #region "Cryptage chaine de caractères"

        /// <summary>
        /// Returns the Latin-1 bytes of strToCrypt transformed in place by the chosen cipher. With
        /// cryptFast the result is exactly as long as the input.
        /// </summary>
        public static byte[] CryptToBytes(string strToCrypt,
            string password,
            TypeCryptage typeCryptage = TypeCryptage.cryptFast)
        {
            try
            {
                byte[] bCryptStr = ConvertStringToBinary(strToCrypt);
                byte[] bPassword = ConvertStringToBinary(password);

                if (typeCryptage == TypeCryptage.cryptFast)
                {
                    //cryptage FAST
                    byte[] key = BRIDATOWdFast.CreateKey(bPassword);
                    BRIDATOWdFast.Encrypt(ref bCryptStr, bCryptStr.Length, ref key);
                }
                else if (typeCryptage == TypeCryptage.cryptSecure)
                {
                    //cryptage RC5
                    uint[] key = BRIDATOWdRc5.RC532GetKey(bPassword);
                    BRIDATOWdRc5.RC532Encrypt(ref bCryptStr, bCryptStr.Length, ref key);
                }

                // For cryptNone these are just the Latin-1 bytes of the input.
                return bCryptStr;
            }
            catch (Exception Ex)
            {
                // Any failure, such as the empty-password exception from BRIDATOWdFast.CreateKey,
                // is rethrown as a plain Exception that carries only the caught message after this
                // prefix.
                throw new Exception("Erreur sur Crypt : " + Ex.Message);
            }
        }
        /// <summary>
        /// Runs the same cipher step as CryptToBytes, then encodes the bytes into letters, digits,
        /// '+' and '/'. Example: 5 cipher bytes become 7 characters, 4 for the first three bytes
        /// and 3 for the last two. Read the result back with the string overloads of
        /// DecryptToString or DecryptToBytes.
        /// </summary>
        public static string CryptToString(string strToCrypt,
            string password,
            TypeCryptage typeCryptage = TypeCryptage.cryptFast)
        {
            try
            {
                byte[] bCryptStr = ConvertStringToBinary(strToCrypt);
                byte[] bPassword = ConvertStringToBinary(password);

                if (typeCryptage == TypeCryptage.cryptFast)
                {
                    //cryptage FAST
                    byte[] key = BRIDATOWdFast.CreateKey(bPassword);
                    BRIDATOWdFast.Encrypt(ref bCryptStr, bCryptStr.Length, ref key);
                }
                else if (typeCryptage == TypeCryptage.cryptSecure)
                {
                    //cryptage RC5
                    uint[] key = BRIDATOWdRc5.RC532GetKey(bPassword);
                    BRIDATOWdRc5.RC532Encrypt(ref bCryptStr, bCryptStr.Length, ref key);
                }

                return ConvertBinaryToString(BRIDATOWdPcs.Encode(bCryptStr, bCryptStr.Length));
            }
            catch (Exception Ex)
            {
                throw new Exception("Erreur sur Crypt : " + Ex.Message);
            }
        }

        //Pour décrypter vous devez spécifier le type
        public static string DecryptToString(byte[] strToDecrypt
            , string password, TypeCryptage typeCryptage = TypeCryptage.cryptFast)
        {
            try
            {
                // strToDecrypt must hold raw cipher bytes as returned by CryptToBytes, not the
                // text from CryptToString. With cryptFast the caller's array is overwritten with
                // the plain bytes.
                byte[] bPassword = ConvertStringToBinary(password);

                if (typeCryptage == TypeCryptage.cryptFast)
                {
                    byte[] key = BRIDATOWdFast.CreateKey(bPassword);
                    BRIDATOWdFast.Decrypt(ref strToDecrypt, strToDecrypt.Length, ref key);
                }
                else if (typeCryptage == TypeCryptage.cryptSecure)
                {
                    uint[] key = BRIDATOWdRc5.RC532GetKey(bPassword);
                    BRIDATOWdRc5.RC532Decrypt(ref strToDecrypt, strToDecrypt.Length, ref key);
                }

                // With cryptFast a wrong password or type raises no error here; it only yields
                // different text.
                return ConvertBinaryToString(strToDecrypt);
            }
            catch (Exception Ex)
            {
                throw new Exception("Erreur sur DecryptToStr : " + Ex.Message);
            }
        }
        //Pour décrypter vous devez spécifier le type
        public static string DecryptToString(string strToDecrypt, string password,
            TypeCryptage typeCryptage = TypeCryptage.cryptFast)
        {
            try
            {
                // Undoes CryptToString in reverse order: BRIDATOWdPcs.Decode first turns the text
                // back into cipher bytes, skipping CR and LF at group boundaries, and the bytes
                // are then deciphered. Example: a 7-character text decodes to 5 bytes.
                byte[] bstrToDecrypt = ConvertStringToBinary(strToDecrypt);
                byte[] bDecrypted = BRIDATOWdPcs.Decode(bstrToDecrypt, bstrToDecrypt.Length);

                byte[] bPassword = ConvertStringToBinary(password);

                if (typeCryptage == TypeCryptage.cryptFast)
                {
                    byte[] key = BRIDATOWdFast.CreateKey(bPassword);
                    BRIDATOWdFast.Decrypt(ref bDecrypted, bDecrypted.Length, ref key);
                }
                else if (typeCryptage == TypeCryptage.cryptSecure)
                {
                    uint[] key = BRIDATOWdRc5.RC532GetKey(bPassword);
                    BRIDATOWdRc5.RC532Decrypt(ref bDecrypted, bDecrypted.Length, ref key);
                }

                return ConvertBinaryToString(bDecrypted);
            }
            catch (Exception Ex)
            {
                throw new Exception("Erreur sur DecryptToStr : " + Ex.Message);
            }
        }
        //Pour décrypter vous devez spécifier le type
        public static byte[] DecryptToBytes(byte[] strToDecrypt
            , string password, TypeCryptage typeCryptage = TypeCryptage.cryptFast)
        {
            try
            {
                // Works like the byte-array DecryptToString but hands back the deciphered array
                // itself; under cryptFast that is the very array the caller passed in.
                byte[] bPassword = ConvertStringToBinary(password);

                if (typeCryptage == TypeCryptage.cryptFast)
                {
                    byte[] key = BRIDATOWdFast.CreateKey(bPassword);
                    BRIDATOWdFast.Decrypt(ref strToDecrypt, strToDecrypt.Length, ref key);
                }
                else if (typeCryptage == TypeCryptage.cryptSecure)
                {
                    uint[] key = BRIDATOWdRc5.RC532GetKey(bPassword);
                    BRIDATOWdRc5.RC532Decrypt(ref strToDecrypt, strToDecrypt.Length, ref key);
                }

                return strToDecrypt;
            }
            catch (Exception Ex)
            {
                throw new Exception("Erreur sur DecryptToStr : " + Ex.Message);
            }
        }
        //Pour décrypter vous devez spécifier le type
        public static byte[] DecryptToBytes(string strToDecrypt, string password,
            TypeCryptage typeCryptage = TypeCryptage.cryptFast)
        {
            try
            {
                byte[] bstrToDecrypt = ConvertStringToBinary(strToDecrypt);
                // Decodes the printable text before deciphering, mirroring CryptToString, and
                // returns raw bytes instead of a Latin-1 string.
                byte[] bDecrypted = BRIDATOWdPcs.Decode(bstrToDecrypt, bstrToDecrypt.Length);

                byte[] bPassword = ConvertStringToBinary(password);

                if (typeCryptage == TypeCryptage.cryptFast)
                {
                    byte[] key = BRIDATOWdFast.CreateKey(bPassword);
                    BRIDATOWdFast.Decrypt(ref bDecrypted, bDecrypted.Length, ref key);
                }
                else if (typeCryptage == TypeCryptage.cryptSecure)
                {
                    uint[] key = BRIDATOWdRc5.RC532GetKey(bPassword);
                    BRIDATOWdRc5.RC532Decrypt(ref bDecrypted, bDecrypted.Length, ref key);
                }

                return bDecrypted;
            }
            catch (Exception Ex)
            {
                throw new Exception("Erreur sur DecryptToStr : " + Ex.Message);
            }
        }

        #endregion

        #region "Cryptage de fichier"
        /// <summary>
        /// Writes fileOut as a 4-byte checksum header followed by fileIn enciphered chunk by chunk
        /// with BRIDATOWdFast. With encodePCS this layout is first built in a temporary file and
        /// then written to fileOut as printable 80-character lines. The method returns true or
        /// throws; there is no path that returns false. Only FDecryptFast, given the same password
        /// and encoding, reads the result back.
        /// </summary>
        public static bool FCryptFast(string fileIn, string fileOut, string password,
            TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            try
            {
                // Each 64000-byte chunk is enciphered on its own with the same key, so
                // FDecryptFast must read the body in the same 64000-byte steps for the chunk
                // boundaries to line up. Changing this size on one side only breaks every file
                // longer than one chunk.
                byte[] buff = new byte[64000];
                int dataread = 0;
                uint cks = 0;
                long position = 0;
                string fileNameOut;
                // Built once and reused for every chunk, since Encrypt does not alter the key. An
                // empty password throws here before any file is opened.
                byte[] key = BRIDATOWdFast.CreateKey(ConvertStringToBinary(password));

                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    // Path.GetTempFileName creates an empty file, which FileMode.Create below
                    // overwrites.
                    fileNameOut = Path.GetTempFileName();
                }
                else
                {
                    fileNameOut = fileOut;
                }

                using (FileStream fileFrom = new FileStream(fileIn, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (FileStream fileTo = new FileStream(fileNameOut, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    position = fileFrom.Length;
                    // Reserves room for the checksum, which is known only after the whole input
                    // has been read and is written at offset 0 at the end.
                    fileTo.Seek(4, SeekOrigin.Begin);

                    // An empty input skips the loop, leaving just a zero checksum header, which
                    // FDecryptFast accepts because its computed sum is also zero.
                    while (position > 0)
                    {
                        dataread = fileFrom.Read(buff, 0, 64000);
                        // The sum covers the plain bytes before enciphering and wraps silently on
                        // uint overflow. Example: bytes 200 and 100 add 300.
                        for (int i = 0; i < dataread; i++) cks += buff[i];
                        // A final chunk of a single byte goes through the one-byte path of
                        // Encrypt.
                        BRIDATOWdFast.Encrypt(ref buff, dataread, ref key);
                        fileTo.Write(buff, 0, dataread);
                        position -= dataread;
                    }

                    fileTo.Seek(0, SeekOrigin.Begin);
                    // Stored least significant byte first, which is the order GetUIntFromBytes
                    // reads back.
                    fileTo.Write(GetBytesFromUint(cks), 0, 4);
                }

                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    // Turns the binary header and body into CR LF separated text lines, after
                    // which the intermediate file is removed.
                    BRIDATOWdPcs.EncodeFile(fileNameOut, fileOut);
                    File.Delete(fileNameOut);
                }

                return true;
            }
            catch (Exception Ex)
            {
                throw new Exception("Erreur sur FCrypt : " + Ex.Message);
            }
        }
        /// <summary>
        /// Same layout and steps as FCryptFast, but the chunks are enciphered by RC532Encrypt with
        /// a key from RC532GetKey; decrypt the result with FDecryptSecure.
        /// </summary>
        public static bool FCryptSecure(string fileIn, string fileOut, string password,
            TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            try
            {
                byte[] buff = new byte[64000];
                int dataread = 0;
                uint cks = 0;
                long position = 0;
                string fileNameOut;
                uint[] key = BRIDATOWdRc5.RC532GetKey(ConvertStringToBinary(password));

                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    fileNameOut = Path.GetTempFileName();
                }
                else
                {
                    fileNameOut = fileOut;
                }

                using (FileStream fileFrom = new FileStream(fileIn, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (FileStream fileTo = new FileStream(fileNameOut, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    position = fileFrom.Length;
                    fileTo.Seek(4, SeekOrigin.Begin);

                    while (position > 0)
                    {
                        dataread = fileFrom.Read(buff, 0, 64000);
                        for (int i = 0; i < dataread; i++) cks += buff[i];
                        BRIDATOWdRc5.RC532Encrypt(ref buff, dataread, ref key);
                        fileTo.Write(buff, 0, dataread);
                        position -= dataread;
                    }

                    fileTo.Seek(0, SeekOrigin.Begin);
                    fileTo.Write(GetBytesFromUint(cks), 0, 4);
                }

                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    BRIDATOWdPcs.EncodeFile(fileNameOut, fileOut);
                    File.Delete(fileNameOut);
                }

                return true;
            }
            catch (Exception Ex)
            {
                throw new Exception("Erreur sur FCrypt : " + Ex.Message);
            }
        }
        /// <summary>
        /// Reverses FCryptFast. It optionally decodes the text into a temporary file, reads the
        /// 4-byte checksum, deciphers the rest in 64000-byte chunks into fileOut, sums the
        /// deciphered bytes, and throws when the sums differ.
        /// </summary>
        public static bool FDecryptFast(string fileIn, string fileOut,
            string password, TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            try
            {
                byte[] buff = new byte[64000];
                int dataread = 0;
                uint cksCalculated = 0;
                uint cksToCheck = 0;
                long position = 0;
                string fileNameIn;
                byte[] key = BRIDATOWdFast.CreateKey(ConvertStringToBinary(password));

                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    fileNameIn = Path.GetTempFileName();
                    // The decoded temporary file has the binary layout of header plus cipher
                    // chunks, exactly what FCryptFast wrote before encoding.
                    BRIDATOWdPcs.DecodeFile(fileIn, fileNameIn);
                }
                else
                {
                    fileNameIn = fileIn;
                }

                using (FileStream fileFrom = new FileStream(fileNameIn, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (FileStream fileTo = new FileStream(fileOut, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // Counts only the body, because the header bytes are consumed by the read just
                    // below.
                    position = fileFrom.Length - 4;
                    fileFrom.Read(buff, 0, 4);
                    cksToCheck = GetUIntFromBytes(buff);

                    while (position > 0)
                    {
                        // With the header already consumed, each read starts a multiple of 64000
                        // bytes into the body, matching the chunks FCryptFast enciphered.
                        dataread = fileFrom.Read(buff, 0, 64000);
                        BRIDATOWdFast.Decrypt(ref buff, dataread, ref key);

                        // Summed after deciphering, so it is comparable with the plain-byte sum
                        // that the encrypt side stored.
                        for (int i = 0; i < dataread; i++) cksCalculated += buff[i];

                        fileTo.Write(buff, 0, dataread);
                        position -= dataread;
                    }
                }

                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    File.Delete(fileNameIn);
                }

                // The check runs after fileOut has been fully written and closed, so on a mismatch
                // the output file stays on disk with the bytes that were produced.
                if (cksCalculated != cksToCheck)
                    throw new Exception(string.Format("Le checksum est invalide ! calculé {0} - lu {1}", cksCalculated, cksToCheck));

                return true;
            }
            catch (Exception Ex)
            {
                throw new Exception("Erreur sur FDecrypt : " + Ex.Message);
            }
        }
        /// <summary>
        /// Same as FDecryptFast, but uses the RC532GetKey key and RC532Decrypt; it reads files
        /// written by FCryptSecure.
        /// </summary>
        public static bool FDecryptSecure(string fileIn, string fileOut,
            string password, TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            try
            {
                byte[] buff = new byte[64000];
                int dataread = 0;
                uint cksCalculated = 0;
                uint cksToCheck = 0;
                long position = 0;
                string fileNameIn;
                uint[] key = BRIDATOWdRc5.RC532GetKey(ConvertStringToBinary(password));

                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    fileNameIn = Path.GetTempFileName();
                    BRIDATOWdPcs.DecodeFile(fileIn, fileNameIn);
                }
                else
                {
                    fileNameIn = fileIn;
                }

                using (FileStream fileFrom = new FileStream(fileNameIn, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (FileStream fileTo = new FileStream(fileOut, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    position = fileFrom.Length - 4;
                    fileFrom.Read(buff, 0, 4);
                    cksToCheck = GetUIntFromBytes(buff);

                    while (position > 0)
                    {
                        dataread = fileFrom.Read(buff, 0, 64000);
                        BRIDATOWdRc5.RC532Decrypt(ref buff, dataread, ref key);

                        for (int i = 0; i < dataread; i++) cksCalculated += buff[i];

                        fileTo.Write(buff, 0, dataread);
                        position -= dataread;
                    }
                }

                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    File.Delete(fileNameIn);
                }

                if (cksCalculated != cksToCheck)
                    throw new Exception(string.Format("Le checksum est invalide ! calculé {0} - lu {1}", cksCalculated, cksToCheck));

                return true;
            }
            catch (Exception Ex)
            {
                throw new Exception("Erreur sur FDecrypt : " + Ex.Message);
            }
        }

        /// <summary>
        /// No cipher. With encodeNone this is a plain copy with no checksum header. With encodePCS
        /// the header and the plain bytes go to a temporary file, which is then encoded into
        /// fileOut.
        /// </summary>
        public static bool FCryptNone(string fileIn, string fileOut,
            TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            try
            {
                if (typeEncodage == TypeEncodage.encodeNone)
                {
                    // The true argument lets an existing fileOut be replaced.
                    File.Copy(fileIn, fileOut, true);
                    return true;
                }

                byte[] buff = new byte[64000];
                int dataread = 0;
                uint cks = 0;
                long position = 0;
                string fileNameOut = Path.GetTempFileName();

                using (FileStream fileFrom = new FileStream(fileIn, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (FileStream fileTo = new FileStream(fileNameOut, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    position = fileFrom.Length;
                    fileTo.Seek(4, SeekOrigin.Begin);

                    while (position > 0)
                    {
                        dataread = fileFrom.Read(buff, 0, 64000);
                        for (int i = 0; i < dataread; i++) cks += buff[i];
                        fileTo.Write(buff, 0, dataread);
                        position -= dataread;
                    }

                    fileTo.Seek(0, SeekOrigin.Begin);
                    fileTo.Write(GetBytesFromUint(cks), 0, 4);
                }

                BRIDATOWdPcs.EncodeFile(fileNameOut, fileOut);
                File.Delete(fileNameOut);

                return true;
            }
            catch (Exception Ex)
            {
                throw new Exception("Erreur sur FCrypt : " + Ex.Message);
            }
        }

        /// <summary>
        /// Mirror of FCryptNone: a plain copy for encodeNone; otherwise it decodes to a temporary
        /// file, strips the checksum header, copies the body and verifies the sum.
        /// </summary>
        public static bool FDecryptNone(string fileIn, string fileOut,
            TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            try
            {
                if (typeEncodage == TypeEncodage.encodeNone)
                {
                    File.Copy(fileIn, fileOut, true);
                    return true;
                }

                byte[] buff = new byte[64000];
                int dataread = 0;
                uint cksCalculated = 0;
                uint cksToCheck = 0;
                long position = 0;
                string fileNameIn = Path.GetTempFileName();
                BRIDATOWdPcs.DecodeFile(fileIn, fileNameIn);

                using (FileStream fileFrom = new FileStream(fileNameIn, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (FileStream fileTo = new FileStream(fileOut, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    position = fileFrom.Length - 4;
                    fileFrom.Read(buff, 0, 4);
                    cksToCheck = GetUIntFromBytes(buff);

                    while (position > 0)
                    {
                        dataread = fileFrom.Read(buff, 0, 64000);

                        for (int i = 0; i < dataread; i++) cksCalculated += buff[i];

                        fileTo.Write(buff, 0, dataread);
                        position -= dataread;
                    }
                }



                // The temporary decoded file is deleted before the checksum comparison, so it is
                // gone even when the check throws.
                File.Delete(fileNameIn);

                if (cksCalculated != cksToCheck)
                    throw new Exception(string.Format("Le checksum est invalide ! calculé {0} - lu {1}", cksCalculated, cksToCheck));

                return true;
            }
            catch (Exception Ex)
            {
                throw new Exception("Erreur sur FDecrypt : " + Ex.Message);
            }
        }



        #endregion


        /// <summary>
        /// Reads four bytes starting at position as a little-endian unsigned value. Example: bytes
        /// 04 03 02 01 give 0x01020304. The array must hold at least position+4 bytes.
        /// </summary>
        private static uint GetUIntFromBytes(byte[] array, int position = 0)
        {
            return (uint)((array[0 + position] |
                    (array[1 + position] << 8) |
                    (array[2 + position] << 16) |
                    (array[3 + position] << 24)));
        }

        /// <summary>
        /// Inverse of GetUIntFromBytes, least significant byte first. Example: 0x01020304 becomes
        /// 04 03 02 01.
        /// </summary>
        private static byte[] GetBytesFromUint(uint value)
        {
            byte[] bytes = new byte[4]; // int32 is always 4 bytes
            bytes[0] = (byte)(value & 0xff);
            bytes[1] = (byte)((value & 0xff00) >> 8);
            bytes[2] = (byte)((value & 0xff0000) >> 16);
            bytes[3] = (byte)((value & 0xff000000) >> 24);
            return bytes;
        }

        /// <summary>
        /// ISO-8859-1 maps each byte 0 to 255 to the character with the same code, so any cipher
        /// byte survives the conversion to a string.
        /// </summary>
        private static string ConvertBinaryToString(byte[] data)
        {
            return Encoding.GetEncoding("ISO-8859-1").GetString(data);
        }

        /// <summary>
        /// Gives one byte per character. Characters above U+00FF have no byte of their own, so they
        /// do not come back unchanged after a round trip.
        /// </summary>
        private static byte[] ConvertStringToBinary(string str)
        {
            return Encoding.GetEncoding("ISO-8859-1").GetBytes(str);
        }
    }
}
