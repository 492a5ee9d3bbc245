/*
 * Drives a batch encoder around an ffmpeg executable kept in an ffmpeg folder beside the
 * application. Files are queued by dialog or drag-and-drop into a list box, and a dictionary keyed
 * by path tracks each file's state. The Encode handler visits the queued files one at a time,
 * builds an ffmpeg command line from the codec, frame rate, scale, audio and suffix controls, and
 * awaits the process. ffmpeg's stderr lines drive the progress bar and status label. A shared
 * cancellation token and the current process reference let Cancel stop the running encode and
 * everything after it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Media;
using System.Timers;
using System.Collections.Generic;

namespace HAPster
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Written by StartConversion for each file before ffmpeg starts, and read by ParseProgress
        /// on the stderr callback thread to turn elapsed time into a percentage. Zero means the
        /// length is unknown.
        /// </summary>
        private double totalDuration; // Store the total duration of the video
        /// <summary>
        /// Null means each output goes next to its own source file. The Encode handler falls back
        /// to Path.GetDirectoryName(file) whenever this is null.
        /// </summary>
        private string selectedOutputFolder; // Store the selected output folder
        /// <summary>
        /// Set only while StartConversion is awaiting an ffmpeg run and cleared in its finally
        /// block. Cancel and Reset use it to see whether an encode is live and to kill it.
        /// </summary>
        private Process currentProcess = null; // FFmpeg process reference

        // Cancellation support
        private System.Threading.CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// Tri-state per file path. false means queued or pending and is drawn in the default text
        /// colour. true means encoded and is drawn green, and later runs skip it. null means
        /// failed, cancelled or skipped because of a conflict, and is drawn red. Entries are added
        /// when a path enters the list and removed when it leaves.
        /// </summary>
        private Dictionary<string, bool?> fileConversionStatus = new Dictionary<string, bool?>();
        /// <summary>
        /// Guards btnRemoveFile_Click against re-entry. Its warning MessageBox runs a message loop,
        /// so a second click can arrive while the first call is still inside.
        /// </summary>
        private bool isRemovingFile = false;
        public MainForm()
        {
            // Must run first, because every control used below is created by InitializeComponent.
            InitializeComponent();
            // Enable logging for debugging
            Debug.Listeners.Add(new TextWriterTraceListener(Console.Out));
            // With AutoFlush, each Debug write reaches the console listener at once.
            Debug.AutoFlush = true;
            // Add standard framerate values
            this.cmbFramerate.Items.AddRange(new object[] {
            "Match Source",
            24,
            25,
            29.97,
            30,
            50,
            59.94,
            60});
            // Select the first item, "Match Source", so StartConversion adds no -r option by
            // default. The designer disables this box, so the next line enables it.
            this.cmbFramerate.SelectedIndex = 0;
            this.cmbFramerate.Enabled = true;

            btnCancel.Text = "Cancel";
            // Cancel stays disabled until btnConvert_Click creates a cancellation token for a run.
            btnCancel.Enabled = false;
            btnReset.Text = "Reset";

            this.lstFiles.DrawMode = DrawMode.OwnerDrawFixed;
            // Owner drawing is what lets lstFiles_DrawItem colour each entry by its
            // fileConversionStatus value.
            this.lstFiles.DrawItem += new DrawItemEventHandler(this.lstFiles_DrawItem);

            // Enable Drag and Drop
            this.lstFiles.AllowDrop = true;
            this.lstFiles.DragEnter += new DragEventHandler(this.lstFiles_DragEnter);
            // Dropped files pass through lstFiles_DragEnter, which accepts only file drops, and
            // then lstFiles_DragDrop, which filters by extension.
            this.lstFiles.DragDrop += new DragEventHandler(this.lstFiles_DragDrop);
            // The form's own MouseClick fires only for clicks on the bare form surface, so a click
            // on the background clears the list selection.
            this.MouseClick += new MouseEventHandler(this.MainForm_MouseClick);
            // Selecting by value works because "HAP" is one of the strings the designer added to
            // cmbCodec.
            cmbCodec.SelectedItem = "HAP";
            // Add horizontal scrolling to the list box
            lstFiles.HorizontalScrollbar = true;
            // Initialize default output folder
            lblSaveLocation.Text = "Save Location: Same as Source";
            cmbSuffixOptions.Items.AddRange(new object[] {
            "No Suffix",
            "Custom Suffix",
            "Automatic Versioning"});
            // The index is set before the handler below is subscribed, so no event fires here.
            // That is why the textbox is disabled explicitly afterwards.
            cmbSuffixOptions.SelectedIndex = 0;
            this.cmbSuffixOptions.SelectedIndexChanged += new System.EventHandler(this.cmbSuffixOptions_SelectedIndexChanged);
            txtCustomSuffix.Enabled = false; // Initially disabled

            // Reassign the event handlers explicitly
            btnBrowse.Click -= new EventHandler(this.btnBrowse_Click);
            // Removing and then adding the same handler leaves exactly one subscription, whether
            // or not the designer had already wired it. btnResetToDefault has no designer wiring,
            // so for it the removal does nothing and the add is the only hookup.
            btnBrowse.Click += new EventHandler(this.btnBrowse_Click);

            btnRemoveFile.Click -= new EventHandler(this.btnRemoveFile_Click);
            btnRemoveFile.Click += new EventHandler(this.btnRemoveFile_Click);

            btnSelectOutputFolder.Click -= new EventHandler(this.btnSelectOutputFolder_Click);
            btnSelectOutputFolder.Click += new EventHandler(this.btnSelectOutputFolder_Click);

            btnResetToDefault.Click -= new EventHandler(this.btnResetToDefault_Click);
            btnResetToDefault.Click += new EventHandler(this.btnResetToDefault_Click);

            btnConvert.Click -= new EventHandler(this.btnConvert_Click);
            btnConvert.Click += new EventHandler(this.btnConvert_Click);

            cmbFramerate.SelectedIndexChanged -= new EventHandler(this.cmbFramerate_SelectedIndexChanged);
            cmbFramerate.SelectedIndexChanged += new EventHandler(this.cmbFramerate_SelectedIndexChanged);

            // Ensure the ListBox key handling is still intact
            lstFiles.KeyDown -= new KeyEventHandler(this.lstFiles_KeyDown);
            // Same remove-then-add pattern, so Ctrl+A and Delete are handled once per key press.
            lstFiles.KeyDown += new KeyEventHandler(this.lstFiles_KeyDown);

            btnCancel.Click -= new EventHandler(this.btnCancel_Click);
            btnCancel.Click += new EventHandler(this.btnCancel_Click);

            cmbScale.Items.AddRange(new object[] { "100%", "50%", "25%" });
            // GetScalingSettings maps the "100%" default to no -vf filter at all.
            cmbScale.SelectedIndex = 0; // Default: 100%
            cmbScale.DropDownStyle = ComboBoxStyle.DropDownList; // Prevent text input

            // Checked is set before CheckedChanged is subscribed, so this does not run the
            // handler. The audio dropdowns, which the designer disables, are enabled by hand below
            // instead.
            chkExportAudio.Checked = true; // Default to checked
            chkExportAudio.Text = "Export Audio";
            chkExportAudio.CheckedChanged += new System.EventHandler(this.chkExportAudio_CheckedChanged);

            // These strings must match the cases in GetAudioSettings exactly. "Match Source" falls
            // to its default branch and adds no codec option.
            cmbBitDepth.Items.AddRange(new object[] { "Match Source", "16 bit", "24 bit", "32 bit" });
            cmbBitDepth.SelectedIndex = 0; // Default: Match Source
            cmbBitDepth.Enabled = true; // Enabled by default

            // Like the bit depth list, these strings are matched literally in GetAudioSettings.
            // 44.1 kHz becomes -ar 44100.
            cmbSampleRate.Items.AddRange(new object[] { "Match Source", "44.1 kHz", "48 kHz" });
            cmbSampleRate.SelectedIndex = 0; // Default: Match Source
            cmbSampleRate.Enabled = true; // Enabled by default
        }

        /// <summary>
        /// Resolves the ffmpeg executable in the ffmpeg subfolder of the application base
        /// directory. Callers rely on the FileNotFoundException when it is absent: StartConversion
        /// reports it through its outer catch, and GetTotalDuration logs it and returns 0.
        /// </summary>
        private string GetFFmpegPath()
        {
            string ffmpegDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ffmpeg");
            string ffmpegPath = Path.Combine(ffmpegDir, "ffmpeg.exe");

            if (!File.Exists(ffmpegPath))
            {
                throw new FileNotFoundException($"FFmpeg not found at: {ffmpegPath}");
            }

            return ffmpegPath;
        }

        // Generate the FFmpeg scaling command
        private string GetScalingSettings()
        {
            // SelectedItem is never null here in practice, because the constructor and Reset
            // always set an index on this drop-down list.
            string scaling = cmbScale.SelectedItem.ToString();

            switch (scaling)
            {
                case "50%":
                    // Halves each dimension and rounds up to a multiple of 4, with square pixels.
                    // For example, 1920x1080 becomes ceil(240)*4=960 by ceil(135)*4=540.
                    return "-vf \"scale=ceil(iw/2/4)*4:ceil(ih/2/4)*4,setsar=1\"";

                case "25%":
                    // Quarters each dimension with the same rounding. For example, 1920x1080
                    // becomes ceil(120)*4=480 by ceil(67.5)*4=272.
                    return "-vf \"scale=ceil(iw/4/4)*4:ceil(ih/4/4)*4, setsar=1\"";

                case "100%":
                default:
                    // An empty string leaves just extra spaces in the joined command line, which
                    // ffmpeg's argument splitting ignores.
                    return string.Empty; // No scaling
            }
        }

        // Generate FFmpeg audio export settings
        private string GetAudioSettings()
        {
            // When audio export is off, this returns "-an" and never looks at the bit depth or
            // sample rate boxes.
            if (!chkExportAudio.Checked)
            {
                return "-an"; // Disable audio encoding
            }

            // Default audio settings if checkbox is enabled
            string bitDepth = cmbBitDepth.SelectedItem.ToString();
            string codec;

            switch (bitDepth)
            {
                case "16 bit":
                    codec = "pcm_s16le";
                    break;
                case "24 bit":
                    codec = "pcm_s24le";
                    break;
                case "32 bit":
                    codec = "pcm_s32le";
                    break;
                default:
                    // Null marks "no override", so ffmpeg chooses the audio codec itself. Only
                    // non-null values produce an -acodec option below.
                    codec = null; // Match Source: No explicit codec settings
                    break;
            }

            // Sample rate
            string sampleRate = cmbSampleRate.SelectedItem.ToString();
            string sampleRateSetting;

            switch (sampleRate)
            {
                case "44.1 kHz":
                    sampleRateSetting = "44100";
                    break;
                case "48 kHz":
                    sampleRateSetting = "48000";
                    break;
                default:
                    // Null means ffmpeg keeps the source sample rate, because no -ar option is
                    // added.
                    sampleRateSetting = null; // Match Source: No explicit sample rate
                    break;
            }

            // Build FFmpeg audio settings
            string audioSettings = string.Empty;
            // The options are joined with trailing spaces and trimmed. For example, 24 bit and 48
            // kHz give "-acodec pcm_s24le -ar 48000", while both on Match Source give an empty
            // string.
            if (codec != null) audioSettings += $"-acodec {codec} ";
            if (sampleRateSetting != null) audioSettings += $"-ar {sampleRateSetting} ";

            return audioSettings.Trim(); // Remove trailing whitespace
        }


        /// <summary>
        /// Keeps the two audio dropdowns usable only while export is ticked, so their values are
        /// ignored when GetAudioSettings returns "-an".
        /// </summary>
        private void chkExportAudio_CheckedChanged(object sender, EventArgs e)
        {
            // Enable the audio dropdowns only when audio export is checked
            cmbBitDepth.Enabled = chkExportAudio.Checked;
            cmbSampleRate.Enabled = chkExportAudio.Checked;
        }

        /// <summary>
        /// The custom suffix text is only read by GetOutputFileName when "Custom Suffix" is
        /// selected, so the box is enabled only for that choice.
        /// </summary>
        private void cmbSuffixOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enable or disable suffix textbox based on selected option
            if (cmbSuffixOptions.SelectedItem.ToString() == "Custom Suffix")
            {
                txtCustomSuffix.Enabled = true;
            }
            else
            {
                txtCustomSuffix.Enabled = false;
            }
        }

        // Helper function to determine the output file name based on suffix option
        private string GetOutputFileName(string inputFile, string outputFolder)
        {
            // The source extension is dropped, and every output gets ".mov". For example, clip.mp4
            // becomes clip.mov when there is no suffix.
            string baseFileName = Path.GetFileNameWithoutExtension(inputFile);
            string suffix = string.Empty;

            switch (cmbSuffixOptions.SelectedItem?.ToString())
            {
                case "Custom Suffix":
                    // The custom text is appended as typed, with no separator. For example, "clip"
                    // with "_hap" gives clip_hap.mov.
                    suffix = txtCustomSuffix.Text;
                    break;

                case "Automatic Versioning":
                    // Versioning rewrites the base name itself rather than adding a suffix, so
                    // clip_v003.mp4 becomes clip_v004.mov.
                    baseFileName = GenerateNextVersion(baseFileName);
                    break;

                case "No Suffix":
                default:
                    // No suffix, use the base file name
                    break;
            }

            // Both the conflict scan and the encode loop in btnConvert_Click call this, so they
            // compute the same output path for a given file.
            return Path.Combine(outputFolder, baseFileName + suffix + ".mov");
        }

        /// <summary>
        /// The lazy first group takes as little as it can, which lets an optional trailing "_v"
        /// plus digits become group 2. For example, "take_v009" yields "take_v010", "take_v9"
        /// yields "take_v10", and "take" yields "take_v001". Only a version tag at the very end of
        /// the name is recognised.
        /// </summary>
        private string GenerateNextVersion(string baseFileName)
        {
            // Match any trailing version number (e.g., _v001, _v12)
            var match = Regex.Match(baseFileName, @"^(.*?)(_v\d+)?$");

            if (match.Success && match.Groups[2].Success)
            {
                // Extract base name and current version number
                string nameWithoutVersion = match.Groups[1].Value;
                string currentVersion = match.Groups[2].Value.Substring(2); // Remove "_v"

                // Increment the version number, padding to the same length
                int versionNumber = int.Parse(currentVersion);
                // The width of the old digits sets the padding, so "009" stays three digits wide.
                // A number that outgrows the width simply gets longer, so "99" becomes "100".
                int paddingLength = currentVersion.Length; // Maintain original padding
                string newVersion = "_v" + (versionNumber + 1).ToString().PadLeft(paddingLength, '0');

                return nameWithoutVersion + newVersion;
            }

            // If no version is found, add "_v001"
            return baseFileName + "_v001";
        }

        /// <summary>
        /// Restores the whole form to its start-up state. If an ffmpeg process is live, the user is
        /// asked first: No leaves everything as it is, and Yes runs the Cancel logic before
        /// anything is cleared.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel any ongoing process
                if (currentProcess != null && !currentProcess.HasExited)
                {
                    DialogResult result = MessageBox.Show(
                        "An encoding task is in progress. Do you want to cancel it?",
                        "Confirm Reset",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);

                    if (result == DialogResult.No)
                    {
                        return;
                    }
                    else
                    {
                        // Cancelling first kills ffmpeg and sets the token, so the awaiting encode
                        // loop marks the remaining files and stops before the list is emptied.
                        btnCancel_Click(sender, e);
                    }
                }

                // Reset the ListBox to its original state
                lstFiles.Items.Clear();
                // The status map is cleared together with the list, so that no stale path keeps a
                // colour or a "done" flag if it is added again.
                fileConversionStatus.Clear();

                // Reset Progress Bar
                progressBar.Value = 0;

                // Reset status message
                lblCurrentTime.Text = "";  // Clear any status text

                // Reset Framerate to default (Match Source)
                cmbFramerate.SelectedIndex = 0;

                // Reset Codec to default (HAP)
                cmbCodec.SelectedItem = "HAP";

                // Reset Scaling, Bit Depth, Sample Rate, and Suffix Options
                cmbScale.SelectedIndex = 0;
                // Index 0 is "Match Source" in both audio lists and "No Suffix" in the suffix
                // list, matching the constructor defaults.
                cmbBitDepth.SelectedIndex = 0;
                cmbSampleRate.SelectedIndex = 0;
                cmbSuffixOptions.SelectedIndex = 0;

                // Reset checkboxes and input fields
                chkExportAudio.Checked = true;
                txtCustomSuffix.Text = "";

                // Reset Save Location
                selectedOutputFolder = null;
                // Null here sends output back next to each source file, as at start-up.
                lblSaveLocation.Text = "Save Location: Same as Source";

                // Reset button states
                btnCancel.Enabled = false;

                // Update status to show everything has been reset
                UpdateStatus("All settings reset to default");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error resetting application: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only an OK result replaces the folder. Cancelling the dialog keeps the previous choice,
        /// including the null "same as source" default.
        /// </summary>
        private void btnSelectOutputFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    selectedOutputFolder = dialog.SelectedPath; // Set the chosen folder
                    lblSaveLocation.Text = "Save Location: " + selectedOutputFolder;
                }
            }
        }

        /// <summary>
        /// Going back to null makes later runs write next to each input file again.
        /// </summary>
        private void btnResetToDefault_Click(object sender, EventArgs e)
        {
            selectedOutputFolder = null; // Reset the folder to the default (same as source)
            lblSaveLocation.Text = "Save Location: Same as Source";
        }

        /// <summary>
        /// Cursor.Position is converted into list coordinates, so a click that lands over the list
        /// box bounds keeps the current selection.
        /// </summary>
        private void MainForm_MouseClick(object sender, MouseEventArgs e)
        {
            // Check if the click happened outside the ListBox
            if (!lstFiles.ClientRectangle.Contains(lstFiles.PointToClient(Cursor.Position)))
            {
                lstFiles.ClearSelected(); // Deselect all items
            }
        }

        /// <summary>
        /// The handler acts only when the button has focus, which a real mouse click on it gives.
        /// Clearing ActiveControl at the end removes that focus again after the dialog.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (!btnBrowse.Focused)
                return;

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // Set multiple filters
                openFileDialog.Filter = "Video Files|*.mp4;*.mov;*.avi;*.mkv;|All Files (*.*)|*.*";
                openFileDialog.FilterIndex = 1; // The first filter is default
                openFileDialog.Multiselect = true;  // Allow multiple file selection

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (string file in openFileDialog.FileNames)
                    {
                        // AddFileToList ignores paths already in the list, so picking the same
                        // file twice adds it once.
                        AddFileToList(file);
                    }
                }
            }
            this.ActiveControl = null; // Remove button focus
        }

        /// <summary>
        /// Removes the selected paths from both the list and the status map. If the removed file is
        /// still queued in an active run, the encode loop then skips it.
        /// </summary>
        private void btnRemoveFile_Click(object sender, EventArgs e)
        {
            if (isRemovingFile)
            {
                return; // Ignore the second call
            }
            isRemovingFile = true;

            try
            {
                Console.WriteLine("Remove File Clicked");

                // Check if there are no selected items
                if (lstFiles.SelectedItems.Count == 0)
                {
                    Console.WriteLine("No items selected for removal.");

                    // Notify the user
                    MessageBox.Show("No files selected to remove.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Log the selected items
                string[] selectedItems = lstFiles.SelectedItems.Cast<string>().ToArray();
                string itemsString = string.Join(", ", selectedItems);
                Console.WriteLine($"Selected items to remove: {itemsString}");

                // Remove selected items
                foreach (string item in selectedItems)
                {
                    if (lstFiles.Items.Contains(item))
                    {
                        lstFiles.Items.Remove(item);
                        // Dropping the map entry is what the encode loop checks to skip a file
                        // removed mid-run.
                        fileConversionStatus.Remove(item);

                        Console.WriteLine($"Removed item: {item}");
                    }
                }

                UpdateHorizontalScrollWidth();
                Console.WriteLine("Removal complete.");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error in removal process: {ex.Message}");
            }
            finally
            {
                // The flag is reset in finally, so a thrown exception or the early return for an
                // empty selection cannot leave removal blocked.
                isRemovingFile = false;
            }
        }

        /// <summary>
        /// Has no body. The chosen rate is read at encode time by StartConversion.
        /// </summary>
        private void cmbFramerate_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// New paths start as false, meaning pending. An exact duplicate path string is skipped,
        /// which keeps the list and the map keys one-to-one.
        /// </summary>
        private void AddFileToList(string file)
        {
            if (!lstFiles.Items.Contains(file))
            {
                lstFiles.Items.Add(file);
                fileConversionStatus[file] = false; // Default to incomplete
                UpdateHorizontalScrollWidth(); // Update scroll width          
            }
        }


        /// <summary>
        /// Measures every entry with the list's font and sets the scroll extent to the widest one
        /// plus 5 pixels. For example, a 412-pixel path gives an extent of 417, and an empty list
        /// gives 5.
        /// </summary>
        private void UpdateHorizontalScrollWidth()
        {
            using (Graphics g = lstFiles.CreateGraphics())
            {
                int maxWidth = 0;
                foreach (var item in lstFiles.Items)
                {
                    int itemWidth = (int)g.MeasureString(item.ToString(), lstFiles.Font).Width;
                    maxWidth = Math.Max(maxWidth, itemWidth);
                }

                // Set the horizontal extent to the width of the longest item
                lstFiles.HorizontalExtent = maxWidth + 5; // Add some padding
            }
        }

        /// <summary>
        /// The drop cursor shows Copy only for file drops. Anything else is refused before it
        /// reaches lstFiles_DragDrop.
        /// </summary>
        private void lstFiles_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void lstFiles_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                foreach (string file in files)
                {
                    // Only paths with a listed video extension are queued. Other dropped files,
                    // and folders, are ignored without any message.
                    if (IsValidVideoFile(file)) // Check if it's a valid video file
                    {
                        AddFileToList(file); // Add valid files to the ListBox
                    }
                }
            }
        }

        /// <summary>
        /// Compares the lower-cased extension against a fixed set. A path with no extension gives
        /// an empty string, which matches nothing, so it is rejected.
        /// </summary>
        private bool IsValidVideoFile(string filePath)
        {
            string[] allowedExtensions = { ".mp4", ".mov", ".avi", ".mkv" };
            string extension = Path.GetExtension(filePath)?.ToLower();
            return allowedExtensions.Contains(extension);
        }

        private void lstFiles_DrawItem(object sender, DrawItemEventArgs e)
        {
            // A negative index arrives when there is no item to draw, for example when the list is
            // empty.
            if (e.Index < 0) return;

            // Get the file name and conversion status
            string fileName = lstFiles.Items[e.Index].ToString();
            // A path missing from the map is drawn as pending, that is, false.
            bool? status = fileConversionStatus.ContainsKey(fileName) ? fileConversionStatus[fileName] : false;

            // Clear the item background (supports selection highlighting)
            e.DrawBackground();

            // Determine the brush color based on the status
            Color textColor = SystemColors.ControlText; // Default color
            // true is drawn green and null red. false keeps the system control text colour.
            if (status == true)
            {
                textColor = Color.Green; // Completed
            }
            else if (status == null)
            {
                textColor = Color.Red; // Failed
            }

            // Draw the text with the selected color
            using (Brush brush = new SolidBrush(textColor))
            {
                e.Graphics.DrawString(fileName, e.Font, brush, e.Bounds);
            }

            // Draw the focus rectangle (selection indicator)
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Runs the whole batch on the UI thread, using await to yield while each ffmpeg process
        /// runs. Encode and Reset are disabled for the duration, and Cancel is enabled. The finally
        /// block always restores all three and disposes the token, even on the early returns for an
        /// empty list, no codec or a cancelled conflict dialog.
        /// </summary>
        private async void btnConvert_Click(object sender, EventArgs e)
        {
            // Create new cancellation token source for this conversion
            if (cancellationTokenSource != null)
            {
                // Drops any token left from an earlier run, so each run starts with a fresh,
                // uncancelled source.
                cancellationTokenSource.Dispose();
                cancellationTokenSource = null;
            }

            try
            {
                string codec = cmbCodec.SelectedItem?.ToString();
                if (lstFiles.Items.Count == 0)
                {
                    MessageBox.Show("Please select at least one file to encode.");
                    return;
                }
                if (string.IsNullOrEmpty(codec))
                {
                    MessageBox.Show("Please select a codec.");
                    return;
                }

                cancellationTokenSource = new System.Threading.CancellationTokenSource();
                btnCancel.Enabled = true;
                // Encode and Reset stay disabled while this run is active, and the finally block
                // turns them back on.
                btnConvert.Enabled = false;
                btnReset.Enabled = false;

                var conflictFiles = new List<string>();
                var nonConflictFiles = new List<string>();

                // First pass: each file not already done is sorted by whether its computed output
                // path already exists. Only the non-conflicting list is encoded below.
                foreach (string file in lstFiles.Items)
                {
                    // Skip if already converted
                    if (fileConversionStatus.ContainsKey(file) && fileConversionStatus[file] == true)
                        continue;

                    // Check for potential conflicts
                    string outputFolder = selectedOutputFolder ?? Path.GetDirectoryName(file);
                    string potentialOutputFileName = GetOutputFileName(file, outputFolder);

                    if (File.Exists(potentialOutputFileName))
                    {
                        conflictFiles.Add(file);
                    }
                    else
                    {
                        nonConflictFiles.Add(file);
                    }
                }

                // Show conflict dialog if there are conflicting files
                if (conflictFiles.Count > 0)
                {
                    // Cancel aborts the whole run, with the finally block re-enabling the buttons.
                    // No marks every conflicting file red (null). Any other result leaves their
                    // status as it was. In every case, only nonConflictFiles are encoded
                    // afterwards.
                    using (ConflictDialog conflictDialog = new ConflictDialog())
                    {
                        DialogResult conflictResult = conflictDialog.ShowDialog();

                        if (conflictResult == DialogResult.Cancel)
                        {
                            return;
                        }

                        // Handle conflict decision
                        if (conflictResult == DialogResult.No)
                        {
                            // Mark conflicting files as not processed
                            conflictFiles.ForEach(file =>
                            {
                                fileConversionStatus[file] = null;
                            });

                            // Refresh ListBox to update visual indicators
                            this.BeginInvoke((Action)(() =>
                            {
                                // BeginInvoke queues the repaint so the new red entries are drawn
                                // once the UI thread is free.
                                lstFiles.Refresh();
                            }));
                        }
                    }
                }


                // These two flags decide which summary, if any, is shown after the loop. A run
                // where every file failed shows neither.
                bool wasConverted = false;  // Flag to track whether any file was converted
                bool wasCancelled = false;  // Flag to track whether the process was cancelled

                try
                {
                    foreach (string inputFile in nonConflictFiles)
                    {
                        // Check for cancellation
                        if (cancellationTokenSource?.IsCancellationRequested == true)
                        {
                            // Checked before each file so that a Cancel between encodes stops the
                            // loop before starting another ffmpeg process.
                            wasCancelled = true;
                            break;
                        }

                        // A file removed from the list during the run has no map entry any more
                        // and is skipped.
                        if (fileConversionStatus.ContainsKey(inputFile) && fileConversionStatus[inputFile] != true)
                        {
                            string outputFolder = selectedOutputFolder ?? Path.GetDirectoryName(inputFile);
                            string outputFileName = GetOutputFileName(inputFile, outputFolder);

                            // StartConversion returns false both for failure and for cancellation.
                            // The token is what tells the two apart below.
                            if (await StartConversion(inputFile, codec, outputFileName))
                            {
                                // A successful file becomes true, so a later Encode press skips
                                // it.
                                fileConversionStatus[inputFile] = true;

                                this.BeginInvoke((Action)(() =>
                                {
                                    lstFiles.Refresh();
                                }));

                                wasConverted = true;
                            }
                            else
                            {
                                // If conversion failed or was cancelled
                                if (cancellationTokenSource?.IsCancellationRequested == true)
                                {
                                    // On cancellation the current file and every file after it
                                    // that is not already done are set to null.
                                    // Skip(IndexOf(inputFile)) includes the current file.
                                    wasCancelled = true;
                                    fileConversionStatus[inputFile] = null;

                                    // Mark remaining files as cancelled
                                    foreach (string remainingFile in nonConflictFiles.Skip(nonConflictFiles.IndexOf(inputFile)))
                                    {
                                        if (fileConversionStatus.ContainsKey(remainingFile) &&
                                            fileConversionStatus[remainingFile] == true)
                                        {
                                            continue;
                                        }
                                        fileConversionStatus[remainingFile] = null;
                                    }

                                    this.BeginInvoke((Action)(() =>
                                    {
                                        lstFiles.Refresh();
                                    }));
                                    break;
                                }
                                else
                                {
                                    // An ordinary failure marks only this file red. The loop then
                                    // moves on to the next file.
                                    fileConversionStatus[inputFile] = null;
                                }
                            }
                        }
                    }

                    this.BeginInvoke((Action)(() =>
                    {
                        if (wasConverted && !wasCancelled)
                        {
                            // Success is reported only if at least one file encoded and no
                            // cancellation happened.
                            MessageBox.Show("Encoding process completed!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else if (wasCancelled)
                        {
                            MessageBox.Show("Encoding process cancelled.", "Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }));
                }
                catch (Exception ex)
                {
                    // Errors are reported only when the run was not cancelled, so a kill does not
                    // also produce an error box.
                    if (!wasCancelled)
                    {
                        this.BeginInvoke((Action)(() =>
                        {
                            MessageBox.Show($"An error occurred during encoding: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                }
            }
            finally
            {
                if (cancellationTokenSource != null)
                {
                    cancellationTokenSource.Dispose();
                    cancellationTokenSource = null;
                }
                // Re-enabling these in finally keeps the form usable after early returns, errors
                // and cancellations alike.
                btnCancel.Enabled = false;
                btnConvert.Enabled = true;
                btnReset.Enabled = true;
            }
        }

        /// <summary>
        /// Sets the shared token first, then kills ffmpeg. That makes the awaiting StartConversion
        /// wake up, see the cancellation, delete the partial output and return false, and makes the
        /// encode loop stop and mark the remaining files red.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel the long-running task if it exists
                if (cancellationTokenSource != null && !cancellationTokenSource.IsCancellationRequested)
                {
                    cancellationTokenSource.Cancel();
                }

                // Kill FFmpeg process if it's still running
                if (currentProcess != null && !currentProcess.HasExited)
                {
                    // Forcefully kill the FFmpeg process immediately
                    currentProcess.Kill();
                    // Clearing the reference straight away means a second Cancel or Reset does not
                    // try to kill the same process again.
                    currentProcess = null;
                }

                // Disable the cancel button and reset UI
                btnCancel.Enabled = false;
                // The progress bar and status are reset here, on the UI thread, because a run can
                // be cancelled halfway.
                progressBar.Value = 0;
                UpdateStatus("Conversion cancelled");
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error cancelling encoding: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Encodes one file with ffmpeg and reports whether it succeeded. Returns false on
        /// cancellation, on a non-zero exit code, or on any setup error, and shows a message box
        /// for the errors that are not cancellations. It publishes the running process through
        /// currentProcess so that Cancel can reach it.
        /// </summary>
        private async Task<bool> StartConversion(string inputFile, string codec, string outputFile)
        {
            try
            {
                string ffmpegPath = GetFFmpegPath();
                string ffmpegWorkingDir = Path.GetDirectoryName(ffmpegPath);

                string ffmpegCodec;
                string arguments = string.Empty;


                switch (codec)
                {
                    case "HAP":
                        // For plain HAP the -movflags option rides inside the codec string, so it
                        // follows "-c:v hap" directly. The other two variants put it in the
                        // arguments string instead.
                        ffmpegCodec = "hap -movflags +faststart";
                        break;
                    case "HAP Q":
                        ffmpegCodec = "hap";
                        arguments = "-format hap_q -movflags +faststart";
                        break;
                    case "HAP Alpha":
                        ffmpegCodec = "hap";
                        arguments = "-format hap_alpha -movflags +faststart";
                        break;
                    default:
                        throw new ArgumentException("Invalid codec selected.");
                }

                // This probe runs ffmpeg once more before the encode, to learn the length that
                // ParseProgress divides by. A value of 0 switches progress to the fixed 50% mode.
                totalDuration = GetTotalDuration(inputFile);

                string selectedFramerate = string.Empty;

                if (cmbFramerate.InvokeRequired)
                {
                    // Invoke reads the selection on the UI thread when this code runs off that
                    // thread. After an await on the UI thread, the direct branch below is used.
                    selectedFramerate = (string)cmbFramerate.Invoke(new Func<string>(() =>
                        cmbFramerate.SelectedItem.ToString()));
                }
                else
                {
                    // The numeric items are boxed int and double values, so ToString follows the
                    // current culture. For example, 29.97 may come out as "29,97".
                    selectedFramerate = cmbFramerate.SelectedItem.ToString();
                }

                // Any choice other than Match Source adds -r with the chosen rate.
                if (selectedFramerate != "Match Source")
                {
                    string frameRateValue;
                    switch (selectedFramerate)
                    {
                        case "29.97":
                            frameRateValue = "29.97";
                            break;
                        case "59.94":
                            frameRateValue = "59.94";
                            break;
                        default:
                            // Replacing the comma normalises culture-formatted numbers for ffmpeg.
                            // For example, "29,97" becomes "29.97", and whole numbers such as "25"
                            // pass through unchanged.
                            frameRateValue = selectedFramerate.Replace(",", "."); // Default case to ensure dot formatting
                            break;
                    }

                    arguments += $" -r {frameRateValue}";
                }


                // Build audio export settings directly
                string audioSettings = GetAudioSettings();
                string scalingSettings = GetScalingSettings();

                // For example, HAP Q at 25 fps and 50% scale with 16-bit audio gives -i "in" -c:v
                // hap -format hap_q -movflags +faststart -r 25 -vf "scale=..." -acodec pcm_s16le
                // -progress pipe:1 "out". The paths are quoted to allow spaces.
                string finalArguments =
                $"-i \"{inputFile}\" -c:v {ffmpegCodec} {arguments} {scalingSettings} {audioSettings} " +
                $"-progress pipe:1 \"{outputFile}\"";

                // Both streams are redirected, so ffmpeg's progress text can be read without a
                // console window. The working directory is the ffmpeg folder.
                var startInfo = new ProcessStartInfo
                {
                    FileName = ffmpegPath,
                    Arguments = finalArguments,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    WorkingDirectory = ffmpegWorkingDir
                };

                using (var process = new Process { StartInfo = startInfo })
                {
                    try
                    {
                        // Published before Start, so Cancel can find the process as soon as it
                        // exists.
                        currentProcess = process;

                        // Capture standard output and error streams for logging
                        process.OutputDataReceived += (sender, args) =>
                        {
                            if (!string.IsNullOrEmpty(args.Data))
                            {
                                // Standard output carries the -progress key=value lines, but they
                                // are only logged. The progress bar is driven from stderr instead.
                                Console.WriteLine(args.Data); // Log output to console
                            }
                        };

                        process.ErrorDataReceived += (sender, args) =>
                        {
                            if (!string.IsNullOrEmpty(args.Data))
                            {
                                Console.WriteLine(args.Data); // Log error info to console
                                // This callback runs on a thread-pool thread. ParseProgress in
                                // turn calls UpdateProgressBar and UpdateStatus, which marshal
                                // back to the UI thread.
                                ParseProgress(args.Data);
                            }
                        };

                        process.Start();

                        // Begin asynchronous reading of output streams
                        process.BeginErrorReadLine();
                        // Both asynchronous reads must start after Start and keep draining the
                        // pipes while ffmpeg runs.
                        process.BeginOutputReadLine();

                        // Awaiting on the UI thread keeps the form responsive. The continuation
                        // then resumes on the UI thread.
                        await WaitForExitAsync(process);

                        // Check for cancellation before updating success status
                        if (cancellationTokenSource?.IsCancellationRequested == true)
                        {
                            UpdateStatus("Conversion cancelled");
                            // Delete partial output file if it exists
                            try
                            {
                                if (File.Exists(outputFile))
                                {
                                    // A killed encode can leave a partly written .mov at the
                                    // output path. It is deleted, so the next run does not see a
                                    // conflict for it.
                                    File.Delete(outputFile);
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine($"Error deleting partial file: {ex.Message}");
                            }
                            return false;
                        }

                        // Check if FFmpeg exited with success or error
                        if (process.ExitCode != 0)
                        {
                            // A non-zero exit is turned into an exception, so it lands in the
                            // catch below, which shows the code and returns false.
                            throw new Exception($"FFmpeg exited with code {process.ExitCode}");
                        }

                        UpdateStatus($"Conversion successful for: {inputFile}");
                        // Forces the bar to full, because the last stderr time value is usually a
                        // little short of the total duration.
                        UpdateProgressBar(100);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"Process error:\nType: {ex.GetType().Name}\nMessage: {ex.Message}", "Error");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only show error if it wasn't a cancellation
                if (cancellationTokenSource?.IsCancellationRequested == false)
                {
                    // Covers errors before ffmpeg starts, such as ffmpeg missing or an unknown
                    // codec. The message box appears only when a token exists and has not been
                    // cancelled.
                    MessageBox.Show($"Error during conversion: {ex.Message}");
                }
                return false;
            }
            finally
            {
                // Runs on every exit path, so currentProcess never points at a finished or
                // disposed process.
                currentProcess = null;
            }
        }

        // Helper method to wait for process exit asynchronously
        private Task WaitForExitAsync(Process process)
        {
            // Wraps the Exited event in a task. TrySetResult tolerates the event and the HasExited
            // check both completing it.
            var tcs = new TaskCompletionSource<object>();

            // Ensure the process raises events
            process.EnableRaisingEvents = true;
            // EnableRaisingEvents is set after the process has already started, so it may have
            // exited before this subscription. The HasExited check below covers that race.
            process.Exited += (sender, args) =>
            {
                tcs.TrySetResult(null);
            };

            // Check if the process has already exited
            if (process.HasExited)
            {
                tcs.TrySetResult(null);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Reads ffmpeg's stderr status lines, such as "frame=  120 ... time=00:00:30.00 ...". The
        /// time token is split on spaces and then on '='. For example, 30 s out of a 120 s total
        /// gives 25%.
        /// </summary>
        private void ParseProgress(string line)
        {
            try
            {
                if (line.Contains("time="))
                {
                    var parts = line.Split(' ');
                    foreach (var part in parts)
                    {
                        if (part.StartsWith("time="))
                        {
                            var timeStr = part.Split('=')[1];
                            // The value is parsed as a TimeSpan. A token that does not parse
                            // throws, which the catch below only logs, so the bar keeps its last
                            // value.
                            var currentTime = TimeSpan.Parse(timeStr);

                            int progressPercentage;
                            if (totalDuration > 0)
                            {
                                progressPercentage = (int)((currentTime.TotalSeconds / totalDuration) * 100);
                            }
                            else
                            {
                                // If duration is unknown, indicate ongoing progress
                                progressPercentage = 50;
                            }

                            UpdateProgressBar(progressPercentage);
                            UpdateStatus($"Progress: {progressPercentage}%");
                        }
                    }
                }
                else if (line.Contains("frame="))
                {
                    // Handle case where only frame counts are available
                    UpdateProgressBar(50); // Midpoint progress for unknown duration
                    UpdateStatus("Processing...");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error parsing progress: {ex.Message}");
            }
        }

        /// <summary>
        /// Callable from any thread. Off the UI thread it re-posts itself with BeginInvoke and
        /// returns at once.
        /// </summary>
        private void UpdateProgressBar(int percentage)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<int>(UpdateProgressBar), percentage);
                return;
            }

            // Ensure progress bar is clamped between 0 and 100
            percentage = Math.Max(0, Math.Min(percentage, 100));
            progressBar.Value = percentage;
        }

        /// <summary>
        /// Same marshalling pattern as UpdateProgressBar, because stderr callbacks call this from
        /// worker threads.
        /// </summary>
        private void UpdateStatus(string status)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string>(UpdateStatus), status);
                return;
            }

            lblCurrentTime.Text = status;
        }

        /// <summary>
        /// Runs "ffmpeg -i input" without an output file and scans its stderr for the Duration
        /// line. Any failure, or no match, returns 0, which ParseProgress treats as an unknown
        /// duration.
        /// </summary>
        private double GetTotalDuration(string inputFile)
        {
            try
            {
                // Check if input file is an image
                string fileExtension = Path.GetExtension(inputFile).ToLower();
                // Still images have no usable length, so they skip the probe and go straight to
                // the unknown-progress mode.
                if (fileExtension == ".png" || fileExtension == ".jpg" || fileExtension == ".jpeg" || fileExtension == ".bmp")
                {
                    // For image files, return 0 to trigger unknown progress mode
                    return 0;
                }

                string ffmpegPath = GetFFmpegPath();
                string arguments = $"-i \"{inputFile}\"";
                var startInfo = new ProcessStartInfo
                {
                    FileName = ffmpegPath,
                    Arguments = arguments,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true
                };
                using (var process = Process.Start(startInfo))
                {
                    using (var reader = process.StandardError)
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // For example, "Duration: 00:02:05.50" gives hours 00, minutes 02 and
                            // seconds 05.50, which is 125.5 seconds. A stream that reports "N/A"
                            // does not match.
                            var match = Regex.Match(line, @"Duration: (\d{2}):(\d{2}):(\d{2}\.\d+)");
                            if (match.Success)
                            {
                                return TimeSpan.Parse($"{match.Groups[1].Value}:{match.Groups[2].Value}:{match.Groups[3].Value}").TotalSeconds;
                            }
                        }
                    }
                    // Reached only when no Duration line was found before stderr closed.
                    process.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error getting total duration: {ex.Message}");
            }
            return 0;
        }



        // handle Ctrl+A (Select All) and Delete key events in the file list
        private void lstFiles_KeyDown(object sender, KeyEventArgs e)
        {
            // Handle Ctrl+A (Select All)
            if (e.Control && e.KeyCode == Keys.A)
            {
                // Ctrl+A is handled by hand, selecting every index in this MultiExtended list.
                for (int i = 0; i < lstFiles.Items.Count; i++)
                {
                    lstFiles.SetSelected(i, true); // Select all items
                }
                e.Handled = true; // Mark the event as handled
            }

            // Handle Delete Key
            if (e.KeyCode == Keys.Delete)
            {
                // The empty-selection message returns before e.Handled is set.
                if (lstFiles.SelectedItems.Count == 0)
                {
                    MessageBox.Show("No files selected to delete.");
                    return;
                }

                // Remove selected items
                foreach (var item in lstFiles.SelectedItems.Cast<string>().ToArray())
                {
                    // The selection is copied to an array first, because removing items changes
                    // SelectedItems. Each path also leaves the status map.
                    lstFiles.Items.Remove(item);
                    fileConversionStatus.Remove(item);
                }

                UpdateHorizontalScrollWidth(); // Recalculate horizontal scroll width
                e.Handled = true; // Prevent further handling of the Delete key
            }
        }

        /// <summary>
        /// Wired to the Reset button by the designer. It asks before cancelling a live ffmpeg
        /// process, then empties the queue and the status map and puts every option back to its
        /// constructor default. The Encode handler disables this button during a run.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel any ongoing process
                if (currentProcess != null && !currentProcess.HasExited)
                {
                    DialogResult result = MessageBox.Show(
                        "An encoding task is in progress. Do you want to cancel it?",
                        "Confirm Reset",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);

                    if (result == DialogResult.No)
                    {
                        return;
                    }
                    else
                    {
                        // Cancel runs before the list is cleared, so the awaiting encode loop
                        // stops rather than carrying on with files that are no longer shown.
                        btnCancel_Click(sender, e);
                    }
                }

                // Reset the ListBox to its original state
                lstFiles.Items.Clear();
                // Clearing the map too means a re-added file starts as pending instead of being
                // skipped as already done.
                fileConversionStatus.Clear();

                // Reset Progress Bar
                progressBar.Value = 0;

                // Clear progress text
                lblCurrentTime.Text = "";

                // Reset Framerate to default
                cmbFramerate.SelectedIndex = 0;

                // Reset Codec to default (HAP)
                cmbCodec.SelectedItem = "HAP";



                // Reset Scaling to default 100%
                cmbScale.SelectedIndex = 0;

                // Reset audio settings to defaults
                cmbBitDepth.SelectedIndex = 0;
                // Index 0 is "Match Source" for both audio boxes. Changing the index does not fire
                // CheckedChanged, so the boxes' enabled state follows the export checkbox set
                // below.
                cmbSampleRate.SelectedIndex = 0;

                // Reset suffix options    
                cmbSuffixOptions.SelectedIndex = 0;

                // Reset checkboxes and other inputs
                chkExportAudio.Checked = true;
                // The suffix index goes back to "No Suffix" first, and its handler disables this
                // textbox before the text is cleared.
                txtCustomSuffix.Text = "";

                // Reset the default output folder
                selectedOutputFolder = null;
                // This matches the constructor's initial label and the null folder meaning "same
                // as source".
                lblSaveLocation.Text = "Save Location: Same as Source";

                // Reset the cancel button state
                btnCancel.Enabled = false;

                // Update status to show everything has been reset
                UpdateStatus("All settings reset to default");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error resetting application: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Passing this form as owner keeps the info window modal and on top until it is closed.
        /// The using block disposes it afterwards.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            using (InfoForm infoForm = new InfoForm())
            {
                infoForm.ShowDialog(this); // Open InfoForm as a modal dialog
            }
        }
    }
}
