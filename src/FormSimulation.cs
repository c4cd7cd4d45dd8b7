/*
 * Drives the model workflow for one project folder under the projects directory, using three tabs:
 * atomic model test, transformation and simulation. Whenever txtProjectName changes, ConstVars is
 * rebuilt from the projects path and that name, and the three lists are refilled from the
 * project's files. Source files are generated through WriteSource, compiled and moved through
 * Command, and the resulting executables are started with Process.Start. runningProgName is the
 * state these methods share: it records the last program started, so that it can be killed before
 * another launch, before a project change and when the form closes. The chosen project name is
 * kept in PATH.ini through the Win32 profile functions, so the next load can restore it.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;

namespace DEVS_Main_Window
{
    /// <summary>
    /// Simulation 설정을 위한 MainForm에 대한 입니다.
    /// </summary>
    public partial class FormSimulation : Form
    {
        /// <summary>
        /// Relative path, so the INI file is looked up in the current working directory.
        /// SetProjectNameFromINI reads it at load and writes an empty file if it is missing;
        /// btModifyPath_Click stores each newly chosen name in it.
        /// </summary>
        public static string filePath = @".\PATH.ini";

        /// <summary>
        /// An empty string means nothing has been started. ExecuteSimulation and btModifyPath_Click
        /// test its Length, which is why it must never be null.
        /// </summary>
        private string runningProgName; //실행중인 프로그램 이름

        /// <summary>
        /// Keeps the last coupled model name picked in the compile dialog. It is not reset between
        /// clicks, so a later OK with no selection passes the previous value, which is null on the
        /// first use.
        /// </summary>
        private string itemName = null;

        #region 시스템 임포트
        /// <summary>
        /// Win32 INI access from kernel32. This form only uses section "ProjectPath" and key
        /// "MAIN_PATH".
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion

        #region 생성자
        public FormSimulation()
        {
            // Set before InitializeComponent, so the Length checks elsewhere always see a string.
            this.runningProgName = "";
            InitializeComponent();
            // Closing the form kills the last started program and a running DEVS_DD process.
            this.FormClosed += new FormClosedEventHandler(Simulation_Closing);
        }

        /// <summary>
        /// 컴포넌트 해제시 동작합니다.(여기선 실행중인 프로그램이 있으면 종료함)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Simulation_Closing(object sender, FormClosedEventArgs e)
        {
            this.CloseRunningPrograms();
        }
        #endregion

        #region 컴포넌트 생성 시 변수 초기화
        /// <summary>
        /// 폼 생성 시 선택할 프로젝트의 path를 비교하여 설정을위한 초기화 함수입니다.
        /// </summary>
        /// <param name="projectName"></param>
        public void SetProjectPath(string projectName)
        {
            // Assigning Text raises txtProjectName_TextChanged, so this call also reloads the
            // lists, or resets the window if the name is empty.
            this.txtProjectName.Text = projectName;
        }
        #endregion

        #region FormSimulation 폼 로드 및 초기화
        /// <summary>
        /// 폼 로드 합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormSimulation_Load(object sender, EventArgs e)
        {
            // The window is initialised before the compiler check. A missing g++ then shows the
            // error and closes the form, which is found in OpenForms by its Name.
            InitializeWindow();

            if (!CheckMinGW())
            {
                MessageBox.Show(Messages.ErrorMinGW);

                Application.OpenForms["FormSimulation"].Close();
            }

            Command cmd = new Command();
            // The system dll "simparc" is copied through Command each time the form loads.
            cmd.CopySystemDll("simparc");
        }
        private bool CheckMinGW()
        {
            // Fixed absolute MinGW location. Only the file's existence is tested.
            string path = "C:\\MinGW\\bin\\g++.exe";

            FileInfo fileinfo = new FileInfo(path);

            if (fileinfo.Exists) return true;
            else return false;
        }

        /// <summary>
        /// 폼 초기화 함수입니다.
        /// </summary>
        private void InitializeWindow()
        {
            string path = Environment.CurrentDirectory;
            // The projects folder is a sibling of the working directory. For example, a working
            // directory of C:\app\bin gives C:\app\projects, because DirectoryInfo.FullName
            // resolves the "..".
            string tmpPath = Path.Combine(path, "..", "projects");

            DirectoryInfo di = new DirectoryInfo(tmpPath);

            txtProjectPath.Text = di.FullName;
            // If the box held a name, this assignment raises TextChanged, which calls
            // InitializeWindow once more. The nested assignment changes nothing, so the recursion
            // stops there.
            txtProjectName.Text = "";

            //init Listboxs
            RemoveListView(lstExe);
            RemoveListBox(lstMbase);
            RemoveListBox(lstEnbase);

            // Tab 0 is Atomic Model Test, tab 1 is Transformation and tab 2 is Simulation.
            tabMenu.SelectedTab = tabMenu.TabPages[0];

            //project 이름 컨트롤
            ConstVars csObj = new ConstVars(txtProjectPath.Text, txtProjectName.Text);
            //debugging mode
            if (ConstVars.debugMode)
            {
                // In debug mode the hidden path group is shown, the project is forced to
                // "simparc-dll" and the Simulation tab is opened. ConstVars is then rebuilt with
                // that name.
                grbDebug.Visible = true;
                txtProjectName.Text = "simparc-dll";
                tabMenu.SelectedTab = tabMenu.TabPages[2];
                csObj = new ConstVars(txtProjectPath.Text, txtProjectName.Text);
            }

            //update project path from ini file.
            SetProjectNameFromINI();
        }

        /// <summary>
        /// ini 파일 경로를 읽는다.(txtproject경로 값에 가장 마지막 경로를 설정)
        /// </summary>
        public void SetProjectNameFromINI()
        {
            FileInfo fi = new FileInfo(filePath);

            // If the INI file is missing, an empty one is written and the name stays empty.
            if (fi.Exists)
            {
                StringBuilder temp = new StringBuilder(255);

                // GetPrivateProfileString returns the number of characters copied into the
                // 255-character buffer. Zero means the key is absent or empty, and the name is
                // then left as it is.
                if (GetPrivateProfileString("ProjectPath", "MAIN_PATH", "", temp, 255, filePath) != 0)
                {
                    // This assignment fires TextChanged, which builds ConstVars for the stored
                    // project and fills the lists.
                    txtProjectName.Text = temp.ToString();

                    FormProjectList f = new FormProjectList(txtProjectPath.Text);
                    f.BringToFront();
                }
            }
            else File.WriteAllText(filePath, "", Encoding.Default);
        }

        /// <summary>
        /// 프로젝트 경로 선택 버튼을 눌렀을경우 경로 선택창을 올린다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btModifyPath_Click(object sender, EventArgs e)
        {
            // A program started earlier must be stopped before the project changes. Answering No
            // cancels the whole selection.
            if (runningProgName.Length > 0)
            {
                if (MessageBox.Show("Stop Current Project?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
                this.CloseRunningPrograms();

                runningProgName = "";
            }
            FormProjectList f = new FormProjectList(txtProjectPath.Text);
            // The call is modal, so ProjectName is read only after the list window closes.
            f.ShowDialog();
            f.BringToFront();
            // The name is set before it is written to the INI. If it is empty, TextChanged runs
            // InitializeWindow, which reads the name still stored in the INI before the write
            // below replaces it.
            txtProjectName.Text = f.ProjectName;

            WritePrivateProfileString("ProjectPath", "MAIN_PATH", f.ProjectName, filePath);
            // Disposed only after ProjectName has been read and stored.
            f.Dispose();
        }
        #endregion

        #region 프로젝트 리스트 초기화
        /// <summary>
        /// 프로젝트 이름(폴더이름) 바뀌었을 시 해당 폴더내에서의 Dll, Mbase, Enbase 리스트 보기를 업데이트 한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtProjectName_TextChanged(object sender, EventArgs e)
        {
            // An empty name resets every list and reloads the name from the INI. Any other name
            // rebuilds ConstVars for that folder and then refreshes the lists, in that order,
            // because the file lookups depend on it.
            if (this.txtProjectName.Text == "")
            {
                this.InitializeWindow();
            }
            else
            {
                ConstVars csObj = new ConstVars(txtProjectPath.Text, txtProjectName.Text);

                this.UpdateListBoxs();
            }
        }

        /// <summary>
        /// listbox들의 항목을 업데이트 한다.
        /// </summary>
        private void UpdateListBoxs()
        {
            // Passing "" means no item in the exe list gets selected.
            this.UpdateExeListView("");
            this.UpdateMbaseListBox();
            this.UpdateEnbaseListBox();
        }

        /// <summary>
        /// OnEdit: 기존 업데이트 방식은 Directory를 가져와서 폴더명으로 구분했는데 이 방식에 문제가 있었음. Folder 명은 파일 Extensioin에 따른 폴더명으로만 구분하도록 했으니,
        ///         Directory로 구분하는 방식을 Extension으로 구분하게 변경하였음.
        /// </summary>
        /// <param name="item"></param>
        private void UpdateExeListView(string item)
        {
            // The exe list gets two groups of entries. The first group comes from ExebaseFile and
            // is tagged "exebase", the second from MbaseFile's coupled-exe list and is tagged
            // "mbase". ExecuteSimulation uses this second column as the subfolder.
            this.RemoveListView(lstExe);
            ExebaseFile exeFile = new ExebaseFile();
            List<string> tempFileListExe = exeFile.GetExebaseFileList(FileInform.extensionName.exe);
            SetListView(lstExe, tempFileListExe, "exebase");

            MbaseFile dllFile = new MbaseFile();
            tempFileListExe = dllFile.GetMbaseFileList(FileInform.extensionName.exeCoupled);
            SetListView(lstExe, tempFileListExe, "mbase");

            //해당 coupled dllexe 항목(item)을 focus 시킴.
            int idx = 0;
            if (item != "")
            {
                if (lstExe.Items.Count != 0)
                {
                    // ListViewItem.ToString() gives "ListViewItem: {text}", and removing its first
                    // 15 characters leaves "text}". For example, item "Top" becomes "Top.exe}",
                    // which matches a row "Top.exe". A null item becomes ".exe}".
                    item = item + ".exe}";
                    foreach (var i in lstExe.Items)
                    {
                        string tempItem = i.ToString();
                        tempItem = tempItem.Remove(0, 15);

                        if (tempItem.Equals(item))
                        {
                            lstExe.Focus();
                            // idx counts rows in step with the loop. Only the first matching row
                            // is selected; if nothing matches, the selection stays empty.
                            lstExe.Items[idx].Selected = true;
                            break;
                        }
                        idx++;
                    }
                }
            }
        }

        /// <summary>
        /// OnEdit: Extension으로 구분 방식을 변경하였음.
        /// </summary>
        private void UpdateMbaseListBox()
        {
            MbaseFile om = new MbaseFile();

            this.RemoveListBox(lstMbase);
            // The Mbase list shows MbaseFile entries with the header extension.
            List<string> tempFileListMbase = om.GetMbaseFileList(FileInform.extensionName.header);
            this.SetListBox(lstMbase, tempFileListMbase);
        }

        /// <summary>
        /// OnEdit: Extension으로 구분 방식을 변경하였음.
        /// </summary>
        private void UpdateEnbaseListBox()
        {
            EnbaseFile en = new EnbaseFile();

            this.RemoveListBox(lstEnbase);
            // The Enbase list shows EnbaseFile entries with the xmlPes extension.
            List<string> tempFileListEnbase = en.GetEnbaseFileList(FileInform.extensionName.xmlPes);
            this.SetListBox(lstEnbase, tempFileListEnbase);
        }

        /// <summary>
        /// 각 Listbox의 적재된 항목들을 모두 삭제함.
        /// </summary>
        /// <param name="lst"></param>
        private void RemoveListBox(object lst)
        {
            ((ListBox)lst).Items.Clear();
        }

        /// <summary>
        /// ListView에 있는 항목을 모두 지운다.
        /// </summary>
        /// <param name="lst"></param>
        private void RemoveListView(object lst)
        {
            ((ListView)lst).Items.Clear();
        }

        /// <summary>
        /// 전달한 List를 ListBox에 추가한다.
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="fileList"></param>
        private void SetListBox(object lst, List<string> fileList)
        {
            // Items are added in list order. Like the Remove helpers, this casts the object
            // argument, so a control of another type throws InvalidCastException.
            for (int i = 0; i < fileList.Count; i++)
                ((ListBox)lst).Items.Add(fileList[i]);
        }

        /// <summary>
        /// 전달한 List를 ListView에 추가한다.
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="fileList"></param>
        /// <param name="folder"></param>
        private void SetListView(object lst, List<string> fileList, string folder)
        {
            for (int i = 0; i < fileList.Count; i++)
            {
                // The file name becomes the first column and the folder tag the second, the two
                // columns ExecuteSimulation reads back.
                ListViewItem item = new ListViewItem(fileList[i]);
                item.SubItems.Add(folder);
                ((ListView)lst).Items.Add(item);
            }
        }
        #endregion

        #region Transformation 시뮬레이션 Execute
        /// <summary>
        /// Enbase에서 transformation으로 바둑판코드를 만들고 모든 atomicMbase 코드를 만들어서 exe만들기 수행.
        /// ProjectFolder\config\enbaseFolder\...xml 중 하나 선택
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTransform_Click(object sender, EventArgs e)
        {
            this.ExecuteTransformation();
        }
        /// <summary>
        /// A double-click runs the same path as the Apply button.
        /// </summary>
        private void lstEnbase_DoubleClick(object sender, EventArgs e)
        {
            this.ExecuteTransformation();
        }

        /// <summary>
        /// 트랜스폼 시뮬레이션 실행.
        /// </summary>
        private void ExecuteTransformation()
        {
            // SelectedIndex is -1 when nothing is selected, and CheckListBoxIndex then returns
            // true.
            int idx = lstEnbase.SelectedIndex;
            if (this.CheckListBoxIndex(idx))
            {// -1 이면
                MessageBox.Show(Messages.ErrorAllTab_01);
                return;
            }
            // Entries hold the name without ".xml", which is appended again for the parser.
            string selectedItem = (string)lstEnbase.Items[idx];

            //constant class 객체 생성
            ConstVars csObj = new ConstVars();
            string projectExePath = csObj.GetPath(ConstVars.folder.project);

            XmlParsing p = new XmlParsing(selectedItem + ".xml");

            // Only XML that IsPureTree accepts is transformed; anything else gets ErrorTransf_01.
            if (p.IsPureTree())
            {
                Hashtable[] info = p.Parse();

                // This one name list feeds both the generated mbase sources and the Command
                // compile step.
                List<string> modelNameList = GetAtomicModelName(info);

                WriteSource w = new WriteSource(selectedItem);

                // Each of the three sources is written as text, saved with MakeFile and then
                // moved, in that order, before compilation starts.
                string mainTransformCpp = w.WriteTransformMainCpp();
                w.MakeFile(WriteSource.fileType.TransformMainCpp, mainTransformCpp);
                w.MoveFile(WriteSource.fileType.TransformMainCpp);

                string mbaseHeader = w.WriteMbaseHeader(modelNameList);
                w.MakeFile(WriteSource.fileType.MbaseHeader, mbaseHeader);
                w.MoveFile(WriteSource.fileType.MbaseHeader);

                string mbaseCpp = w.WriteMbaseCpp(modelNameList);
                w.MakeFile(WriteSource.fileType.MbaseCpp, mbaseCpp);
                w.MoveFile(WriteSource.fileType.MbaseCpp);

                Command cmd = new Command(projectExePath, selectedItem, modelNameList);
                // The command line is opened before CompileTransformation. That call returns the
                // error text, which is handed on to MoveExecutableFile once the object files are
                // deleted.
                cmd.OpenCmd();

                string compileErrors = cmd.CompileTransformation();

                cmd.DeleteObjFiles();

                //opencmd로 명령줄 연결되어있는 것 다 닫아주고 for문 돌면서 exe 파일을 target경로 설정된대로 잘 찾아서 이동시킨다.
                cmd.MoveExecutableFile(Command.compileMode.Transformation, compileErrors);

                // Reloads the exe list and switches to the Simulation tab so the new executable
                // can be started.
                this.UpdateExeListView("");
                tabMenu.SelectedTab = tabMenu.TabPages[2];
            }
            else
            {
                MessageBox.Show(Messages.ErrorTransf_01);
                return;
            }
        }

        /// <summary>
        /// 전달된 Hash[] atomic model 이름을 리스트로 리턴
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        private List<string> GetAtomicModelName(Hashtable[] ht)
        {
            // Walks the parsed entries in order and builds the list of atomic model names. Copies
            // of a BROADCAST model with a _dec or _mdec sibling are recorded in broadCastNames as
            // name plus number, and those numbers are passed down to the children whose parent
            // matches.
            List<string> ret = new List<string>(); //리턴할 이름 리스트
            bool chkBroadcast = false;

            List<string> broadCastNames = new List<string>();

            // Both loops stop one short of ht.Length, so the last Hashtable is never read. Entries
            // without a "model" key are skipped.
            for (int i = 0; i < ht.Length - 1; i++)
            {
                chkBroadcast = false;
                if (ht[i].Contains("model"))
                {
                    if (ht[i]["model"].ToString() == "AM")
                    {
                        bool chk = false;
                        if (broadCastNames.Count > 0)
                        {
                            for (int j = 0; j < broadCastNames.Count(); j++)
                            {
                                // getRealName removes digits, so "Cell1" and "Cell2" both match
                                // parent "Cell". For example, AM "Sensor" under them gives
                                // "[Br]Sensor1" and "[Br]Sensor2", one per match.
                                if (this.getRealName(broadCastNames[j]) == ht[i]["parent"].ToString())
                                {
                                    ret.Add("[Br]" + ht[i]["name"].ToString() + this.getNameNumber(broadCastNames[j]));
                                    chk = true;
                                }
                            }
                        }

                        // With no matching broadcast copy, the plain name is used.
                        if (!chk)
                            ret.Add(ht[i]["name"].ToString());
                    }

                    if (ht[i]["model"].ToString() == "BROADCAST")
                    {
                        #region dec, mdec Test
                        for (int j = 0; j < ht.Length - 1; j++)
                        {
                            // Every entry scanned here must have a "name" key; otherwise the
                            // indexer returns null and ToString throws.
                            if (ht[j]["name"].ToString() == ht[i]["name"].ToString() + "_dec" || ht[j]["name"].ToString() == ht[i]["name"].ToString() + "_mdec")
                            {
                                chkBroadcast = true;
                                // Only members above 1 are expanded. Values that are not numeric
                                // make Convert.ToInt32 throw FormatException.
                                if (Convert.ToInt32(ht[i]["members"].ToString()) > 1)
                                {
                                    bool chk = false;
                                    string name = "";
                                    if (broadCastNames.Count > 0)
                                    {
                                        for (int j1 = 0; j1 < broadCastNames.Count; j1++)
                                        {
                                            // If this name is already registered, the digits of
                                            // its first copy are kept. For example, registered
                                            // "Cell1" and members 2 give "Cell11" and "Cell12".
                                            if (this.getRealName(broadCastNames[j1]) == ht[i]["name"].ToString())
                                            {
                                                chk = true;
                                                name = this.getNameNumber(broadCastNames[j1]);
                                                break;
                                            }
                                        }
                                    }

                                    if (chk)
                                    {
                                        for (int k = 1; k <= Convert.ToInt32(ht[i]["members"]); k++)
                                        {
                                            // Only the copies in broadCastNames are added here;
                                            // nothing goes into ret.
                                            broadCastNames.Add(ht[i]["name"].ToString() + name + k);
                                        }
                                    }
                                    else
                                    {
                                        for (int k = 1; k <= Convert.ToInt32(ht[i]["members"]); k++)
                                        {
                                            broadCastNames.Add(ht[i]["name"].ToString() + k);
                                        }
                                    }
                                }
                                // Only the first _dec or _mdec sibling is considered.
                                break;
                            }
                        }
                        #endregion

                        // Without such a sibling, the copies themselves become models. For
                        // example, "Sensor" with members 2 and no broadcast parent gives
                        // "[Br]Sensor1" and "[Br]Sensor2".
                        if (!chkBroadcast)
                        {
                            if (broadCastNames.Count > 0)
                            {
                                for (int j = 0; j < broadCastNames.Count(); j++)
                                {
                                    if (this.getRealName(broadCastNames[j]) == ht[i]["parent"].ToString())
                                    {
                                        for (int k = 1; k <= Convert.ToInt32(ht[i]["members"]); k++)
                                        {
                                            // One copy per member for each matching parent copy.
                                            // For example, parent copy "Cell2" with members 2
                                            // gives "[Br]Sensor21" and "[Br]Sensor22".
                                            ret.Add("[Br]" + ht[i]["name"].ToString() + this.getNameNumber(broadCastNames[j]) + k);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int k = 1; k <= Convert.ToInt32(ht[i]["members"]); k++)
                                {
                                    ret.Add("[Br]" + ht[i]["name"].ToString() + k);
                                }
                            }
                        }
                    }
                    // A coupled model adds no name itself. It registers its own name followed by
                    // the digits of each matching parent copy, so that its children get numbered
                    // too.
                    if (ht[i]["model"].ToString() == "CM")
                    {
                        bool check = false;
                        List<string> getCMName = new List<string>();
                        if (broadCastNames.Count > 0)
                        {
                            for (int j = 0; j < broadCastNames.Count; j++)
                            {
                                if (this.getRealName(broadCastNames[j]) == ht[i]["parent"].ToString())
                                {
                                    check = true;
                                    getCMName.Add(this.getNameNumber(broadCastNames[j]));
                                }
                            }
                        }
                        if (check)
                        {
                            for (int j = 0; j < getCMName.Count; j++)
                                broadCastNames.Add(ht[i]["name"].ToString() + getCMName[j]);
                        }
                    }
                    // The else belongs to the ContainsKey test. A CONTROLLED entry with members
                    // adds numbered "[Br]" copies; without members it adds the plain name. Members
                    // of 0 or less add nothing.
                    if (ht[i]["model"].ToString() == "CONTROLLED")
                        if (ht[i].ContainsKey("members"))
                        {
                            for (int k = 1; k <= Convert.ToInt32(ht[i]["members"]); k++)
                            {
                                ret.Add("[Br]" + ht[i]["name"].ToString() + k);
                            }
                        }
                        else
                        {
                            ret.Add(ht[i]["name"].ToString());
                        }
                }
            }

            return ret;
        }

        /// <summary>
        /// 이름에서 숫자만 출력
        /// </summary>
        /// <param name="parent_name"></param>
        /// <returns></returns>
        private string getNameNumber(string parent_name)
        {
            // Joins every digit in order. For example, "Cell12" gives "12" and "a1b2" gives "12";
            // a name without digits gives "".
            string ret = "";
            for (int i = 0; i < parent_name.Length; i++)
            {
                if (parent_name[i] >= '0' && parent_name[i] <= '9')
                {
                    ret = ret + parent_name[i].ToString();
                }
            }
            return ret;
        }

        /// <summary>
        /// parent이름을 숫자를 제외하고 출력
        /// </summary>
        /// <param name="parent_name"></param>
        /// <returns></returns>
        private string getRealName(string parent_name)
        {
            // Keeps everything except ASCII digits. For example, "Cell12" gives "Cell" and "R2D"
            // gives "RD".
            string ret = "";
            for (int i = 0; i < parent_name.Length; i++)
            {
                if (parent_name[i] < '0' || parent_name[i] > '9')
                {
                    ret = ret + parent_name[i].ToString();
                }
            }
            return ret;
        }

        /// <summary>
        /// 모델 넘버가 숫자인지 체크
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        private bool modelname_chk(string tmp)
        {
            // True when any character is a digit. For example, "A1" gives true and "AB" gives
            // false.
            return tmp.ToArray().Where(x => char.IsDigit(x)).Any();
        }
        #endregion

        #region Exe 리스트 시뮬레이션 Execute
        /// <summary>
        /// Simulation 버튼 클릭시 동작합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSimulate_Click(object sender, EventArgs e)
        {
            this.ExecuteSimulation();
        }
        /// <summary>
        /// A double-click runs the same path as the Simulate button.
        /// </summary>
        private void lstExe_DoubleClick(object sender, EventArgs e)
        {
            this.ExecuteSimulation();
        }

        /// <summary>
        /// simulation 시작
        /// </summary>
        private void ExecuteSimulation()
        {
            // The user confirms stopping the previous run; No leaves it running and starts
            // nothing.
            if (runningProgName.Length > 0)
            {
                if (MessageBox.Show("Stop " + runningProgName.Replace(".exe", "") + " Simulation?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
                this.CloseRunningPrograms();
            }

            int idx = -1;
            try
            {
                // FocusedItem is null when no row has focus; the NullReferenceException is caught
                // and reported as ErrorAllTab_01. The focused row is used, not the selected one.
                idx = lstExe.FocusedItem.Index;
            }
            catch
            {
                MessageBox.Show(Messages.ErrorAllTab_01);
                return;
            }

            string selectedName = lstExe.Items[idx].SubItems[0].Text;
            string selectedFolder = lstExe.Items[idx].SubItems[1].Text;

            // Recorded with ".exe" so the prompt and CloseRunningPrograms can name it.
            this.runningProgName = selectedName;

            #region DEVS-DD 연동, 실행
            //DEVS-DD 실행
            ProcessStartInfo _start = new ProcessStartInfo();
            // When the box is checked, DEVS_DD.exe is started from the working directory, and the
            // UI thread pauses 500 ms before launching the simulation.
            if (chkDevsddExe.Checked)
            {
                _start.FileName = @".\DEVS_DD.exe";
                Process.Start(_start);

                Thread.Sleep(500);
            }
            #endregion

            //시뮬레이션 exe 파일 실행
            ProcessStartInfo start = new ProcessStartInfo();
            // The path is projects folder\project name\folder tag\file. For example,
            // ...\projects\simparc-dll\mbase\Top.exe.
            start.FileName = this.txtProjectPath.Text + @"\" + this.txtProjectName.Text + @"\" + selectedFolder + @"\" + selectedName;
            Process.Start(start);

            // Process names have no extension. Replace removes every ".exe" in the name, not only
            // a trailing one.
            string exeName = selectedName.Replace(".exe", "");

            // The wait for the process runs off the UI thread, so the form stays responsive.
            Thread moveLogFilesThread = new Thread(() => MoveLogFiles(exeName));
            moveLogFilesThread.Start();
        }

        public void MoveLogFiles(string exeName)
        {
            // Polls without pausing until no process with this name remains. Any process with the
            // same name keeps it waiting, and a first check made before the new process is listed
            // returns at once.
            Process[] processList = Process.GetProcessesByName(exeName);
            while (processList.Length != 0)
            {
                processList = Process.GetProcessesByName(exeName);
            }

            // Read once the process has ended, so the check box's state at that moment decides
            // whether logs are saved.
            bool chkSave = ckbSimLogGen.Checked;

            Command cmd = new Command();
            cmd.MoveLogTxt(chkSave, exeName);
        }

        /// <summary>
        /// 실행중인 프로그램을 종료시킬수 있도록 한다.
        /// </summary>
        private void CloseRunningPrograms()
        {
            // Process names lack the extension, so ".exe" is removed from the stored name in
            // place.
            if (runningProgName.Length > 0)
                runningProgName = runningProgName.Replace(".exe", "");

            Process[] prs = Process.GetProcessesByName(runningProgName);
            // Only the first process with the name is killed; the same holds for DEVS_DD below.
            if (prs.Length != 0)
                prs[0].Kill();

            prs = Process.GetProcessesByName("DEVS_DD");
            if (prs.Length != 0)
                prs[0].Kill();
        }
        #endregion

        #region AtomicModel 테스트
        /// <summary>
        /// atomicMbase의 Apply 버튼(원자모델 테스트) 수행
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTest_Click(object sender, EventArgs e)
        {
            this.ExecuteAtomicModel();
        }
        /// <summary>
        /// A double-click runs the same path as the Apply button.
        /// </summary>
        private void lstMbase_DoubleClick(object sender, EventArgs e)
        {
            this.ExecuteAtomicModel();
        }

        /// <summary>
        /// atomic 모델을 실행한다.
        /// </summary>
        private void ExecuteAtomicModel()
        {
            int idx = lstMbase.SelectedIndex;
            if (this.CheckListBoxIndex(idx))
            {// -1 이면
                MessageBox.Show(Messages.ErrorAllTab_01);
                return;
            }
            string selectedItem = (string)lstMbase.Items[idx];
            // Recorded as listed, with or without ".exe", so a later close can kill it.
            this.runningProgName = selectedItem;

            // Entries containing ".exe" are already built and are started from the test folder
            // directly.
            if (selectedItem.Contains(".exe"))
            {
                TestAtomicModel(selectedItem);
            }
            else
            {
                //컴파일 후 선택된 파일 테스트 수행
                if (this.CompileAtomicModel(selectedItem))
                {
                    this.UpdateMbaseListBox();
                }
                else
                {
                    this.UpdateMbaseListBox();
                    this.TestAtomicModel(selectedItem + ".exe");
                }
            }
        }

        /// <summary>
        /// Atomic 모델 테스트 파일을 실행합니다.(project/test에 있는 파일들을 테스트)
        /// </summary>
        /// <param name="mbaseFile"></param>
        private void TestAtomicModel(string mbaseFile)
        {
            ConstVars csObj = new ConstVars();

            ProcessStartInfo _start = new ProcessStartInfo();
            // The executable is expected in the test folder reported by ConstVars.
            _start.FileName = csObj.GetPath(ConstVars.folder.test) + @"\" + mbaseFile;
            Process.Start(_start);
        }

        /// <summary>
        /// Model Test를 위한 컴파일을 수행합니다.
        /// </summary>
        /// <param name="mbaseFile"></param>
        private bool CompileAtomicModel(string mbaseFile)
        {
            // Follows the same write, save and move sequence as the transformation, with a
            // model-test main. An empty name list is passed to both mbase writers.
            WriteSource w = new WriteSource(mbaseFile);

            string mainCpp = w.WriteModelTestMainCpp();
            w.MakeFile(WriteSource.fileType.ModelTestMainCpp, mainCpp);
            w.MoveFile(WriteSource.fileType.ModelTestMainCpp);


            List<string> dummy = new List<string>();

            string mbaseHeader = w.WriteMbaseHeader(dummy);
            w.MakeFile(WriteSource.fileType.MbaseHeader, mbaseHeader);
            w.MoveFile(WriteSource.fileType.MbaseHeader);

            string mbaseCpp = w.WriteMbaseCpp(dummy);
            w.MakeFile(WriteSource.fileType.MbaseCpp, mbaseCpp);
            w.MoveFile(WriteSource.fileType.MbaseCpp);

            // Built with only the file name, unlike the transformation path. The return value is
            // whatever MoveExecutableFile reports in model-test mode.
            Command cmd = new Command(mbaseFile);
            cmd.OpenCmd();

            string compileErrors = cmd.CompileModelTest(mbaseFile);

            cmd.DeleteObjFiles();

            //opencmd로 명령줄 연결되어있는 것 다 닫아주고 for문 돌면서 exe 파일을 target경로 설정된대로 잘 찾아서 이동시킨다.
            if (cmd.MoveExecutableFile(Command.compileMode.modelTest, compileErrors))
                return true;
            else return false;
        }
        #endregion

        /// <summary>
        /// coupledModelCompile 버튼 클릭시 동작합니다.
        /// 가져온 coupled model을 exe로 컴파일하고 ListView에 출력을 시켜줍니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCompile_Click(object sender, EventArgs e)
        {
            // A project must be chosen first, since the compile dialog and the list refresh depend
            // on it.
            if (txtProjectName.Text == "")
            {
                MessageBox.Show(Messages.ErrorSim_01);
                return;
            }

            FormCoupledModelList formCoupledModelList = new FormCoupledModelList();
            formCoupledModelList.BringToFront();
            if (formCoupledModelList.ShowDialog() == DialogResult.OK)
            {
                // itemName is only updated when something is selected; otherwise the previous
                // value is passed to the refresh.
                if (formCoupledModelList.GetCoupledModelListBox().SelectedItem != null)
                    itemName = formCoupledModelList.GetCoupledModelListBox().SelectedItem.ToString();
                this.UpdateExeListView(itemName);
            }
        }

        /// <summary>
        /// 선택된 리스트박스 인덱스가 -1 ('SelectedItem'값이 없을 시) true를 반환함.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool CheckListBoxIndex(int index)
        {
            // Any negative index counts as "no selection" and returns true.
            if (index < 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Enbase파일에서 mbase를 생성하는 함수
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mbaseFileGen_Click(object sender, EventArgs e)
        {
            // This button is created hidden. It runs the transformation steps up to the mbase
            // header and source only, with no main file and no compile.
            int idx = lstEnbase.SelectedIndex;
            if (this.CheckListBoxIndex(idx))
            {// -1 이면
                MessageBox.Show(Messages.ErrorAllTab_01);
                return;
            }
            string selectedItem = (string)lstEnbase.Items[idx];

            XmlParsing p = new XmlParsing(selectedItem + ".xml");

            // When the XML is not a pure tree, nothing is generated and no message is shown.
            if (p.IsPureTree())
            {
                Hashtable[] info = p.Parse();

                List<string> modelNameList = GetAtomicModelName(info);

                WriteSource w = new WriteSource(selectedItem);

                string mbaseHeader = w.WriteMbaseHeader(modelNameList);
                w.MakeFile(WriteSource.fileType.MbaseHeader, mbaseHeader);
                w.MoveFile(WriteSource.fileType.MbaseHeader);

                string mbaseCpp = w.WriteMbaseCpp(modelNameList);
                w.MakeFile(WriteSource.fileType.MbaseCpp, mbaseCpp);
                w.MoveFile(WriteSource.fileType.MbaseCpp);

                MessageBox.Show("mbase 파일 생성 완료");
            }
        }
    }
}
