using PelneRix.OptionsHandler;
using ResultsFiles.Data;

namespace ResultsFiles.Options
{
    /// <summary>
    /// The results list options, saved on exit.
    /// </summary>
    public class Options : IOptions
    {
        /// <summary>
        /// The display a new results list opens with.
        /// </summary>
        public ResultsDisplaySettings LastDisplay { get; set; } = new();

        /// <summary>
        /// 0 asks, 1 answers yes and 2 answers no when a refresh finds missing entries.
        /// </summary>
        public int RefreshDeleteState { get; set; }

        /// <summary>
        /// 0 asks, 1 answers yes and 2 answers no before files are deleted.
        /// </summary>
        public int FilesDeleteState { get; set; }

        /// <summary>
        /// The columns are filled here and not in the constructor, because loading appends the
        /// saved columns to the list the constructor made.
        /// </summary>
        void IOptions.ClassReset()
        {
            LastDisplay = new ResultsDisplaySettings { FilesColumns = Main.GetListOfColumns() };
            RefreshDeleteState = 0;
            FilesDeleteState = 0;
        }

        void IOptions.ClassCreated()
        {
            ((IOptions)this).ClassReset();
        }

        void IOptions.ClassLoaded()
        {
        }
    }
}
