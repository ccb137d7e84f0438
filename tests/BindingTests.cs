using System.Text;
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
	public bool HandleRaw;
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

public class BindingTests {
	[Fact]
	public void BindingChecksAndExtensionsReachTheOverride ()
	{
		IBlufiDelegate subclass = new Recorder ();
		Assert.Throws<ArgumentNullException> (() => subclass.Blufi_didNegotiateSecurity (null, BlufiStatusCode.Success));
	}
}
