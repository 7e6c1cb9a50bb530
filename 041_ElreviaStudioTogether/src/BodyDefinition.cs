/*
 * Wraps text bodies for property-grid editing. BodyDefinition holds one body edited with a
 * multi-line editor, and NameBodyDefinition adds a name, reading and writing both as one
 * "name=body" string.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Elrevia.Vcl.Classes;

namespace Elrevia.Studio.Together
{
  /// <summary>
  /// A text body edited with a multi-line editor.
  /// </summary>
  public class BodyDefinition
  {
    private String fBody = "";

    public BodyDefinition()
    {
    }

    public BodyDefinition(string Value)
    {
      Body = Value;
    }

    [Editor(typeof(MultiLineEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Browsable(true)]
    public string Body
    {
      get
      {
        return fBody;
      }
      set
      {
        fBody = value;
      }
    }

    public override string ToString()
    {
      return Body;
    }

  }

  public class NameBodyDefinition : BodyDefinition
  {
    private String fName = "";

    public NameBodyDefinition()
    {
    }

    public NameBodyDefinition(string ValuePair)
    {
      // For "a=b", Name is "a" and Body is "b". Text after a second '=' is dropped, and input with
      // no '=' throws IndexOutOfRangeException at ArgN[1].
      String[] ArgN = ValuePair.Split('=');
      Name = ArgN[0];
      Body = ArgN[1]; ;

    }

    [Browsable(true)]
    public string Name
    {
      get
      {
        return fName;
      }
      set
      {
        fName = value;
      }
    }

    public override string ToString()
    {
      // Mirrors the pair constructor, so the output parses back as long as the name holds no '='.
      return Name + "=" + Body;
    }

  }
}
