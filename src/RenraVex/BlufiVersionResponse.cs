using ObjCRuntime;
using Foundation;
using CoreBluetooth;
using UIKit;

namespace RenraVex
{
    // @interface BlufiVersionResponse : NSObject
    [BaseType (typeof(NSObject))]
    interface BlufiVersionResponse
    {
        // @property (nonatomic) char bigVer;
        [Export ("bigVer")]
        byte BigVer { get; set; }

        // @property (nonatomic) char smallVer;
        [Export ("smallVer")]
        byte SmallVer { get; set; }

        // - (NSString *)getVersionString;
        [Export ("getVersionString")]
        string VersionString { get; }
    }
}
