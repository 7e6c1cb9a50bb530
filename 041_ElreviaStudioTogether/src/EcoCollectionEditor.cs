/*
 * Lets a collection property be edited in the designer while its data lives in a separate string
 * property. EditValue finds that string property through UnderlyingPropertyAttribute, loads its
 * text into a SpecialStringCollection, runs the standard collection editor, and writes the edited
 * text back.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Elrevia.Studio.Together
{
	/// <summary>
	/// Allowed on any target except generic parameters; Name holds the name of the backing string
	/// property.
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.All & ~AttributeTargets.GenericParameter)]
	public class UnderlyingPropertyAttribute : System.Attribute
	{
		string name;
		public UnderlyingPropertyAttribute(string name)
		{
			this.name = name;
		}
		public string Name
		{
			get{return name;}
		}
	}
	public class EcoCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		public EcoCollectionEditor(System.Type type) 
			: base(type)
		{
		}
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			PropertyDescriptor descriptor = context.PropertyDescriptor;
			System.Reflection.MemberInfo[] mi =  context.Instance.GetType().GetMember(descriptor.Name);
			System.Reflection.MemberInfo mInfo = null;
			if  (mi.Length> 0) 
				mInfo = mi[0];
			// The attribute on the edited member names the string property, whose value is read
			// and converted to text to seed the collection.
			UnderlyingPropertyAttribute attr = (UnderlyingPropertyAttribute)System.Attribute.GetCustomAttribute(mInfo,typeof(UnderlyingPropertyAttribute));
			System.Reflection.PropertyInfo pInfo =  context.Instance.GetType().GetProperty(attr.Name);
			string strStringValue = Convert.ToString(pInfo.GetValue(context.Instance,null));
			SpecialStringCollection cs = (SpecialStringCollection)System.Activator.CreateInstance(context.PropertyDescriptor.PropertyType);
			cs.SetFromString(strStringValue);
			object res = base.EditValue(context, provider, cs);
			string strResult = "";
			if ( res != null) 
				strResult = res.ToString();
			// A null result becomes an empty string, which is written back whenever the original
			// text was non-empty; unchanged text is not written.
			if (strResult!= null && strStringValue != strResult)
				pInfo.SetValue(context.Instance,strResult,null);
			
			return res;
		}
	}
}
