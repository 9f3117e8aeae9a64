/*
 * Runs file searches for one open document as a background job and shows the results. The job
 * handler raises pre-start, which builds a JobData; the other job handlers cast their object
 * argument back to JobData. The processing handler walks folders breadth-first, filters each entry
 * and queues messages. Those messages are handed back in batches through progress reports, which
 * update the stored stats, the result list and the status line. Messages are added and sent under
 * one lock, and a batch goes out at start, after more than 100 units of work, and again when the
 * job completes, is cancelled or aborts. The document's Data is read from and written to XML and
 * given to the search and results controls.
 */
using PelneRix.BackgroundJobHandler;
using EZFileFinder.Data;
using EZFileFinder.JobClasses;
using EZFileFinder.PartControls;
using ResultsFiles.Data;
using DataHelper = PelneRix.GeneralLib.Main;
using ProcessStats = EZFileFinder.Data.ProcessStats;

namespace EZFileFinder.MainForms;

internal partial class DocumentForm : PelneRix.TabDocumentInterface.DocumentWindow
{
    /// <summary>
    /// Null until a document is opened or set to default, and most handlers return early while it
    /// is null.
    /// </summary>
    private Data.Data? _data;
    private readonly JobHandler _jobHandler;
    /// <summary>
    /// Guards each JobData's message list, which the worker fills while each send swaps it for a
    /// new one.
    /// </summary>
    private readonly Lock _lock = new();

    /// <summary>
    /// Each document gets its own JobHandler, and all of them report to the status strip shared by
    /// the main window.
    /// </summary>
    public DocumentForm(JobStatusStrip jobStatusStrip)
    {
        InitializeComponent();

        _jobHandler = new JobHandler(jobStatusStrip);

        _jobHandler.JobPreStart += _jobHandler_JobPreStart;
        _jobHandler.JobProcessing += _jobHandler_JobProcessing;
        _jobHandler.JobCompleted += _jobHandler_JobCompleted;
        _jobHandler.JobCancelled += _jobHandler_JobCancelled;
        _jobHandler.JobAborted += _jobHandler_JobAborted;
        _jobHandler.JobReportProgress += _jobHandler_JobReportProgress;
    }

    private void ucSearch1_Modified(object? obj)
    {
        SetModified();
    }

    private void ucResults1_Modified(object? obj)
    {
        SetModified();
    }

    /// <summary>
    /// Records the visible tab in the Data so that it is saved with the document, and Setup reads
    /// it back.
    /// </summary>
    private void tclOne_SelectedIndexChanged(object? sender, EventArgs e)
    {
        if (_data != null)
        {
            _data.ActiveTab = tclOne.SelectedIndex;
        }
    }

    protected override void MyDoOpenDocument(string filename)
    {
        // Throws when the file deserializes to null, so the base open step only runs once data has
        // loaded.
        _data = DataHelper.ObjectFromXMLFile<Data.Data>(filename) ?? throw new Exception("Bad file format");

        base.MyDoOpenDocument(filename);
    }

    protected override void MyDoSetAsDefault()
    {
        // A new document starts from a default Data whose LastDisplay comes from Clone() of the
        // options' last display settings.
        _data = new Data.Data { LastDisplay = Options.Options.MyOptions.LastDisplay1.Clone() };

        base.MyDoSetAsDefault();
    }

    protected override void MyDoScreenSetup()
    {
        if (_data == null)
        {
            return;
        }

        // Both controls are given the same Data instance before Setup picks the tab.
        ucResults1.SetData(_data);
        ucSearch1.SetData(_data);

        Setup();
    }

    protected override void MyDoSaveDocument(string filename)
    {
        // Validates the child controls before writing, so their validating handlers run before
        // _data is serialized.
        ValidateChildren();
        if (_data != null)
        {
            DataHelper.ObjectToXMLFile(filename, _data);
        }

        base.MyDoSaveDocument(filename);
    }

    protected override bool MyCanClose()
    {
        // Closing is refused while this document's search job is running.
        return _jobHandler != null && !_jobHandler.IsJobRunning();
    }

    protected override MenuStrip MyMenuStrip => null!;

    protected override SaveFileDialog MySaveFileDialog => SaveFileDialog1;

    private void Setup()
    {
        if (_data == null)
        {
            return;
        }

        // Any nonzero stored tab maps to Results: a stored 3 selects index 1, and a stored 0
        // selects Search.
        tclOne.SelectedIndex = _data.ActiveTab != 0 ? 1 : 0;
    }

    private void JobAddMessage(JobData jobData, ProcessMessage processMessage)
    {
        using Lock.Scope lockScope = _lock.EnterScope();
        jobData.ProcessMessages.Add(processMessage);
    }

    /// <summary>
    /// Swaps in an empty list under the lock, so messages added after this start a new batch. It
    /// then resets the work counter and hands the old list to the job handler as the progress
    /// payload.
    /// </summary>
    private void JobSendMessages(JobData jobData)
    {

        using Lock.Scope lockScope = _lock.EnterScope();
        var list = jobData.ProcessMessages;
        jobData.ProcessMessages = [];

        jobData.ProcessData.ItemsProcessedSinceMessage = 0;

        _jobHandler.DoReportProgress(list);
    }

    private void JobCheckProcessingCount(JobData jobData)
    {
        // Example: a folder with 150 entries raises the counter to 1 + 150 = 151 while it is
        // listed. The check after listing sends one stats message with everything queued so far,
        // and the counter drops to 0.
        if (jobData.ProcessData.ItemsProcessedSinceMessage > 100)
        {
            ProcessMessage message = new ProcessMessage(ProcessMessage.JobMessageType.StatsUpdate, "Processing ...", jobData.ProcessStats.Clone());
            JobAddMessage(jobData, message);
            JobSendMessages(jobData);
        }
    }


    /// <summary>
    /// Returns null when there is no data or no folder. Otherwise it clears the previous run's
    /// stats, stored messages and results, builds the JobData and sends a Started message straight
    /// away.
    /// </summary>
    private JobData? _jobHandler_JobPreStart()
    {
        ValidateChildren();
        if (_data == null)
        {
            return null;
        }

        // Without a folder there is nothing to walk, so the job runs with no data and ends at once.
        if (_data.SearchData.BuildDirsQueue().Count == 0)
        {
            ucSearch1.ReportNoSearchFolder();
            return null;
        }

        _data.ProcessStats.Clear();
        _data.ResultMessages = null;

        ucResults1.Clear();

        // The job works from the result of ObjectClone on the search settings, not from
        // _data.SearchData itself.
        JobData jobData = new(DataHelper.ObjectClone(_data.SearchData));
        ProcessMessage message = new ProcessMessage(ProcessMessage.JobMessageType.Started, "Started " + DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
        JobAddMessage(jobData, message);
        JobSendMessages(jobData);

        return jobData;
    }

    /// <summary>
    /// Walks folders breadth-first. When the item queue is empty, the next folder is listed into
    /// it, and then every listed entry is tested; qualifying subfolders go to the back of the
    /// folder queue. The walk ends when both queues are empty.
    /// </summary>
    private void _jobHandler_JobProcessing(object obj)
    {
        if (obj == null)
        {
            return;
        }

        ProcessMessage message;

        Options.Options options = Options.Options.MyOptions;
        long maxFileSize = options.GetMaxFileSize();

        JobData jobData = (JobData)obj;
        SearchData searchData = jobData.SearchData;
        ProcessStats processStats = jobData.ProcessStats;

        ProcessData processData = jobData.ProcessData;

        processData.ItemsProcessedSinceMessage = 0;
        while (processData.DirectoryQueue.Count > 0 || processData.ItemQueue.Count > 0)
        {
            // Lets the job handler pause or stop the walk before each folder is listed.
            _jobHandler.CheckPausedOrCancelled();

            if (processData.ItemQueue.Count == 0)
            {
                // We do one round of finding all items within a given directory first.
                string directory = processData.DirectoryQueue.Dequeue();
                processStats.DirectoriesProcessed++;
                processData.ItemsProcessedSinceMessage++;

                try
                {
                    // If listing fails partway, the entries already queued stay and are still
                    // processed, and the exception becomes an Error message.
                    foreach (string item in Directory.EnumerateFileSystemEntries(directory))
                    {
                        processData.ItemQueue.Enqueue(item);
                        processStats.ItemsRead++;
                        processData.ItemsProcessedSinceMessage++;
                    }
                }
                catch (Exception ex)
                {
                    message = new ProcessMessage(ProcessMessage.JobMessageType.Error, "Error:" + ex.Message);
                    JobAddMessage(jobData, message);
                }
            }

            // Sends a batch if listing this folder pushed the counter past 100.
            JobCheckProcessingCount(jobData);

            if (processData.ItemQueue.Count > 0)
            {
                // Then we do another round of processing those items.
                // We do two rounds so that we find all items in a directory before we check all the items.
                while (processData.ItemQueue.Count > 0)
                {
                    _jobHandler.CheckPausedOrCancelled();

                    try
                    {
                        // Counted before the dequeue, so an item that later throws still counts
                        // toward the next report.
                        processData.ItemsProcessedSinceMessage++;
                        JobCheckProcessingCount(jobData);

                        string itemName = processData.ItemQueue.Dequeue();

                        int contentMatchCount = 0;

                        processStats.ItemsProcessed++;

                        FileSystemInfo fileSystemInfo;
                        bool isDirectory;
                        long length;

                        // Anything that is not an existing directory goes down the file path. If
                        // the file is gone, reading Length throws into the catch below and the
                        // item is skipped.
                        if (Directory.Exists(itemName))
                        {
                            fileSystemInfo = new DirectoryInfo(itemName);
                            isDirectory = true;
                            length = 0;
                        }
                        else
                        {
                            FileInfo fi = new FileInfo(itemName);
                            fileSystemInfo = fi;
                            isDirectory = false;
                            length = fi.Length;
                        }

                        // For a file to be acceptable, it must match every single criteria, except where they aren't chosen to be taken into account.

                        bool isAcceptable = true;

                        // Filters run in the order mask, size, date, attributes, contents. Each
                        // runs only while the item is still acceptable, so contents are checked
                        // only for items that passed all the others.
                        if (isAcceptable)
                        {
                            // Check File Mask
                            if (!searchData.CheckFileMask(fileSystemInfo.Name, processData.SearchFileMask))
                            {
                                isAcceptable = false;
                            }
                        }

                        if (isAcceptable)
                        {
                            // Size is tested only for files and only when the size option is on,
                            // so folders skip it.
                            if (searchData.Size && !isDirectory)
                            {
                                if (!searchData.CheckSize(length))
                                {
                                    isAcceptable = false;
                                }
                            }

                        }

                        if (isAcceptable)
                        {
                            if (searchData.Date)
                            {
                                if (!searchData.CheckDate(fileSystemInfo))
                                {
                                    isAcceptable = false;
                                }
                            }
                        }

                        if (isAcceptable)
                        {
                            if (!searchData.CheckAttributes(fileSystemInfo))
                            {
                                isAcceptable = false;
                            }
                        }

                        if (isAcceptable)
                        {
                            // Passes processData and the maximum file size from the options.
                            // contentMatchCount is passed by ref, and its value goes into the
                            // Found message.
                            if (!searchData.CheckContents(fileSystemInfo, processData, maxFileSize, ref contentMatchCount))
                            {
                                isAcceptable = false;
                            }
                        }

                        if (isAcceptable)
                        {
                            // We've passed every single filter test, so we've found a file.
                            message = new ProcessMessage(ProcessMessage.JobMessageType.Found, "Found:" + itemName)
                            {
                                MatchCount = contentMatchCount,
                                ResultFile = new ResultFile(itemName)
                            };

                            // Found messages wait in the list until the next batch is sent.
                            JobAddMessage(jobData, message);
                        }

                        // A subfolder is queued whether or not it matched the filters, as long as
                        // subfolders are included and its attributes pass.
                        if (isDirectory && searchData.IncludeSubfolders && searchData.CheckAttributes(fileSystemInfo))
                        {
                            // We've found a directory, and we want to explore subfolders too, so add it to the dirsqueue.
                            processData.DirectoryQueue.Enqueue(itemName);
                            // Counts folders as they are discovered, while DirectoriesProcessed
                            // counts folders that have been listed; together they give the
                            // "Dirs:x/y" status.
                            processStats.DirectoriesRead++;
                        }
                    }
                    catch (Exception ex)
                    {
                        message = new ProcessMessage(ProcessMessage.JobMessageType.Error, "Error: " + ex.Message);
                        JobAddMessage(jobData, message);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Applies one batch: collects result files, keeps the last text and the last stats object, and
    /// stores each message whose StoreMessage is true. It then updates the stats, adds the files in
    /// one call and refreshes the status line.
    /// </summary>
    private void _jobHandler_JobReportProgress(object obj)
    {

        if (_data == null || obj == null)
        {
            return;
        }

        List<ProcessMessage> messages = (List<ProcessMessage>)obj;

        var rangeOfFiles = new List<ResultFile>();

        ProcessStats? processStats = null;

        string? lastMessage = null;

        // Later messages win, so for a batch that ends with a Finished message, that message's
        // text and stats are the ones shown.
        foreach (ProcessMessage message in messages)
        {
            if (message == null)
            {
                continue;
            }

            string? stringMessage = message.Message;

            if (message.ResultFile != null)
            {
                rangeOfFiles.Add(message.ResultFile);
            }

            bool store = message.StoreMessage();

            if (stringMessage != null)
            {
                lastMessage = stringMessage;
            }

            if (message.ProcessStats != null)
            {
                processStats = message.ProcessStats;
            }

            if (store)
            {
                _data.AppendMessage(stringMessage);
            }
        }

        if (processStats != null)
        {
            _data.ProcessStats = processStats;
        }

        if (rangeOfFiles.Count > 0)
        {
            ucResults1.AddFiles(rangeOfFiles);
        }

        OutputJobMessage(lastMessage);
    }


    /// <summary>
    /// Completion, cancel and abort each send a final batch that ends with a message carrying
    /// stats. This way any pending Found messages and the final counts still reach the form.
    /// </summary>
    private void _jobHandler_JobCompleted(object obj)
    {
        if (obj == null)
        {
            return;
        }

        JobData jobData = (JobData)obj;

        ProcessMessage message = new ProcessMessage(ProcessMessage.JobMessageType.Finished, "Finished " + DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"), jobData.ProcessStats.Clone());
        JobAddMessage(jobData, message);
        JobSendMessages(jobData);
    }

    private void _jobHandler_JobCancelled(object obj)
    {
        if (obj == null)
        {
            return;
        }

        JobData jobData = (JobData)obj;
        ProcessMessage message = new ProcessMessage(ProcessMessage.JobMessageType.Cancelled, "Cancelled " + DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"), jobData.ProcessStats.Clone());
        JobAddMessage(jobData, message);
        JobSendMessages(jobData);
    }

    private void _jobHandler_JobAborted(object obj, string reason)
    {
        if (obj == null)
        {
            return;
        }

        JobData jobData = (JobData)obj;
        // Aborts are sent as Error messages with the reason appended.
        ProcessMessage message = new ProcessMessage(ProcessMessage.JobMessageType.Error, "Aborted " + DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss") + " " + reason, jobData.ProcessStats.Clone());
        JobAddMessage(jobData, message);
        JobSendMessages(jobData);
    }

    /// <summary>
    /// Builds a status line such as "Dirs:3/10 Items:40/120 Found:5 " followed by the message. With
    /// no data, only the message is shown, and if both are null the result is an empty string.
    /// </summary>
    private void OutputJobMessage(string? message)
    {
        string? fullMessage = null;

        if (_data != null)
        {
            fullMessage = "Dirs:" + _data.ProcessStats.DirectoriesProcessed + @"/" + _data.ProcessStats.DirectoriesRead + " Items:" + _data.ProcessStats.ItemsProcessed + @"/" + _data.ProcessStats.ItemsRead + " Found:" + _data.Results.Files.Count + @" ";
        }

        fullMessage += message;

        _jobHandler.ShowMessage(fullMessage);
    }


    /// <summary>
    /// Exposed so that the main window can point the shared status strip at the active document's
    /// job.
    /// </summary>
    internal JobHandler JobHandler => _jobHandler;
}
