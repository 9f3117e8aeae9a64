using System.Windows.Forms;

namespace ResultsFiles.Data
{
    /// <summary>
    /// One column of the details view.
    /// </summary>
    public class ResultsColumn
    {
        public ResultsColumn()
        {
        }

        public ResultsColumn(string name, HorizontalAlignment columnAlign, bool autoAdjust, bool visible)
        {
            Name = name;
            ColumnAlign = columnAlign;
            AutoAdjust = autoAdjust;
            Visible = visible;
        }

        public string Name { get; set; }

        public HorizontalAlignment ColumnAlign { get; set; }

        /// <summary>
        /// The first such column takes the width left over by the others.
        /// </summary>
        public bool AutoAdjust { get; set; }

        public bool Visible { get; set; }

        /// <summary>
        /// The column width.
        /// </summary>
        public int Size { get; set; } = 100;

        public ResultsColumn Clone()
        {
            return new ResultsColumn(Name, ColumnAlign, AutoAdjust, Visible) { Size = Size };
        }

        /// <summary>
        /// The columns dialog lists the objects by this text.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
