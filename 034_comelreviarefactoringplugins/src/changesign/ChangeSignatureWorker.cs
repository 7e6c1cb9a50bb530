/*
 * Plans and applies a change to one operation's parameter list: reordering, renaming, adding and
 * deleting parameters, both at declarations and at call sites. The constructor registers the
 * worker, and init must run next. init searches references to the operation and its overrides
 * (descendant classes are recorded through MethodUsageSearcher and OvrChecker), references to its
 * parameters, the class field names and the body's local names, and it builds a type resolver.
 * getProblems validates the requested parameters against that state, and prepare turns it into
 * signature, call and rename changes. createPreviewRoot and _refactor then show or apply those
 * changes. Call changes are nested through FunctionCallChange and ExprInfo, so a call inside
 * another call's arguments is folded into the outer call's new text.
 */
namespace com.elrevia.refactoring.plugins.changesign
{
	using PreviewInfoNode = com.elrevia.refactoring.service.PreviewInfoNode;
	using ExpressionChange = com.elrevia.refactoring.plugins.changes.ExpressionChange;
	using SignatureChange = com.elrevia.refactoring.plugins.changes.SignatureChange;
	using ProgressIndicator = com.elrevia.refactoring.service.ui.ProgressIndicator;
	using UiFactoryAccess = com.elrevia.refactoring.service.ui.UiFactoryAccess;
	using UiUtils = com.elrevia.refactoring.service.ui.UiUtils;
	using Change = com.elrevia.refactoring.plugins.changes.Change;
	using FieldsSearcher = com.elrevia.refactoring.plugins.searcher.FieldsSearcher;
	using DeclarationStatementsSearcher = com.elrevia.refactoring.plugins.searcher.DeclarationStatementsSearcher;
	using OverridesChecker = com.elrevia.refactoring.plugins.searcher.references.OverridesChecker;
	using ReferenceSearchResults = com.elrevia.refactoring.plugins.searcher.references.ReferenceSearchResults;
	using ReferenceSearcher = com.elrevia.refactoring.plugins.searcher.references.ReferenceSearcher;
	using SplitReference = com.elrevia.refactoring.plugins.searcher.references.SplitReference;
	using SciCollectionUtil = com.elrevia.refactoring.plugins.util.sci.collections.SciCollectionUtil;
	using AncestorOverrideChecker = com.elrevia.refactoring.plugins.util.sci.AncestorOverrideChecker;
	using ImportManager = com.elrevia.refactoring.plugins.util.sci.ImportManager;
	using SciHelper = com.elrevia.refactoring.plugins.util.sci.SciHelper;
	using SciTools = com.elrevia.refactoring.plugins.util.sci.SciTools;
	using TypeNameResolverNet2 = com.elrevia.refactoring.plugins.util.sci.TypeNameResolverNet2;
	using RefactoringWorkerBase = com.elrevia.refactoring.plugins.@base.RefactoringWorkerBase;
	using PreviewTreeBuilder = com.elrevia.refactoring.plugins.util.preview.PreviewTreeBuilder;
	using MutablePreviewNode = com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode;
	using Util = com.elrevia.refactoring.plugins.util.Util;
	using I18n = com.elrevia.refactoring.service.I18n;
	using Problem = com.elrevia.refactoring.service.Problem;
	using ProblemList = com.elrevia.refactoring.service.ProblemList;
	using RefactoringException = com.elrevia.refactoring.service.RefactoringException;
	using SciElement = com.elrevia.tg.sci.SciElement;
	using SciClass = com.elrevia.tg.sci.SciClass;
	using SciCodeBlock = com.elrevia.tg.sci.SciCodeBlock;
	using SciExpression = com.elrevia.tg.sci.SciExpression;
	using SciFile = com.elrevia.tg.sci.SciFile;
	using SciFunction = com.elrevia.tg.sci.SciFunction;
	using SciFunctionCallExpression = com.elrevia.tg.sci.SciFunctionCallExpression;
	using SciMember = com.elrevia.tg.sci.SciMember;
	using SciNewExpression = com.elrevia.tg.sci.SciNewExpression;
	using SciObject = com.elrevia.tg.sci.SciObject;
	using SciOperation = com.elrevia.tg.sci.SciOperation;
	using SciParameter = com.elrevia.tg.sci.SciParameter;
	using SciElementPositions = com.elrevia.tg.sci.SciTextPositions;
	using SciReference = com.elrevia.tg.sci.SciReference;
	using SciReferenceExpression = com.elrevia.tg.sci.SciReferenceExpression;
	using SciRoutine = com.elrevia.tg.sci.SciRoutine;
	using SciUtil = com.elrevia.tg.sci.SciUtil;
	using SciMemberEnumeration = com.elrevia.tg.sci.enums.SciMemberEnumeration;
	using SciObjectEnumeration = com.elrevia.tg.sci.enums.SciObjectEnumeration;
	using SciParameterEnumeration = com.elrevia.tg.sci.enums.SciParameterEnumeration;
	using SciReferenceEnumeration = com.elrevia.tg.sci.enums.SciReferenceEnumeration;
	using SciExpressionEnumeration = com.elrevia.tg.sci.enums.SciExpressionEnumeration;
	using System;
	using System.Text;
	
	/// <summary> This class performs "Change Signature" refactoring
	/// </summary>
	public class ChangeSignatureWorker : RefactoringWorkerBase
	{
		/// <summary>
		/// Compared with getKind() of the element referenced by a new expression's type in
		/// getDelegatesUsages.
		/// </summary>
		private const int CONSTRUCTOR_KIND = 5;
		/// <summary>
		/// Tested with hasProperty on other-project ancestor overrides in getProblems; a match adds
		/// an ERROR.
		/// </summary>
		private const int FINAL_PROPERTY = 9;
		/// <summary>
		/// Modifier passed to the language helper when a parameter has no existing SciParameter to
		/// copy a modifier from, as with newly added parameters.
		/// </summary>
		private const int DEFAULT_MODIFIER = 43;
		
		/// <summary>
		/// Results of the method search in init: references to the operation and its ancestor
		/// overrides, plus the overrides that search reports.
		/// </summary>
		private ReferenceSearchResults fuOverridesAndRefs;
		/// <summary>
		/// References to the selected operation's own parameters; they set the used flags and drive
		/// the renames in prepare.
		/// </summary>
		private ReferenceSearchResults fiParametersRefs;
		/// <summary>
		/// Ancestor overrides found by AncestorOverrideChecker; they are search elements, and they
		/// join the changed set only when ancestors are refactored.
		/// </summary>
		private java.util.Set hsOverrides;
		/// <summary>
		/// Ancestor overrides from other projects; only getProblems inspects them, and only when
		/// ancestors are refactored.
		/// </summary>
		private java.util.Set hsOtherLanguage;
		/// <summary>
		/// Ancestor overrides whose SignatureChange is created with its flag set; see
		/// createMethodChange.
		/// </summary>
		private java.util.Set hsCheck;
		/// <summary>
		/// Classes holding overrides, filled by OvrChecker during the init search; created in the
		/// constructor so getProblems can iterate it even when nothing was added.
		/// </summary>
		private java.util.Set hsDescendants;
		/// <summary>
		/// Ancestor classes, each checked for an overload clash with the new signature.
		/// </summary>
		private java.util.Set hsAncestors;
		/// <summary>
		/// Operations whose signatures are rewritten; set in prepare and read again by
		/// manageImports, so _refactor relies on prepare having run.
		/// </summary>
		private java.util.Set hsChangedMethods;
		/// <summary>
		/// Maps each renamed parameter to its new name; parameters keeping their name are absent.
		/// </summary>
		private java.util.Map hmParametersNewNames;
		/// <summary>
		/// Names declared in the operation's body; stays the empty set from the constructor when
		/// the operation has no body.
		/// </summary>
		private java.util.Set hsLocals;
		/// <summary>
		/// Field names visible in the containing class; a new parameter with one of these names
		/// gets an ERROR.
		/// </summary>
		private java.util.Set hsFieldNames;
		/// <summary>
		/// Resolves type names in the operation's containing scope; created last in init and used
		/// by getProblems, manageImports and getDefaultConstantOfType.
		/// </summary>
		private TypeNameResolverNet2 sciTypeResolver;
		
		/// <summary>
		/// Only hsDescendants and hsLocals are created here; everything else is set in init, which
		/// must come before prepare or getProblems.
		/// </summary>
		public ChangeSignatureWorker(ChangeSignatureParameters parameters) : base(parameters)
		{
			hsDescendants = new java.util.HashSet();
			hsLocals = new java.util.HashSet();
			// Hands this worker to the parameters object so it can reach the worker later.
			parameters.setWorker(this);
		}
		
		/// <summary> Searches the usages of the operation and of its parameters.
		/// </summary>
		/// <exception cref="RefactoringException">if a search was not completed 
		/// </exception>
		public override void  init()
		{
			
			SciOperation method = Operation;
			
			//look for references
			System.String progressMessage = I18n.getInstance().loadString("ChangeSignature.Search.Progress");
			// MethodUsageSearcher is used instead of a plain ReferenceSearcher so that classes
			// holding overrides are recorded into hsDescendants during the search.
			ReferenceSearcher searcher = new MethodUsageSearcher(this, UiFactoryAccess.getFactory().createProgressIndicator(progressMessage));
			SciElement[] elements = getSearchElements();
			// More than one element means ancestor overrides were added, the only case where
			// ancestors can be refactored. For example, the operation plus two overrides gives
			// three elements and true; both the permission and the current choice start from this
			// test.
			bool refactorAncestors = elements.Length > 1;
			Parameters.setCanRefactorAncestors(refactorAncestors);
			Parameters.setRefactorAncestors(refactorAncestors);
			
			// A failed search ends init with a RefactoringException that has an empty message, so
			// the fields after this point stay unset.
			if (!searcher.search(elements))
				throw new RefactoringException("", false);
			
			// Problems the search reported are kept with the worker's own problems and show up
			// again in getProblems through base.getProblems().
			addSearcherProblems(searcher.getProblems());
			fuOverridesAndRefs = searcher.getResults();
			
			//looking for internal usages
			searcher = new ReferenceSearcher(UiUtils.getDummyProgressIndicator());
			// Second search, over the operation's parameters only; it uses a dummy progress
			// indicator.
			if (!searcher.search(getParametersSearchElements()))
				throw new RefactoringException("", false);
			fiParametersRefs = searcher.getResults();
			
			//find fields with class scope
			FieldsSearcher fieldsSearcher = new FieldsSearcher();
			hsFieldNames = fieldsSearcher.search(((SciMember) method).getContainingClass());
			
			// Each parameter info is marked used when the parameter search found at least one
			// reference to its parameter.
			ChangeSignatureParameters.ParamInfoSet set = Parameters.getParametersInfos();
			// set used flag to the parameters
			for (int i = 0; i < set.size(); i++)
			{
				ChangeSignatureParameters.ParamInfo pi = set.get(i);
				pi.setUsed(fiParametersRefs.isReferenced(pi.getParameter()));
			}
			
			// find defined identifiers in the method body
			SciCodeBlock body = ((SciRoutine) method).getBody();
			// Operations without a body, such as abstract ones, keep the empty local set.
			if (body != null)
			{
				DeclarationStatementsSearcher dsSearcher = new DeclarationStatementsSearcher();
				hsLocals = dsSearcher.search(body);
			}
			
			// The resolver is created after both searches; every type lookup later in the workflow
			// goes through it.
			sciTypeResolver = new TypeNameResolverNet2(((SciObject) method).getContainingScope());
		}
		/// <summary>
		/// Returns the selected operation's declared parameters in declaration order, as elements
		/// for the second search.
		/// </summary>
		private SciElement[] getParametersSearchElements()
		{
			java.util.List lst = new java.util.ArrayList();
			SciParameterEnumeration en = ((SciFunction) Operation).getParameterList().parameters();
			while (en.hasMoreElements())
				lst.add(en.nextSciParameter());
			return (SciElement[]) lst.toArray(new SciElement[lst.size()]);
		}
		/// <summary>
		/// Returns the operation first, then its ancestor overrides when the language lets it
		/// override or implement. It also fills hsAncestors, hsOverrides, hsCheck and
		/// hsOtherLanguage in both branches, so none of them is null after init.
		/// </summary>
		private SciElement[] getSearchElements()
		{
			java.util.List arguments = new java.util.ArrayList();
			SciOperation theCurrentMethod = Operation;
			arguments.add(theCurrentMethod);
			//does operation require checking for its overrides its ancestors ?
			if (getLanguageHelper().canOverride(theCurrentMethod) || getLanguageHelper().canImplement(theCurrentMethod))
			{
				AncestorOverrideChecker overrideChecker = new AncestorOverrideChecker(theCurrentMethod);
				overrideChecker.gatherAncestorOverrides();
				hsAncestors = overrideChecker.getAncestors();
				hsOverrides = overrideChecker.getAncestorOverrides();
				hsCheck = overrideChecker.getAncestorOverridesToCheck();
				hsOtherLanguage = overrideChecker.getAncestorOverridesFromOtherProjects();
				// Appending after the operation keeps it at index 0, so a length above one means
				// ancestor overrides exist.
				Util.addAll(arguments, hsOverrides);
			}
			else
			{
				// Empty sets let getProblems and createMethodChange iterate and query these fields
				// without null checks.
				hsAncestors = new java.util.HashSet();
				hsOverrides = new java.util.HashSet();
				hsCheck = new java.util.HashSet();
				hsOtherLanguage = new java.util.HashSet();
			}
			return (SciElement[]) arguments.toArray(new SciElement[arguments.size()]);
		}
		
		/// <summary> Functions usages descendant and overrides</summary>
		private java.util.Set getOverridesAndUsages()
		{
			
			SciOperation method = Operation;
			// The HashSet holds each operation once, even when it appears both in the search
			// results and in hsOverrides.
			java.util.Set usages = new java.util.HashSet();
			usages.add(method);
			
			SciMemberEnumeration overrides = fuOverridesAndRefs.getOverrides();
			while (overrides.hasMoreElements())
			{
				usages.add(overrides.nextSciMember());
			}
			// Ancestor overrides are changed only when the current choice says so; otherwise their
			// signatures and the calls to them stay as they are.
			if (Parameters.getRefactorAncestors())
			{
				Util.addAll(usages, hsOverrides);
			}
			
			return usages;
		}
		
		/// <summary>
		/// Finds calls to the changed set that are wrapped in a new expression whose type refers to
		/// a constructor-kind element, and returns those new expressions. The whole search is
		/// repeated on each call, once from createPreviewRoot and once from getProblems.
		/// </summary>
		private SciObjectEnumeration getDelegatesUsages()
		{
			java.util.Set usages = getOverridesAndUsages();
			
			java.util.List list = new java.util.ArrayList();
			SciReferenceEnumeration references = fuOverridesAndRefs.getReferences();
			while (references.hasMoreElements())
			{
				SciReference reference = references.nextSciReference();
				SciElement referencedElement = fuOverridesAndRefs.getReferencedElement(reference);
				// Only reference expressions to a member of the changed set count; the next checks
				// require the reference's parent to be a call and the grandparent to be a new
				// expression.
				if ((reference is SciReferenceExpression) && usages.contains(referencedElement))
				{
					SciReferenceExpression referenceExpression = ((SciReferenceExpression) reference);
					SciExpression parent = referenceExpression.getParent();
					if (parent is SciFunctionCallExpression)
					{
						SciExpression grandParent = parent.getParent();
						if (grandParent is SciNewExpression)
						{
							SciElement element = ((SciReference) grandParent.getType()).getReferencedElement();
							if (element.getKind() == CONSTRUCTOR_KIND)
								list.add(grandParent);
						}
					}
				}
			}
			return SciCollectionUtil.objectEnumeration(list.iterator());
		}
		
		/// <summary> Inserts a call change into the list, nesting it into an enclosing
		/// change or nesting the changes it encloses into it.
		/// </summary>
		private static void  addFunctionCallChangeToList(java.util.List list, FunctionCallChange fcc)
		{
			// The list stays sorted by position and holds only outermost call changes. Positions
			// are compared by old end offset and getNewStartPosition, the offset where the
			// argument list begins, so only argument lists nest. A call in a receiver, as f(x) in
			// f(x).g(y), ends before g's arguments and stays a separate entry. The index defaults
			// to the end, so a call after all entries is appended.
			int index = list.size();
			bool[] toRemove = new bool[list.size()];
			for (int i = 0; i < list.size(); i++)
			{
				FunctionCallChange otherFunctionCallChange = (FunctionCallChange) list.get(i);
				// The entry ends at or before fcc's argument list begins, so fcc lies further on
				// and the scan continues.
				if (otherFunctionCallChange.getOldPositions().getEndOffset() <= fcc.getNewStartPosition())
					continue;
				else if (otherFunctionCallChange.getNewStartPosition() <= fcc.getNewStartPosition())
				{
					// other change subsume fcc
					otherFunctionCallChange.adjust(fcc);
					// Example: an entry with old range [10,40] and arguments from 15, and an fcc
					// of [20,30] with arguments from 23. Since 40 > 23 and 15 <= 23, fcc is nested
					// inside the entry and the list is not changed.
					return ;
				}
				else if (fcc.getOldPositions().getEndOffset() < otherFunctionCallChange.getNewStartPosition())
				{
					// fcc subsume other change
					list.add(i, fcc);
					// fcc ends before this entry's arguments begin, so inserting it at i keeps the
					// order and nothing is nested.
					return ;
				}
				else
				{
					// Here fcc encloses this entry. It absorbs this entry and each following one
					// that ends no later than fcc does, stopping at the first that ends past it.
					// Example: with [20,30] in the list and fcc [10,40] with arguments from 15,
					// the entry is nested, marked, removed, and fcc takes index 0.
					index = i;
					// conflict to go to the parameter list
					for (; i < list.size();i++)
					{
						otherFunctionCallChange = (FunctionCallChange) list.get(i);
						// conflict the old of fcc contains new of otherFunctionCallChange
						if (otherFunctionCallChange.getOldPositions().getEndOffset() > fcc.getOldPositions().getEndOffset())
							break;
						fcc.adjust(otherFunctionCallChange);
						toRemove[i] = true;
					}
					break;
				}
			}
			
			// Removing from the end keeps the marked indices valid while items are removed.
			for (int i = list.size() - 1; i >= 0; i--)
			{
				if (toRemove[i])
					list.remove(i);
			}
			list.add(index, fcc);
		}

		/// <summary>
		/// Returns the call's argument expressions in source order, so an old parameter index
		/// selects its argument.
		/// </summary>
		private SciExpression[] getExpressions(SciFunctionCallExpression call)
		{
			java.util.List expList = new java.util.ArrayList();
			SciExpressionEnumeration expressions = call.getParameterList().expressions();
			while (expressions.hasMoreElements())
				expList.add(expressions.nextSciExpression());
			return (SciExpression[]) expList.toArray(new SciExpression[expList.size()]);
		}
		/// <summary>
		/// Builds an ExprInfo for each parameter in the new order and merges the call change into
		/// the list. Example: parameters (a,b) become (b, a, c), where c is new with default "0";
		/// the call f(x, y) gets the infos [y, x, "0"] and the new argument text "(y, x, 0)".
		/// </summary>
		private void  createcallRestructuring(java.util.List list, SciFunctionCallExpression fc, ChangeSignatureParameters.ParamInfoSet pis)
		{
			SciExpression[] currentParameterExpressions = getExpressions(fc);
			
			ExprInfo[] newParametersExpressionsInfos = new ExprInfo[pis.size()];
			for (int i = 0; i < pis.size(); i++)
			{
				ChangeSignatureParameters.ParamInfo pi = pis.get(i);
				int oldOrder = pi.getOldOrder();
				// The call is expected to supply an argument at each old index read here; the old
				// order of a new parameter is negative, so its default text is used instead.
				if (oldOrder >= 0)
					newParametersExpressionsInfos[i] = new ExprInfo(this, currentParameterExpressions[oldOrder]);
				else
					newParametersExpressionsInfos[i] = new ExprInfo(this, ((ChangeSignatureParameters.NewParamInfo) pi).getDefaultValue());
			}
			
			FunctionCallChange fcc = new FunctionCallChange(this, fc, newParametersExpressionsInfos);
			// Merging through addFunctionCallChangeToList, rather than appending, lets calls
			// nested in arguments fold into the enclosing call's text.
			addFunctionCallChangeToList(list, fcc);
		}
		
		/// <summary>
		/// Turns each outermost call change into an ExpressionChange that replaces the whole call
		/// expression.
		/// </summary>
		private java.util.List convertFunctionCallChangeToChangeList(java.util.List calls)
		{
			java.util.ArrayList changes = new java.util.ArrayList();
			java.util.Iterator en = calls.iterator();
			while (en.hasNext())
			{
				FunctionCallChange fcc = (FunctionCallChange) en.next();
				SciFunctionCallExpression callExpression = fcc.getExpression();
				// The kept prefix runs from the call's start to the end of its function part.
				// Example: "obj.f(x, y)" at offset 50, with "obj.f" ending at 55, keeps 5
				// characters, "obj.f", and appends the new list such as "(y, x)".
				changes.add(new ExpressionChange(callExpression, callExpression.getText().Substring(0, (callExpression.getFunction().getPositions().getEndOffset()) - (callExpression.getPositions().getStartOffset())) + fcc.getNewText()));
			}
			return changes;
		}
		
		/// <summary>
		/// Returns the arguments' source texts in order; createSignatureChange indexes them by old
		/// parameter order.
		/// </summary>
		private string[] GetParametersText(SciFunctionCallExpression fc)
		{
			java.util.List expList = new java.util.ArrayList();
			SciExpressionEnumeration en = fc.getParameterList().expressions();
			while (en.hasMoreElements())
			{
				SciExpression item = en.nextSciExpression();
				expList.add(item.getText());
			}
			return (string[]) expList.toArray(new string[expList.size()]);
		}

		/// <summary> This method implements abstract method {@link RefactoringWorker#prepare()}
		/// 
		/// It collects the changes to apply to the source files.
		/// </summary>
		public override void  prepare()
		{
			
			// The changed set is computed here, so it follows the refactor-ancestors choice
			// current at prepare time rather than at init.
			hsChangedMethods = getOverridesAndUsages();
			
			ChangeSignatureParameters.ParamInfoSet set = Parameters.getParametersInfos();
			
			//signature changes of the method and its overrides
			java.util.Iterator methods = hsChangedMethods.iterator();
			// Each operation in the set gets its own SignatureChange with the same parameter
			// texts.
			while (methods.hasNext())
				getChangesList().add(createMethodChange((SciOperation) methods.next()));
			
			java.util.List usageList = new java.util.ArrayList();
			// Call sites are rewritten when any parameter was deleted, renamed or moved. A new
			// parameter has a negative old order, which never equals its index, so adding one also
			// sets the flag. With no such change, calls are left alone.
			bool isChangingParametersOrder = set.isOldParameterDeleted();
			hmParametersNewNames = new java.util.HashMap();
			for (int i = 0; i < set.size(); i++)
			{
				ChangeSignatureParameters.ParamInfo pi = set.get(i);
				if (pi.isNameChanged())
				{
					isChangingParametersOrder = true;
					hmParametersNewNames.put(pi.getParameter(), pi.getName());
				}
				else if (pi.getOldOrder() != i)
					isChangingParametersOrder = true;
			}
			
			//methods invocations
			SciReferenceEnumeration references = fuOverridesAndRefs.getReferences();
			while (references.hasMoreElements())
			{
				SciReference reference = references.nextSciReference();
				SciElement referencedElement = fuOverridesAndRefs.getReferencedElement(reference);
				// Split references are replaced by the reference they were split from before the
				// type test.
				if (reference is SplitReference)
					reference = ((SplitReference) reference).getOriginalReference();
				if (reference is SciReferenceExpression)
				{
					if (isChangingParametersOrder)
					{
						// Only calls to an operation in the changed set are rewritten; calls to
						// ancestor overrides outside it keep their arguments.
						if (hsChangedMethods.contains(referencedElement))
						{
							SciReferenceExpression referenceExpression = (SciReferenceExpression) reference;
							SciFunctionCallExpression fc = SciUtil.getFunctionCallFromReference(referenceExpression);
							// A reference that is not part of a function call yields no change.
							if (fc != null)
								createcallRestructuring(usageList, fc, set);
						}
					}
				}
			}
			// Conversion waits until all calls are merged, so each nested call is already folded
			// into its outermost call.
			java.util.List changesList = convertFunctionCallChangeToChangeList(usageList);
			java.util.Iterator chg = changesList.iterator();
			while (chg.hasNext())
				getChangesList().add((Change) chg.next());
			
			//variables usages
			SciReferenceEnumeration en = fiParametersRefs.getReferences();
			while (en.hasMoreElements())
			{
				SciReference reference = en.nextSciReference();
				SciElement referencedElement = fiParametersRefs.getReferencedElement(reference);
				// Renames apply only to reference expressions to a renamed parameter of the
				// selected operation, the only parameters searched in init.
				if ((reference is SciReferenceExpression) && (hmParametersNewNames.containsKey(referencedElement)))
				{
					getChangesList().add(new ExpressionChange((SciReferenceExpression) reference, (System.String) hmParametersNewNames.get(referencedElement)));
				}
			}

			// Called after all changes are added, so the affected files cover every one of them.
			getChangesList().addAffectedFiles();
		}
		
		/// <summary> this method builds the text of a function call
		/// according to user's changes of the parameters. 
		/// </summary>
		private ExpressionChange createSignatureChange(SciFunctionCallExpression fcall, ChangeSignatureParameters.ParamInfoSet pis)
		{
			// Builds the full call text: the function text, then each argument by old order or the
			// new parameter's default, joined by ", ". Example: f(x, y) with [old 1, new "null"]
			// becomes "f(y, null)". Arguments are copied as their old text, so calls nested inside
			// them are not rewritten here.
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			text.Append(fcall.getFunction().getText());
			text.Append('(');
			string[] oldParameters = GetParametersText(fcall);
			for (int i = 0; i < pis.size(); i++)
			{
				ChangeSignatureParameters.ParamInfo pin = pis.get(i);
				int order = pin.getOldOrder();
				if (order >= 0)
				{
					text.Append(oldParameters[order]);
				}
				else
				{
					text.Append(((ChangeSignatureParameters.NewParamInfo) pin).getDefaultValue());
				}
				if (i + 1 < pis.size())
					text.Append(", ");
			}
			text.Append(')');
			return new ExpressionChange(fcall, text.ToString());
		}

		public override PreviewInfoNode createPreviewRoot()
		{
			
			// The root is labelled with getDescription, which holds the presentable signature of
			// the operation.
			MutablePreviewNode root = new MutablePreviewNode(getDescription(), PreviewInfoNode.NodeKind.ROOT);
			PreviewTreeBuilder ptb = new PreviewTreeBuilder(root);
			
			getChangesList().createPreviewNodes(ptb);
			
			SciObjectEnumeration en = getDelegatesUsages();
			if (en.hasMoreElements())
			{
				MutablePreviewNode warns = new MutablePreviewNode(I18n.getInstance().loadString("ChangeSignature.Delegates.BranchPreviewNode"), PreviewInfoNode.NodeKind.WARNING);
				PreviewTreeBuilder warnsPtb = new PreviewTreeBuilder(warns);
				
				while (en.hasMoreElements())
					warnsPtb.addNode(en.nextSciObject());
				
				// Inserted at index 0, the delegate warning branch appears before the change
				// nodes.
				root.addChild(warns, 0);
			}
			
			return root;
		}

		/// <summary> This method implements abstract method {@link RefactoringWorker#refactor()}<p>
		/// 
		/// It applies the collected changes to the source files.
		/// </summary>
		/// <exception cref="RefactoringException">if transformations could not be applied
		/// </exception>
		//@Override
		public override void  _refactor()
		{
			
			// Timestamps are checked before any change is performed.
			this.checkTimestamps();
			
			getChangesList().perform();
			
			//just adding necessary imports
			manageImports();
			
			// Committed last, so both the performed changes and the imports pass through the
			// changer's commit.
			getChanger().commit();
		}
		
		private void  manageImports()
		{
			ImportManager importManager = new ImportManager();
			// The existing imports of the operation's class are gathered first, so only missing
			// ones are added.
			importManager.collectImports(((SciMember) Operation).getContainingClass());
			
			ChangeSignatureParameters.ParamInfoSet set = Parameters.getParametersInfos();
			for (int i = 0; i < set.size(); i++)
			{
				ChangeSignatureParameters.ParamInfo pin = set.get(i);
				// Only new parameters bring type names that were not in the signature before.
				if (pin.getOldOrder() == - 1)
				{
					// The array part is cut before lookup; "Foo[]" is resolved as "Foo".
					System.String type = arrayTypeToString(pin.getType());
					SciClass cls = sciTypeResolver.resolveName(type);
					//must not be java.lang or same package
					if (cls != null && !type.Equals(cls.getQualifiedName()))
						importManager.addClassToImport(cls);
				}
			}
			
			SciOperation op = Operation;
			// Overrides in other classes receive the same parameter text, so each of their classes
			// is handed to the import manager too.
			java.util.Iterator it = hsChangedMethods.iterator();
			while (it.hasNext())
			{
				SciOperation inpl = (SciOperation) it.next();
				if(!op.Equals(inpl))
					importManager.addImports(((SciMember) inpl).getContainingClass());
			}
		}
		
		private Change createMethodChange(SciOperation sciOperation)
		{
			// Each parameter text comes from the language helper with the info's type and name.
			// The modifier is copied from the selected operation's old parameter, so every
			// override gets the same modifier text.
			ChangeSignatureParameters.ParamInfoSet pis = Parameters.getParametersInfos();
			java.util.List paramTexts = new java.util.ArrayList();
			for (int i = 0; i < pis.size(); i++)
			{
				ChangeSignatureParameters.ParamInfo pi = pis.get(i);
				int modifier = DEFAULT_MODIFIER;
				ChangeSignatureLanguageHelper clh = ChangeSignatureLanguageHelperAccess.getHelper(getLanguage());
				if (pi.getOldOrder() >= 0)
				{
					SciParameter param = ((ChangeSignatureParameters.OldParamInfo) pi).getParameter();
					if (param != null)
						modifier = clh.getModifierFromParameter(param);
				}
				paramTexts.add(clh.createMethodParameter(pi.getType(), pi.getName(), modifier));
			}
			
			// The flag tells the SignatureChange whether this operation is in hsCheck.
			return new SignatureChange(sciOperation, (string[]) paramTexts.toArray(new string[paramTexts.size()]), hsCheck.contains(sciOperation));
		}
		
		//@Override
		public override bool _canRefactor()
		{
			// Only a FATAL problem blocks the refactoring; ERROR and WARNING still allow it.
			return checkParameters();
		}
		
		/// <summary>
		/// Strips array characters and modifiers, then resolves the remaining name. A resolved
		/// class passes its qualified name to the language helper; otherwise the stripped text
		/// itself is passed. The stripped text and the array flag go along in both cases.
		/// </summary>
		public virtual System.String getDefaultConstantOfType(System.String type)
		{
			
			bool isArrayType = getLanguageHelper().isArrayType(type);
			
			type = getLanguageHelper().stripTypeModifiers(getLanguageHelper().stripArrayChars(type));
			SciClass claxx = sciTypeResolver.resolveName(type);

			return claxx == null ? getLanguageHelper().getDefaultConstantOfType(type, getProject(), type, isArrayType) :
				                   getLanguageHelper().getDefaultConstantOfType(claxx.getQualifiedName(), getProject(), type, isArrayType);
		}
		
		public override bool checkParameters()
		{
			// getProblems reruns every check, including the delegate search, on each call.
			return getProblems().getMaxSeverity().compareTo(Problem.Severity.FATAL) < 0;
		}
		
		private System.String arrayTypeToString(System.String type)
		{
			// Cuts the type at the first left bracket: with '[' as the bracket, "int[][]" gives
			// "int"; a type without one is returned unchanged.
			int pos = type.IndexOf((System.Char) getLanguageHelper().getArrayLeftBracket());
			return ((pos >= 0)?type.Substring(0, (pos) - (0)):type);
		}
		
		//@Override
		public override ProblemList getProblems()
		{
			
			ProblemList probs = base.getProblems();
			
			ChangeSignatureParameters.ParamInfoSet pis = Parameters.getParametersInfos();
			
			// The parameter set counts as changed when any parameter was deleted, added, renamed
			// or moved.
			bool arePropagatedParameters = pis.isOldParameterDeleted();
			for (int i = 0; i < pis.size(); i++)
			{
				ChangeSignatureParameters.ParamInfo pi = pis.get(i);
				if (pi.getOldOrder() == - 1 || pi.isNameChanged() || pi.getOldOrder() != i)
				{
					arePropagatedParameters = true;
				}
			}

			if (!arePropagatedParameters)
			{
				// Nothing was changed, so one FATAL problem is reported and no other check runs.
				probs.add(new Problem(Problem.Severity.FATAL, I18n.getInstance().loadString("ChangeSignature.Unchanged.brief"), I18n.getInstance().loadString("ChangeSignature.Unchanged.full")));
				return probs;
			}
			
			java.util.Set higlightedParameterNames = new java.util.HashSet();
			java.util.Set duplicatedParameterNames = new java.util.HashSet();
			// Builds the new signature text for the overload lookup: the name, then for each
			// parameter its canonical modifiers followed by '@' when present, then its canonical
			// primitive name or qualified class name, separated by commas.
			System.Text.StringBuilder signature = new System.Text.StringBuilder(((SciElement) Operation).getName());
			signature.Append('(');
			// Stays true only while every parameter type resolves; it decides whether the closing
			// parenthesis is added.
			bool isInternalProblem = true;
			for (int i = 0; i < pis.size(); i++)
			{
				ChangeSignatureParameters.ParamInfo pi = pis.get(i);
				System.String typeName = arrayTypeToString(pi.getType());
				System.String canonicalModifiers = pi.getCanonicalModifiers();
				if (i > 0)
				{
					signature.Append(',');
				} 
				if (!("".Equals(canonicalModifiers)))
				{
					signature.Append(canonicalModifiers);
					signature.Append('@');
				}
				
                // In C# this call also adds a FATAL problem when the modifiers contain "params";
                // that does not change its result.
                bool isValidModifier = isValidAccessModifiers(canonicalModifiers, probs);
				if (isValidModifier)
				{
					// A parameter without a type ends the checks at once with a FATAL problem.
					if (String.Equals(typeName, ""))
					{
						probs.add(new Problem(Problem.Severity.FATAL, I18n.getInstance().loadString("ChangeSignature.Parameter.Without.Type.brief"), I18n.getInstance().loadString("ChangeSignature.Parameter.Without.Type.full")));
						return probs;
					}
					
					if (getLanguageHelper().isPrimitiveType(typeName))
					{
						signature.Append(getLanguageHelper().getCanonicalPrimitiveType(typeName));
					}
					else
					{
						SciClass claxx = sciTypeResolver.resolveName(typeName);
						// From here on the flag means that the type resolved to a class.
						isValidModifier = claxx != null;
						if (claxx != null)
						{ 
							signature.Append(claxx.getQualifiedName());
						}
					}
				}
				// Invalid modifiers or an unresolved type give an ERROR, and no type is appended
				// to the signature for this parameter.
				if (!isValidModifier)
				{
					probs.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("ChangeSignature.InvalidParamType.brief", typeName), I18n.getInstance().loadString("ChangeSignature.InvalidParamType.full", typeName)));
					isInternalProblem = false;
				}
				
				System.String name = pi.getName();
				if (!isValidIdentifier(name, false))
				{
					probs.add(new Problem(Problem.Severity.FATAL, I18n.getInstance().loadString("ChangeSignature.InvalidParamName.brief", name), I18n.getInstance().loadString("ChangeSignature.InvalidParamName.full", name)));
				}
				
				// duplicated parameter names
				if (higlightedParameterNames.contains(name))
				{
					if (!(duplicatedParameterNames.contains(name)))
					{
						duplicatedParameterNames.add(name);
						probs.add(new Problem(Problem.Severity.FATAL, I18n.getInstance().loadString("ChangeSignature.ParamNameDuplicates.brief", name), I18n.getInstance().loadString("ChangeSignature.ParamNameDuplicates.full", name)));
					}
				}
				else
				{
					higlightedParameterNames.add(name);
				}
				
				// A clash with a local declared in the body is an ERROR, not FATAL, so the
				// refactoring can still run.
				if (hsLocals.contains(name))
				{
					probs.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("ChangeSignature.LocalVarConflict.brief", name), I18n.getInstance().loadString("ChangeSignature.LocalVarConflict.full", name)));
				}
				
				if (hsFieldNames.contains(name))
				{
					probs.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("ChangeSignature.ShortNameConflict.brief", name), I18n.getInstance().loadString("ChangeSignature.ShortNameConflict.full", name)));
				}
				
				// A new parameter needs a non-empty default value, because that text is inserted
				// at every call site.
				if (pi.getOldOrder() == - 1)
				{
					System.String defaultValue = ((ChangeSignatureParameters.NewParamInfo) pi).getDefaultValue();
					if (defaultValue == null || defaultValue.Length == 0)
					{
						probs.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("ChangeSignature.NoDefaultValue.brief", name), I18n.getInstance().loadString("ChangeSignature.NoDefaultValue.full", name)));
					}
				}
			}
			// The closing parenthesis is added only when every type resolved.
			if (isInternalProblem)
				signature.Append(')');
			
			// check for overload conflicts
			if (pis.isNewParameterInserted() || pis.isOldParameterDeleted())
			{
				// The own class is checked only when the new signature differs from the current
				// one; a clash there is ERROR or FATAL, never WARNING.
				if (!((SciMember) Operation).getSignature().Equals(signature.ToString()))
					checkOverloading(((SciMember) Operation).getContainingClass(), signature.ToString(), probs, "ChangeSignature.OverloadInSelf.brief", "ChangeSignature.OverloadInSelf.brief", true);
				java.util.Iterator en = hsAncestors.iterator();
				while (en.hasNext())
				{
					SciClass item = (SciClass) en.next();
					// For ancestors, the last argument is the refactor-ancestors choice, so a
					// clash there is only a WARNING when ancestors are kept.
					checkOverloading(item, signature.ToString(), probs, "ChangeSignature.OverloadInAncestor.brief", "ChangeSignature.OverloadInAncestor.full", Parameters.getRefactorAncestors());
				}
				if (!((SciMember) Operation).getSignature().Equals(signature.ToString()))
				{
					// Classes holding overrides are checked like the own class, and only when the
					// signature changes.
					en = hsDescendants.iterator();
					while (en.hasNext())
					{
						SciClass item = (SciClass) en.next();
						checkOverloading(item, signature.ToString(), probs, "ChangeSignature.OverloadInDescendant.brief", "ChangeSignature.OverloadInDescendant.full", true);
					}
				}
				if (Parameters.getRefactorAncestors())
				{
					if (hsOtherLanguage.size() > 0)
					{
						java.util.Iterator it = hsOtherLanguage.iterator();
						while (it.hasNext())
						{
							SciOperation m = (SciOperation) it.next();
							// The first override that is not read-only adds one WARNING and stops
							// the loop, so later items get no final-property check.
							if (!((SciObject) m).isReadOnly())
							{
								probs.add(new Problem(Problem.Severity.WARNING, I18n.getInstance().loadString("Refactoring.OtherLanguage.brief"), I18n.getInstance().loadString("Refactoring.OtherLanguage.full")));
								break;
							}
							if (((SciElement) m).hasProperty(FINAL_PROPERTY))
							{
								probs.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("Refactoring.MemberAncestors.brief", ((SciElement) m).getName()), I18n.getInstance().loadString("Refactoring.MemberAncestors.full", ((SciElement) m).getName())));
							}
						}
					}
				}
				else if ((hsOverrides != null && !hsOverrides.isEmpty()) || (hsOtherLanguage != null && !hsOtherLanguage.isEmpty()))
				{
					probs.add(new Problem(Problem.Severity.WARNING, I18n.getInstance().loadString("Refactoring.MemberAncestors.brief", ((SciElement) Operation).getName()), I18n.getInstance().loadString("Refactoring.MemberAncestors.full", ((SciElement) Operation).getName())));
				}
			}
			
			// check that usage is as a delegate
			SciObjectEnumeration en2 = getDelegatesUsages();
			if (en2.hasMoreElements())
				probs.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("ChangeSignature.DelegatesUsed.brief"), I18n.getInstance().loadString("ChangeSignature.DelegatesUsed.full")));
			
			// check that the method does not take part
			// in an indirect interface implementation
			if (SciHelper.doesIndirectlyImplement(Operation))
			{
				probs.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("Refactoring.member.indirectlyImplement.brief", ((SciElement) Operation).getName()), I18n.getInstance().loadString("Refactoring.member.indirectlyImplement.full", ((SciElement) Operation).getName())));
			}
			else if (SciHelper.isIndirectlyImplemented(Operation))
			{
				probs.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("Refactoring.member.isIndirectlyImplemented.brief", ((SciElement) Operation).getName()), ""));
			}

			return probs;
		}
		/// <summary>
		/// Returns the helper's validity verdict. The C# "params" test is a substring search and
		/// adds a FATAL problem whatever that verdict is.
		/// </summary>
		private bool isValidAccessModifiers(string _sModifiers, ProblemList _plProblems)
		{
			bool isOkay = getLanguageHelper().areValidModifiers(_sModifiers);
			
			if (String.Equals("csharp", getLanguage()))
			{
				if (_sModifiers.IndexOf("params") >= 0)
				{
					_plProblems.add(new Problem(Problem.Severity.FATAL, "ChangeSignature.CantProcessParams.brief", "ChangeSignature.CantProcessParams.full"));
				}
			}


			return isOkay;
		}
		/// <summary>
		/// When the class already has a member with the new signature, the severity follows the
		/// flag. With the flag set, it is FATAL if the class also has a member with the current
		/// signature, since both would then share one signature, and ERROR otherwise. Without the
		/// flag, it is WARNING.
		/// </summary>
		private void  checkOverloading(SciClass descendant, System.String signature, ProblemList probs, System.String briefKey, System.String fullKey, bool f)
		{
			if (SciUtil.findMemberBySignature(descendant, signature) != null)
			{
				Problem.Severity securityLevel;
                if (f) securityLevel = SciUtil.findMemberBySignature(descendant, ((SciMember)Operation).getSignature()) == null ? Problem.Severity.ERROR : Problem.Severity.FATAL;
                else securityLevel = Problem.Severity.WARNING;
				probs.add(new Problem(securityLevel, I18n.getInstance().loadString(briefKey, descendant.getName()), I18n.getInstance().loadString(fullKey, descendant.getQualifiedName())));
			}
		}
		
		private SciOperation Operation
		{
			// Read from the parameters object on each access, not cached in the worker.
			get { return Parameters.getOperation(); }
		}
		
		private ChangeSignatureParameters Parameters
		{
			// The base class stores the parameters; the constructor received a
			// ChangeSignatureParameters, so the cast matches that object.
			get { return (ChangeSignatureParameters) base.getParameters(); }
		}
		
		/*  PUBLIC METHODS FROM RefactoringWorker INTERFACE */

		
		//@Override
		public override System.String getName()
		{
			// The name is a localized string looked up by key.
			return I18n.getInstance().loadString("ChangeSignature.worker.name");
		}
		
		//@Override
		public override System.String getDescription()
		{
			//build method signature
			System.String methodSignature = SciTools.getPresentableSignature(Operation);
			return I18n.getInstance().loadString("ChangeSignature.worker.description", methodSignature);
		}
		
		/// <summary>
		/// Holds one call's new argument list, with an ExprInfo for each parameter in the new
		/// order; calls nested in its arguments are kept inside those ExprInfos.
		/// </summary>
		private class FunctionCallChange
		{
			private readonly SciFunctionCallExpression expression;
			private readonly ExprInfo[] exprInfos;
		    private ChangeSignatureWorker enclosing;
			public FunctionCallChange(ChangeSignatureWorker enclosing, SciFunctionCallExpression fcall, ExprInfo[] exprInfos)
			{
			    this.enclosing = enclosing;
				expression = fcall;
				this.exprInfos = exprInfos;
			}
			
			/// <summary>
			/// Joins each argument's new text with ", " inside parentheses; with no parameters it
			/// gives "()".
			/// </summary>
			public virtual System.String getNewText()
			{
				System.Text.StringBuilder text = new System.Text.StringBuilder();
				text.Append('(');
				if (exprInfos.Length > 0)
					text.Append(exprInfos[0].getNewText());
				for (int i = 1; i < exprInfos.Length; i++)
				{
					ExprInfo ei = exprInfos[i];
					text.Append(", ");
					text.Append(ei.getNewText());
				}
				text.Append(')');
				return text.ToString();
			}
			public virtual SciElementPositions getOldPositions()
			{
				return expression.getPositions();
			}
			public virtual SciFunctionCallExpression getExpression()
			{
				return expression;
			}
			/// <summary>
			/// The end of the function part, which is where the argument list starts and where the
			/// replacement text begins.
			/// </summary>
			public virtual int getNewStartPosition()
			{
				return expression.getFunction().getPositions().getEndOffset();
			}
			public virtual SciFile getAffectedFile()
			{
				return expression.getContainingFile();
			}
			/// <summary>
			/// Hands a nested call to the first argument whose range contains the call's whole old
			/// range; the bounds are inclusive.
			/// </summary>
			public virtual void  adjust(FunctionCallChange fcc)
			{
				for (int i = 0; i < exprInfos.Length; i++)
				{
					ExprInfo ei = exprInfos[i];
					// Arguments built from default text have no expression and cannot contain a
					// call.
					if (ei.getExpression() == null)
						continue;
					SciElementPositions eiPos = ei.getExpression().getPositions();
					SciElementPositions fccPos = fcc.getOldPositions();
					if (eiPos.getStartOffset() <= fccPos.getStartOffset() && eiPos.getEndOffset() >= fccPos.getEndOffset())
					{
						// If no argument contains the call, nothing is recorded for it.
						ei.adjust(fcc);
						return ;
					}
				}
			}
		}
		
		/// <summary>
		/// One argument in the new order: either fixed text, such as a default value, or an
		/// existing expression with the call changes nested inside it.
		/// </summary>
		private class ExprInfo
		{
			private SciExpression expr;
			private System.String newText;
			/// <summary>
			/// Nested call changes, kept in position order by addFunctionCallChangeToList.
			/// </summary>
			private java.util.List list;
    		private ChangeSignatureWorker enclosing;

			public ExprInfo(ChangeSignatureWorker enclosing, SciExpression expr)
			{
			    this.enclosing = enclosing;
				list = new java.util.ArrayList();
				this.expr = expr;
			}
			
			public ExprInfo(ChangeSignatureWorker enclosing, System.String newText)
			{
			    this.enclosing = enclosing;
				list = new java.util.ArrayList();
				this.newText = newText;
			}
			
			public virtual SciExpression getExpression()
			{
				return expr;
			}
			public virtual void  adjust(FunctionCallChange someFcc)
			{
				// Merges through the same list routine, so deeper nesting recurses to any depth.
				addFunctionCallChangeToList(this.list, someFcc);
			}
			
			/// <summary>
			/// Fixed text is returned as it is. An existing expression is rebuilt from its old
			/// text, with each nested call's argument list replaced. With neither, the result is
			/// "".
			/// </summary>
			public virtual System.String getNewText()
			{
				if (newText != null)
					return newText;
				else if (getExpression() != null)
				{
					int lastIndex = 0;
					int exprPositionStart = getExpression().getPositions().getStartOffset();
					System.String oldText = getExpression().getText();
					
					java.lang.StringBuffer text = new java.lang.StringBuffer();
					for (int i = 0; i < list.size(); i++)
					{
						FunctionCallChange fcc = (FunctionCallChange) list.get(i);
						// Offsets are made relative to the expression start. Example: "g(a, b)" at
						// offset 100, with a nested change whose arguments start at 101, whose old
						// end is 107 and whose new text is "(b, a)": "g" is copied, "(b, a)"
						// appended, the index moves to 7, and the result is "g(b, a)".
						text.append(oldText.Substring(lastIndex, (fcc.getNewStartPosition() - exprPositionStart) - (lastIndex)));
						text.append(fcc.getNewText());
						lastIndex = (fcc.getOldPositions().getEndOffset() - exprPositionStart);
					}
					text.append(oldText.Substring(lastIndex, (oldText.Length) - (lastIndex)));
					
					// The language helper edits the built text in place, applying the parameter's
					// modifier to it.
					ChangeSignatureLanguageHelperAccess.getHelper((SciObject) getExpression()).applyModifierToParameterExpression(getExpression(), text);
					
					return text.ToString();
				}
				else
					return "";
			}
		}
		
		/// <summary> Overrides checker that remembers the descendant classes
		/// holding overrides.
		/// </summary>
		private class OvrChecker : OverridesChecker
		{
			/// <summary>
			/// The worker whose hsDescendants receives each class passed to addOverrides.
			/// </summary>
			private ChangeSignatureWorker enclosing;
			public OvrChecker(ChangeSignatureWorker enclosing, SciElement[] elements, ReferenceSearchResults results, ProgressIndicator progress) : base(elements, results, progress)
			{
				InitBlock(enclosing);
			}
			private void  InitBlock(ChangeSignatureWorker enclosing)
			{
				this.enclosing = enclosing;
			}

			// remembering the descendant class
			//@Override
			protected override void  addOverrides(SciClass descendant, java.util.Collection overrides, OverridesChecker.Bunch bunch)
			{
				base.addOverrides(descendant, overrides, bunch);
				// Runs after the base call, so each class that holds overrides is added to the
				// worker's set.
				enclosing.hsDescendants.add(descendant);
			}
			
			//@Override
			public override bool needCheck()
			{
				// Always requests the check, so overrides are gathered on every search.
				return true;
			}
		}
		
		/// <summary> Reference searcher that checks overrides with {@link OvrChecker}.
		/// </summary>
		private class MethodUsageSearcher : ReferenceSearcher
		{
			private ChangeSignatureWorker enclosing;
			public MethodUsageSearcher(ChangeSignatureWorker enclosing, ProgressIndicator progress) : base(progress)
			{
				InitBlock(enclosing);
			}
			private void  InitBlock(ChangeSignatureWorker enclosing)
			{
				this.enclosing = enclosing;
			}
			//@Override
			public override OverridesChecker createOverridesChecker(SciElement[] _searchElements, ReferenceSearchResults _results, ProgressIndicator _progress)
			{
				// Each search by this searcher uses OvrChecker, which records the classes that
				// hold overrides into the worker.
				return new OvrChecker(enclosing, _searchElements, _results, _progress);
			}
		}
	}
}
