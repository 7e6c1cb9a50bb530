using System.Collections;

namespace Elrevia.SCI
{
	public interface SciModel {

	  // factory API
	  SciFactory        GetFactory (string language);
	  /// <summary>
	  /// The language arguments take SciLanguage keys such as "csharp". IsLanguageSupported tells
	  /// whether a key has an implementation.
	  /// </summary>
	  SciGenericFactory GetGenericFactory (string language);
	  SciLanguageHelper GetLanguageHelper (string language);
	  IEnumerable       Languages();
	  bool              IsLanguageSupported (string language);

	  // Navigation API from the root of the Source Model
	  void              FormatFile (SciFile sciFile);  // Special formatter for the new classbrowser.
	  void              CommitChanges();
	  event SciChangeHandler    Changed;
	  void              FireChangeEvent();
	  IEnumerable       GetDependencies (SciProject project);
	  IEnumerable       GetDependants (SciProject project);
	  IEnumerable       Projects();
	  /// <summary>
	  /// Runs a SciBatch, which takes no arguments. IsBatchInProgress reports whether a batch is
	  /// running.
	  /// </summary>
	  void              Execute (SciBatch batch);
      bool IsBatchInProgress();
	  void              SynchronizeSource();
	}
}
