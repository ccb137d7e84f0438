using ObjCRuntime;
using Foundation;
using CoreBluetooth;
using UIKit;

namespace RenraVex
{
    // @interface BlufiStatusResponse : NSObject
    [BaseType (typeof(NSObject))]
    interface BlufiStatusResponse
    {
        // @property int staConnectionStatus;
        [Export ("staConnectionStatus")]
        int StaConnectionStatus { get; set; }

        // @property SoftAPSecurity softApSecurity;
        [Export ("softApSecurity", ArgumentSemantic.Assign)]
        SoftAPSecurity SoftApSecurity { get; set; }

        // @property int softApMaxConnection;
        [Export ("softApMaxConnection")]
        int SoftApMaxConnection { get; set; }

        // @property int softApConnectionCount;
        [Export ("softApConnectionCount")]
        int SoftApConnectionCount { get; set; }

        // @property int softApChannel;
        [Export ("softApChannel")]
        int SoftApChannel { get; set; }

        // @property (nonatomic, strong) NSString * softApSsid;
        [Export ("softApSsid", ArgumentSemantic.Strong)]
        string SoftApSsid { get; set; }

        // @property (nonatomic, strong) NSString * softApPassword;
        [Export ("softApPassword", ArgumentSemantic.Strong)]
        string SoftApPassword { get; set; }

        // @property (nonatomic, strong) NSString * staSsid;
        [Export ("staSsid", ArgumentSemantic.Strong)]
        string StaSsid { get; set; }

        // @property (nonatomic, strong) NSString * staPassword;
        [Export ("staPassword", ArgumentSemantic.Strong)]
        string StaPassword { get; set; }

        // @property OpMode opMode;
        [Export ("opMode", ArgumentSemantic.Assign)]
        OpMode OpMode { get; set; }

        // @property (nonatomic, strong) NSString * staBssid;
        [Export ("staBssid", ArgumentSemantic.Strong)]
        string StaBssid { get; set; }

        // - (BOOL)isStaConnectWiFi;
        [Export ("isStaConnectWiFi")]
        bool IsStaConnectWiFi { get; }

        // - (NSString *)getStatusInfo;
        [Export ("getStatusInfo")]
        string StatusInfo { get; }
    }
}
