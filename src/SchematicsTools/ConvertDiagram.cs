using System;
using System.Xml;
using System.Reflection;
using System.IO;

namespace ESRI.ArcGIS.SchematicsTools
{
    /// <summary>
    /// Class for converting a diagram to source features
    /// </summary>
    public class ConvertDiagram : ESRI.ArcGIS.Geoprocessor.IGPProcess
    {
        #region Fields
        private String m_ToolboxDirectory;
        private Object[] m_gpParameters;
        #endregion

        #region Constructors
        /// <summary>
        /// Class contructor
        /// </summary>
        public ConvertDiagram()
        {
            // Seven slots, one per tool parameter. Each property below owns a fixed index, so the
            // index order is the order in which the parameters reach the geoprocessor.
            m_gpParameters = new Object[7];
            m_ToolboxDirectory = ResolveDirectory();
        }

        /// <summary>
        /// Class contructor
        /// </summary>
        /// <param name="in_diagram">in_diagram</param>
        /// <param name="out_location">out_location</param>
        public ConvertDiagram(object in_diagram, object out_location)
        {
            // Only in_diagram and out_location are filled here. The other five slots stay null
            // until their properties are set.
            m_gpParameters = new Object[7];
            m_ToolboxDirectory = ResolveDirectory();

            this.in_diagram = in_diagram;
            this.out_location = out_location;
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
        /// Gets or sets value to out_location
        /// </summary>
        public object out_location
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
        /// Gets or sets value to reuse_fc
        /// </summary>
        public string reuse_fc
        {
            get
            {
                // Returns null when the slot is unset or holds something other than a string.
                return m_gpParameters[2] as string;
            }
            set
            {
                m_gpParameters[2] = value;
            }
        }

        /// <summary>
        /// Gets or sets value to export_related_attributes
        /// </summary>
        public string export_related_attributes
        {
            get
            {
                return m_gpParameters[3] as string;
            }
            set
            {
                m_gpParameters[3] = value;
            }
        }

        /// <summary>
        /// Gets or sets value to container_geometry
        /// </summary>
        public string container_geometry
        {
            get
            {
                return m_gpParameters[4] as string;
            }
            set
            {
                m_gpParameters[4] = value;
            }
        }

        /// <summary>
        /// Gets or sets value to config_keyword
        /// </summary>
        public string config_keyword
        {
            get
            {
                return m_gpParameters[5] as string;
            }
            set
            {
                m_gpParameters[5] = value;
            }
        }

        /// <summary>
        /// Gets or sets value to out_dataset
        /// </summary>
        public object out_dataset
        {
            get
            {
                return m_gpParameters[6];
            }
            set
            {
                m_gpParameters[6] = value;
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
            // Overrides the directory found by the constructor. The config file is not read again
            // afterwards.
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
                return "ConvertDiagram";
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
                // Hands out the backing array itself, so writes through it show up in the
                // properties and the reverse.
                return m_gpParameters;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Looks for a file named after the assembly with ".config" appended, so "Tools.dll" gives
        /// "Tools.dll.config". It reads the directory attribute of configuration/toolbox from that
        /// file.
        /// </summary>
        private string ResolveDirectory()
        {
            // Kept when the config file is absent or has no toolbox element.
            string directory = "[SYSTEMTOOLBOXLOCATION]";
            Assembly assembly = Assembly.GetExecutingAssembly();
            string configPath = assembly.Location + ".config";

            FileInfo configFile = new FileInfo(configPath);
            if (configFile.Exists == true)
            {
                XmlDocument configDocument = new XmlDocument();
                // External references such as a DTD are not fetched while the file loads.
                configDocument.XmlResolver = null;
                // A malformed file throws here, and the exception leaves the constructor.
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
