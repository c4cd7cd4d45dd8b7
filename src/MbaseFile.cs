/*
 * Builds a catalog of model files found in two configured folders and answers lists of names by
 * kind. Each constructor call clears and refills one static dictionary shared by all instances,
 * keyed by file name, scanning the mbase folder and then the test folder. Each entry records an
 * extension kind and, for headers and sources, a model type found by reading the file's lines for
 * marker strings. GetMbaseFileList only filters that dictionary, so its results reflect the most
 * recent construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Linq;


namespace DEVS_Main_Window
{
    class MbaseFile : FileInform
    {
        /// <summary>
        /// Static, so every MbaseFile sees the same entries, and constructing a new one rebuilds
        /// them for all.
        /// </summary>
        static Dictionary<String, FileInform> mbaseDic = new Dictionary<string, FileInform>();

        public MbaseFile()
        {
            SetMbaseDic();
        }

        private void SetMbaseDic()
        {
            // Cleared first so files removed since the last scan drop out.
            mbaseDic.Clear();
            
            // mbase is scanned before test. Keys are shared across both folders, so a name already
            // added from mbase keeps its entry and the test folder's file is passed over.
            SetDic( ConstVars.folder.mbase );
            SetDic( ConstVars.folder.test );
        }
        
        private void SetDic( ConstVars.folder path )
        {
            // Any exception, such as a missing folder or an unreadable file in GetModelType,
            // silently ends this folder's scan; entries already added stay in the dictionary.
            try
            {
                ConstVars _ConstVars = new ConstVars();
                string folderPath = "";

                // Only a default listing; both handled enum values replace it below, so any other
                // value would catalog the working directory.
                DirectoryInfo _DirectoryInfo = new DirectoryInfo(".\\");
                FileInfo[] fileInfo = _DirectoryInfo.GetFiles();

                switch (path)
                {
                    case ConstVars.folder.mbase:
                        folderPath = _ConstVars.GetPath(ConstVars.folder.mbase);
                        _DirectoryInfo = new DirectoryInfo(folderPath);
                        fileInfo = _DirectoryInfo.GetFiles();
                        break;
                    case ConstVars.folder.test:
                        folderPath = _ConstVars.GetPath(ConstVars.folder.test);
                        _DirectoryInfo = new DirectoryInfo(folderPath);
                        fileInfo = _DirectoryInfo.GetFiles();
                        break;
                }

                if (fileInfo.Length == 0)
                    return;

                for (int i = 0; i < fileInfo.Length; i++)
                {
                    string filename = fileInfo[i].Name;

                    if (CheckLibraryFiles(filename))
                        continue;

                    if (mbaseDic.ContainsKey(filename))
                        continue;

                    FileInform _FileInform = GetFileInfo(path, filename);
                    mbaseDic.Add(filename, _FileInform);
                }
            }

            catch (Exception)
            {

            }
        }

        // 라이브러리 파일은 제외시키기 위해 이 메소드 삽입
        private bool CheckLibraryFiles(string fileName)
        {
            // Exact, case-sensitive matches only; for example "System.dll" is not skipped.
            if (fileName == "libgcc_s_dw2-1.dll")
                return true;

            else if (fileName == "libstdc++-6.dll")
                return true;

            else if (fileName == "system.dll")
                return true;

            else
                return false;
        }

        // 해당 파일 이름에 따른 추가 정보를 저장함.
        private FileInform GetFileInfo( ConstVars.folder path, string fileName )
        {
            // Ext, Type and Name start at their defaults; Ext and Type stay so when no branch
            // below matches.
            FileInform _FileInform = new FileInform();

            // Only a name ending in ".h" is a header; "x.hpp" is none of these kinds.
            if ( fileName.EndsWith( ".h" ) )
            {
                _FileInform.Ext = extensionName.header;
                _FileInform.Type = GetModelType(path, fileName);
            }

            else if ( fileName.Contains( ".cpp" ) )
            {
                // Tested with Contains, not EndsWith, so a name like "a.cpp.bak" also counts as
                // source.
                _FileInform.Ext = extensionName.source;
                _FileInform.Type = GetModelType(path, fileName); 
            }

            else if ( fileName.Contains( ".exe" ))
            {
                // Also a Contains test; executables in the mbase folder are tagged coupled and
                // those in the test folder atomic, with no model type read.
                switch (path)
                {
                    case ConstVars.folder.mbase:
                        _FileInform.Ext = extensionName.exeCoupled;
                        break;
                    case ConstVars.folder.test:
                        _FileInform.Ext = extensionName.exeAtomic;
                        break;
                }
            }

            // Strips the model suffixes for the stored name, e.g. "pump.m.h" becomes "pump"; other
            // names such as "run.exe" keep their extension.
            fileName = fileName.Replace(".m.h", "");
            fileName = fileName.Replace(".m.cpp", "");
            _FileInform.Name = fileName;
            
            return _FileInform;
        }

        // .m.h , .m.cpp 파일이 atomic , coupled 중 어떤 종류인지 열어 확인.
        private modelType GetModelType( ConstVars.folder path, string fileName )
        {
            ConstVars _ConstVars = new ConstVars();
            string pathMbase = _ConstVars.GetPath(path) + "\\" + fileName;
            
            // The file is read from the folder it was listed in. A read failure throws and ends the
            // current folder scan.
            string[] stringArray = File.ReadAllLines( pathMbase );
           
            if (stringArray.Length != 0)
            {
                // The first line holding any marker decides; within one line the two atomic
                // markers are tested before the two coupled ones. A file with no marker, or an
                // empty file, yields na.
                for (int i = 0; i < stringArray.Length; i++)
                {
                    if (stringArray[i].Contains(ConstVars.sourceAtomicModels))
                        return modelType.atomicModel;

                    if (stringArray[i].Contains(ConstVars.sourceIntTransFunc))
                        return modelType.atomicModel;

                    if (stringArray[i].Contains(ConstVars.sourceDigraphModels))
                        return modelType.coupledModel;

                    if (stringArray[i].Contains(ConstVars.sourceAddCoupling))
                        return modelType.coupledModel;
                }
            }
            
            return modelType.na;
        }

        public List<String> GetMbaseFileList(extensionName ext)
        {
            List<String> rtnList = new List<string>();
            
            // Index i pairs a key with its value because both lists are built from the same
            // unmodified dictionary on each pass.
            for( int i = 0; i < mbaseDic.Count; i++ )
            {
                FileInform fileInfo = mbaseDic.Values.ToList()[i];

                switch ( ext )
                {
                    // Headers are returned only when their type is atomic, and as the stripped
                    // name, e.g. "pump".
                    case extensionName.header:
                        if (fileInfo.Ext == extensionName.header && fileInfo.Type == modelType.atomicModel)
                            rtnList.Add(fileInfo.Name);
                        break;
                    case extensionName.source:
                        // Sources return the dictionary key, the full file name such as
                        // "pump.m.cpp", unlike the other cases.
                        if (fileInfo.Ext == extensionName.source)
                            rtnList.Add(mbaseDic.Keys.ToList()[i]);
                        break;
                    case extensionName.exeCoupled:
                        if (fileInfo.Ext == extensionName.exeCoupled)
                            rtnList.Add(fileInfo.Name);
                        break;
                    case extensionName.exeAtomic:
                        if (fileInfo.Ext == extensionName.exeAtomic)
                            rtnList.Add(fileInfo.Name);
                        break;
                }
            }

            return rtnList;
        }
    }
}
