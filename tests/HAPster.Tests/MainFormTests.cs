/*
 * Checks what MainForm does without running an encode: its starting state, adding, dropping and
 * removing files, the output folder and name, the ffmpeg argument pieces built from the settings,
 * Reset and the About box. Private handlers are raised through Ui.Call and Ui.Click with the
 * arguments their events would pass, and fields are read or written by name, so renaming a
 * MainForm member breaks these tests at run time rather than at compile time. Modal boxes are
 * answered by Ui's timer, by default by closing them, and recorded in Ui.Modals. The paths given
 * need not exist.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HAPster.Tests
{
    /// <summary>The jobs that need no encode: start, the file list, output, settings, reset, about.</summary>
    public class MainFormTests
    {
        /// <summary>
        /// Shared by the start test and the Reset test, so both hold the form to the same set of
        /// defaults.
        /// </summary>
        static void AssertDefaults(Ui ui)
        {
            Assert.Equal("HAP", ui.Get<ComboBox>("cmbCodec").SelectedItem);
            Assert.Equal("100%", ui.Get<ComboBox>("cmbScale").SelectedItem);
            Assert.Equal("Match Source", ui.Get<ComboBox>("cmbFramerate").SelectedItem);
            Assert.True(ui.Get<CheckBox>("chkExportAudio").Checked);
            Assert.Equal("Match Source", ui.Get<ComboBox>("cmbBitDepth").SelectedItem);
            Assert.Equal("Match Source", ui.Get<ComboBox>("cmbSampleRate").SelectedItem);
            Assert.True(ui.Get<ComboBox>("cmbBitDepth").Enabled && ui.Get<ComboBox>("cmbSampleRate").Enabled);
            Assert.Equal("No Suffix", ui.Get<ComboBox>("cmbSuffixOptions").SelectedItem);
            Assert.False(ui.Get<TextBox>("txtCustomSuffix").Enabled);
            Assert.Equal("Save Location: Same as Source", ui.Get<Label>("lblSaveLocation").Text);
            Assert.Null(ui.Get<string>("selectedOutputFolder"));
            // Cancel stays disabled while no run is going.
            Assert.False(ui.Get<Button>("btnCancel").Enabled);
            Assert.Empty(ui.Files.Items);
        }

        [Fact]
        public void Start_ShowsTheDarkWindowWithItsDefaultsAndIcon()
        {
            using (var ui = new Ui())
            {
                AssertDefaults(ui);
                Assert.Equal(Color.FromArgb(30, 30, 30).ToArgb(), ui.Form.BackColor.ToArgb());
                // The icon is checked by its size only.
                Assert.Equal(new Size(16, 16), ui.Form.Icon.Size);
            }
        }

        [Fact]
        public void AddFiles_ListsEachPathOncePending()
        {
            using (var ui = new Ui())
            {
                ui.Call("AddFileToList", "/clips/a.mp4");
                ui.Call("AddFileToList", "/clips/b.mov");
                // Adding a path already listed leaves a single entry, and each new entry starts
                // pending.
                ui.Call("AddFileToList", "/clips/a.mp4");

                Assert.Equal(new[] { "/clips/a.mp4", "/clips/b.mov" }, ui.Files.Items.Cast<string>());
                Assert.All(ui.Status.Values, status => Assert.False(status));
            }
        }

        [Fact]
        public void DropFiles_AddsVideosOnlyAndAcceptsOnlyFileDrops()
        {
            using (var ui = new Ui())
            {
                // Two videos, one with an upper-case extension, a text file and a folder; only the
                // videos may be added, so the extension check ignores case and a directory is not
                // taken.
                var files = new DataObject(DataFormats.FileDrop, new[] { "/clips/a.mp4", "/clips/B.MOV", "/clips/notes.txt", ui.Folder });
                // Effect starts at None and DragEnter must raise it to Copy for a file drop.
                var enter = new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                ui.Call("lstFiles_DragEnter", ui.Files, enter);
                Assert.Equal(DragDropEffects.Copy, enter.Effect);

                // A text drag starts at Copy and must be turned down to None.
                var text = new DragEventArgs(new DataObject(DataFormats.Text, "a.mp4"), 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy);
                ui.Call("lstFiles_DragEnter", ui.Files, text);
                Assert.Equal(DragDropEffects.None, text.Effect);

                // The DragEnter arguments are passed to the drop again, since they carry the same
                // file data.
                ui.Call("lstFiles_DragDrop", ui.Files, enter);
                Assert.Equal(new[] { "/clips/a.mp4", "/clips/B.MOV" }, ui.Files.Items.Cast<string>());
            }
        }

        [Fact]
        public void RemoveFiles_ByButtonDeleteKeyAndSelectAll()
        {
            using (var ui = new Ui())
            {
                foreach (string file in new[] { "/a.mp4", "/b.mp4", "/c.mp4", "/d.mp4" })
                {
                    ui.Call("AddFileToList", file);
                }

                // "-" with nothing selected warns and removes nothing.
                ui.Click("btnRemoveFile_Click");
                // With nothing selected, the Warning box is the only modal and all four files
                // stay.
                Assert.Equal("Warning", Assert.Single(ui.Modals).Text);
                Assert.Equal(4, ui.Files.Items.Count);

                // Index 1 (b) goes by the button, then the new index 0 (a) by the Delete key,
                // leaving c and d; their status entries go with them.
                ui.Files.SetSelected(1, true);
                ui.Click("btnRemoveFile_Click");
                ui.Files.SetSelected(0, true);
                ui.Call("lstFiles_KeyDown", ui.Files, new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "/c.mp4", "/d.mp4" }, ui.Files.Items.Cast<string>());
                Assert.Equal(new[] { "/c.mp4", "/d.mp4" }, ui.Status.Keys.OrderBy(k => k));

                // Ctrl+A selects both remaining items.
                ui.Call("lstFiles_KeyDown", ui.Files, new KeyEventArgs(Keys.Control | Keys.A));
                Assert.Equal(2, ui.Files.SelectedItems.Count);

                // A click outside the list clears the selection.
                Cursor.Position = ui.Form.PointToScreen(new Point(ui.Form.ClientSize.Width - 5, ui.Form.ClientSize.Height - 5));
                // The event's own coordinates are 0,0; the cursor was first placed near the
                // bottom-right of the client area, outside the list.
                ui.Call("MainForm_MouseClick", ui.Form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Empty(ui.Files.SelectedItems);
            }
        }

        [Fact]
        public void OutputFolder_ChosenFolderThenSameAsSource()
        {
            using (var ui = new Ui())
            {
                // Closing the "Save to" dialog chooses nothing.
                ui.Click("btnSelectOutputFolder_Click");
                // Ui closes the folder picker, so nothing is chosen and the field stays null.
                Assert.Single(ui.Modals);
                Assert.Null(ui.Get<string>("selectedOutputFolder"));

                // A given folder replaces the source's: /clips/clip.mp4 with /out gives
                // /out/clip.mov.
                Assert.Equal("/out/clip.mov", ui.Call("GetOutputFileName", "/clips/clip.mp4", "/out"));

                ui.Set("selectedOutputFolder", "/out");
                // The reset button returns the save location to Same as Source, both in the field
                // and in the label.
                ui.Click("btnResetToDefault_Click");
                Assert.Null(ui.Get<string>("selectedOutputFolder"));
                Assert.Equal("Save Location: Same as Source", ui.Get<Label>("lblSaveLocation").Text);
            }
        }

        [Fact]
        public void OutputName_NoSuffixCustomSuffixAndVersioning()
        {
            using (var ui = new Ui())
            {
                var suffix = ui.Get<ComboBox>("cmbSuffixOptions");
                // Each source sits under /in and the output folder is /out, so only the name part
                // varies between cases.
                Func<string, object> name = source => ui.Call("GetOutputFileName", Path.Combine("/in", source), "/out");

                Assert.Equal("/out/clip.mov", name("clip.mp4"));

                suffix.SelectedItem = "Custom Suffix";
                Assert.True(ui.Get<TextBox>("txtCustomSuffix").Enabled);
                ui.Get<TextBox>("txtCustomSuffix").Text = "_hap";
                // The custom text goes between the stem and the extension.
                Assert.Equal("/out/clip_hap.mov", name("clip.mp4"));

                suffix.SelectedItem = "Automatic Versioning";
                Assert.False(ui.Get<TextBox>("txtCustomSuffix").Enabled);
                // A trailing _v number is raised by one and padded to three digits: _v009 gives
                // _v010, _v99 gives _v100, and a name without one starts at _v001.
                Assert.Equal("/out/clip_v010.mov", name("clip_v009.mp4"));
                Assert.Equal("/out/clip_v001.mov", name("clip.mp4"));
                Assert.Equal("/out/clip_v100.mov", name("clip_v99.mov"));
            }
        }

        [Fact]
        public void EncodeSettings_ScaleAndAudioArguments()
        {
            using (var ui = new Ui())
            {
                var scale = ui.Get<ComboBox>("cmbScale");
                // 100% adds no filter, so the string is empty.
                Assert.Equal("", ui.Call("GetScalingSettings"));
                scale.SelectedItem = "50%";
                // Each side is divided by the factor and rounded up to a multiple of 4: a 64x48
                // source at 50% gives ceil(64/2/4)*4 = 32 by ceil(48/2/4)*4 = 24.
                Assert.Contains("scale=ceil(iw/2/4)*4:ceil(ih/2/4)*4", (string)ui.Call("GetScalingSettings"));
                scale.SelectedItem = "25%";
                Assert.Contains("scale=ceil(iw/4/4)*4:ceil(ih/4/4)*4", (string)ui.Call("GetScalingSettings"));

                // With both audio settings at Match Source, no audio arguments are added.
                Assert.Equal("", ui.Call("GetAudioSettings"));
                ui.Get<ComboBox>("cmbBitDepth").SelectedItem = "24 bit";
                ui.Get<ComboBox>("cmbSampleRate").SelectedItem = "48 kHz";
                // 24 bit maps to the pcm_s24le codec and 48 kHz to -ar 48000.
                Assert.Equal("-acodec pcm_s24le -ar 48000", ui.Call("GetAudioSettings"));

                ui.Get<CheckBox>("chkExportAudio").Checked = false;
                // With audio export off, -an alone is passed and both audio combos are disabled.
                Assert.Equal("-an", ui.Call("GetAudioSettings"));
                Assert.False(ui.Get<ComboBox>("cmbBitDepth").Enabled || ui.Get<ComboBox>("cmbSampleRate").Enabled);
            }
        }

        [Fact]
        public void Reset_BringsBackEveryDefault()
        {
            using (var ui = new Ui())
            {
                ui.Call("AddFileToList", "/clips/a.mp4");
                ui.Set("selectedOutputFolder", "/out");
                ui.Get<Label>("lblSaveLocation").Text = "Save Location: /out";
                foreach (string combo in new[] { "cmbCodec", "cmbScale", "cmbFramerate", "cmbBitDepth", "cmbSampleRate", "cmbSuffixOptions" })
                {
                    // Each combo is moved to its second item so that Reset has something to undo.
                    ui.Get<ComboBox>(combo).SelectedIndex = 1;
                }
                ui.Get<TextBox>("txtCustomSuffix").Text = "_hap";
                ui.Get<CheckBox>("chkExportAudio").Checked = false;

                ui.Click("btnReset_Click");

                AssertDefaults(ui);
                // Reset also clears the file list with its status entries and empties the custom
                // suffix text.
                Assert.Empty(ui.Status);
                Assert.Equal("", ui.Get<TextBox>("txtCustomSuffix").Text);
            }
        }

        [Fact]
        public void About_OpensOverTheWindowItsLinkShowsTheErrorBoxAndCloseCloses()
        {
            using (var ui = new Ui())
            {
                Form owner = null;
                // Both the About form and any box opened while it is up are answered here.
                ui.Answer = modal =>
                {
                    if (modal is InfoForm)
                    {
                        owner = modal.Owner;
                        // Queued, so the error box opens in the dialog's own loop and is answered
                        // there. No browser can be started here, so a link shows that box.
                        modal.BeginInvoke((Action)(() =>
                        {
                            // The link handler is raised directly, and its Error box is recorded
                            // and closed by Ui's timer before the next line runs.
                            Ui.CallOn(modal, "LinkHap_Click", null, EventArgs.Empty);
                            // Closing the About form by its button ends its modal loop, so
                            // btnInfo_Click can return.
                            Ui.GetOn<Button>(modal, "btnClose").PerformClick();
                        }));
                    }
                    else
                    {
                        modal.Close();
                    }
                };
                ui.Click("btnInfo_Click");

                // The About form is recorded first, then the Error box opened from its link; the
                // About form's owner must be the main window.
                Assert.Equal(2, ui.Modals.Count);
                Assert.IsType<InfoForm>(ui.Modals[0]);
                Assert.Same(ui.Form, owner);
                Assert.Equal("Error", ui.Modals[1].Text);
            }
        }
    }
}
