using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Foundation;
using ObjCRuntime;
namespace RenraVex
{
	[Register ("BlufiScanResponse", true)]
	public class BlufiScanResponse : NSObject {
		static readonly IntPtr class_ptr = Class.GetHandle ("BlufiScanResponse");

		public override IntPtr ClassHandle {
			get { return class_ptr; }
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public BlufiScanResponse () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = (GetType ().Assembly == ApiDefinition.Messaging.this_assembly);
			if (IsDirectBinding) {
				InitializeHandle (ApiDefinition.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (ApiDefinition.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected BlufiScanResponse (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = (GetType ().Assembly == ApiDefinition.Messaging.this_assembly);
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal BlufiScanResponse (IntPtr handle) : base (handle)
		{
			IsDirectBinding = (GetType ().Assembly == ApiDefinition.Messaging.this_assembly);
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual sbyte Rssi {
			[Export ("rssi")] get {
				if (IsDirectBinding) {
					return ApiDefinition.Messaging.SByte_objc_msgSend (this.Handle, Selector.GetHandle ("rssi"));
				} else {
					return ApiDefinition.Messaging.SByte_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("rssi"));
				}
			}
			[Export ("setRssi:")] set {
				if (IsDirectBinding) {
					ApiDefinition.Messaging.void_objc_msgSend_SByte (this.Handle, Selector.GetHandle ("setRssi:"), value);
				} else {
					ApiDefinition.Messaging.void_objc_msgSendSuper_SByte (this.SuperHandle, Selector.GetHandle ("setRssi:"), value);
				}
			}
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual string Ssid {
			[Export ("ssid", ArgumentSemantic.Copy)] get {
				if (IsDirectBinding) {
					return NSString.FromHandle (ApiDefinition.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("ssid")));
				} else {
					return NSString.FromHandle (ApiDefinition.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("ssid")));
				}
			}
			[Export ("setSsid:", ArgumentSemantic.Copy)] set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var valuePointer = NSString.CreateNative (value);
				if (IsDirectBinding) {
					ApiDefinition.Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setSsid:"), valuePointer);
				} else {
					ApiDefinition.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setSsid:"), valuePointer);
				}
				NSString.ReleaseNative (valuePointer);
			}
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual int Type {
			[Export ("type")] get {
				if (IsDirectBinding) {
					return ApiDefinition.Messaging.int_objc_msgSend (this.Handle, Selector.GetHandle ("type"));
				} else {
					return ApiDefinition.Messaging.int_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("type"));
				}
			}
			[Export ("setType:")] set {
				if (IsDirectBinding) {
					ApiDefinition.Messaging.void_objc_msgSend_int (this.Handle, Selector.GetHandle ("setType:"), value);
				} else {
					ApiDefinition.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, Selector.GetHandle ("setType:"), value);
				}
			}
		}
	} /* class BlufiScanResponse */
}
