/*
 * Holds shared string constants for folder names, file extensions, model source markers, XML names
 * and sort markers, along with a static project location. The two-argument constructor sets the
 * static projectPath and projectName; every instance, including ones made with the empty
 * constructor, builds folder paths from those values in GetPath. Command, EnbaseFile and
 * ExebaseFile depend on the static values being set before they are constructed.
 */
namespace DEVS_Main_Window
{
    class ConstVars
    {
        
        public const string strDebug = "DEBUG";
        
        public const string exeSesEditor = @".\SES-Editor.exe";
        public const string pathMbase = "mbase";
        public const string pathEnbase = "enbase";
        public const string pathTest = "atomic-model-exebase";
        public const string pathExebase = "exebase";
        public const string fileExe = ".exe";
        public const string fileDevsDdExe = @"DEVS_DD.exe";

        public const string sourceAtomicModels = @"ATOMIC_MODELS";
        public const string sourceIntTransFunc = @"InternalTransitionFunc";
        public const string sourceDigraphModels = @"DIGRAPH_MODELS";
        public const string sourceAddCoupling = @"AddCoupling";
        public const string sourceBroadcastModels = @"BROADCAST_MODELS";
        public const string sourceMakemembers = @"MAKE_MEMBERS";
        public const string sourceControlledModels = @"CONTROLLED_MODELS";
        public const string sourceSetController = @"SET_CONTROLLER";


        /// <summary>
        /// EnbaseFile and ExebaseFile treat a file name containing either casing as a PES file;
        /// MoveExecutableFile removes only the lowercase form.
        /// </summary>
        public const string xmlLowerCasePes = "[p]";
        public const string xmlUpperCasePes = "[P]";
        public const string fileXml = ".xml";
        public const string xmlModelControlled = "CONTROLLED";
        public const string xmlModelBroadcast = "BROADCAST";
        public const string xmlModelAm = "AM";
        public const string xmlName = "name";
        public const string xmlModel = "model";
        public const string xmlMember = "members";
        public const string xmlParent = "parent";

        /// <summary>
        /// These exact strings are compared by MyListViewComparer; any other value sorts
        /// descending.
        /// </summary>
        public const string sortAsc = "asc";
        public const string sortDesc = "desc";

        /// <summary>
        /// Added to column headers by ComponentObject and removed by exact text match, so the
        /// leading space is part of the marker.
        /// </summary>
        public const string symbolAsc = " △";
        public const string symbolDesc = " ▽";
        public const string fileHeader = ".h";
        public const string fileSource = ".cpp";
        public const string fileMbaseHeader = ".m.h";
        public const string fileMbaseSource = ".m.cpp";
        public const string mbaseCppFileName = "mbase.cpp";
        public const string mbaseHeaderFileName = "mbase.h";

        public const string attrItem = "item";
        public const string attrType = "type";
        public const string attrModel = "model";
        public const string attrName = "name";
        public const string attrMember = "members";
        public const string attrParent = "parent";
        public const string attrSpec = "specialization";

        /// <summary>
        /// Static, so they are shared by every instance and survive between constructions; the
        /// empty constructor does not reset them.
        /// </summary>
        public static string projectPath;
        public static string projectName;

        public static bool debugMode = false;
        
        /// <summary>
        /// The folders that GetPath can build; all but projects lie under the current project.
        /// </summary>
        public enum folder
        {
            projects,
            project,
            enbase,
            mbase,
            test, 
            exebase,
        };
        public ConstVars()
        {
            
        }
        /// <summary>
        /// Sets the project location for the whole program, not just for this instance.
        /// </summary>
        public ConstVars(string projPath, string projName)
        {
            projectPath = projPath;
            projectName = projName;
        }

        /// <summary>
        /// With projectPath "C:\P" and projectName "A", folder.test gives
        /// "C:\P\A\mbase\atomic-model-exebase".
        /// </summary>
        public string GetPath(folder path)
        {
            string constPath="";
            switch(path)
            {
                case folder.projects:
                    // Only this path ends with a backslash.
                    constPath = projectPath + @"\";
                    break;

                case folder.project:
                    constPath = projectPath + @"\" + projectName;
                    break;

                case folder.enbase:
                    constPath = projectPath + @"\" + projectName + @"\" + pathEnbase;
                    break;

                case folder.mbase:
                    constPath = projectPath + @"\" + projectName + @"\" + pathMbase;
                    break;
                    
                case folder.test:
                    constPath = projectPath + @"\" + projectName + @"\" + pathMbase + @"\" + pathTest;
                    break;

                case folder.exebase:
                    constPath = projectPath + @"\" + projectName + @"\" + pathExebase;
                    break;
            }

            return constPath;
        }
    }
}
