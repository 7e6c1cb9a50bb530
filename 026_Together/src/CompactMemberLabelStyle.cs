/*
 * Label style that keeps ClassMemberLabelStyle's regexes and label building but reports smaller
 * property sets: high detail covers Visibility, Static, Extern, $overloads and Params, medium only
 * Visibility, and low none.
 */
using System;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Config;

class CompactMemberLabelStyle : ClassMemberLabelStyle
{
/// <summary>
/// These private fields hide the base class's same-named sets, and only the override below reads
/// them.
/// </summary>
private Hashset highDetailProperties = new Hashset();
private Hashset mediumDetailProperties = new Hashset();
private Hashset lowDetailProperties = new Hashset();

public CompactMemberLabelStyle() : base()
{
highDetailProperties.Add("Visibility");
highDetailProperties.Add("Static");
highDetailProperties.Add("Extern");
highDetailProperties.Add("$overloads");
highDetailProperties.Add("Params");

mediumDetailProperties.Add("Visibility");
}

protected override
Hashset GetPropertiesToSet(String language, ClassDgrMemberFormat format,
DiagramDetail detail)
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
