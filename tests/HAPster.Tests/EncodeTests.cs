/*
 * Runs whole encodes through Ui against a real ffmpeg. Each test makes clips in Ui's temporary
 * folder, lists them with AddFileToList, presses Encode and pumps until btnReset is enabled again.
 * It then checks which modal boxes opened, each file's entry in fileConversionStatus, and the
 * output read back with ffprobe. Across these asserts a status of false means pending, true means
 * encoded, and null means failed, skipped or cancelled.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HAPster.Tests
{
    /// <summary>Encode, output conflicts, Cancel and the frame rate, run with Debian's real ffmpeg.</summary>
    public class EncodeTests
    {
        /// <summary>
        /// The expected output with the default No Suffix and no output folder chosen is the
        /// source's own folder and stem with .mov: Folder/a.mp4 gives Folder/a.mov.
        /// </summary>
        static string Output(string clip) => Path.ChangeExtension(clip, ".mov");

        [Fact]
        public void Encode_HapQEncodesEachPendingFileOnceThenSkipsThem()
        {
            using (var ui = new Ui())
            {
                string withAudio = ui.Clip("a.mp4");
                string silent = ui.Clip("b.mkv", audio: false);
                ui.Call("AddFileToList", withAudio);
                ui.Call("AddFileToList", silent);
                // HAP Q must come out with fourcc HapY, where the default HAP gives Hap1 in the
                // frame-rate test.
                ui.Get<ComboBox>("cmbCodec").SelectedItem = "HAP Q";

                ui.Encode();

                // One Success box for the whole run, not one per file; Ui closes it by default.
                Assert.Equal("Success", Assert.Single(ui.Modals).Text);
                // 10/1 is the clip's own rate from Clip's rate=10 source, kept because the frame
                // rate is left at Match Source; the silent clip must encode just the same.
                Assert.Equal("hap,HapY,10/1", Ui.Probe(Output(withAudio)));
                Assert.Equal("hap,HapY,10/1", Ui.Probe(Output(silent)));
                Assert.All(ui.Status.Values, status => Assert.True(status));
                Assert.Equal(100, ui.Get<ProgressBar>("progressBar").Value);

                // The second run must find both files already done and do nothing: no box beyond
                // the first run's Success and the output's write time unchanged.
                var written = File.GetLastWriteTimeUtc(Output(withAudio));
                ui.Encode();
                Assert.Single(ui.Modals);
                Assert.Equal(written, File.GetLastWriteTimeUtc(Output(withAudio)));
            }
        }

        [Fact]
        public void Encode_AFileThatIsNoVideoFailsAndTheRestGoOn()
        {
            using (var ui = new Ui())
            {
                // A text file with a video extension is listed like any clip but ffmpeg cannot
                // read it.
                string broken = Path.Combine(ui.Folder, "broken.mp4");
                File.WriteAllText(broken, "not a video");
                string good = ui.Clip("good.mp4");
                ui.Call("AddFileToList", broken);
                ui.Call("AddFileToList", good);

                ui.Encode();

                // Only the unreadable file ends null; the next file is still encoded, with an
                // Error box during the run before the closing Success.
                Assert.Null(ui.Status[broken]);
                Assert.True(ui.Status[good]);
                Assert.Equal(new[] { "Error", "Success" }, ui.Modals.Select(modal => modal.Text));
            }
        }

        [Fact]
        public void Encode_EmptyListAsksForFilesAndRunsNothing()
        {
            using (var ui = new Ui())
            {
                // With nothing listed the only box is the request for files, and the status label
                // keeps its starting text, showing no run began.
                ui.Encode();

                Assert.Single(ui.Modals);
                Assert.Equal("Status Message", ui.Get<Label>("lblCurrentTime").Text);
            }
        }

        [Fact]
        public void OutputConflicts_SkipEncodesTheOthersAndCancelEncodesNothing()
        {
            using (var ui = new Ui())
            {
                string taken = ui.Clip("taken.mp4");
                string free = ui.Clip("free.mp4");
                // A placeholder at taken's output path is what makes Encode raise the
                // ConflictDialog.
                File.WriteAllText(Output(taken), "existing");
                ui.Call("AddFileToList", taken);
                ui.Call("AddFileToList", free);

                // The default answer closes the dialog, which returns Cancel, so nothing is
                // encoded and every status stays pending.
                ui.Encode();
                Assert.IsType<ConflictDialog>(Assert.Single(ui.Modals));
                Assert.False(File.Exists(Output(free)));
                Assert.All(ui.Status.Values, status => Assert.False(status));

                // Skip returns DialogResult.No; any other box, such as the closing Success, is
                // just closed.
                ui.Answer = modal =>
                {
                    if (modal is ConflictDialog)
                        modal.Controls.OfType<Button>().Single(button => button.Text == "Skip").PerformClick();
                    else
                        modal.Close();
                };
                ui.Encode();
                // Modals[1] is the second run's conflict dialog; the skipped file ends null and
                // its placeholder keeps its text.
                Assert.IsType<ConflictDialog>(ui.Modals[1]);
                Assert.Null(ui.Status[taken]);
                Assert.Equal("existing", File.ReadAllText(Output(taken)));
                Assert.True(ui.Status[free]);
                Assert.True(File.Exists(Output(free)));
            }
        }

        [Fact]
        public void Cancel_KillsFfmpegDeletesThePartialOutputAndFailsTheRest()
        {
            using (var ui = new Ui())
            {
                // A 1200-second clip at 25 fps keeps ffmpeg busy long enough to cancel mid-encode.
                string longClip = ui.Clip("long.mp4", "color=size=64x48:rate=25:duration=1200", audio: false);
                string next = ui.Clip("next.mp4");
                ui.Call("AddFileToList", longClip);
                ui.Call("AddFileToList", next);

                ui.Click("btnConvert_Click");
                // The click returns without waiting for the run, so the test waits only until
                // ffmpeg has created the partial output.
                Ui.Pump(() => File.Exists(Output(longClip)));
                // Encode pressed again during the run starts nothing.
                ui.Get<Button>("btnConvert").PerformClick();
                ui.Click("btnCancel_Click");
                ui.AwaitEncode();

                // One Cancelled box; the running file's partial output is deleted, the queued file
                // never gets one, and both end null.
                Assert.Equal("Cancelled", Assert.Single(ui.Modals).Text);
                Assert.False(File.Exists(Output(longClip)));
                Assert.False(File.Exists(Output(next)));
                Assert.All(ui.Status.Values, status => Assert.Null(status));
            }
        }

        [Fact]
        public void Remove_AQueuedFileDuringARunDropsItAndTheRunGoesOn()
        {
            using (var ui = new Ui())
            {
                string first = ui.Clip("first.mp4");
                string removed = ui.Clip("removed.mp4");
                ui.Call("AddFileToList", first);
                ui.Call("AddFileToList", removed);

                ui.Click("btnConvert_Click");
                // The second file is removed right after the run starts; the run still ends in
                // Success with the first file encoded and no output for the removed one.
                ui.Files.SelectedItem = removed;
                ui.Click("btnRemoveFile_Click");
                ui.AwaitEncode();

                Assert.Equal("Success", Assert.Single(ui.Modals).Text);
                Assert.True(ui.Status[first]);
                Assert.False(File.Exists(Output(removed)));
            }
        }

        [Fact]
        public void FrameRate_AChosenRateReachesTheOutputAndMatchSourceKeepsTheSource()
        {
            using (var ui = new Ui())
            {
                string changed = ui.Clip("changed.mp4");
                ui.Call("AddFileToList", changed);
                // The item is the integer 30, beside the string "Match Source"; the output's 30/1
                // replaces the clip's 10/1.
                ui.Get<ComboBox>("cmbFramerate").SelectedItem = 30;
                ui.Encode();
                Assert.Equal("hap,Hap1,30/1", Ui.Probe(Output(changed)));

                string kept = ui.Clip("kept.mp4");
                ui.Call("AddFileToList", kept);
                // Match Source passes the clip's 10/1 through unchanged.
                ui.Get<ComboBox>("cmbFramerate").SelectedItem = "Match Source";
                ui.Encode();
                Assert.Equal("hap,Hap1,10/1", Ui.Probe(Output(kept)));
            }
        }
    }
}
