/*
 * Drives whole jobs through the Simulation dialog, each inside a fresh Layout with project P. The
 * jobs are testing an atomic model, transforming a PES into an executable, compiling a coupled
 * model picked in a second dialog, and simulating with or without keeping the log. Button handlers
 * are invoked by reflection, and Ui.Run records and closes message boxes while its dialog action
 * works the coupled-model dialog. Results are read back from the project folders and the dialog's
 * controls. One test calls Command directly with a compiler whose output overflows a pipe.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace DEVS_Main_Window.Tests
{
    /// <summary>The model jobs, compiled for real with g++ through stubs/cmd and the engine's stand-in.</summary>
    public class ModelBuildTests
    {
        [Fact]
        public void AtomicModelTestCompilesMovesAndRunsTheModel()
        {
            using (Layout layout = new Layout())
            {
                string project = layout.Project("P");
                // Passing "P" writes PATH.ini first, so the dialog opens with that project loaded.
                using (FormSimulation form = layout.Simulation("P"))
                {
                    // The test button acts on the model selected in lstMbase.
                    Ui.Get<ListBox>(form, "lstMbase").SelectedItem = "GENR";
                    Assert.Equal(new[] { "Compilation Completed!" }, Ui.Run(() => Ui.Click(form, "btnTest_Click")));
                    Assert.True(File.Exists(Path.Combine(project, "mbase", "atomic-model-exebase", "GENR.exe")));
                    // After the move the model is run, and its GENR.txt appears in the working
                    // directory; WaitFor polls because it runs in another process.
                    Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(layout.Bin, "GENR.txt"))));
                }
            }
        }

        [Fact]
        public void CompileReadsBothOutputsOfACompilerThatWritesMoreThanAPipeHolds()
        {
            using (Layout layout = new Layout())
            {
                layout.Project("P");
                // The noisy folder is put first on PATH, so the compile finds this g++ before any
                // other.
                string compiler = Path.Combine(layout.Root, "noisy", "g++"), path = Environment.GetEnvironmentVariable("PATH");
                // A g++ that writes more to standard output than a pipe holds, then a line to standard error.
                layout.Script(compiler);
                // Appended after the marker line: 200000 bytes to standard output, then "done" to
                // standard error.
                File.AppendAllText(compiler, "head -c 200000 /dev/zero\necho done >&2\n");
                new ConstVars(layout.Projects, "P");
                Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(compiler) + ":" + path);
                try
                {
                    Command cmd = new Command("GENR");
                    cmd.OpenCmd();
                    // Runs on a task with a 60-second limit, so a compile blocked on a full pipe
                    // fails the test instead of hanging it.
                    Task<string> compile = Task.Run(() => cmd.CompileModelTest("GENR"));
                    Assert.True(compile.Wait(60000));
                    // The returned text is the standard error output alone; the standard output
                    // bytes are not in it.
                    Assert.Equal("done\n", compile.Result);
                }
                finally { Environment.SetEnvironmentVariable("PATH", path); }
            }
        }

        [Fact]
        public void TransformationBuildsThePesAndRefusesANonPureTree()
        {
            using (Layout layout = new Layout())
            {
                string project = layout.Project("P");
                // A PES whose only item is a specialization, so the transform must refuse it.
                File.WriteAllText(Path.Combine(project, "enbase", "SPEC[p].xml"),
                    "<pes><item type=\"specialization\" model=\"CM\" name=\"SPEC\" parent=\"\"/></pes>");
                using (FormSimulation form = layout.Simulation("P"))
                {
                    ListBox enbase = Ui.Get<ListBox>(form, "lstEnbase");
                    enbase.SelectedItem = "EF[p]";
                    Assert.Equal(new[] { "Transformation Completed!" }, Ui.Run(() => Ui.Click(form, "btnTransform_Click")));
                    Assert.True(File.Exists(Path.Combine(project, "exebase", "EF.exe")));
                    // Success leaves EF.exe in exebase and switches to the third tab, index 2.
                    Assert.Equal(2, Ui.Get<TabControl>(form, "tabMenu").SelectedIndex);

                    enbase.SelectedItem = "SPEC[p]";
                    // The refusal shows ErrorTransf_01 and adds no executable.
                    Assert.Equal(new[] { Messages.ErrorTransf_01 }, Ui.Run(() => Ui.Click(form, "btnTransform_Click")));
                    Assert.Equal(new[] { "EF.exe" }, Directory.GetFiles(Path.Combine(project, "exebase")).Select(Path.GetFileName));
                    // The refused PES is left closed, so it can be mended.
                    File.WriteAllText(Path.Combine(project, "enbase", "SPEC[p].xml"), "<pes/>");

                    // The hidden "mbase File Gen." button writes the mbase files alone.
                    enbase.SelectedItem = "EF[p]";
                    // This handler writes mbase.cpp and mbase.h into the project root and reports
                    // with its own message, while exebase still holds only EF.exe.
                    Assert.Equal(new[] { "mbase 파일 생성 완료" }, Ui.Run(() => Ui.Click(form, "mbaseFileGen_Click")));
                    Assert.Contains("genr = new GENR( model_name );", File.ReadAllText(Path.Combine(project, "mbase.cpp")));
                    Assert.True(File.Exists(Path.Combine(project, "mbase.h")));
                    Assert.Single(Directory.GetFiles(Path.Combine(project, "exebase")));
                }
            }
        }

        [Fact]
        public void CoupledModelCompileLinksASubmodelReachedTwice()
        {
            using (Layout layout = new Layout())
            {
                string project = layout.Project("P");
                // TOP includes GENR, and EF, which includes GENR again.
                File.WriteAllText(Path.Combine(project, "mbase", "TOP.m.h"),
                    "#include \"GENR.m.h\"\n#include \"EF.m.h\"\n#include \"DIGRAPH_MODELS.h\"\n#define TOP_NAME \"TOP\"\n" +
                    "class TOP : public DIGRAPH_MODELS\n{\npublic:\n\tTOP( string model_name ) : DIGRAPH_MODELS( model_name ) {}\n};\n");
                // TOP's source only includes its header, so linking must resolve the twice-reached
                // GENR.
                File.WriteAllText(Path.Combine(project, "mbase", "TOP.m.cpp"), "#include \"TOP.m.h\"\n");
                // No project is passed, so no PATH.ini is written and the dialog opens without a
                // project.
                using (FormSimulation form = layout.Simulation())
                {
                    // Compiling without a project name gives ErrorSim_01.
                    Assert.Equal(new[] { Messages.ErrorSim_01 }, Ui.Run(() => Ui.Click(form, "btnCompile_Click")));

                    // Typing the name into the box is enough for the next compile to proceed.
                    Ui.Get<TextBox>(form, "txtProjectName").Text = "P";
                    string[] listed = null;
                    // The dialog action records the listed coupled models, selects TOP and
                    // applies.
                    var messages = Ui.Run(() => Ui.Click(form, "btnCompile_Click"), dialog =>
                    {
                        ListBox coupled = Ui.Get<ListBox>(dialog, "lstCoupledModel");
                        listed = Ui.Items(coupled);
                        coupled.SelectedItem = "TOP";
                        Ui.Click(dialog, "btnApply_Click");
                    });
                    Assert.Equal(new[] { "EF", "TOP" }, listed.OrderBy(n => n));
                    Assert.Equal(new[] { "Compilation Completed!" }, messages);
                    Assert.True(File.Exists(Path.Combine(project, "exebase", "TOP.exe")));
                    // TOP links despite reaching GENR twice, and the executable list shows only
                    // TOP.exe.
                    Assert.Equal(new[] { "TOP.exe" }, Ui.Items(Ui.Get<ListView>(form, "lstExe")));
                }
            }
        }

        [Fact]
        public void EachJobAsksForAnItemWhenNoneIsChosen()
        {
            using (Layout layout = new Layout())
            {
                layout.Project("P");
                using (FormSimulation form = layout.Simulation("P"))
                {
                    // Every handler with nothing selected reports ErrorAllTab_01.
                    foreach (string handler in new[] { "btnTest_Click", "btnTransform_Click", "mbaseFileGen_Click", "btnSimulate_Click" })
                        Assert.Equal(new[] { Messages.ErrorAllTab_01 }, Ui.Run(() => Ui.Click(form, handler)));

                    // Applying with no coupled model chosen gives the same error, and the action
                    // then closes the dialog itself.
                    Assert.Equal(new[] { Messages.ErrorAllTab_01 }, Ui.Run(() => Ui.Click(form, "btnCompile_Click"), dialog =>
                    {
                        Ui.Click(dialog, "btnApply_Click");
                        dialog.Close();
                    }));
                }
            }
        }

        [Fact]
        public void SimulateKeepsTheLogWhenTickedAndDeletesItOtherwise()
        {
            using (Layout layout = new Layout())
            {
                string project = layout.Project("P");
                // A script under the simulator's executable name, so starting it leaves a marker
                // in bin.
                layout.Script(Path.Combine(layout.Bin, "DEVS_DD.exe"));
                // log is where a kept log lands in the project; running is the log in the working
                // directory during a run.
                string log = Path.Combine(project, "EF_log.txt"), running = Path.Combine(layout.Bin, "EF.txt");
                using (FormSimulation form = layout.Simulation("P"))
                {
                    // EF is compiled first so that EF.exe appears in the executable list.
                    Ui.Run(() => Ui.Click(form, "btnCompile_Click"), dialog =>
                    {
                        Ui.Get<ListBox>(dialog, "lstCoupledModel").SelectedItem = "EF";
                        Ui.Click(dialog, "btnApply_Click");
                    });
                    Ui.Get<TabControl>(form, "tabMenu").SelectedIndex = 2;
                    // Simulate acts on the focused item of the executable list on the third tab.
                    Ui.Focus(Ui.Get<ListView>(form, "lstExe"), "EF.exe");

                    Ui.Get<CheckBox>(form, "ckbSimLogGen").Checked = true;
                    // With the box ticked no message appears; afterwards the project holds
                    // EF_log.txt and EF.txt is gone from bin.
                    Assert.Empty(Ui.Run(() => Ui.Click(form, "btnSimulate_Click")));
                    Assert.True(File.Exists(Path.Combine(layout.Bin, "marker")));
                    Assert.True(Ui.WaitFor(() => File.Exists(log)));
                    Assert.Contains("Simulation of EF ended", File.ReadAllText(log));
                    Assert.False(File.Exists(running));

                    File.Delete(log);
                    Ui.Get<CheckBox>(form, "ckbSimLogGen").Checked = false;
                    // Unticked, a "Stop EF Simulation?" box appears, which Ui.Run closes.
                    Assert.Equal(new[] { "Stop EF Simulation?" }, Ui.Run(() => Ui.Click(form, "btnSimulate_Click")));
                    // EF.txt appears while the run lasts and is deleted afterwards, and no project
                    // log is written.
                    Assert.True(Ui.WaitFor(() => File.Exists(running)));
                    Assert.True(Ui.WaitFor(() => !File.Exists(running)));
                    Assert.False(File.Exists(log));
                }
            }
        }
    }
}
