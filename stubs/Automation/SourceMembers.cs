// Stands in for the development environment's automation object model (EnvDTE): what the
// stand-in's code model (FolderDte.cs) holds beside namespaces, types and fields, as 077's ClsModel
// lists it: methods, constructors and destructors with their parameters, properties with their
// accessors, and delegates with their parameters, as the served C# parser (Roslyn) reads them.
// The members the model does not call throw.
using System;
using System.Linq;
using Syntax = Microsoft.CodeAnalysis.CSharp.Syntax;

namespace Elrevia.Automation
{
public abstract class SourceMember : global::EnvDTE.CodeElement
{
	protected readonly string name, fullName;
	protected readonly global::EnvDTE.vsCMElement kind;
	protected readonly FolderItem item;
	protected readonly SourceElements collection;
	protected readonly SourcePoint start, end;

	protected SourceMember(string name, string fullName, global::EnvDTE.vsCMElement kind, FolderItem item, SourceElements collection, SourcePoint start, SourcePoint end)
	{
		this.name = name; this.fullName = fullName; this.kind = kind; this.item = item; this.collection = collection; this.start = start; this.end = end;
	}

	global::EnvDTE.DTE global::EnvDTE.CodeElement.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeElement.Collection { get { return collection; } }
	global::System.String global::EnvDTE.CodeElement.Name { get { return name; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeElement.FullName { get { return fullName; } }
	global::EnvDTE.ProjectItem global::EnvDTE.CodeElement.ProjectItem { get { return item; } }
	global::EnvDTE.vsCMElement global::EnvDTE.CodeElement.Kind { get { return kind; } }
	global::System.Boolean global::EnvDTE.CodeElement.IsCodeType { get { return false; } }
	global::EnvDTE.vsCMInfoLocation global::EnvDTE.CodeElement.InfoLocation { get { return global::EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeElement.Children { get { return new SourceElements(this); } }
	global::System.String global::EnvDTE.CodeElement.Language { get { return SourceNamespace.CSharp; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.StartPoint { get { return start; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.EndPoint { get { return end; } }
	global::System.Object global::EnvDTE.CodeElement.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeElement.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeElement.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	/// <summary>
	/// Every part gives the same point here: the start of the whole declaration as the parser spans
	/// it. Visual Studio's code model instead answers each vsCMPart with its own point, such as the
	/// header, the name or the body. The same holds for GetEndPoint and for the GetStartPoint and
	/// GetEndPoint methods of the classes below.
	/// </summary>
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.GetStartPoint(global::EnvDTE.vsCMPart @Part) { return start; }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.GetEndPoint(global::EnvDTE.vsCMPart @Part) { return end; }
}

public class SourceFunction : SourceMember, global::EnvDTE.CodeFunction
{
	private readonly global::EnvDTE.vsCMFunction functionKind;
	private readonly bool isShared;
	private readonly SourceElements parameters;

	internal SourceFunction(string name, string fullName, global::EnvDTE.vsCMFunction functionKind, bool isShared, FolderItem item, SourceElements collection, SourcePoint start, SourcePoint end)
		: base(name, fullName, global::EnvDTE.vsCMElement.vsCMElementFunction, item, collection, start, end)
	{
		this.functionKind = functionKind; this.isShared = isShared;
		parameters = new SourceElements(this);
	}

	/// <summary>A method, constructor or destructor of the class outer names (with its dot); none for
	/// an operator or conversion.</summary>
	internal static SourceFunction Of(Syntax.BaseMethodDeclarationSyntax d, string outer, FolderItem item, SourceElements collection, string text)
	{
		string name;
		global::EnvDTE.vsCMFunction kind;
		if (d is Syntax.MethodDeclarationSyntax) { name = ((Syntax.MethodDeclarationSyntax)d).Identifier.Text; kind = global::EnvDTE.vsCMFunction.vsCMFunctionFunction; }
		else if (d is Syntax.ConstructorDeclarationSyntax) { name = ((Syntax.ConstructorDeclarationSyntax)d).Identifier.Text; kind = global::EnvDTE.vsCMFunction.vsCMFunctionConstructor; }
		else if (d is Syntax.DestructorDeclarationSyntax) { name = "~" + ((Syntax.DestructorDeclarationSyntax)d).Identifier.Text; kind = global::EnvDTE.vsCMFunction.vsCMFunctionDestructor; }
		else return null;
		SourceFunction f = new SourceFunction(name, outer + name, kind, d.Modifiers.Any(m => m.Text == "static"), item, collection,
			SourceNamespace.Point(text, d.SpanStart), SourceNamespace.Point(text, d.Span.End));
		foreach (Syntax.ParameterSyntax p in d.ParameterList.Parameters)
			f.parameters.List.Add(new SourceParameter(p.Identifier.Text, new SourceTypeRef(p.Type.ToString()), item, f.parameters,
				SourceNamespace.Point(text, p.SpanStart), SourceNamespace.Point(text, p.Span.End)));
		return f;
	}

	global::EnvDTE.DTE global::EnvDTE.CodeFunction.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeFunction.Collection { get { return collection; } }
	global::System.String global::EnvDTE.CodeFunction.Name { get { return name; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeFunction.FullName { get { return fullName; } }
	global::EnvDTE.ProjectItem global::EnvDTE.CodeFunction.ProjectItem { get { return item; } }
	global::EnvDTE.vsCMElement global::EnvDTE.CodeFunction.Kind { get { return kind; } }
	global::System.Boolean global::EnvDTE.CodeFunction.IsCodeType { get { return false; } }
	global::EnvDTE.vsCMInfoLocation global::EnvDTE.CodeFunction.InfoLocation { get { return global::EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeFunction.Children { get { return new SourceElements(this); } }
	global::System.String global::EnvDTE.CodeFunction.Language { get { return SourceNamespace.CSharp; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeFunction.StartPoint { get { return start; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeFunction.EndPoint { get { return end; } }
	global::System.Object global::EnvDTE.CodeFunction.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeFunction.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeFunction.Parent { get { return ((global::EnvDTE.CodeElements)collection).Parent; } }
	global::EnvDTE.vsCMFunction global::EnvDTE.CodeFunction.FunctionKind { get { return functionKind; } }
	global::EnvDTE.CodeTypeRef global::EnvDTE.CodeFunction.Type { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeFunction.Parameters { get { return parameters; } }
	global::EnvDTE.vsCMAccess global::EnvDTE.CodeFunction.Access { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.CodeFunction.IsOverloaded { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.CodeFunction.IsShared { get { return isShared; } set { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.CodeFunction.MustImplement { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeFunction.Overloads { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeFunction.Attributes { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeFunction.DocComment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeFunction.Comment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.CodeFunction.CanOverride { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeFunction.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::EnvDTE.TextPoint global::EnvDTE.CodeFunction.GetStartPoint(global::EnvDTE.vsCMPart @Part) { return start; }
	global::EnvDTE.TextPoint global::EnvDTE.CodeFunction.GetEndPoint(global::EnvDTE.vsCMPart @Part) { return end; }
	global::System.String global::EnvDTE.CodeFunction.get_Prototype(global::System.Int32 @Flags) { throw new NotImplementedException(); }
	global::EnvDTE.CodeParameter global::EnvDTE.CodeFunction.AddParameter(global::System.String @Name, global::System.Object @Type, global::System.Object @Position) { throw new NotImplementedException(); }
	global::EnvDTE.CodeAttribute global::EnvDTE.CodeFunction.AddAttribute(global::System.String @Name, global::System.String @Value, global::System.Object @Position) { throw new NotImplementedException(); }
	void global::EnvDTE.CodeFunction.RemoveParameter(global::System.Object @Element) { throw new NotImplementedException(); }
}

public class SourceProperty : SourceMember, global::EnvDTE.CodeProperty
{
	private readonly SourceElements accessors;
	private readonly SourceFunction getter, setter;

	/// <summary>A property of the class outer names (with its dot) with the accessors it declares (an
	/// expression body is a getter).</summary>
	internal SourceProperty(Syntax.PropertyDeclarationSyntax d, string outer, FolderItem item, SourceElements collection, string text)
		: base(d.Identifier.Text, outer + d.Identifier.Text, global::EnvDTE.vsCMElement.vsCMElementProperty, item, collection,
			SourceNamespace.Point(text, d.SpanStart), SourceNamespace.Point(text, d.Span.End))
	{
		accessors = new SourceElements(this);
		if (d.AccessorList == null)
			getter = new SourceFunction(name, fullName, global::EnvDTE.vsCMFunction.vsCMFunctionPropertyGet, false, item, accessors, start, end);
		else
			foreach (Syntax.AccessorDeclarationSyntax a in d.AccessorList.Accessors)
			{
				SourceFunction f = new SourceFunction(name, fullName, a.Keyword.Text == "get" ? global::EnvDTE.vsCMFunction.vsCMFunctionPropertyGet : global::EnvDTE.vsCMFunction.vsCMFunctionPropertySet,
					false, item, accessors, SourceNamespace.Point(text, a.SpanStart), SourceNamespace.Point(text, a.Span.End));
				if (a.Keyword.Text == "get") getter = f; else if (a.Keyword.Text == "set") setter = f;
			}
	}

	global::EnvDTE.DTE global::EnvDTE.CodeProperty.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeProperty.Collection { get { return collection; } }
	global::System.String global::EnvDTE.CodeProperty.Name { get { return name; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeProperty.FullName { get { return fullName; } }
	global::EnvDTE.ProjectItem global::EnvDTE.CodeProperty.ProjectItem { get { return item; } }
	global::EnvDTE.vsCMElement global::EnvDTE.CodeProperty.Kind { get { return kind; } }
	global::System.Boolean global::EnvDTE.CodeProperty.IsCodeType { get { return false; } }
	global::EnvDTE.vsCMInfoLocation global::EnvDTE.CodeProperty.InfoLocation { get { return global::EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeProperty.Children { get { return new SourceElements(this); } }
	global::System.String global::EnvDTE.CodeProperty.Language { get { return SourceNamespace.CSharp; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeProperty.StartPoint { get { return start; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeProperty.EndPoint { get { return end; } }
	global::System.Object global::EnvDTE.CodeProperty.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeProperty.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeClass global::EnvDTE.CodeProperty.Parent { get { return (global::EnvDTE.CodeClass)((global::EnvDTE.CodeElements)collection).Parent; } }
	global::EnvDTE.CodeTypeRef global::EnvDTE.CodeProperty.Type { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeFunction global::EnvDTE.CodeProperty.Getter { get { return getter; } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeFunction global::EnvDTE.CodeProperty.Setter { get { return setter; } set { throw new NotImplementedException(); } }
	global::EnvDTE.vsCMAccess global::EnvDTE.CodeProperty.Access { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeProperty.Attributes { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeProperty.DocComment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeProperty.Comment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeProperty.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::EnvDTE.TextPoint global::EnvDTE.CodeProperty.GetStartPoint(global::EnvDTE.vsCMPart @Part) { return start; }
	global::EnvDTE.TextPoint global::EnvDTE.CodeProperty.GetEndPoint(global::EnvDTE.vsCMPart @Part) { return end; }
	global::System.String global::EnvDTE.CodeProperty.get_Prototype(global::System.Int32 @Flags) { throw new NotImplementedException(); }
	global::EnvDTE.CodeAttribute global::EnvDTE.CodeProperty.AddAttribute(global::System.String @Name, global::System.String @Value, global::System.Object @Position) { throw new NotImplementedException(); }
}

public class SourceParameter : SourceMember, global::EnvDTE.CodeParameter
{
	private readonly SourceTypeRef type;

	internal SourceParameter(string name, SourceTypeRef type, FolderItem item, SourceElements collection, SourcePoint start, SourcePoint end)
		: base(name, name, global::EnvDTE.vsCMElement.vsCMElementParameter, item, collection, start, end)
	{
		this.type = type;
	}

	global::EnvDTE.DTE global::EnvDTE.CodeParameter.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeParameter.Collection { get { return collection; } }
	global::System.String global::EnvDTE.CodeParameter.Name { get { return name; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeParameter.FullName { get { return fullName; } }
	global::EnvDTE.ProjectItem global::EnvDTE.CodeParameter.ProjectItem { get { return item; } }
	global::EnvDTE.vsCMElement global::EnvDTE.CodeParameter.Kind { get { return kind; } }
	global::System.Boolean global::EnvDTE.CodeParameter.IsCodeType { get { return false; } }
	global::EnvDTE.vsCMInfoLocation global::EnvDTE.CodeParameter.InfoLocation { get { return global::EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeParameter.Children { get { return new SourceElements(this); } }
	global::System.String global::EnvDTE.CodeParameter.Language { get { return SourceNamespace.CSharp; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeParameter.StartPoint { get { return start; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeParameter.EndPoint { get { return end; } }
	global::System.Object global::EnvDTE.CodeParameter.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeParameter.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElement global::EnvDTE.CodeParameter.Parent { get { return (global::EnvDTE.CodeElement)((global::EnvDTE.CodeElements)collection).Parent; } }
	global::EnvDTE.CodeTypeRef global::EnvDTE.CodeParameter.Type { get { return type; } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeParameter.Attributes { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeParameter.DocComment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeParameter.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::EnvDTE.TextPoint global::EnvDTE.CodeParameter.GetStartPoint(global::EnvDTE.vsCMPart @Part) { return start; }
	global::EnvDTE.TextPoint global::EnvDTE.CodeParameter.GetEndPoint(global::EnvDTE.vsCMPart @Part) { return end; }
	global::EnvDTE.CodeAttribute global::EnvDTE.CodeParameter.AddAttribute(global::System.String @Name, global::System.String @Value, global::System.Object @Position) { throw new NotImplementedException(); }
}

public class SourceDelegate : SourceClass, global::EnvDTE.CodeDelegate
{
	private readonly SourceElements parameters;

	/// <summary>A delegate of the scope outer names (with its dot), a type with parameters.</summary>
	internal SourceDelegate(Syntax.DelegateDeclarationSyntax d, string outer, FolderItem item, SourceElements collection, string text)
		: base(outer + d.Identifier.Text, global::EnvDTE.vsCMElement.vsCMElementDelegate, item, collection,
			SourceNamespace.Point(text, d.SpanStart), SourceNamespace.Point(text, d.Span.End), null, new string[0])
	{
		parameters = new SourceElements(this);
		foreach (Syntax.ParameterSyntax p in d.ParameterList.Parameters)
			parameters.List.Add(new SourceParameter(p.Identifier.Text, new SourceTypeRef(p.Type.ToString()), item, parameters,
				SourceNamespace.Point(text, p.SpanStart), SourceNamespace.Point(text, p.Span.End)));
	}

	global::EnvDTE.DTE global::EnvDTE.CodeDelegate.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeDelegate.Collection { get { return ((global::EnvDTE.CodeElement)this).Collection; } }
	global::System.String global::EnvDTE.CodeDelegate.Name { get { return ((global::EnvDTE.CodeElement)this).Name; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeDelegate.FullName { get { return ((global::EnvDTE.CodeElement)this).FullName; } }
	global::EnvDTE.ProjectItem global::EnvDTE.CodeDelegate.ProjectItem { get { return ((global::EnvDTE.CodeElement)this).ProjectItem; } }
	global::EnvDTE.vsCMElement global::EnvDTE.CodeDelegate.Kind { get { return ((global::EnvDTE.CodeElement)this).Kind; } }
	global::System.Boolean global::EnvDTE.CodeDelegate.IsCodeType { get { return ((global::EnvDTE.CodeElement)this).IsCodeType; } }
	global::EnvDTE.vsCMInfoLocation global::EnvDTE.CodeDelegate.InfoLocation { get { return ((global::EnvDTE.CodeElement)this).InfoLocation; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeDelegate.Children { get { return ((global::EnvDTE.CodeElement)this).Children; } }
	global::System.String global::EnvDTE.CodeDelegate.Language { get { return ((global::EnvDTE.CodeElement)this).Language; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeDelegate.StartPoint { get { return ((global::EnvDTE.CodeElement)this).StartPoint; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeDelegate.EndPoint { get { return ((global::EnvDTE.CodeElement)this).EndPoint; } }
	global::System.Object global::EnvDTE.CodeDelegate.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeDelegate.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeDelegate.Parent { get { return ((global::EnvDTE.CodeType)this).Parent; } }
	global::EnvDTE.CodeNamespace global::EnvDTE.CodeDelegate.Namespace { get { return ((global::EnvDTE.CodeType)this).Namespace; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeDelegate.Bases { get { return ((global::EnvDTE.CodeType)this).Bases; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeDelegate.Members { get { return ((global::EnvDTE.CodeType)this).Members; } }
	global::EnvDTE.vsCMAccess global::EnvDTE.CodeDelegate.Access { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeDelegate.Attributes { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeDelegate.DocComment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeDelegate.Comment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeDelegate.DerivedTypes { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeClass global::EnvDTE.CodeDelegate.BaseClass { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeTypeRef global::EnvDTE.CodeDelegate.Type { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeDelegate.Parameters { get { return parameters; } }
	global::System.Object global::EnvDTE.CodeDelegate.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::EnvDTE.TextPoint global::EnvDTE.CodeDelegate.GetStartPoint(global::EnvDTE.vsCMPart @Part) { return ((global::EnvDTE.CodeElement)this).GetStartPoint(@Part); }
	global::EnvDTE.TextPoint global::EnvDTE.CodeDelegate.GetEndPoint(global::EnvDTE.vsCMPart @Part) { return ((global::EnvDTE.CodeElement)this).GetEndPoint(@Part); }
	global::EnvDTE.CodeElement global::EnvDTE.CodeDelegate.AddBase(global::System.Object @Base, global::System.Object @Position) { throw new NotImplementedException(); }
	global::EnvDTE.CodeAttribute global::EnvDTE.CodeDelegate.AddAttribute(global::System.String @Name, global::System.String @Value, global::System.Object @Position) { throw new NotImplementedException(); }
	void global::EnvDTE.CodeDelegate.RemoveBase(global::System.Object @Element) { throw new NotImplementedException(); }
	void global::EnvDTE.CodeDelegate.RemoveMember(global::System.Object @Element) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.CodeDelegate.get_IsDerivedFrom(global::System.String @FullName) { throw new NotImplementedException(); }
	global::System.String global::EnvDTE.CodeDelegate.get_Prototype(global::System.Int32 @Flags) { throw new NotImplementedException(); }
	global::EnvDTE.CodeParameter global::EnvDTE.CodeDelegate.AddParameter(global::System.String @Name, global::System.Object @Type, global::System.Object @Position) { throw new NotImplementedException(); }
	void global::EnvDTE.CodeDelegate.RemoveParameter(global::System.Object @Element) { throw new NotImplementedException(); }
}

public class SourceTypeRef : global::EnvDTE.CodeTypeRef
{
	private readonly string text;
	private readonly global::EnvDTE.vsCMTypeRef kind;
	private readonly SourceTypeRef elementType;
	private readonly int rank;

	/// <summary>A type as written: void, an array (whose element type drops the first rank, so that
	/// of int[][] is int[]) or any other named type.</summary>
	internal SourceTypeRef(string text)
	{
		this.text = text.Replace(" ", "");
		int open = this.text.IndexOf('[');
		if (this.text == "void")
			kind = global::EnvDTE.vsCMTypeRef.vsCMTypeRefVoid;
		else if (open < 0)
			kind = global::EnvDTE.vsCMTypeRef.vsCMTypeRefOther;
		else
		{
			kind = global::EnvDTE.vsCMTypeRef.vsCMTypeRefArray;
			int close = this.text.IndexOf(']', open);
			rank = close - open;
			elementType = new SourceTypeRef(this.text.Remove(open, close - open + 1));
		}
	}

	global::EnvDTE.DTE global::EnvDTE.CodeTypeRef.DTE { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeTypeRef.Parent { get { throw new NotImplementedException(); } }
	/// <summary>
	/// Any type written as neither void nor an array reads as vsCMTypeRefOther here. Visual
	/// Studio's model gives the built-in types their own kinds, such as vsCMTypeRefInt for int or
	/// vsCMTypeRefString for string.
	/// </summary>
	global::EnvDTE.vsCMTypeRef global::EnvDTE.CodeTypeRef.TypeKind { get { return kind; } }
	global::EnvDTE.CodeType global::EnvDTE.CodeTypeRef.CodeType { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeTypeRef global::EnvDTE.CodeTypeRef.ElementType { get { return elementType; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeTypeRef.AsString { get { return text; } }
	/// <summary>
	/// This gives the type text as written, with its spaces removed, so int stays int. Visual
	/// Studio's model gives the fully qualified name here, such as System.Int32 for int.
	/// </summary>
	global::System.String global::EnvDTE.CodeTypeRef.AsFullName { get { return text; } }
	global::System.Int32 global::EnvDTE.CodeTypeRef.Rank { get { return rank; } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeTypeRef global::EnvDTE.CodeTypeRef.CreateArrayType(global::System.Int32 @Rank) { throw new NotImplementedException(); }
}
}
