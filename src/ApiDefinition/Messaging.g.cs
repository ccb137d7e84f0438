using System;
using ObjCRuntime;

namespace ApiDefinition {
	static partial class Messaging {
		internal static readonly System.Reflection.Assembly this_assembly = typeof (Messaging).Assembly;

		public static IntPtr IntPtr_objc_msgSend (IntPtr receiver, IntPtr selector) => (IntPtr) Runtime.objc_msgSend (receiver, selector);
		public static IntPtr IntPtr_objc_msgSendSuper (IntPtr receiver, IntPtr selector) => (IntPtr) Runtime.objc_msgSend (receiver, selector);
		public static sbyte SByte_objc_msgSend (IntPtr receiver, IntPtr selector) => (sbyte) Runtime.objc_msgSend (receiver, selector);
		public static sbyte SByte_objc_msgSendSuper (IntPtr receiver, IntPtr selector) => (sbyte) Runtime.objc_msgSend (receiver, selector);
		public static int int_objc_msgSend (IntPtr receiver, IntPtr selector) => (int) Runtime.objc_msgSend (receiver, selector);
		public static int int_objc_msgSendSuper (IntPtr receiver, IntPtr selector) => (int) Runtime.objc_msgSend (receiver, selector);
		public static bool bool_objc_msgSend_IntPtr_IntPtr_UInt32_UInt32 (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, UInt32 arg3, UInt32 arg4) => (bool) Runtime.objc_msgSend (receiver, selector, arg1, arg2, arg3, arg4);
		public static void void_objc_msgSend_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1) => Runtime.objc_msgSend (receiver, selector, arg1);
		public static void void_objc_msgSendSuper_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1) => Runtime.objc_msgSend (receiver, selector, arg1);
		public static void void_objc_msgSend_SByte (IntPtr receiver, IntPtr selector, sbyte arg1) => Runtime.objc_msgSend (receiver, selector, arg1);
		public static void void_objc_msgSendSuper_SByte (IntPtr receiver, IntPtr selector, sbyte arg1) => Runtime.objc_msgSend (receiver, selector, arg1);
		public static void void_objc_msgSend_int (IntPtr receiver, IntPtr selector, int arg1) => Runtime.objc_msgSend (receiver, selector, arg1);
		public static void void_objc_msgSendSuper_int (IntPtr receiver, IntPtr selector, int arg1) => Runtime.objc_msgSend (receiver, selector, arg1);
		public static void void_objc_msgSend_IntPtr_UInt32 (IntPtr receiver, IntPtr selector, IntPtr arg1, UInt32 arg2) => Runtime.objc_msgSend (receiver, selector, arg1, arg2);
		public static void void_objc_msgSend_IntPtr_nint (IntPtr receiver, IntPtr selector, IntPtr arg1, nint arg2) => Runtime.objc_msgSend (receiver, selector, arg1, arg2);
		public static void void_objc_msgSend_IntPtr_IntPtr_UInt32 (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, UInt32 arg3) => Runtime.objc_msgSend (receiver, selector, arg1, arg2, arg3);
		public static void void_objc_msgSend_IntPtr_UInt32_IntPtr_IntPtr_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1, UInt32 arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5) => Runtime.objc_msgSend (receiver, selector, arg1, arg2, arg3, arg4, arg5);
	}
}
