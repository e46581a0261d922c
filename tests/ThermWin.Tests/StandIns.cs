using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ThermWin.Tests
{
    /// <summary>
    /// Starts the stand-ins of stubs/ as the README's start command does, and the helpers that the
    /// tests share: waiting while the form's messages are pumped, and reaching private members.
    /// </summary>
    public static class StandIns
    {
        public const string UpdateUrl = "http://127.0.0.1:38251/";

        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "ThermWin.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public static StandIn Thermostat(params string[] args)
        {
            return new StandIn("stubs/Thermostat/bin/Debug/net48/Thermostat.exe", args);
        }

        public static StandIn UpdateServer()
        {
            ProgramSettingsFiles();
            Properties.Settings.Default["HomeUrl"] = UpdateUrl;
            return new StandIn("stubs/UpdateServer/bin/Debug/net48/UpdateServer.exe", new string[0]);
        }

        /// <summary>
        /// Pumps the window messages of this thread until the condition holds; fails after 20 s.
        /// </summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 20000, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The files of the settings as the program has them under Mono: its settings provider
        /// takes the exe-level defaults from the entry assembly's config. The test host has no entry
        /// assembly, so the provider is given the config that the tests run with, the program's own,
        /// before the settings are first read: without it the user.config of an earlier run is refused.
        /// </summary>
        public static ExeConfigurationFileMap ProgramSettingsFiles()
        {
            object provider = Get(Properties.Settings.Default.Providers["LocalFileSettingsProvider"], "impl");
            Call(provider, "CreateExeMap");
            ExeConfigurationFileMap files = (ExeConfigurationFileMap)Get(provider, "exeMapCurrent");
            files.ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            return files;
        }

        /// <summary>
        /// A fresh program: the thermostat data of the last one cleared, the form shown.
        /// </summary>
        public static MainForm StartProgram(bool icytest = false)
        {
            ProgramSettingsFiles();
            ThermostatData.Init();
            ThermostatData.UsingDayClock = false;
            ThermostatData.FirmwareImage = new FirmwareImage();
            ThermostatData.MustUpdateFirmware = false;
            ThermostatData.News = "";
            LogImage.Init();
            Properties.Settings.Default.AutoUpdate = false;
            MainForm form = new MainForm(icytest);
            form.Show();
            if (form.ThermDevice != null)
                WaitFor(() => !ThermostatData.StartingUp, "the thermostat to be read");
            return form;
        }

        public static object Get(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (method != null)
                    return method.Invoke(target, args);
            }
            throw new MissingMethodException(name);
        }

        public static ScreenControl Screen(MainForm form)
        {
            return (ScreenControl)Get(form, "activeScreenControl");
        }
    }

    /// <summary>
    /// A stand-in process whose output lines are kept; disposing it stops it.
    /// </summary>
    public class StandIn : IDisposable
    {
        readonly Process process;
        readonly List<string> lines = new List<string>();

        public StandIn(string program, string[] args)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(StandIns.Root, program) + "\" " + string.Join(" ", args));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            StandIns.WaitFor(() => Lines.Count > 0, "the stand-in to start");
        }

        public List<string> Lines
        {
            get { lock (lines) return new List<string>(lines); }
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
        }
    }
}
