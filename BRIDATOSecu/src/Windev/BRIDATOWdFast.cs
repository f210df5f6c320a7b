/*
 * Implements a length-preserving in-place byte cipher driven by a 16-byte key. CreateKey derives
 * that key from password bytes, Encrypt mixes each byte with its neighbours and with key bytes,
 * and Decrypt replays those steps in reverse to restore the input. The key is never modified, so
 * one key can serve many buffers.
 */
using System;

namespace BRIDATO.Secu.Windev {
	internal class BRIDATOWdFast {
		static readonly byte[] seed = new byte[] { 0x88, 5, 9, 2, 69, 0, 18, 51, 1, 4, 3, 9, 28, 34, 101, 102 };

		/// <summary>
		/// Walks i up from 0 and j down from the end, exactly reversing Encrypt's steps, then
		/// restores byte 0 last because Encrypt changed it first. Example for bytes a, b: Encrypt
		/// makes x=key[15]^(a+b), y=(b+2x)^key[15] and z=(y+x)^key[0]; here z yields x, y yields b,
		/// and x yields a.
		/// </summary>
		public static bool Decrypt(ref byte[] strToProcess, int len, ref byte[] key) {
			if (len < 1) return false;
			if (len == 1) { strToProcess[0] ^= GetChecksum4(ref key, 0x10); strToProcess[0] += 0x35; return true; }
			int lastPos = len - 1;
			int k = 0;
			int i = 0;
			int j = lastPos;
			int m = lastPos - 1;
			while (i < lastPos) {
				k = (m & 0x0f);

				if (i == j) {
					strToProcess[i] = (byte)((strToProcess[i] ^ key[k]) - 0x11);
					strToProcess[j] = (byte)((strToProcess[j] ^ key[0x0f - k]) - strToProcess[m]);
				} else {
					strToProcess[i] = (byte)((strToProcess[i] ^ key[k]) - strToProcess[j]);
					strToProcess[j] = (byte)((strToProcess[j] ^ key[0x0f - k]) - strToProcess[m] - strToProcess[i]);
				}

				++i; --j; --m;
			}

			strToProcess[0] = (byte)((strToProcess[0] ^ key[0x0f]) - strToProcess[lastPos]);
			return true;
		}

		/// <summary>
		/// Byte 0 is first mixed with the last byte and key[15]. Then j rises from 1 while i falls
		/// from len-2, each step using key[m&amp;15] and its mirror key[15-(m&amp;15)], and the
		/// constant 0x11 replaces the partner byte when i meets j. A single byte uses a checksum of
		/// the key instead. A len below 1 returns false without touching the buffer.
		/// </summary>
		public static bool Encrypt(ref byte[] strToProcess, int len, ref byte[] key) {
			if (len < 1) return false;
			if (len == 1) { strToProcess[0] -= 0x35; strToProcess[0] ^= GetChecksum4(ref key, 0x10); return true; }
			int lastPos = len - 1;
			int k = 0;
			strToProcess[0] = (byte)(key[0x0f] ^ (strToProcess[0] + strToProcess[lastPos]));
			int i = lastPos - 1;
			int j = 1;
			for (var m = 0; m < lastPos; m++) {
				k = (m & 0x0f);
				if (i == j) {
					strToProcess[j] = (byte)((strToProcess[j] + strToProcess[m]) ^ key[0x0f - k]);
					strToProcess[i] = (byte)((strToProcess[i] + 0x11) ^ key[k]);
				} else {
					strToProcess[j] = (byte)((strToProcess[j] + strToProcess[i] + strToProcess[m]) ^ key[0x0f - k]);
					strToProcess[i] = (byte)((strToProcess[j] + strToProcess[i]) ^ key[k]);
				}
				--i; ++j;
			}
			return true;
		}

		/// <summary>
		/// Throws on an empty password. It chains the password bytes by XOR, enciphers them with
		/// the fixed seed as key, then runs max(len,16) mixing rounds, so a password longer than 16
		/// bytes updates some key bytes twice.
		/// </summary>
		public static byte[] CreateKey(byte[] password) {
			byte[] key = null;
			if (password.Length < 1)
				throw new Exception("Aucun mot de passe n'est défini");

			key = new byte[0x10];
			byte[] pwd = new byte[Math.Max(password.Length + 1, 0x10)];
			System.Array.Copy(password, pwd, password.Length);
			int i = 0;
			int m = Math.Max(password.Length, 0x10);
			pwd[0] %= 29;
			for (i = 1; i < password.Length; i++)
				pwd[i] ^= pwd[i - 1];
			Array.Copy(seed, key, seed.Length);
			Encrypt(ref pwd, password.Length, ref key);
			for (i = 0; i < m; i++) {
				key[i & 0x0f] = (byte)((i * m) ^ (key[(i + 1) & 0x0f] + pwd[i % password.Length]));
			}
			return key;
		}

		/// <summary>
		/// Adds the input as little-endian 32-bit words plus any trailing bytes, then folds the
		/// high half into the low byte. With len 16 this adds four words.
		/// </summary>
		private static byte GetChecksum4(ref byte[] input, int len) {
			uint cpt = 0;
			var i = 0;
			for (i = 0; i <= len - 4; i += 4) {
				cpt += (uint)(input[i] | (input[i + 1] << 8) | (input[i + 2] << 16) | (input[i + 3] << 24));
			}
			for (i = len - (len % 4); i < len; i++) {
				cpt += input[i];
			}
			return (byte)(cpt + (cpt >> 16));
		}
	}
}
