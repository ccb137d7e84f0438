// Stand-in for the Objective-C runtime as the binding sees it: handles, selectors, classes, one generic objc_msgSend, blocks.
using System.Reflection;
using System.Runtime.InteropServices;
using Foundation;

namespace ObjCRuntime {
	/// <summary>
	/// Selector, class and object handles are GCHandles to managed values, and objc_msgSend
	/// dispatches by reflection over [Export] members of types registered in this assembly instead
	/// of calling into libobjc.
	/// </summary>
	public enum ArgumentSemantic { Assign, Copy, Strong, Weak }
	[Flags] public enum BindingImplOptions { GeneratedCode = 1, Optimizable = 2 }
	public class BindingImplAttribute : Attribute { public BindingImplAttribute (BindingImplOptions options) { } }
	public class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute (Type delegateType) { } }
	public class UserDelegateTypeAttribute : Attribute { public UserDelegateTypeAttribute (Type delegateType) { } }

	public interface INativeObject { IntPtr Handle { get; } }

	public abstract class BaseWrapper : INativeObject {
		/// <summary>
		/// owns is ignored here; the real BaseWrapper retains the handle when owns is false and
		/// releases it when disposed.
		/// </summary>
		protected BaseWrapper (IntPtr handle, bool owns) { Handle = handle; }
		public IntPtr Handle { get; }
	}

	public class Selector {
		public static IntPtr GetHandle (string name) => Runtime.Intern (name, name);
	}

	public class Class {
		internal readonly string Name;
		Class (string name) { Name = name; }
		/// <summary>
		/// Any name gets a handle here, even one that no registered type carries; the real
		/// Class.GetHandle returns IntPtr.Zero for a class the runtime does not know.
		/// </summary>
		public static IntPtr GetHandle (string name) => Runtime.Intern ("+" + name, new Class (name));
	}

	public static class Runtime {
		static readonly Dictionary<string, IntPtr> interned = new ();
		static readonly Dictionary<IntPtr, NSObject> wrappers = new ();
		static readonly Dictionary<string, Type> classes = typeof (Runtime).Assembly.GetTypes ()
			.Where (type => type.IsDefined (typeof (RegisterAttribute), false)).ToDictionary (type => type.GetCustomAttribute<RegisterAttribute> ().Name);

		internal static IntPtr Intern (string key, object value)
		{
			if (!interned.TryGetValue (key, out var handle))
				interned [key] = handle = GCHandle.ToIntPtr (GCHandle.Alloc (value));
			return handle;
		}

		internal static Type NativeClass (string name) => classes [name];

		internal static void Remember (IntPtr handle, NSObject wrapper)
		{
			if (GCHandle.FromIntPtr (handle).Target != wrapper)
				wrappers [handle] = wrapper;
		}

		public static T GetNSObject<T> (IntPtr handle) where T : NSObject => (T) GetNSObject (handle, typeof (T));

		static NSObject GetNSObject (IntPtr handle, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			if (GCHandle.FromIntPtr (handle).Target is NSObject target && type.IsInstanceOfType (target))
				return target;
			if (wrappers.TryGetValue (handle, out var wrapper) && type.IsInstanceOfType (wrapper))
				return wrapper;
			return (NSObject) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle }, null);
		}

		// Finds the method or property accessor exported under the selector (a class handle finds static members) and calls it.
		public static object objc_msgSend (IntPtr receiver, IntPtr selector, params object [] args)
		{
			var target = GCHandle.FromIntPtr (receiver).Target;
			var name = (string) GCHandle.FromIntPtr (selector).Target;
			var type = target is Class c ? classes [c.Name] : target.GetType ();
			var flags = BindingFlags.Public | BindingFlags.NonPublic | (target is Class ? BindingFlags.Static : BindingFlags.Instance);
			var method = type.GetMethods (flags).FirstOrDefault (m => Export (m) == name);
			foreach (var property in type.GetProperties (flags)) {
				var export = Export (property);
				if (export == name)
					method = property.GetMethod;
				else if (export != null && name == "set" + char.ToUpper (export [0]) + export [1..] + ":")
					method = property.SetMethod;
			}
			if (method == null)
				return name == "init" ? receiver : throw new InvalidOperationException ($"{type.Name} does not answer {name}");
			var returns = method.ReturnType;
			if (method.DeclaringType.IsDefined (typeof (ModelAttribute), false))
				return returns == typeof (void) ? null : ToNative (returns.IsValueType ? Activator.CreateInstance (returns) : null);
			var values = method.GetParameters ().Select ((p, i) => Convert (args [i], p.ParameterType)).ToArray ();
			var result = method.Invoke (target is Class ? null : target, BindingFlags.DoNotWrapExceptions, null, values, null);
			return returns == typeof (void) ? null : ToNative (result);
		}

		static string Export (MemberInfo member) => ((ExportAttribute) Attribute.GetCustomAttribute (member, typeof (ExportAttribute)))?.Selector;

		static object ToNative (object value) => value switch {
			null => IntPtr.Zero,
			NSObject o => o.Handle,
			string s => NSString.CreateNative (s),
			Enum e => System.Convert.ChangeType (e, Enum.GetUnderlyingType (e.GetType ())),
			_ => value,
		};

		static object Convert (object value, Type type)
		{
			if (value is NSObject o)
				value = o.Handle;
			if (value == null || type.IsInstanceOfType (value))
				return value;
			if (value is IntPtr handle && !type.IsValueType) {
				if (type == typeof (string))
					return NSString.FromHandle (handle);
				if (!type.IsArray || handle == IntPtr.Zero)
					return GetNSObject (handle, type);
				var items = GetNSObject<NSArray> (handle).Items;
				var array = Array.CreateInstance (type.GetElementType (), items.Length);
				for (int i = 0; i < items.Length; i++)
					array.SetValue (GetNSObject (items [i], type.GetElementType ()), i);
				return array;
			}
			return type.IsEnum ? Enum.ToObject (type, value) : System.Convert.ChangeType (value, type);
		}
	}

	// A block: the trampoline's function pointer and a GCHandle to the user's delegate.
	public unsafe struct BlockLiteral {
		internal IntPtr Invoke;
		IntPtr context;

		public object Target => context == IntPtr.Zero ? null : GCHandle.FromIntPtr (context).Target;

		public void SetupBlock (Delegate trampoline, Delegate userDelegate)
		{
			Invoke = Marshal.GetFunctionPointerForDelegate (trampoline);
			context = GCHandle.ToIntPtr (GCHandle.Alloc (userDelegate));
		}

		public void CleanupBlock () => GCHandle.FromIntPtr (context).Free ();

		public T GetDelegateForBlock<T> () where T : Delegate => Marshal.GetDelegateForFunctionPointer<T> (Invoke);

		// What native code does to keep a block past the call that handed it over (_Block_copy).
		internal static IntPtr Copy (IntPtr block)
		{
			if (block == IntPtr.Zero)
				return block;
			var copy = (BlockLiteral*) Marshal.AllocHGlobal (sizeof (BlockLiteral));
			copy->Invoke = ((BlockLiteral*) block)->Invoke;
			copy->context = GCHandle.ToIntPtr (GCHandle.Alloc (((BlockLiteral*) block)->Target));
			return (IntPtr) copy;
		}
	}

	public abstract unsafe class TrampolineBlockBase {
		protected TrampolineBlockBase (BlockLiteral* block) { BlockPointer = BlockLiteral.Copy ((IntPtr) block); }
		protected IntPtr BlockPointer { get; }
		protected static object GetExistingManagedDelegate (IntPtr block) => ((BlockLiteral*) block)->Target;
	}
}
