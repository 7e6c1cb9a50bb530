/*
 * TDBXDelegateParameterList wraps an existing parameter list. Every read, edit and lookup is
 * forwarded to it, so counts, ordinals and name lookups follow the inner list's rules. Unlike the
 * command wrapper, Dispose does not free the wrapped list.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using ZaldeTix;

namespace ZaldeTix
{
[TUnitName(@"ZaldeTix.DBXDelegate")]
public partial class TDBXDelegateParameterList : TDBXParameterList
{
	protected TDBXParameterList FParameterList;
	protected internal override TDBXParameter GetParameterByOrdinal( [In] int Ordinal)
	{
		TDBXParameter Result = FParameterList.GetParameterByOrdinal(Ordinal);
		return Result;
	}

	protected internal override int GetCount()
	{
		int Result = FParameterList.GetCount();
		return Result;
	}

	/// <summary>
	/// The base receives the context and command, and Parameters becomes the inner list. Because
	/// the constructor is protected internal, only this assembly or subclasses can build one.
	/// </summary>
	protected internal TDBXDelegateParameterList( [In] TDBXContext DBXContext,  [In] TDBXCommand Command,  [In] TDBXParameterList Parameters)
		 : base(DBXContext, Command)
	{
		FParameterList = Parameters;
	}

	/// <summary>
	/// Releases only the base part behind the Disposed_ guard. FParameterList is not freed here.
	/// </summary>
	[TIdentifier(@"Destroy")]
	public override void Dispose()
	{
		if ( ! Disposed_ )
		{
			base.Dispose();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// SetCount and every mutator below go straight to the inner list, so bounds on ordinals are
	/// checked there, if anywhere.
	/// </summary>
	public override void SetCount( [In] int Count)
	{
		FParameterList.SetCount(Count);
	}

	public override void AddParameter( [In] TDBXParameter Parameter)
	{
		FParameterList.AddParameter(Parameter);
	}

	public override void SetParameter( [In] int Ordinal,  [In] TDBXParameter Parameter)
	{
		FParameterList.SetParameter(Ordinal, Parameter);
	}

	public override void InsertParameter( [In] int Ordinal,  [In] TDBXParameter Parameter)
	{
		FParameterList.InsertParameter(Ordinal, Parameter);
	}

	public override void RemoveParameter( [In] int Ordinal)
	{
		FParameterList.RemoveParameter(Ordinal);
	}

	public override void RemoveParameter( [In] TDBXParameter Parameter)
	{
		FParameterList.RemoveParameter(Parameter);
	}

	public override void ClearParameters()
	{
		FParameterList.ClearParameters();
	}

	public override void RemoveParameters()
	{
		FParameterList.RemoveParameters();
	}

	public override int GetOrdinal( [In] String Name)
	{
		int Result = FParameterList.GetOrdinal(Name);
		return Result;
	}

}
}
