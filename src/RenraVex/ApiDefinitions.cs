using System;

using ObjCRuntime;
using Foundation;
using UIKit;
using CoreBluetooth;

namespace RenraVex
{
	// @interface BlufiClient : NSObject
	[BaseType (typeof(NSObject))]
	interface BlufiClient
	{
		// @property (nonatomic, weak) id<CBCentralManagerDelegate> _Nullable centralManagerDelete;
		[NullAllowed, Export ("centralManagerDelete", ArgumentSemantic.Weak)]
		CBCentralManagerDelegate CentralManagerDelete { get; set; }

		// @property (nonatomic) NSInteger postPackageLengthLimit;
		[Export ("postPackageLengthLimit")]
		nint PostPackageLengthLimit { get; set; }

		// @property (nonatomic, weak) id<BlufiDelegate> _Nullable weakBlufiDelegate;
		[NullAllowed, Export ("blufiDelegate", ArgumentSemantic.Weak)]
		NSObject WeakBlufiDelegate { get; set; }

		// @property (readwrite, nonatomic) id<BlufiDelegate> _Nullable blufiDelegate;
		// @dynamic blufiDelegate;
		[Wrap ("WeakBlufiDelegate"), NullAllowed]
		BlufiDelegate BlufiDelegate { get; set; }

		// @property (nonatomic, weak) id<CBPeripheralDelegate> _Nullable weakPeripheralDelegate;
		[NullAllowed, Export ("peripheralDelegate", ArgumentSemantic.Weak)]
		NSObject WeakPeripheralDelegate { get; set; }

		// @property (readwrite, nonatomic) id<CBPeripheralDelegate> _Nullable peripheralDelegate;
		// @dynamic peripheralDelegate;
		[Wrap ("WeakPeripheralDelegate"), NullAllowed]
		CBPeripheralDelegate PeripheralDelegate { get; set; }

		// -(void)close;
		[Export ("close")]
		void Close ();

		// -(void)configure:(BlufiConfigureParams * _Nonnull)params;
		[Export ("configure:")]
		void Configure (BlufiConfigureParams @params);

		// -(void)connect:(NSString * _Nonnull)identifier;
		[Export ("connect:")]
		void Connect (string identifier);

		// -(void)negotiateSecurity;
		[Export ("negotiateSecurity")]
		void NegotiateSecurity ();

		// -(void)postCustomData:(NSData * _Nonnull)data;
		[Export ("postCustomData:")]
		void PostCustomData (NSData data);

		// -(void)requestCloseConnection;
		[Export ("requestCloseConnection")]
		void RequestCloseConnection ();

		// -(void)requestDeviceScan;
		[Export ("requestDeviceScan")]
		void RequestDeviceScan ();

		// -(void)requestDeviceStatus;
		[Export ("requestDeviceStatus")]
		void RequestDeviceStatus ();

		// -(void)requestDeviceVersion;
		[Export ("requestDeviceVersion")]
		void RequestDeviceVersion ();
	}

	// @interface BlufiConfigureParams : NSObject
	[BaseType (typeof(NSObject))]
	interface BlufiConfigureParams
	{
		// @property (assign, readwrite, nonatomic) BlufiOpMode_t opMode;
		[Export ("opMode", ArgumentSemantic.Assign)]
		OpMode OpMode { get; set; }

		// @property (nonatomic) NSInteger softApChannel;
		[Export ("softApChannel")]
		nint SoftApChannel { get; set; }

		// @property (nonatomic) NSInteger softApMaxConnection;
		[Export ("softApMaxConnection")]
		nint SoftApMaxConnection { get; set; }

		// @property (strong, nonatomic) NSString * _Nonnull softApPassword;
		[Export ("softApPassword", ArgumentSemantic.Strong)]
		string SoftApPassword { get; set; }

		// @property (assign, nonatomic) BlufiSoftAPSecurity_t softApSecurity;
		[Export ("softApSecurity", ArgumentSemantic.Assign)]
		SoftAPSecurity SoftApSecurity { get; set; }

		// @property (strong, nonatomic) NSString * _Nonnull softApSsid;
		[Export ("softApSsid", ArgumentSemantic.Strong)]
		string SoftApSsid { get; set; }

		// @property (strong, nonatomic) NSString * _Nonnull staBssid;
		[Export ("staBssid", ArgumentSemantic.Strong)]
		string StaBssid { get; set; }

		// @property (strong, nonatomic) NSString * _Nonnull staPassword;
		[Export ("staPassword", ArgumentSemantic.Strong)]
		string StaPassword { get; set; }

		// @property (strong, nonatomic) NSString * _Nonnull staSsid;
		[Export ("staSsid", ArgumentSemantic.Strong)]
		string StaSsid { get; set; }
	}

	// @interface BlufiConstants : NSObject
	[BaseType (typeof(NSObject))]
	interface BlufiConstants
	{
	}
}
