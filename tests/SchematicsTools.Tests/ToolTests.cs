/*
 * Checks, with xUnit, what the five schematic tools hand the geoprocessor through IGPProcess. Each
 * Fact builds one tool, sets its remaining properties and passes the expected name and parameter
 * values to AssertTool, which compares them in order. The Theory writes a config file beside the
 * tools' assembly, builds every tool, checks its ToolboxDirectory and removes the file again.
 */
using System;
using System.IO;
using ESRI.ArcGIS.Geoprocessor;
using Xunit;

namespace ESRI.ArcGIS.SchematicsTools.Tests
{
    /// <summary>
    /// Tests of the tools as the geoprocessor reads them; one class, so that no test reads
    /// the toolbox .config while another writes it
    /// </summary>
    public class ToolTests
    {
        #region Tools
        [Fact]
        public void CreateSchematicFolderGivesItsParameters()
        {
            CreateSchematicFolder tool = new CreateSchematicFolder("network.gdb", "Folder");
            tool.out_schematic_folder = "network.gdb/Folder";

            // The expected values list the constructor arguments first, then the properties set
            // afterwards, in ParameterInfo order.
            AssertTool(tool, "CreateSchematicFolder", "network.gdb", "Folder", "network.gdb/Folder");
        }

        [Fact]
        public void CreateDiagramGivesItsParameters()
        {
            CreateDiagram tool = new CreateDiagram("network.gdb/Folder", "Diagram", "Template");
            tool.in_data = "Lines";
            tool.builder_options = "Options";
            tool.out_diagram = "network.gdb/Folder/Diagram";

            AssertTool(tool, "CreateDiagram", "network.gdb/Folder", "Diagram", "Template", "Lines", "Options", "network.gdb/Folder/Diagram");
        }

        [Fact]
        public void UpdateDiagramGivesItsParameters()
        {
            UpdateDiagram tool = new UpdateDiagram("network.gdb/Folder/Diagram");
            tool.in_data = "Lines";
            tool.builder_options = "Options";
            tool.out_diagram = "Updated";

            AssertTool(tool, "UpdateDiagram", "network.gdb/Folder/Diagram", "Lines", "Options", "Updated");
        }

        [Fact]
        public void UpdateDiagramsGivesItsParameters()
        {
            UpdateDiagrams tool = new UpdateDiagrams("network.gdb/Folder");
            tool.builder_options = "Options";
            tool.recursive = "RECURSIVE";
            tool.diagram_type = "Template";
            tool.last_update_criteria = 7;
            tool.out_container = "Updated";

            // The 7 is passed as a boxed int, so ParameterInfo must hold an int in that slot; a
            // string "7" or a long would not be equal.
            AssertTool(tool, "UpdateDiagrams", "network.gdb/Folder", "Options", "RECURSIVE", "Template", 7, "Updated");
        }

        [Fact]
        public void ConvertDiagramGivesItsParameters()
        {
            ConvertDiagram tool = new ConvertDiagram("network.gdb/Folder/Diagram", "network.gdb");
            tool.reuse_fc = "REUSE_FC";
            tool.export_related_attributes = "EXPORT_RELATED_ATTRIBUTES";
            tool.container_geometry = "POLYGON";
            tool.config_keyword = "Keyword";
            tool.out_dataset = "Dataset";

            AssertTool(tool, "ConvertDiagram", "network.gdb/Folder/Diagram", "network.gdb", "REUSE_FC", "EXPORT_RELATED_ATTRIBUTES", "POLYGON", "Keyword", "Dataset");
        }

        private static void AssertTool(IGPProcess process, string toolName, params object[] parameters)
        {
            Assert.Equal(toolName, process.ToolName);
            // The arrays are compared element by element, so both the position and the type of
            // each value matter.
            Assert.Equal(parameters, process.ParameterInfo);
        }
        #endregion

        #region Toolbox directory
        [Theory]
        [InlineData(null, "[SYSTEMTOOLBOXLOCATION]")]
        [InlineData("<configuration><toolbox directory=\"/opt/toolboxes\" /></configuration>", "/opt/toolboxes")]
        [InlineData("<configuration><appSettings /></configuration>", "[SYSTEMTOOLBOXLOCATION]")]
        public void ToolboxDirectoryComesFromTheConfigFile(string config, string directory)
        {
            // The config path is the assembly file path with ".config" added.
            string configPath = typeof(CreateDiagram).Assembly.Location + ".config";
            // Deleting first means a file left by an earlier run cannot change the null case;
            // File.Delete does not throw when the file is missing.
            File.Delete(configPath);
            if (config != null)
                File.WriteAllText(configPath, config);
            try
            {
                // Parameterless constructors show that the directory does not depend on any
                // parameter.
                IGPProcess[] tools = new IGPProcess[] { new CreateSchematicFolder(), new CreateDiagram(), new UpdateDiagram(), new UpdateDiagrams(), new ConvertDiagram() };
                foreach (IGPProcess tool in tools)
                    Assert.Equal(directory, tool.ToolboxDirectory);
            }
            finally
            {
                // The file is removed even when an assertion fails, so other tests find no config.
                File.Delete(configPath);
            }
        }
        #endregion
    }
}
