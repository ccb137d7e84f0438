using System;
using Foundation;
using CoreBluetooth;
using ObjCRuntime;

namespace RalnoLio
{
    // @protocol BlufiDelegate <NSObject>
    [Protocol, Model]
    [BaseType(typeof(NSObject))]
    interface BlufiDelegate
    {
        // @optional -(void)blufi:(BlufiClient * _Nonnull)client didReceiveDeviceVersionResponse:(NSObject * _Nonnull)response status:(enum BlufiStatusCode)status;
        [Export("blufi:didReceiveDeviceVersionResponse:status:")]
        void Blufi_DidReceiveDeviceVersionResponse(BlufiClient client, NSObject response, BlufiStatusCode status);

        // @optional -(void)blufi:(BlufiClient * _Nonnull)client gattPrepared:(enum BlufiStatusCode)status service:(CBService * _Nullable)service writeChar:(CBCharacteristic * _Nullable)writeChar notifyChar:(CBCharacteristic * _Nullable)notifyChar;
        [Export("blufi:gattPrepared:service:writeChar:notifyChar:")]
        void Blufi_GattPrepared(BlufiClient client, BlufiStatusCode status, CBService? service, CBCharacteristic? writeChar, CBCharacteristic? notifyChar);

        // @optional -(void)blufi:(BlufiClient * _Nonnull)client didNegotiateSecurity:(enum BlufiStatusCode)status;
        [Export("blufi:didNegotiateSecurity:")]
        void Blufi_DidNegotiateSecurity(BlufiClient client, BlufiStatusCode status);

        // @optional -(void)blufi:(BlufiClient * _Nonnull)client didReceiveError:(NSInteger)errCode;
        [Export("blufi:didReceiveError:")]
        void Blufi_DidReceiveError(BlufiClient client, nint errCode);

        // @optional -(void)blufi:(BlufiClient * _Nonnull)client didPostConfigureParams:(enum BlufiStatusCode)status;
        [Export("blufi:didPostConfigureParams:")]
        void Blufi_DidPostConfigureParams(BlufiClient client, BlufiStatusCode status);

        // @optional -(void)blufi:(BlufiClient * _Nonnull)client didPostCustomData:(NSData * _Nonnull)data status:(enum BlufiStatusCode)status;
        [Export("blufi:didPostCustomData:status:")]
        void Blufi_DidPostCustomData(BlufiClient client, NSData data, BlufiStatusCode status);

        // @optional -(void)blufi:(BlufiClient * _Nonnull)client didReceiveDeviceStatusResponse:(NSObject * _Nonnull)response status:(enum BlufiStatusCode)status;
        [Export("blufi:didReceiveDeviceStatusResponse:status:")]
        void Blufi_DidReceiveDeviceStatusResponse(BlufiClient client, NSObject response, BlufiStatusCode status);

        // @optional -(void)blufi:(BlufiClient * _Nonnull)client didReceiveDeviceScanResponse:(NSArray * _Nonnull)scanResults status:(enum BlufiStatusCode)status;
        [Export("blufi:didReceiveDeviceScanResponse:status:")]
        void Blufi_DidReceiveDeviceScanResponse(BlufiClient client, NSObject[] scanResults, BlufiStatusCode status);

        // @optional -(void)blufi:(BlufiClient * _Nonnull)client didReceiveCustomData:(NSData * _Nonnull)data status:(enum BlufiStatusCode)status;
        [Export("blufi:didReceiveCustomData:status:")]
        void Blufi_DidReceiveCustomData(BlufiClient client, NSData data, BlufiStatusCode status);

        // @optional -(_Bool)blufi:(BlufiClient * _Nonnull)client gattNotification:(NSData * _Nonnull)data packageType:(NSObject * _Nonnull)pkgType subType:(NSObject * _Nonnull)subType;
        [Export("blufi:gattNotification:packageType:subType:")]
        bool Blufi_GattNotification(BlufiClient client, NSData data, NSObject pkgType, NSObject subType);
    }

    // typedef uint32_t BlufiStatusCode;
    enum BlufiStatusCode : uint
    {
        /// <summary>
        /// Zero is the only success value; every failure code starts at 100, so a check for success
        /// has to compare with zero rather than test a range.
        /// </summary>
        Success = 0,
        /// <summary>
        /// The failure codes run from 100 to 105 without gaps, and the underlying type is uint to
        /// match the native uint32_t typedef. Any value added here must also fit in 32 bits
        /// unsigned.
        /// </summary>
        Failed = 100,
        InvalidRequest = 101,
        /// <summary>
        /// This code is set apart from InvalidRequest and InvalidData, so a caller can tell a
        /// rejected request or bad payload from a write that did not go through.
        /// </summary>
        WriteFailed = 102,
        InvalidData = 103,
        /// <summary>
        /// This code covers Bluetooth being switched off, which the caller may want to treat
        /// differently from a protocol failure, for example by asking the user to turn it on.
        /// </summary>
        BLEStateDisable = 104,
        /// <summary>
        /// Exception is the highest value defined.
        /// </summary>
        Exception = 105
    }
}
