/*
 * Supplies the results list's column set, each column's display text for a file and the comparison
 * used to sort files by a column, with column names as the switch keys in every step. Options are
 * loaded once in the static constructor from "results.options" and exposed read-only.
 * GetListOfColumns builds the default set that the column dialog can reset to. GetDisplayValue and
 * Sort both dispatch on the same column names, so a new column needs a case in each.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ResultsFiles.Data;

namespace ResultsFiles
{
    public static class Main
    {
        public const string ColumnName = "Name";
        public const string ColumnFullName = "Full Name";
        /// <summary>
        /// Set once in the static constructor, before any member of Main is first used.
        /// </summary>
        private static Options.Options _Options;

        static Main()
        {
            _Options = PelneRix.OptionsHandler.Main.LoadOptions<Options.Options>("results.options");
        }

        internal static Options.Options Options => _Options;

        /// <summary>
        /// Builds a new list on every call, so callers can change the columns without touching the
        /// defaults.
        /// </summary>
        internal static List<ResultsColumn> GetListOfColumns()
        {
            return new List<ResultsColumn>()
            {
                new ResultsColumn(ColumnName, HorizontalAlignment.Left, true, true),
                new ResultsColumn(ColumnFullName, HorizontalAlignment.Left, true, false),
                new ResultsColumn("Size", HorizontalAlignment.Right, false, true),
                new ResultsColumn("Real Size", HorizontalAlignment.Right, false, false),
                new ResultsColumn("Modified Date", HorizontalAlignment.Left, false, true),
                new ResultsColumn("Created Date", HorizontalAlignment.Left, false, false),
                new ResultsColumn("Extension", HorizontalAlignment.Left, false, false),
                new ResultsColumn("Attributes", HorizontalAlignment.Left, false, false)
            };
        }

        /// <summary>
        /// Returns null when the column name matches no case.
        /// </summary>
        public static string GetDisplayValue(string columnName, ResultFile file)
        {
            switch (columnName)
            {
                case ColumnName:
                    return file.LeafName;

                case ColumnFullName:
                    return file.FullName;

                case "Size":
                    return file.SizeString;

                case "Real Size":
                    // Shows the raw Size value, not the formatted SizeString used by the "Size"
                    // column.
                    return file.Size.ToString();

                case "Modified Date":
                    return file.ModifiedDate.ToString();

                case "Created Date":
                    return file.CreatedDate.ToString();

                case "Extension":
                    return file.Extension;

                case "Attributes":
                    return file.Attributes.ToString();
            }
            return null;
        }

        /// <summary>
        /// Returns a negative, zero or positive value like a comparer; an unknown column name
        /// returns 0, so it leaves the order as it is.
        /// </summary>
        internal static int Sort(string columnName, ResultFile f1, ResultFile f2)
        {
            switch (columnName)
            {
                case ColumnName:
                    // File names ignore case, so "a" sorts before "Z".
                    return string.Compare(f1.LeafName, f2.LeafName, StringComparison.OrdinalIgnoreCase);
                case ColumnFullName:
                    return string.Compare(f1.FullName, f2.FullName, StringComparison.OrdinalIgnoreCase);
                // Both size columns compare the same numeric Size, whichever way they display it.
                case "Size":
                case "Real Size":
                    var oneIsFolder = (f1.Attributes & FileAttributes.Directory) != 0;
                    var twoIsFolder = (f2.Attributes & FileAttributes.Directory) != 0;
                    // Folders always sort after files, whatever their size, and two folders count
                    // as equal.
                    if (oneIsFolder && twoIsFolder)
                        return 0;
                    if (oneIsFolder)
                        return 1;
                    if (twoIsFolder)
                        return -1;
                    if (f1.Size > f2.Size)
                        return 1;
                    if (f1.Size < f2.Size)
                        return -1;
                    return 0;
                case "Modified Date":
                    return DateTime.Compare(f1.ModifiedDate, f2.ModifiedDate);
                case "Created Date":
                    return DateTime.Compare(f1.CreatedDate, f2.CreatedDate);
                case "Extension":
                    var extensionOrder = string.Compare(f1.Extension, f2.Extension, StringComparison.OrdinalIgnoreCase);
                    // Equal extensions fall back to the full name, so files of one extension keep
                    // a stable order.
                    if (extensionOrder == 0)
                    {
                        return string.Compare(f1.FullName, f2.FullName, StringComparison.OrdinalIgnoreCase);
                    }
                    else
                    {
                        return extensionOrder;
                    }
                case "Attributes":
                    // Compares the enum's text with an ordinal compare, so flags order by name:
                    // for example "Archive" sorts before "Hidden". Ties fall back to the full
                    // name.
                    var attributesOne = f1.Attributes.ToString();
                    var attributesTwo = f2.Attributes.ToString();
                    var attributesOrder = string.Compare(attributesOne, attributesTwo, StringComparison.Ordinal);
                    if (attributesOrder == 0)
                    {
                        return string.Compare(f1.FullName, f2.FullName, StringComparison.OrdinalIgnoreCase);
                    }
                    else
                    {
                        return attributesOrder;
                    }
            }

            return 0;
        }
    }
}
