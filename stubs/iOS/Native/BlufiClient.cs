// Native library stand-in: the BluFi client that the binding's BlufiClient wraps. It connects to the device on the air,
// writes frames to it and turns its notifications into delegate calls, each one before the call that caused it returns.
using System.Security.Cryptography;
using System.Text;
using CoreBluetooth;
using Foundation;
using ObjCRuntime;

namespace BlufiNative {
	[Register ("BlufiClient")]
	public class BlufiClient : CBCentralManagerDelegate {
		readonly CBCentralManager central;
		/// <summary>
		/// Notifications wait here until Flush at the end of each request, so every callback
		/// arrives before the call returns; a CoreBluetooth client gets them later, on the central
		/// manager's queue.
		/// </summary>
		readonly Queue<byte []> notifications = new ();
		CBPeripheral peripheral;
		CBCharacteristic writeChar;
		BlufiFramer framer;
		ECDiffieHellman ecdh;

		public BlufiClient () { central = new CBCentralManager (this); }

		[Export ("blufiDelegate")] public NSObject BlufiDelegate { get; set; }
		[Export ("centralManagerDelete")] public CBCentralManagerDelegate CentralManagerDelete { get; set; }
		[Export ("peripheralDelegate")] public CBPeripheralDelegate PeripheralDelegate { get; set; }
		[Export ("postPackageLengthLimit")] public nint PostPackageLengthLimit { get; set; }

		[Export ("connect:")]
		public void Connect (string identifier)
		{
			Close ();
			peripheral = central.RetrievePeripheral (identifier);
			if (peripheral == null) {
				Answer ("blufi:gattPrepared:service:writeChar:notifyChar:", Blufi.Failed, null, null, null);
				return;
			}
			peripheral.Delegate = new Listener (this);
			central.ConnectPeripheral (peripheral);
		}

		public override void ConnectedPeripheral (CBCentralManager central, CBPeripheral peripheral)
		{
			framer = new BlufiFramer (Blufi.Output);
			notifications.Clear ();
			var service = peripheral.Services.FirstOrDefault (s => s.UUID == Blufi.ServiceUuid);
			writeChar = service?.Characteristics.FirstOrDefault (c => c.UUID == Blufi.WriteUuid);
			var notifyChar = service?.Characteristics.FirstOrDefault (c => c.UUID == Blufi.NotifyUuid);
			CentralManagerDelete?.ConnectedPeripheral (central, peripheral);
			Answer ("blufi:gattPrepared:service:writeChar:notifyChar:", writeChar != null && notifyChar != null ? Blufi.Success : Blufi.Failed, service, writeChar, notifyChar);
		}

		public override void DisconnectedPeripheral (CBCentralManager central, CBPeripheral peripheral)
		{
			writeChar = null;
			CentralManagerDelete?.DisconnectedPeripheral (central, peripheral);
		}

		[Export ("close")]
		public void Close ()
		{
			if (peripheral != null)
				central.CancelPeripheralConnection (peripheral);
		}

		[Export ("negotiateSecurity")]
		public void NegotiateSecurity ()
		{
			ecdh = ECDiffieHellman.Create ();
			if (!Post (Blufi.Neg, ecdh.ExportSubjectPublicKeyInfo ()))
				Answer ("blufi:didNegotiateSecurity:", Blufi.WriteFailed);
			Flush ();
		}

		// SetOpMode, then the SoftAP fields, then the station fields and ConnectWiFi, which the device answers with its state.
		[Export ("configure:")]
		public void Configure (BlufiConfigureParams configuration)
		{
			bool posted = Post (Blufi.SetOpMode, new [] { (byte) configuration.OpMode });
			if (posted && (configuration.OpMode & 2) != 0) {
				Post (Blufi.SoftAPSsid, configuration.SoftApSsid);
				Post (Blufi.SoftAPPassword, configuration.SoftApPassword);
				Post (Blufi.SoftAPMaxConnection, new [] { (byte) configuration.SoftApMaxConnection });
				Post (Blufi.SoftAPAuthMode, new [] { (byte) configuration.SoftApSecurity });
				Post (Blufi.SoftAPChannel, new [] { (byte) configuration.SoftApChannel });
			}
			if (posted && (configuration.OpMode & 1) != 0) {
				Post (Blufi.StaBssid, configuration.StaBssid);
				Post (Blufi.StaSsid, configuration.StaSsid);
				Post (Blufi.StaPassword, configuration.StaPassword);
				Post (Blufi.ConnectWiFi, new byte [0]);
			}
			Answer ("blufi:didPostConfigureParams:", posted ? Blufi.Success : Blufi.WriteFailed);
			Flush ();
		}

		[Export ("requestDeviceStatus")]
		public void RequestDeviceStatus () => Request (Blufi.GetWiFiStatus, "blufi:didReceiveDeviceStatusResponse:status:");

		[Export ("requestDeviceVersion")]
		public void RequestDeviceVersion () => Request (Blufi.GetVersion, "blufi:didReceiveDeviceVersionResponse:status:");

		[Export ("requestDeviceScan")]
		public void RequestDeviceScan () => Request (Blufi.GetWiFiList, "blufi:didReceiveDeviceScanResponse:status:");

		[Export ("postCustomData:")]
		public void PostCustomData (NSData data)
		{
			Answer ("blufi:didPostCustomData:status:", data, Post (Blufi.CustomData, data.ToArray ()) ? Blufi.Success : Blufi.WriteFailed);
			Flush ();
		}

		[Export ("requestCloseConnection")]
		public void RequestCloseConnection () => Post (Blufi.CloseConnection, new byte [0]);

		void Request (int type, string selector)
		{
			if (!Post (type, new byte [0]))
				Answer (selector, null, Blufi.WriteFailed);
			Flush ();
		}

		bool Post (int type, string text) => text == null || Post (type, Encoding.UTF8.GetBytes (text));

		bool Post (int type, byte [] data)
		{
			if (writeChar == null)
				return false;
			foreach (var packet in framer.Encode (type, data, (int) PostPackageLengthLimit))
				peripheral.WriteValue (NSData.FromArray (packet), writeChar);
			return true;
		}

		object Answer (string selector, params object [] args) =>
			BlufiDelegate == null ? null : Runtime.objc_msgSend (BlufiDelegate.Handle, Selector.GetHandle (selector), args.Prepend (this).ToArray ());

		// The notifications that arrived during a request, each whole frame offered to the delegate raw first.
		void Flush ()
		{
			while (notifications.Count > 0) {
				(int Type, byte [] Data)? frame;
				try {
					frame = framer.Decode (notifications.Dequeue ());
				} catch (InvalidDataException) {
					Answer ("blufi:didReceiveError:", (nint) Blufi.InvalidData);
					continue;
				}
				if (frame is { } f && Answer ("blufi:gattNotification:packageType:subType:", NSData.FromArray (f.Data), f.Type & 3, (uint) f.Type >> 2) is not true)
					Parse (f.Type, f.Data);
			}
		}

		void Parse (int type, byte [] data)
		{
			switch (type) {
			case Blufi.Neg:
				framer.Agree (ecdh, data);
				Post (Blufi.SetSecurityMode, new byte [] { 3 });
				framer.Secure = true;
				Answer ("blufi:didNegotiateSecurity:", Blufi.Success);
				break;
			case Blufi.WiFiConnectionState:
				Answer ("blufi:didReceiveDeviceStatusResponse:status:", BlufiStatusResponse.Parse (data), Blufi.Success);
				break;
			case Blufi.Version:
				Answer ("blufi:didReceiveDeviceVersionResponse:status:", new BlufiVersionResponse { BigVer = data [0], SmallVer = data [1] }, Blufi.Success);
				break;
			case Blufi.WiFiList:
				var results = new List<BlufiScanResponse> ();
				for (int i = 0; i < data.Length; i += 1 + data [i])
					results.Add (new BlufiScanResponse { Type = Blufi.ScanTypeWiFi, Rssi = (sbyte) data [i + 1], Ssid = Encoding.UTF8.GetString (data, i + 2, data [i] - 1) });
				Answer ("blufi:didReceiveDeviceScanResponse:status:", NSArray.FromNSObjects (results.ToArray ()), Blufi.Success);
				break;
			case Blufi.Error:
				Answer ("blufi:didReceiveError:", (nint) data [0]);
				break;
			case Blufi.CustomData:
				Answer ("blufi:didReceiveCustomData:status:", NSData.FromArray (data), Blufi.Success);
				break;
			}
		}

		sealed class Listener : CBPeripheralDelegate {
			readonly BlufiClient client;

			public Listener (BlufiClient client) { this.client = client; }

			public override void UpdatedCharacterteristicValue (CBPeripheral peripheral, CBCharacteristic characteristic)
			{
				client.notifications.Enqueue (characteristic.Value.ToArray ());
				client.PeripheralDelegate?.UpdatedCharacterteristicValue (peripheral, characteristic);
			}
		}
	}
}
