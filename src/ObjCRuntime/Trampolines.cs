using System;
using System.Runtime.InteropServices;

using Foundation;
using ObjCRuntime;
using CoreMedia;

#if !MONOMAC
using AVFoundation;
using UIKit;
#endif

namespace ObjCRuntime {

	[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
	internal static class Trampolines {

	[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
	[UserDelegateType (typeof (global::RenraVex.FBYBleDeviceBackBlock))]
	internal unsafe delegate void DFBYBleDeviceBackBlock (IntPtr block, IntPtr arg0);
	internal static class SDFBYBleDeviceBackBlock {
		[MonoPInvokeCallback (typeof (DFBYBleDeviceBackBlock))]
		static unsafe void Invoke (IntPtr block, IntPtr arg0)
		{
			var del = (global::RenraVex.FBYBleDeviceBackBlock) (((BlockLiteral *) block)->Target);
			if (del != null)
				del (global::ObjCRuntime.Runtime.GetNSObject<global::RenraVex.ESPPeripheral> (arg0)!);
		}

		internal static readonly DFBYBleDeviceBackBlock Handler = Invoke;
	}

	internal sealed class NIDFBYBleDeviceBackBlock : TrampolineBlockBase {
		DFBYBleDeviceBackBlock invoker;

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe NIDFBYBleDeviceBackBlock (BlockLiteral *block) : base (block)
		{
			invoker = block->GetDelegateForBlock<DFBYBleDeviceBackBlock> ();
		}

		[Preserve (Conditional = true)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static unsafe global::RenraVex.FBYBleDeviceBackBlock? Create (IntPtr block)
		{
			if (block == IntPtr.Zero)
				return null;
			var del = (global::RenraVex.FBYBleDeviceBackBlock?) TrampolineBlockBase.GetExistingManagedDelegate (block);
			return del ?? new global::RenraVex.FBYBleDeviceBackBlock (new NIDFBYBleDeviceBackBlock ((BlockLiteral *) block).Invoke);
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		void Invoke (global::RenraVex.ESPPeripheral arg0)
		{
			invoker (BlockPointer, arg0 is null ? IntPtr.Zero : arg0.Handle);
		}
	}
	}
}
