/*
 * Shows the contents of chosen search-result files as an HTML page in an embedded WebBrowser, with
 * a toolbar for layout, export and display options. Callers pass settings with SetData and files
 * with DisplayFiles. Each toolbar change writes the setting to both _data.LastDisplay and the
 * global options, then rebuilds the page through BuildPage. BuildHtml emits one header row per
 * file and, unless the text type is None, reads the file and writes its matching lines, their
 * context lines or every line, wrapping each search-regex match in a numbered span. BuildPage
 * shows the result or, above a size limit, offers to save it instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EZFileFinder.Data;
using ResultsFiles.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Net;

namespace EZFileFinder.PartControls
{
    /// <summary>
    /// Also implements IComparer&lt;Match&gt;, ordering matches by position and then by length.
    /// </summary>
    public class UCResultsContents : UserControl, IComparer<Match>
    {
        /// <summary>
        /// Marks whether a character offset opens or closes a highlight span; one offset can carry
        /// both kinds when matches touch or overlap.
        /// </summary>
        private enum CharType
        {
            Start = 1,
            End = 2,
        }
        /// <summary>
        /// Unicode replacement character, written in place of any control character other than tab,
        /// CR and LF.
        /// </summary>
        private const string MissingString = "\uFFFD";
        private const char CR = '\r';
        private const char LF = '\n';
        /// <summary>
        /// Null until SetData is called; every handler that reads or writes display settings
        /// returns early while it is null.
        /// </summary>
        private Data.Data _data;
        /// <summary>
        /// The list last passed to DisplayFiles, held by reference; null means there is nothing to
        /// draw.
        /// </summary>
        private List<ResultFile> _lastDrawnSelection;

        private IContainer components;
        private ToolStrip ToolStrip1;
        private ToolStripButton tsbToggleOrientation;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbPrint;
        private ToolStripButton tsbOpenInBrowser;
        private ToolStripSeparator ToolStripSeparator1;
        private ToolStripLabel ToolStripLabel1;
        private ToolStripButton tsbHeaders;
        private ToolStripSeparator ToolStripSeparator2;
        private ToolStripButton tsbShortName;
        private ToolStripButton tsbLongName;
        private ToolStripButton tsbDetails;
        private ToolStripSeparator ToolStripSeparator3;
        private ToolStripComboBox tsbLines;
        private ToolStripSeparator ToolStripSeparator4;
        private ToolStripButton tsbDelete;
        private WebBrowser WebBrowser1;
        private SaveFileDialog SaveFileDialog1;

        /// <summary>
        /// Raised after the splitter orientation is toggled; the control itself only swaps the
        /// button icon.
        /// </summary>
        public event Action<object> ChangeLayout;

        public UCResultsContents()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the toolbar does anything, since the settings come from this
        /// object.
        /// </summary>
        public void SetData(Data.Data data)
        {
            _data = data;
            Setup();
        }

        /// <summary>
        /// With no selection, BuildHtml returns null and BuildPage assigns that null, which blanks
        /// the browser.
        /// </summary>
        public void Clear()
        {
            _lastDrawnSelection = null;
            BuildPage();
        }

        /// <summary>
        /// Each call rebuilds the whole page from the current settings.
        /// </summary>
        public void DisplayFiles(List<ResultFile> files)
        {
            _lastDrawnSelection = files;
            BuildPage();
        }

        #region Buttons

        private void tsbToggleOrientation_Click(object sender, EventArgs e)
        {
            if (_data == null)
                return;
            // The new value is kept both in the data object and in the global options, so the two
            // stay in step.
            _data.LastDisplay.ResultsSplitterHorizontal = !_data.LastDisplay.ResultsSplitterHorizontal;
            Options.Options.MyOptions.LastDisplay1.ResultsSplitterHorizontal = _data.LastDisplay.ResultsSplitterHorizontal;
            SetupOrientation();
            ChangeLayout?.Invoke(this);
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            WebBrowser1.ShowSaveAsDialog();
        }

        private void tsbPrint_Click(object sender, EventArgs e)
        {
            WebBrowser1.ShowPrintDialog();
        }

        private void tsbOpenInBrowser_Click(object sender, EventArgs e)
        {
            try
            {
                string fileName = System.IO.Path.GetTempFileName() + ".html";
                File.WriteAllText(fileName, WebBrowser1.DocumentText);
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(fileName) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                PelneRix.GeneralLib.Main.ReportError(ex);
            }
        }

        private void tsbHeaders_Click(object sender, EventArgs e)
        {
            if (_data == null)
                return;
            // Flips between the header with buttons and the header without them, which BuildHtml
            // picks at its start.
            bool display = !_data.LastDisplay.ContentsHeaders;
            _data.LastDisplay.ContentsHeaders = display;
            Options.Options.MyOptions.LastDisplay1.ContentsHeaders = display;
            // Refreshes the checked state first, so the toolbar already matches the page that is
            // being rebuilt.
            SetupButtons();
            BuildPage();
        }

        private void tsbShortName_Click(object sender, EventArgs e)
        {
            SetDisplayType(ResultsDisplaySettings.DisplayType.ShortName);
        }

        private void tsbLongName_Click(object sender, EventArgs e)
        {
            SetDisplayType(ResultsDisplaySettings.DisplayType.LongName);
        }

        private void tsbDetails_Click(object sender, EventArgs e)
        {
            SetDisplayType(ResultsDisplaySettings.DisplayType.Details);
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            // Because the field holds the caller's own list, this empties that list as well, not
            // just the display.
            _lastDrawnSelection?.Clear();
            // Blanks the browser directly without calling BuildPage; with the list now empty, a
            // later rebuild also yields an empty page.
            WebBrowser1.DocumentText = null;
        }

        private void tsbLines_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_data == null)
                return;
            // These indexes must follow the order of the items added to tsbLines in
            // InitializeComponent; SetupLines holds the reverse mapping.
            LastDisplay.TextType newtype = tsbLines.SelectedIndex switch
            {
                0 => LastDisplay.TextType.None,
                1 => LastDisplay.TextType.Found,
                2 => LastDisplay.TextType.PlusOne,
                3 => LastDisplay.TextType.PlusTwo,
                4 => LastDisplay.TextType.PlusThree,
                5 => LastDisplay.TextType.PlusFive,
                6 => LastDisplay.TextType.All,
                _ => LastDisplay.TextType.None
            };
            // Rebuilds only on a real change, so assigning the same index from SetupLines causes
            // no extra rebuild.
            if (_data.LastDisplay.ContentsTextType != newtype)
            {
                _data.LastDisplay.ContentsTextType = newtype;
                Options.Options.MyOptions.LastDisplay1.ContentsTextType = newtype;
                BuildPage();
            }
        }
        #endregion Buttons

        #region Utilities

        /// <summary>
        /// Clears the old page and then syncs the toolbar with the new settings; no page is built
        /// until files are given.
        /// </summary>
        private void Setup()
        {
            WebBrowser1.DocumentText = null;
            SetupOrientation();
            SetupButtons();
            SetupLines();
        }

        private void SetupOrientation()
        {
            if (_data == null)
                return;
            tsbToggleOrientation.Image = _data.LastDisplay.ResultsSplitterHorizontal ? Properties.Resources.vert : Properties.Resources.horiz;
        }

        /// <summary>
        /// The three name buttons work like radio buttons: at most one is checked, matching
        /// ContentsDisplayType.
        /// </summary>
        private void SetupButtons()
        {
            if (_data == null)
                return;
            tsbHeaders.Checked = _data.LastDisplay.ContentsHeaders;
            tsbShortName.Checked = _data.LastDisplay.ContentsDisplayType == ResultsDisplaySettings.DisplayType.ShortName;
            tsbLongName.Checked = _data.LastDisplay.ContentsDisplayType == ResultsDisplaySettings.DisplayType.LongName;
            tsbDetails.Checked = _data.LastDisplay.ContentsDisplayType == ResultsDisplaySettings.DisplayType.Details;
        }

        private void SetupLines()
        {
            if (_data == null)
                return;
            // Assigning SelectedIndex raises SelectedIndexChanged. A listed value maps back to
            // itself, so the handler sees no change; a value sent to 0 by the default arm is
            // stored as None and the page is rebuilt.
            tsbLines.SelectedIndex = _data.LastDisplay.ContentsTextType switch
            {
                LastDisplay.TextType.None => 0,
                LastDisplay.TextType.Found => 1,
                LastDisplay.TextType.PlusOne => 2,
                LastDisplay.TextType.PlusTwo => 3,
                LastDisplay.TextType.PlusThree => 4,
                LastDisplay.TextType.PlusFive => 5,
                LastDisplay.TextType.All => 6,
                _ => 0
            };
        }

        /// <summary>
        /// Ignores a click on the mode already in use, so the page is not rebuilt needlessly.
        /// </summary>
        private void SetDisplayType(ResultsDisplaySettings.DisplayType type)
        {
            if (_data == null)
                return;
            if (_data.LastDisplay.ContentsDisplayType != type)
            {
                _data.LastDisplay.ContentsDisplayType = type;
                Options.Options.MyOptions.LastDisplay1.ContentsDisplayType = type;
                SetupButtons();
                BuildPage();
            }
        }

        /// <summary>
        /// Builds the HTML and shows it. A null result (no files or a failed build) blanks the
        /// browser, and any exception is reported rather than thrown.
        /// </summary>
        private void BuildPage()
        {
            try
            {
                string text = BuildHtml();
                // 5242880 is 5 × 1024 × 1024 characters; anything longer is never loaded into the
                // browser.
                if (text != null && text.Length > 5242880)
                {
                    if (MessageBox.Show("Search results too big to display. Do you want to save to file?", "Results too big.", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes &&
                        SaveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // A "No" answer or a cancelled dialog drops the text, and the browser
                        // keeps its previous page.
                        File.WriteAllText(SaveFileDialog1.FileName, text);
                    }
                }
                else
                    WebBrowser1.DocumentText = text;
            }
            catch (Exception ex)
            {
                PelneRix.GeneralLib.Main.ReportError(ex);
            }
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, so a missing value yields an empty
        /// cell rather than an error.
        /// </summary>
        private static string EncodeText(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Adds the type to the list at this offset, creating the list on first use. A zero-length
        /// match adds Start and then End at the same offset, which gives an empty span.
        /// </summary>
        private static void CheckChar(Dictionary<int, List<CharType>> dict, int index, CharType type)
        {
            if (!dict.ContainsKey(index))
                dict[index] = new List<CharType>();
            dict[index].Add(type);
        }

        /// <summary>
        /// Returns null when there are no files or when the build fails. Otherwise it returns the
        /// header, one filename row per file, an optional lines table per file, and the footer.
        /// </summary>
        private string BuildHtml()
        {
            StringBuilder sb = new StringBuilder(4096);

            List<ResultFile> files = _lastDrawnSelection;
            if (files == null || files.Count == 0)
                return null;

            // Both counters start at -1 and are incremented before use, so ids start at 0 and each
            // counter ends at the last index used (-1 if none).
            int maxFinds = -1;
            int maxFiles = -1;

            try
            {
                Data.Data data = _data;

                List<Regex> regexes = null;
                // Number of context lines shown before and after a match line. Found, None, All
                // and any unlisted value give 0; for All, every line is printed anyway.
                int plusN = data.LastDisplay.ContentsTextType switch
                {
                    LastDisplay.TextType.Found => 0,
                    LastDisplay.TextType.PlusOne => 1,
                    LastDisplay.TextType.PlusTwo => 2,
                    LastDisplay.TextType.PlusThree => 3,
                    LastDisplay.TextType.PlusFour => 4,
                    LastDisplay.TextType.PlusFive => 5,
                    _ => 0,
                };
                // Every pattern is searched as a regular expression (`BuildRegExp` escapes plain
                // text), so highlight offsets come from the match types that look for the text,
                // Any and All. For None, lines are still listed but `keys` is empty.
                if (data.SearchData.BuildContentsType() is SearchData.ContentMatchType.Any or SearchData.ContentMatchType.All)
                    regexes = data.SearchData.BuildRegExp();
                // Header and button sections come from resources; any <MaxFiles> or <MaxFinds>
                // text in them is filled in after all rows are written.
                sb.Append(Properties.Resources.html_header);
                sb.Append(data.LastDisplay.ContentsHeaders ? Properties.Resources.html_buttons : Properties.Resources.html_no_buttons);

                foreach (ResultFile file in files)
                {
                    // The file index gives each row its file{n} and lines{n} ids, which the
                    // ExpandShrink call receives.
                    maxFiles++;

                    int numColumns = 0;
                    sb.Append($"          <tr class=\"filename\" id=\"file{maxFiles}\" onclick=\"ExpandShrink({maxFiles});\">");

                    switch (data.LastDisplay.ContentsDisplayType)
                    {
                        case ResultsDisplaySettings.DisplayType.ShortName:
                            sb.Append($"<td>{EncodeText(ResultsFiles.Main.GetDisplayValue(ResultsFiles.Main.ColumnName, file))}</td>");
                            break;

                        case ResultsDisplaySettings.DisplayType.LongName:
                            sb.Append($"<td>{EncodeText(ResultsFiles.Main.GetDisplayValue(ResultsFiles.Main.ColumnFullName, file))}</td>");
                            break;

                        case ResultsDisplaySettings.DisplayType.Details:
                            // Only this mode counts columns, so the lines cell below spans as many
                            // cells as the filename row has here.
                            foreach (ResultsColumn info in data.Results.Display.FilesColumns)
                            {
                                if (info.Visible)
                                {
                                    numColumns++;
                                    sb.Append($"<td>{EncodeText(ResultsFiles.Main.GetDisplayValue(info.Name, file))}</td>");
                                }
                            }
                            break;
                    }

                    sb.AppendLine("</tr>");

                    // Any exception while reading or rendering one file is swallowed by the catch
                    // below, so the remaining files are still rendered.
                    if (data.LastDisplay.ContentsTextType != LastDisplay.TextType.None)
                    {
                        try
                        {
                            string fileString = File.ReadAllText(file.FullName);
                            char[] chars = fileString.ToCharArray();

                            sb.AppendLine($"          <tr id=\"lines{maxFiles}\">");
                            sb.Append($"            <td");
                            if (numColumns > 1)
                                sb.Append($" colspan=\"{numColumns}\"");
                            sb.AppendLine(">");
                            sb.AppendLine("              <table class=\"table_lines\">");

                            // Lines are split at each LF. Line k (from 0) ends just after the k-th
                            // LF, and the text after the last LF forms one more line.
                            MatchCollection matchesCR = Regex.Matches(fileString, "\n");   // no need for both \n and \r because (IMHO) the \r's will always come before \n's
                            // Maps each character offset where a highlight starts or ends to the
                            // kinds found there, in the order the regexes produced them.
                            Dictionary<int, List<CharType>> matches = new();
                            if (regexes != null)
                            {
                                foreach (Regex regex in regexes)
                                {
                                    foreach (Match match in regex.Matches(fileString))
                                    {
                                        CheckChar(matches, match.Index, CharType.Start);
                                        CheckChar(matches, match.Index + match.Length, CharType.End);
                                    }
                                }
                            }
                            // The loop walks the lines in order and prints only those that are
                            // chosen. It may step back a few lines to add leading context before a
                            // match.
                            int currentLine = 0;
                            int maxLine = matchesCR.Count - 1;
                            bool show = data.LastDisplay.ContentsTextType == LastDisplay.TextType.All;
                            bool showEllipsis = false;
                            int numPostToShow = 0;
                            int numPreShown = 0;
                            // -99 keeps the first line from ever counting as immediately after a
                            // shown line.
                            int previousLine = -99;
                            // Dictionary keys come in no set order, so they are sorted; nextPos
                            // then walks them in step with the characters being printed.
                            int[] keys = matches.Keys.ToArray();
                            Array.Sort(keys);
                            int matchPos = 0;
                            int nextPos = keys.Length > 0 ? keys[0] : -1;
                            int start = 0;
                            while (currentLine <= matchesCR.Count)      // <= because we want to show the last line too
                            {
                                int endOfLine;
                                if (currentLine <= maxLine)
                                {
                                    // The end is just past the LF, so the CR and LF belong to this
                                    // line and are skipped when printing.
                                    endOfLine = matchesCR[currentLine].Index + matchesCR[currentLine].Length;
                                }
                                else
                                {
                                    // This stops endlessly spinning
                                    endOfLine = chars.Length;
                                    // When the text ends with an LF, the remainder line is empty
                                    // and the loop stops here.
                                    if (endOfLine == start)
                                        break;
                                }

                                // Here is where we check if we are showing this line or not.
                                bool doit = false;
                                // A line is printed when every line is shown, when it is context
                                // before a match being redrawn, when a span is still open, when
                                // trailing context is still due, or when the next highlight offset
                                // falls inside it.
                                if (show)						// showing all
                                    doit = true;
                                else if (showEllipsis)
                                    doit = true;
                                else if (numPreShown > 0)			// we are inside a match, so show this line anyway
                                    doit = true;
                                else if (numPostToShow > 0)			// we are showing lines after a match, so show this line anyway
                                    doit = true;
                                else if (nextPos != -1 && endOfLine > nextPos)	// we havent yet shown a matching line
                                {
                                    // The line right after the last printed one needs no leading
                                    // context, because it is already adjacent.
                                    if (previousLine + 1 == currentLine)
                                    {
                                        doit = true;
                                    }
                                    else
                                    {
                                        // we aren't immediately after the previous line shown, so we have to check if we need to back up
                                        if (currentLine > previousLine + plusN)
                                        {
                                            currentLine -= (plusN + 1);
                                        }
                                        else
                                        {
                                            currentLine = previousLine;
                                        }
                                        // Keeps every line printed until the next highlight offset
                                        // is reached, which clears this flag.
                                        showEllipsis = true;
                                        doit = false;
                                    }
                                }
                                if (doit)
                                {
                                    // Line numbers are shown from 1, while currentLine counts from
                                    // 0.
                                    sb.Append($"<tr class=\"line\"><td class=\"linenumber\">{currentLine + 1}</td><td class=\"linetext\">");
                                    for (int ii = start; ii < endOfLine; ii++)
                                    {
                                        char ch = chars[ii];
                                        // All kinds at this offset are written before the
                                        // character itself, so a span opens before its first
                                        // character and closes before the first character after
                                        // it.
                                        if (ii == nextPos)
                                        {
                                            List<CharType> types = matches[nextPos];
                                            foreach (CharType type in types)
                                            {     // CharType.Start should come first
                                                if (type == CharType.Start)
                                                {       // count each "<span"; don't count "</span>"s
                                                    // A single counter across all files keeps each
                                                    // span{n} id unique in the page.
                                                    maxFinds++;
                                                    sb.Append($"<span class=\"found\" id=\"span{maxFinds}\" onclick=\"Item_Select({maxFinds})\">");
                                                    // Counts spans opened and not yet closed; while it
                                                    // is above zero the next lines are printed, so a
                                                    // match spanning lines still gets its closing tag.
                                                    numPreShown++;
                                                }
                                                else
                                                {
                                                    sb.Append("</span>");
                                                    numPreShown--;
                                                }
                                            }

                                            matchPos++;
                                            // Advances to the next highlight offset, or -1 when
                                            // this file has none left.
                                            nextPos = matchPos < keys.Length ? keys[matchPos] : -1;
                                            showEllipsis = false;
                                            // plusN + 1 because the counter is also decremented
                                            // after this same line; with plusN 2 it is 2 after the
                                            // match line, so exactly two more lines print.
                                            numPostToShow = plusN + 1;
                                        }
                                        switch (ch)
                                        {
                                            // Line breaks are not copied, because each line
                                            // already gets its own table row. A tab stays a
                                            // tab, and other control characters are replaced
                                            // with U+FFFD.
                                            case LF:
                                            case CR:
                                                break;
                                            case '\t':
                                                sb.Append(ch);
                                                break;
                                            case '<':
                                                sb.Append("&lt;");
                                                break;
                                            case '>':
                                                sb.Append("&gt;");
                                                break;
                                            case '&':
                                                sb.Append("&amp;");
                                                break;
                                            default:
                                                // Other characters need no escaping here, since '<',
                                                // '>' and '&' are handled above.
                                                sb.Append(char.IsControl(ch) ? MissingString : ch.ToString());
                                                break;
                                        }
                                    }
                                    // Recorded so that a later match can tell whether it is
                                    // adjacent to, or close after, what was already printed.
                                    previousLine = currentLine;
                                    sb.AppendLine("</td></tr>");
                                }
                                if (currentLine < 0)
                                {
                                    start = 0;
                                    currentLine = 0;
                                }
                                else
                                {
                                    // The next line starts just past this line's LF; after the
                                    // remainder line, start becomes chars.Length and the loop
                                    // ends.
                                    start = currentLine <= maxLine ? matchesCR[currentLine].Index + matchesCR[currentLine].Length : endOfLine;
                                    currentLine++;
                                    // Each line passed, printed or not, uses up one line of
                                    // trailing context.
                                    if (numPostToShow > 0)
                                        numPostToShow--;
                                }
                            }
                            sb.AppendLine("              </table>");
                            sb.AppendLine("            </td>");
                            sb.AppendLine("          </tr>");
                        }
                        catch
                        {
                        }
                    }
                }
                // Filled in only now, when the final counts are known; the footer is appended
                // afterwards, so it is not scanned.
                sb.Replace("<MaxFiles>", maxFiles.ToString());
                sb.Replace("<MaxFinds>", maxFinds.ToString());
                sb.Append(Properties.Resources.html_footer);
            }
            catch (Exception ex)
            {
                // Any partial page is discarded, and the null return makes BuildPage blank the
                // browser.
                sb.Clear();
                PelneRix.GeneralLib.Main.ReportError(ex);
                return null;
            }

            return sb.ToString();
        }
        #endregion

        #region copied from UMFind
        /// <summary>
        /// Orders by Index and then by Length, so among matches at the same position the shorter
        /// sorts first; a null on either side counts as equal.
        /// </summary>
        public int Compare(Match x, Match y)
        {
            if (x == null || y == null) return 0;
            int ret = x.Index - y.Index;
            if (ret == 0)
                return x.Length - y.Length;
            return ret;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container and then always runs the base disposal, even if the
        /// first step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Creates and lays out the toolbar, browser and save dialog. The tsbLines items must stay
        /// in the order the index switches expect. The fill-docked browser is added before the
        /// toolbar, so the toolbar takes its strip at the top and the browser fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCResultsContents));
            ToolStrip1 = new ToolStrip();
            tsbToggleOrientation = new ToolStripButton();
            tsbSave = new ToolStripButton();
            tsbPrint = new ToolStripButton();
            tsbOpenInBrowser = new ToolStripButton();
            ToolStripSeparator1 = new ToolStripSeparator();
            ToolStripLabel1 = new ToolStripLabel();
            tsbHeaders = new ToolStripButton();
            ToolStripSeparator2 = new ToolStripSeparator();
            tsbShortName = new ToolStripButton();
            tsbLongName = new ToolStripButton();
            tsbDetails = new ToolStripButton();
            ToolStripSeparator3 = new ToolStripSeparator();
            tsbLines = new ToolStripComboBox();
            ToolStripSeparator4 = new ToolStripSeparator();
            tsbDelete = new ToolStripButton();
            WebBrowser1 = new WebBrowser();
            SaveFileDialog1 = new SaveFileDialog();
            ToolStrip1.SuspendLayout();
            SuspendLayout();
            //
            // ToolStrip1
            //
            ToolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            ToolStrip1.Items.AddRange(new ToolStripItem[] { tsbToggleOrientation, tsbSave, tsbPrint, tsbOpenInBrowser, ToolStripSeparator1, ToolStripLabel1, tsbHeaders, ToolStripSeparator2, tsbShortName, tsbLongName, tsbDetails, ToolStripSeparator3, tsbLines, ToolStripSeparator4, tsbDelete });
            ToolStrip1.Location = new Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.RenderMode = ToolStripRenderMode.System;
            ToolStrip1.Size = new Size(525, 25);
            ToolStrip1.TabIndex = 24;
            //
            // tsbToggleOrientation
            //
            tsbToggleOrientation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbToggleOrientation.Image = (Image)resources.GetObject("tsbToggleOrientation.Image");
            tsbToggleOrientation.ImageTransparentColor = Color.Magenta;
            tsbToggleOrientation.Name = "tsbToggleOrientation";
            tsbToggleOrientation.Size = new Size(23, 22);
            tsbToggleOrientation.ToolTipText = "Toggle horizontal/vertical orientation";
            tsbToggleOrientation.Click += tsbToggleOrientation_Click;
            //
            // tsbSave
            //
            tsbSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbSave.Image = (Image)resources.GetObject("tsbSave.Image");
            tsbSave.ImageTransparentColor = Color.Magenta;
            tsbSave.Name = "tsbSave";
            tsbSave.Size = new Size(23, 22);
            tsbSave.ToolTipText = "Export view contents (<ctrl>E)";
            tsbSave.Click += tsbSave_Click;
            //
            // tsbPrint
            //
            tsbPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPrint.Image = (Image)resources.GetObject("tsbPrint.Image");
            tsbPrint.ImageTransparentColor = Color.Magenta;
            tsbPrint.Name = "tsbPrint";
            tsbPrint.Size = new Size(23, 22);
            tsbPrint.ToolTipText = "Print view contents";
            tsbPrint.Click += tsbPrint_Click;
            //
            // tsbOpenInBrowser
            //
            tsbOpenInBrowser.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbOpenInBrowser.Image = (Image)resources.GetObject("tsbOpenInBrowser.Image");
            tsbOpenInBrowser.ImageTransparentColor = Color.Magenta;
            tsbOpenInBrowser.Name = "tsbOpenInBrowser";
            tsbOpenInBrowser.Size = new Size(23, 22);
            tsbOpenInBrowser.ToolTipText = "Open in web browser";
            tsbOpenInBrowser.Click += tsbOpenInBrowser_Click;
            //
            // ToolStripSeparator1
            //
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new Size(6, 25);
            //
            // ToolStripLabel1
            //
            ToolStripLabel1.Name = "ToolStripLabel1";
            ToolStripLabel1.Size = new Size(48, 22);
            ToolStripLabel1.Text = "Display:";
            //
            // tsbHeaders
            //
            tsbHeaders.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbHeaders.Image = (Image)resources.GetObject("tsbHeaders.Image");
            tsbHeaders.ImageTransparentColor = Color.Magenta;
            tsbHeaders.Name = "tsbHeaders";
            tsbHeaders.Size = new Size(23, 22);
            tsbHeaders.ToolTipText = "Show/Hide Buttons Header";
            tsbHeaders.Click += tsbHeaders_Click;
            //
            // ToolStripSeparator2
            //
            ToolStripSeparator2.Name = "ToolStripSeparator2";
            ToolStripSeparator2.Size = new Size(6, 25);
            //
            // tsbShortName
            //
            tsbShortName.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbShortName.Image = (Image)resources.GetObject("tsbShortName.Image");
            tsbShortName.ImageTransparentColor = Color.Magenta;
            tsbShortName.Name = "tsbShortName";
            tsbShortName.Size = new Size(23, 22);
            tsbShortName.ToolTipText = "Display File Name";
            tsbShortName.Click += tsbShortName_Click;
            //
            // tsbLongName
            //
            tsbLongName.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbLongName.Image = (Image)resources.GetObject("tsbLongName.Image");
            tsbLongName.ImageTransparentColor = Color.Magenta;
            tsbLongName.Name = "tsbLongName";
            tsbLongName.Size = new Size(23, 22);
            tsbLongName.ToolTipText = "Display Full File Name";
            tsbLongName.Click += tsbLongName_Click;
            //
            // tsbDetails
            //
            tsbDetails.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbDetails.Image = (Image)resources.GetObject("tsbDetails.Image");
            tsbDetails.ImageTransparentColor = Color.Magenta;
            tsbDetails.Name = "tsbDetails";
            tsbDetails.Size = new Size(23, 22);
            tsbDetails.ToolTipText = "Display File Details";
            tsbDetails.Click += tsbDetails_Click;
            //
            // ToolStripSeparator3
            //
            ToolStripSeparator3.Name = "ToolStripSeparator3";
            ToolStripSeparator3.Size = new Size(6, 25);
            //
            // tsbLines
            //
            tsbLines.DropDownStyle = ComboBoxStyle.DropDownList;
            tsbLines.DropDownWidth = 75;
            tsbLines.Items.AddRange(new object[] { "None", "Matching Item", "Plus One", "Plus Two", "Plus Three", "Plus Five", "All" });
            tsbLines.Name = "tsbLines";
            tsbLines.Size = new Size(122, 25);
            tsbLines.ToolTipText = "Display number of lines";
            tsbLines.SelectedIndexChanged += tsbLines_SelectedIndexChanged;
            //
            // ToolStripSeparator4
            //
            ToolStripSeparator4.Name = "ToolStripSeparator4";
            ToolStripSeparator4.Size = new Size(6, 25);
            //
            // tsbDelete
            //
            tsbDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbDelete.Image = (Image)resources.GetObject("tsbDelete.Image");
            tsbDelete.ImageTransparentColor = Color.Magenta;
            tsbDelete.Name = "tsbDelete";
            tsbDelete.Size = new Size(23, 22);
            tsbDelete.ToolTipText = "Clear Display";
            tsbDelete.Click += tsbDelete_Click;
            //
            // WebBrowser1
            //
            WebBrowser1.AllowWebBrowserDrop = false;
            WebBrowser1.CausesValidation = false;
            WebBrowser1.Dock = DockStyle.Fill;
            WebBrowser1.IsWebBrowserContextMenuEnabled = false;
            WebBrowser1.Location = new Point(0, 25);
            WebBrowser1.Margin = new Padding(4, 3, 4, 3);
            WebBrowser1.MinimumSize = new Size(23, 23);
            WebBrowser1.Name = "WebBrowser1";
            WebBrowser1.Size = new Size(525, 338);
            WebBrowser1.TabIndex = 28;
            //
            // SaveFileDialog1
            //
            SaveFileDialog1.DefaultExt = "html";
            SaveFileDialog1.Filter = "Web Files (*.htm*)|*.htm*|All Files (*.*)|*.*";
            //
            // UCResultsContents
            //
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(WebBrowser1);
            Controls.Add(ToolStrip1);
            DoubleBuffered = true;
            Margin = new Padding(4, 3, 4, 3);
            Name = "UCResultsContents";
            Size = new Size(525, 363);
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
