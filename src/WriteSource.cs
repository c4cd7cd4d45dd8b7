/*
 * Generates C++ source text for a named model or project and writes it to disk. Each Write method
 * returns a complete file's text, built from the base name given to the constructor or from a list
 * of atomic model names. MakeFile writes such text into the working directory, and MoveFile then
 * moves that file into the project folder, replacing any file already there. The order per file is
 * therefore a Write method, MakeFile with the matching fileType, then MoveFile with the same
 * fileType. The model-test, coupled and transform mains all share one file name, the base name
 * plus ".cpp".
 */
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace DEVS_Main_Window
{
	class WriteSource
	{
        /// <summary>
        /// Lines end with a bare line feed, and MakeFile writes the text unchanged, so the
        /// generated files use LF line endings.
        /// </summary>
        const string Enter = "\n";
        const string Tab = "\t";
        
        /// <summary>
        /// Used only by WriteTransformMainCpp; MoveFile looks the project folder up again itself.
        /// </summary>
        private string projectPath;
        private string baseName;

        /// <summary>
        /// Chooses the file name used by MakeFile and MoveFile; SimulationMainCpp makes MakeFile
        /// return false and matches no case in MoveFile, which then does nothing.
        /// </summary>
        public enum fileType
        {
            ModelTestMainCpp = 1,
            CoupledModelMainCpp = 2,
            SimulationMainCpp = 3,
            TransformMainCpp = 4,
            MbaseCpp = 5,
            MbaseHeader = 6
        }

        public WriteSource( string name )
        {
            ConstVars _ConstVars = new ConstVars();
            projectPath = _ConstVars.GetPath(ConstVars.folder.project);
            baseName = name;
        }

        // ModelTest Main CPP 작성함
        public string WriteModelTestMainCpp()
        {
            // The upper-case form names the model class and its quoted label while the include
            // keeps the original case; base name "pump" gives #include "pump.m.h" and LOAD_MODEL(
            // PUMP, "PUMP" ).
            string MODEL_NAME = baseName.ToUpper();

            string ModelTestMainCpp =
                "#include <iostream>" + Enter +
                "#include \"ATOMIC_MODELS.h\"" + Enter +
                "#include \"" + baseName + ".m.h\"" + Enter +
                Enter +
                "using namespace std;" + Enter +
                Enter +
                "int main()" + Enter +
                "{" + Enter +
                "	LOAD_MODEL( " + MODEL_NAME + ", " + "\"" + MODEL_NAME + "\"" + " );" + Enter +
                "	return 0;" + Enter +
                "}" + Enter;

            return ModelTestMainCpp;
        }

        // Transform Main CPP 작성함
        public string WriteTransformMainCpp()
        {
            // Resolved against the current directory at this moment, so the generated program
            // embeds an absolute project path.
            string projectPath_Trans = Path.GetFullPath(projectPath);

            string TransformCPP =
                "#include <iostream>" + Enter +
                "#include \"mbase.h\"" + Enter +
                "#include \"TRANSFORM.h\"" + Enter +
                Enter +
                "using namespace std;" + Enter +
                Enter +
                "int main()" + Enter +
                "{" + Enter +
                "	system(" + "\"" + "mode con cols=50 lines=10 | title DEVS-ObjC SImulation" + "\"" + " );" + "	MBASE MB;" + Enter +
                "	TRANSFORM syn ( " + "\"" + projectPath_Trans + "\"" + ", " + "\"" + baseName + "\"" + " );" + Enter +
                "	return 0;" + Enter +
                "}"
                ;

            // Doubles every backslash so the path reads correctly as a C++ string literal, e.g.
            // C:\proj becomes C:\\proj. It runs over the whole text, so a backslash in the base
            // name is doubled as well.
            TransformCPP = TransformCPP.Replace( @"\" , @"\\" );

            return TransformCPP;
        }

        // Coupled Model's Main CPP 작성함
        public string WriteCoupledModelMainCpp()
        {
            // For base name "Plant" the generated main declares PLANT* plant = new PLANT(
            // PLANT_NAME ); the identifier PLANT_NAME is not defined in this generated file.
            string MODEL_NAME = baseName.ToUpper();
            string model_name = baseName.ToLower();

            string CoupledModelMainCPP =
                "#include <iostream>" + Enter +
                "#include \"" + baseName + ".m.h\"" + Enter +
                Enter +
                "using namespace std;" + Enter +
                Enter +
                "int main()" + Enter +
                "{" + Enter +
                "	system(\"mode con cols=50 lines=10 | title DEVS-ObjC SImulation\" );" +
                "	" + MODEL_NAME + "* " + model_name + " = new " + MODEL_NAME + "( " + MODEL_NAME + "_NAME );" + Enter +
                "	" + model_name + "->initialize();" + Enter +
                "	" + model_name + "->restart();" + Enter +
                "	return 0;" + Enter +
                "}" + Enter;

            return CoupledModelMainCPP;
        }

        // MBase 헤더파일 작성함
        public string WriteMbaseHeader( List<string> AtomicModelNameList )
        {
            // 헤더파일
            string headerContent = "#ifndef __MBASE_H__" + Enter + "#define __MBASE_H__" + Enter + Enter;
            headerContent += "#include \"DIGRAPH_MODELS.h\"" + Enter + Enter;

            // ATOMIC_MODELS.h is included directly only for an empty list; with names, the header
            // includes DIGRAPH_MODELS.h and the model headers only.
            if (AtomicModelNameList.Count == 0)
                headerContent += "#include \"ATOMIC_MODELS.h\"" + Enter + Enter;

            for (int i = 0; i < AtomicModelNameList.Count; i++)
            {
                string hName = AtomicModelNameList[i];
                
                // Names holding "[Br]" carry a class part and an instance part, and the marker
                // must open the name, since the first four characters are dropped. The header name
                // keeps the text before '&' with all digits removed; "[Br]Pump2&x" becomes "Pump",
                // giving #include "Pump.m.h". A name without the marker, such as "Tank", is used
                // unchanged.
                if (hName.IndexOf("[Br]") != -1)
                {
                    hName = Regex.Replace(hName, @"\d", "");
                    if( hName.IndexOf('&') != -1)
                        hName = hName.Remove(hName.IndexOf('&'), hName.Length - hName.IndexOf('&'));
                    hName = hName.Remove( 0, 4 );
                }

                headerContent += "#include \"" + hName + ".m.h\"" + Enter;
            }

            headerContent += Enter;

            headerContent += "class MBASE: public DIGRAPH_MODELS" + Enter + "{" + Enter +
                "private:" + Enter;

            for (int i = 0; i < AtomicModelNameList.Count; i++)
            {
                string consString = AtomicModelNameList[i];
                string consStringModel = consString;
                
                // Here only the '&' itself is removed from the constant's identifier, while its
                // value keeps it; "[Br]Pump2&x" yields const string pump2x_name = "PUMP2&X".
                if (consString.IndexOf("[Br]") != -1)
                {
                    if(consStringModel.IndexOf('&') != -1)
                        consStringModel = consStringModel.Remove(consStringModel.IndexOf('&'), 1);
                    consString = consString.Remove(0, 4);
                    consStringModel = consStringModel.Remove(0, 4);
                }


                headerContent += "	" + "const string " + consStringModel.ToLower() + "_name = " + "\"" + consString.ToUpper() + "\"" + ";" + Enter;
            }

            headerContent += Enter;

            for (int i = 0; i < AtomicModelNameList.Count; i++)
            {
                string atomicModel = AtomicModelNameList[i];
                string atomicModelModel = atomicModel;
                
                // The member's type is the class part, as in the include loop, and its name is the
                // whole name without '&' or the marker; "[Br]Pump2&x" yields PUMP* pump2x,
                // matching the pump2x_name constant above.
                if (atomicModel.IndexOf("[Br]") != -1)
                {
                    atomicModelModel = Regex.Replace(atomicModelModel, @"\d", "");
                    if( atomicModelModel.IndexOf('&') != -1)
                        atomicModelModel = atomicModelModel.Remove(atomicModelModel.IndexOf('&'), atomicModelModel.Length - atomicModelModel.IndexOf('&'));

                    if (atomicModel.IndexOf('&') != -1)
                        atomicModel = atomicModel.Remove(atomicModel.IndexOf('&'), 1);
                    atomicModel = atomicModel.Remove(0, 4);
                    atomicModelModel = atomicModelModel.Remove(0, 4);
                }
                headerContent += "	" + atomicModelModel.ToUpper() + "*" + "	" + atomicModel.ToLower() + ";" + Enter;
            }

            headerContent += Enter;

            headerContent += "public:" + Enter +
                "	MBASE();" + Enter + "	~MBASE();" + Enter + Enter +
                "	ATOMIC_MODELS* getAtomicModel( string model_name );" + Enter +
                "};" + Enter +
                "#endif";


            return headerContent;
        }

        // MBase cpp 파일 작성함
        public string WriteMbaseCpp( List<string> AtomicModelNameList )
        {
            // cppFile
            string cppContent =
                "#include \"mbase.h\"" + Enter + Enter +
                "MBASE::MBASE()" + Enter + "{" + Enter;

            for (int i = 0; i < AtomicModelNameList.Count; i++)
            {
                string consString = AtomicModelNameList[i];

                if (consString.IndexOf("[Br]") != -1)
                {
                    if (consString.IndexOf('&') != -1)
                        consString = consString.Remove(consString.IndexOf('&'), 1);
                    consString = consString.Remove(0, 4);
                }

                // The member names here are built exactly as in the header, e.g. "[Br]Pump2&x"
                // sets pump2x to NULL; the two must stay in step or the generated C++ will not
                // compile.
                cppContent += "	" + consString.ToLower() + " = NULL;" + Enter;
            }

            cppContent += Enter + "	setMbase( this );"
                + "}" + Enter + Enter; // NULL로 초기화함



            cppContent += "MBASE::~MBASE()" + Enter + "{" + Enter + "}" + Enter + Enter;

            cppContent += "ATOMIC_MODELS* MBASE::getAtomicModel( string model_name )" + Enter + "{" + Enter +
                "	ATOMIC_MODELS* atomic_model = new ATOMIC_MODELS();" + Enter + Enter;

            for (int i = 0; i < AtomicModelNameList.Count; i++)
            {
                string atomicModel = AtomicModelNameList[i];
                string cppAtomicModel = atomicModel;

                if (atomicModel.IndexOf("[Br]") != -1)
                {
                    if (atomicModel.IndexOf('&') != -1)
                        atomicModel = atomicModel.Remove(atomicModel.IndexOf('&'), 1);
                    atomicModel = atomicModel.Remove(0, 4);
                    
                }

                // The first name opens an if and each later one an else if, so the generated
                // function compares model_name against each <instance>_name constant in list
                // order.
                if (i == 0)
                    cppContent += "	if ( model_name == " + atomicModel.ToLower() + "_name )" + Enter;
                else
                    cppContent += "	else if ( model_name == " + atomicModel.ToLower() + "_name )" + Enter;

                // The class to construct is the text before '&' with digits removed; "[Br]Pump2&x"
                // generates pump2x = new PUMP( model_name ); and atomic_model = pump2x;.
                if (cppAtomicModel.IndexOf("[Br]") != -1)
                {
                    if (cppAtomicModel.IndexOf('&') != -1)
                        cppAtomicModel = cppAtomicModel.Remove(cppAtomicModel.IndexOf('&'), cppAtomicModel.Length - cppAtomicModel.IndexOf('&'));
                    cppAtomicModel = Regex.Replace(cppAtomicModel, @"\d", "");
                    cppAtomicModel = cppAtomicModel.Remove(0, 4);
                }

                cppContent += "	{" + Enter
                    + "		" + atomicModel.ToLower() + " = new " + cppAtomicModel.ToUpper() + "( model_name );" + Enter
                    + "		atomic_model = " + atomicModel.ToLower() + ";" + Enter + "	}" + Enter;
            }

            // atomic_model 없어서 null 표시함.
            if (AtomicModelNameList.Count > 0)
            {
                // With at least one name the chain ends in an else, so a name matching none
                // returns NULL.
                cppContent += "	else" + Enter
                + "		atomic_model = NULL;" + Enter + Enter + "	return atomic_model;" + Enter + "}";
            }

            else if (AtomicModelNameList.Count == 0)
            {
				// With no names there is no if chain to attach an else to, so NULL is assigned and
				// returned unconditionally.
				cppContent += "	atomic_model = NULL;" + Enter + Enter + "	return atomic_model;" + Enter + "}";
            }

            return cppContent;
        }

        // StreamWriter를 통해 File을 작성함.
        public bool MakeFile(fileType type, string source)
        {
            FileStream stream = null;
            StreamWriter sw = null;

            // Files are written to the working directory, where MoveFile later takes them from.
            string path = ".";

            try
            {
                switch (type)
                {
                    case fileType.ModelTestMainCpp:
                    case fileType.CoupledModelMainCpp:
                        stream = new FileStream(path + "\\" + baseName + ".cpp", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        sw = new StreamWriter(stream, Encoding.Default);
                        break;
                    case fileType.SimulationMainCpp:
                        // The simulation main has no file name here, so nothing is written and
                        // false is returned.
                        return false;
                    case fileType.TransformMainCpp:
                        stream = new FileStream(path + "\\" + baseName + ".cpp", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        sw = new StreamWriter(stream, Encoding.Default);
                        break;
                    case fileType.MbaseCpp:
                        stream = new FileStream(path + "\\" + ConstVars.mbaseCppFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        sw = new StreamWriter(stream, Encoding.Default);
                        break;
                    case fileType.MbaseHeader:
                        stream = new FileStream(path + "\\" + ConstVars.mbaseHeaderFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        sw = new StreamWriter(stream, Encoding.Default);
                        break;
                }

            }
            catch (System.Exception)
            {
                // Only opening the file is inside the try; the write and close below run outside
                // it, so their exceptions reach the caller.
                if (sw != null)
                    sw.Close();
                if (stream != null)
                    stream.Close();

                return false;
            }
            sw.Write(source); // write a file
            sw.Close();
            stream.Close();

            return true;
        }

        // mbase에서 프로젝트로 이동함.
        public void MoveFile( fileType type )
        {
            ConstVars _ConstVars = new ConstVars();

            // The source is the working directory MakeFile wrote to; the destination is the
            // project folder, looked up afresh on each call.
            string fileStart = ".\\";
            string fileEnd = _ConstVars.GetPath(ConstVars.folder.project);

            string movePath = null, moveToPath = null;
            FileInfo file = null, destinationFile = null;

            switch( type )
            {
                case fileType.ModelTestMainCpp:
                case fileType.CoupledModelMainCpp:
                    movePath = fileStart + baseName + ".cpp";
                    moveToPath = fileEnd + "\\" + baseName + ".cpp";
                    file = new FileInfo(movePath);
                    destinationFile = new FileInfo(moveToPath);
                    // FileInfo.MoveTo throws when the target exists, hence the delete first; it
                    // runs even when no source file exists, leaving the project folder without
                    // this file.
                    if (destinationFile.Exists) destinationFile.Delete();

                    if ( file.Exists)
                        file.MoveTo( moveToPath );
                    else
                    {
                        break;
                    }
                    break;
                case fileType.TransformMainCpp:
                    movePath = fileStart + baseName + ".cpp";
                    moveToPath = fileEnd + "\\" + baseName + ".cpp";
                    file = new FileInfo(movePath);
                    destinationFile = new FileInfo(moveToPath);
                    if (destinationFile.Exists) destinationFile.Delete();

                    if (file.Exists)
                        file.MoveTo(moveToPath);
                    else
                    {
                        break;
                    }
                    break;
                // The mbase files take the same steps, using their fixed names from ConstVars
                // instead of the base name.
                case fileType.MbaseCpp:
                    movePath = fileStart + ConstVars.mbaseCppFileName;
                    moveToPath = fileEnd + "\\" + ConstVars.mbaseCppFileName;
                    file = new FileInfo(movePath);
                    destinationFile = new FileInfo(moveToPath);
                    if (destinationFile.Exists) destinationFile.Delete();

                    if (file.Exists)
                        file.MoveTo(moveToPath);
                    else
                    {
                        break;
                    }
                    break;
                case fileType.MbaseHeader:
                    movePath = fileStart + ConstVars.mbaseHeaderFileName;
                    moveToPath = fileEnd + "\\" + ConstVars.mbaseHeaderFileName;
                    file = new FileInfo(movePath);
                    destinationFile = new FileInfo(moveToPath);
                    if (destinationFile.Exists) destinationFile.Delete();

                    if (file.Exists)
                        file.MoveTo(moveToPath);
                    else
                    {
                        break;
                    }
                    break;
            }
        }
    }
}
