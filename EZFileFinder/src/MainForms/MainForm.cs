/*
 * Main window that hosts search documents as tabs. One JobStatusStrip, docked at the bottom, is
 * shared by every document the window creates. Each tab switch points the strip at the newly
 * active document's JobHandler.
 */
using System;
using System.Windows.Forms;
using PelneRix.BackgroundJobHandler;
using PelneRix.TabDocumentInterface;
using EZFileFinder.Options;
using EZFileFinder.Data;

namespace EZFileFinder.MainForms
{
    public partial class MainForm : MainWindow
    {
        private readonly JobStatusStrip _jobStatusStrip;

        public MainForm()
            : base()
        {
            InitializeComponent();

            _jobStatusStrip = new JobStatusStrip();
            ToolsContainer.BottomToolStripPanel.Controls.Add(_jobStatusStrip);
        }

        private void tsmOptions_Click(object? sender, EventArgs e)
        {
            FrmOptions.Display();
        }

        protected override DocumentWindow MyCreateDocument()
        {
            // Every new document is given the shared strip.
            return new DocumentForm(_jobStatusStrip);
        }

        protected override OpenFileDialog MyOpenFileDialog
        {
            get { return openFileDialog1; }
        }

        protected override System.Windows.Forms.MenuStrip MyMenuStrip
        {
            get
            {
                // Returns the hidden menu strip that holds the Tools > Options entry for the base
                // window.
                return MenuStrip1;
            }
        }

        protected override void MyActiveTabChange(DocumentWindow documentWindow)
        {
            // A null window casts to null, so when there is no active document the strip is
            // detached from any job.
            DocumentForm documentForm = (DocumentForm)documentWindow;

            if (documentForm == null)
            {
                _jobStatusStrip.ActiveJobHandler = null;
            }
            else
            {
                _jobStatusStrip.ActiveJobHandler = documentForm.JobHandler;
            }

            base.MyActiveTabChange(documentWindow);
        }

    }
}
