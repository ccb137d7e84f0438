// Native library stand-in: the BluFi protocol's constants and frame codec (fragments, CRC-16/CCITT, AES-128-CFB, key
// agreement), as the native library has them; the device stand-in speaks through the same codec.
using System.Security.Cryptography;

namespace BlufiNative {
	public static class Blufi {
		public const string ServiceUuid = "FFFF", WriteUuid = "FF01", NotifyUuid = "FF02";
		public const uint Success = 0, Failed = 100, WriteFailed = 102, InvalidData = 103;
		public const int Output = 0, Input = 1, DefaultLimit = 128, MinimumLimit = 20, ScanTypeWiFi = 1;
		// Frame types: the subtype in the high 6 bits, control (0) or data (1) in the low 2.
		public const int SetSecurityMode = 1 << 2, SetOpMode = 2 << 2, ConnectWiFi = 3 << 2, GetWiFiStatus = 5 << 2,
			GetVersion = 7 << 2, CloseConnection = 8 << 2, GetWiFiList = 9 << 2;
		public const int Neg = 0 << 2 | 1, StaBssid = 1 << 2 | 1, StaSsid = 2 << 2 | 1, StaPassword = 3 << 2 | 1,
			SoftAPSsid = 4 << 2 | 1, SoftAPPassword = 5 << 2 | 1, SoftAPMaxConnection = 6 << 2 | 1, SoftAPAuthMode = 7 << 2 | 1,
			SoftAPChannel = 8 << 2 | 1, WiFiConnectionState = 15 << 2 | 1, Version = 16 << 2 | 1, WiFiList = 17 << 2 | 1,
			Error = 18 << 2 | 1, CustomData = 19 << 2 | 1;
	}

	sealed class BlufiFramer {
		readonly int direction;
		readonly List<byte> content = new ();
		byte sent, received;
		byte [] key;

		internal BlufiFramer (int direction) { this.direction = direction; }

		// Data frames go encrypted and checksummed once both sides agreed on a key and security was set.
		internal bool Secure { get; set; }

		internal List<byte []> Encode (int type, byte [] data, int limit)
		{
			bool secure = Secure && (type & 3) == 1;
			int room = Math.Min (Math.Max (limit > 0 ? limit : Blufi.DefaultLimit, Blufi.MinimumLimit) - (secure ? 6 : 4), 255);
			var packets = new List<byte []> ();
			int offset = 0;
			do {
				int left = data.Length - offset, count = left > room ? room - 2 : left;
				var body = (count < left ? new [] { (byte) left, (byte) (left >> 8) } : new byte [0]).Concat (data.Skip (offset).Take (count)).ToArray ();
				offset += count;
				byte sequence = sent++;
				var packet = new List<byte> { (byte) type, (byte) ((secure ? 3 : 0) | direction << 2 | (count < left ? 0x10 : 0)), sequence, (byte) body.Length };
				packet.AddRange (secure ? Cipher (sequence, body, true) : body);
				if (secure)
					packet.AddRange (BitConverter.GetBytes ((ushort) Crc (sequence, body)));
				packets.Add (packet.ToArray ());
			} while (offset < data.Length);
			return packets;
		}

		// Answers the frame's type and whole content once its last fragment arrives.
		internal (int Type, byte [] Data)? Decode (byte [] packet)
		{
			int control = packet [1], length = packet [3];
			byte sequence = packet [2];
			if (sequence != received++)
				throw new InvalidDataException ("sequence");
			var body = packet.Skip (4).Take (length).ToArray ();
			if ((control & 1) != 0)
				body = Cipher (sequence, body, false);
			if ((control & 2) != 0 && Crc (sequence, body) != BitConverter.ToUInt16 (packet, 4 + length))
				throw new InvalidDataException ("checksum");
			bool more = (control & 0x10) != 0;
			content.AddRange (more ? body.Skip (2) : body);
			if (more)
				return null;
			var whole = content.ToArray ();
			content.Clear ();
			return (packet [0], whole);
		}

		internal void Agree (ECDiffieHellman mine, byte [] theirs)
		{
			using var other = ECDiffieHellman.Create ();
			other.ImportSubjectPublicKeyInfo (theirs, out _);
			// Keeps the first 16 bytes of .NET's derived key material, by default a SHA-256 hash
			// of the ECDH secret, where ESP-IDF's BluFi takes the MD5 of a Diffie-Hellman secret.
			key = mine.DeriveKeyMaterial (other.PublicKey) [..16];
		}

		byte [] Cipher (byte sequence, byte [] data, bool encrypt)
		{
			using var aes = Aes.Create ();
			aes.Key = key;
			var iv = new byte [16];
			iv [0] = sequence;
			// CFB here uses 8-bit feedback, while ESP-IDF's BluFi security code uses AES in CFB128
			// mode.
			return encrypt ? aes.EncryptCfb (data, iv, PaddingMode.None, 8) : aes.DecryptCfb (data, iv, PaddingMode.None, 8);
		}

		static int Crc (byte sequence, byte [] data)
		{
			int crc = 0xFFFF;
			foreach (var b in new [] { sequence, (byte) data.Length }.Concat (data)) {
				crc ^= b << 8;
				for (int i = 0; i < 8; i++)
					crc = (crc & 0x8000) != 0 ? (crc << 1 ^ 0x1021) & 0xFFFF : crc << 1 & 0xFFFF;
			}
			return crc;
		}
	}
}
