/*
 * Declares the managed binding for a native BLE scanning class, plus unsigned enums whose values
 * must match the native constants. A scan starts through the instance returned by the static
 * Share, and StartScan hands each found ESPPeripheral to an FBYBleDeviceBackBlock callback. The
 * BleScanSuccessBlock property holds a callback of the same type.
 */
using System;
using CoreFoundation;
using Foundation;
using ObjCRuntime;
namespace RenraVex
{
    delegate void FBYBleDeviceBackBlock (ESPPeripheral arg0);

    // @interface RalnoLio : NSObject
    [BaseType (typeof(NSObject))]
    interface RalnoLio  {
        [Static]
        [Export ("share")]
        RalnoLio Share ();

        [Export ("startScan:")]
        void StartScan (FBYBleDeviceBackBlock device);

        [Export ("stopScan")]
        void StopScan ();

        /// <summary>
        /// Copy semantics make the native side copy the block when it is assigned, rather than keep
        /// the caller's block pointer.
        /// </summary>
        [Export ("bleScanSuccessBlock", ArgumentSemantic.Copy)]
        FBYBleDeviceBackBlock BleScanSuccessBlock {get;set;} 
    }

    public enum BlufiStatusCode : uint
    {
        Success = 0,
        Failed = 100,
        /// <summary>
        /// Members after Failed count up implicitly, so InvalidRequest is 101, WriteFailed is 102,
        /// and so on up to Exception at 105.
        /// </summary>
        InvalidRequest,
        WriteFailed,
        InvalidData,
        BLEStateDisable,
        Exception,
    }

    public enum CtrlSubType : uint{

        Ack = 0,

        SetSecurityMode = 1,

        SetOpMode = 2,

        ConnectWiFi = 3,

        DisconnectWiFi = 4,

        GetWiFiStatus = 5,

        Deauthenticate = 6,

        GetVersion = 7,

        CloseConnection = 8,

        GetWiFiList = 9,
    }


    public enum DataDirection : uint{

        Output = 0,

        Input = 1,
    }


    public enum DataSubType : uint{

        Neg = 0,

        StaBssid= 1,

        StaSsid= 2,

        StaPassword= 3,

        SoftAPSsid = 4,

        SoftAPPassword = 5,

        SoftAPMaxConnection = 6,

        SoftAPAuthMode = 7,

        SoftAPChannel = 8,

        UserName = 9,

        CACertification = 10,

        ClentCertification = 11,

        ServerCertification = 12,

        ClientPrivateKey = 13,

        ServerPrivateKey = 14,

        WiFiConnectionState = 15,

        Version = 16,

        WiFiList = 17,

        Error = 18,

        CustomData = 19,
    }

    public enum OpMode : uint{

        Null = 0,

        Sta = 1,

        SoftAP = 2,

        StaSoftAP = 3,
    }


    public enum PackageType : uint
    {
        Ctrl = 0,
        Data = 1,
    }

    public enum SoftAPSecurity : uint
    {
        Open = 0,
        /// <summary>
        /// Members count up implicitly from Open = 0, so Wep is 1 and Unknown is 5.
        /// </summary>
        Wep,
        Wpa,
        Wpa2,
        Wpawpa2,
        Unknown,
    }

}
