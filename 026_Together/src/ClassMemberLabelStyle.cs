/*
 * Produces the text label for a class member on a diagram and keeps the label's font in step with
 * the member. The constructor gives the base class one regex for each language (C# and VB.NET),
 * member format (single- or multi-line) and detail level. It also records which entity properties
 * each detail level covers, and GetPropertiesToSet hands those sets back by detail level.
 * getDisplayString builds the label from the entity and the diagram options. updateInnerProperties
 * writes that label into the shape and sets italic and underline from the member's flags.
 */
using System;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

internal class ClassMemberLabelStyle : ShortTypeViewmap
{
/// <summary>
/// High-detail single-line C# pattern: optional visibility, at most one modifier, the name, a
/// parenthesised parameter list, then an optional colon-prefixed type. This is the order
/// getDisplayString writes for single-line labels.
/// </summary>
private static String CsSingleLineHighPattern = "^(" + InplaceViewmap.CS_VISIBILITY_PUBLIC + "|" + InplaceViewmap.CS_VISIBILITY_PROTECTED + "|" +
      InplaceViewmap.CS_VISIBILITY_PRIVATE + "|" + InplaceViewmap.CS_VISIBILITY_PROTECTED_INTERNAL + "|" + InplaceViewmap.CS_VISIBILITY_INTERNAL + ")?" +
      InplaceViewmap.SPACES + "(" + InplaceViewmap.CS_ABSTRACT + "|" + InplaceViewmap.CS_STATIC + "|" + InplaceViewmap.CS_OVERRIDE + "|" +
      InplaceViewmap.CS_NEW + "|" + InplaceViewmap.CS_EXTERN + "|" + InplaceViewmap.CS_VIRTUAL + "|" + InplaceViewmap.CS_SEALED + ")?" +
      InplaceViewmap.SPACES + InplaceViewmap.CS_NAME + InplaceViewmap.SPACES + "\\(" + InplaceViewmap.PARAMS + "\\)" +
      InplaceViewmap.SPACES + "(\\:" + InplaceViewmap.CS_TYPE + ")?" + InplaceViewmap.SPACES + "$";

/// <summary>
/// Multi-line C# takes an optional type followed by whitespace before the name, instead of a colon
/// type after the parameters, as getDisplayString does for csharp multi-line labels.
/// </summary>
private static String CsMultiLineHighPattern = "^(" + InplaceViewmap.CS_VISIBILITY_PUBLIC + "|" + InplaceViewmap.CS_VISIBILITY_PROTECTED + "|" +
      InplaceViewmap.CS_VISIBILITY_PRIVATE + "|" + InplaceViewmap.CS_VISIBILITY_PROTECTED_INTERNAL + "|" + InplaceViewmap.CS_VISIBILITY_INTERNAL + ")?" +
      InplaceViewmap.SPACES + "(" + InplaceViewmap.CS_ABSTRACT + "|" + InplaceViewmap.CS_STATIC + "|" + InplaceViewmap.CS_OVERRIDE + "|" +
      InplaceViewmap.CS_NEW + "|" + InplaceViewmap.CS_EXTERN + "|" + InplaceViewmap.CS_VIRTUAL + "|" + InplaceViewmap.CS_SEALED + ")?(" +
      InplaceViewmap.CS_TYPE + "\\s+)?" + InplaceViewmap.SPACES + InplaceViewmap.CS_NAME + InplaceViewmap.SPACES + "\\(" +
      InplaceViewmap.PARAMS + "\\)" + InplaceViewmap.SPACES + "$";

private static String VbSingleLineHighPattern = "^(" + InplaceViewmap.VB_VISIBILITY_PUBLIC + "|" + InplaceViewmap.VB_VISIBILITY_PROTECTED + "|" +
      InplaceViewmap.VB_VISIBILITY_PRIVATE + "|" + InplaceViewmap.VB_VISIBILITY_PROTECTED_INTERNAL + "|" + InplaceViewmap.VB_VISIBILITY_INTERNAL + ")?" +
      InplaceViewmap.SPACES + "(" + InplaceViewmap.VB_ABSTRACT + "|" + InplaceViewmap.VB_STATIC + "|" + InplaceViewmap.VB_OVERRIDE + "|" +
      InplaceViewmap.VB_NEW + "|" + InplaceViewmap.VB_OVERLOADS + "|" + InplaceViewmap.VB_VIRTUAL + "|" + InplaceViewmap.VB_SEALED + ")?" +
      InplaceViewmap.SPACES + InplaceViewmap.VB_NAME + InplaceViewmap.SPACES + "\\(" + InplaceViewmap.PARAMS + "\\)" +
      InplaceViewmap.SPACES + "(\\:" + InplaceViewmap.VB_TYPE + ")?" + InplaceViewmap.SPACES + "$";

/// <summary>
/// VB multi-line ends with VB_FUNC_TYPE after the parameters instead of a colon type, in step with
/// the " As " suffix getDisplayString appends.
/// </summary>
private static String VbMultiLineHighPattern = "^(" + InplaceViewmap.VB_VISIBILITY_PUBLIC + "|" + InplaceViewmap.VB_VISIBILITY_PROTECTED + "|" +
      InplaceViewmap.VB_VISIBILITY_PRIVATE + "|" + InplaceViewmap.VB_VISIBILITY_PROTECTED_INTERNAL + "|" + InplaceViewmap.VB_VISIBILITY_INTERNAL + ")?" +
      InplaceViewmap.SPACES + "(" + InplaceViewmap.VB_ABSTRACT + "|" + InplaceViewmap.VB_STATIC + "|" + InplaceViewmap.VB_OVERRIDE + "|" +
      InplaceViewmap.VB_NEW + "|" + InplaceViewmap.VB_OVERLOADS + "|" + InplaceViewmap.VB_VIRTUAL + "|" + InplaceViewmap.VB_SEALED + ")?" +
      InplaceViewmap.SPACES + InplaceViewmap.VB_NAME + InplaceViewmap.SPACES + "\\(" + InplaceViewmap.PARAMS + "\\)" +
      InplaceViewmap.SPACES + InplaceViewmap.VB_FUNC_TYPE + InplaceViewmap.SPACES + "$";

/// <summary>
/// Medium-detail patterns have no modifier group and no parameter list, since medium labels carry
/// only visibility, name and type.
/// </summary>
private static String CsSingleLineMediumPattern = "^(" + InplaceViewmap.CS_VISIBILITY_PUBLIC + "|" + InplaceViewmap.CS_VISIBILITY_PROTECTED + "|" +
      InplaceViewmap.CS_VISIBILITY_PRIVATE + "|" + InplaceViewmap.CS_VISIBILITY_PROTECTED_INTERNAL + "|" + InplaceViewmap.CS_VISIBILITY_INTERNAL + ")?" +
      InplaceViewmap.SPACES + InplaceViewmap.CS_NAME + InplaceViewmap.SPACES + "(\\:" + InplaceViewmap.CS_TYPE + ")?" +
      InplaceViewmap.SPACES + "$";

private static String CsMultiLineMediumPattern = "^(" + InplaceViewmap.CS_VISIBILITY_PUBLIC + "|" + InplaceViewmap.CS_VISIBILITY_PROTECTED + "|" +
      InplaceViewmap.CS_VISIBILITY_PRIVATE + "|" + InplaceViewmap.CS_VISIBILITY_PROTECTED_INTERNAL + "|" + InplaceViewmap.CS_VISIBILITY_INTERNAL + ")?(" +
      InplaceViewmap.CS_TYPE + "\\s+)?" + InplaceViewmap.SPACES + InplaceViewmap.CS_NAME + InplaceViewmap.SPACES + "$";

private static String VbSingleLineMediumPattern = "^(" + InplaceViewmap.VB_VISIBILITY_PUBLIC + "|" + InplaceViewmap.VB_VISIBILITY_PROTECTED + "|" +
      InplaceViewmap.VB_VISIBILITY_PRIVATE + "|" + InplaceViewmap.VB_VISIBILITY_PROTECTED_INTERNAL + "|" + InplaceViewmap.VB_VISIBILITY_INTERNAL + ")?" +
      InplaceViewmap.SPACES + InplaceViewmap.VB_NAME + InplaceViewmap.SPACES + "(\\:" + InplaceViewmap.VB_TYPE + ")?" +
      InplaceViewmap.SPACES + "$";

private static String VbMultiLineMediumPattern = "^(" + InplaceViewmap.VB_VISIBILITY_PUBLIC + "|" + InplaceViewmap.VB_VISIBILITY_PROTECTED + "|" +
      InplaceViewmap.VB_VISIBILITY_PRIVATE + "|" + InplaceViewmap.VB_VISIBILITY_PROTECTED_INTERNAL + "|" + InplaceViewmap.VB_VISIBILITY_INTERNAL + ")?" +
      InplaceViewmap.SPACES + InplaceViewmap.VB_NAME + InplaceViewmap.SPACES + InplaceViewmap.VB_FUNC_TYPE +
      InplaceViewmap.SPACES + "$";

/// <summary>
/// Property-name sets for each detail level, filled in the constructor and returned by
/// GetPropertiesToSet. The medium set is a subset of the high set, and the low set holds only
/// $name.
/// </summary>
private Hashset highDetailProperties = new Hashset();
private Hashset mediumDetailProperties = new Hashset();
private Hashset lowDetailProperties = new Hashset();

public ClassMemberLabelStyle() : base()
{
ErrorTitle = ResManager.CallerResourceProvider().GetString("ErrorMessage.Title");
ErrorMessage = ResManager.CallerResourceProvider().GetString("ErrorMessage.Operation");
AddRegex("csharp", ClassDgrMemberFormat.SINGLE_LINE, DiagramDetail.HIGH,
     new Regex(CsSingleLineHighPattern, RegexOptions.IgnoreCase));
AddRegex("csharp", ClassDgrMemberFormat.SINGLE_LINE, DiagramDetail.MEDIUM,
     new Regex(CsSingleLineMediumPattern, RegexOptions.IgnoreCase));
// Low detail uses the same pattern for both formats of a language, because a low-detail label is
// the bare name.
AddRegex("csharp", ClassDgrMemberFormat.SINGLE_LINE, DiagramDetail.LOW,
     new Regex(InplaceViewmap.PATTERN_CS_A, RegexOptions.IgnoreCase));
AddRegex("csharp", ClassDgrMemberFormat.MULTI_LINE, DiagramDetail.HIGH,
     new Regex(CsMultiLineHighPattern, RegexOptions.IgnoreCase));
AddRegex("csharp", ClassDgrMemberFormat.MULTI_LINE, DiagramDetail.MEDIUM,
     new Regex(CsMultiLineMediumPattern, RegexOptions.IgnoreCase));
AddRegex("csharp", ClassDgrMemberFormat.MULTI_LINE, DiagramDetail.LOW,
     new Regex(InplaceViewmap.PATTERN_CS_A, RegexOptions.IgnoreCase));
AddRegex("vbnet", ClassDgrMemberFormat.SINGLE_LINE, DiagramDetail.HIGH,
     new Regex(VbSingleLineHighPattern, RegexOptions.IgnoreCase));
AddRegex("vbnet", ClassDgrMemberFormat.SINGLE_LINE, DiagramDetail.MEDIUM,
     new Regex(VbSingleLineMediumPattern, RegexOptions.IgnoreCase));
AddRegex("vbnet", ClassDgrMemberFormat.SINGLE_LINE, DiagramDetail.LOW,
     new Regex(InplaceViewmap.PATTERN_VB_A, RegexOptions.IgnoreCase));
AddRegex("vbnet", ClassDgrMemberFormat.MULTI_LINE, DiagramDetail.HIGH,
     new Regex(VbMultiLineHighPattern, RegexOptions.IgnoreCase));
AddRegex("vbnet", ClassDgrMemberFormat.MULTI_LINE, DiagramDetail.MEDIUM,
     new Regex(VbMultiLineMediumPattern, RegexOptions.IgnoreCase));
AddRegex("vbnet", ClassDgrMemberFormat.MULTI_LINE, DiagramDetail.LOW,
     new Regex(InplaceViewmap.PATTERN_VB_A, RegexOptions.IgnoreCase));

highDetailProperties.Add("Visibility");
highDetailProperties.Add("$abstract");
highDetailProperties.Add("Static");
highDetailProperties.Add("New");
highDetailProperties.Add("Extern");
highDetailProperties.Add("Virtual");
highDetailProperties.Add("Override");
highDetailProperties.Add("Sealed");
highDetailProperties.Add("$overloads");
highDetailProperties.Add("$name");
highDetailProperties.Add("ReturnTypeName");
highDetailProperties.Add("Params");

mediumDetailProperties.Add("Visibility");
mediumDetailProperties.Add("$name");
mediumDetailProperties.Add("ReturnTypeName");

lowDetailProperties.Add("$name");
}

protected override void updateInnerProperties(IElementNodeShape shape, IDiagramElement diagel)
{
shape.setPropertyValue("$name",
               this.getDisplayString(diagel.ElementEntity, diagel.Diagram.Options, true));
// Italic marks abstract members. A member whose container's metaclass is Interface is set italic
// even without the $abstract flag, and underline follows the Static property.
bool abs = ViewmapUtil.convertFromString(diagel.getEntityProperty("$abstract"));
bool forced = "Interface".Equals(diagel.ContainerHolder.Metaclass);
if (forced) {
  abs = true;
}
shape.Style.updateStyle(FontStyle.Italic, abs);

bool iStatic = ViewmapUtil.convertFromString(diagel.getEntityProperty("Static"));
shape.Style.updateStyle(FontStyle.Underline, iStatic);
}

public override String getDisplayString(Entity entity,
       IDiagramOptions options, bool isInner)
{
// Without a diagram option, detail is medium and format is single-line. A set option must be a
// boxed int, since it is unboxed directly.
int detail = (int)DiagramDetail.MEDIUM;
int format = (int)ClassDgrMemberFormat.SINGLE_LINE;
String language = entity.getPropertyValue("$language");
object l = options.getOption("Diagram.DetailLevel");
if (l != null) {
 detail = (int)l;
}
l = options.getOption("Diagram.MemberFormat");
if (l != null) {
 format = (int)l;
}
StringBuilder ret = new StringBuilder();
// A non-empty Alias takes the place of $name as the displayed name.
String name = entity.getPropertyValue("Alias");
if (name == null || name.Length == 0) {
 name = entity.getPropertyValue("$name");
}
ret.Append(name);
// Parameters appear only at high detail and only when Params is present. Single-line converts them
// from the source language to UML notation first, while multi-line keeps them as written.
if ((int)DiagramDetail.HIGH == detail) {
 String param = entity.getPropertyValue("Params");
 if (null != param) {
  if ((int)ClassDgrMemberFormat.SINGLE_LINE == format) {
   param = ParameterParserUtil.ConvertFromLanguageToUml(param,
    entity.getPropertyValue("$language"));
  }
  ret.Append("(");
  ret.Append(param);
  ret.Append(")");
 }
}
// Low detail returns the bare name. Otherwise the type is added unless the member counts as a
// constructor or destructor, and the visibility sign is put in front. Example, a C# method Foo
// returning int with Params "int x" at high detail: multi-line gives "int Foo(int x)", and
// single-line gives "Foo(converted params):int", each then prefixed by the visibility sign.
if ((int)DiagramDetail.LOW != detail) {
 String tp;
 if (!isConstructorOrDestructor(entity, name)) {
  tp = GetShortTypeName(entity);
  if (format == (int)ClassDgrMemberFormat.MULTI_LINE) {
   if (language == "csharp") {
    // Both inserts go to index 0, the space first and then the type, so the result reads "type
    // name".
    ret.Insert(0, " ");
    ret.Insert(0, tp);
   } else {
    if (language == "vbnet") {
     // VB appends " As type" only for a non-blank type, so a member without a type gets no suffix.
     if (tp != null && tp.Trim().Length > 0) {
      ret.Append(" As ");
      ret.Append(tp);
     }
    }
   }
  } else {
   ret.Append(":");
   ret.Append(tp);
  }
 }
 // The sign is inserted last so it also lands before the leading type of multi-line C# labels.
 String mdfVisi = ViewmapUtil.getVisibilitySign(entity.getPropertyValue("Visibility"));
 ret.Insert(0, mdfVisi);
}
return ret.ToString();
}

/// <summary>
/// Decides whether the label leaves out the type. A true $issubroutine always does; otherwise
/// interface members never do, and elsewhere only the Constructor and Destructor metaclasses do.
/// </summary>
private bool isConstructorOrDestructor(Entity entity, String name)
{
Entity pt = entity.getParent();
// Matches Boolean.TrueString ("True") exactly, so other spellings of true are not taken as a
// subroutine.
if (Boolean.TrueString == entity.getPropertyValue("$issubroutine")) {
 return true;
}
if (pt.getUniqueName().getMetaclass().Equals("Interface")) {
 return false;
}
String tp = entity.getUniqueName().getMetaclass();
return (tp == "Constructor" ||
  tp == "Destructor");
}

/// <summary>
/// Language and format are not used. Any detail value other than LOW, MEDIUM or HIGH returns null.
/// </summary>
protected override
Hashset GetPropertiesToSet(String language, ClassDgrMemberFormat format, DiagramDetail detail)
{
Hashset ret = null;
switch (detail) {
   case DiagramDetail.LOW:
     ret = lowDetailProperties;
     break;
   case DiagramDetail.MEDIUM:
     ret = mediumDetailProperties;
     break;
   case DiagramDetail.HIGH:
     ret = highDetailProperties;
     break;
}
return ret;
}

}
