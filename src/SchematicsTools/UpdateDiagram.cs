using System;
using System.Xml;
using System.Reflection;
using System.IO;

namespace ESRI.ArcGIS.SchematicsTools
{
    /// <summary>
    /// Class for updating a schematic diagram
    /// </summary>
    public class UpdateDiagram : ESRI.ArcGIS.Geoprocessor.IGPProcess
    {
        #region Fields
        private String m_ToolboxDirectory;
        private Object[] m_gpParameters;
        #endregion

        #region Constructors
        /// <summary>
        /// Class contructor
        /// </summary>
        public UpdateDiagram()
        {
            // Four slots, one per parameter. Each property reads and writes a fixed index, and
            // that order is the one handed to the geoprocessor.
            m_gpParameters = new Object[4];
            m_ToolboxDirectory = ResolveDirectory();
        }

        /// <summary>
        /// Class contructor
        /// </summary>
        /// <param name="in_diagram">in_diagram</param>
        public UpdateDiagram(object in_diagram)
        {
            // Only in_diagram is filled. in_data, builder_options and out_diagram remain null
            // until set.
            m_gpParameters = new Object[4];
            m_ToolboxDirectory = ResolveDirectory();

            this.in_diagram = in_diagram;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets value to in_diagram
        /// </summary>
        public object in_diagram
        {
            get
            {
                return m_gpParameters[0];
            }
            set
            {
                m_gpParameters[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets value to in_data
        /// </summary>
        public object in_data
        {
            get
            {
                return m_gpParameters[1];
            }
            set
            {
                m_gpParameters[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets value to builder_options
        /// </summary>
        public string builder_options
        {
            get
            {
                // Null when the slot is unset or not a string.
                return m_gpParameters[2] as string;
            }
            set
            {
                m_gpParameters[2] = value;
            }
        }

        /// <summary>
        /// Gets or sets value to out_diagram
        /// </summary>
        public object out_diagram
        {
            get
            {
                return m_gpParameters[3];
            }
            set
            {
                m_gpParameters[3] = value;
            }
        }

        /// <summary>
        /// Gets or sets the Toolbox directory
        /// </summary>
        public string ToolboxDirectory
        {
            get
            {
                return m_ToolboxDirectory;
            }
            // Replaces the directory found at construction. The config file is not consulted
            // again.
            set
            {
                m_ToolboxDirectory = value;
            }
        }

        /// <summary>
        /// Gets the Toolbox name
        /// </summary>
        public string ToolboxName
        {
            get
            {
                return "Schematics Tools.tbx";
            }
        }

        /// <summary>
        /// Gets the tool name
        /// </summary>
        public string ToolName
        {
            get
            {
                return "UpdateDiagram";
            }
        }

        /// <summary>
        /// Gets the tool alias name
        /// </summary>
        public string Alias
        {
            get
            {
                return "schematics";
            }
        }

        /// <summary>
        /// Gets parameters
        /// </summary>
        public object[] ParameterInfo
        {
            get
            {
                // Exposes the backing array itself, so edits through it change what the properties
                // return.
                return m_gpParameters;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Takes the directory attribute of configuration/toolbox from a file named like the
        /// assembly with ".config" appended, for example "Tools.dll.config".
        /// </summary>
        private string ResolveDirectory()
        {
            // Survives when there is no config file or no toolbox element.
            string directory = "[SYSTEMTOOLBOXLOCATION]";
            Assembly assembly = Assembly.GetExecutingAssembly();
            string configPath = assembly.Location + ".config";

            FileInfo configFile = new FileInfo(configPath);
            if (configFile.Exists == true)
            {
                XmlDocument configDocument = new XmlDocument();
                // External references in the config file are not resolved while loading.
                configDocument.XmlResolver = null;
                // Malformed XML throws here and reaches the caller of the constructor.
                configDocument.Load(configPath);
                XmlNode toolboxNode = configDocument.SelectSingleNode("configuration/toolbox");
                if (toolboxNode != null)
                    directory = toolboxNode.Attributes["directory"].Value;
            }

            return directory;
        }
        #endregion
    }
}
