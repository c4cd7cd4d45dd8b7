/*
 * Checks the main window's buttons: their texts and enabled state once it is shown, and that the
 * SES-Editor and Core buttons start programs found relative to the working directory. A run is
 * seen through the marker file that a Layout script writes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DEVS_Main_Window.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensWithItsButtons()
        {
            using (FormMain form = new FormMain())
            {
                form.Show();
                Assert.Equal("DEVS-Main-Window", form.Text);
                var buttons = form.Controls.OfType<Button>().ToDictionary(b => b.Text, b => b.Enabled);
                Assert.Equal(new[] { "Core", "DEVS-Animation", "SES-Editor", "Simulation" }, buttons.Keys.OrderBy(k => k));
                // DEVS-Animation starts disabled.
                Assert.False(buttons["DEVS-Animation"]);
            }
        }

        [Fact]
        public void SesEditorButtonStartsTheEditor()
        {
            using (Layout layout = new Layout())
            using (FormMain form = new FormMain())
            {
                // A shell script under the editor's executable name, so starting it leaves a
                // marker.
                layout.Script(Path.Combine(layout.Bin, "SES-Editor.exe"));
                Ui.Click(form, "btnSesEditor_Click");
                // The program runs in its own process, so WaitFor polls for up to about thirty
                // seconds (600 × 50 ms).
                Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(layout.Bin, "marker"))));
            }
        }

        [Fact]
        public void CoreButtonOpensTheEngineProject()
        {
            using (Layout layout = new Layout())
            using (FormMain form = new FormMain())
            {
                // The engine project file is made a runnable script, so opening it leaves a marker
                // in simparc-vs.
                layout.Script(Path.Combine(layout.Projects, "simparc-vs", "simparc.vcxproj"));
                Ui.Click(form, "btnCore_Click");
                Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(layout.Projects, "simparc-vs", "marker"))));
            }
        }
    }
}
