// Stand-in for CoreBluetooth: an in-process air on which device stand-ins advertise, scanned and connected by a central.
using Foundation;

namespace CoreBluetooth {
	/// <summary>
	/// Peripherals advertise into one static list that all centrals share, and scans, connects and
	/// notifications call the delegates at once on the caller's thread, unlike CoreBluetooth, which
	/// calls them later on its own queue.
	/// </summary>
	public class CBCharacteristic : NSObject {
		public CBCharacteristic (string uuid) { UUID = uuid; }
		public string UUID { get; }
		public NSData Value { get; internal set; }
	}

	public class CBService : NSObject {
		public CBService (string uuid, params CBCharacteristic [] characteristics) { UUID = uuid; Characteristics = characteristics; }
		public string UUID { get; }
		public CBCharacteristic [] Characteristics { get; }
	}

	public class CBPeripheral : NSObject {
		internal readonly int Rssi;
		internal CBCentralManager Central;
		internal Action Connected;
		internal Action<byte []> Written;

		public CBPeripheral (string name, int rssi, params CBService [] services) { Name = name; Rssi = rssi; Services = services; }
		public string Name { get; }
		public NSUuid Identifier { get; } = new NSUuid ();
		public CBService [] Services { get; }
		public CBPeripheralDelegate Delegate { get; set; }

		/// <summary>
		/// The characteristic is ignored: the bytes go to the one Written handler, unlike
		/// CoreBluetooth, which writes to the characteristic given.
		/// </summary>
		public void WriteValue (NSData value, CBCharacteristic characteristic)
		{
			if (Central != null)
				Written?.Invoke (value.ToArray ());
		}

		// The device side: a notification on one of its characteristics, and dropping the link.
		internal void Notify (CBCharacteristic characteristic, byte [] value)
		{
			characteristic.Value = NSData.FromArray (value);
			if (Central != null)
				Delegate?.UpdatedCharacterteristicValue (this, characteristic);
		}

		internal void Drop () => Central?.CancelPeripheralConnection (this);
	}

	public class CBCentralManagerDelegate : NSObject {
		public virtual void DiscoveredPeripheral (CBCentralManager central, CBPeripheral peripheral, int rssi) { }
		public virtual void ConnectedPeripheral (CBCentralManager central, CBPeripheral peripheral) { }
		public virtual void DisconnectedPeripheral (CBCentralManager central, CBPeripheral peripheral) { }
	}

	public class CBPeripheralDelegate : NSObject {
		public virtual void UpdatedCharacterteristicValue (CBPeripheral peripheral, CBCharacteristic characteristic) { }
	}

	public class CBCentralManager : NSObject {
		static readonly List<CBPeripheral> air = new ();
		static event Action<CBPeripheral> advertised;

		public CBCentralManager (CBCentralManagerDelegate centralDelegate) { Delegate = centralDelegate; }
		public CBCentralManagerDelegate Delegate { get; }

		public static void Advertise (CBPeripheral peripheral)
		{
			air.Add (peripheral);
			advertised?.Invoke (peripheral);
		}

		public void ScanForPeripherals ()
		{
			StopScan ();
			advertised += Discover;
			air.ToList ().ForEach (Discover);
		}

		public void StopScan () => advertised -= Discover;

		void Discover (CBPeripheral peripheral) => Delegate.DiscoveredPeripheral (this, peripheral, peripheral.Rssi);

		public CBPeripheral RetrievePeripheral (string identifier) => air.Find (p => string.Equals (p.Identifier.AsString (), identifier, StringComparison.OrdinalIgnoreCase));

		public void ConnectPeripheral (CBPeripheral peripheral)
		{
			peripheral.Drop ();
			peripheral.Central = this;
			peripheral.Connected?.Invoke ();
			Delegate.ConnectedPeripheral (this, peripheral);
		}

		public void CancelPeripheralConnection (CBPeripheral peripheral)
		{
			if (peripheral.Central != this)
				return;
			peripheral.Central = null;
			Delegate.DisconnectedPeripheral (this, peripheral);
		}
	}
}
