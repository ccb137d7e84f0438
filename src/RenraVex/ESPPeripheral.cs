using System;
using ObjCRuntime;
using Foundation;
using CoreBluetooth;
using UIKit;

namespace RenraVex
{
    // @interface ESPPeripheral : NSObject
    [BaseType (typeof(NSObject))]
    interface ESPPeripheral
    {
        // -(instancetype)initWithPeripheral:(CBPeripheral *)peripheral;
        [Export ("initWithPeripheral:")]
        IntPtr Constructor (CBPeripheral peripheral);

        // @property (nonatomic, strong) CBPeripheral * peripheral;
        [Export ("peripheral", ArgumentSemantic.Strong)]
        CBPeripheral Peripheral { get; set; }

        // @property (nonatomic, strong) NSString * name;
        [Export ("name", ArgumentSemantic.Strong)]
        string Name { get; set; }

        // @property (nonatomic, strong) NSUUID * uuid;
        [Export ("uuid", ArgumentSemantic.Strong)]
        NSUuid Uuid { get; set; }

        // @property (nonatomic) int rssi;
        [Export ("rssi")]
        int Rssi { get; set; }
    }
}
