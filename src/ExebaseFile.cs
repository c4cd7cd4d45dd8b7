/*
 * Reads the file names in the current project's exebase folder into a static dictionary when an
 * instance is constructed, with each name mapped to a FileInform typed by its name.
 * GetExebaseFileList returns the keys whose type matches. The listing is shared by every instance
 * and reflects the most recent construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace DEVS_Main_Window
{
    class ExebaseFile : FileInform
    {
        /// <summary>
        /// Shared by all instances; each construction empties and refills it.
        /// </summary>
        private static Dictionary<string, FileInform> exebaseDic = new Dictionary<string, FileInform>();

        string exebasePath;

        public ExebaseFile()
        {
            ConstVars cv = new ConstVars();
            exebasePath = cv.GetPath(ConstVars.folder.exebase);

            SetExebaseDic();
        }

        private void SetExebaseDic()
        {
            exebaseDic.Clear();

            try
            {
                DirectoryInfo dic = new DirectoryInfo(exebasePath);
                // Only the top level of exebase is listed; a missing folder is reported by message
                // box and leaves the dictionary empty.
                FileInfo[] files = dic.GetFiles();
                if (files.Length == 0)
                {
                }
                else
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        string fileName = files[i].Name;
                        FileInform fileInfo = GetFileInfo(fileName);

                        exebaseDic.Add(fileName, fileInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Checks run ".exe" first, then "[p]" or "[P]", then ".xml", so "Sim[p].exe" is typed exe
        /// and named "Sim[p]". A name matching none keeps Ext 0.
        /// </summary>
        private FileInform GetFileInfo(string fileName)
        {
            FileInform rt = new FileInform();

            //checking fileName's extension(ported from string manipulation as FunctonalModel site)
            if (fileName.Contains(ConstVars.fileExe))
                rt.Ext = extensionName.exe;
            else if ((fileName.Contains(ConstVars.xmlLowerCasePes) || fileName.Contains(ConstVars.xmlUpperCasePes)))
                rt.Ext = extensionName.xmlPes;
            else if (fileName.Contains(ConstVars.fileXml))
                rt.Ext = extensionName.xmlSes;


            rt.Type = modelType.na;
            fileName = fileName.Replace(ConstVars.fileXml, "");
            fileName = fileName.Replace(ConstVars.fileExe, "");
            rt.Name = fileName;

            return rt;
        }

        /// <summary>
        /// Pairs Keys and Values by index, relying on Dictionary giving both in the same order.
        /// </summary>
        public List<string> GetExebaseFileList(extensionName ext)
        {
            List<string> retFileList = new List<string>();
            for (int i = 0; i < exebaseDic.Count; i++)
            {
                FileInform fi = exebaseDic.Values.ToList()[i];
                if (fi.Ext == ext)
                {
                    string fileName = exebaseDic.Keys.ToList()[i];
                    // Returned names lose ".xml" but not ".exe"; for example, "Sim.exe" is
                    // returned unchanged.
                    fileName = fileName.Replace(ConstVars.fileXml, "");
                    retFileList.Add(fileName);
                }
            }
            return retFileList;
        }
    }
}
