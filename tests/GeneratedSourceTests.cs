/*
 * Checks the text generated from a PES. This covers the atomic model names FormSimulation derives
 * from parsed items, the mbase.h and mbase.cpp that WriteSource builds from those names, and the
 * g++ line Command assembles for each compile mode. Names tagged "[Br]" carry copy digits and may
 * hold an "&" part, and the tests fix how each is kept, dropped or folded into C++ identifiers.
 * Private methods are reached by reflection through Ui.Call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace DEVS_Main_Window.Tests
{
    /// <summary>The model names a PES gives, the mbase sources written for them and the g++ lines.</summary>
    public class GeneratedSourceTests
    {
        /// <summary>
        /// Builds an item from name/value pairs the way Parse would; Item("model", "AM") holds
        /// model=AM, and an odd count would throw at pairs[i + 1].
        /// </summary>
        static Hashtable Item(params string[] pairs)
        {
            Hashtable item = new Hashtable();
            for (int i = 0; i < pairs.Length; i += 2)
                item.Add(pairs[i], pairs[i + 1]);
            return item;
        }

        /// <summary>
        /// Calls the private GetAtomicModelName on a FormSimulation instance.
        /// </summary>
        static List<string> AtomicModelNames(params Hashtable[] items)
        {
            // Parse leaves the last slot empty.
            using (FormSimulation form = new FormSimulation())
                return (List<string>)Ui.Call(form, "GetAtomicModelName", new object[] { items.Concat(new Hashtable[] { null }).ToArray() });
        }

        [Fact]
        public void AtomicModelNamesKeepPlainModelsAndNumberLeavesAndControlledMembers()
        {
            var names = AtomicModelNames(
                Item("model", "AM", "name", "GENR", "parent", "EF"),
                Item("type", "aspect", "name", "EF_dec", "parent", "EF"),
                Item("model", "BROADCAST", "name", "L", "parent", "EF", "members", "2"),
                Item("model", "CONTROLLED", "name", "K", "parent", "EF", "members", "2"),
                Item("model", "CONTROLLED", "name", "M", "parent", "EF"));
            // GENR is kept and the aspect is skipped. BROADCAST L with two members gives [Br]L1
            // and [Br]L2, and CONTROLLED K with members is numbered the same way. CONTROLLED M
            // without members stays plain.
            Assert.Equal(new[] { "GENR", "[Br]L1", "[Br]L2", "[Br]K1", "[Br]K2", "M" }, names);
        }

        [Fact]
        public void AtomicModelNamesExpandTheCopiesOfADecomposedBroadcast()
        {
            var names = AtomicModelNames(
                Item("model", "CM", "name", "TOP", "parent", ""),
                Item("model", "BROADCAST", "name", "B", "parent", "TOP", "members", "2"),
                Item("type", "aspect", "name", "B_dec", "parent", "B"),
                Item("model", "AM", "name", "A", "parent", "B"),
                Item("model", "BROADCAST", "name", "L", "parent", "B", "members", "2"),
                Item("model", "CM", "name", "C", "parent", "B"),
                Item("model", "AM", "name", "X", "parent", "C"));
            // Inside broadcast B with two members, every atomic model below it is copied twice, so
            // A gives [Br]A1 and [Br]A2. The nested two-member broadcast L gives four names, and X
            // under coupled C is numbered too. TOP, B and C themselves are not listed.
            Assert.Equal(new[] { "[Br]A1", "[Br]A2", "[Br]L11", "[Br]L12", "[Br]L21", "[Br]L22", "[Br]X1", "[Br]X2" }, names);
        }

        [Fact]
        public void MbaseSourcesNameEachModelItsHeaderMemberAndClass()
        {
            WriteSource source = new WriteSource("EF[p]");
            // A plain name, a broadcast copy with digits, and a broadcast name with an "&2" part.
            var names = new List<string> { "GENR", "[Br]L12", "[Br]Pump&2" };

            string header = source.WriteMbaseHeader(names);
            // Includes drop "[Br]", the digits and the "&" part but keep the case: [Br]L12 gives
            // L.m.h and [Br]Pump&2 gives Pump.m.h.
            Assert.Contains("#include \"GENR.m.h\"\n#include \"L.m.h\"\n#include \"Pump.m.h\"\n", header);
            Assert.DoesNotContain("ATOMIC_MODELS.h", header);
            // The member name is lowercased with the "&" removed and the digits kept (pump2). The
            // name string is uppercased with the "&" kept (PUMP&2), and neither keeps "[Br]".
            Assert.Contains("\tconst string genr_name = \"GENR\";\n\tconst string l12_name = \"L12\";\n\tconst string pump2_name = \"PUMP&2\";\n", header);
            // The class type is uppercased, with the digits and the "&" part removed.
            Assert.Contains("\tGENR*\tgenr;\n\tL*\tl12;\n\tPUMP*\tpump2;\n", header);

            string cpp = source.WriteMbaseCpp(names);
            Assert.StartsWith("#include \"mbase.h\"\n", cpp);
            // Each member is nulled first; then one if/else-if chain compares model_name with the
            // name constants, and the final else returns NULL.
            Assert.Contains("\tgenr = NULL;\n\tl12 = NULL;\n\tpump2 = NULL;\n", cpp);
            Assert.Contains("\tif ( model_name == genr_name )\n\t{\n\t\tgenr = new GENR( model_name );", cpp);
            Assert.Contains("\telse if ( model_name == l12_name )\n\t{\n\t\tl12 = new L( model_name );", cpp);
            Assert.Contains("\telse if ( model_name == pump2_name )\n\t{\n\t\tpump2 = new PUMP( model_name );", cpp);
            Assert.EndsWith("\t}\n\telse\n\t\tatomic_model = NULL;\n\n\treturn atomic_model;\n}", cpp);

            var none = new List<string>();
            // With no names the header falls back to including ATOMIC_MODELS.h.
            Assert.Contains("#include \"ATOMIC_MODELS.h\"", source.WriteMbaseHeader(none));
            string empty = source.WriteMbaseCpp(none);
            Assert.DoesNotContain("if (", empty);
            // With no names the cpp builds no branch; it constructs ATOMIC_MODELS and returns
            // NULL.
            Assert.EndsWith("new ATOMIC_MODELS();\n\n\tatomic_model = NULL;\n\n\treturn atomic_model;\n}", empty);
        }

        [Fact]
        public void CompileCommandAddsTheSourcesOfEachMode()
        {
            // Sets the current project for the Command instances below; only command text is
            // produced.
            new ConstVars("/p", "P");
            // The common start of each command, where {0} is the model name; each mode then
            // appends its own mbase sources before system.dll.
            string head = "g++ -o \"{0}.exe\" -O0 -g3 -Wall -fmessage-length=0 -std=c++11 -w -DGCC " +
                "-I\".\\mbase\" -I\".\\..\\..\\inc\" -I\".\\..\\..\\inc\\tinyxml\" -I\".\\..\\..\\inc\\transform\" -I\".\\..\\..\\inc\\util\" \"{0}.cpp\" mbase.cpp ";

            // modelTest compiles only the tested model's own source.
            Assert.Equal(string.Format(head, "GENR") + "\".\\mbase\\GENR.m.cpp\" system.dll",
                Ui.Call(new Command("GENR"), "GetCompileCommand", Command.compileMode.modelTest));

            // coupledModel takes the given source file names as they are.
            var coupled = new Command("/p", "EF", new List<string> { "EF.m.cpp", "GENR.m.cpp" });
            Assert.Equal(string.Format(head, "EF") + "\".\\mbase\\EF.m.cpp\" \".\\mbase\\GENR.m.cpp\" system.dll",
                Ui.Call(coupled, "GetCompileCommand", Command.compileMode.coupledModel));

            var transform = new Command("/p", "EF[p]", new List<string> { "[Br]L11", "[Br]L12", "GENR", "[Br]Pump&2" });
            // Transformation maps names to sources: [Br]L11 and [Br]L12 both give L.m.cpp, listed
            // once, and "&2" is dropped from Pump.
            Assert.Equal(string.Format(head, "EF[p]") + "\".\\mbase\\L.m.cpp\" \".\\mbase\\GENR.m.cpp\" \".\\mbase\\Pump.m.cpp\" system.dll",
                Ui.Call(transform, "GetCompileCommand", Command.compileMode.Transformation));
        }
    }
}
