using System.Collections.Generic;

namespace ResultsFiles.Data
{
    /// <summary>
    /// How the results list is shown: the view, the sort and the details columns.
    /// </summary>
    public class ResultsDisplaySettings
    {
        public enum DisplayType
        {
            ShortName,
            LongName,
            Details
        }

        public DisplayType FilesDisplayType { get; set; } = DisplayType.Details;

        public string FilesSortColumn { get; set; } = string.Empty;

        public bool FilesSortAscending { get; set; } = true;

        public List<ResultsColumn> FilesColumns { get; set; } = [];
    }
}
