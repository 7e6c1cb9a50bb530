/*
 * Builds and matches Delphi procedure signatures and collects type lists for refactoring.
 * GetMethodSignature and MatchSignature both reduce a ProcedureType to its parameter type full
 * names joined by commas, plus a result type. FindOriginalSymbol compares these strings to walk
 * overload chains and pick the declaration that matches. GetFullMethodSignature instead renders
 * Delphi-style parameter text, taking default values from the compiled node tree through
 * GetDefaultValue and FindParamNode. GetTypeList parses the project's units, filters symbols by
 * kind with the EXCL_ bit flags, and returns TypeItem entries with System non-class types ahead of
 * the rest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Elrevia.Studio.Refactoring;
using Elrevia.Delphi;

namespace Elrevia.Studio.Delphi
{
    /// <summary>
    /// Every method is static; the public static EXCL_ fields are the only state held at class
    /// level.
    /// </summary>
    class RefactoringUtils
    {
        /// <summary>
        /// Produces a compact signature from each parameter type's FullName, joined by commas with
        /// no spaces, so parameters of types A and B give "A,B". It also returns the result type's
        /// FullName. Both outputs stay null when pt is null, and signature stays null for a
        /// procedure with no parameters. MatchSignature builds the same format, so the two strings
        /// can be compared directly.
        /// </summary>
        public static void GetMethodSignature(ProcedureType pt,
            out string signature, out string resultType)
        {
            signature = null;
            resultType = null;

            if (pt != null)
            {
                foreach (Symbol s in pt.Parameters)
                {
                    if (signature == null)
                        signature = s.SymType.FullName;
                    else
                        signature += "," + s.SymType.FullName;
                }

                resultType = pt.ResultType.FullName;
            }
        }

        /// <summary>
        /// Renders the parameter list as Delphi declaration text, such as "a, b: Integer; var c:
        /// Integer". Each parameter, its successor and its default are passed to
        /// AddSymbolToSignature, which appends to one shared string. Returns null when pt is null
        /// or has no parameters.
        /// </summary>
        public static string GetFullMethodSignature(ProcedureType pt,
            DelphiFileSymbolManager manager)
        {
            string signature = null;

            if (pt != null)
            {
                // Enumerate the parameters.
                for (int param = 0; param < pt.ParamCount; param++)
                {
					// The successor lets AddSymbolToSignature decide whether this parameter shares
					// its type with the next one; the last parameter gets null.
					Symbol paramSym = pt.Parameters[param] as Symbol;
                    // Grab the "default value" (if any).
                    object defValue = GetDefaultValue(paramSym, manager);

                    // Now add the Symbol to the overall signature.
                    AddSymbolToSignature(paramSym,
                        (param + 1 < pt.ParamCount) ? (pt.Parameters[param + 1] as Symbol) : null,
                        defValue, ref signature);
                }
            }

            return signature;
        }

        /// <summary>
        /// Returns the constant default declared for a parameter, or null. When s.Data is set it is
        /// cast to Unresolved, and the cast throws for any other type. Its endLoc is used to locate
        /// the FormalParamNode in the file's compiled tree. Only a ConstExprNode initializer yields
        /// a value, so any other initializer gives null.
        /// </summary>
        public static object GetDefaultValue(Symbol s, DelphiFileSymbolManager manager)
        {
            object defaultValue = null;

            if (s.Data != null)
            {
                // The Data field contains the Node offset to find a
                // potential "default value" for this parameter.
                CompiledNode node = manager.CompiledNode;
                Unresolved u = (Unresolved)s.Data;
                FormalParamNode fpn = FindParamNode(node, u.endLoc);
                if ((fpn != null) && (fpn.initializer != null)) {
                    ConstExprNode ce = fpn.initializer as ConstExprNode;
                    if (ce != null)
                        defaultValue = ce.value;
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// During "Declare New" refactoring a signature is built based upon the parameter
        /// list in the procedure call. The problem is a method call that uses null literals
        /// for an unknown/dynamic type. In that case the symbol will simply report "Void Type".
        /// This method searches the node tree in depth-first order searching for parameter
        /// default values.
        /// </summary>
        /// <param name="node">CompiledNode with which the parameter's default value may be found.</param>
        /// <param name="offset">End loc of the parameter.</param>
        /// <returns></returns>
        public static FormalParamNode FindParamNode(Node node, int offset) {
            // Descends only into the first child whose range contains offset, so the search
            // follows a single path down. It returns null as soon as no child contains the offset.
            if (node != null) {
                // This test runs before any child is examined, so a FormalParam node is returned
                // as soon as it is reached, the starting node included, without checking the
                // offset against it.
                if (node.kind == Node.Kind.FormalParam)
                    return node as FormalParamNode;
                
                foreach (Node n in node)
                {
                    if (n.ContainsOffset(offset)) {
                        return FindParamNode(n, offset);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Appends one parameter to sig: a var, out or const prefix, then its name. The type and
        /// default are written only when the parameter ends a group. When the next parameter has
        /// the same type FullName, neither parameter is var, out or const, and this one has no
        /// default, only ", " is appended, giving the shared form "a, b: T". Otherwise ": T", an
        /// optional " = value" and "; " follow. The last parameter gets no trailing separator.
        /// </summary>
        public static void AddSymbolToSignature(Symbol s, Symbol nextParam,
            object defaultValue, ref string sig)
        {
            bool isVar = false;
            bool isOut = false;
            bool isConst = false;

            // SY_VARPAR covers both var and out parameters; the SF_OUTPAR flag tells them apart.
            if ((s.Kind == SymKind.SY_VARPAR) && (!s.ContainsFlag(SymFlags.SF_OUTPAR)))
            {
                isVar = true;
                sig += "var ";
            }

            if ((s.Kind == SymKind.SY_VARPAR) && s.ContainsFlag(SymFlags.SF_OUTPAR))
            {
                isOut = true;
                sig += "out ";
            }

            if (s.Kind == SymKind.SY_CONSTPAR)
            {
                isConst = true;
                sig += "const ";
            }

            sig += s.Name;

            string symbolTypeName = RefactoringUtils.GetSymbolTypeName(s);

            if (nextParam != null)
            {
                if ((nextParam.SymType.FullName == s.SymType.FullName) &&
                    !isVar && !isOut && !isConst &&
                    (nextParam.Kind != SymKind.SY_VARPAR) &&
                    (nextParam.Kind != SymKind.SY_CONSTPAR) &&
                    (defaultValue == null))
                {
                    sig += ", ";
                }
                else
                {
                    // GetSymbolTypeName returns an empty name for "Void Type", and in that case
                    // the ": type" part is left out.
                    if (symbolTypeName != "")
                        sig += ": " + symbolTypeName;

                    if (defaultValue != null) {
                        string def = defaultValue.ToString();
                        // A default whose text is empty is written as '' so the declaration still
                        // shows an empty string literal.
                        if (def == "")
                            def = "''";
                        sig += " = " + def;
                    }
                    
                    sig += "; ";

                }
            }
            else
            {
                if (symbolTypeName != "")
                    sig += ": " + symbolTypeName;

                if (defaultValue != null) {
                    string def = defaultValue.ToString();
                    if (def == "")
                        def = "''";
                    sig += " = " + def;
                }
            }

        }

        /// <summary>
        /// Returns the text written after the colon. For an array type this is its own declaration
        /// from GetTypeDeclaration(null). Otherwise it is the type's Name, with "Void Type" mapped
        /// to an empty string so callers drop the annotation.
        /// </summary>
        public static string GetSymbolTypeName(Symbol sym)
        {
            string symbolTypeName;

            if (sym.SymType is ArrayType)
            {
                ArrayType array = sym.SymType as ArrayType;
                symbolTypeName = array != null ? array.GetTypeDeclaration(null) : sym.SymType.Name;
            }
            else
            {
                symbolTypeName = sym.SymType.Name;
                if (symbolTypeName == "Void Type")
                    symbolTypeName = "";
            }

            return symbolTypeName;
        }

        /// <summary>
        /// Resolves a symbol to its declaration in its owning unit. The container's full name is
        /// split into a unit name and a dotted member path. The unit is found in the project and
        /// the path is walked one segment at a time through aggregate types. Overloaded procedures
        /// are narrowed by signature, an imported result is replaced by its original, and
        /// overloaded methods are matched against the symbol's own signature. Any failed step
        /// throws RefactoringException through ThrowFailedToFindSym.
        /// </summary>
        public static Symbol FindOriginalSymbol(
            DelphiProjectSymbolManager manager, Symbol symbol)
        {
            // Make sure this isn't an imported symbol. This can be determined by
            // looking at the owning unit of the symbol we need to work with. If
            // it is not the "owning" unit, then it's an imported symbol. In that
            // case we need to find the original and refactor that instead.

            SymType owningUnitObject = symbol.Container.SymType;
            string moduleName;
            string symName;
                
            if (owningUnitObject is Unit)
            {
                moduleName = owningUnitObject.FullName;
                symName = null;
            } else {
                // For a container with FullName "U.C" in unit "U", removing 1 + 1 characters
                // leaves symName "C". A unit container leaves symName null, and the lookup then
                // starts at the unit itself.
                moduleName = owningUnitObject.Unit.FullName;
                symName = owningUnitObject.FullName;
                // Need to remove module portion of this name.
                symName = symName.Remove(0, moduleName.Length + 1);
            }
    
            // ThrowFailedToFindSym always throws, so code after each such check only runs when the
            // lookup succeeded.
            Unit owningUnit = manager.FindUnit(moduleName);
            if (owningUnit == null)
                ThrowFailedToFindSym(symbol);

            AggregateType theObj = owningUnit;

            // Is this a class member?
            if (symName != null) {
				// Each segment must name a symbol whose type is itself an AggregateType, because
				// the next segment is looked up inside it.
				foreach (string s in symName.Split('.'))
				{
					Symbol theSym = theObj.FindSymbolIgnoreAccess(s);
					if (theSym != null)
					{
						theObj = theSym.SymType as AggregateType;
						if (theObj == null)
							ThrowFailedToFindSym(symbol);
					} else {
						ThrowFailedToFindSym(symbol);
                    }
                }
            }
            
            // Is this a overloaded procdure call?
            ProcedureType pt = theObj as ProcedureType;
            // When the walk ends on an overloaded procedure, the chain is followed until a member
            // matches the signature of owningUnitObject. That member must also be either not a
            // forward declaration, or a forward MethodSymbol with a base method. Otherwise the
            // loop stops on the chain's last member.
            if ((pt != null) && pt.IsOverloaded()) {
                if (pt.NextOverload != null) {
                    string presultType, paramSig;
                    GetMethodSignature(owningUnitObject as ProcedureType,
                                    out paramSig, out presultType);

                    string resultType = presultType;
                    string params1 = paramSig;

                    while (pt.NextOverload != null)
                    {
                        if (MatchSignature(pt, resultType, params1) &&
                            pt.Symbol != null && (pt.Symbol.Kind != SymKind.SY_FORWPROC ||
                                                 (pt.Symbol.Kind == SymKind.SY_FORWPROC &&
                                                 pt.Symbol is MethodSymbol &&
                                                 (pt.Symbol as MethodSymbol).BaseMethodSymbol != null)))
                            break;
                        pt = pt.NextOverload.SymType as ProcedureType;
                    }

                }
                theObj = pt;
            }
            
            // Find original symbol
            Symbol module = theObj.FindSymbolIgnoreAccess(symbol.Name);
            // A kind mismatch is accepted when the found symbol is SY_FORWPROC or the requested
            // one is SY_PROC. A missing symbol or any other mismatch throws.
            if ((module == null) || (module.Kind != symbol.Kind)) {
                if ((module == null) ||
                    ((module.Kind != SymKind.SY_FORWPROC) &&
                     (symbol.Kind != SymKind.SY_PROC)))
                    ThrowFailedToFindSym(symbol);
            }
            
            // An imported symbol is replaced by its OriginalSymbol when that is set, so the result
            // is the declaring unit's symbol.
            if (module is ImportedSymbol) {
                ImportedSymbol isym = module as ImportedSymbol;
                if (isym.OriginalSymbol != null)
                    module = isym.OriginalSymbol;
            }
            
            // Method resolution?
            if ((module != null) && (module.Kind == SymKind.SY_METHOD)) {
                ProcedureType mpt = module.SymType as ProcedureType;
                if ((mpt != null) && (mpt.NextOverload != null) ) {
                    // Is this really the method?
                    string paramSig, resultType;
                    GetMethodSignature(mpt, out paramSig, out resultType);

                    // Each overload's signature is compared with the requested symbol's type until
                    // one matches. Running off the end of the chain leaves module null, which then
                    // throws.
                    while (module != null) {
                        if (MatchSignature(symbol.SymType as ProcedureType,
                                resultType, paramSig))
                            break;
                        module = mpt.NextOverload;
                        if (module != null) {
                            mpt = module.SymType as ProcedureType;
                            GetMethodSignature(mpt, out paramSig, out resultType);
                        }
                    }

                    if (module == null)
                        ThrowFailedToFindSym(symbol);
                }
            }

            return module;
        }

        /// <summary>
        /// Returns true when pt has the given result type and parameter list, in the "A,B" format
        /// of GetMethodSignature. Both comparisons are case-insensitive under the invariant
        /// culture. A null paramSignature matches only a pt with no parameters, and the reverse
        /// holds too.
        /// </summary>
        public static bool MatchSignature(ProcedureType pt, string resultType,
            string paramSignature)
        {
            // First compare the result types.
            if (string.Compare(pt.ResultType.FullName, resultType,
                    true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                return false;

            // Now compare parameter signatures.
            string theParams = null;

            for (int i = 0; i < pt.ParamCount; i++)
            {
                string cpr = (pt.Parameters[i] as Symbol).SymType.FullName;
                if (i == 0)
                    theParams = cpr;
                else
                    theParams += "," + cpr;
            }

            if ((paramSignature == null) && (theParams != null))
                return false;

            if ((paramSignature != null) && (theParams == null))
                return false;

            if (string.Compare(theParams, paramSignature, true,
                    System.Globalization.CultureInfo.InvariantCulture) != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Always throws; the message carries the symbol's kind text and its name.
        /// </summary>
        static void ThrowFailedToFindSym(Symbol sym)
        {
            throw new RefactoringException(
                string.Format(GlobalResources.GetString("strFailedToFindOriginalSymbol"),
                                BaseRefactoringItem.GetSymbolType(sym), sym.Name));
        } /* ThrowFailedToFindSym() */

		/// <summary>
		/// Bit flags for GetTypeList's excludeFlags; each set bit removes symbol kinds from the
		/// list. They combine with |, so EXCL_SY_PROC | EXCL_SY_VAR is 4 | 64 = 68.
		/// </summary>
		public static uint EXCL_NONE = 0;
		public static uint EXCL_SY_CONST = 1 << 0;
		public static uint EXCL_SY_NAMESPACE = EXCL_SY_CONST << 1;
		public static uint EXCL_SY_PROC = EXCL_SY_CONST << 2;
		public static uint EXCL_SY_RESSTRING = EXCL_SY_CONST << 3;
		public static uint EXCL_SY_THREADVAR = EXCL_SY_CONST << 4;
		/// <summary>
		/// EXCL_SY_TYPE clears both SY_TYPE and SY_PARAMTYPE.
		/// </summary>
		public static uint EXCL_SY_TYPE = EXCL_SY_CONST << 5;
		public static uint EXCL_SY_VAR = EXCL_SY_CONST << 6;
		public static uint EXCL_SY_ONVAR = EXCL_SY_CONST << 7;
        /// <summary>
        /// EXCL_SY_COMPILER also changes AddTypes: only while SY_COMPILER is included are System
        /// non-class types put in the separate list that comes first.
        /// </summary>
        public static uint EXCL_SY_COMPILER = EXCL_SY_CONST << 8;
        
        /// <summary>
        /// Collects the symbols visible in the project for a type picker. A kinds table indexed by
        /// SymKind is built from excludeFlags, and every unit the project uses is passed through
        /// AddTypes. Type parameters of the nearest parameterized container of curSym are then
        /// appended. The optional sort orders each list on its own, and System non-class types come
        /// first in the returned array.
        /// </summary>
        public static TypeItem[] GetTypeList(DelphiFileSymbolManager manager,
            uint excludeFlags, bool sort, Symbol curSym) 
        {
			manager.ProjectManager.ParserGoal(manager.ProjectManager.ProjectName);
            
            // Indexed by (int)SymKind; any kind not set below stays false and is excluded.
            bool[] kinds = new bool[26];
            for (int i = 0; i < kinds.Length; i++)
                kinds[i] = false;

            if (manager.ProjectManager.IsDelphiDotNet)
                kinds[16] = true;

			// Add types based upon passed flags.
            kinds[(int)SymKind.SY_CONST] = ((excludeFlags & EXCL_SY_CONST) == 0);
            kinds[(int)SymKind.SY_NAMESPACE] = ((excludeFlags & EXCL_SY_NAMESPACE) == 0);
            kinds[(int)SymKind.SY_PROC] = ((excludeFlags & EXCL_SY_PROC) == 0);
            kinds[(int)SymKind.SY_RESSTRING] = ((excludeFlags & EXCL_SY_RESSTRING) == 0);
            kinds[(int)SymKind.SY_THREADVAR] = ((excludeFlags & EXCL_SY_THREADVAR) == 0);
			kinds[(int)SymKind.SY_PARAMTYPE] = ((excludeFlags & EXCL_SY_TYPE) == 0);
            kinds[(int)SymKind.SY_TYPE] = ((excludeFlags & EXCL_SY_TYPE) == 0);
            kinds[(int)SymKind.SY_VAR] = ((excludeFlags & EXCL_SY_VAR) == 0);
            kinds[(int)SymKind.SY_ONVAR]= ((excludeFlags & EXCL_SY_ONVAR) == 0);
            kinds[(int)SymKind.SY_COMPILER] = ((excludeFlags & EXCL_SY_COMPILER) == 0);
            
            System.ComponentModel.Design.ITypeResolutionService typeres = null;
			if (manager.ProjectManager.Project != null)
				typeres = (System.ComponentModel.Design.ITypeResolutionService)manager.ProjectManager.Project.GetService(
                    typeof(System.ComponentModel.Design.ITypeResolutionService));

            ArrayList systemTypes = new ArrayList();
            ArrayList typeList = new ArrayList();
            ArrayList curSymTypes = new ArrayList();
            
            // Walks outward through curSym's containers and stops at the first one whose type is
            // one of the three parameterized kinds with a non-null TypeParams. Only that
            // container's type parameters are added.
            if (curSym != null) {
                Symbol sym = curSym;
                while (sym != null) {
                    ArrayList syms = null;
                    if (sym.SymType is CompilerObjectType)
                        syms = (sym.SymType as CompilerObjectType).TypeParams;
                    else if (sym.SymType is ParameterizedObjectType)
                        syms = (sym.SymType as ParameterizedObjectType).TypeParams;
                    else if (sym.SymType is ParameterizedProcedureType)
                        syms = (sym.SymType as ParameterizedProcedureType).TypeParams;
                    
                    if (syms != null) {
                        foreach (Symbol s in syms)
                            curSymTypes.Add(new TypeItem(s.DisplayName, s.DisplayFullName, s));
                        break;
                    }

                    sym = sym.Container;
                }
            }
            
			manager.ProjectManager.ValidateImplicitUnits();
            // The unit list is read up to three times. The loop repeats only while the count of
            // ProjectUnitsUsed has grown since the last pass. Both lists are cleared at the start
            // of each pass, so units collected earlier are not added twice.
            int lastCount = 0;
            int tryCount = 3;

            while (tryCount-- > 0)
            {
                ICollection projectUnits = manager.ProjectManager.ProjectUnitsUsed;
                if (projectUnits.Count <= lastCount)
                    break;

                lastCount = projectUnits.Count;
                
                systemTypes.Clear();
                typeList.Clear();

                foreach (Unit u in projectUnits)
                {
                    if (u != null)
                    {
                        Unit ut = u;

                        // A source unit is replaced by the Unit of a new ParserGoal result; units
                        // with no file name are skipped.
                        if (ut is SourceUnitType)
                        {
                            string filename = (ut as SourceUnitType).Filename;
                            if (filename == null)
                                continue;

                            // See if this is the current file in the IDE.
                            bool isCurrentFile = string.Compare(filename, manager.GetCurrentFileName(),
                                false, System.Globalization.CultureInfo.InvariantCulture) == 0;

                            CompiledNode node = manager.ProjectManager.ParserGoal(filename,
                                // Use the current IDE buffer, if possible.
                                !isCurrentFile);
                            ut = node.Unit;
                        }

                        if (ut != null)
                            AddTypes(ut, typeres, kinds, 
                                     ref systemTypes, ref typeList);
                    }
                }
            }

            // Type parameters are added after the unit passes, so the clears inside the loop
            // cannot drop them.
            typeList.AddRange(curSymTypes);
            
            if (sort)
            {
                // Sort uses TypeItem.CompareTo. The catch keeps the method from failing, and the
                // lists are then used in whatever order they were left.
                try
                {
                    typeList.Sort();
                    systemTypes.Sort();
                }
                catch (ArgumentException)
                {
                    // Happens when types are illegal references (A is Y<B> but B undefined)
                }
            }

			// systemTypes fill the front of the array and typeList the rest, so 3 and 10 items
			// give 13 entries with typeList starting at index 3.
			TypeItem[] theItems = new TypeItem[systemTypes.Count + typeList.Count];
			systemTypes.CopyTo(theItems, 0);
			typeList.CopyTo(theItems, systemTypes.Count);
			
			return theItems;
		}

		/// <summary>
		/// Adds each interfaced symbol of u whose kind is enabled in kinds. Nulls, empty names and
		/// names starting with '$' are skipped. A symbol with no containing unit uses its own name
		/// as the unit name.
		/// </summary>
		private static void AddTypes(
			Unit u, System.ComponentModel.Design.ITypeResolutionService typeres, bool[] kinds,
			ref ArrayList systemTypes, ref ArrayList typelist)
		{
			CompilerUnitType cu = u as CompilerUnitType;
			ArrayList syms = u.CollectSymbols(cu, kinds);
			
			if (syms == null)
				return;
			
			foreach (Symbol s in syms)
			{
				if (s == null)
					continue;
            
				if ((!s.ContainsFlag(SymFlags.SF_INTERFACED)) ||
					(s.Name == null) ||
					(s.Name.Length == 0) ||
					(s.Name[0] == '$'))
					continue;
				
                Unit cur = s.ContainingUnit;
				if (cur != null)
				{
					string unitName = cur.Name;

					if ((s.Kind == SymKind.SY_TYPE) || (s.Kind == SymKind.SY_PARAMTYPE))
					{
						// When SY_COMPILER is excluded, every type goes to typelist, with none
						// split out for System.
						if (kinds[(int)SymKind.SY_COMPILER])
                        {
                            if ((s.ContainingUnit.Name == "System") &&
								(s.SymType.Form != TypeForm.TF_OBJECT) &&
								(s.SymType.Form != TypeForm.TF_CLASSREF))
								// don't show classes in "compilers" range
								// it's way too long
                                systemTypes.Add(new TypeItem(s.Name, unitName, s));
                            else
                                typelist.Add(new TypeItem(s.Name, unitName, s));
                        } else
                            typelist.Add(new TypeItem(s.Name, unitName, s));
					}
					else
                        typelist.Add(new TypeItem(s.Name, unitName, s));
				}
				else
					typelist.Add(new TypeItem(s.Name, s.Name, s));
			}
		}    
    }
}
