using System;

namespace Elrevia.SCI
{
	/// <summary>
	/// SciObject is a base interface for all source code model entities.
	/// </summary>
	public interface SciObject
	{
	  // NO Constructors required as we have a factory for that (maybe some generics ?)

	  // Readonl properties
	  string      Language { get;}
	  /// <summary>
	  /// Project and SciProject both return a SciProject.
	  /// </summary>
	  SciProject  Project { get;}
	  SciProject  SciProject { get;}
	  SciFile	  ContainingFile { get;}
	  SciScope    ContainingScope { get;}
	  /// <summary>
	  /// SciTextPositions is a struct, so this returns a copy. Changing its fields does not change
	  /// the object.
	  /// </summary>
	  SciTextPositions Positions { get; }
	  string      Text { get;}

      string      GetText();

      /// <summary>
      /// Determines whether the Object can be disassembled. 
      /// </summary>
      /// 
      bool        ReadOnly { get; }  

      SciUserData UserData { get;}

	  // Methods
      
      SciObject Copy();
	  /// <summary>
	  /// Cut, Delete and Replace each have a Can… partner. Call it first.
	  /// </summary>
	  SciObject   Cut();
      bool        CanCut();
	  void		  Delete();
      bool        CanDelete();
	  SciObject   Replace (SciObject      newObj);
      bool        CanReplace (SciObject   newObj);
  
	}
}
