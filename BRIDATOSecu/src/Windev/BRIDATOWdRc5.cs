using System;

namespace BRIDATO.Secu.Windev
{
    /// <summary>
    /// RC5-32/12 (32-bit words, 12 rounds, 16-byte key) used by the cryptSecure mode. The data is
    /// processed in place and keeps its length: each full 8-byte block is enciphered, and the last
    /// bytes of a length that is not a multiple of 8 are mixed with the cipher of the last block
    /// written (or of a zero block), so that decryption undoes it.
    /// </summary>
    internal class BRIDATOWdRc5
    {
        private const int ROUNDS = 12;
        private const uint P32 = 0xB7E15163;
        private const uint Q32 = 0x9E3779B9;

        public static uint[] RC532GetKey(byte[] password)
        {
            if (password.Length < 1)
                throw new Exception("Aucun mot de passe n'est défini");

            byte[] cle = new byte[16];
            for (int i = 0; i < Math.Max(password.Length, cle.Length); i++)
                cle[i % cle.Length] ^= password[i % password.Length];

            uint[] l = new uint[cle.Length / 4];
            for (int i = cle.Length - 1; i >= 0; i--)
                l[i / 4] = (l[i / 4] << 8) + cle[i];

            uint[] s = new uint[2 * ROUNDS + 2];
            s[0] = P32;
            for (int i = 1; i < s.Length; i++)
                s[i] = s[i - 1] + Q32;

            uint a = 0, b = 0;
            for (int k = 0, i = 0, j = 0; k < 3 * s.Length; k++, i = (i + 1) % s.Length, j = (j + 1) % l.Length)
            {
                a = s[i] = Rotl(s[i] + a + b, 3);
                b = l[j] = Rotl(l[j] + a + b, (int)(a + b));
            }
            return s;
        }

        public static bool RC532Encrypt(ref byte[] strToProcess, int len, ref uint[] key)
        {
            if (len < 1) return false;
            int pleins = len - len % 8;
            for (int pos = 0; pos < pleins; pos += 8)
                ChiffreBloc(strToProcess, pos, key);
            MelangeFin(strToProcess, pleins, len, key);
            return true;
        }

        public static bool RC532Decrypt(ref byte[] strToProcess, int len, ref uint[] key)
        {
            if (len < 1) return false;
            int pleins = len - len % 8;
            // The tail was mixed with the last enciphered block, so it is undone before that block.
            MelangeFin(strToProcess, pleins, len, key);
            for (int pos = 0; pos < pleins; pos += 8)
                DechiffreBloc(strToProcess, pos, key);
            return true;
        }

        private static void MelangeFin(byte[] data, int debut, int len, uint[] key)
        {
            if (debut == len) return;
            byte[] flux = new byte[8];
            if (debut >= 8) Array.Copy(data, debut - 8, flux, 0, 8);
            ChiffreBloc(flux, 0, key);
            for (int i = debut; i < len; i++)
                data[i] ^= flux[i - debut];
        }

        private static void ChiffreBloc(byte[] data, int pos, uint[] s)
        {
            uint a = BitConverter.ToUInt32(data, pos) + s[0];
            uint b = BitConverter.ToUInt32(data, pos + 4) + s[1];
            for (int i = 1; i <= ROUNDS; i++)
            {
                a = Rotl(a ^ b, (int)b) + s[2 * i];
                b = Rotl(b ^ a, (int)a) + s[2 * i + 1];
            }
            Ecrit(data, pos, a, b);
        }

        private static void DechiffreBloc(byte[] data, int pos, uint[] s)
        {
            uint a = BitConverter.ToUInt32(data, pos);
            uint b = BitConverter.ToUInt32(data, pos + 4);
            for (int i = ROUNDS; i >= 1; i--)
            {
                b = Rotr(b - s[2 * i + 1], (int)a) ^ a;
                a = Rotr(a - s[2 * i], (int)b) ^ b;
            }
            Ecrit(data, pos, a - s[0], b - s[1]);
        }

        private static void Ecrit(byte[] data, int pos, uint a, uint b)
        {
            Array.Copy(BitConverter.GetBytes(a), 0, data, pos, 4);
            Array.Copy(BitConverter.GetBytes(b), 0, data, pos + 4, 4);
        }

        private static uint Rotl(uint x, int n) { n &= 31; return (x << n) | (x >> ((32 - n) & 31)); }

        private static uint Rotr(uint x, int n) { n &= 31; return (x >> n) | (x << ((32 - n) & 31)); }
    }
}
