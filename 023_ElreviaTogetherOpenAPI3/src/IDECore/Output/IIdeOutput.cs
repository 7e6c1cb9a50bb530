/*
 * Gives access to named output panes and a default pane, adds new panes and toggles visibility.
 */
using System;

namespace Elrevia.Together.OpenAPI3.IDECore.Output
{
    public interface IIdeOutput
    {
        IIdeOutputPane DefaultPane
        {get;}

        IIdeOutputPane this[String sName]
        {get;}

        IIdeOutputPane Add(String sName);

        bool Visible
        {get; set;}
    }
}
