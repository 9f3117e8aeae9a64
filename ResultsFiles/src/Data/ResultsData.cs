using System.Collections.Generic;

namespace ResultsFiles.Data
{
    /// <summary>
    /// The found files and how they are shown.
    /// </summary>
    public class ResultsData
    {
        /// <summary>
        /// Opens with a copy of the display last used.
        /// </summary>
        public ResultsData()
        {
            Display = PelneRix.GeneralLib.Main.ObjectClone(Main.Options.LastDisplay);
        }

        public List<ResultFile> Files { get; set; } = [];

        public ResultsDisplaySettings Display { get; set; }
    }
}
