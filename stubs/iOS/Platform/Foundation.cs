// Stand-in for the iOS host's Foundation: only what the binding, the other stand-ins, the example and the tests call.
using System.Reflection;
using System.Runtime.InteropServices;
using ObjCRuntime;

namespace Foundation {
	/// <summary>
	/// Handles here are GCHandles to managed objects, not Objective-C pointers;
	/// NSString.ReleaseNative frees one where the real method releases a native string.
	/// </summary>
	public enum NSObjectFlag { Empty }

	// An object's handle is a GCHandle to the object that implements it: the registered native class for a wrapper, else itself.
	public class NSObject : INativeObject {
		IntPtr handle;

		public NSObject () : this (NSObjectFlag.Empty) { }

		protected NSObject (NSObjectFlag flag)
		{
			var register = GetType ().GetCustomAttribute<RegisterAttribute> ();
			handle = register is { IsWrapper: true } ? ((NSObject) Activator.CreateInstance (Runtime.NativeClass (register.Name), true)).Handle : GCHandle.ToIntPtr (GCHandle.Alloc (this));
			Runtime.Remember (handle, this);
		}

		protected internal NSObject (IntPtr handle)
		{
			this.handle = handle;
			Runtime.Remember (handle, this);
		}

		public IntPtr Handle => handle;
		/// <summary>
		/// SuperHandle repeats Handle here; the real one points to an objc_super record for calling
		/// the base class.
		/// </summary>
		public IntPtr SuperHandle => handle;
		public virtual IntPtr ClassHandle => IntPtr.Zero;
		protected bool IsDirectBinding { get; set; }

		protected void InitializeHandle (IntPtr handle, string initSelector) => this.handle = handle != IntPtr.Zero ? handle : throw new InvalidOperationException (initSelector + " failed");

		/// <summary>
		/// Dispose is empty here; the real NSObject releases the native object and zeroes Handle.
		/// </summary>
		public void Dispose () { }
	}

	public class NSString : NSObject {
		readonly string value;
		public NSString (string value) { this.value = value; }
		public static string FromHandle (IntPtr handle) => Runtime.GetNSObject<NSString> (handle)?.value;
		public static IntPtr CreateNative (string value) => value == null ? IntPtr.Zero : new NSString (value).Handle;
		public static void ReleaseNative (IntPtr handle) { if (handle != IntPtr.Zero) GCHandle.FromIntPtr (handle).Free (); }
	}

	public class NSData : NSObject {
		byte[] bytes;
		public static NSData FromArray (byte[] bytes) => new NSData { bytes = (byte[]) bytes.Clone () };
		public byte[] ToArray () => (byte[]) bytes.Clone ();
	}

	public class NSArray : NSObject {
		internal IntPtr[] Items;
		public static NSArray FromNSObjects<T> (params T[] items) where T : NSObject => new NSArray { Items = items.Select (item => item.Handle).ToArray () };
	}

	public class NSUuid : NSObject {
		readonly Guid id = Guid.NewGuid ();
		public string AsString () => id.ToString ().ToUpperInvariant ();
	}

	public class ExportAttribute : Attribute {
		public ExportAttribute (string selector, ArgumentSemantic semantic = ArgumentSemantic.Assign) { Selector = selector; }
		public string Selector { get; }
	}

	public class RegisterAttribute : Attribute {
		public RegisterAttribute (string name, bool isWrapper = false) { Name = name; IsWrapper = isWrapper; }
		public string Name { get; }
		public bool IsWrapper { get; }
	}

	public class ModelAttribute : Attribute { }
	public class ProtocolAttribute : Attribute { public string Name { get; set; } public Type WrapperType { get; set; } }
	public class PreserveAttribute : Attribute { public bool Conditional { get; set; } }
	public class You_Should_Not_Call_base_In_This_Method : Exception { }
}

namespace UIKit { public class UIApplication { } }
namespace CoreFoundation { public class CFString { } }
namespace CoreMedia { public class CMTime { } }
namespace AVFoundation { public class AVAsset { } }
