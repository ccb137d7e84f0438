using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Foundation;
using ObjCRuntime;
using CoreBluetooth;
namespace RenraVex
{
	static public class BlufiDelegate_Extensions {
		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		static public void Blufi_gattPrepared (this IBlufiDelegate This, BlufiClient client, BlufiStatusCode status, CBService service, CBCharacteristic writeChar, CBCharacteristic notifyChar) {
			if (client == null)
				throw new ArgumentNullException ("client");
			IntPtr client__handle__ = client.Handle;
			IntPtr service__handle__ = service == null ? IntPtr.Zero : service.Handle;
			IntPtr writeChar__handle__ = writeChar == null ? IntPtr.Zero : writeChar.Handle;
			IntPtr notifyChar__handle__ = notifyChar == null ? IntPtr.Zero : notifyChar.Handle;
			ApiDefinition.Messaging.void_objc_msgSend_IntPtr_UInt32_IntPtr_IntPtr_IntPtr (This.Handle, Selector.GetHandle ("blufi:gattPrepared:service:writeChar:notifyChar:"), client__handle__, (uint) status, service__handle__, writeChar__handle__, notifyChar__handle__);
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		static public bool Blufi_gattNotification (this IBlufiDelegate This, BlufiClient client, NSData data, PackageType pkgType, uint subType) {
			if (client == null)
				throw new ArgumentNullException ("client");
			if (data == null)
				throw new ArgumentNullException ("data");
			IntPtr client__handle__ = client.Handle;
			IntPtr data__handle__ = data.Handle;
			return ApiDefinition.Messaging.bool_objc_msgSend_IntPtr_IntPtr_UInt32_UInt32 (This.Handle, Selector.GetHandle ("blufi:gattNotification:packageType:subType:"), client__handle__, data__handle__, (uint) pkgType, subType);
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		static public void Blufi_didReceiveError (this IBlufiDelegate This, BlufiClient client, nint errCode) {
			if (client == null)
				throw new ArgumentNullException ("client");
			IntPtr client__handle__ = client.Handle;
			ApiDefinition.Messaging.void_objc_msgSend_IntPtr_nint (This.Handle, Selector.GetHandle ("blufi:didReceiveError:"), client__handle__, errCode);
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		static public void Blufi_didNegotiateSecurity (this IBlufiDelegate This, BlufiClient client, BlufiStatusCode status) {
			if (client == null)
				throw new ArgumentNullException ("client");
			IntPtr client__handle__ = client.Handle;
			ApiDefinition.Messaging.void_objc_msgSend_IntPtr_UInt32 (This.Handle, Selector.GetHandle ("blufi:didNegotiateSecurity:"), client__handle__, (uint) status);
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		static public void Blufi_didPostConfigureParams (this IBlufiDelegate This, BlufiClient client, BlufiStatusCode status) {
			if (client == null)
				throw new ArgumentNullException ("client");
			IntPtr client__handle__ = client.Handle;
			ApiDefinition.Messaging.void_objc_msgSend_IntPtr_UInt32 (This.Handle, Selector.GetHandle ("blufi:didPostConfigureParams:"), client__handle__, (uint) status);
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		static public void Blufi_didReceiveDeviceVersionResponse (this IBlufiDelegate This, BlufiClient client, BlufiVersionResponse response, BlufiStatusCode status) {
			if (client == null)
				throw new ArgumentNullException ("client");
			IntPtr client__handle__ = client.Handle;
			IntPtr response__handle__ = response == null ? IntPtr.Zero : response.Handle;
			ApiDefinition.Messaging.void_objc_msgSend_IntPtr_IntPtr_UInt32 (This.Handle, Selector.GetHandle ("blufi:didReceiveDeviceVersionResponse:status:"), client__handle__, response__handle__, (uint) status);
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		static public void Blufi_didReceiveDeviceStatusResponse (this IBlufiDelegate This, BlufiClient client, BlufiStatusResponse response, BlufiStatusCode status) {
			if (client == null)
				throw new ArgumentNullException ("client");
			IntPtr client__handle__ = client.Handle;
			IntPtr response__handle__ = response == null ? IntPtr.Zero : response.Handle;
			ApiDefinition.Messaging.void_objc_msgSend_IntPtr_IntPtr_UInt32 (This.Handle, Selector.GetHandle ("blufi:didReceiveDeviceStatusResponse:status:"), client__handle__, response__handle__, (uint) status);
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		static public void Blufi_didReceiveDeviceScanResponse (this IBlufiDelegate This, BlufiClient client, BlufiScanResponse[] scanResults, BlufiStatusCode status) {
			if (client == null)
				throw new ArgumentNullException ("client");
			IntPtr client__handle__ = client.Handle;
			var scanResults__ns = scanResults == null ? null : NSArray.FromNSObjects<BlufiScanResponse> (scanResults);
			IntPtr scanResults__handle__ = scanResults == null ? IntPtr.Zero : scanResults__ns.Handle;
			ApiDefinition.Messaging.void_objc_msgSend_IntPtr_IntPtr_UInt32 (This.Handle, Selector.GetHandle ("blufi:didReceiveDeviceScanResponse:status:"), client__handle__, scanResults__handle__, (uint) status);
			if (scanResults__ns != null)
				scanResults__ns.Dispose ();
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		static public void Blufi_didPostCustomData (this IBlufiDelegate This, BlufiClient client, NSData data, BlufiStatusCode status) {
			if (client == null)
				throw new ArgumentNullException ("client");
			if (data == null)
				throw new ArgumentNullException ("data");
			IntPtr client__handle__ = client.Handle;
			IntPtr data__handle__ = data.Handle;
			ApiDefinition.Messaging.void_objc_msgSend_IntPtr_IntPtr_UInt32 (This.Handle, Selector.GetHandle ("blufi:didPostCustomData:status:"), client__handle__, data__handle__, (uint) status);
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		static public void Blufi_didReceiveCustomData (this IBlufiDelegate This, BlufiClient client, NSData data, BlufiStatusCode status) {
			if (client == null)
				throw new ArgumentNullException ("client");
			if (data == null)
				throw new ArgumentNullException ("data");
			IntPtr client__handle__ = client.Handle;
			IntPtr data__handle__ = data.Handle;
			ApiDefinition.Messaging.void_objc_msgSend_IntPtr_IntPtr_UInt32 (This.Handle, Selector.GetHandle ("blufi:didReceiveCustomData:status:"), client__handle__, data__handle__, (uint) status);
		}
	} /* class BlufiDelegate_Extensions */

	internal sealed class BlufiDelegateWrapper : BaseWrapper, IBlufiDelegate {
		[Preserve (Conditional = true)]
		public BlufiDelegateWrapper (IntPtr handle, bool owns)
			: base (handle, owns)
		{
		}
	} /* class BlufiDelegateWrapper */

	[Protocol]
	[Register ("ApiDefinition__RenraVex_BlufiDelegate", false)]
	[Model]
	public class BlufiDelegate : NSObject, IBlufiDelegate {
		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public BlufiDelegate () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = false;
			InitializeHandle (ApiDefinition.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected BlufiDelegate (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = false;
		}

		[CompilerGenerated]
		[BindingImpl (BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal BlufiDelegate (IntPtr handle) : base (handle)
		{
			IsDirectBinding = false;
		}

		[CompilerGenerated]
		[Export ("blufi:didNegotiateSecurity:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual void Blufi_didNegotiateSecurity (BlufiClient client, BlufiStatusCode status)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[CompilerGenerated]
		[Export ("blufi:didPostConfigureParams:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual void Blufi_didPostConfigureParams (BlufiClient client, BlufiStatusCode status)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[CompilerGenerated]
		[Export ("blufi:didPostCustomData:status:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual void Blufi_didPostCustomData (BlufiClient client, NSData data, BlufiStatusCode status)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[CompilerGenerated]
		[Export ("blufi:didReceiveCustomData:status:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual void Blufi_didReceiveCustomData (BlufiClient client, NSData data, BlufiStatusCode status)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[CompilerGenerated]
		[Export ("blufi:didReceiveDeviceScanResponse:status:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual void Blufi_didReceiveDeviceScanResponse (BlufiClient client, BlufiScanResponse[] scanResults, BlufiStatusCode status)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[CompilerGenerated]
		[Export ("blufi:didReceiveDeviceStatusResponse:status:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual void Blufi_didReceiveDeviceStatusResponse (BlufiClient client, BlufiStatusResponse response, BlufiStatusCode status)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[CompilerGenerated]
		[Export ("blufi:didReceiveDeviceVersionResponse:status:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual void Blufi_didReceiveDeviceVersionResponse (BlufiClient client, BlufiVersionResponse response, BlufiStatusCode status)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[CompilerGenerated]
		[Export ("blufi:didReceiveError:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual void Blufi_didReceiveError (BlufiClient client, nint errCode)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[CompilerGenerated]
		[Export ("blufi:gattNotification:packageType:subType:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual bool Blufi_gattNotification (BlufiClient client, NSData data, PackageType pkgType, uint subType)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}

		[CompilerGenerated]
		[Export ("blufi:gattPrepared:service:writeChar:notifyChar:")]
		[BindingImpl (BindingImplOptions.Optimizable)]
		public virtual void Blufi_gattPrepared (BlufiClient client, BlufiStatusCode status, CBService service, CBCharacteristic writeChar, CBCharacteristic notifyChar)
		{
			throw new You_Should_Not_Call_base_In_This_Method ();
		}
	} /* class BlufiDelegate */
}
