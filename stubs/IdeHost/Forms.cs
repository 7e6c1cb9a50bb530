// Stands in for the native IDE core: its form designer. A unit's form is the text form file beside
// it (Unit1.dfm: "object Name: TClass", "Prop = value" lines, "end"); its components are the
// file's objects, all owned by the root as in the designer, and a changed value is written back
// to the file's line.
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public class FormEditor : IOTAEditor, IOTAFormEditor
    {
        private string fileName;
        private IOTAModule module;
        private FormComponent root;

        public FormEditor(string fileName, IOTAModule module)
        {
            this.fileName = fileName;
            this.module = module;
            ArrayList components = new ArrayList();
            string[] lines = File.ReadAllLines(fileName);
            for (int i = 0; i < lines.Length; i++)
            {
                Match match = Regex.Match(lines[i], @"^\s*object\s+(\w+)\s*:\s*(\w+)");
                if (match.Success)
                    components.Add(new FormComponent(this, match.Groups[2].Value, "Name", match.Groups[1].Value, i));
                match = Regex.Match(lines[i], @"^\s*(\w+)\s*=\s*(.*)$");
                if (match.Success && components.Count > 0)
                    ((FormComponent)components[components.Count - 1]).Add(match.Groups[1].Value, match.Groups[2].Value, i);
            }
            if (components.Count > 0)
            {
                root = (FormComponent)components[0];
                components.RemoveAt(0);
                root.Components = components;
            }
        }

        /// <summary>Writes a line of the form file.</summary>
        public void WriteLine(int index, string text)
        {
            string[] lines = File.ReadAllLines(fileName);
            lines[index] = Regex.Match(lines[index], @"^\s*").Value + text;
            File.WriteAllLines(fileName, lines);
        }

        /// <summary>
        /// None of these events is ever raised in this stub, while the IDE raises them as the file
        /// is saved, closed or modified, and as the form is activated, saved, or has a component
        /// renamed.
        /// </summary>
        public event EventHandler BeforeSave, AfterSave, Closed, Modified;
        public event EventHandler FormActivated, FormSaving;
        public event ComponentRenamedEventHandler ComponentRenamed;

        public string FileName { get { return fileName; } }
        /// <summary>
        /// IsModified is always false and MarkModified does nothing in this stub; in the IDE,
        /// marking the editor modified makes IsModified true until the file is saved.
        /// </summary>
        public bool IsModified { get { return false; } }
        public IOTAModule Module { get { return module; } }
        public void MarkModified() { }
        /// <summary>
        /// Show does nothing here, while the IDE brings the form designer into view.
        /// </summary>
        public void Show() { }

        public IOTAComponent GetRootComponent() { return root; }

        public IOTAComponent FindComponent(string name)
        {
            foreach (FormComponent component in root.Components)
                if (string.Equals(component.Name, name, StringComparison.OrdinalIgnoreCase))
                    return component;
            return null;
        }

        public IOTAComponent GetComponentFromHandle(TOTAHandle handle) { throw new NotSupportedException(); }
        /// <summary>
        /// No component ever counts as selected in this stub, while the designer reports its
        /// current selection.
        /// </summary>
        public int GetSelCount() { return 0; }
        public IOTAComponent GetSelComponent(int index) { throw new NotSupportedException(); }
        public IOTAComponent GetCreateParent() { throw new NotSupportedException(); }
        public IOTAComponent CreateComponent(IOTAComponent container, string typeName, int x, int y, int w, int h) { throw new NotSupportedException(); }
        public void GetFormResource(Stream stream) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A component of the form: its properties in file order, the first its Name on the object
    /// line; an unquoted identifier in an On... property names an event's method.
    /// </summary>
    public class FormComponent : IOTAComponent
    {
        private FormEditor form;
        private string type;
        private ArrayList names = new ArrayList(), values = new ArrayList(), lines = new ArrayList();
        public ArrayList Components = new ArrayList();

        public FormComponent(FormEditor form, string type, string name, string value, int line)
        {
            this.form = form;
            this.type = type;
            Add(name, value, line);
        }

        public void Add(string name, string value, int line)
        {
            names.Add(name);
            values.Add(value);
            lines.Add(line);
        }

        public string Name { get { return (string)values[0]; } }

        public string GetComponentType() { return type; }
        public int GetPropCount() { return names.Count; }
        public string GetPropName(int index) { return (string)names[index]; }

        public OTATypeKind GetPropType(int index)
        {
            return GetPropName(index).StartsWith("On") && Regex.IsMatch((string)values[index], @"^\w+$") ? OTATypeKind.otaAtMethod : OTATypeKind.tkUnknown;
        }

        public bool GetPropValue(int index, out object value)
        {
            value = values[index];
            return true;
        }

        public bool GetPropValueByName(string name, out object value)
        {
            value = null;
            int index = names.IndexOf(name);
            return index >= 0 && GetPropValue(index, out value);
        }

        public bool SetPropByName(string name, object value)
        {
            int index = names.IndexOf(name);
            if (index < 0)
                return false;
            values[index] = value.ToString();
            form.WriteLine((int)lines[index], index == 0 ? "object " + Name + ": " + type : name + " = " + value);
            return true;
        }

        public int GetComponentCount() { return Components.Count; }
        public IOTAComponent GetComponent(int index) { return (IOTAComponent)Components[index]; }

        public TOTAHandle GetComponentHandle() { throw new NotSupportedException(); }
        public IOTAComponent GetParent() { throw new NotSupportedException(); }
        public bool IsTControl() { throw new NotSupportedException(); }
        public OTATypeKind GetPropTypeByName(string name) { throw new NotSupportedException(); }
        public bool SetProp(int index, object value) { throw new NotSupportedException(); }
        public bool GetChildren(object param, TOTAGetChildCallback callBack) { throw new NotSupportedException(); }
        public bool GetChildren(object param, IOTAGetChildCallback callBack) { throw new NotSupportedException(); }
        public int GetControlCount() { throw new NotSupportedException(); }
        public IOTAComponent GetControl(int index) { throw new NotSupportedException(); }
        /// <summary>
        /// Select and Focus select nothing and return false here, while the designer selects or
        /// focuses the component.
        /// </summary>
        public bool Select(bool addToSelection) { return false; }
        public bool Focus(bool addToSelection) { return false; }
        public bool Delete() { throw new NotSupportedException(); }
    }
}
