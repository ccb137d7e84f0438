// Device stand-in: a plain ESP device that speaks BluFi on the in-process air (no firmware, no radio). It keeps its Wi-Fi
// settings, joins one of its access points only with the right password, and answers as the protocol says.
using System.Security.Cryptography;
using System.Text;
using BlufiNative;
using CoreBluetooth;

namespace BlufiDevice {
	public record AccessPoint (string Ssid, string Password, sbyte Rssi);

	public class EspDevice {
		public const byte WiFiScanError = 11;
		readonly CBPeripheral peripheral;
		readonly CBCharacteristic notify = new (Blufi.NotifyUuid);
		readonly AccessPoint [] accessPoints;
		readonly byte [] version;
		readonly SortedDictionary<int, byte []> settings = new ();
		BlufiFramer framer;
		byte opMode;
		bool joined;

		public EspDevice (string name, int rssi, byte bigVersion, byte smallVersion, params AccessPoint [] accessPoints)
		{
			this.accessPoints = accessPoints;
			version = new [] { bigVersion, smallVersion };
			peripheral = new CBPeripheral (name, rssi, new CBService (Blufi.ServiceUuid, new CBCharacteristic (Blufi.WriteUuid), notify)) {
				Connected = () => framer = new BlufiFramer (Blufi.Input),
				Written = Receive,
			};
			CBCentralManager.Advertise (peripheral);
		}

		public string Identifier => peripheral.Identifier.AsString ();
		public int LongestWrite { get; private set; }

		void Receive (byte [] packet)
		{
			LongestWrite = Math.Max (LongestWrite, packet.Length);
			if (framer.Decode (packet) is not { } frame)
				return;
			var data = frame.Data;
			switch (frame.Type) {
			case Blufi.Neg:
				// Answers with its ECDH key in a single frame, where ESP-IDF's BluFi firmware
				// takes finite-field Diffie-Hellman parameters from the phone over several
				// negotiation frames.
				using (var ecdh = ECDiffieHellman.Create ()) {
					Send (Blufi.Neg, ecdh.ExportSubjectPublicKeyInfo ());
					framer.Agree (ecdh, data);
				}
				break;
			case Blufi.SetSecurityMode:
				framer.Secure = data [0] != 0;
				break;
			case Blufi.SetOpMode:
				opMode = data [0];
				joined &= (opMode & 1) != 0;
				break;
			case Blufi.ConnectWiFi:
				joined = (opMode & 1) != 0 && accessPoints.Any (ap => ap.Ssid == Text (Blufi.StaSsid) && ap.Password == Text (Blufi.StaPassword));
				SendStatus ();
				break;
			case Blufi.GetWiFiStatus:
				SendStatus ();
				break;
			case Blufi.GetVersion:
				Send (Blufi.Version, version);
				break;
			case Blufi.GetWiFiList:
				if ((opMode & 1) == 0)
					Send (Blufi.Error, new [] { WiFiScanError });
				else
					Send (Blufi.WiFiList, accessPoints.SelectMany (ap => new [] { (byte) (1 + Encoding.UTF8.GetByteCount (ap.Ssid)), (byte) ap.Rssi }.Concat (Encoding.UTF8.GetBytes (ap.Ssid))).ToArray ());
				break;
			case Blufi.CustomData:
				Send (Blufi.CustomData, data);
				break;
			case Blufi.CloseConnection:
				peripheral.Drop ();
				break;
			default:
				if ((frame.Type & 3) == 1)
					settings [frame.Type] = data;
				break;
			}
		}

		string Text (int type) => settings.TryGetValue (type, out var value) ? Encoding.UTF8.GetString (value) : null;

		// [opMode][station state, 0 connected][SoftAP connection count], then the fields of the modes that are on.
		void SendStatus ()
		{
			var status = new List<byte> { opMode, (byte) (joined ? 0 : 1), 0 };
			foreach (var (type, value) in settings)
				if ((opMode & (type <= Blufi.StaPassword ? 1 : 2)) != 0)
					status.AddRange (new [] { (byte) (type >> 2), (byte) value.Length }.Concat (value));
			Send (Blufi.WiFiConnectionState, status.ToArray ());
		}

		void Send (int type, byte [] data)
		{
			foreach (var packet in framer.Encode (type, data, Blufi.DefaultLimit))
				peripheral.Notify (notify, packet);
		}
	}
}
