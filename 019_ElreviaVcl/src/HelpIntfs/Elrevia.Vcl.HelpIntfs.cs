/*
 * Declares the interfaces of a pluggable help system. Viewers report which keywords, topics or
 * contexts they understand and display them. A manager hands out a handle and help file and
 * releases viewers by ID. Selectors choose among offered keywords, contents or viewers, and the
 * system interface is the front end callers use. Richer viewer and selector interfaces extend the
 * base ones, so they can be used wherever the base is expected.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Classes;
namespace Elrevia.Vcl.HelpIntfs
{
public interface ICustomHelpViewer
{
  string GetViewerName();
  int UnderstandsKeyword([In] string HelpString);
  TStringList GetHelpStrings([In] string HelpString);
  bool CanShowTableOfContents();
  void ShowTableOfContents();
  void ShowHelp([In] string HelpString);
  void NotifyID([In] int ViewerID);
  void SoftShutDown();
  void ShutDown();
}

public interface IExtendedHelpViewer : ICustomHelpViewer
{
  bool UnderstandsTopic([In] string Topic);
  void DisplayTopic([In] string Topic);
  bool UnderstandsContext([In] int ContextID, [In] string HelpFileName);
  void DisplayHelpByContext([In] int ContextID, [In] string HelpFileName);
}

public interface IHelpManager
{
  int GetHandle();
  string GetHelpFile();
  void Release([In] int ViewerID);
}

public interface IHelpSelector
{
  int SelectKeyword(TStrings Keywords);
  int TableOfContents(TStrings Contents);
}

/// <summary>
/// An IHelpSelector2 implementation adds a choice among viewers and still works anywhere an
/// IHelpSelector is expected.
/// </summary>
public interface IHelpSelector2 : IHelpSelector
{
  int SelectContext(TStrings Viewers);
}

public interface IHelpSystem
{
  void ShowHelp([In] string HelpKeyword, [In] string HelpFileName);
  void ShowContextHelp([In] int ContextID, [In] string HelpFileName);
  void ShowTableOfContents();
  void ShowTopicHelp([In] string Topic, [In] string HelpFileName);
  void AssignHelpSelector(IHelpSelector Selector);
  bool Hook(int Handle, string HelpFile, ushort Comand, int Data);
}

/// <summary>
/// ICustomHelpViewer is listed again although IExtendedHelpViewer already inherits it; an
/// implementer still provides each member once.
/// </summary>
public interface ISpecialWinHelpViewer : IExtendedHelpViewer, ICustomHelpViewer
{
  bool CallWinHelp(int Handle, [In] string HelpFile, ushort Command, int Data);
}
} // Elrevia.Vcl.HelpIntfs
