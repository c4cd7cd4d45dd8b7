/*
 * Builds g++ command lines for DEVS model sources, runs them through a redirected cmd.exe, and
 * then moves the built executable into the project's mbase or exebase folders and reports compiler
 * errors in message boxes. It also cleans build leftovers, moves simulation log files and copies
 * system files into a project. A compile needs this order: construct (which reads the static paths
 * in ConstVars), call OpenCmd to set up the start info, call one Compile method, then pass the
 * same mode and the returned stderr text to MoveExecutableFile. The baseName and mbaseList fields
 * are shared by command building and by the move step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace DEVS_Main_Window {
    class Command {
        /// <summary>
        /// Filled in by OpenCmd and handed to the process in StartCmd; the redirection settings
        /// made there are what make StandardInput and the output streams usable.
        /// </summary>
        private ProcessStartInfo proInfo;
        private Process pro;

        /// <summary>
        /// The mode picks which extra sources GetCompileCommand adds and which folder
        /// MoveExecutableFile moves the executable into; values start at 1.
        /// </summary>
        public enum compileMode { modelTest=1, coupledModel, Transformation};

        //this value is not affect by cpu architecture
        private const string fileName = "cmd";
        /// <summary>
        /// Sent as the first line of every cmd session, so the PATH change lasts only for that cmd
        /// process and lets the bare "g++" in the compile line resolve.
        /// </summary>
        private const string setPathCommand = @"set path=%path%;C:\MinGW\bin;C:\MinGW\msys\1.0\bin";  //set path

        private const string vcvars32File = @"vcvars32.bat";

        /// <summary>
        /// Working folder of the cmd session after StartCmd's cd; every relative path in the
        /// generated g++ line resolves from here.
        /// </summary>
        private string projectPath;
        /// <summary>
        /// Name shared by the main source, the output executable and the modelTest ".m.cpp" source;
        /// MoveExecutableFile rewrites it by removing "[p]".
        /// </summary>
        private string baseName;

        /// <summary>
        /// Extra source entries used by GetCompileCommand; the third constructor stores the
        /// caller's list object itself, so changes made through either reference are seen by both.
        /// </summary>
        private List<string> mbaseList = new List<string>();

        /// <summary>
        /// Points projectPath at the projects folder (ConstVars returns it with a trailing
        /// backslash) and leaves baseName unset; CopySystemDll adds the project name to this path.
        /// </summary>
        public Command() {
            proInfo = new ProcessStartInfo("cmd.exe");
            pro = new Process();

            ConstVars cv = new ConstVars();
            projectPath = cv.GetPath(ConstVars.folder.projects);
        }

        /// <summary>
        /// Targets the current project folder from ConstVars; fileName becomes baseName for the
        /// source, executable and cleanup names.
        /// </summary>
        public Command(string fileName) {
            proInfo = new ProcessStartInfo("cmd.exe");
            pro = new Process();

            ConstVars cv = new ConstVars();
            projectPath = cv.GetPath(ConstVars.folder.project);
            baseName = fileName;
        }

        /// <summary>
        /// Same as the single-name constructor, and also keeps modelList as the source list used by
        /// Transformation builds.
        /// </summary>
        public Command(string projPath, string fileName, List<string> modelList) {
            proInfo = new ProcessStartInfo("cmd.exe");
            pro = new Process();

            ConstVars cv = new ConstVars();
            projectPath = cv.GetPath(ConstVars.folder.project);
            baseName = fileName;
            mbaseList = modelList;
        }

        ~Command() {
            pro.Close();
        }

        //open new cmd window
        public void OpenCmd() {
            
            // Must run before any Compile method, since StartCmd writes to StandardInput, which
            // needs the input redirection set here; "cmd" replaces the "cmd.exe" given in the
            // constructor and is found through the system PATH.
            proInfo.FileName = fileName;
            proInfo.WindowStyle = ProcessWindowStyle.Normal;
            proInfo.CreateNoWindow = false;
            // Redirecting the standard streams requires UseShellExecute to be false.
            proInfo.UseShellExecute = false;
            proInfo.RedirectStandardOutput = true;
            proInfo.RedirectStandardInput = true;
            proInfo.RedirectStandardError = true;

        }
        //delete mbase, enbase source and obj files
        public void DeleteObjFiles()
        {
            // Searches every subfolder of the project, not just the top level.
            DirectoryInfo dic = new DirectoryInfo(projectPath);
            FileInfo[] infos = dic.GetFiles("*.*", SearchOption.AllDirectories);
            foreach (FileInfo f in infos) {
                // not to delete transform file
                if (f.Name.Contains("vs_mbase."))
                    continue;
                // Matching is by substring anywhere in the name, not by extension; with baseName
                // "Foo", "Foo.cpp" and "Foo.cpp.bak" both match. The "vs_mbase." check has to come
                // first, because such names also contain "mbase." and would otherwise be deleted
                // by the later branch.
                if (f.Name.Contains(baseName + ".cpp"))
                    f.Delete();
                else if (f.Name.Contains(".o"))
                    f.Delete();
                else if (f.Name.Contains("mbase."))
                    f.Delete();
                else if (f.Name.Contains(".ilk"))
                    f.Delete();
                else if (f.Name.Contains(".pdb"))
                    f.Delete();
                else if (f.Name.Contains("vc140."))
                    f.Delete();
            }
        }

        //start cmd with the MinGW path, in the project folder
        private void StartCmd() {
            

            // Starts a fresh cmd process with the settings from OpenCmd.
            pro.StartInfo = proInfo;
            pro.Start();

            // PATH is extended before anything else so that g++ resolves; the project path is
            // quoted in the cd line so folder names with spaces still work.
            pro.StandardInput.Write(setPathCommand + Environment.NewLine);
            pro.StandardInput.Write(@"cd """ + projectPath + @"""" + Environment.NewLine);
        }

        //compile executable file (transformation file)
        public string CompileTransformation() {
            // The cmd session opens already in the project folder with MinGW on PATH.
            StartCmd();

            //this string is for send compile command (transformation command)
            string strMessage = GetCompileCommand(compileMode.Transformation);

            // The compile line is the only command sent after the PATH and cd lines.
            pro.StandardInput.Write(strMessage + Environment.NewLine);
            
            // Closing input makes cmd exit after the compile line, so both output streams reach
            // their end; without this, the reads below would never return.
            pro.StandardInput.Close();

            // Stdout is drained on its own while stderr is read, so a full pipe stops neither side.
            Task<string> stdout = pro.StandardOutput.ReadToEndAsync();
            //this string gets CMD window's error message
            string strErrorRes = pro.StandardError.ReadToEnd();
            // Stdout is only drained; its text is thrown away.
            stdout.Wait();

            // Waits only after both streams are fully read, so the exit cannot be held up by an
            // unread pipe.
            pro.WaitForExit();

            // Only stderr is returned, empty when nothing was written there; MoveExecutableFile
            // parses this text into error reports.
            return strErrorRes;
        }

        //compile executable file
        public string CompileModelTest(string mbase) {
            // The mbase argument is not used in building the command.
            StartCmd();

            // A modelTest build adds only baseName + ".m.cpp" beyond the main sources; because the
            // list may be the one passed to the constructor, this empties the caller's list too.
            mbaseList.Clear();

            //this string is for send compile command
            string strMessage = GetCompileCommand(compileMode.modelTest);
            

            pro.StandardInput.Write(strMessage + Environment.NewLine);

            pro.StandardInput.Close();

            // Same drain-then-wait pattern as CompileTransformation.
            Task<string> stdout = pro.StandardOutput.ReadToEndAsync();
            //this string gets CMD window's error message
            string strErrorRes = pro.StandardError.ReadToEnd();
            stdout.Wait();

            pro.WaitForExit();

            return strErrorRes;
        }

        //compile executable file
        public string CompileCoupledModel(List<string> fileList) {
            StartCmd();

            // In coupledModel mode each entry is placed under .\mbase\ exactly as given, with no
            // extension added, so entries must already name the full source file.
            mbaseList = fileList;
            
            //this string is for send compile command
            string strMessage = GetCompileCommand(compileMode.coupledModel);
            
            pro.StandardInput.Write(strMessage + Environment.NewLine);
            
            pro.StandardInput.Close();

            // Same drain-then-wait pattern as CompileTransformation.
            Task<string> stdout = pro.StandardOutput.ReadToEndAsync();
            //this string gets CMD window's error message
            string strErrorRes = pro.StandardError.ReadToEnd();
            stdout.Wait();

            pro.WaitForExit();

            return strErrorRes;
        }

        //compile executable file related to compileMode
        private string GetCompileCommand(compileMode compile) {
            string compileCommand;
            // No optimisation and full debug info; -w turns off all warnings, so stderr carries
            // errors, which is what MoveExecutableFile expects to parse.
            string compileMem = "-O0 -g3 -Wall -fmessage-length=0 -std=c++11 -w ";
            string compileLib = "-DGCC ";
            // Include folders are relative to the project folder that StartCmd changed into.
            string compilefile = @"-I"".\mbase"" -I"".\..\..\inc"" -I"".\..\..\inc\tinyxml"" -I"".\..\..\inc\transform"" -I"".\..\..\inc\util"" ";
            // With baseName "Foo" this starts as: g++ -o "Foo.exe" <flags> -DGCC <includes>
            // "Foo.cpp" mbase.cpp, with the mode-specific sources added after it.
            compileCommand = @"g++ -o """ + baseName + @".exe"" " + compileMem + compileLib + compilefile + @"""" + baseName + @".cpp"" mbase.cpp ";

            // check compile mode
            switch (compile) {
                // modelTest falls through into coupledModel; it adds its own ".m.cpp" first, then
                // any list entries, and the list is empty after CompileModelTest.
                case compileMode.modelTest:
                case compileMode.coupledModel:
                    if (compile == compileMode.modelTest)
                        compileCommand += @""".\mbase\" + baseName + @".m.cpp"" ";
                    for (int i = 0; i < mbaseList.Count; ++i)
                        compileCommand += @""".\mbase\" + mbaseList[i] + @""" ";
                    break;

                case compileMode.Transformation:
                    // Tracks names already added so each model source appears only once in the
                    // command.
                    List<String> modelBaseList = new List<String>();
                    for(int i=0; i<mbaseList.Count; i++)
                    {
                        string modelBase = mbaseList[i];
                        // Trace for "[Br]Gen3&x": removing digits gives "[Br]Gen&x", removing "Br"
                        // gives "[]Gen&x", dropping two characters gives "Gen&x", and cutting at
                        // '&' gives "Gen". Digits and "Br" are removed wherever they appear in the
                        // entry; entries without "[Br]" are used unchanged.
                        if (modelBase.IndexOf("[Br]") != -1)
                        {
                            modelBase = Regex.Replace(modelBase, @"\d", "");
                            modelBase = Regex.Replace(modelBase, "Br", "");
                            modelBase = modelBase.Remove(0, 2);
                            if(modelBase.IndexOf("&") != -1)
                                modelBase = modelBase.Remove(modelBase.IndexOf('&'), modelBase.Length-modelBase.IndexOf('&'));
                        }

                        // A repeated base name, for example two "[Br]" entries that both reduce to
                        // "Gen", adds ".\mbase\Gen.m.cpp" only once.
                        if (modelBaseList.Contains(modelBase))
                        {
                            continue;
                        }
                        else
                        {
                            compileCommand += @""".\mbase\" + modelBase + @".m.cpp"" ";
                            modelBaseList.Add(modelBase);
                        }

                    }

                    break;
            }

            // system.dll is handed to g++ as the last input file, so every mode links against it.
            compileCommand += @"system.dll";

            return compileCommand;
        }

        //link executable file related to compileMode
        private string GetLinkCommand(compileMode compile) {
            string linkCommand;

            // Builds a separate object-file link line; nothing calls it.
            linkCommand = @"g++ -o " + baseName + @".exe " + baseName + @".o mbase.o ";

            // Mirrors GetCompileCommand but lists object files.
            switch (compile) {
                case compileMode.modelTest:
                case compileMode.coupledModel:
                    if (compile == compileMode.modelTest)
                        linkCommand += baseName + @".m.o ";
                    for (int i = 0; i < mbaseList.Count; ++i) {
                        string tmpStr = mbaseList[i];
                        // An entry "Gen.cpp" becomes "Gen.o".
                        tmpStr = tmpStr.Replace(".cpp", "");
                        linkCommand += tmpStr + @".o ";
                    }
                    break;

                case compileMode.Transformation:
                    List<String> modelBaseList = new List<String>();
                    for (int i = 0; i < mbaseList.Count; i++)
                    {
                        string modelBase = mbaseList[i];
                        // Unlike GetCompileCommand, only digits are stripped here, with no "[Br]"
                        // handling.
                        modelBase = Regex.Replace(modelBase, @"\d", "");

                        if (modelBaseList.Contains(modelBase))
                        {
                            continue;
                        }
                        else
                        {
                            linkCommand += @".\mbase\" + modelBase + @".m.cpp ";
                            modelBaseList.Add(modelBase);
                        }
                    
                    }
                    break;
            }

            linkCommand += @"system.dll";

            return linkCommand;
        }

        //move executable file from projects folder to following destination related to compileMode
        //projects/projectName/mbase/atomic_model_exebase   [modelTest]
        //projects/projectName/exebase                      [Coupled and Transformation]
        public bool MoveExecutableFile(compileMode mode, string err) {
            // Stays empty only for a mode outside the enum.
            string fileDic = "";
            // determin the destination path by compile mode
            switch (mode) {
                case compileMode.modelTest:
                    fileDic = projectPath + "\\mbase\\atomic-model-exebase";
                    break;
                case compileMode.coupledModel:
                    fileDic = projectPath + "\\exebase";
                    break;
                case compileMode.Transformation:
                    fileDic = projectPath + "\\exebase";
                    break;
            }

            //create directory if not exists
            DirectoryInfo dic = new DirectoryInfo(fileDic);
            // The destination folder is created on demand; parent folders come along with
            // DirectoryInfo.Create.
            if (!dic.Exists)
                dic.Create();

            // the state executable file(*.exe) and destination file path
            string source = projectPath + "\\" + baseName + ".exe";
            // This change persists in the field, so later calls on this object use the name
            // without "[p]". Example: "Sys[p]" is read from projectPath\Sys[p].exe and written as
            // exebase\Sys.exe.
            baseName = baseName.Replace("[p]", ""); // in transformation mode, remove [p] in destination file name
            string destination = fileDic + "\\" + baseName + ".exe";

            //the info of executable file(*.exe) and destination file path
            FileInfo exeFile = new FileInfo(source);
            // Any old executable at the destination is removed first, so MoveTo does not fail on
            // an existing file.
            FileInfo exeFileInDes = new FileInfo(destination);

            // determin whether file exist
            if (exeFileInDes.Exists)
                exeFileInDes.Delete();  //if destination file exist, delete it

            // When the build produced no executable, nothing moves, and exeFile still refers to a
            // missing file, which the final check reports as failure.
            if (exeFile.Exists) {
                exeFile.MoveTo(destination); // move exe file to destination
                
            }

            string errStr = "";

            // err must not be null; an empty string skips parsing and leaves errStr empty.
            if (err.Length > 0) {
                string[] errList;
                int idx, idx2;

                // Expects Windows line endings; text split on only '\n' arrives as one line and is
                // shown unparsed.
                errList = err.Split(new string[] { "\r\n" }, StringSplitOptions.None);

                // With fewer than four lines the raw text is shown as it is.
                if (errList.Length > 3) {
                    // Each error is read as a block of four lines; stopping at Length - 3 keeps
                    // errList[i + 3] in range.
                    for (int i = 0; i < errList.Length - 3; i += 4) {
                        try {
                            errStr += "\r\n";

                            // The file name is taken as the text before the first ':' of the
                            // block's first line.
                            idx = errList[i].IndexOf(':');
                            errStr += "\nError File : " + errList[i].Substring(0, idx);

                            // The function name is taken as the text between the first two single
                            // quotes on that line.
                            idx = errList[i].IndexOf('\'');
                            idx2 = errList[i].IndexOf('\'', idx + 1);
                            errStr += "\nError Function : " + errList[i].Substring(idx + 1, idx2 - idx - 1);

                            // For "a.cpp:12:5: error: x", idx = 5 and idx2 = 8, giving ":12"; the
                            // leading colon is kept.
                            idx = errList[i + 1].IndexOf(':');
                            idx2 = errList[i + 1].IndexOf(':', idx + 1);
                            errStr += "\nError Line : " + errList[i + 1].Substring(idx, idx2 - idx);

                            // From the same example, this gives "error: x", running from the word
                            // "error" to the end of the line.
                            idx = errList[i + 1].IndexOf("error");
                            errStr += "\nError Reason : " + errList[i + 1].Substring(idx, errList[i + 1].Length - idx);

                            // The block's last two lines are copied unchanged.
                            errStr += "\n" + errList[i + 2];
                            errStr += "\n" + errList[i + 3];
                        }
                        catch (Exception ex) {
                            // A block that does not fit the pattern makes Substring throw; parsing
                            // stops there, but blocks already parsed stay in errStr.
                            MessageBox.Show(ex.Message);
                            break;
                        }
                    }
                }
                else
                    errStr = err;
            }

            //end of execution, checking.
            switch (mode) {
                // Any mode value outside the enum is handled as modelTest.
                default:
                case compileMode.modelTest:
                case compileMode.coupledModel:
                    // MoveTo points exeFile at the destination, so it exists only after a
                    // successful move.
                    if (exeFile.Exists) {
                        MessageBox.Show("Compilation Completed!");
                    }
                    else {
                        MessageBox.Show("Compilation Failed!\n" + errStr);
                        // Returns true for failure and false for success, the opposite of what a
                        // success flag would suggest.
                        return true;
                        
                    }
                    break;
                case compileMode.Transformation:
                    if (exeFile.Exists) {
                        MessageBox.Show("Transformation Completed!");
                    }
                    else {
                        MessageBox.Show("Transformation Failed!\n" + errStr);
                        return true;
                        
                    }
                    break;
            }
            return false;
        }

        // move log.txt from target execution to proper destination
        public void MoveLogTxt(bool flagSimLogGen, string exeName) {
            ConstVars cv = new ConstVars();
            // Relative to the process working directory, not the project folder.
            string sourcePath = @".\";
            string expPath = cv.GetPath(ConstVars.folder.project);
            
            DirectoryInfo expDic = new DirectoryInfo(sourcePath);
            // The search includes subfolders, but the source path below is rebuilt from the
            // top-level folder and the file name, so the Exists checks only find top-level files.
            FileInfo[] infos = expDic.GetFiles("*.txt", SearchOption.AllDirectories);

            // search and move log.txt

            foreach (FileInfo f in infos) {

                // These two reserved files are never moved or deleted.
                if (f.Name.Contains("Reserved_character."))
                    continue;
                if (f.Name.Contains("reserved_word."))
                    continue;

                string strSource = sourcePath + "\\" + f.Name;
                FileInfo iSour = new FileInfo(strSource);
                string strDest2 = expPath + @"\exebase\" + f.Name;

                FileInfo iDest2 = new FileInfo(strDest2);
                string strDest;
                FileInfo iDest;

                // Case-sensitive check: names containing "Log.txt" keep their name and go to the
                // project folder.
                if (f.Name.Contains("Log.txt")) {
                    strDest = expPath + @"\" + f.Name;
                    iDest = new FileInfo(strDest);
                }
                else {
                    // Every other text file is renamed to exeName + "_log.txt" in the project
                    // folder, so with several such files each one replaces the one before.
                    // Example: exeName "Sim" sends "out.txt" to project\Sim_log.txt.
                    strDest = expPath + @"\" + exeName + "_log.txt";
                    iDest = new FileInfo(strDest);

                    // With log generation off, the source and any copy of the same name in exebase
                    // are deleted, and nothing is moved.
                    if (!flagSimLogGen) {
                        if (iSour.Exists)
                            iSour.Delete();
                        if (iDest2.Exists)
                            iDest2.Delete();
                        continue;
                    }

                    if (iDest2.Exists) //전에 있는게 존재하면 지음.
                        iDest2.Delete();

                    // Runs only when logging is on: a "testini." file is deleted rather than
                    // moved.
                    if(f.Name.Contains("testini."))
                        if (iSour.Exists) {
                            iSour.Delete();
                            continue;
                        }
                }

                // The old destination is removed because FileInfo.MoveTo fails on an existing
                // file.
                if (iDest.Exists) //전에 있는게 존재하면 지음.
                    iDest.Delete();
                if (iSour.Exists)
                    iSour.MoveTo(strDest); // 이동 시켜버림.

           }
        }

        //copy system.dll from presentWorkspace/system/system.dll 
        //to executionPath/system/system.dll
        public void CopySystemDll(string projectName)
        {
            // Relative to the working directory; if the folder is missing, GetFiles throws, its
            // message is shown and nothing is copied.
            string baseDllPath = "..\\system";
            // Points at the project folder when projectPath is the projects folder, as set by the
            // parameterless constructor.
            string targetDllPath = projectPath + "\\" + projectName;

            //get files in baseDllPath
            FileInfo[] fileInfos;
            try
            {
                DirectoryInfo dic = new DirectoryInfo(baseDllPath);
                // Subfolders are searched, but sourceFile below is rebuilt at the top level, so a
                // nested file is only copied if a file of the same name sits at the top.
                fileInfos = dic.GetFiles("*.*", SearchOption.AllDirectories);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return ;
            }

            // Names containing ".a" anywhere are skipped, not just files with that extension.
            foreach (FileInfo f in fileInfos)
            {
                // exclude *.a file
                if (f.Name.Contains(".a"))
                    continue;

                //source file path
                string sourceFile = baseDllPath + "\\" + f.Name;
                FileInfo sFile = new FileInfo(sourceFile);


                //destination file path
                string destFile;
                FileInfo dFile;

                //dll path
                if (f.Name.Contains("system.dll"))
                {
                    // Only system.dll is also copied to the project root.
                    destFile = targetDllPath + "\\" + f.Name;
                    dFile = new FileInfo(destFile);
                    if (dFile.Exists)
                        dFile.Delete();
                    if (sFile.Exists)
                        sFile.CopyTo(destFile, true);
                }

                //enbase path, copy the files
                destFile = targetDllPath + "\\enbase\\" + f.Name;
                // The enbase and mbase folders must already exist; CopyTo throws if they are
                // missing, and only mbase\test is created here.
                dFile = new FileInfo(destFile);
                if (dFile.Exists)
                    dFile.Delete();
                if (sFile.Exists)
                    sFile.CopyTo(destFile, true);

                //mbase path, copy the files
                destFile = targetDllPath + "\\mbase\\" + f.Name;
                dFile = new FileInfo(destFile);
                if (dFile.Exists)
                    dFile.Delete();
                if (sFile.Exists)
                    sFile.CopyTo(destFile, true);

                //mbase/test path, create directory if not exist
                string testPath = targetDllPath + "\\mbase\\test\\";
                // DirectoryInfo.Create does nothing if the folder already exists, so repeating
                // this for each file is harmless.
                DirectoryInfo dinf = new DirectoryInfo(testPath);
                if (!dinf.Exists)
                    dinf.Create();
                destFile = targetDllPath + "\\mbase\\test\\" + f.Name;
                dFile = new FileInfo(destFile);
                if (dFile.Exists)
                    dFile.Delete();
                if (sFile.Exists)
                    sFile.CopyTo(destFile, true);
            }
        }
    }
}
