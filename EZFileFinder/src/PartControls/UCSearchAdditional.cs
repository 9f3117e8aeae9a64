/*
 * Binds the "Additional" search options to the SearchData of a Data.Data object, loading values
 * into the controls and writing user edits back. SetupInternal fills every control while _inSetup
 * is true, so the CheckedChanged and SelectedValueChanged handlers do not write partly loaded
 * values back or raise Modified. Checkbox changes go through GetChecks, which saves the four flags
 * and refreshes enabled states. Each Validated event goes through GetValues, which copies every
 * field and raises Modified only if the serialised SearchData changed. The header's MinMax event
 * toggles AdditionalComplex, and SetupSize uses that flag to show or hide the panel and resize the
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EZFileFinder.Data;
using static EZFileFinder.Data.SearchData;
using DataHelper = PelneRix.GeneralLib.Main;

namespace EZFileFinder.PartControls;

public partial class UCSearchAdditional : UserControl
{
    /// <summary>
    /// True only while SetupInternal assigns control values; GetChecks and the size-type handler
    /// check it so those assignments are not copied back into SearchData.
    /// </summary>
    private bool _inSetup;
    private Data.Data _data;

    /// <summary>
    /// Raised with this control as the argument after a user change has been written into
    /// SearchData.
    /// </summary>
    public event Action<object> Modified;

    /// <summary>
    /// Until this is called, _data is null and every handler and setup method returns early.
    /// </summary>
    public void SetData(Data.Data data)
    {
        _data = data;
        SetupInternal();
    }

    public void Setup()
    {
        SetupInternal();
    }

    public UCSearchAdditional()
    {
        InitializeComponent();
    }

    private void AllValidated_Validated(object sender, EventArgs e)
    {
        GetValues();
    }

    /// <summary>
    /// Updates only SizeType and the second-value enabled states; Modified comes later, from
    /// GetValues on Validated.
    /// </summary>
    private void comboAdvSizeType_SelectedValueChanged(object sender, EventArgs e)
    {
        if (!_inSetup)
        {
            GetSizeType();
        }
    }

    private void chkAdvDate_CheckedChanged(object sender, EventArgs e)
    {
        GetChecks();
    }

    private void chkAdvSize_CheckedChanged(object sender, EventArgs e)
    {
        GetChecks();
    }

    private void chkAdvHidden_CheckedChanged(object sender, EventArgs e)
    {
        GetChecks();
    }

    private void chkAdvSystem_CheckedChanged(object sender, EventArgs e)
    {
        GetChecks();
    }

    private void UctrlHeader1_MinMax(object sender, EventArgs e)
    {
        if (_data == null)
        {
            return;
        }

        // When the stored flag already matches the header state, there is nothing to save or
        // resize.
        if (_data.SearchData.AdditionalComplex == UctrlHeader1.Maximised)
        {
            return;
        }

        _data.SearchData.AdditionalComplex = UctrlHeader1.Maximised;

        SetupSize();
    }

    private void SetupInternal()
    {
        if (_data == null)
        {
            return;
        }

        _inSetup = true;

        // The casts assume each enum value equals its combo index, the reverse of the switches
        // below; a value outside the item range makes the SelectedIndex assignment throw.
        chkAdvDate.Checked = _data.SearchData.Date;
        comboAdvDateType.SelectedIndex = (int)_data.SearchData.DateType;
        dtpAdvDateFrom.Value = _data.SearchData.DateOne;
        dtpAdvDateTo.Value = _data.SearchData.DateTwo;
        chkAdvSize.Checked = _data.SearchData.Size;
        comboAdvSizeType.SelectedIndex = (int)_data.SearchData.SizeType;
        txtAdvSizeOne.Text = _data.SearchData.SizeOne.ToString();
        comboAdvSizeTypeOne.SelectedIndex = (int)_data.SearchData.SizeOneType;
        txtAdvSizeTwo.Text = _data.SearchData.SizeTwo.ToString();
        comboAdvSizeTypeTwo.SelectedIndex = (int)_data.SearchData.SizeTwoType;
        chkAdvHidden.Checked = _data.SearchData.HiddenFiles;
        chkAdvSystem.Checked = _data.SearchData.SystemFiles;

        // Enabled states are set after all values are loaded because they depend on Date, Size and
        // SizeType together.
        SetupChecks();
        SetupSize();
        _inSetup = false;
    }

    /// <summary>
    /// Only enables controls, and only when Size is on; the second value, its unit and "and" are
    /// enabled just for Between.
    /// </summary>
    private void SetupSizeType()
    {
        if (_data == null)
        {
            return;
        }

        if (_data.SearchData.Size)
        {
            comboAdvSizeType.Enabled = true;
            txtAdvSizeOne.Enabled = true;
            comboAdvSizeTypeOne.Enabled = true;

            bool enabled = _data.SearchData.SizeType == SizeComparison.Between;

            lblAdvSizeAnd.Enabled = enabled;
            txtAdvSizeTwo.Enabled = enabled;
            comboAdvSizeTypeTwo.Enabled = enabled;
        }
    }
    private void SetupChecks()
    {
        if (_data == null)
        {
            return;
        }

        bool enabled = _data.SearchData.Date;

        comboAdvDateType.Enabled = enabled;
        lblAdvDateFrom.Enabled = enabled;
        dtpAdvDateFrom.Enabled = enabled;
        lblAdvDateTo.Enabled = enabled;
        dtpAdvDateTo.Enabled = enabled;

        // With Size off, all size controls are disabled and SetupSizeType is skipped, since it
        // never disables the first-value controls.
        if (!_data.SearchData.Size)
        {
            comboAdvSizeType.Enabled = false;
            txtAdvSizeOne.Enabled = false;
            comboAdvSizeTypeOne.Enabled = false;
            txtAdvSizeTwo.Enabled = false;
            comboAdvSizeTypeTwo.Enabled = false;
            lblAdvSizeAnd.Enabled = false;

            return;
        }

        SetupSizeType();
    }

    private void SetupSize()
    {
        if (_data == null)
        {
            return;
        }

        if (_data.SearchData.AdditionalComplex)
        {
            TabStop = true;
            pnlComplex.Visible = true;

            // With the designer sizes this is 23 + 115 = 138, leaving the header alone at 23 when
            // collapsed.
            Height = UctrlHeader1.Height + pnlComplex.Height;
            UctrlHeader1.Maximised = true;
        }
        else
        {
            TabStop = false;
            pnlComplex.Visible = false;
            Height = UctrlHeader1.Height;
            UctrlHeader1.Maximised = false;
        }
    }

    private void GetDateType()
    {
        if(_data == null)
        {
            return;
        }

        // An unknown index, including -1 for no selection, falls back to Modified.
        _data.SearchData.DateType = comboAdvDateType.SelectedIndex switch
        {
            0 => DateField.Modified,
            1 => DateField.Created,
            2 => DateField.Accessed,
            _ => DateField.Modified,
        };
    }

    /// <summary>
    /// Runs on any field's Validated event and copies every control into SearchData at once, then
    /// reports one Modified change when a value changed.
    /// </summary>
    private void GetValues()
    {
        if (_data == null)
        {
            return;
        }

        // A serialised snapshot lets one string comparison detect a change in any field.
        string before = DataHelper.ObjectToXmlString(_data.SearchData);
        _data.SearchData.Date = chkAdvDate.Checked;
        GetDateType();
        _data.SearchData.DateOne = dtpAdvDateFrom.Value;
        _data.SearchData.DateTwo = dtpAdvDateTo.Value;
        _data.SearchData.Size = chkAdvSize.Checked;
        GetSizeType();
        // Empty or non-numeric text stores 0, so "12a" becomes 0; ten digits can exceed
        // int.MaxValue, and such text also becomes 0.
        _data.SearchData.SizeOne = ParseInt(txtAdvSizeOne.Text);
        _data.SearchData.SizeOneType = comboAdvSizeTypeOne.SelectedIndex switch
        {
            0 => SizeUnit.Byte,
            1 => SizeUnit.KiloByte,
            2 => SizeUnit.MegaByte,
            3 => SizeUnit.GigaByte,
            _ => SizeUnit.Byte,
        };
        _data.SearchData.SizeTwo = ParseInt(txtAdvSizeTwo.Text);
        _data.SearchData.SizeTwoType = comboAdvSizeTypeTwo.SelectedIndex switch
        {
            0 => SizeUnit.Byte,
            1 => SizeUnit.KiloByte,
            2 => SizeUnit.MegaByte,
            3 => SizeUnit.GigaByte,
            _ => SizeUnit.Byte,
        };
        _data.SearchData.HiddenFiles = chkAdvHidden.Checked;
        _data.SearchData.SystemFiles = chkAdvSystem.Checked;

        if (DataHelper.ObjectToXmlString(_data.SearchData) != before)
        {
            Modified?.Invoke(this);
        }
    }

    /// <summary>
    /// Unlike GetValues, this raises Modified on every user checkbox change without comparing old
    /// and new values.
    /// </summary>
    private void GetChecks()
    {
        if (_inSetup || _data == null)
        {
            return;
        }

        _data.SearchData.Date = chkAdvDate.Checked;
        _data.SearchData.Size = chkAdvSize.Checked;
        _data.SearchData.HiddenFiles = chkAdvHidden.Checked;
        _data.SearchData.SystemFiles = chkAdvSystem.Checked;
        SetupChecks();

        Modified?.Invoke(this);
    }

    private void GetSizeType()
    {
        if (_data == null)
        {
            return;
        }

        // An index of -1 or out of range maps to LessThan.
        _data.SearchData.SizeType = comboAdvSizeType.SelectedIndex switch
        {
            0 => SizeComparison.LessThan,
            1 => SizeComparison.LessThanOrEqualTo,
            2 => SizeComparison.EqualTo,
            3 => SizeComparison.Between,
            4 => SizeComparison.GreaterThanOrEqualTo,
            5 => SizeComparison.GreaterThan,
            _ => SizeComparison.LessThan,
        };

        // Refreshes enabled states so choosing Between enables the second value at once.
        SetupSizeType();
    }

    /// <summary>
    /// Returns 0 whenever int.TryParse fails.
    /// </summary>
    private static int ParseInt(string text)
    {
        if (int.TryParse(text, out int num))
        {
            return num;
        }

        return 0;
    }
}
