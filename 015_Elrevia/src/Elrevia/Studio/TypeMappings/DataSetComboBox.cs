using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using Elrevia.Native;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.TypeMappings
{
    /// <summary>
    /// Combo box that allows you to select a DataSet definition, either
    /// from within the current project, or from the assemblies
    /// referenced by the project.
    /// </summary>
    [ToolboxItem(false)]
	public class DataSetComboBox : BaseDesignerComboBox
	{   
        // reference to service provider
		private IServiceProvider serviceProvider;        
        // project
        private IOTAProject project;
        // .Net project
        private IOTADotNetProject dotNetProject;
        
        // known typed DataSet classes
        private string[] aDataSetClasses;
        // typed dataset classes in system references
        private string[] systemDataSetClasses = null;
        // to perform lookups for specific dataset type
		Hashtable dataSetClassTable;
        // pattern to search dataset assemblies
        private static string dataSetPattern = "System.Data.DataSet";

        // selected DataSet name kept while the control is disabled
        private string selectedDataSetName;
        // stored previouly selected DataSet name
        private string previousDataSetName = noDSName;
        // default No DataSet description
        private string noDataSetDescription = noDSName;
        // whether web references are searched for DataSets
        private bool includeWebReferences = true;

        private EventHandler OnDataSetNameChanged;
        private static string moreTypedDS = RM.GetString("DSCB_MoreDataSets");
        private static string noDSName = RM.GetString("DSCB_NoDataSet");
        // For search in GAC
        private static string[] systemReferencesFilter = new string[] {
                                                                             "System.dll", 
                                                                             "System.Data.dll", 
                                                                             "System.Drawing.dll",
                                                                             "System.Windows.Forms.dll",
                                                                             "System.Xml.dll"                                                                            
                                                                         };



        /// <summary>
        /// Default constructor
        /// </summary>
		public DataSetComboBox() { }


        /// <summary>
        /// Initializes a new instance of DataSetComboBox component
        /// </summary>
        /// <param name="serviceProvider">Service provider reference</param>
        /// <param name="includeWebReferences">Whether web references are searched for DataSets</param>
        public DataSetComboBox(IServiceProvider serviceProvider, bool includeWebReferences)
        {
            this.serviceProvider = serviceProvider;

            //  get IOTAProject from ServiceProvider 
            this.Project = DesignerUtil.GetProject(serviceProvider);

            //  get OITADotNetProject from ServiceProvider 
            this.dotNetProject = DesignerUtil.GetDotNetProject(serviceProvider);

            this.includeWebReferences = includeWebReferences;

            //  set default values
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
            // LostFocus is routed to the same handler so typed or cleared text is reported when
            // the user leaves the control.
            base.LostFocus += new EventHandler(OnSelectedIndexChanged);

            // The Project setter above already filled and updated; this repeats it after
            // includeWebReferences is set, because the first fill ran with the default true.
            this.FillTypedDataSetInfo();
            this.UpdateItems(true);
        }


        /// <summary>
        /// Gets or sets #defined controls's property,
        /// if True then NoDataSet element in ComboBox is on
        /// </summary>
        public Boolean AllowNoDataSet
        {
            get { return allowNoDataSet; }
            set
            {
                allowNoDataSet = value;
                this.UpdateItems(true);
            }
        }
        private Boolean allowNoDataSet = false;
		

        /// <summary>
        /// Gets or sets #defined controls's property, current Project source.
        /// Project's reference could be only IOTADotNetProject
        /// </summary>
        [Browsable(false), DefaultValue(null)]
        public IOTAProject Project
        {
			get { return project; }
			set 
			{
				project = value;
				FillTypedDataSetInfo();
				this.UpdateItems(true);
			}
		}


        /// <summary>
        /// Gets Typed DataSets being currently listed in Controls's Items property
        /// </summary>
        public int DataSetCount
        {
            get 
			{
				// Throws when no project was set, since aDataSetClasses is then null.
				int total = aDataSetClasses.Length;
                if(systemDataSetClasses != null)
                {
					total += systemDataSetClasses.Length;
                }
				return total;
            }
        }


        /// <summary>
        /// Gets or sets SelectedItem name, could be empty or null
        /// </summary>
        [Browsable(false), DefaultValue(null)]
        public string DataSetName
        {
            get
            {
                string dataSetName;
                if (Enabled)
                    dataSetName = this.Text.Trim();
                else
                    dataSetName = selectedDataSetName.Trim();

                // The placeholder entries are never returned as names; empty, the no DataSet text
                // and the "more" text all give null.
                if (dataSetName.Length == 0 || 
                    dataSetName.Equals(NoDataSetDescription) || 
                    dataSetName.Equals(moreTypedDS)
                    )
                    return null;
                else
                    return dataSetName;
            }
            set
            {
                if (Enabled)
                {
                    if (value == null)
                    {
                        // Recording the no DataSet value first keeps the index change below from
                        // raising DataSetNameChanged.
                        previousDataSetName = NoDataSetDescription;
                        if (allowNoDataSet)
                            this.SelectedIndex = 0;
                        else
                            this.Text = string.Empty;
                    }
                    else
                    {
                        this.Text = value;
                    }
                }
                else selectedDataSetName = value != null ? value : "";
            }
        }


        /// <summary>
        /// Gets or sets property that allows to enable listing all available DataSet's
        /// </summary>
        public Boolean ListAllDataSets
        {
            get { return this.allDataSets; }
            set 
			{
				this.allDataSets = value;
                UpdateItems(false);
			}
        }

        private Boolean allDataSets = false;
		
        
        /// <summary>
        /// Gets or sets NoDataSetDescription, under the cover it adjust
        /// changing the first item in Control.ItemS collection
        /// </summary>
        public String NoDataSetDescription
        {
            get { return noDataSetDescription; }
            set
            {
                // A name equal to the old description is cleared so it can be moved to the new
                // description below.
                if (previousDataSetName.Equals(noDataSetDescription))
                    previousDataSetName = null;
                if (!Enabled && selectedDataSetName.Equals(noDataSetDescription))
                    selectedDataSetName = null;
                noDataSetDescription = value != null ? value : noDSName;

                // Item 0 holds the description only while allowNoDataSet is true, as UpdateItems
                // puts it first.
                if (allowNoDataSet && Enabled) base.Items[0] = noDataSetDescription;
                if (previousDataSetName == null)
                {
                    previousDataSetName = noDataSetDescription;
                    if (Enabled) this.Text = previousDataSetName;
                }
                if (selectedDataSetName == null)
                    selectedDataSetName = previousDataSetName;
            }
        }


        /// <summary>
        /// Retrieves full DataSet's class name including namespace
        /// </summary>
        /// <param name="classname">Short DataSet's reference name</param>
        /// <returns>Full DataSet's class name including namespace, if not found null</returns>
        internal string getDataSetClassname(string classname)
        {
			return dataSetClassTable[classname] as string;
        }
        
        
        /// <summary>
        /// Fills combobox with names of DataSets
        /// </summary>
        protected void FillTypedDataSetInfo()
        {
            if (Project != null)
            {
                //  Get the default namespace for the project
                String defaultNamespace = null;


                Object obj = this.Project.ProjectOptions.GetOptionValue("DefaultNamespace");
                if (obj != null)
                    defaultNamespace = obj.ToString();
                // A non-empty namespace gets a trailing dot, so "Data" and "Orders.xsd" give
                // "Data.Orders"; with none the bare file name is used.
                if (!DesignerUtil.EmptyOrSpace(defaultNamespace))
                    defaultNamespace = defaultNamespace + ".";


                // Keys are the listed short names and values the module entries from the project,
                // used by getDataSetClassname.
                dataSetClassTable = new Hashtable(10, (float) 0.5);
                ArrayList dataSetClasses = this.GetProjectDataSetClasses();

                aDataSetClasses = new string[dataSetClasses.Count];

                for (int i = 0; i < dataSetClasses.Count; i++)
                {
                    // Adding a null string yields an empty string in C#, so a missing namespace
                    // leaves just the file name.
                    aDataSetClasses[i] = defaultNamespace
                        + Path.GetFileNameWithoutExtension(dataSetClasses[i].ToString());

                    dataSetClassTable[aDataSetClasses[i]] = dataSetClasses[i];
                }
            }
            else aDataSetClasses = null;
        }

        /// <summary>
        /// Retrieves the list of available DataSet classes in the current project
        /// </summary>
        /// <returns>Names list of available DataSet classes including namespaceq</returns>
        public ArrayList GetProjectDataSetClasses()
        {
            return DataDesignerUtil.GetProjectSchemaModules(this.Project, includeWebReferences);
        }

        /// <summary>
        /// Looks for the DataSets in the assemblies which are referenced to the current solution
        /// </summary>
        /// <returns>Names list of available DataSet classes including namespaceq</returns>
        private ArrayList GetReferencedAssembliesDataSetClasses()
        {
            //  new list of dataset classes
            ArrayList dataSetClasses = new ArrayList();

            //  create assembly inspection class instance
            AssemblyInspector assemblyInspector = new AssemblyInspector();

            //  search in referneces
            for (int i = 0; i < this.dotNetProject.References.Count; ++i)
            {
                // Retrive reference path
                IOTAReference reference = this.dotNetProject.References[i];
                // Skip the filtered system assemblies
                if (CheckAssemblyPath(reference.Path))
                    // Add this class to the list
                    dataSetClasses.AddRange(assemblyInspector.GetAssemblyDataSetClasses(reference.Path));
            }

            //  return list of found references
            return dataSetClasses;
        }



        /// <summary>
        /// Checks if GAC assembly should be checked
        /// </summary>
        /// <param name="assemblyName">Assembly name</param>
        /// <returns>Returns True if GAC assembly should be checked for DataSets</returns>
        private static Boolean CheckAssemblyPath(String assemblyName)
        {
            // A path ending in one of these file names is skipped; the match is on the end of the
            // string and case sensitive.
            foreach (String reference in systemReferencesFilter)            
                if (assemblyName.EndsWith(reference))                
                    return false;
            return true;
        }



        /// <summary>
        /// Updates combobox item's strings
        /// </summary>
        /// <param name="resetSelectedIndex"></param>
        private void UpdateItems(bool resetSelectedIndex)
        {
            // Items are cleared even when disabled, so a disabled control shows an empty list.
            base.Items.Clear();

            // only fill the items if the control is enabled
            if (Enabled)
            {
                if (allowNoDataSet)
                    base.Items.Add(NoDataSetDescription);

                if (aDataSetClasses != null)
                    base.Items.AddRange(aDataSetClasses);

                // Before the referenced assemblies are scanned the "more" entry stands in for
                // them; afterwards the found classes replace it.
                if (allDataSets)
                {
                    if (systemDataSetClasses != null)
                    {
                        base.Items.AddRange(systemDataSetClasses);
                    }
                    else
                    {
                        base.Items.Add(moreTypedDS);
                    }
                }

                if (resetSelectedIndex)
                {
                    // With the no DataSet entry present, index 0 selects it; otherwise the text is
                    // cleared, leaving no selection.
                    if (allowNoDataSet)
                    {
                        this.SelectedIndex = 0;
                    }
                    else
                    {
                        this.Text = "";
                    }
                }
            }
        }

        #region Events

        /// <summary>
        /// DataSet selection change event handler
        /// </summary>
        public event EventHandler DataSetNameChanged
        {
            add { OnDataSetNameChanged += value; }
            remove { OnDataSetNameChanged -= value; }
        }


        /// <summary>
        /// OnSelectedDataSetChanged event raiser
        /// </summary>
        private void OnSelectedDataSetChanged()
        {
            if (OnDataSetNameChanged != null)
                OnDataSetNameChanged(this, EventArgs.Empty);
        }

        // combo box guard against updating in 
        // typed dataset references lookup method
        Boolean inSelectedIndexChanged = false;
        /// <summary>
        /// Combo on selected index changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
			if(inSelectedIndexChanged == true)
			{
				return;
			}

			// Empty text is treated as the no DataSet choice, so clearing the box and picking that
			// entry report the same value.
			string newSelectedDataSet = this.Text.Trim();

            if (newSelectedDataSet.Length == 0)
                newSelectedDataSet = NoDataSetDescription;

            if (newSelectedDataSet.Equals(moreTypedDS))
            {
				// Raised before the scan, because UpdateItems clears and refills the items, which
				// re-enters this handler through SelectedIndexChanged.
				inSelectedIndexChanged = true;
				if(systemDataSetClasses == null)
				{
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						// Scanning the references is slow, so it runs once and the result is
						// cached; later clicks on the "more" entry skip the scan.
						systemDataSetClasses = (string[]) GetReferencedAssembliesDataSetClasses().ToArray(typeof(string));
						UpdateItems(false);
						// Sends F4 as a key press so the list opens again after being rebuilt,
						// showing the newly added classes.
						Win32.SendMessage(Handle, 0x100 /* WM_KEYDOWN */, (int) Keys.F4, 0);
					}
					finally
					{
						Cursor.Current = Cursors.Default;
					}
				}
				inSelectedIndexChanged = false;
                // Reset after the guard is cleared, so this change runs the handler again with
                // empty text, which becomes the no DataSet description.
                SelectedIndex = -1;
            }
			else if (!newSelectedDataSet.Equals(previousDataSetName))
            {
				// The event fires only when the name differs from the last one reported, so the
				// LostFocus hook does not repeat it.
				previousDataSetName = newSelectedDataSet;
                OnSelectedDataSetChanged();
            }
			
        }


        /// <summary>
        /// Validation of selected datasets attributes
        /// </summary>
        /// <param name="e">Additional arguments</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // The name is moved to selectedDataSetName while disabled and restored on enable, so
            // DataSetName keeps its value in either state.
            if (Enabled)
            {
                UpdateItems(false);
                Text = selectedDataSetName;
            }
            else
            {
                selectedDataSetName = Text;
                UpdateItems(false);
                Text = string.Empty;
            }
            base.OnEnabledChanged(e);
        }
        #endregion
    }
}
