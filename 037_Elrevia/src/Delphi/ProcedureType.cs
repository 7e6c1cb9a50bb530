/*
 * Models procedure and function signatures. ProcedureType holds flags, a calling convention,
 * ordered parameters, a result type and a link to the next overload. MatchDecl compares two
 * signatures, and MatchProcedureType uses it to walk an overload chain to the first matching
 * declaration. ParameterizedProcedureType collects type parameters as SY_TYPEPAR symbols are
 * added. StdProcedureType evaluates built-in routines through a delegate, and FileType is keyed by
 * its element type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Elrevia.Delphi
{
	public class ProcedureType : AggregateType
	{
		#region Private Fields

		private ProcFlags flags;
		private ProcCallingConvention callingConvention;
		private Symbol nextOverload;
		private SymType resultType;
		/// <summary>
		/// Null until the first parameter is added or Parameters is read. AddParam and InsertParam
		/// also put each parameter into the member table.
		/// </summary>
		private ArrayList parameters;
		private bool implemented;

		#endregion Private Fields

		public ProcedureType(Symbol symbol, AggregateType container) : base(symbol, container, TypeForm.TF_PROCEDURE)
		{
			// The result defaults to VoidType until ResultType is set.
			this.resultType = SymType.VoidType;
		}

		public override void Dispose()
		{
			base.Dispose ();
			nextOverload = null;
			resultType = null;
			parameters = null;
		}

		public ProcedureType(AggregateType container) : base(null, container, TypeForm.TF_PROCEDURE)
		{
			this.resultType = SymType.VoidType;
		}

		/// <summary>
		/// Copies the flags, the result type and the overload link, and re-adds the same parameter
		/// symbols to the clone. The calling convention and Implemented are not copied.
		/// </summary>
		public override SymType Clone(Symbol s)
		{
			ProcedureType p = new ProcedureType(s, Container);
			p.flags = flags;
			p.resultType = resultType;
			p.nextOverload = nextOverload;
			if (parameters != null)
			{
				foreach (Symbol param in parameters)
				{
					p.AddParam(param);
				}
			}
			return p;
		}

		// checks if both procedure types are the same using the same rules as the Delphi compiler
		public static bool MatchDecl(ProcedureType proc1, ProcedureType proc2)
		{
			// When both sides are generic, the result types must both be null or share a Form, and
			// the type parameter and parameter counts must match. Parameters must then agree
			// pairwise in kind, and their types are compared by Form only, not by identity. A
			// failed count check falls through to the final false.
			if (proc1 is ParameterizedProcedureType && proc2 is ParameterizedProcedureType) // if both are parameterized procedure
			{
				if (((proc1.ResultType == null && proc2.ResultType == null) || (proc1.ResultType != null && proc2.ResultType != null && proc1.ResultType.Form == proc2.ResultType.Form)) // check for return types
					&& ((proc1 as ParameterizedProcedureType).TypeParams.Count == (proc2 as ParameterizedProcedureType).TypeParams.Count) //check for number of typeparams
					&& proc1.ParamCount == proc2.ParamCount) //check for number of params
				{
					for (int i = 0; i < proc1.ParamCount; i++)
					{
						Symbol param1 = (Symbol)proc1.Parameters[i];
						Symbol param2 = (Symbol)proc2.Parameters[i];
						if ((param1.Kind != param2.Kind)  // check for same kind (const, out, ...)
							|| (param1.SymType == null && param2.SymType != null)
							|| (param1.SymType != null && param2.SymType == null))
							return false;
						if (param1.SymType != null
							&& param2.SymType != null
							&& param1.SymType.Form != param2.SymType.Form)
							return false;

					}
					return true;
				}
			}
			else if (proc1 is ParameterizedProcedureType || proc2 is ParameterizedProcedureType) // if there is mismatch
				return false;
			else if (proc1.ResultType == proc2.ResultType
				|| proc1.ResultType is ParameterizedObjectType && proc2.ResultType is ParameterizedObjectType && proc1.ResultType.DisplayFullName == proc2.ResultType.DisplayFullName
				|| proc1.ResultType is ParameterizedArrayType && proc2.ResultType is ParameterizedArrayType && proc1.ResultType.DisplayFullName == proc2.ResultType.DisplayFullName
				|| proc1.ResultType is ParameterizedProcedureType && proc2.ResultType is ParameterizedProcedureType && proc1.ResultType.DisplayFullName == proc2.ResultType.DisplayFullName
				|| proc1.ResultType.DisplayName == proc2.ResultType.DisplayName && CheckAncestry(proc2.ResultType.Container as ObjectType, proc1.ResultType.Container as ObjectType))
			{
				// Reached only when neither side is generic and the result types agree. They agree
				// when they are the same object, when they are the same kind of parameterized type
				// with equal DisplayFullName, or when they have equal DisplayName and containers
				// related by CheckAncestry.
				if (proc1.ParamCount == proc2.ParamCount)
				{
					for (int param = 0; param < proc1.ParamCount; param++)
					{
						Symbol param1 = (Symbol)proc1.Parameters[param];
						Symbol param2 = (Symbol)proc2.Parameters[param];
						if ((param1.Kind != param2.Kind)  // check for same kind (const, out, ...)
							|| (param1.SymType == null && param2.SymType != null) || (param1.SymType != null && param2.SymType == null))
							return false;
						// Types that are not Equal still match when their display names agree and
						// CheckAncestry relates their containers.
						if (param1.SymType != null && !param1.SymType.Equals(param2.SymType))
						{
							if (param1.SymType.DisplayName != param2.SymType.DisplayName || !CheckAncestry(param1.SymType.Container as ObjectType, param2.SymType.Container as ObjectType)) //case for interfaces with same names exist in distinct units
								return false;
						}
					}
					return true;
				}
			}
			return false;
		}
        
		/// <summary>
		/// Symmetric test: true when either type descends from the other or lists it as an
		/// interface. A null on either side gives false.
		/// </summary>
		public static bool CheckAncestry(ObjectType child, ObjectType parent)
		{
			if(child == null || parent == null)
				return false;
			return child.DescendsFrom(parent) || child.IsInInterfaceList(parent) || parent.DescendsFrom(child) || parent.IsInInterfaceList(child);
		}

		/// <summary>
		/// Walks the NextOverload chain from firstType and returns the first declaration that
		/// matches. Every SymType on the chain must be a ProcedureType. Returns null when nothing
		/// matches or firstType is null.
		/// </summary>
		public static ProcedureType MatchProcedureType(ProcedureType firstType, ProcedureType declToMatch)
		{
			while (firstType != null)
			{
				bool match = ProcedureType.MatchDecl(firstType, declToMatch);
				if (match)
					return firstType;
				else if (firstType.NextOverload != null)
					firstType = (ProcedureType)firstType.NextOverload.SymType;
				else
					break;
			}
			return null;
		}
        
		/// <summary>
		/// A procedure counts as overloaded if another overload is chained to it or it carries
		/// PF_OVERLOAD, so the first of a chain counts even without the flag.
		/// </summary>
		public bool IsOverloaded()
		{
			return this.NextOverload != null || this.ContainsFlag(ProcFlags.PF_OVERLOAD);
		}
        
		public void SetFlag(ProcFlags flag)
		{
			flags |= flag;
		}

		public void UnSetFlag(ProcFlags flag)
		{
			flags &= ~flag;
		}

		/// <summary>
		/// ContainsFlag needs every bit of the argument, while ContainsFlagMask needs any one. For
		/// example, with only A set, the mask A|B gives false here and true in ContainsFlagMask.
		/// </summary>
		public bool ContainsFlag(ProcFlags flag)
		{
			return (flags & flag) == flag;
		}
        
		public bool ContainsFlagMask(ProcFlags mask)
		{
			return (flags & mask) != 0;
		}

		internal void SetCallingConvention(ProcCallingConvention conv)
		{
			callingConvention = conv;
		}

		/// <summary>
		/// A null symbol is ignored and gives null. Otherwise the parameter goes into both the
		/// ordered list and the member table, and the result of AddSymbol is returned.
		/// </summary>
		public Symbol AddParam(Symbol symbol)
		{
			if (symbol != null)
			{
				if (parameters == null)
					parameters = new ArrayList();
				parameters.Add(symbol);
				return AddSymbol(symbol);
			}
			return null;
		}

		/// <summary>
		/// The index must lie in 0..ParamCount, otherwise ArrayList.Insert throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public Symbol InsertParam(Symbol symbol, int index)
		{
			if (symbol != null)
			{
				if (parameters == null)
					parameters = new ArrayList();
				parameters.Insert(index, symbol);
				return AddSymbol(symbol);
			}
			return null;
		}

		/// <summary>
		/// Points each parameter's container at this procedure's current Symbol.
		/// </summary>
		public void SetParametersContainer()
		{
			if (parameters != null)
				foreach (Symbol param in parameters)
					param.SetContainer(Symbol);	
		}

		/// <summary>
		/// Removes the symbol only from the ordered list; the member table added by AddParam is
		/// left as it is.
		/// </summary>
		public void RemoveParam(Symbol symbol)
		{
			if (parameters != null)
				parameters.Remove(symbol);
		}

		/// <summary>
		/// An index at or beyond the count is ignored, but a negative index makes RemoveAt throw.
		/// </summary>
		public void RemoveParam(int i)
		{
			if (parameters != null && i < parameters.Count)
				parameters.RemoveAt(i);
		}

		public void RemoveAllParams()
		{
			if (parameters != null)
				parameters.Clear();
		}

		public ProcFlags Flags
		{
			get { return flags; }
		}

		internal ProcCallingConvention CallingConvention
		{
			get { return callingConvention; }
		}

		public Symbol NextOverload
		{
			get { return nextOverload; }
			set { nextOverload = value; }
		}

		public SymType ResultType
		{
			get { return resultType; }
			set { resultType = value; }
		}

		/// <summary>
		/// Unlike Parameters, this does not create the list.
		/// </summary>
		public int ParamCount
		{
			get
			{
				if (parameters != null)
					return parameters.Count;
				return 0;
			}
		}

		/// <summary>
		/// The list is created on first read. Symbols added directly to it do not reach the member
		/// table.
		/// </summary>
		public ArrayList Parameters
		{
			get
			{
				if (parameters == null)
					parameters = new ArrayList();
				return parameters;
			}
		}

		/// <summary>
		/// The index must be in 0..ParamCount-1.
		/// </summary>
		public Symbol GetParam(int i)
		{
			return (Symbol)parameters[i];
		}

		public bool Implemented
		{
			get
			{
				return this.implemented;

			}
			set { this.implemented = value; }
		}
	}

	/// <summary>
	/// Procedure type that collects SY_TYPEPAR symbols like ParameterizedObjectType does, but its
	/// TypeParams returns the list without loading anything.
	/// </summary>
	class ParameterizedProcedureType : ProcedureType
	{
		#region Private Fields

		ArrayList typeParams;

		#endregion Private Fields
        
		public ParameterizedProcedureType(Symbol symbol, AggregateType container)
			: base(symbol, container)
		{
			this.typeParams = new ArrayList();
		}

		public ParameterizedProcedureType(AggregateType container)
			: base(null, container)
		{
			this.typeParams = new ArrayList();
		}

		public override Symbol AddSymbol(Symbol symbol)
		{
			Symbol symb = base.AddSymbol(symbol);
			if (symbol.Kind == SymKind.SY_TYPEPAR && !this.typeParams.Contains(symbol))
				this.typeParams.Add(symbol);
			return symb;
		}

		public ArrayList TypeParams
		{
			get
			{
				return typeParams;
			}
		}

		public Symbol FindTypeParam(string name)
		{
			if (TypeParams != null)
			{
				foreach (Symbol symbol in TypeParams)
				{
					if (symbol.Name == name)
						return symbol;
				}
			}
			return null;
		}
        
		/// <summary>
		/// Equal when the type parameter count, form and display name match; the parameters and
		/// their types are not compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;

			if (obj is ParameterizedProcedureType)
			{
				ParameterizedProcedureType otherObject = (ParameterizedProcedureType)obj;
				return this.TypeParams.Count == otherObject.TypeParams.Count
					&& this.Form == otherObject.Form
					&& this.DisplayName == otherObject.DisplayName;
			}
			else
				return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

	}
    
	class StdProcedureType : ProcedureType
	{
		#region Public Static Members

		/// <summary>
		/// Shared sentinel that Evaluate returns when no delegate is set; callers test for it by
		/// reference.
		/// </summary>
		public static object InvalidResult = new Object();

		#endregion Public Static Members

		#region Private Fields

		private	StdProcEvent	procEvent;
		/// <summary>
		/// When true, and a parameters node is supplied, GetResultType returns that node's type
		/// instead of ResultType.
		/// </summary>
		bool					keepFirstParamType;

		#endregion Private Fields

		public StdProcedureType(Symbol symbol, AggregateType container, StdProcEvent procEvent) : base(symbol, container)
		{
			this.procEvent = procEvent;
			keepFirstParamType = false;
		}

		public StdProcedureType(Symbol symbol, AggregateType container, StdProcEvent procEvent, bool keepFirstParamType) : base(symbol, container)
		{
			this.procEvent = procEvent;
			this.keepFirstParamType = keepFirstParamType;
		}

		public SymType GetResultType(Node parameters)
		{
			if (keepFirstParamType && parameters != null)
				return parameters.type;

			return ResultType;
		}

		public object Evaluate(Node parameters)
		{
			if (procEvent != null)
				return procEvent(parameters);
			else
				return InvalidResult;
		}
	}

	/// <summary>
	/// File type defined by its element type. Two file types are equal when their element types are
	/// Equal or both absent, and the hash adds the element type's hash.
	/// </summary>
	class FileType : SymType
	{
		private SymType baseType;

		public FileType(Symbol symbol, SymType baseType) : base(symbol, TypeForm.TF_FILE)
		{
			this.baseType = baseType;
		}

		public FileType(SymType baseType) : base(null, TypeForm.TF_FILE)
		{
			this.baseType = baseType;
		}

		public override void Dispose()
		{
			base.Dispose ();
			baseType = null;
		}

		public override SymType Clone(Symbol s)
		{
			return new FileType(s, baseType);
		}

		/// <summary>
		/// A null element type on only one side gives false.
		/// </summary>
		public override bool Equals(object value) 
		{
			FileType fileType = value as FileType;
			if (fileType != null)
			{
				if (baseType != null && baseType.Equals(fileType.baseType))
					return true;
				else if (baseType == null && fileType.baseType == null)
					return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int code = base.GetHashCode();
			if (baseType != null)
				return code + baseType.GetHashCode();
			else
				return code;
		}
	}
}
