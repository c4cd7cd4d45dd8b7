/*
 * These tests drive the simulation form and its project-list dialog through a temporary folder
 * layout. They call private handlers by name through Ui and compare the messages collected by
 * Ui.Run. The second argument to Ui.Run acts on the dialog opened during the click. Each test
 * keeps its Layout and forms in using blocks, so they are disposed when the test ends.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DEVS_Main_Window.Tests
{
    public class SimulationDialogTests
    {
        [Fact]
        public void LoadWithoutMinGWSaysSoAndCloses()
        {
            using (Layout layout = new Layout(mingw: false))
            using (FormSimulation form = new FormSimulation())
            {
                // Without MinGW, loading must show exactly one message, the MinGW error, and leave
                // the form hidden.
                Assert.Equal(new[] { Messages.ErrorMinGW }, Ui.Run(form.Show));
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void LoadCopiesSystemFilesAndRestoresTheSavedProject()
        {
            using (Layout layout = new Layout())
            {
                layout.Project("P");
                using (FormSimulation form = layout.Simulation("P"))
                {
                    Assert.Equal("P", Ui.Get<TextBox>(form, "txtProjectName").Text);
                    // The empty string checks the simparc root itself, and each subfolder must
                    // also receive its own system.dll.
                    foreach (string folder in new[] { "", "enbase", "mbase", "mbase/test" })
                        Assert.True(File.Exists(Path.Combine(layout.Projects, "simparc", folder, "system.dll")), folder);
                }
            }
        }

        [Fact]
        public void ChoosingAProjectFillsTheListsSavesItAndRefusesItTwice()
        {
            // Clears the static nameDuplicateCheck field first, so whatever another test left
            // there cannot decide whether the second choice below counts as a duplicate.
            Ui.Set(typeof(FormProjectList), "nameDuplicateCheck", null);
            using (Layout layout = new Layout())
            {
                string project = layout.Project("P");
                // An empty EF.exe in exebase is enough for the test to expect EF.exe in lstExe and
                // EF[p] in lstEnbase.
                File.WriteAllText(Path.Combine(project, "exebase", "EF.exe"), "");
                using (FormSimulation form = layout.Simulation())
                {
                    var messages = Ui.Run(() => Ui.Click(form, "btModifyPath_Click"), dialog =>
                    {
                        Ui.Focus(Ui.Get<ListView>(dialog, "lstProjectList"), "P");
                        Ui.Click(dialog, "btApply_Click");
                    });
                    Assert.Empty(messages);
                    Assert.Equal("P", Ui.Get<TextBox>(form, "txtProjectName").Text);
                    Assert.Equal(new[] { "GENR", "PROC" }, Ui.Items(Ui.Get<ListBox>(form, "lstMbase")).OrderBy(n => n));
                    Assert.Equal(new[] { "EF[p]" }, Ui.Items(Ui.Get<ListBox>(form, "lstEnbase")));
                    Assert.Equal(new[] { "EF.exe" }, Ui.Items(Ui.Get<ListView>(form, "lstExe")));
                    // The chosen project is expected in PATH.ini in the working directory.
                    Assert.Contains("MAIN_PATH=P", File.ReadAllText("PATH.ini"));
                    Assert.True(File.Exists(Path.Combine(project, "system.dll")));

                    // Choosing the same project again must raise ErrorProjectName_01 and keep the
                    // dialog open, which is why it is cancelled explicitly.
                    messages = Ui.Run(() => Ui.Click(form, "btModifyPath_Click"), dialog =>
                    {
                        Ui.Focus(Ui.Get<ListView>(dialog, "lstProjectList"), "P");
                        Ui.Click(dialog, "btApply_Click");
                        Assert.True(dialog.Visible);
                        Ui.Click(dialog, "btCancel_Click");
                    });
                    Assert.Equal(new[] { Messages.ErrorProjectName_01 }, messages);
                }
            }
        }

        [Fact]
        public void ColumnClickReversesTheOrderAndMovesTheMarker()
        {
            using (Layout layout = new Layout())
            using (FormProjectList dialog = new FormProjectList(layout.Projects))
            {
                layout.Project("A");
                dialog.Show();
                ListView list = Ui.Get<ListView>(dialog, "lstProjectList");
                // Before any click, the Date column carries the ▽ marker.
                Assert.EndsWith(" ▽", list.Columns[1].Text);

                // The first click on Name sorts ascending, so A comes before the simparc folder,
                // which is listed as a project too. The marker moves to Name as △ and Date loses
                // it.
                Ui.Call(dialog, "lstProjectList_ColumnClick", null, new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "A", "simparc" }, Ui.Items(list));
                Assert.Equal(new[] { "Name △", "Date" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));

                // Clicking the same column again reverses the order and flips the marker back to
                // ▽.
                Ui.Call(dialog, "lstProjectList_ColumnClick", null, new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "simparc", "A" }, Ui.Items(list));
                Assert.Equal("Name ▽", list.Columns[0].Text);
            }
        }
    }
}
