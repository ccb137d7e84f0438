// Stand-in for the binding generator: reads the API definitions (AdditionalFiles) with Roslyn's syntax tree and writes,
// per file, their enums and delegates and a class for each [BaseType] interface, every call through objc_msgSend.
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

/// <summary>
/// Runs as a Roslyn incremental generator over AdditionalFiles, whereas the real bgen is a separate
/// command-line tool that compiles the API definition and reflects over it.
/// </summary>
[Generator]
public class BindingGenerator : IIncrementalGenerator {
	static readonly HashSet<string> numbers = new HashSet<string> { "bool", "byte", "int", "nint", "IntPtr" };

	public void Initialize (IncrementalGeneratorInitializationContext context)
	{
		var trees = context.AdditionalTextsProvider.Where (file => file.Path.EndsWith (".cs"))
			.Select ((file, token) => CSharpSyntaxTree.ParseText (file.GetText (token).ToString (), path: file.Path)).Collect ();
		context.RegisterSourceOutput (trees, Generate);
	}

	static void Generate (SourceProductionContext context, ImmutableArray<SyntaxTree> trees)
	{
		var nodes = trees.SelectMany (tree => tree.GetRoot ().DescendantNodes ()).ToList ();
		var enums = new HashSet<string> (nodes.OfType<EnumDeclarationSyntax> ().Select (e => e.Identifier.Text));
		var blocks = new HashSet<string> (nodes.OfType<DelegateDeclarationSyntax> ().Select (d => d.Identifier.Text));

		string Result (string type, string call) =>
			type == "string" ? $"NSString.FromHandle ((IntPtr) {call})"
			: numbers.Contains (type) ? $"({type}) {call}"
			: enums.Contains (type) ? $"({type}) Enum.ToObject (typeof ({type}), {call})"
			: blocks.Contains (type) ? $"Trampolines.NID{type}.Create ((IntPtr) {call})"
			: $"Runtime.GetNSObject<{type}> ((IntPtr) {call})";

		// A parameter of a delegate type passes as a block set up with its trampoline.
		string Body (string receiver, string selector, string returns, IEnumerable<(string Name, string Type)> parameters)
		{
			string setup = "", cleanup = "", args = "";
			foreach (var (name, type) in parameters) {
				if (blocks.Contains (type)) {
					setup += $"BlockLiteral block__{name} = default; block__{name}.SetupBlock (Trampolines.SD{type}.Handler, {name}); ";
					cleanup += $" block__{name}.CleanupBlock ();";
					args += $", {name} == null ? IntPtr.Zero : (IntPtr) (&block__{name})";
				} else
					args += ", " + name;
			}
			var call = $"Runtime.objc_msgSend ({receiver}, Selector.GetHandle (\"{selector}\"){args})";
			return returns == "void" ? $"{setup}{call};{cleanup}" : $"{setup}var ret__ = {Result (returns, call)};{cleanup} return ret__;";
		}

		foreach (var tree in trees) {
			var root = (CompilationUnitSyntax) tree.GetRoot ();
			var text = new StringBuilder ();
			foreach (var name in new [] { "System", "Foundation", "ObjCRuntime" }.Union (root.Usings.Select (u => u.Name.ToString ())))
				text.AppendLine ($"using {name};");
			foreach (var ns in root.Members.OfType<BaseNamespaceDeclarationSyntax> ()) {
				text.AppendLine ($"namespace {ns.Name} {{");
				foreach (var member in ns.Members) {
					if (member is EnumDeclarationSyntax)
						text.AppendLine (member.ToFullString ());
					else if (member is DelegateDeclarationSyntax)
						text.AppendLine ("public " + member.WithoutLeadingTrivia ().ToFullString ());
					else if (member is InterfaceDeclarationSyntax type && Attribute (type, "BaseType") is AttributeSyntax baseType && Attribute (type, "Protocol") == null) {
						var name = type.Identifier.Text;
						text.AppendLine ($"[Register (\"{name}\", true)]");
						text.AppendLine ($"public unsafe class {name} : {((TypeOfExpressionSyntax) baseType.ArgumentList.Arguments [0].Expression).Type} {{");
						text.AppendLine ($"static readonly IntPtr class_ptr = Class.GetHandle (\"{name}\");");
						text.AppendLine ("public override IntPtr ClassHandle => class_ptr;");
						text.AppendLine ($"[Export (\"init\")] public {name} () : base (NSObjectFlag.Empty) {{ InitializeHandle ((IntPtr) Runtime.objc_msgSend (Handle, Selector.GetHandle (\"init\")), \"init\"); }}");
						text.AppendLine ($"protected internal {name} (IntPtr handle) : base (handle) {{ }}");
						foreach (var m in type.Members)
							text.AppendLine (Member (name, m));
						text.AppendLine ("}");
					}
				}
				text.AppendLine ("}");
			}
			context.AddSource (Path.GetFileNameWithoutExtension (tree.FilePath) + ".g.cs", text.ToString ());
		}

		string Member (string owner, MemberDeclarationSyntax member)
		{
			var wrap = Attribute (member, "Wrap");
			var export = Attribute (member, "Export");
			var selector = Argument (export ?? wrap);
			bool isStatic = Attribute (member, "Static") != null;
			var receiver = isStatic ? "class_ptr" : "Handle";
			var modifiers = isStatic ? "public static" : "public virtual";
			if (member is PropertyDeclarationSyntax property) {
				var type = property.Type.ToString ();
				bool settable = property.AccessorList.Accessors.Any (a => a.Keyword.Text == "set");
				if (wrap != null)
					return $"public {type} {property.Identifier} {{ get {{ return {selector} as {type}; }}" + (settable ? $" set {{ {selector} = value; }} }}" : " }");
				var setter = $"set{char.ToUpper (selector [0])}{selector.Substring (1)}:";
				return $"{modifiers} {type} {property.Identifier} {{ [Export (\"{selector}\")] get {{ {Body (receiver, selector, type, new (string, string) [0])} }}"
					+ (settable ? $" [Export (\"{setter}\")] set {{ {Body (receiver, setter, "void", new [] { ("value", type) })} }} }}" : " }");
			}
			var method = (MethodDeclarationSyntax) member;
			var parameters = method.ParameterList.Parameters.Select (p => (p.Identifier.ToString (), p.Type.ToString ())).ToList ();
			var declared = string.Join (", ", method.ParameterList.Parameters.Select (p => $"{p.Type} {p.Identifier}"));
			if (method.Identifier.Text == "Constructor")
				return $"[Export (\"{selector}\")] public {owner} ({declared}) : base (NSObjectFlag.Empty) {{ {Body ("Handle", selector, "IntPtr", parameters)} }}"
					.Replace ("return ret__;", $"InitializeHandle (ret__, \"{selector}\");");
			return $"[Export (\"{selector}\")] {modifiers} {method.ReturnType} {method.Identifier} ({declared}) {{ {Body (receiver, selector, method.ReturnType.ToString (), parameters)} }}";
		}
	}

	static AttributeSyntax Attribute (MemberDeclarationSyntax member, string name) =>
		member.AttributeLists.SelectMany (list => list.Attributes).FirstOrDefault (a => a.Name.ToString () == name);

	static string Argument (AttributeSyntax attribute) =>
		((LiteralExpressionSyntax) attribute.ArgumentList.Arguments [0].Expression).Token.ValueText;
}
