// Native library stand-in: the data classes that the bindings allocate and message.
using System.Text;
using Foundation;

namespace BlufiNative {
	[Register ("BlufiConstants")]
	public class BlufiConstants : NSObject { }

	[Register ("BlufiConfigureParams")]
	public class BlufiConfigureParams : NSObject {
		[Export ("opMode")] public uint OpMode { get; set; }
		[Export ("softApChannel")] public nint SoftApChannel { get; set; }
		[Export ("softApMaxConnection")] public nint SoftApMaxConnection { get; set; }
		[Export ("softApPassword")] public string SoftApPassword { get; set; }
		[Export ("softApSecurity")] public uint SoftApSecurity { get; set; }
		[Export ("softApSsid")] public string SoftApSsid { get; set; }
		[Export ("staBssid")] public string StaBssid { get; set; }
		[Export ("staPassword")] public string StaPassword { get; set; }
		[Export ("staSsid")] public string StaSsid { get; set; }
	}

	[Register ("BlufiVersionResponse")]
	public class BlufiVersionResponse : NSObject {
		[Export ("bigVer")] public byte BigVer { get; set; }
		[Export ("smallVer")] public byte SmallVer { get; set; }
		[Export ("getVersionString")] public string VersionString => $"V{BigVer}.{SmallVer}";
	}

	[Register ("BlufiScanResponse")]
	public class BlufiScanResponse : NSObject {
		[Export ("ssid")] public string Ssid { get; set; }
		[Export ("rssi")] public sbyte Rssi { get; set; }
		[Export ("type")] public int Type { get; set; }
	}

	[Register ("BlufiStatusResponse")]
	public class BlufiStatusResponse : NSObject {
		static readonly string [] modes = { "NULL", "STA", "SoftAP", "STA/SoftAP" }, securities = { "open", "WEP", "WPA", "WPA2", "WPA/WPA2", "unknown" };

		[Export ("opMode")] public uint OpMode { get; set; }
		[Export ("staConnectionStatus")] public int StaConnectionStatus { get; set; }
		[Export ("staBssid")] public string StaBssid { get; set; }
		[Export ("staSsid")] public string StaSsid { get; set; }
		[Export ("staPassword")] public string StaPassword { get; set; }
		[Export ("softApSecurity")] public uint SoftApSecurity { get; set; }
		[Export ("softApSsid")] public string SoftApSsid { get; set; }
		[Export ("softApPassword")] public string SoftApPassword { get; set; }
		[Export ("softApChannel")] public int SoftApChannel { get; set; }
		[Export ("softApMaxConnection")] public int SoftApMaxConnection { get; set; }
		[Export ("softApConnectionCount")] public int SoftApConnectionCount { get; set; }

		[Export ("isStaConnectWiFi")] public bool IsStaConnectWiFi => (OpMode & 1) != 0 && StaConnectionStatus == 0;

		[Export ("getStatusInfo")]
		public string StatusInfo {
			get {
				var info = new StringBuilder ($"OpMode: {modes [OpMode & 3]}\n");
				if ((OpMode & 1) != 0)
					info.Append ($"Station: {(IsStaConnectWiFi ? "connected to" : "not connected to")} ssid {StaSsid}, bssid {StaBssid}, password {StaPassword}\n");
				if ((OpMode & 2) != 0)
					info.Append ($"SoftAP: {securities [Math.Min (SoftApSecurity, 5)]}, ssid {SoftApSsid}, password {SoftApPassword}, channel {SoftApChannel}, max connection {SoftApMaxConnection}, connection count {SoftApConnectionCount}\n");
				return info.ToString ();
			}
		}

		// [opMode][station state][SoftAP connection count], then [subtype][length][value] for each field.
		internal static BlufiStatusResponse Parse (byte [] data)
		{
			var response = new BlufiStatusResponse { OpMode = data [0], StaConnectionStatus = data [1], SoftApConnectionCount = data [2] };
			for (int i = 3; i + 1 < data.Length; i += 2 + data [i + 1]) {
				var text = Encoding.UTF8.GetString (data, i + 2, data [i + 1]);
				int number = data [i + 1] > 0 ? data [i + 2] : 0;
				switch (data [i] << 2 | 1) {
				case Blufi.StaBssid: response.StaBssid = text; break;
				case Blufi.StaSsid: response.StaSsid = text; break;
				case Blufi.StaPassword: response.StaPassword = text; break;
				case Blufi.SoftAPSsid: response.SoftApSsid = text; break;
				case Blufi.SoftAPPassword: response.SoftApPassword = text; break;
				case Blufi.SoftAPMaxConnection: response.SoftApMaxConnection = number; break;
				case Blufi.SoftAPAuthMode: response.SoftApSecurity = (uint) number; break;
				case Blufi.SoftAPChannel: response.SoftApChannel = number; break;
				}
			}
			return response;
		}
	}
}
