namespace IsolineSegmentation
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonOpenFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonViewTool = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPickTool = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonShowHideVertices = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonShowHideEdges = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSmoothShading = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAntialiasing = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonIsolineSegmentation = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.buttonShowHideDownPanel = new System.Windows.Forms.Button();
            this.buttonShowHideRightPanel = new System.Windows.Forms.Button();
            this.buttonCloseModel = new System.Windows.Forms.Button();
            this.meshView1 = new IsolineSegmentation.MeshView();
            this.buttonCopyOutputText = new System.Windows.Forms.Button();
            this.buttonClearOutputText = new System.Windows.Forms.Button();
            this.textBoxOutputText = new System.Windows.Forms.TextBox();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.toolStripButtonRandomWalkSegmentation = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpenFile,
            this.toolStripSeparator1,
            this.toolStripButtonViewTool,
            this.toolStripButtonPickTool,
            this.toolStripSeparator2,
            this.toolStripButtonShowHideVertices,
            this.toolStripButtonShowHideEdges,
            this.toolStripButtonSmoothShading,
            this.toolStripButtonAntialiasing,
            this.toolStripSeparator3,
            this.toolStripButtonIsolineSegmentation,
            this.toolStripButtonRandomWalkSegmentation});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(624, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonOpenFile
            // 
            this.toolStripButtonOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOpenFile.Image")));
            this.toolStripButtonOpenFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpenFile.Name = "toolStripButtonOpenFile";
            this.toolStripButtonOpenFile.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonOpenFile.Text = "Open File";
            this.toolStripButtonOpenFile.Click += new System.EventHandler(this.toolStripButtonOpenFile_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonViewTool
            // 
            this.toolStripButtonViewTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonViewTool.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonViewTool.Image")));
            this.toolStripButtonViewTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonViewTool.Name = "toolStripButtonViewTool";
            this.toolStripButtonViewTool.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonViewTool.Text = "View Tool";
            this.toolStripButtonViewTool.Click += new System.EventHandler(this.toolStripButtonViewTool_Click);
            // 
            // toolStripButtonPickTool
            // 
            this.toolStripButtonPickTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPickTool.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPickTool.Image")));
            this.toolStripButtonPickTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPickTool.Name = "toolStripButtonPickTool";
            this.toolStripButtonPickTool.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPickTool.Text = "Pick Tool";
            this.toolStripButtonPickTool.Click += new System.EventHandler(this.toolStripButtonPickTool_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonShowHideVertices
            // 
            this.toolStripButtonShowHideVertices.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowHideVertices.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonShowHideVertices.Image")));
            this.toolStripButtonShowHideVertices.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShowHideVertices.Name = "toolStripButtonShowHideVertices";
            this.toolStripButtonShowHideVertices.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonShowHideVertices.Text = "Show/Hide Vertices";
            this.toolStripButtonShowHideVertices.Click += new System.EventHandler(this.toolStripButtonShowHideVertices_Click);
            // 
            // toolStripButtonShowHideEdges
            // 
            this.toolStripButtonShowHideEdges.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowHideEdges.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonShowHideEdges.Image")));
            this.toolStripButtonShowHideEdges.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShowHideEdges.Name = "toolStripButtonShowHideEdges";
            this.toolStripButtonShowHideEdges.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonShowHideEdges.Text = "Show/Hide Edges";
            this.toolStripButtonShowHideEdges.Click += new System.EventHandler(this.toolStripButtonShowHideEdges_Click);
            // 
            // toolStripButtonSmoothShading
            // 
            this.toolStripButtonSmoothShading.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSmoothShading.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSmoothShading.Image")));
            this.toolStripButtonSmoothShading.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSmoothShading.Name = "toolStripButtonSmoothShading";
            this.toolStripButtonSmoothShading.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSmoothShading.Text = "Enable/Disable Smooth Shading";
            this.toolStripButtonSmoothShading.Click += new System.EventHandler(this.toolStripButtonSmoothShading_Click);
            // 
            // toolStripButtonAntialiasing
            // 
            this.toolStripButtonAntialiasing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAntialiasing.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAntialiasing.Image")));
            this.toolStripButtonAntialiasing.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAntialiasing.Name = "toolStripButtonAntialiasing";
            this.toolStripButtonAntialiasing.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAntialiasing.Text = "Enable/Disable Antialiasing";
            this.toolStripButtonAntialiasing.Click += new System.EventHandler(this.toolStripButtonAntialiasing_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonIsolineSegmentation
            // 
            this.toolStripButtonIsolineSegmentation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonIsolineSegmentation.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonIsolineSegmentation.Image")));
            this.toolStripButtonIsolineSegmentation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonIsolineSegmentation.Name = "toolStripButtonIsolineSegmentation";
            this.toolStripButtonIsolineSegmentation.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonIsolineSegmentation.Text = "Isoline Segmentation";
            this.toolStripButtonIsolineSegmentation.Click += new System.EventHandler(this.toolStripButtonIsolineSegmentation_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1.Controls.Add(this.tabControlMain);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.propertyGrid1);
            this.splitContainer1.Size = new System.Drawing.Size(624, 337);
            this.splitContainer1.SplitterDistance = 459;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 26);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.buttonShowHideDownPanel);
            this.splitContainer2.Panel1.Controls.Add(this.buttonShowHideRightPanel);
            this.splitContainer2.Panel1.Controls.Add(this.buttonCloseModel);
            this.splitContainer2.Panel1.Controls.Add(this.meshView1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.buttonCopyOutputText);
            this.splitContainer2.Panel2.Controls.Add(this.buttonClearOutputText);
            this.splitContainer2.Panel2.Controls.Add(this.textBoxOutputText);
            this.splitContainer2.Size = new System.Drawing.Size(459, 311);
            this.splitContainer2.SplitterDistance = 239;
            this.splitContainer2.TabIndex = 4;
            // 
            // buttonShowHideDownPanel
            // 
            this.buttonShowHideDownPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowHideDownPanel.Image = ((System.Drawing.Image)(resources.GetObject("buttonShowHideDownPanel.Image")));
            this.buttonShowHideDownPanel.Location = new System.Drawing.Point(432, 213);
            this.buttonShowHideDownPanel.Name = "buttonShowHideDownPanel";
            this.buttonShowHideDownPanel.Size = new System.Drawing.Size(24, 23);
            this.buttonShowHideDownPanel.TabIndex = 4;
            this.buttonShowHideDownPanel.UseVisualStyleBackColor = true;
            this.buttonShowHideDownPanel.Click += new System.EventHandler(this.buttonShowHideDownPanel_Click);
            // 
            // buttonShowHideRightPanel
            // 
            this.buttonShowHideRightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowHideRightPanel.Image = ((System.Drawing.Image)(resources.GetObject("buttonShowHideRightPanel.Image")));
            this.buttonShowHideRightPanel.Location = new System.Drawing.Point(432, 3);
            this.buttonShowHideRightPanel.Name = "buttonShowHideRightPanel";
            this.buttonShowHideRightPanel.Size = new System.Drawing.Size(24, 23);
            this.buttonShowHideRightPanel.TabIndex = 0;
            this.buttonShowHideRightPanel.UseVisualStyleBackColor = true;
            this.buttonShowHideRightPanel.Click += new System.EventHandler(this.buttonShowHideRightPanel_Click);
            // 
            // buttonCloseModel
            // 
            this.buttonCloseModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCloseModel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCloseModel.Image")));
            this.buttonCloseModel.Location = new System.Drawing.Point(406, 3);
            this.buttonCloseModel.Name = "buttonCloseModel";
            this.buttonCloseModel.Size = new System.Drawing.Size(24, 23);
            this.buttonCloseModel.TabIndex = 2;
            this.buttonCloseModel.UseVisualStyleBackColor = true;
            this.buttonCloseModel.Click += new System.EventHandler(this.buttonCloseModel_Click);
            // 
            // meshView1
            // 
            this.meshView1.AccumBits = ((byte)(0));
            this.meshView1.Antialiasing = true;
            this.meshView1.AutoCheckErrors = false;
            this.meshView1.AutoFinish = false;
            this.meshView1.AutoMakeCurrent = true;
            this.meshView1.AutoSwapBuffers = true;
            this.meshView1.BackColor = System.Drawing.SystemColors.Control;
            this.meshView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.meshView1.ColorBits = ((byte)(32));
            this.meshView1.CurrentMode = IsolineSegmentation.MeshView.EnumOperationMode.Viewing;
            this.meshView1.DepthBits = ((byte)(16));
            this.meshView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.meshView1.Location = new System.Drawing.Point(0, 0);
            this.meshView1.MeshRecord = null;
            this.meshView1.Name = "meshView1";
            this.meshView1.ShowHiddenLine = false;
            this.meshView1.ShowVertices = false;
            this.meshView1.Size = new System.Drawing.Size(459, 239);
            this.meshView1.SmoothShading = true;
            this.meshView1.StencilBits = ((byte)(0));
            this.meshView1.TabIndex = 3;
            // 
            // buttonCopyOutputText
            // 
            this.buttonCopyOutputText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCopyOutputText.Location = new System.Drawing.Point(258, 42);
            this.buttonCopyOutputText.Name = "buttonCopyOutputText";
            this.buttonCopyOutputText.Size = new System.Drawing.Size(107, 23);
            this.buttonCopyOutputText.TabIndex = 2;
            this.buttonCopyOutputText.Text = "Copy To Clipboard";
            this.buttonCopyOutputText.UseVisualStyleBackColor = true;
            this.buttonCopyOutputText.Click += new System.EventHandler(this.buttonCopyOutputText_Click);
            // 
            // buttonClearOutputText
            // 
            this.buttonClearOutputText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearOutputText.Location = new System.Drawing.Point(371, 42);
            this.buttonClearOutputText.Name = "buttonClearOutputText";
            this.buttonClearOutputText.Size = new System.Drawing.Size(66, 23);
            this.buttonClearOutputText.TabIndex = 1;
            this.buttonClearOutputText.Text = "Clear";
            this.buttonClearOutputText.UseVisualStyleBackColor = true;
            this.buttonClearOutputText.Click += new System.EventHandler(this.buttonClearOutputText_Click);
            // 
            // textBoxOutputText
            // 
            this.textBoxOutputText.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxOutputText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxOutputText.Location = new System.Drawing.Point(0, 0);
            this.textBoxOutputText.Multiline = true;
            this.textBoxOutputText.Name = "textBoxOutputText";
            this.textBoxOutputText.ReadOnly = true;
            this.textBoxOutputText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxOutputText.Size = new System.Drawing.Size(459, 68);
            this.textBoxOutputText.TabIndex = 0;
            // 
            // tabControlMain
            // 
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(459, 26);
            this.tabControlMain.TabIndex = 1;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(161, 337);
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // toolStripButtonRandomWalkSegmentation
            // 
            this.toolStripButtonRandomWalkSegmentation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRandomWalkSegmentation.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRandomWalkSegmentation.Image")));
            this.toolStripButtonRandomWalkSegmentation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRandomWalkSegmentation.Name = "toolStripButtonRandomWalkSegmentation";
            this.toolStripButtonRandomWalkSegmentation.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRandomWalkSegmentation.Text = "Random Walk Segmentation";
            this.toolStripButtonRandomWalkSegmentation.Click += new System.EventHandler(this.toolStripButtonRandomWalkSegmentation_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 362);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Name = "FormMain";
            this.Text = "Isoline Segmentation";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.FormMain_PreviewKeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpenFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonViewTool;
        private System.Windows.Forms.ToolStripButton toolStripButtonPickTool;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button buttonShowHideRightPanel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowHideVertices;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowHideEdges;
        private System.Windows.Forms.ToolStripButton toolStripButtonSmoothShading;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.Button buttonCloseModel;
        private MeshView meshView1;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TextBox textBoxOutputText;
        private System.Windows.Forms.Button buttonShowHideDownPanel;
        private System.Windows.Forms.ToolStripButton toolStripButtonAntialiasing;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonIsolineSegmentation;
        private System.Windows.Forms.Button buttonCopyOutputText;
        private System.Windows.Forms.Button buttonClearOutputText;
        private System.Windows.Forms.ToolStripButton toolStripButtonRandomWalkSegmentation;

    }
}
