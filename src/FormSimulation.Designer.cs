namespace DEVS_Main_Window
{
    partial class FormSimulation
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드
        private void InitializeComponent()
        {
            this.lbProjectName = new System.Windows.Forms.Label();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.btnProjectSelection = new System.Windows.Forms.Button();
            this.grbDebug = new System.Windows.Forms.GroupBox();
            this.txtProjectPath = new System.Windows.Forms.TextBox();
            this.tabPageTransformation = new System.Windows.Forms.TabPage();
            this.grbEnbaseList = new System.Windows.Forms.GroupBox();
            this.mbaseFileGen = new System.Windows.Forms.Button();
            this.lstEnbase = new System.Windows.Forms.ListBox();
            this.btnTransform = new System.Windows.Forms.Button();
            this.tabMenu = new System.Windows.Forms.TabControl();
            this.tabPageModelTest = new System.Windows.Forms.TabPage();
            this.grbMbaseList = new System.Windows.Forms.GroupBox();
            this.lstMbase = new System.Windows.Forms.ListBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.lbMbaseList = new System.Windows.Forms.Label();
            this.tabPageSimulation = new System.Windows.Forms.TabPage();
            this.grbExeList = new System.Windows.Forms.GroupBox();
            this.chkDevsddExe = new System.Windows.Forms.CheckBox();
            this.lstExe = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colFolder = new System.Windows.Forms.ColumnHeader();
            this.ckbSimLogGen = new System.Windows.Forms.CheckBox();
            this.btnCompile = new System.Windows.Forms.Button();
            this.btnSimulate = new System.Windows.Forms.Button();
            this.grbDebug.SuspendLayout();
            this.tabPageTransformation.SuspendLayout();
            this.grbEnbaseList.SuspendLayout();
            this.tabMenu.SuspendLayout();
            this.tabPageModelTest.SuspendLayout();
            this.grbMbaseList.SuspendLayout();
            this.tabPageSimulation.SuspendLayout();
            this.grbExeList.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbProjectName
            // 
            this.lbProjectName.AutoSize = true;
            this.lbProjectName.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbProjectName.Location = new System.Drawing.Point(13, 36);
            this.lbProjectName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbProjectName.Name = "lbProjectName";
            this.lbProjectName.Size = new System.Drawing.Size(125, 16);
            this.lbProjectName.TabIndex = 3;
            this.lbProjectName.Text = "Project Name:";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Location = new System.Drawing.Point(144, 32);
            this.txtProjectName.Margin = new System.Windows.Forms.Padding(4);
            this.txtProjectName.MaximumSize = new System.Drawing.Size(180, 24);
            this.txtProjectName.MinimumSize = new System.Drawing.Size(180, 24);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.ReadOnly = true;
            this.txtProjectName.Size = new System.Drawing.Size(180, 24);
            this.txtProjectName.TabIndex = 4;
            this.txtProjectName.TextChanged += new System.EventHandler(this.txtProjectName_TextChanged);
            // 
            // btnProjectSelection
            // 
            this.btnProjectSelection.Location = new System.Drawing.Point(340, 29);
            this.btnProjectSelection.Margin = new System.Windows.Forms.Padding(4);
            this.btnProjectSelection.Name = "btnProjectSelection";
            this.btnProjectSelection.Size = new System.Drawing.Size(47, 30);
            this.btnProjectSelection.TabIndex = 7;
            this.btnProjectSelection.Text = "...";
            this.btnProjectSelection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProjectSelection.UseVisualStyleBackColor = true;
            this.btnProjectSelection.Click += new System.EventHandler(this.btModifyPath_Click);
            // 
            // grbDebug
            // 
            this.grbDebug.Controls.Add(this.txtProjectPath);
            this.grbDebug.Location = new System.Drawing.Point(13, -23);
            this.grbDebug.Name = "grbDebug";
            this.grbDebug.Size = new System.Drawing.Size(374, 46);
            this.grbDebug.TabIndex = 10;
            this.grbDebug.TabStop = false;
            this.grbDebug.Text = "Debug";
            this.grbDebug.Visible = false;
            // 
            // txtProjectPath
            // 
            this.txtProjectPath.Location = new System.Drawing.Point(7, 16);
            this.txtProjectPath.Name = "txtProjectPath";
            this.txtProjectPath.ReadOnly = true;
            this.txtProjectPath.Size = new System.Drawing.Size(361, 24);
            this.txtProjectPath.TabIndex = 12;
            // 
            // tabPageTransformation
            // 
            this.tabPageTransformation.Controls.Add(this.grbEnbaseList);
            this.tabPageTransformation.Location = new System.Drawing.Point(4, 44);
            this.tabPageTransformation.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageTransformation.Name = "tabPageTransformation";
            this.tabPageTransformation.Size = new System.Drawing.Size(363, 308);
            this.tabPageTransformation.TabIndex = 2;
            this.tabPageTransformation.Text = "Transformation";
            this.tabPageTransformation.UseVisualStyleBackColor = true;
            // 
            // grbEnbaseList
            // 
            this.grbEnbaseList.Controls.Add(this.mbaseFileGen);
            this.grbEnbaseList.Controls.Add(this.lstEnbase);
            this.grbEnbaseList.Controls.Add(this.btnTransform);
            this.grbEnbaseList.Location = new System.Drawing.Point(24, 11);
            this.grbEnbaseList.Name = "grbEnbaseList";
            this.grbEnbaseList.Size = new System.Drawing.Size(317, 280);
            this.grbEnbaseList.TabIndex = 0;
            this.grbEnbaseList.TabStop = false;
            this.grbEnbaseList.Text = "Enbase List";
            // 
            // mbaseFileGen
            // 
            this.mbaseFileGen.Location = new System.Drawing.Point(36, 241);
            this.mbaseFileGen.Name = "mbaseFileGen";
            this.mbaseFileGen.Size = new System.Drawing.Size(124, 23);
            this.mbaseFileGen.TabIndex = 12;
            this.mbaseFileGen.Text = "mbase File Gen.";
            this.mbaseFileGen.UseVisualStyleBackColor = true;
            this.mbaseFileGen.Visible = false;
            this.mbaseFileGen.Click += new System.EventHandler(this.mbaseFileGen_Click);
            // 
            // lstEnbase
            // 
            this.lstEnbase.FormattingEnabled = true;
            this.lstEnbase.ItemHeight = 15;
            this.lstEnbase.Location = new System.Drawing.Point(7, 24);
            this.lstEnbase.Name = "lstEnbase";
            this.lstEnbase.Size = new System.Drawing.Size(304, 199);
            this.lstEnbase.TabIndex = 10;
            this.lstEnbase.DoubleClick += new System.EventHandler(this.lstEnbase_DoubleClick);
            // 
            // btnTransform
            // 
            this.btnTransform.Location = new System.Drawing.Point(187, 231);
            this.btnTransform.Name = "btnTransform";
            this.btnTransform.Size = new System.Drawing.Size(124, 43);
            this.btnTransform.TabIndex = 9;
            this.btnTransform.Text = "Apply";
            this.btnTransform.UseVisualStyleBackColor = true;
            this.btnTransform.Click += new System.EventHandler(this.btnTransform_Click);
            // 
            // tabMenu
            // 
            this.tabMenu.Controls.Add(this.tabPageModelTest);
            this.tabMenu.Controls.Add(this.tabPageTransformation);
            this.tabMenu.Controls.Add(this.tabPageSimulation);
            this.tabMenu.ItemSize = new System.Drawing.Size(64, 40);
            this.tabMenu.Location = new System.Drawing.Point(16, 69);
            this.tabMenu.Margin = new System.Windows.Forms.Padding(4);
            this.tabMenu.Name = "tabMenu";
            this.tabMenu.SelectedIndex = 0;
            this.tabMenu.Size = new System.Drawing.Size(371, 356);
            this.tabMenu.TabIndex = 5;
            // 
            // tabPageModelTest
            // 
            this.tabPageModelTest.Controls.Add(this.grbMbaseList);
            this.tabPageModelTest.Controls.Add(this.lbMbaseList);
            this.tabPageModelTest.Location = new System.Drawing.Point(4, 44);
            this.tabPageModelTest.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageModelTest.Name = "tabPageModelTest";
            this.tabPageModelTest.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageModelTest.Size = new System.Drawing.Size(363, 308);
            this.tabPageModelTest.TabIndex = 0;
            this.tabPageModelTest.Text = "Atomic Model Test";
            this.tabPageModelTest.UseVisualStyleBackColor = true;
            // 
            // grbMbaseList
            // 
            this.grbMbaseList.Controls.Add(this.lstMbase);
            this.grbMbaseList.Controls.Add(this.btnTest);
            this.grbMbaseList.Location = new System.Drawing.Point(24, 11);
            this.grbMbaseList.Name = "grbMbaseList";
            this.grbMbaseList.Size = new System.Drawing.Size(317, 280);
            this.grbMbaseList.TabIndex = 1;
            this.grbMbaseList.TabStop = false;
            this.grbMbaseList.Text = "Mbase List";
            // 
            // lstMbase
            // 
            this.lstMbase.FormattingEnabled = true;
            this.lstMbase.ItemHeight = 15;
            this.lstMbase.Location = new System.Drawing.Point(7, 24);
            this.lstMbase.Name = "lstMbase";
            this.lstMbase.Size = new System.Drawing.Size(304, 199);
            this.lstMbase.TabIndex = 9;
            this.lstMbase.DoubleClick += new System.EventHandler(this.lstMbase_DoubleClick);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(187, 231);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(124, 43);
            this.btnTest.TabIndex = 8;
            this.btnTest.Text = "Apply";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lbMbaseList
            // 
            this.lbMbaseList.AutoSize = true;
            this.lbMbaseList.Location = new System.Drawing.Point(17, 16);
            this.lbMbaseList.Name = "lbMbaseList";
            this.lbMbaseList.Size = new System.Drawing.Size(0, 15);
            this.lbMbaseList.TabIndex = 0;
            // 
            // tabPageSimulation
            // 
            this.tabPageSimulation.Controls.Add(this.grbExeList);
            this.tabPageSimulation.Location = new System.Drawing.Point(4, 44);
            this.tabPageSimulation.Name = "tabPageSimulation";
            this.tabPageSimulation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSimulation.Size = new System.Drawing.Size(363, 308);
            this.tabPageSimulation.TabIndex = 3;
            this.tabPageSimulation.Text = "Simulation";
            this.tabPageSimulation.UseVisualStyleBackColor = true;
            // 
            // grbExeList
            // 
            this.grbExeList.Controls.Add(this.chkDevsddExe);
            this.grbExeList.Controls.Add(this.lstExe);
            this.grbExeList.Controls.Add(this.ckbSimLogGen);
            this.grbExeList.Controls.Add(this.btnCompile);
            this.grbExeList.Controls.Add(this.btnSimulate);
            this.grbExeList.Location = new System.Drawing.Point(24, 11);
            this.grbExeList.Name = "grbExeList";
            this.grbExeList.Size = new System.Drawing.Size(317, 280);
            this.grbExeList.TabIndex = 1;
            this.grbExeList.TabStop = false;
            this.grbExeList.Text = "Exe List";
            // 
            // chkDevsddExe
            // 
            this.chkDevsddExe.AutoSize = true;
            this.chkDevsddExe.Checked = true;
            this.chkDevsddExe.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDevsddExe.Location = new System.Drawing.Point(7, 199);
            this.chkDevsddExe.Name = "chkDevsddExe";
            this.chkDevsddExe.Size = new System.Drawing.Size(127, 19);
            this.chkDevsddExe.TabIndex = 14;
            this.chkDevsddExe.Text = "DEVS-DD Exe.";
            this.chkDevsddExe.UseVisualStyleBackColor = true;
            // 
            // lstExe
            // 
            this.lstExe.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colFolder});
            this.lstExe.HideSelection = false;
            this.lstExe.Location = new System.Drawing.Point(7, 23);
            this.lstExe.Name = "lstExe";
            this.lstExe.Size = new System.Drawing.Size(305, 170);
            this.lstExe.TabIndex = 13;
            this.lstExe.UseCompatibleStateImageBehavior = false;
            this.lstExe.View = System.Windows.Forms.View.Details;
            this.lstExe.DoubleClick += new System.EventHandler(this.lstExe_DoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 170;
            // 
            // colFolder
            // 
            this.colFolder.Text = "Directory";
            this.colFolder.Width = 120;
            // 
            // ckbSimLogGen
            // 
            this.ckbSimLogGen.AutoSize = true;
            this.ckbSimLogGen.Location = new System.Drawing.Point(150, 199);
            this.ckbSimLogGen.Name = "ckbSimLogGen";
            this.ckbSimLogGen.Size = new System.Drawing.Size(161, 19);
            this.ckbSimLogGen.TabIndex = 12;
            this.ckbSimLogGen.Text = "Sim. Log Generation";
            this.ckbSimLogGen.UseMnemonic = false;
            this.ckbSimLogGen.UseVisualStyleBackColor = true;
            // 
            // btnCompile
            // 
            this.btnCompile.Location = new System.Drawing.Point(7, 229);
            this.btnCompile.Name = "btnCompile";
            this.btnCompile.Size = new System.Drawing.Size(124, 43);
            this.btnCompile.TabIndex = 11;
            this.btnCompile.Text = "Coupled Model\r\nCompile";
            this.btnCompile.UseVisualStyleBackColor = true;
            this.btnCompile.Click += new System.EventHandler(this.btnCompile_Click);
            // 
            // btnSimulate
            // 
            this.btnSimulate.Location = new System.Drawing.Point(187, 231);
            this.btnSimulate.Name = "btnSimulate";
            this.btnSimulate.Size = new System.Drawing.Size(124, 43);
            this.btnSimulate.TabIndex = 9;
            this.btnSimulate.Text = "Simulate";
            this.btnSimulate.UseVisualStyleBackColor = true;
            this.btnSimulate.Click += new System.EventHandler(this.btnSimulate_Click);
            // 
            // FormSimulation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 438);
            this.Controls.Add(this.grbDebug);
            this.Controls.Add(this.btnProjectSelection);
            this.Controls.Add(this.tabMenu);
            this.Controls.Add(this.txtProjectName);
            this.Controls.Add(this.lbProjectName);
            this.Font = new System.Drawing.Font("굴림", 11F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormSimulation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "";
            this.Text = "Simulation";
            this.Load += new System.EventHandler(this.FormSimulation_Load);
            this.grbDebug.ResumeLayout(false);
            this.grbDebug.PerformLayout();
            this.tabPageTransformation.ResumeLayout(false);
            this.grbEnbaseList.ResumeLayout(false);
            this.tabMenu.ResumeLayout(false);
            this.tabPageModelTest.ResumeLayout(false);
            this.tabPageModelTest.PerformLayout();
            this.grbMbaseList.ResumeLayout(false);
            this.tabPageSimulation.ResumeLayout(false);
            this.grbExeList.ResumeLayout(false);
            this.grbExeList.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lbProjectName;
        private System.Windows.Forms.TextBox txtProjectName;
        private System.Windows.Forms.Button btnProjectSelection;
        private System.Windows.Forms.GroupBox grbDebug;
        private System.Windows.Forms.TextBox txtProjectPath;
        private System.Windows.Forms.TabPage tabPageTransformation;
        private System.Windows.Forms.GroupBox grbEnbaseList;
        private System.Windows.Forms.Button btnTransform;
        private System.Windows.Forms.TabControl tabMenu;
        private System.Windows.Forms.TabPage tabPageModelTest;
        private System.Windows.Forms.GroupBox grbMbaseList;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Label lbMbaseList;
        private System.Windows.Forms.ListBox lstEnbase;
        private System.Windows.Forms.ListBox lstMbase;
        private System.Windows.Forms.TabPage tabPageSimulation;
        private System.Windows.Forms.GroupBox grbExeList;
        private System.Windows.Forms.Button btnSimulate;
        private System.Windows.Forms.Button btnCompile;
        private System.Windows.Forms.CheckBox ckbSimLogGen;
        private System.Windows.Forms.ListView lstExe;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colFolder;
        private System.Windows.Forms.CheckBox chkDevsddExe;
        private System.Windows.Forms.Button mbaseFileGen;
    }
}
