/*
 * Builds the predefined scope of a Delphi-style language: standard ordinal, real, pointer and
 * array types, type aliases, constants and standard procedures, all held in one private name
 * table. FindSymbol looks in that table before the inherited unit lookup. InitStdProcedures turns
 * a fixed table into procedure symbols, picking rows by target (MSIL or native) and chaining rows
 * with the same name as overloads. Some procedures carry callbacks that fold a call at compile
 * time: Low, High, Pred, Succ, Abs, SizeOf, Defined and Declared. The sizes used by SizeOf depend
 * on conditional symbols the Scanner reports, such as CPU64BITS, WIN64, POSIX and POSIX64.
 */
namespace Elrevia.Delphi
{

using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Every field declared in this class is marked NonSerialized, so serializing an instance stores
/// none of them; only state held by the base class is written.
/// </summary>
[System.Serializable]
public
class SystemUnit : CompilerUnitType {

   /// <summary>
   /// The range 0..1 with R_BOOLEAN makes GetSizeOfType report 1 byte for Boolean.
   /// </summary>
   [System.NonSerialized]
   public OrdType StdBool = new OrdType(TypeForm.TF_BOOL, 0, 1, RangeBits.R_BOOLEAN);
   /// <summary>
   /// The constructor sets BaseType to this same object. When GetSizeOfType finds BaseType equal to
   /// the type, it stops recursing and sizes by RangeBits: R_BYTE gives 1.
   /// </summary>
   [System.NonSerialized]
   public OrdType StdChar = new OrdType(TypeForm.TF_CHAR, 0, 255, RangeBits.R_BYTE);
   /// <summary>
   /// The BaseType of WChar is also set to itself, so sizing ends at R_WORD and gives 2 bytes.
   /// </summary>
   [System.NonSerialized]
   public OrdType StdWChar = new OrdType(TypeForm.TF_WCHAR, 0, 65535, RangeBits.R_WORD);

   /// <summary>
   /// In GetSizeOfType, R_SHORTINT and R_BYTE give 1 byte, while R_INT and R_WORD give 2.
   /// </summary>
   [System.NonSerialized]
   public OrdType StdShort = new OrdType(TypeForm.TF_INT, -128, 127, RangeBits.R_SHORTINT);
   [System.NonSerialized]
   public OrdType StdByte = new OrdType(TypeForm.TF_INT, 0, 255, RangeBits.R_BYTE);
   [System.NonSerialized]
   public OrdType StdInt = new OrdType(TypeForm.TF_INT, -32768, 32767, RangeBits.R_INT);
   [System.NonSerialized]
   public OrdType StdWord = new OrdType(TypeForm.TF_INT, 0, 65535, RangeBits.R_WORD);
   /// <summary>
   /// R_LONGINT is sized through GetLongSize: 8 bytes when POSIX64 is defined, otherwise 4.
   /// </summary>
   [System.NonSerialized]
   public OrdType StdLong = new OrdType(TypeForm.TF_INT, -2147483648, 2147483647, RangeBits.R_LONGINT);
   /// <summary>
   /// Bounds are stored as long, so 4294967295 fits without wrapping. The unchecked cast leaves the
   /// value as it is.
   /// </summary>
   [System.NonSerialized]
   public OrdType StdULong = new OrdType(TypeForm.TF_INT, 0, unchecked((long)4294967295L), RangeBits.R_ULONGINT);
   [System.NonSerialized]
   public OrdType StdInt64 = new OrdType(TypeForm.TF_LONG, unchecked((long)(-9223372036854775808L)), unchecked((long)9223372036854775807L), RangeBits.RB_INT64);
   /// <summary>
   /// Because bounds are long, the upper bound here is the Int64 maximum rather than the full
   /// unsigned range. Its RB_INT64 bits size it at 8 bytes.
   /// </summary>
   [System.NonSerialized]
   public OrdType StdUInt64 = new OrdType(TypeForm.TF_LONG, 0, unchecked((long)9223372036854775807L), RangeBits.RB_INT64);
   /// <summary>
   /// The bounds are always the full 64-bit range, but the size comes from RB_NATIVEINT through
   /// GetPointerSize: 8 bytes with CPU64BITS, otherwise 4.
   /// </summary>
   [System.NonSerialized]
   public OrdType StdNativeInt = new OrdType(TypeForm.TF_LONG, unchecked((long)(-9223372036854775808L)), unchecked((long)9223372036854775807L), RangeBits.RB_NATIVEINT);
   [System.NonSerialized]
   public OrdType StdNativeUInt = new OrdType(TypeForm.TF_LONG, 0, unchecked((long)9223372036854775807L), RangeBits.RB_NATIVEINT);

   /// <summary>
   /// GetSizeOfType tests the project system unit's StdReal by identity before its RealSubType
   /// switch, so this instance gets the target-dependent size (8, 12, 16 or 10) and not the 6 bytes
   /// of RST_REAL.
   /// </summary>
   [System.NonSerialized]
   public RealType StdReal = new RealType(RealSubType.RST_REAL, 0);

   [System.NonSerialized]
   public PointerType StdPointer = new PointerType();

   /// <summary>
   /// Result type of every standard procedure that returns nothing, such as Break, Exit and Write.
   /// </summary>
   [System.NonSerialized]
   public SymType StdVoid = SymType.VoidType;

   /// <summary>
   /// Result type of Concat and of the second Copy overload. This class never assigns it, so if it
   /// is still null when InitStdProcedures runs, those procedures get a null ResultType.
   /// </summary>
   [System.NonSerialized]
   public ArrayType StdString;

   /// <summary>
   /// Built in the constructor as an open array with StdLong among its arguments. It is the result
   /// type of New (MSIL), the first Copy overload and Slice.
   /// </summary>
   [System.NonSerialized]
   public ArrayType StdArray;

   /// <summary>
   /// Created by InitStdProcedures but never put into specialSymbols, so FindSymbol cannot return
   /// it; callers reach Defined only through this field.
   /// </summary>
   [System.NonSerialized]
   public Symbol DefinedSymbol;

   [System.NonSerialized]
   public Symbol DeclaredSymbol;

   /// <summary>
   /// Name-to-symbol table for every standard type, alias, constant and procedure. It is null until
   /// the first AddSpecialSymbol, which passes it by ref so it can be created there. FindSymbol
   /// checks it for null first.
   /// </summary>
   [System.NonSerialized]
   System.Collections.Generic.Dictionary<string, Symbol> specialSymbols;

   /// <summary>
   /// The unit's own namespace symbol has no container. Every symbol entered later uses it as its
   /// container.
   /// </summary>
   internal SystemUnit(ICompileInformation compileInfo, string name) : base(name, new CompilerSymbol(name, SymKind.SY_NAMESPACE, null), compileInfo, compileInfo.UnitFreeHooker) {
      // Links the namespace symbol back to this unit, so resolving the symbol's type yields the
      // unit itself.
      Symbol.SymType = this;
      StdArray = ArrayType.NewOpenArrayType(new ErrorSymbol("array", null), null, StdLong, null);
      // Makes the unit the owner of the open-array type. Standard types get their owner in
      // EnterStdType, but StdArray never passes through it.
      StdArray.Container = this;
      // StdChar: set base type of 'Char' to itself. Needed to allow range building for sets like 'Set of Char'
      StdChar.BaseType = StdChar;
      // StdWChar: set base type of 'WChar' to itself. Needed to allow range building for sets like 'Set of WChar'
      StdWChar.BaseType = StdWChar;
   }


   /// <summary>
   /// Registers a type under its own name. Unlike EnterStdTypeAlias, it also calls SetSymbol and
   /// sets Container, so the type itself takes this name and belongs to this unit. Entering one
   /// type twice this way moves its symbol to the later name.
   /// </summary>
   public void EnterStdType(string name, SymType type) {
      Symbol symbol = new CompilerSymbol(name, SymKind.SY_TYPE, Symbol);
      symbol.SymType = type;
      type.SetSymbol(symbol);
      type.Container = this;
      AddSpecialSymbol(symbol);
   }


   /// <summary>
   /// Adds only a second name that resolves to an existing type. The type's own symbol and
   /// container are left as they are, so it still reports the name it was first entered under.
   /// </summary>
   public void EnterStdTypeAlias(string name, SymType type) {
      Symbol symbol = new CompilerSymbol(name, SymKind.SY_TYPE, Symbol);
      symbol.SymType = type;
      AddSpecialSymbol(symbol);
   }
   
   /// <summary>
   /// Exposes the values of the special table as a live collection of every registered symbol.
   /// </summary>
   internal System.Collections.ICollection SpecialSymbolsList {
      get {
         return specialSymbols.Values;
      }
   }

   /// <summary>
   /// Returns the result of AddSymbolToTable. InitStdProcedures treats a returned symbol that
   /// differs from the argument as the one already stored under that name, and builds overload
   /// chains from that.
   /// </summary>
   private Symbol AddSpecialSymbol(Symbol symbol) {
      return AddSymbolToTable(symbol, ref specialSymbols);
   }
  
   /// <summary>
   /// A null name, or an empty table, skips straight to the inherited lookup. A hit that
   /// CheckTypeNamespace rejects for the requested namespace also falls through to the inherited
   /// lookup, rather than failing.
   /// </summary>
   public override Symbol FindSymbol(string symbolName, bool typeNamespace) {
      Symbol symbol;
      if (specialSymbols!=null && symbolName!=null && specialSymbols.TryGetValue(symbolName, out symbol)) {
         Symbol result = CheckTypeNamespace(symbol, typeNamespace);
         if (result != null) {
            return result;
         }
      }
      return base.FindSymbol(symbolName, typeNamespace);
   }


   // Enter the standard real types
   internal void EnterRealType(string name, RealSubType subType, int currency) {
      // The currency argument is stored on the RealType. GetSizeOfType sizes these types by their
      // RealSubType only.
      SymType type = new RealType(subType, currency);
      EnterStdType(name, type);
   }


   // Enter standard constants
   public void EnterStdConst(string name, SymType type, object value) {
      // Constants are the only special symbols that get an explicit public visibility here; types,
      // aliases and procedures keep whatever CompilerSymbol sets by default.
      Symbol symbol = new CompilerSymbol(name, SymKind.SY_CONST, Symbol);
      symbol.Value = value;
      symbol.SymType = type;
      symbol.Visibility = SymbolVisibility.SV_PUBLIC;
      AddSpecialSymbol(symbol);
   }


   /// <summary>
   /// Returns ErrorType instead of null when the unit is missing or does not know the name. This
   /// way the MSIL rows of InitStdProcedures (TypeHandle, TypeInfo, TypeOf) always get a non-null
   /// result type.
   /// </summary>
   public SymType GetType(Unit u, string name) {
      if (u!=null) {
         Symbol symbol = u.FindSymbol(name);
         if (symbol!=null) {
            return symbol.SymType;
         }
      }
      return ErrorType;
   }


   /// <summary>
   /// Folds Defined(X): it takes the name written in the argument node and asks the Scanner whether
   /// that conditional symbol is defined. With no argument the result is false.
   /// </summary>
   object OnDefinedProc(Node parameters) {
      if (parameters!=null) {
         string symbol = Node.NameOf(parameters);
         return Scanner.DefinedCondSymbol(symbol);
      }
      return false;
   }


   /// <summary>
   /// Folds Declared(X): an argument already resolved to a real symbol (not an ErrorSymbol) gives
   /// true. An unresolved argument falls back to the Defined check, so a conditional symbol of that
   /// name also counts.
   /// </summary>
   object OnDeclaredProc(Node parameters) {
      if (parameters!=null) {
         if ( parameters.symbol != null && !(parameters.symbol is ErrorSymbol) ) {
            return true;
         }
         return OnDefinedProc(parameters);
      }
      return false;
   }


   /// <summary>
   /// Tries to fold the argument to a constant, wrapping any node that is not already a
   /// ConstExprNode. Callers test the returned object with 'is', so StdProcedureType.InvalidResult
   /// stands for no usable constant, both when the argument is missing and when folding fails.
   /// </summary>
   private object ValueFromParameters(Node parameters) {
      if ( parameters != null ) {
         ConstExprNode constExpr = parameters as ConstExprNode;
         if ( constExpr == null) {
            constExpr = new ConstExprNode(parameters);
         }
         if ( constExpr.valid) {
            return constExpr.value;
         }
         return StdProcedureType.InvalidResult;
      }
      return StdProcedureType.InvalidResult;
   }
   
   object OnLow(Node parameters) {
      // When the argument folds to a constant Int32 or Int64, the result is the minimum of that
      // width. The node's type bounds are consulted only when the argument is not such a constant.
      object value = ValueFromParameters(parameters);
      // Any Int32 constant gives the Int32 minimum, whatever its value: Low(5) folds to
      // -2147483648.
      if (value is Int32) {
         return -2147483648;
      }
      if (value is Int64) {
         return -9223372036854775808L;
      }
      // For a non-constant argument the collapsed node's type decides. A Byte-typed variable gives
      // LoBound 0. An enumeration gives the symbol of its first element, not a number. Other types
      // give InvalidResult.
      if (parameters !=null) {
         Node node = parameters.GetCollapsedNode();
         if (node.type is OrdType) {
            return ((OrdType)node.type).LoBound;
         }
         if (node.type is EnumerationType) {
            Symbol lowBound = ((EnumerationType)node.type).LoBound;
            if (lowBound != null)
               return lowBound;
         }
      }
      return StdProcedureType.InvalidResult;
   }


   /// <summary>
   /// Mirrors OnLow. An Int32 constant gives 2147483647 and an Int64 constant gives the Int64
   /// maximum. Otherwise the collapsed node's type gives HiBound: 255 for a Byte variable, or the
   /// last element symbol of an enumeration.
   /// </summary>
   object OnHigh(Node parameters) {
      object value = ValueFromParameters(parameters);
      if (value is Int32) {
         return 2147483647;
      }
      if (value is Int64) {
         return 9223372036854775807L;
      }
      if (parameters !=null) {
         Node node = parameters.GetCollapsedNode();
         if (node.type is OrdType) {
            return ((OrdType)node.type).HiBound;
         }
         if (node.type is EnumerationType) {
            Symbol hiBound = ((EnumerationType)node.type).HiBound;
            if (hiBound != null)
               return hiBound;
         }
      }
      return StdProcedureType.InvalidResult;
   }


   /// <summary>
   /// Folds only integer constants: Pred(5) gives 4 and keeps the Int32 or Int64 boxing of its
   /// input. Any other value, including enumeration and character arguments, gives InvalidResult,
   /// so the call is not folded here.
   /// </summary>
   object OnPred(Node parameters) {
      object value = ValueFromParameters(parameters);
      if (value is Int32) {
         return ((Int32) value)-1;
      }
      if (value is Int64) {
         return ((Int64) value)-1;
      }
      return StdProcedureType.InvalidResult;
   }


   /// <summary>
   /// Same as OnPred but adds one: Succ(5) folds to 6, and non-integer constants give
   /// InvalidResult.
   /// </summary>
   object OnSucc(Node parameters) {
      object value = ValueFromParameters(parameters);
      if (value is Int32) {
         return ((Int32) value)+1;
      }
      if (value is Int64) {
         return ((Int64) value)+1;
      }
      return StdProcedureType.InvalidResult;
   }


   /// <summary>
   /// The size of pointers and pointer-like values: 8 bytes when CPU64BITS is defined, 4 otherwise.
   /// Native integers, procedural types and references use it.
   /// </summary>
   int GetPointerSize() {
      if ( Scanner.DefinedCondSymbol("CPU64BITS")) {
         return 8;
      }
      return 4;
   }


   /// <summary>
   /// The size of LongInt and LongWord: 8 bytes only when POSIX64 is defined, 4 otherwise, even on
   /// other 64-bit targets.
   /// </summary>
   int GetLongSize() {
      if ( Scanner.DefinedCondSymbol("POSIX64")) {
         return 8;
      }
      return 4;
   }


   /// <summary>
   /// Computes a byte size from the type's class, RangeBits or Form, recursing into base types,
   /// array elements and record fields. Each recursion level uses one unit of recursionMax, so a
   /// budget of 0 or a null type gives 0. Any type that no branch recognises also gives 0, which
   /// OnSizeOf turns into 1.
   /// </summary>
   int GetSizeOfType(SymType type, int recursionMax) {
      if (recursionMax <= 0 || type==null) {
         return 0;
      }
      // StdReal is matched by identity against the project's system unit. Tests run in order:
      // WIN64 or CPUARM give 8, LINUX32 with CPUX86 gives 12, POSIX with CPUX86 or CPUX64 gives
      // 16, and every other case, including POSIX on other CPUs, gives 10.
      if ( Parser.projectInfo != null && Parser.projectInfo.SystemUnit != null && type == Parser.projectInfo.SystemUnit.StdReal ) {
         if (Scanner.DefinedCondSymbol("WIN64")) { // extended->8 Byte
            return 8;
         } else if (Scanner.DefinedCondSymbol("CPUARM")) { // extended->8 Byte
            return 8;
         } else if (Scanner.DefinedCondSymbol("LINUX32") && Scanner.DefinedCondSymbol("CPUX86")) {  // extended->12 Byte
            return 12;
         } else if (Scanner.DefinedCondSymbol("POSIX")) {
            if (Scanner.DefinedCondSymbol("CPUX86")) { // extended->16 Byte
               return 16;
            }
            else if (Scanner.DefinedCondSymbol("CPUX64")) { // extended->16 Byte
               return 16;
            }
         }
         return 10;
      }
      // Subtypes missing from this switch leave it without returning. Since the following branches
      // are else-ifs, they then reach the Form switch at the end, where TF_REAL gives 8.
      if (type is RealType) {
         switch (((RealType)type).SubType) {
            case RealSubType.RST_SINGLE:
               return 4;
            case RealSubType.RST_DOUBLE:
            case RealSubType.RST_COMP:
            case RealSubType.RST_CURRENCY:
               return 8;
            case RealSubType.RST_EXTENDED:
               if (Scanner.DefinedCondSymbol("WIN64")) { // extended->8 Byte
                  return 8;
               } else if (Scanner.DefinedCondSymbol("CPUARM")) { // extended->8 Byte
                  return 8;
               } else if (Scanner.DefinedCondSymbol("LINUX32") && Scanner.DefinedCondSymbol("CPUX86")) { // extended->12 Byte
                  return 12;
               } else if (Scanner.DefinedCondSymbol("POSIX")) {
                  if (Scanner.DefinedCondSymbol("CPUX86")) { // extended->16 Byte
                     return 16;
                  }
                  else if (Scanner.DefinedCondSymbol("CPUX64")) { // extended->16 Byte
                     return 16;
                  }
               }
               return 10;
            // Reached only by a RealType with RST_REAL that is not the StdReal instance above.
            case RealSubType.RST_REAL:
               return 6;
         }
      }
      else if (type is OrdType) {
         OrdType ordType = (OrdType) type;
         // An ordinal whose BaseType is a different type is sized as that type. A self-based type
         // such as StdChar stops here and uses its own RangeBits.
         if (ordType.BaseType != null && ordType.BaseType != ordType) {
            return GetSizeOfType(ordType.BaseType, recursionMax-1);
         }
         // RangeBits values missing from this switch fall through to the Form switch at the end.
         RangeBits bits = ordType.RangeBits;
         switch (bits) {
            case RangeBits.RB_INT64:
            case RangeBits.RB_UINT64:
               return 8;
            case RangeBits.R_LONGINT:
            case RangeBits.R_ULONGINT:
               return GetLongSize();
            case RangeBits.R_INT:
            case RangeBits.R_WORD:
            case RangeBits.R_WORDRANGE:
               return 2;
            case RangeBits.R_SHORTINT:
            case RangeBits.R_BOOLEAN:
            case RangeBits.R_BYTE:
               return 1;
            case RangeBits.R_LONGRANGE:
               return 4; // The enumeration is over 2-billion entries long..
            case RangeBits.RB_NATIVEINT:
            case RangeBits.RB_NATIVEUINT:
               return GetPointerSize();
         }
      }
      // array
      else if (type is ArrayType && !SetOrArrayType.IsStringForm(type.Form)) {
         ArrayType array = (ArrayType) type;
         int elementSize = GetSizeOfType(array.ElementType, recursionMax-1);
         // A static array is element size times element count: 10 elements of Word give 10*2 = 20.
         // A negative Size, as for open arrays, skips the multiplication, and TF_ARRAY then gets
         // pointer size in the Form switch.
         if (array.Size >=0) {
            return ((int) array.Size)*elementSize;
         }
      }
      // Record (static)
      else if (type is ObjectType && type.Form == TypeForm.TF_RECORD) {
         ObjectType objectType = (ObjectType) type;
         int totalSize = 0;
         if (objectType.ChildSymbolList !=null) {
            foreach (Symbol child in objectType.ChildSymbolList) {
               if (child.SymType!=null && child.SymType!=type && child.Kind==SymKind.SY_FIELD) {
                  totalSize += GetSizeOfType(child.SymType, recursionMax -1);
               }
            }
         }
         return totalSize;
      }
      // Procedural type
      else if (type is ProcedureType) {
         // A procedure type with a self parameter takes two pointers: 16 bytes with CPU64BITS, 8
         // without. A plain procedure type takes one.
         if (((ProcedureType) type).ContainsFlag(ProcFlags.PF_SELFPARAM)) {
            return GetPointerSize()*2;
         }
         return GetPointerSize();
      }
      // Last resort by type Form for everything the branches above did not return for.
      // Reference-like forms get pointer size, and file and text records have fixed sizes that
      // grow under CPU64BITS.
      switch (type.Form) {
         // Ordinal types, *really* should not be reached, OrdType.BaseType should refer to one of the predefined types
         case TypeForm.TF_INT:
            return 2;
         case TypeForm.TF_BOOL:
         case TypeForm.TF_CHAR:
            return 1;
         case TypeForm.TF_WCHAR:
            return 2;

         case TypeForm.TF_LONG:
            return GetLongSize();
         case TypeForm.TF_REAL:
            return 8;
         case TypeForm.TF_POINTER:
         case TypeForm.TF_INSTANCE:
         case TypeForm.TF_CLASSREF:
         case TypeForm.TF_STRING:
         case TypeForm.TF_WSTRING:
         case TypeForm.TF_LSTRING:
         case TypeForm.TF_USTRING:
         case TypeForm.TF_INTERFACE:
         case TypeForm.TF_DISPINTERFACE:
         case TypeForm.TF_ARRAY:  // Open array
         case TypeForm.TF_OBJECT:
         case TypeForm.TF_GENINST:
            return GetPointerSize(); // Should be, but not for all compilers.
         case TypeForm.TF_FILE:
            if (Scanner.DefinedCondSymbol("CPU64BITS")) {
               return 616;
            }
            return 592;
         case TypeForm.TF_TEXT:
            if (Scanner.DefinedCondSymbol("CPU64BITS")) {
               return 754;
            }
            return 730;
      }
      return 0;
   }


   /// <summary>
   /// Sizes the argument's own type, not the collapsed node's, with a recursion budget of 50. Any
   /// result of 0 or less becomes 1, so SizeOf never folds to zero.
   /// </summary>
   object OnSizeOf(Node parameters) {
      int value = 0;
      if (parameters!=null && parameters.type!=null) {
         value = GetSizeOfType(parameters.type, 50);
      }
      if (value<=0)
         value = 1;
      return value;
   }


   /// <summary>
   /// Folds a numeric constant and keeps its boxed type: Abs(-5) gives Int32 5, and Abs(-2.5) on a
   /// Double gives 2.5. Math.Abs throws OverflowException for the Int32, Int64, Int16 or SByte
   /// minimum. Unlisted types and non-constants give InvalidResult.
   /// </summary>
   object OnAbs(Node parameters) {
      object value = ValueFromParameters(parameters);
      if (value is Int32) {
         return Math.Abs((Int32)value);
      }
      else  if (value is Int64) {
         return Math.Abs((Int64)value);
      }
      else if (value is Single) {
         return Math.Abs((Single)value);
      } 
      else if (value is SByte) {
         return Math.Abs((SByte)value); 
      } 
      else if (value is Int16) {
         return Math.Abs((Int16)value); 
      } 
      else if (value is Double) {
         return Math.Abs((Double)value); 
      }
      else if (value is Decimal) {
         return Math.Abs((Decimal)value); 
      }
      return StdProcedureType.InvalidResult;
   }


   /// <summary>
   /// Target filter for table rows. Both rows always register, Msil rows only when
   /// InitStdProcedures gets msil true, and Dcc32 rows only when it gets false.
   /// </summary>
   enum Applies { Both, Msil, Dcc32 }
   /// <summary>
   /// One row of the standard procedure table. A null parameters array means no declared parameter
   /// list. procEvent is the optional compile-time fold callback. keepFirstParamType is handed
   /// unchanged to StdProcedureType.
   /// </summary>
   struct StandardProc { 
      public string name;
      public ProcFlags flags;
      public Symbol[] parameters;
      public SymType result;
      public SystemUnit.Applies applies;
      public StdProcEvent procEvent;
      public bool keepFirstParamType;

      /// <summary>
      /// Shortest form: no fold callback and keepFirstParamType false.
      /// </summary>
      public StandardProc(string name, ProcFlags flags, Symbol[] parameters, SymType result, SystemUnit.Applies applies): this(name, flags, parameters, result, applies, null, false) {
      }

      public StandardProc(string name, ProcFlags flags, Symbol[] parameters, SymType result, SystemUnit.Applies applies, StdProcEvent procEvent): this(name, flags, parameters, result, applies, procEvent, false) {
      }

      public StandardProc(string name, ProcFlags flags, Symbol[] parameters, SymType result, SystemUnit.Applies applies, StdProcEvent procEvent, bool keepFirstParamType) {
         this.name = name;
         this.flags = flags;
         this.parameters = parameters;
         this.result = result;
         this.applies = applies;
         this.procEvent = procEvent;
         this.keepFirstParamType = keepFirstParamType;
      }
   }

   /// <summary>
   /// Registers every table row that matches the target, then creates Defined and Declared. sysUnit
   /// is used only to look up Type and RuntimeTypeHandle for the MSIL rows, which get ErrorType
   /// when it is null or lacks them. The Symbol arrays in the table are built anew on each call.
   /// </summary>
   public void InitStdProcedures(bool msil, Unit sysUnit) {
      // Rows sharing a name become one overload chain, in table order. For example, Low with the
      // StdInt result is the head and Low with the StdLong result is appended after it. Abs has
      // three rows, so its chain has three entries.
      StandardProc[] table = {
                                new StandardProc("Abs", (ProcFlags)ProcFlags.PF_INT64|ProcFlags.PF_FUNC, null, StdLong, Applies.Both, OnAbs), 
                                new StandardProc("Abs", ProcFlags.PF_INT64|ProcFlags.PF_FUNC, null, StdLong, Applies.Both, OnAbs),
                                new StandardProc("Abs", ProcFlags.PF_INT64|ProcFlags.PF_FUNC, null, StdReal, Applies.Both, OnAbs),
                                new StandardProc("Addr", ProcFlags.PF_FUNC, null, StdPointer, Applies.Both),
                                new StandardProc("Append", ProcFlags.PF_FUNC, null, StdInt, Applies.Both),
                                new StandardProc("Assign", ProcFlags.PF_FUNC, null, StdInt, Applies.Both),
                                new StandardProc("Assigned", ProcFlags.PF_NORMAL|ProcFlags.PF_FUNC, null, StdBool, Applies.Both),
                                new StandardProc("BlockRead", ProcFlags.PF_FUNC, null, StdLong, Applies.Dcc32),
                                new StandardProc("BlockWrite", ProcFlags.PF_FUNC, null, StdLong, Applies.Dcc32),
                                new StandardProc("Break", ProcFlags.PF_BREAK, null, StdVoid, Applies.Both),
                                new StandardProc("Chr", ProcFlags.PF_FUNC, null, StdWChar, Applies.Both),
                                new StandardProc("Close", ProcFlags.PF_FUNC, null, StdInt, Applies.Both),
                                new StandardProc("Concat", ProcFlags.PF_FUNC, null, StdString, Applies.Both),
                                new StandardProc("Continue", ProcFlags.PF_CONTINUE, null, StdVoid, Applies.Both),
                                new StandardProc("Dec", ProcFlags.PF_FUNC, new Symbol[] {new Symbol("I", SymKind.SY_VARPAR, StdLong)}, StdInt, Applies.Both),
                                new StandardProc("Dispose", ProcFlags.PF_FUNC, null, StdInt, Applies.Dcc32),
                                new StandardProc("Eof", ProcFlags.PF_FUNC, null, StdBool, Applies.Both),
                                new StandardProc("Eoln", ProcFlags.PF_FUNC, null, StdBool, Applies.Both),
                                new StandardProc("Erase", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Dcc32),
                                new StandardProc("Exclude", ProcFlags.PF_EXCLUDE, null, StdVoid, Applies.Both),
                                new StandardProc("Exit", ProcFlags.PF_EXIT, null, StdVoid, Applies.Both),
                                new StandardProc("Fail", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Dcc32),
                                new StandardProc("FilePos", ProcFlags.PF_FUNC, null, StdLong, Applies.Both),
                                new StandardProc("FileSize", ProcFlags.PF_FUNC, null, StdInt, Applies.Both),
                                new StandardProc("FillChar", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Dcc32),
                                new StandardProc("FreeMem", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Dcc32),
                                new StandardProc("GetMem", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Dcc32),
                                new StandardProc("GetTypeKind", ProcFlags.PF_FUNC, null, StdByte, Applies.Both),
                                new StandardProc("Halt", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("HasWeakRef", ProcFlags.PF_FUNC, null, StdBool, Applies.Both),
                                new StandardProc("Hi", ProcFlags.PF_FUNC, null, StdByte, Applies.Both),
                                new StandardProc("High", (ProcFlags)ProcFlags.PF_INT64|ProcFlags.PF_USERPARAM|ProcFlags.PF_FUNC, null, StdInt, Applies.Both, OnHigh, true),
                                new StandardProc("High", ProcFlags.PF_INT64|ProcFlags.PF_USERPARAM|ProcFlags.PF_FUNC, null, StdLong, Applies.Both, OnHigh, true),
                                new StandardProc("Inc", 0, new Symbol[] {new Symbol("I", SymKind.SY_VARPAR, StdLong)}, StdVoid, Applies.Both),
                                new StandardProc("Include", ProcFlags.PF_INCLUDE, null, StdVoid, Applies.Both),
                                new StandardProc("IsConstValue", ProcFlags.PF_FUNC, null, StdBool, Applies.Both),
                                new StandardProc("IsManagedType", ProcFlags.PF_FUNC, null, StdBool, Applies.Both),
                                new StandardProc("Length", ProcFlags.PF_FUNC, null, StdInt, Applies.Both),
                                new StandardProc("Lo", ProcFlags.PF_FUNC, null, StdByte, Applies.Both),
                                new StandardProc("Low", (ProcFlags)ProcFlags.PF_INT64|ProcFlags.PF_USERPARAM|ProcFlags.PF_FUNC, null, StdInt, Applies.Both, OnLow, true),
                                new StandardProc("Low", ProcFlags.PF_INT64|ProcFlags.PF_USERPARAM|ProcFlags.PF_FUNC, null, StdLong, Applies.Both, OnLow, true),
                                new StandardProc("New", ProcFlags.PF_FUNC, null, StdArray, Applies.Msil),
                                new StandardProc("New", ProcFlags.PF_FUNC, null, StdPointer, Applies.Dcc32),
                                new StandardProc("Odd", ProcFlags.PF_FUNC, null, StdBool, Applies.Both),
                                new StandardProc("Ord", (ProcFlags)ProcFlags.PF_USERPARAM|ProcFlags.PF_FUNC, null, StdInt, Applies.Both),
                                new StandardProc("Ord", ProcFlags.PF_USERPARAM|ProcFlags.PF_FUNC, null, StdLong, Applies.Both),
                                new StandardProc("Pi", ProcFlags.PF_FUNC, null, StdReal, Applies.Both),
                                new StandardProc("Pred", (ProcFlags)ProcFlags.PF_INT64|ProcFlags.PF_FUNC, null, StdInt, Applies.Both, OnPred, true),
                                new StandardProc("Pred", ProcFlags.PF_INT64|ProcFlags.PF_FUNC, null, StdLong, Applies.Both, OnPred, true),
                                new StandardProc("Ptr", ProcFlags.PF_FUNC, null, StdPointer, Applies.Both),
                                new StandardProc("Read", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("Readln", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("Rename", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("Reset", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("Rewrite", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("RunError", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("Seek", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("SeekEof", ProcFlags.PF_FUNC, null, StdBool, Applies.Both),
                                new StandardProc("SeekEoln", ProcFlags.PF_FUNC, null, StdBool, Applies.Both),
                                new StandardProc("SetTextBuf", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("SizeOf", ProcFlags.PF_FUNC, null, StdInt, Applies.Both, OnSizeOf),
                                new StandardProc("Sqr", ProcFlags.PF_FUNC, null, StdReal, Applies.Both),
                                new StandardProc("Succ", (ProcFlags)ProcFlags.PF_INT64|ProcFlags.PF_FUNC, null, StdInt, Applies.Both, OnSucc, true),
                                new StandardProc("Succ", ProcFlags.PF_INT64|ProcFlags.PF_FUNC, null, StdLong, Applies.Both, OnSucc, true),
                                new StandardProc("Str", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("Swap", ProcFlags.PF_FUNC, null, StdInt, Applies.Both),
                                new StandardProc("Truncate", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("TypeHandle", ProcFlags.PF_FUNC, null, GetType(sysUnit, "RuntimeTypeHandle"), Applies.Msil),
                                new StandardProc("TypeInfo", ProcFlags.PF_FUNC, null, GetType(sysUnit, "Type"), Applies.Msil),
                                new StandardProc("TypeOf", ProcFlags.PF_FUNC|ProcFlags.PF_USERPARAM|ProcFlags.PF_MSILREF, null, GetType(sysUnit, "Type"), Applies.Msil),
                                new StandardProc("TypeHandle", ProcFlags.PF_FUNC, null, StdPointer, Applies.Dcc32),
                                new StandardProc("TypeInfo", ProcFlags.PF_FUNC, null, StdPointer, Applies.Dcc32),
                                new StandardProc("TypeOf", ProcFlags.PF_FUNC, null, StdPointer, Applies.Dcc32),
                                new StandardProc("Val", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("Write", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("Writeln", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("Round", ProcFlags.PF_FUNC, null, StdInt64, Applies.Both),
                                new StandardProc("Trunc", ProcFlags.PF_FUNC, null, StdInt64, Applies.Both),
                                new StandardProc("Copy", (ProcFlags)ProcFlags.PF_INT64|ProcFlags.PF_FUNC, null, StdArray, Applies.Both, null, true),
                                new StandardProc("Copy", ProcFlags.PF_INT64|ProcFlags.PF_FUNC, null, StdString, Applies.Both, null, true),
                                new StandardProc("Delete", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("Insert", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("SetLength", 0, new Symbol[] {new Symbol("p1", SymKind.SY_VARPAR, StdPointer), new Symbol("p2", SymKind.SY_PAR, StdByte)}, StdVoid, Applies.Both),
                                new StandardProc("Initialize", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("Finalize", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Dcc32),
                                new StandardProc("ReallocMem", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Dcc32),
                                new StandardProc("SetString", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("AssignFile", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("CloseFile", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("GetDir", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both),
                                new StandardProc("Flush", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Msil),
                                new StandardProc("Slice", ProcFlags.PF_FUNC, null, StdArray, Applies.Both),
                                new StandardProc("Assert", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Both), 
                                new StandardProc("VarClear", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Dcc32),
                                new StandardProc("VarCopy", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Dcc32),
                                new StandardProc("VarCast", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Dcc32),
                                new StandardProc("VarArrayRedim", ProcFlags.PF_NORMAL, null, StdVoid, Applies.Dcc32) 
                             };
      foreach(StandardProc entry in table) {
         if (entry.applies == Applies.Both || (msil && entry.applies==Applies.Msil) || (!msil && entry.applies==Applies.Dcc32)) {
            // Each row becomes its own StdProcedureType with flags, result type, callback and
            // keepFirstParamType taken from the row.
            ProcedureType procType = CreateStdSymbol(entry.name, entry.flags, entry.result, entry.procEvent, entry.keepFirstParamType);
            // Handle overloading
        
            Symbol previous = AddSpecialSymbol(procType.Symbol);
            // A returned symbol that differs from the new one is the first procedure already
            // stored under this name. The new procedure is appended at the tail of that chain; the
            // head in the table is never replaced.
            if (previous!=procType.Symbol) {
               ProcedureType lastOverload = (ProcedureType) previous.SymType;
               while (lastOverload.NextOverload!=null) {
                  lastOverload = (ProcedureType) lastOverload.NextOverload.SymType;
               }
               lastOverload.NextOverload = procType.Symbol;
            }
            if (entry.parameters !=null) {
               foreach (Symbol param in entry.parameters) {
                  param.Container = procType.Symbol;
                  procType.AddParam(param);
               }
            }
         }

      }
      // These two are created without AddSpecialSymbol, so they are found only through
      // DefinedSymbol and DeclaredSymbol and never by FindSymbol.
      DefinedSymbol = CreateStdSymbol("Defined", ProcFlags.PF_FUNC, StdBool, OnDefinedProc).Symbol;
      DeclaredSymbol = CreateStdSymbol("Declared", ProcFlags.PF_FUNC, StdBool, OnDeclaredProc).Symbol;
   }


   /// <summary>
   /// The symbol is created in this unit's namespace with kind SY_STANDARDPROC, and the
   /// StdProcedureType keeps the callback. The symbol and the type point at each other before flags
   /// and the result type are applied. The symbol is not registered here; callers decide that.
   /// </summary>
   ProcedureType CreateStdSymbol(string name, ProcFlags flags, SymType resultType, StdProcEvent callback, bool keepFirstParamType) {
      Symbol symbol = new CompilerSymbol(name, SymKind.SY_STANDARDPROC, Symbol); 
      ProcedureType procType = new StdProcedureType(symbol, this, callback, keepFirstParamType);
      symbol.SymType = procType;
      procType.SetFlag(flags);
      procType.ResultType = resultType;
      return procType;
   }


   /// <summary>
   /// Passes keepFirstParamType as false; Defined and Declared use this form.
   /// </summary>
   ProcedureType CreateStdSymbol(string name, ProcFlags flags, SymType resultType, StdProcEvent callback) {
      return CreateStdSymbol(name, flags, resultType, callback, false);
   }
}
}
