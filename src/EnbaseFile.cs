/*
 * Lists the files directly inside the current project's enbase folder and records a type for each
 * based on what its name contains. A static dictionary keyed by file name is rebuilt each time an
 * instance is constructed, and GetEnbaseFileList filters it by type. All instances share the
 * latest listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace DEVS_Main_Window
{
    class EnbaseFile : FileInform
    {
        /// <summary>
        /// Shared by all instances; a new instance replaces its contents.
        /// </summary>
        private static Dictionary<string, FileInform> enbaseDic = new Dictionary<string, FileInform>();

        string enbasePath;

        public EnbaseFile()
        {
            ConstVars cv = new ConstVars();
            enbasePath = cv.GetPath(ConstVars.folder.enbase);

            SetEnbaseDic();
        }

        private void SetEnbaseDic()
        {
            // Cleared first so files removed since the last listing do not remain.
            enbaseDic.Clear();

            try
            {
                DirectoryInfo dic = new DirectoryInfo(enbasePath);
                // Subfolders are not searched; a missing folder throws, the error is shown, and
                // the dictionary stays empty.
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

                        // File names in one folder are unique, so Add cannot hit a duplicate key.
                        enbaseDic.Add(fileName, fileInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// The checks run in order: ".exe", then "[p]" or "[P]", then ".xml". "Plant[p].xml"
        /// becomes xmlPes with Name "Plant[p]"; a name matching none of them keeps Ext at 0, which
        /// is not a named extensionName value.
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
        /// The type comes from Values and the name from Keys at the same index, relying on
        /// Dictionary keeping the two collections in the same order.
        /// </summary>
        public List<string> GetEnbaseFileList(extensionName ext)
        {
            List<string> retFileList = new List<string>();
            for (int i = 0; i < enbaseDic.Count; i++)
            {
                FileInform fi = enbaseDic.Values.ToList()[i];
                if (fi.Ext == ext)
                {
                    string fileName = enbaseDic.Keys.ToList()[i];
                    // Only ".xml" is removed, so names of exe entries keep ".exe".
                    fileName = fileName.Replace(ConstVars.fileXml, "");
                    retFileList.Add(fileName);
                }
            }
            return retFileList;
        }
    }
}
