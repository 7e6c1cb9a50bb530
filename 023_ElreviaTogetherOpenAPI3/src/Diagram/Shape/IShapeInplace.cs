/*
 * Declares what an in-place text editor reads from a node shape: type, bounds, text and font. It
 * also takes a reference and options through setters, and OnEditFinished receives the edited text.
 */
using System;
namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
    public interface IShapeInplace
    {
        string Type { get; }
        System.Drawing.Rectangle Bounds { get; }
        string Text { get; }
        System.Drawing.Font Font { get; }
        INodeShape Shape { get; set; }
        Elrevia.Together.OpenAPI3.Model.Elements.Reference Reference { set; }
        IDiagramOptions Options { set; }
        void OnEditFinished(string newText);
    }
}
