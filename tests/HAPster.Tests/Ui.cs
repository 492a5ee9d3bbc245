using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms share one display and one set of open forms, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HAPster.Tests
{
    /// <summary>
    /// Drives MainForm as the program joins it: the form created and shown as Program.Main does,
    /// its private handlers and fields reached by reflection, and every modal box or dialog that
    /// opens answered by the test while messages are pumped.
    /// </summary>
    sealed class Ui : IDisposable
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public readonly MainForm Form = new MainForm();
        /// <summary>Every modal form that opened, in order, after it was answered.</summary>
        public readonly List<Form> Modals = new List<Form>();
        /// <summary>How a modal form is answered; closing it is the default.</summary>
        public Action<Form> Answer = modal => modal.Close();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "hapster-" + Guid.NewGuid().ToString("N"));
        readonly System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 100 };

        public Ui()
        {
            Directory.CreateDirectory(Folder);
            Form.Show();
            watcher.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Modal && !Modals.Contains(open))
                    {
                        Modals.Add(open);
                        Answer(open);
                        break;
                    }
                }
            };
            watcher.Start();
        }

        public static object CallOn(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, Members).Invoke(target, args);

        public static T GetOn<T>(object target, string field) =>
            (T)target.GetType().GetField(field, Members).GetValue(target);

        public object Call(string method, params object[] args) => CallOn(Form, method, args);

        public T Get<T>(string field) => GetOn<T>(Form, field);

        public void Set(string field, object value) => typeof(MainForm).GetField(field, Members).SetValue(Form, value);

        /// <summary>Raises a handler as its control's event would.</summary>
        public void Click(string handler) => Call(handler, null, EventArgs.Empty);

        public ListBox Files => Get<ListBox>("lstFiles");

        public Dictionary<string, bool?> Status => Get<Dictionary<string, bool?>>("fileConversionStatus");

        /// <summary>Pumps messages until the condition holds, failing after the time limit.</summary>
        public static void Pump(Func<bool> done, int seconds = 60)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out waiting for the form");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Presses Encode and waits for the run to end.</summary>
        public void Encode()
        {
            Click("btnConvert_Click");
            AwaitEncode();
        }

        /// <summary>Pumps until the run is over and its closing box, if any, is answered.</summary>
        public void AwaitEncode()
        {
            Pump(() => Get<Button>("btnReset").Enabled);
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
            }
        }

        /// <summary>Makes a small clip from ffmpeg's lavfi test sources and returns its path.</summary>
        public string Clip(string name, string video = "testsrc=size=64x48:rate=10:duration=1", bool audio = true)
        {
            string path = Path.Combine(Folder, name);
            Run("ffmpeg", $"-v error -y -f lavfi -i {video} " + (audio ? "-f lavfi -i sine=duration=1 -shortest " : "") +
                $"-c:v libx264 -preset ultrafast \"{path}\"");
            return path;
        }

        /// <summary>The first video stream's codec, fourcc and frame rate, e.g. "hap,HapY,10/1".</summary>
        public static string Probe(string path) =>
            Run("ffprobe", $"-v error -select_streams v:0 -show_entries stream=codec_name,codec_tag_string,r_frame_rate -of csv=p=0 \"{path}\"").Trim();

        static string Run(string program, string arguments)
        {
            var info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, $"{program} {arguments}");
                return output;
            }
        }

        public void Dispose()
        {
            watcher.Dispose();
            Form.Close();
            Directory.Delete(Folder, true);
        }
    }
}
