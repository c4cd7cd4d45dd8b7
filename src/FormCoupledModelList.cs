/*
 * Lets the user pick a coupled model from the mbase folder and build it into an executable. The
 * constructor clears the list and rebuilds the shared file table. It does this by scanning every
 * file in that folder and classifying each one by extension and by marker strings in its text. It
 * then lists the names of headers classified as coupled models. Choosing an entry generates the
 * main, header and source files, collects the model's required .cpp files by following its ".m"
 * includes, compiles them through Command, and closes the form with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Linq;


namespace DEVS_Main_Window
{
    public class FormCoupledModelList : Form
    {
        /// <summary>
        /// Static, so every instance shares it; each constructor clears and refills it, keyed by
        /// full file name with extension, which stays unique within one folder.
        /// </summary>
        private static Dictionary<string, FileInform> mbaseDic = new Dictionary<string, FileInform>();
        ListBox lstCoupledModel;
        Button btnApply;
        Label lbCoupledModelList;
        System.ComponentModel.IContainer components = null;

        public FormCoupledModelList()
        {
            InitializeComponent();
            RemoveListBox();
            SetMbaseDic();
            SetListBox();
        }

        void RemoveListBox()
        {
            lstCoupledModel.Items.Clear();
        }

        void SetMbaseDic()
        {
            mbaseDic.Clear();
            ConstVars cVar = new ConstVars();
            string mbaseFolder = cVar.GetPath(ConstVars.folder.mbase);
            DirectoryInfo mbaseDirectory = new DirectoryInfo(mbaseFolder);
            FileInfo[] mbaseFiles = mbaseDirectory.GetFiles();
            // An empty folder leaves the table empty and the list box blank.
            if (mbaseFiles.Length == 0)
            {
                return;
            }

            for (int i = 0; i < mbaseFiles.Length; i++)
            {
                String fileName = mbaseFiles[i].Name;
                FileInform fInfo = GetFileInfo(fileName);
                mbaseDic.Add(fileName, fInfo);
            }
        }

        FileInform GetFileInfo(string fileName)
        {
            FileInform inform = new FileInform();
            // Tests run in this order on substrings anywhere in the name; a name matching none
            // keeps the default extension and type, and only header and source files are opened to
            // read their type.
            if (fileName.Contains(".h"))
            {
                inform.Ext = FileInform.extensionName.header;
                inform.Type = GetModelType(fileName);
            }
            else if (fileName.Contains(".cpp"))
            {
                inform.Ext = FileInform.extensionName.source;
                inform.Type = GetModelType(fileName);
            }
            else if (fileName.Contains(".exe")) { inform.Ext = FileInform.extensionName.exeCoupled; }

            // Strips only the model suffixes, so "Tank.m.h" and "Tank.m.cpp" both become "Tank",
            // while other names keep their extension.
            fileName = fileName.Replace(".m.h", "");
            fileName = fileName.Replace(".m.cpp", "");
            inform.Name = fileName;
            return inform;
        }
        FileInform.modelType GetModelType(string fileName)
        {
            ConstVars cVar = new ConstVars();
            string mbaseFile = cVar.GetPath(ConstVars.folder.mbase) + @"\" + fileName;
            string[] lines = File.ReadAllLines(mbaseFile);
            int line_count = lines.Length;
            if (line_count != 0)
            {
                // Returns on the first line holding any marker; atomic markers are tested first,
                // so a line holding both kinds counts as atomic. An empty file or one with no
                // marker gives na.
                for (int i = 0; i < line_count; i++)
                {
                    if (lines[i].Contains(ConstVars.sourceAtomicModels)) { return FileInform.modelType.atomicModel; }
                    else if (lines[i].Contains(ConstVars.sourceIntTransFunc)) { return FileInform.modelType.atomicModel; }

                    else if (lines[i].Contains(ConstVars.sourceDigraphModels)) { return FileInform.modelType.coupledModel; }
                    else if (lines[i].Contains(ConstVars.sourceAddCoupling)) { return FileInform.modelType.coupledModel; }
                }
            }
            return FileInform.modelType.na;
        }
        void SetListBox()
        {
            for (int i = 0; i < mbaseDic.Count; i++)
            {
                FileInform fileInfo = mbaseDic.Values.ToList()[i];
                // Only coupled-model headers are listed, so each model appears once even though
                // its .cpp source is in the table too.
                if (fileInfo.Ext == FileInform.extensionName.header && fileInfo.Type == FileInform.modelType.coupledModel)
                {
                    lstCoupledModel.Items.Add(fileInfo.Name);
                }
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            ExecuteCoupledModel();
        }

        private void lstCoupledModel_DoubleClick(object sender, EventArgs e)
        {
            ExecuteCoupledModel();
        }

        private void ExecuteCoupledModel()
        {
            int Index = lstCoupledModel.SelectedIndex;
            // With nothing selected the form shows a message and stays open.
            if (Index == -1)
            {
                MessageBox.Show(Messages.ErrorAllTab_01);
                return;
            }

            string simulationModelName = (string)lstCoupledModel.Items[Index];

            // target model compiling
            CompileCoupledModel(simulationModelName);

            // The compile result is not checked; the form closes with OK whether or not the build
            // produced an executable.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        bool CompileCoupledModel(string mbaseFile)
        {
            // Each generated text is written with MakeFile before MoveFile relocates it, and the
            // required source list is gathered only after the mbase header and source are
            // generated.
            WriteSource ws = new WriteSource(mbaseFile);

            //1. Model main source make
            string strFileMain = ws.WriteCoupledModelMainCpp();
            ws.MakeFile(WriteSource.fileType.CoupledModelMainCpp, strFileMain);
            ws.MoveFile(WriteSource.fileType.CoupledModelMainCpp);
            List<string> newSrcList = new List<string>(); // .cpp file list of target model
            List<string> finalSrcList = new List<string>(); // 타겟 중비 .cpp 파일 리스트로 변경
            //Mbase File Header
            string strHeadFile = ws.WriteMbaseHeader(newSrcList);
            ws.MakeFile(WriteSource.fileType.MbaseHeader, strHeadFile);
            ws.MoveFile(WriteSource.fileType.MbaseHeader);

            string strSourceFile = ws.WriteMbaseCpp(newSrcList);
            ws.MakeFile(WriteSource.fileType.MbaseCpp, strSourceFile);
            ws.MoveFile(WriteSource.fileType.MbaseCpp);


            // newSrcList is replaced here by every .cpp in the folder; reqfile copies into
            // finalSrcList only those reached from the selected model, and only that list is
            // compiled.
            MbaseFile mbFiles = new MbaseFile();
            // .cpp 파일 리스트
            newSrcList = mbFiles.GetMbaseFileList(FileInform.extensionName.source);
            // .cpp 파일 리스트의 파일 중 타겟 모델에 포함된 필요한 파일만 찾기
            reqfile(mbaseFile, ref newSrcList, ref finalSrcList);

            Command command = new Command(mbaseFile);
            command.OpenCmd();

            string strCompileErrors = command.CompileCoupledModel(finalSrcList);

            command.DeleteObjFiles();
            if (command.MoveExecutableFile(Command.compileMode.coupledModel, strCompileErrors)) return true;
            else return false;

        }

        /// <summary>
        /// Adds "&lt;NAME&gt;.m.cpp" with the name upper-cased, then recurses into each ".m" header
        /// this model's header includes. A name missing from a non-empty reqlist returns false
        /// without descending; an empty reqlist skips the check. A submodel included twice is
        /// added once. Callers read finlist, not the return value.
        /// </summary>
        bool reqfile(string fileName, ref List<string> reqlist, ref List<string> finlist)
        {
            // Matching uses the upper-cased model name, so "Tank" looks for "TANK.m.cpp"; if the
            // last entry also fails, the method returns without reading the header.
            for (int i = 0; i < reqlist.Count; i++)
            {
                if (reqlist[i].Equals(fileName.ToUpper() + ".m.cpp"))
                {
                    if (!finlist.Contains(reqlist[i]))
                        finlist.Add(reqlist[i]);
                    break;
                }
                else if (reqlist.Count - 1 == i) return false;
            }

            // open mbase file 
            // find included model files
            ConstVars cVar = new ConstVars();
            string mbaseFile = cVar.GetPath(ConstVars.folder.mbase) + @"\" + fileName + ".m.h";
            string[] lines = File.ReadAllLines(mbaseFile);
            string tmpString;
            int count_line = lines.Length;
            if (count_line != 0)
            {
                for (int i = 0; i < count_line; i++)
                {
                    //1) getting included file
                    if ((lines[i].Contains("#include")) && (lines[i].Contains(".m")))
                    {
                        // The offset 10 skips "#include" plus a space and the opening quote, so
                        // for #include "Valve.m.h" the text starts at V, and cutting before ".m"
                        // leaves Valve.
                        tmpString = lines[i].Substring(lines[i].IndexOf("#include") + 10);
                        tmpString = tmpString.Substring(0, tmpString.IndexOf(".m")); //파일 명
                        reqfile(tmpString, ref reqlist, ref finlist);
                    }
                    else if (lines[i].Contains("class"))
                    {
                        // Scanning stops at the first line containing "class", so includes placed
                        // after it are not followed.
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Hands out the form's own list box, so callers read or change the live control.
        /// </summary>
        public ListBox GetCoupledModelListBox()
        {
            return lstCoupledModel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Apply click and a list double-click are both wired here to handlers that call
        /// ExecuteCoupledModel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstCoupledModel = new System.Windows.Forms.ListBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.lbCoupledModelList = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lstCoupledModel
            // 
            this.lstCoupledModel.FormattingEnabled = true;
            this.lstCoupledModel.ItemHeight = 15;
            this.lstCoupledModel.Location = new System.Drawing.Point(14, 30);
            this.lstCoupledModel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lstCoupledModel.Name = "lstCoupledModel";
            this.lstCoupledModel.Size = new System.Drawing.Size(260, 244);
            this.lstCoupledModel.TabIndex = 11;
            this.lstCoupledModel.DoubleClick += new System.EventHandler(this.lstCoupledModel_DoubleClick);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(132, 282);
            this.btnApply.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(142, 54);
            this.btnApply.TabIndex = 10;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lbCoupledModelList
            // 
            this.lbCoupledModelList.AutoSize = true;
            this.lbCoupledModelList.Location = new System.Drawing.Point(14, 11);
            this.lbCoupledModelList.Name = "lbCoupledModelList";
            this.lbCoupledModelList.Size = new System.Drawing.Size(172, 15);
            this.lbCoupledModelList.TabIndex = 12;
            this.lbCoupledModelList.Text = "Coupled Model Selection";
            // 
            // FormCoupledModelList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8.0F, 15.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(283, 344);
            this.Controls.Add(this.lbCoupledModelList);
            this.Controls.Add(this.lstCoupledModel);
            this.Controls.Add(this.btnApply);
            this.Font = new System.Drawing.Font("굴림", 11F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FormCoupledModelList";
            this.Text = "Coupled Model List";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
