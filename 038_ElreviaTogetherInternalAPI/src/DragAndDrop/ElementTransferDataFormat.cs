/*
 * Carries a list of model element ids through serialization as a single comma-separated string
 * stored under the key "data". When read back, the ids are parsed into ints, and GetElements
 * resolves them against the shared model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.InternalAPI.DragAndDrop
{
   [SerializableAttribute]
   public class ElementTransferDataFormat : ISerializable
   {
      private ArrayList _elementIds;
      
      public ElementTransferDataFormat(ICollection data) : base()
      {      
         _elementIds = new ArrayList();
         // The ids are kept as given. ToString writes each one through its own string form, and
         // the constructor that reads them back parses each piece as an int.
         _elementIds.AddRange(data);
      }
      
      protected ElementTransferDataFormat(SerializationInfo info, StreamingContext context) : base()
      {
         _elementIds = new ArrayList();
         String str = info.GetString("data");
         if (str != null)
         {
            // Every id is written with a trailing comma, so "3,17," splits into "3", "17" and "".
            // The empty piece fails int.Parse and is skipped, as is any other non-numeric piece.
            String[] ids = str.Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
              try
              {
                 int id = int.Parse(ids[i]);
                 _elementIds.Add(id);
              }
              catch (Exception) { }
            }
         }           
      }
      
      [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
      public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         info.AddValue("data", ToString());
      }
      
      public IIdCollection GetElementIds()
      {
         return new Elrevia.Together.OpenAPI3.Model.Enums.IdCollection(_elementIds);
      }
      
      /// <summary>
      /// Ids that the model cannot find, or whose element is deleted, are dropped, so the result
      /// can be shorter than the id list.
      /// </summary>
      public Element[] GetElements()
      {
         Elrevia.Together.OpenAPI3.Model.Elements.Model model = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance();
         
         ArrayList res = new ArrayList();
         foreach(int id in _elementIds)
         {
            Element elem = model.findElement(id);
            if (elem != null && !elem.isDeleted())
            {
               res.Add(elem);
            }
         }                  
         
         return (Element[])res.ToArray(typeof(Element));
      }
      
      public override String ToString()
      {
         StringBuilder data = new StringBuilder();
         for (int i=0; i < _elementIds.Count; i++)
         {
            data.Append(_elementIds[i]);
            data.Append(",");
         }         
         return data.ToString();
      }
   }
}
