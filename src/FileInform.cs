/*
 * Holds a file's name, model type, extension type, date and time for listings, and serves as the
 * base class for EnbaseFile and ExebaseFile.
 */
using System;

namespace DEVS_Main_Window
{
    class FileInform
    {
        /// <summary>
        /// na is 0, the default; the named model kinds start at 1.
        /// </summary>
        public enum modelType { atomicModel = 1, coupledModel,  broadcastModel,   controlledModel, na = 0};
        /// <summary>
        /// Starts at 1, so 0 is the unclassified value that new objects get.
        /// </summary>
        public enum extensionName { header = 1, source, xmlSes, xmlPes, exe, exeAtomic, exeCoupled };


        protected string fileName;
        protected string name;
        protected modelType type;
        protected extensionName ext;
        protected string date;
        protected string time;



        public FileInform()
        {
            fileName = "";
            name = "";
            type = modelType.na;
            // 0 here is no named extensionName member and means "not classified".
            ext = 0;
            date = "";
            time = "";
        }

        public string Name { get { return name; } set { name = value; } }
        public modelType Type { get { return type; } set { type = value; } }
        public extensionName Ext { get { return ext; } set { ext = value; } }
        public string Date { get { return date; } set { date = value; } }
        public string Time { get { return time; } set { time = value; } }

    }
}
