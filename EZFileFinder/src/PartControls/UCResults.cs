/*
 * Splits the control's area between a file list pane and a contents pane, passes selections from
 * one to the other, and keeps the splitter layout in step with stored display settings. SetData
 * must come first: it hands the data's results to the file pane and the whole data object to the
 * contents pane, then applies the saved orientation and splitter distance. Files chosen in the
 * file pane, by its button or by a run request, are shown in the contents pane. File pane changes
 * and orientation switches are raised upward through Modified, with this control as sender.
 */
using EZFileFinder.Data;
using EZFileFinder.Options;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ResultsFiles.Data;


namespace EZFileFinder.PartControls
{
    public class UCResults : UserControl
    {

        public UCResults()
        {
            // This call is required by the designer.
            InitializeComponent();
        }

        private Data.Data _data;
        private IContainer components;
        private SplitContainer SplitContainer1;
        private ResultsFiles.UctrlResultsFiles UctrlResultsFiles1;
        private UCResultsContents UctrlResultsContents1;
        /// <summary>
        /// Raised when the file pane reports a change or the orientation switches; splitter drags
        /// do not raise it.
        /// </summary>
        public event Action<object> Modified;

        public enum EventType
        {
            ShowFile = 5,
            OptionsChanged = 6,
            StatsChanged = 7,
            Clear = 8,
            SetupSearchContents = 9,
            BuildFile = 10,
            Refresh = 51
        }

        public void SetData(Data.Data data)
        {
            _data = data;
            // Setup reads _data.Results and _data.LastDisplay, so a null argument fails there.
            Setup();
        }

        public void Clear()
        {
            UctrlResultsFiles1.Clear();
            UctrlResultsContents1.Clear();
        }

        public void AddFile(ResultFile file)
        {
            UctrlResultsFiles1.AddFile(file);
        }

        public void AddFiles(List<ResultFile> files)
        {
            UctrlResultsFiles1.AddFiles(files);
        }

        private void UctrlResultsFiles1_ButtonClicked(object sender)
        {
            List<ResultFile> selection = UctrlResultsFiles1.GetSelection();
            UctrlResultsContents1.DisplayFiles(selection);
        }

        private void UctrlResultsFiles1_Modified(object sender)
        {
            Modified?.Invoke(this);
        }

        private void UctrlResultsFiles1_RunFiles(object sender, List<ResultFile> files, Action<bool> handledCallback)
        {
            UctrlResultsContents1.DisplayFiles(files);
            // Passing true tells the file pane that the request was handled here.
            handledCallback(true);
        }

        private void UctrlResultsContents1_ChangeLayout(object sender)
        {
            // Layout events that arrive before SetData are ignored, since there are no settings to
            // read.
            if (_data == null)
            {
                return;
            }
            if (_data.LastDisplay.ResultsSplitterHorizontal)
            {
                SplitContainer1.Orientation = Orientation.Horizontal;
            }
            else
            {
                SplitContainer1.Orientation = Orientation.Vertical;
            }
            // The distance is now measured along the other axis, where it may leave no room for
            // the contents pane.
            CheckMinSplitterPos();
            Modified?.Invoke(this);
        }

        private void SplitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (_data == null)
            {
                return;
            }
            _data.LastDisplay.ResultsSplitterPos = SplitContainer1.SplitterDistance;
            // The data's own position is always updated, but the global options get it only when
            // their orientation flag matches the data's, so a distance measured along one axis is
            // not stored for the other.
            if (Options.Options.MyOptions.LastDisplay1.ResultsSplitterHorizontal == _data.LastDisplay.ResultsSplitterHorizontal)
            {
                Options.Options.MyOptions.LastDisplay1.ResultsSplitterPos = SplitContainer1.SplitterDistance;
            }
        }

        private void UCResults_Resize(object sender, EventArgs e)
        {
            CheckMinSplitterPos();
        }

        private void Setup()
        {
            UctrlResultsContents1.SetData(_data);
            UctrlResultsFiles1.SetData(_data.Results);
            UctrlResultsFiles1.SetButton(Properties.Resources.showfiles, "Show files");
            // One stored distance serves both orientations, and the clamp below adjusts it to the
            // current size.
            int splitter = _data.LastDisplay.ResultsSplitterPos;
            if (_data.LastDisplay.ResultsSplitterHorizontal)
            {
                SplitContainer1.Orientation = Orientation.Horizontal;
                SplitContainer1.SplitterDistance = splitter;
            }
            else
            {
                SplitContainer1.Orientation = Orientation.Vertical;
                SplitContainer1.SplitterDistance = splitter;
            }
            CheckMinSplitterPos();
        }

        /// <summary>
        /// Keeps the splitter at least 40 pixels from the bottom edge when horizontal, or 60 from
        /// the right edge when vertical. For example, with Height 502 and a horizontal distance of
        /// 480, 480 &gt;= 462, so the distance becomes 462.
        /// </summary>
        private void CheckMinSplitterPos()
        {
            int newSplitterPos = SplitContainer1.SplitterDistance;
            // A minimized, not-yet-laid-out or very small control is under 40 pixels high or 60
            // wide, and the clamp would then produce a negative distance, which SplitContainer
            // rejects, so the current distance is left unchanged.
            if (Height < 40 || Width < 60)
            {
                return;
            }
            if (SplitContainer1.Orientation == Orientation.Horizontal)
            {
                if (newSplitterPos >= Height - 40)
                {
                    newSplitterPos = Height - 40;
                }
            }
            else
            {
                if (newSplitterPos >= Width - 60)
                {
                    newSplitterPos = Width - 60;
                }
            }
            // The distance is reassigned even when it is unchanged.
            SplitContainer1.SplitterDistance = newSplitterPos;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // Runs in finally so the base class releases its child controls even if the
                // disposal above throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Both panes are placed and their handlers wired while layout is suspended.
        /// FixedPanel.Panel1 keeps the file pane's size on resize, so the contents pane takes up
        /// any change, and Setup replaces the 523 distance once data arrives.
        /// </summary>
        private void InitializeComponent()
        {
            SplitContainer1 = new SplitContainer();
            UctrlResultsFiles1 = new ResultsFiles.UctrlResultsFiles();
            UctrlResultsContents1 = new UCResultsContents();
            ((ISupportInitialize)SplitContainer1).BeginInit();
            SplitContainer1.Panel1.SuspendLayout();
            SplitContainer1.Panel2.SuspendLayout();
            SplitContainer1.SuspendLayout();
            SuspendLayout();
            //
            // SplitContainer1
            //
            SplitContainer1.Dock = DockStyle.Fill;
            SplitContainer1.FixedPanel = FixedPanel.Panel1;
            SplitContainer1.Location = new Point(0, 0);
            SplitContainer1.Margin = new Padding(4, 3, 4, 3);
            SplitContainer1.Name = "SplitContainer1";
            SplitContainer1.Panel1.Controls.Add(UctrlResultsFiles1);
            SplitContainer1.Panel2.Controls.Add(UctrlResultsContents1);
            SplitContainer1.Size = new Size(740, 502);
            SplitContainer1.SplitterDistance = 523;
            SplitContainer1.SplitterWidth = 5;
            SplitContainer1.TabIndex = 0;
            SplitContainer1.SplitterMoved += SplitContainer1_SplitterMoved;
            //
            // UctrlResultsFiles1
            //
            UctrlResultsFiles1.Dock = DockStyle.Fill;
            UctrlResultsFiles1.Location = new Point(0, 0);
            UctrlResultsFiles1.Margin = new Padding(5, 3, 5, 3);
            UctrlResultsFiles1.Name = "UctrlResultsFiles1";
            UctrlResultsFiles1.Size = new Size(523, 502);
            UctrlResultsFiles1.TabIndex = 0;
            UctrlResultsFiles1.Modified += UctrlResultsFiles1_Modified;
            UctrlResultsFiles1.ButtonClicked += UctrlResultsFiles1_ButtonClicked;
            UctrlResultsFiles1.RunFiles += UctrlResultsFiles1_RunFiles;
            //
            // UctrlResultsContents1
            //
            UctrlResultsContents1.Dock = DockStyle.Fill;
            UctrlResultsContents1.Location = new Point(0, 0);
            UctrlResultsContents1.Margin = new Padding(5, 3, 5, 3);
            UctrlResultsContents1.Name = "UctrlResultsContents1";
            UctrlResultsContents1.Size = new Size(212, 502);
            UctrlResultsContents1.TabIndex = 0;
            UctrlResultsContents1.ChangeLayout += UctrlResultsContents1_ChangeLayout;
            //
            // UCResults
            //
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(SplitContainer1);
            Margin = new Padding(4, 3, 4, 3);
            Name = "UCResults";
            Size = new Size(740, 502);
            Resize += UCResults_Resize;
            SplitContainer1.Panel1.ResumeLayout(false);
            SplitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)SplitContainer1).EndInit();
            SplitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
