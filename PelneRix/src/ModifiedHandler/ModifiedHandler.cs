using System.Windows.Forms;

namespace PelneRix.ModifiedHandler;

/// <summary>
/// Manages the modified state and file naming for a document.
/// </summary>
public class ModifiedHandler
{
    /// <summary>
    /// Written directly by the FileName setter without firing through Modified, so StateChanged
    /// fires once per name change.
    /// </summary>
    private bool _modified;
    private string? _fileName;
    private string? _defaultName;

    /// <summary>
    /// Fires when the modified state changes.
    /// </summary>
    public event Action? StateChanged = null;

    /// <summary>
    /// Fires when the document should be saved.
    /// </summary>
    public event Action? SaveDocument = null;

    /// <summary>
    /// Gets or sets whether the document has unsaved changes.
    /// </summary>
    public bool Modified
    {
        get { return _modified; }
        set
        {
            // Only a real change raises StateChanged, so repeated sets of the same value cause no
            // UI refresh.
            if (_modified != value)
            {
                _modified = value;
                StateChanged?.Invoke();
            }
        }
    }

    /// <summary>
    /// Gets or sets the full file path for the document.  Setting will set to not being default
    /// and will also set modified to false.
    /// </summary>
    public string? FileName
    {
        get { return _fileName; }
        set
        {
            // Any assigned name, even null, ends the untitled state, so IsDefault becomes false.
            if (_defaultName != null)
                _defaultName = null;

            _fileName = value;
            // Assigning a name counts as a save point, so the document is marked unmodified.
            _modified = false;
            StateChanged?.Invoke();
        }
    }

    /// <summary>
    /// Registers whether or not this file is still a default or if its been saved
    /// at least once.
    /// </summary>
    public bool IsDefault()
    {
        return (_defaultName != null);
    }

    /// <summary>
    /// Gets the default name for the document.
    /// </summary>
    public string? DefaultName
    {
        get { return _defaultName; }
    }

    /// <summary>
    /// Sets as a new name in preparation to save as.
    /// </summary>
    public void SetAsDefault()
    {
        _fileName = null;
        // The counter is static and shared across all handlers, so untitled names are unique in
        // the process: untitled_1, untitled_2 and so on.
        _defaultName = "untitled_" + NextNumber().ToString();
        StateChanged?.Invoke();
    }

    /// <summary>
    /// Returns the title of the item for display in the form title bar.
    /// </summary>
    public String ShortTitle
    {
        get
        {
            string ret = string.Empty;
            // The saved file name wins over the untitled name; with neither, the title is empty
            // apart from a possible " *".
            if (!string.IsNullOrEmpty (_fileName))
                ret = Path.GetFileName (_fileName);
            else if (!string.IsNullOrEmpty (_defaultName))
                ret = _defaultName;
            if (_modified)
                ret += " *";

            return ret;
        }
    }

    /// <summary>
    /// Returns just the filename to display in the MessageBox in CheckOkToContinue.
    /// </summary>
    public String JustName
    {
        get
        {
            // Despite the name, this returns the full path when the document has been saved.
            if (!string.IsNullOrEmpty (_fileName))
                return _fileName;
            if (!string.IsNullOrEmpty (_defaultName))
                return _defaultName;
            return string.Empty;
        }
    }

    /// <summary>
    /// Returns the long title of the item for display in the form title bar.
    /// </summary>
    public String LongTitle
    {
        get
        {
            string ret = string.Empty;
            if (!string.IsNullOrEmpty (_fileName))
                ret = _fileName;
            else if (!string.IsNullOrEmpty (_defaultName))
                ret = _defaultName;
            if (_modified)
                ret += " *";

            return ret;
        }
    }

    /// <summary>
    /// Ensures that the user has a chance to save changes before discarding them.
    /// </summary>
    /// <returns>True if it is okay to proceed, false otherwise.</returns>
    public bool CheckOkToContinue()
    {
        if (_modified)
        {
            var result = System.Windows.Forms.MessageBox.Show (
                "File " + JustName + " is modified.\nDo you want to save the file first?",
                "Unsaved Changes",
                System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                System.Windows.Forms.MessageBoxIcon.Warning,
                System.Windows.Forms.MessageBoxDefaultButton.Button1);

            switch (result)
            {
                case DialogResult.Yes:
                    // Handlers are expected to save synchronously and clear Modified; with no
                    // handler attached, Modified stays true and the caller is told not to
                    // continue.
                    SaveDocument?.Invoke();
                    // Declining or failing the save leaves _modified set, which is treated as a
                    // reason to stop.
                    if (_modified)
                        return false; // If still modified, it means save failed
                    return true;

                case DialogResult.No:
                    return true; // Discard changes and proceed

                case DialogResult.Cancel:
                    return false; // Cancel operation
            }
        }

        return true; // No unsaved changes, always ok.
    }

    /// <summary>
    /// Not synchronized; untitled names are assumed to be created on the UI thread.
    /// </summary>
    private static int _Count;
    private static int NextNumber()
    {
        _Count++;
        return _Count;
    }
}
