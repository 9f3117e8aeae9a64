/*
 * Holds the working state of one search. The worker walks the folder and item queues, and the
 * masks, regexes and match mode are prepared once from the search settings so they are not rebuilt
 * for each item.
 */
using System.Text.RegularExpressions;
using EZFileFinder.Data;

namespace EZFileFinder.JobClasses;

public class ProcessData
{
    public Queue<string> DirectoryQueue { get; private set; }

    public Queue<string> ItemQueue { get; private set; }

    public List<Regex> SearchRegEx { get; private set; }

    public List<string> SearchFileMask { get; private set; }

    public SearchData.ContentMatchType SearchContentsType { get; set; }

    /// <summary>
    /// Counts the work done since the last progress send, and is reset to 0 each time messages are
    /// sent.
    /// </summary>
    public int ItemsProcessedSinceMessage { get; set; }

    public int LastCount { get; set; }

    public ProcessData(SearchData searchData)
    {
        SearchContentsType = searchData.BuildContentsType();
        SearchFileMask = searchData.BuildFileMask();
        SearchRegEx = searchData.BuildRegExp();
        DirectoryQueue = searchData.BuildDirsQueue();
        ItemQueue = new Queue<string>();
    }

}
