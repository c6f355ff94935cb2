/*
 * Wraps the schematics tool that creates a schematic folder as an IGPProcess, so a geoprocessor
 * can find it by toolbox name, tool name and alias and read its arguments from ParameterInfo. A
 * three-slot object array holds the arguments, and each typed property reads or writes one fixed
 * slot of it. Both constructors create the array before setting any property, because the
 * properties index into it directly. The toolbox directory is read once, at construction, from an
 * XML config file next to the assembly, and can be replaced later through its setter.
 */
using System;
using System.Xml;
using System.Reflection;
using System.IO;

namespace ESRI.ArcGIS.SchematicsTools
{
    /// <summary>
    /// Class for creating a schematics folder
    /// </summary>
    public class CreateSchematicFolder : ESRI.ArcGIS.Geoprocessor.IGPProcess
    {
        #region Fields
        private String m_ToolboxDirectory;
        /// <summary>
        /// Slot order is 0 out_location, 1 out_name, 2 out_schematic_folder; ParameterInfo returns
        /// this same array object.
        /// </summary>
        private Object[] m_gpParameters;
        #endregion

        #region Constructors
        /// <summary>
        /// Class contructor
        /// </summary>
        public CreateSchematicFolder()
        {
            // The array must exist before any property accessor runs, since each one indexes into
            // it.
            m_gpParameters = new Object[3];
            m_ToolboxDirectory = ResolveDirectory();
        }

        /// <summary>
        /// Class contructor
        /// </summary>
        /// <param name="out_location">out_location</param>
        /// <param name="out_name">out_name</param>
        public CreateSchematicFolder(object out_location, string out_name)
        {
            m_gpParameters = new Object[3];
            m_ToolboxDirectory = ResolveDirectory();

            // These assignments go through the property setters and fill slots 0 and 1; slot 2
            // stays null until it is set.
            this.out_location = out_location;
            this.out_name = out_name;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets value to out_location
        /// </summary>
        public object out_location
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
        /// Gets or sets value to out_name
        /// </summary>
        public string out_name
        {
            get
            {
                // The as cast gives null when the slot is empty or holds something other than a
                // string, rather than throwing.
                return m_gpParameters[1] as string;
            }
            set
            {
                m_gpParameters[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets value to out_schematic_folder
        /// </summary>
        public object out_schematic_folder
        {
            get
            {
                return m_gpParameters[2];
            }
            set
            {
                m_gpParameters[2] = value;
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
                return "CreateSchematicFolder";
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
                // The caller gets the live array, so writes through it and through the properties
                // show up in both.
                return m_gpParameters;
            }
        }
        #endregion

        #region Methods
        private string ResolveDirectory()
        {
            // Returned unchanged when there is no config file or it has no toolbox element.
            string directory = "[SYSTEMTOOLBOXLOCATION]";
            Assembly assembly = Assembly.GetExecutingAssembly();
            // For an assembly at C:\bin\Tools.dll this gives C:\bin\Tools.dll.config.
            string configPath = assembly.Location + ".config";

            FileInfo configFile = new FileInfo(configPath);
            if (configFile.Exists == true)
            {
                XmlDocument configDocument = new XmlDocument();
                // With no resolver, external resources referenced by the XML are not fetched while
                // it loads.
                configDocument.XmlResolver = null;
                configDocument.Load(configPath);
                XmlNode toolboxNode = configDocument.SelectSingleNode("configuration/toolbox");
                // Only the first matching element is used, and it must carry a directory
                // attribute: the indexer returns null otherwise and reading Value throws.
                if (toolboxNode != null)
                    directory = toolboxNode.Attributes["directory"].Value;
            }

            return directory;
        }
        #endregion
    }
}
