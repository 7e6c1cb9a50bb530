/*
 * Loads the C# structure-pane images from a resource stream and maps each node Kind to an image
 * index, shifted by ImageOffset.
 */
namespace Elrevia.CSharp
{
  using System;
  using System.Windows.Forms;
  using Elrevia.Studio.ToolsAPI;
  using System.Drawing;
  
  internal class StructureImages
  {
    public enum Kind {
      Module = 0, Field, Class, Interface, Property, Using,
      Procedure, Function, Folder, OpenFolder, Type,
      Constructor, Destructor,
      /// <summary>
      /// These aliases reuse another kind's image: namespaces share the module image, structs the
      /// class image, events the property image and constants the field image.
      /// </summary>
      Namespace = Module, Struct = Class, Event = Property, Const = Field
    }
    private ImageList imageList;
    private int m_offset;

    public StructureImages()
    {
      imageList = new ImageList();
      imageList.ImageStream = (ImageListStreamer)GlobalResources.GetObject("CSharpStructurePane.ImageStream");
    }

    public int Count { get { return imageList.Images.Count; } }

    public Bitmap Images(int index)
    {
      return (Bitmap)imageList.Images[index];
    }
   
    public int ImageIndexToImageOffset(Kind index) {
      // For example, with ImageOffset 30, Kind.Class (2) maps to 32. The offset is 0 until it is
      // set.
      return (int)index + m_offset;
    }
    public int ImageOffset { 
      get { 
        return m_offset; 
      } 
      set { 
        m_offset = value; 
      } 
    }
  }
}
