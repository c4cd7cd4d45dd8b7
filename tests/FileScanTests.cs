/*
 * Checks how the folder scanners and the PES parser read a project on disk. MbaseFile sorts mbase
 * entries by extension and sorts headers by the marker on their first line, and it also reads the
 * atomic-model-exebase folder. EnbaseFile and ExebaseFile split XML files by whether the name
 * carries a "[p]" or "[P]" tag. XmlParsing reads item attributes into hashtables and reports
 * whether a PES has specializations. In each test ConstVars is constructed only after the files
 * are written, and every scan reads that project.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DEVS_Main_Window.Tests
{
    /// <summary>How the mbase, enbase and exebase folders and the PES files are read.</summary>
    public class FileScanTests
    {
        /// <summary>
        /// Creates the folder first, so files can go into folders Layout did not make.
        /// </summary>
        static void Write(string folder, string name, string text = "")
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, name), text);
        }

        [Fact]
        public void MbaseScanSortsModelsByTheirFirstMarkerLine()
        {
            using (Layout layout = new Layout())
            {
                string mbase = Path.Combine(layout.Projects, "P", "mbase");
                // The first-line marker InternalTransitionFunc makes ATOM an atomic model header.
                Write(mbase, "ATOM.m.h", "// InternalTransitionFunc\nclass ATOM : public DIGRAPH_MODELS {};\n");
                // The first-line marker AddCoupling makes COUPLED a coupled model: the header list
                // leaves it out and the coupled-model dialog lists it.
                Write(mbase, "COUPLED.m.h", "// AddCoupling\n#include \"ATOMIC_MODELS.h\"\n");
                // With no marker line, PLAIN ends up in neither list.
                Write(mbase, "PLAIN.m.h", "int x;\n");
                Write(mbase, "ATOM.m.cpp", "#include \"ATOM.m.h\"\n");
                Write(mbase, "system.dll");
                Write(mbase, "libstdc++-6.dll");
                Write(mbase, "OLD.exe");
                string test = Path.Combine(mbase, "atomic-model-exebase");
                Write(test, "ATOM.exe");
                // A name that mbase holds too, and a model that only the test folder holds.
                Write(test, "OLD.exe");
                // A header that only the test folder holds; its ATOMIC_MODELS marker makes it
                // count as atomic.
                Write(test, "EXTRA.m.h", "// ATOMIC_MODELS\n");
                new ConstVars(layout.Projects, "P");

                MbaseFile files = new MbaseFile();
                // Header names come without ".m.h", and PLAIN and COUPLED are absent.
                Assert.Equal(new[] { "ATOM", "EXTRA" }, files.GetMbaseFileList(FileInform.extensionName.header));
                Assert.Equal(new[] { "ATOM.m.cpp" }, files.GetMbaseFileList(FileInform.extensionName.source));
                // OLD.exe counts as coupled from mbase, and its copy in the test folder is not
                // added to the atomic list.
                Assert.Equal(new[] { "OLD.exe" }, files.GetMbaseFileList(FileInform.extensionName.exeCoupled));
                Assert.Equal(new[] { "ATOM.exe" }, files.GetMbaseFileList(FileInform.extensionName.exeAtomic));
                // mbaseDic is a static field read by reflection; the two DLLs must not be indexed
                // at all.
                var indexed = Ui.Get<Dictionary<string, FileInform>>(typeof(MbaseFile), "mbaseDic").Keys;
                Assert.DoesNotContain("system.dll", indexed);
                Assert.DoesNotContain("libstdc++-6.dll", indexed);

                // The coupled-model dialog lists COUPLED alone: the marker-less PLAIN and the
                // atomic headers stay out.
                using (FormCoupledModelList dialog = new FormCoupledModelList())
                    Assert.Equal(new[] { "COUPLED" }, Ui.Items(dialog.GetCoupledModelListBox()));
            }
        }

        [Fact]
        public void EnbaseAndExebaseSortFilesByName()
        {
            using (Layout layout = new Layout())
            {
                // Both folders get the same four files, so both scanners face the same names.
                foreach (string folder in new[] { "enbase", "exebase" })
                    foreach (string name in new[] { "A[p].xml", "B[P].xml", "C.xml", "D.exe" })
                        Write(Path.Combine(layout.Projects, "P", folder), name);
                new ConstVars(layout.Projects, "P");

                EnbaseFile enbase = new EnbaseFile();
                // Either case of the tag marks a PES, and the tag stays in the returned name;
                // OrderBy is there because the order is not part of the check.
                Assert.Equal(new[] { "A[p]", "B[P]" }, enbase.GetEnbaseFileList(FileInform.extensionName.xmlPes).OrderBy(n => n));
                // An untagged XML is an SES and is listed without its extension, while executables
                // keep ".exe".
                Assert.Equal(new[] { "C" }, enbase.GetEnbaseFileList(FileInform.extensionName.xmlSes));
                Assert.Equal(new[] { "D.exe" }, enbase.GetEnbaseFileList(FileInform.extensionName.exe));

                ExebaseFile exebase = new ExebaseFile();
                Assert.Equal(new[] { "A[p]", "B[P]" }, exebase.GetExebaseFileList(FileInform.extensionName.xmlPes).OrderBy(n => n));
                Assert.Equal(new[] { "C" }, exebase.GetExebaseFileList(FileInform.extensionName.xmlSes));
                Assert.Equal(new[] { "D.exe" }, exebase.GetExebaseFileList(FileInform.extensionName.exe));
            }
        }

        [Fact]
        public void PesParsingKeepsTheItemAttributesAndFindsSpecializations()
        {
            using (Layout layout = new Layout())
            {
                string enbase = Path.Combine(layout.Projects, "P", "enbase");
                // The first item starts with type and carries an extra attribute; the second
                // starts with model.
                Write(enbase, "A[p].xml", "<pes><item type=\"aspect\" model=\"CM\" name=\"EF\" parent=\"\" members=\"1\" extra=\"x\"/>" +
                    "<item model=\"AM\" type=\"entity\" name=\"GENR\" parent=\"EF\"/></pes>");
                // Specialization items make this PES not a pure tree.
                Write(enbase, "S[p].xml", "<pes><item model=\"CM\" type=\"specialization\" name=\"X\"/><item type=\"specialization\" name=\"Y\"/></pes>");
                new ConstVars(layout.Projects, "P");

                Assert.True(new XmlParsing("A[p].xml").IsPureTree());
                Assert.False(new XmlParsing("S[p].xml").IsPureTree());

                // Parse returns one slot more than there are items, and the last slot is null.
                Hashtable[] items = new XmlParsing("A[p].xml").Parse();
                Assert.Equal(3, items.Length);
                Assert.Null(items[2]);
                // The extra attribute is dropped while the five known ones are kept, and an empty
                // parent stays "".
                Assert.Equal(new[] { "members", "model", "name", "parent", "type" }, items[0].Keys.Cast<string>().OrderBy(k => k));
                Assert.Equal("", items[0]["parent"]);
                // Only a first attribute is read as type; any other first attribute is passed over.
                Assert.Equal(new[] { "name", "parent" }, items[1].Keys.Cast<string>().OrderBy(k => k));
                Assert.Equal("GENR", items[1]["name"]);
            }
        }
    }
}
