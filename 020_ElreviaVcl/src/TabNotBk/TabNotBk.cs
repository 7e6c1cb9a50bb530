/*
 * Declares a page-change callback whose ref AllowChange flag handlers may overwrite.
 */
using System;

namespace Elrevia.Vcl.TabNotBk
{
  public delegate void TPageChangeEvent(System.Object Sender, int NewTab, 
                                        ref bool AllowChange);
} // namespace Elrevia.Vcl.TabNotBk
