/*
 * Shows four stacked search panels (folders, types, contents, additional) as one control. SetData
 * passes the same data object to each panel, and a change in any panel is re-raised as this
 * control's Modified event, so listeners subscribe once.
 */
using EZFileFinder.Data;

using System.Windows.Forms;

namespace EZFileFinder.PartControls;

public partial class UCSearch : UserControl
{
    public UCSearch()
    {
        InitializeComponent();
    }

    public event Action<object>? Modified;

    public void SetData(Data.Data data)
    {
        _data = data;
        UctrlSearchFolders1.SetData(data);
        UctrlSearchTypes1.SetData(data);
        UctrlSearchContents1.SetData(data);
        UctrlSearchAdditional1.SetData(data);
    }
    public void ReportNoSearchFolder()
    {
        PelneRix.GeneralLib.Main.ReportMessage("A search folder is needed: enter one under Folders.");
    }
    private Data.Data? _data;

    /// <summary>
    /// The sub-panel sender is replaced with this control, so a listener cannot tell which panel
    /// changed.
    /// </summary>
    private void UctrlSearchFolders1_Modified(object sender)
    {
        Modified?.Invoke(this);
    }

    private void UctrlSearchTypes1_Modified(object sender)
    {
        Modified?.Invoke(this);
    }

    private void UctrlSearchContents1_Modified(object sender)
    {
        Modified?.Invoke(this);
    }

    private void UctrlSearchAdditional1_Modified(object sender)
    {
        Modified?.Invoke(this);
    }
}
