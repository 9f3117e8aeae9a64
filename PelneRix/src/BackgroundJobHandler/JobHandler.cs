using System.ComponentModel.Design.Serialization;

namespace PelneRix.BackgroundJobHandler;

/// <summary>
/// Maintains a single long-running background job, starting, stopping and pausing
/// as required, while ensuring that only one job can be active at a time.
/// </summary>
public class JobHandler
{
    private readonly JobStatusStrip _statusStrip;

    /// <summary>
    /// Non-null from Play until the worker thread exits; IsJobRunning depends on this.
    /// </summary>
    private Thread? _worker = null;
    private CancellationTokenSource? _cts = null;

    // Events to be called by the main thread to start the job
    public event Func<object?>? JobPreStart;

    // Events to be called by the background thread to do the work
    public event Action<object?>? JobProcessing;
    public event Action<object?>? JobReportProgress;

    // Events to be called when the job is completed, cancelled or aborted
    public event Action<object?>? JobCompleted;
    public event Action<object?>? JobCancelled;
    public event Action<object?, string>? JobAborted;
    public event Action<object?>? JobFinished; // always called at the end of the job

    // Indicates the current status of the job
    public enum JobStatus
    {
        None,
        Running,
        Paused,
        Stopping
    }

    public JobHandler (JobStatusStrip statusStrip)
    {
        _statusStrip = statusStrip;
        CurrentJobStatus = JobStatus.None;
    }

    /// <summary>
    /// Get the current status of the job handler
    /// </summary>
    public JobStatus CurrentJobStatus { get; private set; }

    /// <summary>
    /// A simple string showing the current state of the job.
    /// It can be updated by the job processing function
    /// using the ShowMessage method.
    /// </summary>
    public string? Message { get; private set; }

    /// <summary>
    /// A very long string showing the current state of the job.
    /// It can be updated by the job processing function
    /// using the ShowMessage method.
    /// </summary>
    public string? BigMessage { get; internal set; }

    /// <summary>
    /// Used by the background thread to report progress to the main thread.
    /// </summary>
    /// <param name="objectData"></param>
    public void DoReportProgress (object? objectData)
    {
        ReportProgress (objectData);
    }

    /// <summary>
    /// Gets the Cancellation Token for the job, which the background code should inspect frequently.
    /// </summary>
    public CancellationToken Token => _cts?.Token ?? CancellationToken.None;

    /// <summary>
    /// Starts signalled so a worker never blocks before the first Pause.
    /// </summary>
    private readonly ManualResetEventSlim _pauseEvent = new ManualResetEventSlim (initialState: true);

    /// <summary>
    /// Gets the Pause/Resume event, which the background code should inspect frequently
    /// using CheckPausedOrCancelled.
    /// </summary>
    public ManualResetEventSlim PauseEvent => _pauseEvent;

    /// <summary>
    /// The background job should call this method frequently
    /// to check if the job has been paused or cancelled.
    /// </summary>
    public void CheckPausedOrCancelled()
    {
        var token = Token;
        token.ThrowIfCancellationRequested();
        // Wait takes the token so a paused job still ends promptly when Stop is pressed.
        PauseEvent.Wait (token);
    }

    /// <summary>
    /// Returns true if a job is running, false otherwise.
    /// </summary>
    public bool IsJobRunning()
    {
        return _worker != null;
    }

    /// <summary>
    /// Puts a message up for the user to see, which is intended to be
    /// one line each.  Safe to call from any thread.
    /// </summary>
    /// <param name="message"></param>
    public void ShowMessage (string message)
    {
        // Invoke is synchronous, so the worker waits until the text is shown and messages stay in
        // order.
        if (InvokeRequired)
        {
            _statusStrip.Invoke (new Action<string> (ShowMessage), message);
            return;
        }

        Message = message;
        // BigMessage grows with every message until Play starts a new job or the user clears it.
        BigMessage = BigMessage + message + Environment.NewLine;
        _statusStrip.SetupMessageText (this);
    }

    private void ReportProgress (object? objectData)
    {
        if (InvokeRequired)
        {
            // If we're not on the UI thread, marshal to it using the StatusStrip connected to this handler
            BeginInvoke (new Action (() => { JobReportProgress?.Invoke (objectData); }));
            return;
        }

        JobReportProgress?.Invoke (objectData);
    }

    private void ReportCompleted (object? objectData)
    {
        if (InvokeRequired)
        {
            // If we're not on the UI thread, marshal to it using the StatusStrip connected to this handler
            BeginInvoke (new Action (() => { JobCompleted?.Invoke (objectData); }));
            return;
        }

        JobCompleted?.Invoke (objectData);
    }

    private void ReportCancelled (object? objectData)
    {
        if (InvokeRequired)
        {
            // If we're not on the UI thread, marshal to it using the StatusStrip connected to this handler
            BeginInvoke (new Action (() => { JobCancelled?.Invoke (objectData); }));
            return;
        }

        JobCancelled?.Invoke (objectData);
    }

    private void ReportAborted (object? objectData, string message)
    {
        if (InvokeRequired)
        {
            // If we're not on the UI thread, marshal to it using the StatusStrip connected to this handler
            BeginInvoke (new Action (() => { JobAborted?.Invoke (objectData, message); }));
            return;
        }

        JobAborted?.Invoke (objectData, message);
    }

    private void ReportFinished (object? objectData)
    {
        if (InvokeRequired)
        {
            // If we're not on the UI thread, marshal to it using the StatusStrip connected to this handler
            BeginInvoke (new Action (() => { JobFinished?.Invoke (objectData); }));
            return;
        }

        JobFinished?.Invoke (objectData);
    }

    /// <summary>
    /// Starts the job processing in a dedicated non-foreground thread.
    /// If the job is already running and paused, it will resume.
    /// </summary>
    public void Play()
    {
        // A live thread means the job is paused or running, so Play only resumes instead of
        // starting a second worker.
        if (_worker != null && _worker.IsAlive)
        {
            // Resume
            _pauseEvent.Set();
            UpdateStatusStrip (JobStatus.Running);
            return;
        }

        // Fresh start
        _cts = new CancellationTokenSource();
        // Resets a pause left over from a previous job so the new worker does not block at once.
        _pauseEvent.Set();
        BigMessage = null;
        UpdateStatusStrip (JobStatus.Running);

        // Gather any data required to start the job on the main thread before starting the background thread
        var data = JobPreStart?.Invoke();

        _worker = new Thread (() => WorkerThread (data))
        {
            IsBackground = true
        };
        _worker.Start();
    }

    /// <summary>
    /// Pauses the job processing.
    /// </summary>
    public void Pause()
    {
        // Takes effect only when the worker next calls CheckPausedOrCancelled.
        _pauseEvent.Reset();
        UpdateStatusStrip (JobStatus.Paused);
    }

    /// <summary>
    /// Stops the job processing.
    /// </summary>
    public void Stop()
    {
        // Null until the first Play, so Stop before any job does nothing.
        if (_cts == null)
            return;

        UpdateStatusStrip (JobStatus.Stopping);
        _cts.Cancel();
    }

    /// <summary>
    /// Call this by the MessageLabel _Click event.
    /// </summary>
    public void MessageLabelClicked()
    {
        JobMessageForm.Display (this);
    }

    private void WorkerThread (object? dataObject)
    {
        try
        {
            // Run the job
            JobProcessing?.Invoke (dataObject);
            ReportCompleted (dataObject); // normal completion
        }
        catch (OperationCanceledException)
        {
            // Cancelled by user
            ReportCancelled (dataObject);
        }
        catch (Exception ex)
        {
            // Unexpected error, report it to the listeners
            ReportAborted (dataObject, ex.Message);
        }
        finally
        {
            // Finished is queued after Completed, Cancelled or Aborted, so it always runs last on
            // the UI thread.
            ReportFinished (dataObject);
            // Cleared before the synchronous Invoke sets the UI to None, so a Play that None
            // enables starts a new job instead of resuming this ending thread.
            _worker = null;
            UpdateStatusStrip (JobStatus.None);
        }
    }

    private bool InvokeRequired
    {
        // All marshalling goes through the status strip, so it must have a handle before any job
        // thread reports.
        get { return _statusStrip.InvokeRequired; }
    }

    private void BeginInvoke (Delegate method)
    {
        _statusStrip.BeginInvoke (method);
    }

    private void UpdateStatusStrip (JobStatus jobStatus)
    {
        if (InvokeRequired)
        {
            // If we're not on the UI thread, marshal to it using the StatusStrip connected to this handler
            _statusStrip.Invoke (new Action<JobStatus> (UpdateStatusStrip), jobStatus);
            return;
        }

        CurrentJobStatus = jobStatus;
        _statusStrip.SetupStates (this);
    }
}
