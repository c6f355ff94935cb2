using System;
using System.IO;
using ESRI.ArcGIS.Geoprocessor;

namespace ESRI.ArcGIS.SchematicsTools.Example
{
    /// <summary>
    /// Builds one of each tool on a geodatabase and prints what the geoprocessor reads of it
    /// </summary>
    class Program
    {
        #region Methods
        /// <summary>
        /// Entry point: args[0] is the geodatabase path
        /// </summary>
        /// <param name="args">args</param>
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: example <geodatabase path>");
                // Exits before args[0] is read, so a run with no arguments prints only the usage
                // line.
                Environment.Exit(1);
            }

            string geodatabase = args[0];
            // These paths name the folder and the diagram that the first two tools create, so each
            // later tool points at what an earlier one makes.
            string folder = Path.Combine(geodatabase, "SchematicFolder");
            string diagram = Path.Combine(folder, "Diagram");

            IGPProcess[] tools = new IGPProcess[]
            {
                new CreateSchematicFolder(geodatabase, "SchematicFolder"),
                new CreateDiagram(folder, "Diagram", "DiagramTemplate"),
                new UpdateDiagram(diagram),
                new UpdateDiagrams(folder),
                new ConvertDiagram(diagram, geodatabase)
            };
            foreach (IGPProcess tool in tools)
                Print(tool);
        }

        /// <summary>
        /// Prints the tool's name, its toolbox file and its parameter values, # for one not set
        /// </summary>
        /// <param name="tool">tool</param>
        static void Print(IGPProcess tool)
        {
            // There is one entry per parameter, in the tool's own order, and an unset (null) value
            // prints as #.
            string[] values = new string[tool.ParameterInfo.Length];
            for (int i = 0; i < values.Length; i++)
                values[i] = tool.ParameterInfo[i] == null ? "#" : tool.ParameterInfo[i].ToString();

            Console.WriteLine("{0}_{1} ({2}): {3}", tool.ToolName, tool.Alias,
                Path.Combine(tool.ToolboxDirectory, tool.ToolboxName), String.Join(" ", values));
        }
        #endregion
    }
}
