// Runs every call of the binding against two device stand-ins on the in-process air, printing each callback as it arrives.
using System.Text;
using BlufiDevice;
using CoreBluetooth;
using Foundation;
using RenraVex;

// Three arguments are needed: the network name and password configured for the device's station,
// and the text sent as custom data.
if (args.Length != 3) {
	Console.Error.WriteLine ("usage: dotnet run --project example -- <ssid> <password> <custom text>");
	return 1;
}
// Each constructor advertises its device, so no variable is kept. A join succeeds only when the
// arguments match an access point of the device reached, such as HomeNet and sunflower42 on the
// kitchen one.
new EspDevice ("ESP-Kitchen", -48, 1, 4, new AccessPoint ("HomeNet", "sunflower42", -52), new AccessPoint ("Guest", "welcome", -71));
new EspDevice ("ESP-Garage", -77, 2, 1, new AccessPoint ("Workshop", "hammer99", -60));

ESPPeripheral first = null;
var scanner = RalnoLio.Share ();
scanner.StartScan (device => {
	Console.WriteLine ($"found {device.Name}, rssi {device.Rssi}, uuid {device.Uuid.AsString ()}");
	// ??= keeps the first device reported; later ones are only printed.
	first ??= device;
});
scanner.StopScan ();

var printer = new Printer ();
// A limit of 40 bounds every written packet. Once security is on, a data frame has 34 body bytes
// (40 less 4 header and 2 checksum bytes), so 50 bytes of custom text go as 32 bytes plus a 2-byte
// total length, then 18.
var client = new BlufiClient { BlufiDelegate = printer, CentralManagerDelete = new CentralEvents (), PeripheralDelegate = new PeripheralEvents (), PostPackageLengthLimit = 40 };
client.Connect (first.Uuid.AsString ());
// Must follow a successful connect, since posting needs the write characteristic found then; once
// keys agree, the client turns security on for every later data frame.
client.NegotiateSecurity ();
client.RequestDeviceVersion ();
// Station mode posts only the station fields and skips the unset BSSID; the configuration-posted
// line prints before the device's status answer to the join.
client.Configure (new BlufiConfigureParams { OpMode = OpMode.Sta, StaSsid = args [0], StaPassword = args [1] });
client.RequestDeviceStatus ();
client.RequestDeviceScan ();
client.PostCustomData (NSData.FromArray (Encoding.UTF8.GetBytes (args [2])));
Console.WriteLine ("a mistake: connecting to an identifier that no device has");
// With no such peripheral the client reports gatt prepared as failed, with null service and
// characteristics, hence the ?. in Printer.
new BlufiClient { BlufiDelegate = printer }.Connect (Guid.NewGuid ().ToString ());
client.RequestCloseConnection ();
client.Close ();
return 0;

class Printer : BlufiDelegate {
	public override void Blufi_gattPrepared (BlufiClient client, BlufiStatusCode status, CBService service, CBCharacteristic writeChar, CBCharacteristic notifyChar) =>
		Console.WriteLine ($"gatt prepared: {status}, service {service?.UUID}, write {writeChar?.UUID}, notify {notifyChar?.UUID}");
	public override bool Blufi_gattNotification (BlufiClient client, NSData data, PackageType pkgType, uint subType)
	{
		Console.WriteLine ($"  notification: {pkgType} subtype {subType}, {data.ToArray ().Length} bytes");
		// False lets the client go on to parse the frame into one of the callbacks below; true
		// would stop it there.
		return false;
	}
	public override void Blufi_didNegotiateSecurity (BlufiClient client, BlufiStatusCode status) => Console.WriteLine ($"security negotiated: {status}");
	public override void Blufi_didReceiveDeviceVersionResponse (BlufiClient client, BlufiVersionResponse response, BlufiStatusCode status) =>
		Console.WriteLine ($"version: {status} {response?.VersionString} (big {response?.BigVer}, small {response?.SmallVer})");
	public override void Blufi_didPostConfigureParams (BlufiClient client, BlufiStatusCode status) => Console.WriteLine ($"configuration posted: {status}");
	public override void Blufi_didReceiveDeviceStatusResponse (BlufiClient client, BlufiStatusResponse response, BlufiStatusCode status) =>
		Console.Write ($"device status: {status}, station connected to Wi-Fi: {response?.IsStaConnectWiFi}\n{response?.StatusInfo}");
	public override void Blufi_didReceiveDeviceScanResponse (BlufiClient client, BlufiScanResponse [] scanResults, BlufiStatusCode status)
	{
		Console.WriteLine ($"device Wi-Fi scan: {status}");
		foreach (var result in scanResults ?? [])
			Console.WriteLine ($"  {result.Ssid}, rssi {result.Rssi}, type {result.Type}");
	}
	public override void Blufi_didReceiveError (BlufiClient client, nint errCode) => Console.WriteLine ($"device error: {errCode}");
	public override void Blufi_didPostCustomData (BlufiClient client, NSData data, BlufiStatusCode status) => Console.WriteLine ($"custom data posted: {status}");
	public override void Blufi_didReceiveCustomData (BlufiClient client, NSData data, BlufiStatusCode status) =>
		Console.WriteLine ($"custom data received: {status}, \"{Encoding.UTF8.GetString (data.ToArray ())}\"");
}

class CentralEvents : CBCentralManagerDelegate {
	public override void ConnectedPeripheral (CBCentralManager central, CBPeripheral peripheral) => Console.WriteLine ($"connected to {peripheral.Name}");
	public override void DisconnectedPeripheral (CBCentralManager central, CBPeripheral peripheral) => Console.WriteLine ($"disconnected from {peripheral.Name}");
}

class PeripheralEvents : CBPeripheralDelegate {
	public override void UpdatedCharacterteristicValue (CBPeripheral peripheral, CBCharacteristic characteristic) =>
		Console.WriteLine ($"  {characteristic.UUID} updated, {characteristic.Value.ToArray ().Length} bytes");
}
