/*
 * Classifies Delphi method nodes by body, name and type, and builds the qualified name for a
 * method implementation. HasBody is the base test: IsForward negates it, and IsImplementation and
 * IsGlobal split methods with a body by whether the name has a dot.
 */
using System;
using System.Text;

using Elrevia.Delphi;


namespace Elrevia.SCI.Impl.Delphi
{
	internal static class MethodNode_Helper
	{
		public static bool IsForward(MethodNode thiss)
		{
            return !MethodNode_Helper.HasBody( thiss );
		}

		public static bool IsImplementation(MethodNode thiss)
		{
            // An index above zero needs a qualifier before the dot, as in TFoo.Bar.
            return HasBody( thiss ) && Node.NameOf( thiss.name ).IndexOf('.') > 0;
		}

		public static bool HasBody(MethodNode thiss)
		{
			// Virtual, abstract, dynamic or override directives count as a body even when body is
			// null.
			return (thiss.body != null || NamedNode_Helper.ContainsDirective(thiss, Modifiers.Virtual | Modifiers.Abstract | Modifiers.Dynamic | Modifiers.Override));
		}

		public static bool isProcedure(MethodNode thiss)
		{
			// True only when neither the compiler's Functional flag nor the parse's return type says
			// the method returns a value (the flag is set by the native compiler only, which is not here).
			return thiss.returnType == null && (thiss.type == null || !((ProcedureType)thiss.type).ContainsFlag(ProcFlags.PF_FUNC));
		}

        public static bool IsGlobal( MethodNode thiss )
        {
            return HasBody( thiss ) && Node.NameOf( thiss.name ).IndexOf( '.' ) == -1;
        }

		/// <summary>
		/// Walks the dotted name from right to left, prepending each qualifier with its generic
		/// parameters written as &lt;:A;B:&gt;. For Dot(Dot(TList,TItem),Add), where TList takes T,
		/// the result grows from TItem. to TList&lt;:T:&gt;.TItem. and ends as
		/// TList&lt;:T:&gt;.TItem.Add.
		/// </summary>
		public static string MethodeImplName(MethodNode mn)
		{
			Node impl = (mn.name);
			Node generic = null;
			if (impl.kind == Node.Kind.Dot) {
				generic = ((BinaryOp)impl).left;
				impl = ((BinaryOp)impl).right;
			}
			string decl = string.Empty;
			while (generic != null) {
				Node aktHead = generic;
				if (generic.kind == Node.Kind.Dot) {
					generic = ((BinaryOp)aktHead).left;
					aktHead = ((BinaryOp)aktHead).right;
				} else {
					generic = null;
				}
				StringBuilder genericTypeList = new StringBuilder();
				if ((aktHead.GenericParms != null) && (aktHead.GenericParms.Count > 0)) {
					bool hasKomma = false;
					genericTypeList.Append("<:");
					foreach (TypeParameterItemNode genPara in NewNodeHelper.CollectGenericParams(aktHead.GenericParms)) {
						if (hasKomma) {
							genericTypeList.Append(";");
						} else {
							hasKomma = true;
						}
						genericTypeList.Append(((Unresolved)genPara.name).name);
					}
					genericTypeList.Append(":>");
				}
				decl = ((Unresolved)aktHead).name + genericTypeList.ToString() + "." + decl;
			}
			decl += ((Unresolved)impl).name;
			return decl;
		}
	}
}
