/*
 * Status strip with Play, Pause and Stop labels used as buttons, plus a message label that fills
 * the rest of the width, all bound to one active job handler. Clicks are forwarded to that
 * handler. The handler then calls SetupStates after a status change, or SetupMessageText after a
 * new message, to refresh the strip. Both methods drop calls from any handler other than the
 * active one, so an unattached handler cannot change what the strip shows. Assigning
 * ActiveJobHandler refreshes the strip for the new handler, and assigning null disables every
 * button.
 */
using System.ComponentModel;

namespace PelneRix.BackgroundJobHandler;

public class JobStatusStrip : System.Windows.Forms.StatusStrip
{
    /// <summary>
    /// Stays null until ActiveJobHandler is set. Until then the click handlers do nothing because
    /// of their null-conditional calls.
    /// </summary>
    private JobHandler? _activeJobHandler = null;

    private readonly System.Windows.Forms.ToolStripStatusLabel _tsbStop;
    private readonly System.Windows.Forms.ToolStripStatusLabel _tsbPlay;
    private readonly System.Windows.Forms.ToolStripStatusLabel _tsbPause;
    private readonly System.Windows.Forms.ToolStripStatusLabel _messageLabel;

    public JobStatusStrip()
    {
        _tsbPlay = new System.Windows.Forms.ToolStripStatusLabel();
        _tsbPause = new System.Windows.Forms.ToolStripStatusLabel();
        _tsbStop = new System.Windows.Forms.ToolStripStatusLabel();
        _messageLabel = new System.Windows.Forms.ToolStripStatusLabel();

        SetupUI();
        // With no handler assigned, null matches the null field, so this call disables all three
        // buttons and blanks the message.
        SetupStates (null);
    }

    /// <summary>
    /// The active job handler.  Only one job per-machine can be active at any given time
    /// because only one hardware resource is available for monitoring and control. Switching
    /// this job will reset the status strip to set the status for this job.
    /// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public JobHandler? ActiveJobHandler
    {
        get { return _activeJobHandler; }
        set
        {
            // The field must be set before SetupStates runs, because SetupStates compares its
            // argument with this field. In the reverse order, the refresh for the new handler
            // would be ignored.
            _activeJobHandler = value;
            SetupStates (value);
        }
    }

    private void _tsbPlay_Click (object? sender, EventArgs e)
    {
        // Play resumes if the handler's worker thread is still alive; otherwise it starts a new
        // job.
        _activeJobHandler?.Play();
    }

    private void _tsbPause_Click (object? sender, EventArgs e)
    {
        _activeJobHandler?.Pause();
    }

    private void _tsbStop_Click (object? sender, EventArgs e)
    {
        _activeJobHandler?.Stop();
    }

    private void _messageLabel_Click (object? sender, EventArgs e)
    {
        _activeJobHandler?.MessageLabelClicked();
    }

    private void SetupUI()
    {
        Items.AddRange (new System.Windows.Forms.ToolStripItem[]
        {
            _tsbPlay,
            _tsbPause,
            _tsbStop,
            _messageLabel
        });

        Location = new System.Drawing.Point (0, 102);
        Name = "this";
        Size = new System.Drawing.Size (478, 29);
        TabIndex = 1;
        Text = "this";
        // A StatusStrip shows its items' tooltips only when asked to.
        ShowItemToolTips = true;

        //
        // _tsbPlay
        //
        _tsbPlay.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
        // Each button's icon is loaded through the strongly typed resource class.
        _tsbPlay.Image = ToolstripResources.tsbPlay_Image;

        _tsbPlay.Name = "_tsbPlay";
        _tsbPlay.Padding = new System.Windows.Forms.Padding (2);
        _tsbPlay.Size = new System.Drawing.Size (24, 24);
        _tsbPlay.ToolTipText = "Play/Resume job";
        _tsbPlay.Click += _tsbPlay_Click;

        //
        // _tsbPause
        //
        _tsbPause.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
        _tsbPause.Image = ToolstripResources.tsbPause_Image;

        _tsbPause.Name = "_tsbPause";
        _tsbPause.Padding = new System.Windows.Forms.Padding (2);
        _tsbPause.Size = new System.Drawing.Size (24, 24);
        _tsbPause.ToolTipText = "Pause job";
        _tsbPause.Click += _tsbPause_Click;

        //
        // _tsbStop
        //
        _tsbStop.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
        _tsbStop.Image = ToolstripResources.tsbStop_Image;

        _tsbStop.Name = "_tsbStop";
        _tsbStop.Padding = new System.Windows.Forms.Padding (2);
        _tsbStop.Size = new System.Drawing.Size (24, 24);
        _tsbStop.ToolTipText = "Stop job";
        _tsbStop.Click += _tsbStop_Click;

        //
        // _messageLabel
        //
        _messageLabel.AutoSize = false;
        _messageLabel.Name = "_messageLabel";
        _messageLabel.Size = new System.Drawing.Size (360, 24);
        // Spring makes the label take whatever width the buttons leave, so the fixed Size is only
        // a starting value.
        _messageLabel.Spring = true;
        _messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        _messageLabel.Click += _messageLabel_Click;
    }

    public void SetupStates (JobHandler? jobHandler)
    {
        // Reference comparison: if handler A reports while handler B is active, A's call is
        // dropped and B's state stays on screen.
        if (_activeJobHandler != jobHandler)
            return; // Ignore state changes if this job handler is not active

        // Reached only when both the argument and the active handler are null.
        if (jobHandler == null)
        {
            _tsbPlay.Enabled = false;
            _tsbPause.Enabled = false;
            _tsbStop.Enabled = false;
            _messageLabel.Text = null;
            return;
        }

        // Enabled buttons per status. None enables only Play. Running enables Pause and Stop.
        // Paused enables Play (to resume) and Stop. Stopping disables all three until the worker
        // thread sets None.
        switch (jobHandler.CurrentJobStatus)
        {
            case JobHandler.JobStatus.None:
                _tsbPlay.Enabled = true;
                _tsbPause.Enabled = false;
                _tsbStop.Enabled = false;
                break;

            case JobHandler.JobStatus.Running:
                _tsbPlay.Enabled = false;
                _tsbPause.Enabled = true;
                _tsbStop.Enabled = true;
                break;

            case JobHandler.JobStatus.Paused:
                _tsbPlay.Enabled = true;
                _tsbPause.Enabled = false;
                _tsbStop.Enabled = true;
                break;

            case JobHandler.JobStatus.Stopping:
                _tsbPlay.Enabled = false;
                _tsbPause.Enabled = false;
                _tsbStop.Enabled = false;
                break;
        }

        // The message is refreshed on every state change as well as on every message change.
        _messageLabel.Text = jobHandler.Message;
    }

    /// <summary>
    /// Changes only the message text and leaves the button states as they are.
    /// </summary>
    public void SetupMessageText (JobHandler? jobHandler)
    {
        if (_activeJobHandler != jobHandler)
            return; // Ignore state changes if this job handler is not active

        if (jobHandler == null)
        {
            _messageLabel.Text = null;
            return;
        }

        _messageLabel.Text = jobHandler.Message;
    }
}
