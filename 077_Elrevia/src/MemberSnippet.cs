/*
 * Holds a class member as pasteable source text and writes it into a target class through the
 * Visual Studio code model (EnvDTE). A snippet is built either from raw text or from an existing
 * member, whose name, kind, signature, owner kind and doc comment it records; ISciElementInfo
 * hands these to the text transformer. CreateMember is the entry point: VB text is renamed through
 * ClsUtil.GetSafeMemberName and reshaped for the target kind by AdaptVbTextToContainer before
 * pasting, while C# text goes through MemberTextTransformer and is renamed after pasting if its
 * name clashes. A pasted indexer gains parameters until its name no longer matches an existing
 * member signature.
 */
using E = EnvDTE;
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Elrevia.SCI;
using Elrevia.SCI.VS;

internal class MemberSnippet :
  SciElementAdapter,
  SciMember,
  ISciElementInfo,
  com.tormera.openapi.sci.SciMember
{
  /// <summary>
  /// True unless the member came from an interface; the adapt methods read it as whether the member
  /// text carries a body.
  /// </summary>
  private bool isDefaultVisibility;

  ///<summary>Name with parameters</summary>
  private String memberName;
  /// <summary>
  /// Kind recorded from the qualified name at construction and reported through
  /// ISciElementInfo.Kind; the switches in this class read the kind through thiz__ instead.
  /// </summary>
  private SciElementKind kind;
  ///<summary>Name with parameters and return type</summary>
  private String fullSignature;
  ///<summary>The kind of the class which contains this member definition</summary>
  private SciElementKind ownerClassKind;
  /// <summary>The content of a method, generated for the user, if he wants</summary>
  private String content;

  /// <summary>
  /// Builds a snippet from raw text: the owner is taken to be a class, so the text counts as having
  /// a body, while name, kind, signature and content stay unset and the matching ISciElementInfo
  /// getters return null or the default kind.
  /// </summary>
  internal MemberSnippet(
    string language,
    string text,
    string docComment,
    SciElementKind kind)
    : base(language, text, docComment, kind)
  {
    ownerClassKind = SciElementKind.Class;
    isDefaultVisibility = true;
  }

  /// <summary>
  /// Builds a snippet from an existing member: the doc comment is read with a field writer for the
  /// member's language, and a member of an interface is marked as bodiless.
  /// </summary>
  internal MemberSnippet(
    ClsElement member,
    string defaultReturnStatementText)
    : base(member.SavePreviousQualifiedName(),
           LanguageFactory.CreateFieldWriter(((ClsObject) member).AsObject().Language)
             .GetDocComent(((ClsObject) member).GetCodeElement()))
  {
    memberName = member.SavePreviousQualifiedName().Name;
    kind = member.SavePreviousQualifiedName().Kind;
    content = defaultReturnStatementText;
    fullSignature = ((SciMember) member).Signature;

    ownerClassKind = ((SciElement) ((SciMember)member).ContainingClass).Kind;
    isDefaultVisibility = !(ownerClassKind == SciElementKind.Interface);

    testForErrors(member);
  }


  ///<summary>
  ///Tests whether a member definition contains one of the following syntax
  ///errors:
  /// <br />* Property or Indexer without accessors
  ///   (C#)
  ///</summary>
  private void testForErrors(ClsElement elem) {
    SciElement se = elem;
    // Only C# compound members of kind property or indexer are checked; other languages and simple
    // members pass unchanged.
    if ("csharp".Equals(se.Language)) {
      ClsCompoundMember ccm = se as ClsCompoundMember;
      if (ccm != null) {
        switch (se.Kind) {
          case SciElementKind.Property :
          case SciElementKind.Indexer :
            E.CodeProperty fun = ccm.AsObject;
            // A property with no accessor is not rejected; it only gets a message stored in
            // declarationOverride.
            if (ClsCompoundMember.GetAccessorFunction(fun) == null) {
              declarationOverride = "Syntax error: Property or Indexer must have at least one accessor.";
            }
            break;
        }
      }
    }
  }

  ///<summary>Returns the source text with the member name replaced by <paramref name="newName"/>.</summary>
  private string ReplaceName(string newName) {
    string source = this.SourceText;
    string result = null;
    int start, end;
    // Constructors and destructors keep their text; other names are located by the matching
    // editor's finder and spliced in. Example: if the finder reports start 4 and end 7 in "Sub
    // Foo()", newName Bar gives "Sub Bar()". Any kind not listed throws.
    switch (((SciElement) thiz__).Kind) {
      case SciElementKind.Constructor :
      case SciElementKind.Destructor :
        result = source;
        break;
      case SciElementKind.Method :
        VbMethodEditor.FindNameRange(source, out start, out end);
        result = source.Substring(0, start) + newName + source.Substring(end);
        break;
      case SciElementKind.Event :
      case SciElementKind.Field :
        VbFieldEditor.FindNameRange(source, out start, out end);
        result = source.Substring(0, start) + newName + source.Substring(end);
        break;
      case SciElementKind.Property :
      case SciElementKind.Indexer :
        PropertyModifierEditor2.FindNameSpan(source, out start, out end);
        result = source.Substring(0, start) + newName + source.Substring(end);
        break;
      default:
        throw new Exception("unexpected kind");
    }
    return result;
  }

  private E.CodeElement CreateVbMember(ClsClass targetClass) {
    string text;
    // With a name set, it is passed through GetSafeMemberName for targetClass before being spliced
    // in; otherwise the text is used as it stands.
    if (name != null) {
      string safeName = ClsUtil.GetSafeMemberName(name, (SciContainer) targetClass);
      text = ReplaceName(safeName);
    } else {
      text = this.SourceText;
    }
    // The text is fitted to the target kind, pasted, and then given the snippet's doc comment.
    text = AdaptVbTextToContainer(text, targetClass.Kind);
    E.CodeElement element = LanguageFactory.CreateTypeResolver(this.LanguageName)
      .SciClassPasteSciMember(targetClass.CodeType(), text);
    ClsUtil.SetDocComment(element, this.DocComment, this.LanguageName);
    return element;
  }

  /// <summary>
  /// Gathers the signatures targetClass has before the paste, skipping members with no signature.
  /// </summary>
  private ArrayList CollectMemberSignatures(SciClass targetClass) {
    ArrayList signatures = new ArrayList();
    foreach (SciMember member in targetClass.Members) {
      string signature = member.Signature;
      if (signature != null) {
        signatures.Add(signature);
      }
    }
    return signatures;
  }

  /// <summary>
  /// Uses ordinal string.Equals; an empty list makes every signature unique.
  /// </summary>
  private bool IsSignatureUnique(string signature, ArrayList signatures) {
    foreach (string existing in signatures) {
      if (existing.Equals(signature)) {
        return false;
      }
    }
    return true;
  }

  ///<summary>Pastes this member into the code of <paramref name="targetClass"/>.</summary>
  internal E.CodeElement CreateMember(ClsClass targetClass) {
    // VB goes through its own path; C# is handled only for class, interface, enum and struct
    // targets, and any other language or target kind returns null without pasting.
    if ("vbnet".Equals(this.LanguageName)) {
      return CreateVbMember(targetClass);
    }
    if ("csharp".Equals(this.LanguageName)) {
      switch (targetClass.CodeKind()) {
        case E.vsCMElement.vsCMElementClass :
        case E.vsCMElement.vsCMElementInterface :
        case E.vsCMElement.vsCMElementEnum :
        case E.vsCMElement.vsCMElementStruct :
        {
          ArrayList signatures = null;
          // Signatures are collected before the paste so the new indexer is not compared with
          // itself.
          if (((SciElement) thiz__).Kind == SciElementKind.Indexer) {
            signatures = CollectMemberSignatures((SciClass) targetClass);
          }
          string text = null;
          // If the transformer throws, the untransformed source text is pasted instead.
          try {
            text = MemberTextTransformer.GetTransformedText((ISciElementInfo) this, (SciClass) targetClass);
          } catch (Exception) {
            text = this.SourceText;
          }
          E.CodeElement element = LanguageFactory.CreateTypeResolver(this.LanguageName)
            .SciClassPasteSciMember(targetClass.CodeType(), text);
          ClsUtil.SetDocComment(element, this.DocComment, this.LanguageName);
          // Pasted indexers are recognised by the name this; one whose snippet kind is not Indexer
          // is left as pasted.
          if (IsIndexer(element)) {
            if (((SciElement) thiz__).Kind == SciElementKind.Indexer) {
              // While GetElementName of the pasted indexer equals a collected signature, each
              // round inserts one generated parameter at position 0 and re-reads the property at
              // that parameter, so the next check sees the changed indexer; any null along the way
              // ends the loop and returns the indexer as it stands.
              while (!IsSignatureUnique(ClsProject.GetElementName(element), signatures)) {
                E.CodeProperty property = element as E.CodeProperty;
                if (property == null) {
                  break;
                }
                E.CodeFunction accessor = ClsCompoundMember.GetAccessorFunction(property);
                if (accessor == null) {
                  break;
                }
                string parameterName = ClsUtil.GenerateParameterName(accessor.Parameters);
                E.CodeParameter parameter = LanguageFactory.CreateMemberCopier(this.LanguageName)
                  .AddParameter(property, parameterName, 0);
                if (parameter == null) {
                  break;
                }
                E.TextPoint point = parameter.GetStartPoint(E.vsCMPart.vsCMPartName);
                property = point.get_CodeElement(E.vsCMElement.vsCMElementProperty) as E.CodeProperty;
                if (property == null) {
                  break;
                }
                element = (E.CodeElement) property;
              }
            }
          } else if (!SciElementAdapter.IsNameAvailable(element.Name, element, targetClass.CodeType())) {
            string uniqueName = SciElementAdapter.GenerateUniqueName(element, targetClass.CodeType());
            // Variables are renamed through the name formatter and properties and events through
            // the member builder; any other kind takes the new name directly.
            switch (element.Kind) {
              case E.vsCMElement.vsCMElementVariable :
              case E.vsCMElement.vsCMElementProperty :
              case E.vsCMElement.vsCMElementEvent :
                if (element is E.CodeVariable) {
                  LanguageFactory.CreateNameFormatter(this.LanguageName).SetName(element, uniqueName);
                } else {
                  LanguageFactory.CreateMemberBuilder(this.LanguageName).SetName((E.CodeProperty) element, uniqueName);
                }
                break;
              default:
                element.Name = uniqueName;
                break;
            }
          }
          return element;
        }
      }
    }
    return null;
  }

  private bool IsVbConstructor(E.CodeElement element) {
    // True only for VB code functions whose function kind is constructor.
    return element is E.CodeFunction
      && ClsUtil.getSciLanguage(element).Equals("vbnet")
      && ((E.CodeFunction) element).FunctionKind == E.vsCMFunction.vsCMFunctionConstructor;
  }

  private bool IsIndexer(E.CodeElement element) {
    return element.Name == "this";
  }

  ///<summary>Fits VB member text to the kind of the class it is pasted into.</summary>
  private string AdaptVbTextToContainer(string text, SciElementKind targetKind) {
    // hasBody starts from isDefaultVisibility, so a member taken from an interface is treated as
    // bodiless.
    string code = VbCodeText.StripComments(text);
    bool hasBody = isDefaultVisibility;
    switch (targetKind) {
      case SciElementKind.Struct :
        // Struct targets drop modifiers from this list, and a mustoverride member is treated as
        // bodiless.
        if (text.ToLower().IndexOf("mustoverride ") >= 0) {
          hasBody = false;
        }
        text = Regex.Replace(text,
          "(\\s|^)((protected|notoverridable|overridable|mustoverride|shadows)(\\s+|$))+",
          " ", RegexOptions.IgnoreCase);
        code = VbCodeText.StripComments(text);
        break;
      case SciElementKind.Module :
        // Module targets drop the same modifiers plus shared.
        if (text.ToLower().IndexOf("mustoverride ") >= 0) {
          hasBody = false;
        }
        text = Regex.Replace(text,
          "(\\s|^)((protected|notoverridable|overridable|mustoverride|shadows|shared)(\\s+|$))+",
          " ", RegexOptions.IgnoreCase);
        code = VbCodeText.StripComments(text);
        break;
    }
    // Nothing more is needed when the body state already suits the target: a member with a body
    // going into a non-interface, or a bodiless one going into an interface.
    if ((targetKind != SciElementKind.Interface) == hasBody) {
      return text;
    }
    // A member with a body going into an interface loses access and inheritance modifiers and any
    // Implements clause.
    if (hasBody) {
      text = Regex.Replace(text,
        "(\\s|^)((public|private|protected|friend|notoverridable|overridable|overrides|shared|mustinherit|mustoverride)(\\s+|$))+",
        " ", RegexOptions.IgnoreCase);
      int implementsIndex = text.ToLower().IndexOf(" implements ");
      if (implementsIndex >= 0) {
        text = text.Substring(0, implementsIndex);
      }
      code = VbCodeText.StripComments(text);
    }
    SciElementKind memberKind = ((SciElement) thiz__).Kind;
    switch (memberKind) {
      case SciElementKind.Property :
      case SciElementKind.Indexer :
      {
        int lineEnd = code.IndexOf('\n');
        bool writeOnly = Regex.IsMatch(code, "(\\s|^)writeonly\\s", RegexOptions.IgnoreCase);
        bool readOnly = Regex.IsMatch(code, "(\\s|^)readonly\\s", RegexOptions.IgnoreCase);
        // Into an interface only the first line is kept; into a class a one-line property gains
        // get and set blocks, without get for WriteOnly and without set for ReadOnly.
        if (hasBody) {
          return lineEnd < 0 ? text : text.Substring(0, lineEnd + 1);
        }
        if (lineEnd >= 0) {
          return text;
        }
        return text + "\n"
          + (writeOnly ? "" : "get\nend get\n")
          + (readOnly ? "" : "set\nend set\n")
          + "end property";
      }
      case SciElementKind.Event :
        return text;
    }
    if (memberKind == SciElementKind.Method) {
      if (hasBody) {
        int lineEnd = code.IndexOf('\n');
        return lineEnd < 0 ? text : text.Substring(0, lineEnd + 1);
      }
      // Example: "Function F() As Integer" from an interface into a class has no line break and no
      // sub keyword, so it becomes "Function F() As Integer\nEnd Function".
      bool isSub = Regex.IsMatch(code, "(\\s|^)sub\\s", RegexOptions.IgnoreCase);
      if (code.IndexOf('\n') >= 0) {
        return text;
      }
      return text + "\nEnd " + (isSub ? "Sub" : "Function");
    }
    return text;
  }

  ///<summary>Fits C# member text to the kind of the class it is pasted into.</summary>
  private string AdaptCSharpTextToContainer(string text, SciClass targetClass) {
    SciElementKind targetKind = ((SciElement) targetClass).Kind;
    // Same rule as the VB version: text whose body state already suits the target is returned
    // unchanged.
    if ((targetKind != SciElementKind.Interface) == isDefaultVisibility) {
      return text;
    }
    string code = SourceCodeHelper.StripComments(text);
    // A member leaving a class for an interface drops its access modifiers.
    if (isDefaultVisibility) {
      text = Regex.Replace(text, "(\\s|^)((public|private|protected|internal)(\\s+|$))+", " ");
      code = SourceCodeHelper.StripComments(text);
    }
    // content, the default return statement, fills generated bodies; without it they stay empty.
    string body = content != null ? content : string.Empty;
    SciElementKind memberKind = ((SciElement) thiz__).Kind;
    switch (memberKind) {
      case SciElementKind.Property :
      case SciElementKind.Indexer :
      {
        int brace = code.IndexOf('{');
        // Accessors are detected in the comment-free text; a property with no brace is returned
        // unchanged.
        bool hasGet = Regex.IsMatch(code, "[\\s{;}]get(\\s|;|\\{)");
        bool hasSet = Regex.IsMatch(code, "[\\s{;}]set(\\s|;|\\{)");
        if (brace < 0) {
          return text;
        }
        if (isDefaultVisibility) {
          // Into an interface a property keeps only get; and set; declarations for the accessors
          // it had.
          return text.Substring(0, brace) + "{\n"
            + (hasGet ? "get;\n" : "")
            + (hasSet ? "set;\n" : "")
            + "}";
        }
        // Into a class the get accessor receives the body text and set stays empty.
        return text.Substring(0, brace) + "{\n"
          + (hasGet ? "\tget{\n\t\t" + body + "\n\t}\n" : "")
          + (hasSet ? "\tset{}\n" : "")
          + "}";
      }
      case SciElementKind.Event :
      {
        int brace = code.IndexOf('{');
        if (isDefaultVisibility) {
          // Into an interface an event loses everything from its first brace on and ends with a
          // semicolon.
          return brace < 0 ? text : text.Substring(0, brace) + ";\n";
        }
        return text;
      }
    }
    if (memberKind == SciElementKind.Method) {
      if (isDefaultVisibility) {
        int brace = code.IndexOf('{');
        return brace < 0 ? text : text.Substring(0, brace) + ";";
      }
      // Example: "int F();" with content "return 0;" becomes "int F(){\n\treturn 0;\n}", the last
      // semicolon giving way to a block.
      int semicolon = code.LastIndexOf(';');
      if (semicolon < 0) {
        return text;
      }
      return text.Substring(0, semicolon) + "{\n\t" + body + "\n}";
    }
    return text;
  }




  #region Interface implementations
  #region Implementation of the com.tormera.openapi.sci.SciMember
  /// <summary>
  /// The Elrevia member properties all return null, and the com.tormera getters below forward to
  /// them, so those return null as well.
  /// </summary>
  Elrevia.SCI.SciMemberDefinition Elrevia.SCI.SciMember.Definition
  {
      get { return null; }
  }

  string Elrevia.SCI.SciMember.Signature
  {
      get { return null; }
  }

  Elrevia.SCI.SciClass Elrevia.SCI.SciMember.ContainingClass
  {
      get { return null; }
  }

  /// <summary>
  /// Casting this to the Elrevia interface reaches its explicit implementations, which a plain
  /// this cannot call.
  /// </summary>
  private Elrevia.SCI.SciMember thiz__ {
    get { return this; }
  }


  String com.tormera.openapi.sci.SciMember.getSignature()
  {
    return thiz__.Signature;
  }

  com.tormera.openapi.sci.SciMemberDefinition com.tormera.openapi.sci.SciMember.getDefinition()
  {
    return (com.tormera.openapi.sci.SciMemberDefinition) thiz__.Definition;
  }

  com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciMember.getContainingClass()
  {
    return (com.tormera.openapi.sci.SciClass) thiz__.ContainingClass;
  }
  #endregion

  #region Implementation of ISciElementInfo
  /// <summary>
  /// These expose the values recorded by the constructors; Text is the current source text.
  /// </summary>
  string ISciElementInfo.Name
  {
    get { return memberName; }
  }

  string ISciElementInfo.Text
  {
    get { return this.SourceText; }
  }

  SciElementKind ISciElementInfo.Kind
  {
    get { return kind; }
  }

  String ISciElementInfo.GetDefaultReturnStatementText()
  {
    return content;
  }

  SciElementKind ISciElementInfo.ContainerKind
  {
    get { return ownerClassKind; }
  }

  String ISciElementInfo.Signature
  {
    get { return fullSignature; }
  }
  #endregion
  #endregion
}
