/*
 * Loads Wavefront OBJ meshes into tabs of a tab strip and routes toolbar clicks and F1–F9 keys to
 * one shared mesh view. Each tab added by LoadMesh carries its MeshRecord in Tag, and the selected
 * tab decides which record the view draws and the property grid edits. The segmenter builders
 * attach a new segmenter to the current record and then refresh the grid and the view. OutputText
 * appends lines to the read-only log pane below the view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace IsolineSegmentation
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

        }

        #region 事件处理

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees these keys before the focused child
        /// control does. KeyData includes modifier keys, so Shift+F1 matches no case and is
        /// ignored. Each key mirrors one toolbar button, and F5 toggles ShowHiddenLine just as the
        /// Show/Hide Edges button does.
        /// </summary>
        private void FormMain_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.F1:
                    LoadMesh();
                    break;

                case Keys.F2:
                    meshView1.CurrentMode = MeshView.EnumOperationMode.Viewing;
                    break;

                case Keys.F3:
                    meshView1.CurrentMode = MeshView.EnumOperationMode.Picking;
                    break;

                case Keys.F4:
                    meshView1.ShowVertices = !meshView1.ShowVertices;
                    break;

                case Keys.F5:
                    meshView1.ShowHiddenLine = !meshView1.ShowHiddenLine;
                    break;

                case Keys.F6:
                    meshView1.SmoothShading = !meshView1.SmoothShading;
                    break;

                case Keys.F7:
                    meshView1.Antialiasing = !meshView1.Antialiasing;
                    break;

                case Keys.F8:
                    CreateIsolineSegmenter();
                    break;

                case Keys.F9:
                    CreateRandomWalkSegmenter();
                    break;
            }
        }

        private void toolStripButtonOpenFile_Click(object sender, EventArgs e)
        {
            LoadMesh();
        }

        private void toolStripButtonViewTool_Click(object sender, EventArgs e)
        {
            meshView1.CurrentMode = MeshView.EnumOperationMode.Viewing;
        }

        private void toolStripButtonPickTool_Click(object sender, EventArgs e)
        {
            meshView1.CurrentMode = MeshView.EnumOperationMode.Picking;
        }

        private void toolStripButtonShowHideVertices_Click(object sender, EventArgs e)
        {
            meshView1.ShowVertices = !meshView1.ShowVertices;
        }

        private void toolStripButtonShowHideEdges_Click(object sender, EventArgs e)
        {
            meshView1.ShowHiddenLine = !meshView1.ShowHiddenLine;
        }

        private void toolStripButtonSmoothShading_Click(object sender, EventArgs e)
        {
            meshView1.SmoothShading = !meshView1.SmoothShading;
        }

        /// <summary>
        /// Keeps the view and the grid in step with the selected tab. When the last tab is removed,
        /// SelectedTab is null and both are cleared.
        /// </summary>
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlMain.SelectedTab != null)
            {
                // The cast is sound for tabs made by LoadMesh, which puts a MeshRecord in the Tag
                // of every page it adds.
                MeshRecord record = (MeshRecord)tabControlMain.SelectedTab.Tag;

                meshView1.MeshRecord = record;

                propertyGrid1.SelectedObject = record;
            }
            else
            {
                meshView1.MeshRecord = null;

                propertyGrid1.SelectedObject = null;
            }
        }

        private void buttonCloseModel_Click(object sender, EventArgs e)
        {
            if (tabControlMain.SelectedTab != null)
            {
                // Closing the first of several tabs leaves the selected index at 0, so
                // SelectedIndexChanged does not fire; the view and property grid are updated here.
                tabControlMain.TabPages.Remove(tabControlMain.SelectedTab);
                tabControlMain_SelectedIndexChanged(tabControlMain, EventArgs.Empty);
            }
        }

        private void propertyGrid1_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // The segmenters' display settings are edited here, so the view shows them at once.
            meshView1.Invalidate();
        }

        /// <summary>
        /// Collapsing Panel2 of the outer splitter hides the property grid, and the view widens to
        /// fill the space.
        /// </summary>
        private void buttonShowHideRightPanel_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
        }

        /// <summary>
        /// Panel2 of the inner splitter holds the output log and its two buttons.
        /// </summary>
        private void buttonShowHideDownPanel_Click(object sender, EventArgs e)
        {
            splitContainer2.Panel2Collapsed = !splitContainer2.Panel2Collapsed;
        }

        private void buttonClearOutputText_Click(object sender, EventArgs e)
        {
            textBoxOutputText.Text = "";
        }

        private void buttonCopyOutputText_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on a null or empty string, so the copy is skipped when the
            // log is empty.
            if (!string.IsNullOrEmpty(textBoxOutputText.Text))
                Clipboard.SetText(textBoxOutputText.Text);
        }

        private void toolStripButtonAntialiasing_Click(object sender, EventArgs e)
        {
            meshView1.Antialiasing = !meshView1.Antialiasing;
        }

        private void toolStripButtonIsolineSegmentation_Click(object sender, EventArgs e)
        {
            CreateIsolineSegmenter();
        }

        private void toolStripButtonRandomWalkSegmentation_Click(object sender, EventArgs e)
        {
            CreateRandomWalkSegmenter();
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Returns the parsed mesh, or null when the dialog is cancelled; the callers shown ignore
        /// the return value. The using block closes the reader as soon as the Mesh constructor
        /// returns.
        /// </summary>
        private MyGeometry.Mesh LoadMesh()
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.FileName = "";
            openFileDlg.Filter = "Wavefront Object File (*.obj)|*.obj|All files (*.*)|*.*";
            openFileDlg.CheckFileExists = true;
            DialogResult result = openFileDlg.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                string fullname = openFileDlg.FileName;
                string shortname = Path.GetFileName(fullname);

                MyGeometry.Mesh mesh;
                using (StreamReader sr = new StreamReader(fullname))
                    mesh = new MyGeometry.Mesh(sr);

                MeshRecord record = new MeshRecord(mesh);
                record.Filename = fullname;

                // The view and grid are set directly, so they show the new record whether or not
                // selecting the tab below raises SelectedIndexChanged.
                meshView1.MeshRecord = record;
                propertyGrid1.SelectedObject = record;

                // The tab shows only the short file name, while the full path is kept in
                // record.Filename. Opening the same file twice gives two tabs, each with its own
                // record.
                TabPage tabPage = new TabPage(shortname);
                tabPage.Tag = record;
                tabControlMain.TabPages.Add(tabPage);
                tabControlMain.SelectedTab = tabPage;

                return mesh;
            }
            return null;
        }

        /// <summary>
        /// Does nothing unless the current record has a mesh. Each call builds a fresh segmenter:
        /// AlgorithmObjects grows by one each time, while IsolineSegmenter keeps only the newest
        /// one.
        /// </summary>
        private void CreateIsolineSegmenter()
        {
            if (meshView1.MeshRecord == null) return;
            if (meshView1.MeshRecord.Mesh == null) return;

            IsolineSegmenter segmenter = new IsolineSegmenter(meshView1.MeshRecord.Mesh);
            meshView1.MeshRecord.AlgorithmObjects.Add(segmenter);
            meshView1.MeshRecord.IsolineSegmenter = segmenter;
            // Refresh makes the grid re-read the record so that the new segmenter shows up in it.
            propertyGrid1.Refresh();
            meshView1.Invalidate();
        }

        /// <summary>
        /// FormInput edits the options object in place, and the segmenter is built from it only
        /// when the dialog returns OK. A Cancel leaves the record unchanged.
        /// </summary>
        private void CreateRandomWalkSegmenter()
        {
            if (meshView1.MeshRecord == null) return;
            if (meshView1.MeshRecord.Mesh == null) return;

            RandomWalkSegmenter.Options options = new RandomWalkSegmenter.Options();
            FormInput dlg = new FormInput(options);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                RandomWalkSegmenter segmenter = new RandomWalkSegmenter(meshView1.MeshRecord.Mesh, options);
                meshView1.MeshRecord.AlgorithmObjects.Add(segmenter);
                meshView1.MeshRecord.RandomWalkSegmenter = segmenter;
                propertyGrid1.Refresh();
                meshView1.Invalidate();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // on both the OK and the Cancel path.
            dlg.Dispose();
        }

        /// <summary>
        /// Public so that code outside the form can write to the log. With newLine set,
        /// Environment.NewLine is appended after s; otherwise text runs on the same line.
        /// </summary>
        public void OutputText(string s, bool newLine)
        {
            if (newLine) 
                textBoxOutputText.AppendText(s + Environment.NewLine);
            else
                textBoxOutputText.AppendText(s);
        }

        #endregion
    }
}
