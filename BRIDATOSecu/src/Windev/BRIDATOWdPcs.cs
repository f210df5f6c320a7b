/*
 * Converts bytes to and from a printable form using letters, digits, '+' and '/'. Encode turns
 * each 3 bytes into 4 characters, Decode reverses it, and EncodeFile and DecodeFile stream whole
 * files through them. Files are written as 80-character lines ending in CR LF, and DecodeFile
 * relies on exactly that line length and separator. No padding characters are emitted, so a tail
 * of 1 or 2 bytes becomes 2 or 3 characters.
 */
using System;
using System.IO;

namespace BRIDATO.Secu.Windev
{
    public static class BRIDATOWdPcs
    {
        /// <summary>
        /// Reads groups of 4 characters worth 6 bits each and rebuilds up to 3 bytes. A trailing
        /// group of 2 or 3 characters yields 1 or 2 bytes, and a lone character yields nothing.
        /// </summary>
        public static byte[] Decode(byte[] strToProcess, int len)
        {
            if (len < 1) return new byte[0];

            int position = 0;
            int rest = 0;
            byte b1 = 0;
            byte b2 = 0;
            byte b3 = 0;
            byte b4 = 0;

            using (MemoryStream ms = new MemoryStream())
            {

                while (position < len)
                {
                    rest = len - position;

                    b1 = strToProcess[position];
                    // CR and LF are skipped only where a group would start, which is where
                    // EncodeFile's line breaks fall because 80 is a multiple of 4.
                    if (b1 == (byte)10 || b1 == (byte)13)
                    {
                        position += 1;
                        continue;
                    }

                    b1 = DecodeByte(b1);

                    if (rest < 2)
                    {
                        return ms.ToArray();
                    }

                    b2 = DecodeByte(strToProcess[position + 1]);
                    // Characters past the end count as 0; the checks below stop before their bits
                    // would be used.
                    b3 = rest < 3 ? (byte)0 : DecodeByte(strToProcess[position + 2]);
                    b4 = rest < 4 ? (byte)0 : DecodeByte(strToProcess[position + 3]);

                    if (rest >= 2)
                        ms.WriteByte((byte)((4 * b1) | ((b2 >> 4) & 3)));
                    else
                        return ms.ToArray();

                    if (rest >= 3)
                        ms.WriteByte((byte)((16 * b2) | ((b3 >> 2) & 0x0F)));
                    else
                        return ms.ToArray();

                    if (rest >= 4)
                        ms.WriteByte((byte)((b3 << 6) | (b4 & 0x3F)));
                    else
                        return ms.ToArray();

                    position += 4;
                }

                return ms.ToArray();
            }
        }
        /// <summary>
        /// Each output character holds one 6-bit slice mapped by EncodeByte. Three bytes give 4
        /// characters, and a tail of 1 or 2 bytes gives 2 or 3.
        /// </summary>
        public static byte[] Encode(byte[] input, int len)
        {
            if (len < 1) return new byte[0];

            int position = 0;
            int rest = 0;
            byte b1 = 0;
            byte b2 = 0;

            using (MemoryStream ms = new MemoryStream())
            {
                while (position < len)
                {
                    rest = len - position;
                    // Bytes past the end are read as 0, so the last character of a partial group
                    // carries zero low bits.
                    b1 = rest < 2 ? (byte)0 : input[position + 1];
                    b2 = rest < 3 ? (byte)0 : input[position + 2];

                    ms.WriteByte(EncodeByte((byte)(input[position] >> 2)));
                    ms.WriteByte(EncodeByte((byte)((b1 >> 4) | ((input[position] & 3) << 4))));

                    if (rest < 2) break;

                    ms.WriteByte(EncodeByte((byte)((b2 >> 6) | ((b1 & 0x0f) << 2))));
                    
	                if (rest < 3) break;
                    
					ms.WriteByte(EncodeByte((byte)(b2 & 0x3f)));

					position += 3;
				}
                
				return ms.ToArray();
            }

        }

        /// <summary>
        /// Reads 60000 bytes at a time, a multiple of 3, so only the final chunk can end in a
        /// partial group. A full chunk encodes to 80000 characters, exactly 1000 lines, and a
        /// shorter line can only come from the last chunk, written without CR LF.
        /// </summary>
        public static void EncodeFile(string fileIn, string fileOut)
        {
            //fileIn : nom du fichier à encoder, fileOut : nom du fichier résultant
            byte[] buff = new byte[60000];
            int dataRead = 0;

            int position = 0;
            int positionOut = 0;
            int dataMax = 0;
            long ln = 0;
            byte[] eolnSeperator = new byte[] { 13, 10 };

            using (FileStream fileFrom = new FileStream(fileIn, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (FileStream fileTo = new FileStream(fileOut, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                ln = fileFrom.Length;

                while (ln > 0)
                {
                    dataRead = fileFrom.Read(buff, 0, 60000);
                    // buff is replaced by the larger encoded array, so the next read of 60000
                    // bytes still fits.
                    buff = Encode(buff, dataRead);
                    ln -= dataRead;

                    positionOut = 0;
                    position = buff.Length;
                    while (position >= 80)
                    {
                        fileTo.Write(buff, positionOut, 80);
                        fileTo.Write(eolnSeperator, 0, 2);
                        position -= 80;
                        positionOut += 80;

                    }

                    // When every read returns a full 60000 bytes, a leftover shorter than 80
                    // characters can only come from the last chunk, so it is written only once the
                    // input is used up.
                    if (position > 0)
                        if (ln < 1) fileTo.Write(buff, positionOut, position);
                }
            }
        }
        
		/// <summary>
		/// Reads one 80-character line at a time and skips the 2 separator bytes after it while
		/// more than one byte remains. It decodes whenever 60000 characters (750 lines, 15000
		/// groups) have gathered or the input ends, so no 4-character group is split across Decode
		/// calls.
		/// </summary>
		public static void DecodeFile(string fileIn, string fileOut)
        {
            //fileIn : nom du fichier à décoder, fileOut : nom du fichier résultant
            byte[] inputRead = new byte[60000];
            byte[] inputProcess = null;
            int dataread = 0;
            int datainput = 0;
            long lnFileIn = 0;

            using(FileStream fileFrom = new FileStream(fileIn, FileMode.Open, FileAccess.Read, FileShare.Read))
            using(FileStream fileTo = new FileStream(fileOut, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                lnFileIn = fileFrom.Length;
                while(lnFileIn > 0){
                    // Appends after the characters already gathered in inputRead.
                    dataread = fileFrom.Read(inputRead, datainput, (int)Math.Min(80, lnFileIn));
                    datainput += dataread;  
                    lnFileIn -= dataread;

                    // On supprime les sauts de ligne éventuels
                    if(lnFileIn > 1) 
                    { 
                        fileFrom.Seek(2, SeekOrigin.Current);
                        lnFileIn -= 2; 
                    }

                    // Keeps gathering until the buffer holds 60000 characters or the file is
                    // exhausted.
                    if(lnFileIn > 0 && datainput < 60000) continue;

                    inputProcess = BRIDATOWdPcs.Decode(inputRead, datainput);
                    fileTo.Write(inputProcess, 0, inputProcess.Length);
                    datainput = 0;
                }
            }
        }

        /// <summary>
        /// Maps 'A'-'Z' to 0-25, 'a'-'z' to 26-51, '0'-'9' to 52-61, '+' to 62, and any other byte
        /// to 63.
        /// </summary>
        private static byte DecodeByte(byte c)
        {
            //ascii => hexa
            if (c >= 65 && c <= 90)
                return (byte)(c - 65);

            if (c >= 97 && c <= 122)
                return (byte)(c - 71);

            if (c >= 48 && c <= 57)
                return (byte)(c + 4);

            return (byte)(c == 43 ? (byte)62 : (byte)63);
        }
        /// <summary>
        /// Inverse of DecodeByte for values 0-63. It turns 62 into '+' (43) and 63 into '/' (47),
        /// computed as 43 plus 4 times 0 or 1.
        /// </summary>
        private static byte EncodeByte(byte c)
        {
            //hexa => ascii
            if (c <= 25)
                return (byte)(c + 65);

            if (c >= 26 && c <= 51)
                return (byte)(c + 71);

            if (c >= 52 && c <= 61)
                return (byte)(c - 4);

            c = (byte)(c == 62 ? (byte)0 : (byte)1);
            return (byte)((4 * c) + 43);
        }
    }
}
