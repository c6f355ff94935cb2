// Stand-in for ArcGIS's IGPProcess interface (ESRI.ArcGIS.Geoprocessor), which is not shipped:
// only what the geoprocessor reads of a tool. Against ArcGIS, reference its own assembly instead.

namespace ESRI.ArcGIS.Geoprocessor
{
    /// <summary>
    /// Interface of a tool that the geoprocessor runs
    /// </summary>
    public interface IGPProcess
    {
        /// <summary>
        /// Gets the tool name
        /// </summary>
        string ToolName { get; }

        /// <summary>
        /// Gets the tool alias name
        /// </summary>
        string Alias { get; }

        /// <summary>
        /// Gets the Toolbox name
        /// </summary>
        string ToolboxName { get; }

        /// <summary>
        /// Gets the Toolbox directory
        /// </summary>
        string ToolboxDirectory { get; }

        /// <summary>
        /// Gets parameters
        /// </summary>
        object[] ParameterInfo { get; }
    }
}
