// Native library stand-in: the scanner that reports every advertising device as an ESPPeripheral through the block it keeps.
using CoreBluetooth;
using Foundation;
using ObjCRuntime;

namespace BlufiNative {
	[Register ("RalnoLio")]
	public unsafe class RalnoLio : CBCentralManagerDelegate {
		static RalnoLio shared;
		readonly CBCentralManager central;
		IntPtr block;

		public RalnoLio () { central = new CBCentralManager (this); }

		[Export ("share")]
		public static RalnoLio Share () => shared ??= new RalnoLio ();

		[Export ("bleScanSuccessBlock")]
		public IntPtr BleScanSuccessBlock { get => block; set => block = BlockLiteral.Copy (value); }

		[Export ("startScan:")]
		public void StartScan (IntPtr device)
		{
			BleScanSuccessBlock = device;
			central.ScanForPeripherals ();
		}

		[Export ("stopScan")]
		public void StopScan () => central.StopScan ();

		public override void DiscoveredPeripheral (CBCentralManager central, CBPeripheral peripheral, int rssi)
		{
			var device = new ESPPeripheral ();
			device.InitWithPeripheral (peripheral);
			device.Rssi = rssi;
			if (block != IntPtr.Zero)
				((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, void>) ((BlockLiteral*) block)->Invoke) (block, device.Handle);
		}
	}

	[Register ("ESPPeripheral")]
	public class ESPPeripheral : NSObject {
		[Export ("initWithPeripheral:")]
		public IntPtr InitWithPeripheral (CBPeripheral peripheral)
		{
			Peripheral = peripheral;
			Name = peripheral.Name;
			Uuid = peripheral.Identifier;
			return Handle;
		}

		[Export ("peripheral")] public CBPeripheral Peripheral { get; set; }
		[Export ("name")] public string Name { get; set; }
		[Export ("uuid")] public NSUuid Uuid { get; set; }
		[Export ("rssi")] public int Rssi { get; set; }
	}
}
