/*
 * Turns sci model values into readable text for diagnostic traces. A static initializer reflects
 * over the public static fields of SciExpression, SciStatement and SciProperty. It maps each
 * field's integer value to the field's name, and the kind and property lookups then read those
 * maps. Further helpers describe a reference's text and its position in its file, list the sci
 * interfaces an object implements, and shorten text at its first line break.
 */
using System;
using com.elrevia.refactoring.diagnostic;
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;

namespace com.elrevia.refactoring.plugins.diagnostic
{
	
	/// <summary>   Diagnostic support for sci.
	/// 
	/// </summary>
	public class SciDiagnostic
	{
		
		public static System.String getExprKindName(SciExpression expr)
		{
			// Returns null for a kind value that no static field of SciExpression carries.
			return (System.String) exprKinds.get(new java.lang.Integer(expr.getKind()));
		}
		
		public static System.String getExprKindName(int i)
		{
			return (System.String) exprKinds.get(new java.lang.Integer(i));
		}
		
		public static System.String getStmtKindName(SciStatement st)
		{
			return (System.String) stmtKinds.get(new java.lang.Integer(st.getKind()));
		}
		
		public static System.String getStmtKindName(int i)
		{
			return (System.String) stmtKinds.get(new java.lang.Integer(i));
		}
		
		public static System.String getPropNames(SciElement el)
		{
			// Lists the name of each property the element has, in the order the reflection loop
			// inserted them, separated by ", ".
			System.Text.StringBuilder res = new System.Text.StringBuilder();
            java.util.Iterator entries = propNumbers.entrySet().iterator();
            while (entries.hasNext())
			{
                java.util.Map.Entry e = (java.util.Map.Entry) entries.next();
				if (el.hasProperty(((java.lang.Integer) e.getKey()).intValue()))
				{
					if (res.Length > 0)
						res.Append(", ");
					res.Append((System.String) e.getValue());
				}
			}
			return res.ToString();
		}
		
		public static System.String getPropName(int i)
		{
			return (System.String) propNumbers.get(new java.lang.Integer(i));
		}
		
		public static System.String getTypeInfo(SciObject o)
		{
            java.lang.Class sz = ObjectImpl.getClass(o);
            java.util.TreeSet l = new java.util.TreeSet();
			// Walks from the object's class up through each superclass and collects only the
			// interfaces each class declares directly. The TreeSet removes duplicates and sorts
			// the names.
			while (sz != null)
			{
				java.lang.Class[] ifkind = sz.getInterfaces();
				for (int i = 0; i < ifkind.Length; i++)
					l.add(ifkind[i].getName());
				sz = sz.getSuperclass();
			}
			java.util.Iterator it = l.iterator();
			System.Text.StringBuilder res = new System.Text.StringBuilder();
			while (it.hasNext())
			{
				System.String s = (System.String) it.next();
                // Only types in the sci package are listed, with the package prefix removed and
                // SciObject left out. For example, "com.elrevia.tg.sci.SciMember" becomes
                // "SciMember".
                if (StringImpl.startsWith(s, "com.elrevia.tg.sci.") && !StringImpl.equals(s, "com.elrevia.tg.sci.SciObject"))
				{
                    if (res.Length > 0)
                        res.Append(", ");
                    res.Append(StringImpl.substring(s, StringImpl.length("com.elrevia.tg.sci.")));
				}
			}
			return res.ToString();
		}
		
        public static System.String ref2string(SciReference @ref)
		{
			return ref2string(@ref, false);
		}

        public static System.String ref2string(SciReference @ref, bool hash)
        {
            if (@ref == null)
            {
                return "<null>";
            }

            System.String pos;
            SciTextPositions position = ((SciObject)@ref).getPositions();
            if (position == null)
            {
                pos = "pos = null";
            }
            else
            {
                int line = 1;
                int column = 0;
                int offset = position.getStartOffset();
                System.String text = ((SciObject)((SciObject)@ref).getContainingFile()).getText();

                int last_line = 0;
                int nextIndex = StringImpl.indexOf(text, '\n');
                // Counts the newlines that come before the offset to find the line number;
                // last_line keeps the index of the last such newline.
                while (nextIndex >= 0 && nextIndex < offset)
                {
                    last_line = nextIndex;
                    line++;
                    nextIndex = StringImpl.indexOf(text, '\n', nextIndex + 1);
                }
                column = offset - last_line;

                pos = new java.lang.StringBuffer().append(line).append("-").append(column).append(" (").append(offset).append('-').append(position.getEndOffset()).append(')').ToString();
            }
            return new java.lang.StringBuffer().append("text=").append(((SciObject)@ref).getText()).append(" refText=").append(@ref.getReferenceText()).append(' ').append(((SciObject)@ref).getContainingFile().getName()).append(" ").append(pos).append(hash ? new java.lang.StringBuffer().append(" @").append((object)@ref is string ? StringImpl.hashCode((string)(object)@ref) : ObjectImpl.hashCode(@ref)).ToString() : "").ToString();
        }

		public static System.String toString(SciTextPositions pos)
		{
			return pos != null?new System.Text.StringBuilder().Append("").Append(pos.getStartOffset()).Append('-').Append(pos.getEndOffset()).ToString():"null";
		}
		
		public static System.String toString(SciObject o)
		{
			return "";
		}
		
		private static System.String truncNL(System.String stx)
		{
			// Cuts the text at its first line break and appends "...", so "a\r\nb" becomes "a...";
			// text without a line break is returned unchanged.
			int i = stxNLOf(stx);
            return i >= 0 ? new java.lang.StringBuffer().append(StringImpl.substring(stx, 0, i)).append("...").ToString() : stx;
		}
		
		private static int stxNLOf(System.String stx)
		{
            // Returns whichever of '\r' and '\n' comes first, or -1 when neither occurs.
            int i = StringImpl.indexOf(stx, '\r');
            int j = StringImpl.indexOf(stx, '\n');
			if (i < 0)
				return j;
			if (j < 0)
				return i;
			return System.Math.Min(i, j);
		}
		
		public static void traceExpr(SciExpression expr, bool fromRoot)
		{
			return;
        }
		
		private static void  traceExprStep(SciExpression expr, com.elrevia.refactoring.diagnostic.Diagnostic.Indent i)
		{
			return;
		}
		
		static SciDiagnostic()
		{
			exprKinds = new java.util.HashMap();
            // Every public static field of these types must convert to an int, or type
            // initialization fails. When two fields share a value, the later put replaces the
            // earlier name.
            foreach (System.Reflection.FieldInfo fi in typeof(SciExpression).GetFields())
            {
                if (fi.IsStatic)
                {
                    exprKinds.put(new java.lang.Integer(System.Convert.ToInt32(fi.GetValue(null))), fi.Name);
                }
            }
			stmtKinds = new java.util.HashMap();
            foreach (System.Reflection.FieldInfo fi in typeof(SciStatement).GetFields())
            {
                if (fi.IsStatic)
                {
                    stmtKinds.put(new java.lang.Integer(System.Convert.ToInt32(fi.GetValue(null))), fi.Name);
                }
            }
			// A LinkedHashMap keeps insertion order, so getPropNames lists properties in the order
			// reflection returned them.
			propNumbers = new java.util.LinkedHashMap();
            foreach (System.Reflection.FieldInfo fi in typeof(com.elrevia.tg.sci.SciProperty).GetFields())
            {
                if (fi.IsStatic)
                {
                    propNumbers.put(new java.lang.Integer(System.Convert.ToInt32(fi.GetValue(null))), fi.Name);
                }
            }
		}
		
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		[JavaFlags(4227077)]
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

        private static java.util.HashMap exprKinds;
        private static java.util.HashMap stmtKinds;
        private static java.util.HashMap propNumbers;
	}
}
