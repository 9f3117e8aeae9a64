/*
 * Bundles one search job's state: the settings it was started with, the working queues built from
 * them, running counters and the messages waiting to go to the form.
 */
using EZFileFinder.Data;

namespace EZFileFinder.JobClasses;

internal class JobData
{
    // Used to control the processing.
    public SearchData SearchData { get; private set; }

    public ProcessData ProcessData { get; private set; }

    // Used to return the processing.
    public ProcessStats ProcessStats { get; private set; }

    public List<ProcessMessage> ProcessMessages { get; set; } = [];

    public JobData(SearchData inputData)
    {
        SearchData = inputData;
        ProcessData = new ProcessData(inputData);
        ProcessStats = new ProcessStats();
        // Starting folders count as already read, so the read total begins at the size of the
        // folder queue.
        ProcessStats.DirectoriesRead = ProcessData.DirectoryQueue.Count;
    }

}
