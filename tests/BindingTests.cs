/*
 * Drives a BlufiClient end to end against EspDevice peripherals on the in-process Bluetooth air
 * and checks the callbacks it raises. xUnit builds a new BindingTests instance per test, so each
 * test gets a fresh device, Recorder and client, while the static name stays the same for the
 * whole run. Recorder turns each delegate callback into a line of text, so a test can assert on
 * the exact order of events, usually after Connected has cleared the connection lines. Parallel
 * runs are switched off because the air list and the advertising event are static and shared by
 * every central.
 */
using System.Text;
using BlufiDevice;
using CoreBluetooth;
using Foundation;
using RenraVex;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Records every callback as text; the parsed responses are kept as they arrive.
class Recorder : BlufiDelegate {
	public readonly List<string> Calls = new ();
	public BlufiStatusResponse Status;
	public BlufiScanResponse [] Scan;
	/// <summary>
	/// Returned from Blufi_gattNotification; RawHandlerTakesTheFrame sets it to true and then
	/// expects only the raw line, with no version callback after it.
	/// </summary>
	public bool HandleRaw;
	/// <summary>
	/// A failed connect passes null characteristics, so both UUIDs print as empty and the line ends
	/// in two spaces: "prepared Failed  ".
	/// </summary>
	public override void Blufi_gattPrepared (BlufiClient client, BlufiStatusCode status, CBService service, CBCharacteristic writeChar, CBCharacteristic notifyChar) => Calls.Add ($"prepared {status} {writeChar?.UUID} {notifyChar?.UUID}");
	public override bool Blufi_gattNotification (BlufiClient client, NSData data, PackageType pkgType, uint subType) { Calls.Add ($"raw {pkgType} {subType}"); return HandleRaw; }
	public override void Blufi_didNegotiateSecurity (BlufiClient client, BlufiStatusCode status) => Calls.Add ($"security {status}");
	public override void Blufi_didPostConfigureParams (BlufiClient client, BlufiStatusCode status) => Calls.Add ($"configured {status}");
	public override void Blufi_didReceiveDeviceStatusResponse (BlufiClient client, BlufiStatusResponse response, BlufiStatusCode status) { Status = response; Calls.Add ($"status {status}"); }
	public override void Blufi_didReceiveDeviceVersionResponse (BlufiClient client, BlufiVersionResponse response, BlufiStatusCode status) => Calls.Add ($"version {status} {response?.VersionString}");
	public override void Blufi_didReceiveDeviceScanResponse (BlufiClient client, BlufiScanResponse [] scanResults, BlufiStatusCode status) { Scan = scanResults; Calls.Add ($"scan {status}"); }
	public override void Blufi_didReceiveError (BlufiClient client, nint errCode) => Calls.Add ($"error {errCode}");
	public override void Blufi_didPostCustomData (BlufiClient client, NSData data, BlufiStatusCode status) => Calls.Add ($"posted {status}");
	public override void Blufi_didReceiveCustomData (BlufiClient client, NSData data, BlufiStatusCode status) => Calls.Add ("custom " + Encoding.UTF8.GetString (data.ToArray ()));
}

class Events : CBCentralManagerDelegate {
	public readonly List<string> Seen = new ();
	public override void ConnectedPeripheral (CBCentralManager central, CBPeripheral peripheral) => Seen.Add ("connected");
	public override void DisconnectedPeripheral (CBCentralManager central, CBPeripheral peripheral) => Seen.Add ("disconnected");
}

class Updates : CBPeripheralDelegate {
	public readonly List<byte []> Packets = new ();
	public override void UpdatedCharacterteristicValue (CBPeripheral peripheral, CBCharacteristic characteristic) => Packets.Add (characteristic.Value.ToArray ());
}

public class BindingTests {
	/// <summary>
	/// Every test's device shares this name, so the scan test matches its own device by identifier
	/// as well as by name.
	/// </summary>
	static readonly string name = "dev-" + Guid.NewGuid ();
	/// <summary>
	/// The 2 and 7 come back as "V2.7" in the version test; the two access points are what the scan
	/// returns and what the station test joins.
	/// </summary>
	readonly EspDevice device = new (name, -40, 2, 7, new AccessPoint ("home", "secret", -50), new AccessPoint ("office", "letmein", -70));
	readonly Recorder recorder = new ();
	readonly BlufiClient client = new ();

	/// <summary>
	/// The delegate is set before Connect so the prepared callback reaches the recorder; clearing
	/// afterwards makes assertions start with the first request.
	/// </summary>
	BlufiClient Connected ()
	{
		client.BlufiDelegate = recorder;
		client.Connect (device.Identifier);
		recorder.Calls.Clear ();
		return client;
	}

	/// <summary>
	/// The soft-AP values are fixed so that StationJoinsOnlyWithTheRightPassword can read "ap",
	/// "appass", Wpa2, 6 and 3 back from the status.
	/// </summary>
	void Configure (OpMode mode, string ssid, string password) =>
		client.Configure (new BlufiConfigureParams { OpMode = mode, StaSsid = ssid, StaPassword = password, SoftApSsid = "ap", SoftApPassword = "appass", SoftApSecurity = SoftAPSecurity.Wpa2, SoftApChannel = 6, SoftApMaxConnection = 3 });

	[Fact]
	public void BindingChecksAndExtensionsReachTheOverride ()
	{
		// Calls go through the interface to reach the override; a null client throws before the
		// override runs, so only "error 42" is recorded.
		IBlufiDelegate subclass = recorder;
		Assert.Throws<ArgumentNullException> (() => subclass.Blufi_didNegotiateSecurity (null, BlufiStatusCode.Success));
		Assert.Throws<ArgumentNullException> (() => new BlufiScanResponse ().Ssid = null);
		subclass.Blufi_didReceiveError (client, 42);
		Assert.Equal (new [] { "error 42" }, recorder.Calls);
	}

	[Fact]
	public void ConnectPreparesTheServiceOrFails ()
	{
		client.BlufiDelegate = recorder;
		client.Connect (device.Identifier);
		// A fresh Guid matches no advertised peripheral, so this second Connect reports Failed.
		client.Connect (Guid.NewGuid ().ToString ());
		Assert.Equal (new [] { "prepared Success FF01 FF02", "prepared Failed  " }, recorder.Calls);
	}

	[Fact]
	public void SecurityEncryptsDataFramesBothWays ()
	{
		var updates = new Updates ();
		Connected ().PeripheralDelegate = updates;
		client.NegotiateSecurity ();
		// A second negotiation on the same link is expected to succeed again, giving the same raw
		// and security pair.
		client.NegotiateSecurity ();
		client.PostCustomData (NSData.FromArray (Encoding.UTF8.GetBytes ("hello")));
		Assert.Equal (new [] { "raw Data 0", "security Success", "raw Data 0", "security Success", "posted Success", "raw Data 19", "custom hello" }, recorder.Calls);
		// The test requires the low three bits of the second byte of the last notified packet to
		// be set.
		Assert.Equal (0x07, updates.Packets.Last () [1] & 0x07);
	}

	[Fact]
	public void StationJoinsOnlyWithTheRightPassword ()
	{
		Connected ();
		Configure (OpMode.Sta, "office", "wrong");
		Assert.False (recorder.Status.IsStaConnectWiFi);
		Configure (OpMode.StaSoftAP, "office", "letmein");
		// Dropping the raw lines and skipping the first Configure's "configured" and "status" pair
		// leaves only the second Configure's results.
		Assert.Equal (new [] { "configured Success", "status Success" }, recorder.Calls.Where (c => !c.StartsWith ("raw")).Skip (2));
		var status = recorder.Status;
		Assert.True (status.IsStaConnectWiFi);
		Assert.Equal ((OpMode.StaSoftAP, "office", "ap", SoftAPSecurity.Wpa2, 6, 3), (status.OpMode, status.StaSsid, status.SoftApSsid, status.SoftApSecurity, status.SoftApChannel, status.SoftApMaxConnection));
		Assert.Contains ("connected to ssid office", status.StatusInfo);
		Configure (OpMode.SoftAP, "home", "secret");
		client.RequestDeviceStatus ();
		// In SoftAP mode the status is expected to carry no station SSID and to report no Wi-Fi
		// connection, while still returning the soft-AP password.
		Assert.Equal ((OpMode.SoftAP, null, "appass", false), (recorder.Status.OpMode, recorder.Status.StaSsid, recorder.Status.SoftApPassword, recorder.Status.IsStaConnectWiFi));
	}

	[Fact]
	public void VersionAndWiFiScanComeFromTheDevice ()
	{
		// Scanning before any Configure is expected to give the device's WiFiScanError; after
		// configuring Sta, the same request succeeds.
		Connected ().RequestDeviceScan ();
		Configure (OpMode.Sta, "home", "secret");
		client.RequestDeviceVersion ();
		client.RequestDeviceScan ();
		Assert.Equal (new [] { $"error {EspDevice.WiFiScanError}", "version Success V2.7", "scan Success" }, recorder.Calls.Where (c => c.StartsWith ("error") || c.StartsWith ("version") || c.StartsWith ("scan")));
		// Both access points come back in the order given to the device, each with type 1.
		Assert.Equal (new [] { ("home", -50, 1), ("office", -70, 1) }, recorder.Scan.Select (s => (s.Ssid, (int) s.Rssi, s.Type)));
	}

	[Fact]
	public void PacketLengthLimitFragmentsLongData ()
	{
		// A 20-byte limit splits the 400-byte text into many writes; the device must see no write
		// longer than 20 bytes yet echo the full text.
		Connected ().PostPackageLengthLimit = 20;
		var text = string.Concat (Enumerable.Repeat ("0123456789", 40));
		client.PostCustomData (NSData.FromArray (Encoding.UTF8.GetBytes (text)));
		Assert.Equal ("custom " + text, recorder.Calls.Last ());
		Assert.InRange (device.LongestWrite, 1, 20);
	}

	[Fact]
	public void RawHandlerTakesTheFrame ()
	{
		Connected ();
		recorder.HandleRaw = true;
		client.RequestDeviceVersion ();
		Assert.Equal (new [] { "raw Data 16" }, recorder.Calls);
	}

	[Fact]
	public void ClosingDropsTheLinkAndLaterRequestsFail ()
	{
		var events = new Events ();
		// The events recorder catches the central manager's connect and disconnect callbacks.
		client.CentralManagerDelete = events;
		Connected ().RequestCloseConnection ();
		client.NegotiateSecurity ();
		client.RequestDeviceStatus ();
		client.PostCustomData (NSData.FromArray (new byte [] { 1 }));
		client.Connect (device.Identifier);
		client.Close ();
		// After RequestCloseConnection each request fails with WriteFailed, and a new Connect
		// prepares the service again.
		Assert.Equal (new [] { "security WriteFailed", "status WriteFailed", "posted WriteFailed", "prepared Success FF01 FF02" }, recorder.Calls);
		Assert.Equal (new [] { "connected", "disconnected", "connected", "disconnected" }, events.Seen);
	}

	[Fact]
	public void ScanReportsDevicesUntilStopped ()
	{
		var found = new List<(string, int, string)> ();
		var scanner = RalnoLio.Share ();
		// Share is expected to return one instance on every call.
		Assert.Same (scanner, RalnoLio.Share ());
		FBYBleDeviceBackBlock callback = p => found.Add ((p.Name, p.Rssi, p.Uuid.AsString ()));
		scanner.StartScan (callback);
		// Created after StartScan, so this device is expected to be reported as it advertises;
		// "after" comes once the scan has stopped and must not be.
		var late = new EspDevice ("late", -65, 1, 0);
		Assert.Same (callback, scanner.BleScanSuccessBlock);
		scanner.StopScan ();
		new EspDevice ("after", -30, 1, 0);
		Assert.Contains ((name, -40, device.Identifier), found);
		Assert.Contains (("late", -65, late.Identifier), found);
		Assert.DoesNotContain (found, f => f.Item1 == "after");
	}
}
