using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Common
{
	/// <summary>
	/// update text mechanism
	/// </summary>
	public interface IFileUpdater: IDisposable
	{
		/// <summary>
		/// Raises the reference count read back through References.
		/// </summary>
		void AddRef();

		/// <summary>
		/// Registers an object for adjustment; the overload with a delegate runs that delegate on
		/// its node.
		/// </summary>
		void AddToAdjustList(SciObject o);
		void AddToAdjustList(SciObject o, SpecialAjust d);
		IList Coments {get;}

		INode CompilationUnitNode {get;}
		
		IList Defines {get;}
		
		INode Get(SciObject obj);
		
		/// <summary>
		/// Replaces the text between start and end with the given text.
		/// </summary>
		void Replace(int start, int end, string text);
		
		string FileText {get;}

		int References {get;}
		/// <summary>
		/// source file that corresponds to this instance of the updater
		/// </summary>
		SourceFile File {get;}
	}
}
