/*
 * Checks Command's file handling after a compile and around a simulation. Each test works inside a
 * fresh Layout whose project P holds the sample files and is made current by constructing
 * ConstVars. MoveExecutableFile is checked for where each mode's executable lands, the message it
 * shows, its return value and how it reformats a g++ error text. MoveLogTxt is checked for keeping
 * or removing the run's logs, and CopySystemDll and DeleteObjFiles for which project files they
 * copy and remove. Ui.Run records and closes every message box.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace DEVS_Main_Window.Tests
{
    /// <summary>What Command does with the files around a compile and a simulation.</summary>
    public class CommandFileTests
    {
        [Fact]
        public void MoveExecutableFileMovesByModeAndReportsTheResult()
        {
            using (Layout layout = new Layout())
            {
                string project = layout.Project("P");
                // The ConstVars instance is discarded; only constructing it selects P for the
                // Command calls below.
                new ConstVars(layout.Projects, "P");
                // Starts true, so the next assertion shows that a successful move sets it to
                // false.
                bool failed = true;

                File.WriteAllText(Path.Combine(project, "GENR.exe"), "");
                // In modelTest mode the executable goes from the project folder into
                // mbase/atomic-model-exebase under its own name, and an empty error text counts as
                // success.
                Assert.Equal(new[] { "Compilation Completed!" }, Ui.Run(() => failed = new Command("GENR").MoveExecutableFile(Command.compileMode.modelTest, "")));
                Assert.False(failed);
                Assert.True(File.Exists(Path.Combine(project, "mbase", "atomic-model-exebase", "GENR.exe")));

                File.WriteAllText(Path.Combine(project, "EF[p].exe"), "");
                // In Transformation mode the "[p]" tag is dropped, so EF[p].exe arrives in exebase
                // as EF.exe.
                Assert.Equal(new[] { "Transformation Completed!" }, Ui.Run(() => failed = new Command("EF[p]").MoveExecutableFile(Command.compileMode.Transformation, "")));
                Assert.False(failed);
                Assert.True(File.Exists(Path.Combine(project, "exebase", "EF.exe")));

                // Any non-empty error text means failure, and coupledModel mode reports as a
                // compilation; a one-line text is appended unchanged after "Failed!" and a
                // newline.
                Assert.Equal(new[] { "Compilation Failed!\nshort error" }, Ui.Run(() => failed = new Command("EF").MoveExecutableFile(Command.compileMode.coupledModel, "short error")));
                Assert.True(failed);

                // A g++ diagnostic joined with CRLF, with a trailing "cut" line.
                string errors = string.Join("\r\n", "mbase.cpp: In function 'int main()':", "mbase.cpp:3:5: error: 'x' was not declared", "    3 | x = 1;", "      | ^", "cut");
                // The file name is taken from before the first colon and the function from inside
                // the quotes. The line is ":3", taken from "mbase.cpp:3:5:". The reason is the
                // text after the column, followed by the two caret lines, and "cut" is not kept.
                Assert.Equal(new[] { "Transformation Failed!\n\r\n\nError File : mbase.cpp\nError Function : int main()\nError Line : :3" +
                    "\nError Reason : error: 'x' was not declared\n    3 | x = 1;\n      | ^" },
                    Ui.Run(() => failed = new Command("EF[p]").MoveExecutableFile(Command.compileMode.Transformation, errors)));
                Assert.True(failed);
            }
        }

        [Fact]
        public void MoveLogTxtKeepsOrDeletesTheLogs()
        {
            using (Layout layout = new Layout())
            {
                string project = layout.Project("P");
                new ConstVars(layout.Projects, "P");
                // Written into the working directory, Layout's bin, where MoveLogTxt looks for the
                // logs.
                foreach (string name in new[] { "Log.txt", "EF.txt", "testini.txt", "Reserved_character.txt", "reserved_word.txt" })
                    File.WriteAllText(name, name);
                // A stale EF.txt in exebase, which keeping the logs must remove.
                File.WriteAllText(Path.Combine(project, "exebase", "EF.txt"), "old");

                // With true, Log.txt moves into the project and EF.txt becomes EF_log.txt there;
                // the exebase copy and testini.txt are deleted.
                new Command().MoveLogTxt(true, "EF");
                Assert.Equal("Log.txt", File.ReadAllText(Path.Combine(project, "Log.txt")));
                Assert.Equal("EF.txt", File.ReadAllText(Path.Combine(project, "EF_log.txt")));
                Assert.False(File.Exists(Path.Combine(project, "exebase", "EF.txt")));
                // Only the two reserved-name files remain in the working directory.
                Assert.Equal(new[] { "Reserved_character.txt", "reserved_word.txt" }, Directory.GetFiles(".", "*.txt").Select(Path.GetFileName).OrderBy(n => n));

                File.WriteAllText("EF.txt", "new");
                // With false, the fresh EF.txt is deleted without replacing EF_log.txt, which
                // keeps its content from the first call.
                new Command().MoveLogTxt(false, "EF");
                Assert.False(File.Exists("EF.txt"));
                Assert.Equal("EF.txt", File.ReadAllText(Path.Combine(project, "EF_log.txt")));
            }
        }

        [Fact]
        public void CopySystemDllAndDeleteObjFilesHandleTheProjectFiles()
        {
            using (Layout layout = new Layout())
            {
                string project = layout.Project("P");
                new ConstVars(layout.Projects, "P");
                // One file that should be copied next to system.dll, and a .a file that should
                // not.
                File.WriteAllText(Path.Combine(layout.Root, "system", "libstdc++-6.dll"), "");
                File.WriteAllText(Path.Combine(layout.Root, "system", "libsystem.a"), "");
                // Removed, so the system.dll found afterwards must come from CopySystemDll.
                File.Delete(Path.Combine(project, "system.dll"));

                new Command().CopySystemDll("P");
                Assert.Equal(new[] { "system.dll" }, Directory.GetFiles(project).Select(Path.GetFileName));
                foreach (string folder in new[] { "enbase", "mbase", "mbase/test" })
                {
                    // The folder name is the assertion message, so a failure shows which folder
                    // lacks the file.
                    Assert.True(File.Exists(Path.Combine(project, folder, "system.dll")), folder);
                    Assert.True(File.Exists(Path.Combine(project, folder, "libstdc++-6.dll")), folder);
                    Assert.False(File.Exists(Path.Combine(project, folder, "libsystem.a")), folder);
                }

                // Build leftovers in the project root; of these only vs_mbase.cpp should survive
                // DeleteObjFiles.
                foreach (string name in new[] { "EF.cpp", "EF.o", "mbase.cpp", "mbase.h", "vs_mbase.cpp" })
                    File.WriteAllText(Path.Combine(project, name), "");
                new Command("EF").DeleteObjFiles();
                Assert.Equal(new[] { "system.dll", "vs_mbase.cpp" }, Directory.GetFiles(project).Select(Path.GetFileName).OrderBy(n => n));
                // The model's own source in mbase is not touched by the cleanup.
                Assert.True(File.Exists(Path.Combine(project, "mbase", "EF.m.cpp")));
            }
        }
    }
}
