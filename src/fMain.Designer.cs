namespace MeshWorkshopGL
{
    partial class fMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            this.openGLControl1 = new SharpGL.OpenGLControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.workingIndicator = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.grpobjs = new System.Windows.Forms.GroupBox();
            this.l_endpoint = new System.Windows.Forms.Label();
            this.l_startpoint = new System.Windows.Forms.Label();
            this.l_EndFace = new System.Windows.Forms.Label();
            this.l_startface = new System.Windows.Forms.Label();
            this.cImportObj = new System.Windows.Forms.Button();
            this.t_objsparams = new System.Windows.Forms.TreeView();
            this.c_ExportObj = new System.Windows.Forms.Button();
            this.l_pnts = new System.Windows.Forms.Label();
            this.l_facs = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstObjs = new System.Windows.Forms.ListBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openObjs0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveObjs0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OFD = new System.Windows.Forms.OpenFileDialog();
            this.SFD = new System.Windows.Forms.SaveFileDialog();
            this.ss_importstats = new System.Windows.Forms.StatusStrip();
            this.l_progstatusindicator = new System.Windows.Forms.ToolStripStatusLabel();
            this.fileactionprogress = new System.Windows.Forms.ToolStripProgressBar();
            this.grpfacs = new System.Windows.Forms.GroupBox();
            this.t_facegeneral = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.c_updateface = new System.Windows.Forms.Button();
            this.t_faceflags = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.t_facedrawmod = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.t_faceconstructflag = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.t_facebucketadj = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.huhToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.openGLControl1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.workingIndicator.SuspendLayout();
            this.grpobjs.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.ss_importstats.SuspendLayout();
            this.grpfacs.SuspendLayout();
            this.SuspendLayout();
            // 
            // openGLControl1
            // 
            this.openGLControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.openGLControl1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.openGLControl1.DrawFPS = false;
            this.openGLControl1.FrameRate = 28;
            this.openGLControl1.Location = new System.Drawing.Point(6, 19);
            this.openGLControl1.Name = "openGLControl1";
            this.openGLControl1.OpenGLVersion = SharpGL.Version.OpenGLVersion.OpenGL2_1;
            this.openGLControl1.RenderContextType = SharpGL.RenderContextType.DIBSection;
            this.openGLControl1.RenderTrigger = SharpGL.RenderTrigger.TimerBased;
            this.openGLControl1.Size = new System.Drawing.Size(386, 373);
            this.openGLControl1.TabIndex = 0;
            this.openGLControl1.OpenGLInitialized += new System.EventHandler(this.openGLControl1_OpenGLInitialized);
            this.openGLControl1.OpenGLDraw += new SharpGL.RenderEventHandler(this.openGLControl1_OpenGLDraw);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.workingIndicator);
            this.groupBox2.Controls.Add(this.openGLControl1);
            this.groupBox2.Location = new System.Drawing.Point(569, 32);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(398, 398);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Preview";
            // 
            // workingIndicator
            // 
            this.workingIndicator.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.workingIndicator.Controls.Add(this.label1);
            this.workingIndicator.Location = new System.Drawing.Point(109, 147);
            this.workingIndicator.Name = "workingIndicator";
            this.workingIndicator.Size = new System.Drawing.Size(200, 100);
            this.workingIndicator.TabIndex = 13;
            this.workingIndicator.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(73, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Working..";
            // 
            // grpobjs
            // 
            this.grpobjs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpobjs.Controls.Add(this.l_endpoint);
            this.grpobjs.Controls.Add(this.l_startpoint);
            this.grpobjs.Controls.Add(this.l_EndFace);
            this.grpobjs.Controls.Add(this.l_startface);
            this.grpobjs.Controls.Add(this.cImportObj);
            this.grpobjs.Controls.Add(this.t_objsparams);
            this.grpobjs.Controls.Add(this.c_ExportObj);
            this.grpobjs.Controls.Add(this.l_pnts);
            this.grpobjs.Controls.Add(this.l_facs);
            this.grpobjs.Location = new System.Drawing.Point(193, 30);
            this.grpobjs.Name = "grpobjs";
            this.grpobjs.Size = new System.Drawing.Size(192, 476);
            this.grpobjs.TabIndex = 7;
            this.grpobjs.TabStop = false;
            this.grpobjs.Text = "Object Specs";
            // 
            // l_endpoint
            // 
            this.l_endpoint.AutoSize = true;
            this.l_endpoint.Location = new System.Drawing.Point(108, 97);
            this.l_endpoint.Name = "l_endpoint";
            this.l_endpoint.Size = new System.Drawing.Size(65, 13);
            this.l_endpoint.TabIndex = 12;
            this.l_endpoint.Text = "End Point: 0";
            // 
            // l_startpoint
            // 
            this.l_startpoint.AutoSize = true;
            this.l_startpoint.Location = new System.Drawing.Point(108, 75);
            this.l_startpoint.Name = "l_startpoint";
            this.l_startpoint.Size = new System.Drawing.Size(68, 13);
            this.l_startpoint.TabIndex = 11;
            this.l_startpoint.Text = "Start Point: 0";
            // 
            // l_EndFace
            // 
            this.l_EndFace.AutoSize = true;
            this.l_EndFace.Location = new System.Drawing.Point(6, 97);
            this.l_EndFace.Name = "l_EndFace";
            this.l_EndFace.Size = new System.Drawing.Size(65, 13);
            this.l_EndFace.TabIndex = 10;
            this.l_EndFace.Text = "End Face: 0";
            // 
            // l_startface
            // 
            this.l_startface.AutoSize = true;
            this.l_startface.Location = new System.Drawing.Point(6, 75);
            this.l_startface.Name = "l_startface";
            this.l_startface.Size = new System.Drawing.Size(68, 13);
            this.l_startface.TabIndex = 9;
            this.l_startface.Text = "Start Face: 0";
            // 
            // cImportObj
            // 
            this.cImportObj.Location = new System.Drawing.Point(111, 48);
            this.cImportObj.Name = "cImportObj";
            this.cImportObj.Size = new System.Drawing.Size(75, 23);
            this.cImportObj.TabIndex = 8;
            this.cImportObj.Text = "Import";
            this.cImportObj.UseVisualStyleBackColor = true;
            this.cImportObj.Click += new System.EventHandler(this.cImportObj_Click);
            // 
            // t_objsparams
            // 
            this.t_objsparams.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.t_objsparams.Location = new System.Drawing.Point(6, 113);
            this.t_objsparams.Name = "t_objsparams";
            this.t_objsparams.Size = new System.Drawing.Size(180, 351);
            this.t_objsparams.TabIndex = 7;
            this.t_objsparams.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.t_objsparams_AfterSelect);
            // 
            // c_ExportObj
            // 
            this.c_ExportObj.Location = new System.Drawing.Point(111, 17);
            this.c_ExportObj.Name = "c_ExportObj";
            this.c_ExportObj.Size = new System.Drawing.Size(75, 23);
            this.c_ExportObj.TabIndex = 2;
            this.c_ExportObj.Text = "Export";
            this.c_ExportObj.UseVisualStyleBackColor = true;
            this.c_ExportObj.Click += new System.EventHandler(this.c_ExportObj_Click);
            // 
            // l_pnts
            // 
            this.l_pnts.AutoSize = true;
            this.l_pnts.Location = new System.Drawing.Point(6, 53);
            this.l_pnts.Name = "l_pnts";
            this.l_pnts.Size = new System.Drawing.Size(80, 13);
            this.l_pnts.TabIndex = 1;
            this.l_pnts.Text = "Vertex Count: 0";
            // 
            // l_facs
            // 
            this.l_facs.AutoSize = true;
            this.l_facs.Location = new System.Drawing.Point(6, 31);
            this.l_facs.Name = "l_facs";
            this.l_facs.Size = new System.Drawing.Size(74, 13);
            this.l_facs.TabIndex = 0;
            this.l_facs.Text = "Face Count: 0";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.lstObjs);
            this.groupBox1.Location = new System.Drawing.Point(12, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(175, 476);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Object List";
            // 
            // lstObjs
            // 
            this.lstObjs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstObjs.FormattingEnabled = true;
            this.lstObjs.Location = new System.Drawing.Point(6, 17);
            this.lstObjs.Name = "lstObjs";
            this.lstObjs.Size = new System.Drawing.Size(161, 446);
            this.lstObjs.TabIndex = 0;
            this.lstObjs.SelectedIndexChanged += new System.EventHandler(this.lstObjs_SelectedIndexChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(979, 24);
            this.menuStrip1.TabIndex = 8;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openObjs0ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.saveObjs0ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exportToolStripMenuItem,
            this.exportAllToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openObjs0ToolStripMenuItem
            // 
            this.openObjs0ToolStripMenuItem.Name = "openObjs0ToolStripMenuItem";
            this.openObjs0ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.openObjs0ToolStripMenuItem.Text = "Open Objs0";
            this.openObjs0ToolStripMenuItem.Click += new System.EventHandler(this.openObjs0ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // saveObjs0ToolStripMenuItem
            // 
            this.saveObjs0ToolStripMenuItem.Name = "saveObjs0ToolStripMenuItem";
            this.saveObjs0ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveObjs0ToolStripMenuItem.Text = "Save Objs0";
            this.saveObjs0ToolStripMenuItem.Click += new System.EventHandler(this.saveObjs0ToolStripMenuItem_Click);
            // 
            // OFD
            // 
            this.OFD.Filter = "Objs Files|objs0*.dat";
            this.OFD.FileOk += new System.ComponentModel.CancelEventHandler(this.OFD_FileOk);
            // 
            // SFD
            // 
            this.SFD.Filter = "Wavefront OBJ|*.obj";
            this.SFD.FileOk += new System.ComponentModel.CancelEventHandler(this.SFD_FileOk);
            // 
            // ss_importstats
            // 
            this.ss_importstats.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.l_progstatusindicator,
            this.fileactionprogress});
            this.ss_importstats.Location = new System.Drawing.Point(0, 519);
            this.ss_importstats.Name = "ss_importstats";
            this.ss_importstats.Size = new System.Drawing.Size(979, 22);
            this.ss_importstats.TabIndex = 9;
            this.ss_importstats.Text = "statusStrip1";
            // 
            // l_progstatusindicator
            // 
            this.l_progstatusindicator.AutoSize = false;
            this.l_progstatusindicator.Name = "l_progstatusindicator";
            this.l_progstatusindicator.Size = new System.Drawing.Size(242, 17);
            this.l_progstatusindicator.Text = "Ready.";
            this.l_progstatusindicator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fileactionprogress
            // 
            this.fileactionprogress.Maximum = 5;
            this.fileactionprogress.Name = "fileactionprogress";
            this.fileactionprogress.Size = new System.Drawing.Size(100, 16);
            this.fileactionprogress.Visible = false;
            // 
            // grpfacs
            // 
            this.grpfacs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpfacs.Controls.Add(this.t_facebucketadj);
            this.grpfacs.Controls.Add(this.label6);
            this.grpfacs.Controls.Add(this.t_facegeneral);
            this.grpfacs.Controls.Add(this.label5);
            this.grpfacs.Controls.Add(this.c_updateface);
            this.grpfacs.Controls.Add(this.t_faceflags);
            this.grpfacs.Controls.Add(this.label4);
            this.grpfacs.Controls.Add(this.t_facedrawmod);
            this.grpfacs.Controls.Add(this.label3);
            this.grpfacs.Controls.Add(this.t_faceconstructflag);
            this.grpfacs.Controls.Add(this.label2);
            this.grpfacs.Location = new System.Drawing.Point(391, 32);
            this.grpfacs.Name = "grpfacs";
            this.grpfacs.Size = new System.Drawing.Size(172, 474);
            this.grpfacs.TabIndex = 13;
            this.grpfacs.TabStop = false;
            this.grpfacs.Text = "Face Properties";
            // 
            // t_facegeneral
            // 
            this.t_facegeneral.Location = new System.Drawing.Point(25, 217);
            this.t_facegeneral.Name = "t_facegeneral";
            this.t_facegeneral.Size = new System.Drawing.Size(100, 20);
            this.t_facegeneral.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 201);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "General";
            // 
            // c_updateface
            // 
            this.c_updateface.Location = new System.Drawing.Point(36, 338);
            this.c_updateface.Name = "c_updateface";
            this.c_updateface.Size = new System.Drawing.Size(75, 23);
            this.c_updateface.TabIndex = 6;
            this.c_updateface.Text = "Update";
            this.c_updateface.UseVisualStyleBackColor = true;
            this.c_updateface.Click += new System.EventHandler(this.c_updateface_Click);
            // 
            // t_faceflags
            // 
            this.t_faceflags.Location = new System.Drawing.Point(25, 163);
            this.t_faceflags.Name = "t_faceflags";
            this.t_faceflags.Size = new System.Drawing.Size(100, 20);
            this.t_faceflags.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Flags";
            // 
            // t_facedrawmod
            // 
            this.t_facedrawmod.Location = new System.Drawing.Point(25, 109);
            this.t_facedrawmod.Name = "t_facedrawmod";
            this.t_facedrawmod.Size = new System.Drawing.Size(100, 20);
            this.t_facedrawmod.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Draw Mode";
            // 
            // t_faceconstructflag
            // 
            this.t_faceconstructflag.Location = new System.Drawing.Point(25, 59);
            this.t_faceconstructflag.Name = "t_faceconstructflag";
            this.t_faceconstructflag.Size = new System.Drawing.Size(100, 20);
            this.t_faceconstructflag.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Construction Flag";
            // 
            // t_facebucketadj
            // 
            this.t_facebucketadj.Location = new System.Drawing.Point(25, 269);
            this.t_facebucketadj.Name = "t_facebucketadj";
            this.t_facebucketadj.Size = new System.Drawing.Size(100, 20);
            this.t_facebucketadj.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 253);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "Bucket Adj";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.huhToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // huhToolStripMenuItem
            // 
            this.huhToolStripMenuItem.Name = "huhToolStripMenuItem";
            this.huhToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.huhToolStripMenuItem.Text = "Huh?";
            this.huhToolStripMenuItem.Click += new System.EventHandler(this.huhToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(149, 6);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // exportAllToolStripMenuItem
            // 
            this.exportAllToolStripMenuItem.Name = "exportAllToolStripMenuItem";
            this.exportAllToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exportAllToolStripMenuItem.Text = "Export All";
            this.exportAllToolStripMenuItem.Click += new System.EventHandler(this.exportAllToolStripMenuItem_Click);
            // 
            // fMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(979, 541);
            this.Controls.Add(this.grpfacs);
            this.Controls.Add(this.ss_importstats);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.grpobjs);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fMain";
            this.Text = "Mesh Workshop - Sample Studio";
            this.Resize += new System.EventHandler(this.fMain_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.openGLControl1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.workingIndicator.ResumeLayout(false);
            this.workingIndicator.PerformLayout();
            this.grpobjs.ResumeLayout(false);
            this.grpobjs.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ss_importstats.ResumeLayout(false);
            this.ss_importstats.PerformLayout();
            this.grpfacs.ResumeLayout(false);
            this.grpfacs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SharpGL.OpenGLControl openGLControl1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox grpobjs;
        private System.Windows.Forms.Button c_ExportObj;
        private System.Windows.Forms.Label l_pnts;
        private System.Windows.Forms.Label l_facs;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openObjs0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveObjs0ToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog OFD;
        private System.Windows.Forms.SaveFileDialog SFD;
        public System.Windows.Forms.ListBox lstObjs;
        private System.Windows.Forms.Button cImportObj;
        private System.Windows.Forms.Label l_endpoint;
        private System.Windows.Forms.Label l_startpoint;
        private System.Windows.Forms.Label l_EndFace;
        private System.Windows.Forms.Label l_startface;
        public System.Windows.Forms.TreeView t_objsparams;
        public System.Windows.Forms.StatusStrip ss_importstats;
        public System.Windows.Forms.ToolStripProgressBar fileactionprogress;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Panel workingIndicator;
        public System.Windows.Forms.ToolStripStatusLabel l_progstatusindicator;
        private System.Windows.Forms.GroupBox grpfacs;
        private System.Windows.Forms.Button c_updateface;
        private System.Windows.Forms.TextBox t_faceflags;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox t_facedrawmod;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox t_faceconstructflag;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox t_facegeneral;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox t_facebucketadj;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem huhToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportAllToolStripMenuItem;

    }
}
