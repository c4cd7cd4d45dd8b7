using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DEVS_Main_Window.Tests
{
    /// <summary>
    /// A temporary copy of the suite's layout: bin (the working directory, with the MinGW
    /// compiler's file), projects (with simparc), system and inc from stubs/.
    /// </summary>
    class Layout : IDisposable
    {
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs"));
        public readonly string Root = Path.Combine(Path.GetTempPath(), "devs-" + Guid.NewGuid().ToString("N"));
        public readonly string Bin, Projects;
        readonly string oldDirectory = Environment.CurrentDirectory;

        public Layout(bool mingw = true)
        {
            Bin = Path.Combine(Root, "bin");
            Projects = Path.Combine(Root, "projects");
            Directory.CreateDirectory(Bin);
            Directory.CreateDirectory(Path.Combine(Projects, "simparc", "enbase"));
            Directory.CreateDirectory(Path.Combine(Projects, "simparc", "mbase"));
            foreach (string folder in new[] { "inc", "system" })
            {
                Directory.CreateDirectory(Path.Combine(Root, folder));
                foreach (string file in Directory.GetFiles(Path.Combine(Stubs, folder)))
                    File.Copy(file, Path.Combine(Root, folder, Path.GetFileName(file)));
            }
            Environment.CurrentDirectory = Bin;
            // Under MONO_IOMAP a file made from here would land in C:/MinGW/bin.
            if (mingw)
                Process.Start("touch", @"""C:\MinGW\bin\g++.exe""").WaitForExit();
        }

        /// <summary>
        /// A project folder holding the sample models and PES file of stubs/projects/simparc, and
        /// system.dll.
        /// </summary>
        public string Project(string name)
        {
            string project = Path.Combine(Projects, name);
            Directory.CreateDirectory(Path.Combine(project, "exebase"));
            foreach (string folder in new[] { "enbase", "mbase" })
            {
                Directory.CreateDirectory(Path.Combine(project, folder));
                foreach (string file in Directory.GetFiles(Path.Combine(Stubs, "projects", "simparc", folder)))
                    File.Copy(file, Path.Combine(project, folder, Path.GetFileName(file)));
            }
            // As choosing it in the Project Setting dialog would have left it.
            File.Copy(Path.Combine(Root, "system", "system.dll"), Path.Combine(project, "system.dll"));
            return project;
        }

        /// <summary>An executable script that creates the file "marker" beside it when it runs.</summary>
        public void Script(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "#!/bin/sh\ntouch '" + Path.Combine(Path.GetDirectoryName(path), "marker") + "'\n");
            Process.Start("chmod", "+x '" + path + "'").WaitForExit();
        }

        /// <summary>The Simulation dialog, shown, with the project saved in PATH.ini if one is given.</summary>
        public FormSimulation Simulation(string project = null)
        {
            if (project != null)
                File.WriteAllText("PATH.ini", "[ProjectPath]\r\nMAIN_PATH=" + project + "\r\n");
            FormSimulation form = new FormSimulation();
            Assert.Empty(Ui.Run(form.Show));
            return form;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Type messageBoxForm = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");

        /// <summary>
        /// Runs the action; each message box it opens is recorded and closed, and each other form
        /// it opens is handed to the dialog action once.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> dialog = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType() == messageBoxForm && !seen.Contains(form))
                    {
                        seen.Add(form);
                        texts.Add((string)messageBoxForm.GetField("msgbox_text", Any).GetValue(form));
                        form.Close();
                    }
                    else if (dialog != null && form.Visible && !seen.Contains(form))
                    {
                        seen.Add(form);
                        // Posted, so that a message box the dialog opens finds this timer free.
                        form.BeginInvoke(dialog, form);
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return texts;
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            try { return type.GetMethod(method, Any).Invoke(target is Type ? null : target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        public static T Get<T>(object target, string field)
        {
            Type type = target as Type ?? target.GetType();
            return (T)type.GetField(field, Any).GetValue(target is Type ? null : target);
        }

        public static void Set(object target, string field, object value)
        {
            Type type = target as Type ?? target.GetType();
            type.GetField(field, Any).SetValue(target is Type ? null : target, value);
        }

        public static string[] Items(ListBox list)
        {
            return list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        public static string[] Items(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        public static void Focus(ListView list, string text)
        {
            list.FocusedItem = list.Items.Cast<ListViewItem>().First(i => i.Text == text);
        }

        public static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 600 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }
    }
}
