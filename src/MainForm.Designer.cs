namespace HAPster
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.btnBrowse = new System.Windows.Forms.Button();
            this.cmbCodec = new System.Windows.Forms.ComboBox();
            this.btnConvert = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblCurrentTime = new System.Windows.Forms.Label();
            this.lstFiles = new System.Windows.Forms.ListBox();
            this.btnRemoveFile = new System.Windows.Forms.Button();
            this.lblSaveLocation = new System.Windows.Forms.Label();
            this.btnSelectOutputFolder = new System.Windows.Forms.Button();
            this.btnResetToDefault = new System.Windows.Forms.Button();
            this.cmbFramerate = new System.Windows.Forms.ComboBox();
            this.cmbSuffixOptions = new System.Windows.Forms.ComboBox();
            this.txtCustomSuffix = new System.Windows.Forms.TextBox();
            this.chkExportAudio = new System.Windows.Forms.CheckBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.cmbBitDepth = new System.Windows.Forms.ComboBox();
            this.cmbSampleRate = new System.Windows.Forms.ComboBox();
            this.cmbScale = new System.Windows.Forms.ComboBox();
            this.format_label = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.scale_label = new System.Windows.Forms.Label();
            this.suffix_label = new System.Windows.Forms.Label();
            this.encoding_options = new System.Windows.Forms.GroupBox();
            this.framerate_label = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnInfo = new System.Windows.Forms.Button();
            this.encoding_options.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            this.btnBrowse.AllowDrop = true;
            this.btnBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.btnBrowse.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnBrowse.FlatAppearance.BorderSize = 0;
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(323, 713);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(50, 50);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "+";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // cmbCodec
            // 
            this.cmbCodec.BackColor = System.Drawing.Color.White;
            this.cmbCodec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCodec.FormattingEnabled = true;
            this.cmbCodec.Items.AddRange(new object[] {
            "HAP",
            "HAP Q",
            "HAP Alpha"});
            this.cmbCodec.Location = new System.Drawing.Point(124, 39);
            this.cmbCodec.Name = "cmbCodec";
            this.cmbCodec.Size = new System.Drawing.Size(165, 37);
            this.cmbCodec.TabIndex = 2;
            // 
            // btnConvert
            // 
            this.btnConvert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.btnConvert.FlatAppearance.BorderSize = 0;
            this.btnConvert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConvert.Location = new System.Drawing.Point(446, 713);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Padding = new System.Windows.Forms.Padding(10);
            this.btnConvert.Size = new System.Drawing.Size(98, 50);
            this.btnConvert.TabIndex = 3;
            this.btnConvert.Text = "Encode";
            this.btnConvert.UseVisualStyleBackColor = false;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(17, 785);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(739, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 5;
            // 
            // lblCurrentTime
            // 
            this.lblCurrentTime.AutoSize = true;
            this.lblCurrentTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.857143F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentTime.Location = new System.Drawing.Point(14, 815);
            this.lblCurrentTime.Name = "lblCurrentTime";
            this.lblCurrentTime.Size = new System.Drawing.Size(184, 29);
            this.lblCurrentTime.TabIndex = 6;
            this.lblCurrentTime.Text = "Status Message";
            // 
            // lstFiles
            // 
            this.lstFiles.AllowDrop = true;
            this.lstFiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lstFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstFiles.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstFiles.FormattingEnabled = true;
            this.lstFiles.HorizontalScrollbar = true;
            this.lstFiles.ItemHeight = 15;
            this.lstFiles.Location = new System.Drawing.Point(17, 20);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstFiles.Size = new System.Drawing.Size(412, 677);
            this.lstFiles.TabIndex = 7;
            this.lstFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstFiles_KeyDown);
            // 
            // btnRemoveFile
            // 
            this.btnRemoveFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.btnRemoveFile.FlatAppearance.BorderSize = 0;
            this.btnRemoveFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveFile.Location = new System.Drawing.Point(379, 713);
            this.btnRemoveFile.Name = "btnRemoveFile";
            this.btnRemoveFile.Size = new System.Drawing.Size(50, 50);
            this.btnRemoveFile.TabIndex = 9;
            this.btnRemoveFile.Text = "-";
            this.btnRemoveFile.UseVisualStyleBackColor = false;
            this.btnRemoveFile.Click += new System.EventHandler(this.btnRemoveFile_Click);
            // 
            // lblSaveLocation
            // 
            this.lblSaveLocation.AutoSize = true;
            this.lblSaveLocation.Location = new System.Drawing.Point(22, 34);
            this.lblSaveLocation.Name = "lblSaveLocation";
            this.lblSaveLocation.Size = new System.Drawing.Size(152, 29);
            this.lblSaveLocation.TabIndex = 10;
            this.lblSaveLocation.Text = "Output folder";
            // 
            // btnSelectOutputFolder
            // 
            this.btnSelectOutputFolder.AllowDrop = true;
            this.btnSelectOutputFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.btnSelectOutputFolder.FlatAppearance.BorderSize = 0;
            this.btnSelectOutputFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectOutputFolder.Location = new System.Drawing.Point(27, 66);
            this.btnSelectOutputFolder.Name = "btnSelectOutputFolder";
            this.btnSelectOutputFolder.Size = new System.Drawing.Size(90, 50);
            this.btnSelectOutputFolder.TabIndex = 11;
            this.btnSelectOutputFolder.Text = "Save to";
            this.btnSelectOutputFolder.UseVisualStyleBackColor = false;
            this.btnSelectOutputFolder.Click += new System.EventHandler(this.btnSelectOutputFolder_Click);
            // 
            // btnResetToDefault
            // 
            this.btnResetToDefault.AllowDrop = true;
            this.btnResetToDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.btnResetToDefault.FlatAppearance.BorderSize = 0;
            this.btnResetToDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetToDefault.Location = new System.Drawing.Point(199, 66);
            this.btnResetToDefault.Name = "btnResetToDefault";
            this.btnResetToDefault.Size = new System.Drawing.Size(90, 50);
            this.btnResetToDefault.TabIndex = 12;
            this.btnResetToDefault.Text = "Same as source";
            this.btnResetToDefault.UseVisualStyleBackColor = false;
            // 
            // cmbFramerate
            // 
            this.cmbFramerate.BackColor = System.Drawing.Color.White;
            this.cmbFramerate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFramerate.Enabled = false;
            this.cmbFramerate.FormattingEnabled = true;
            this.cmbFramerate.Location = new System.Drawing.Point(124, 117);
            this.cmbFramerate.Name = "cmbFramerate";
            this.cmbFramerate.Size = new System.Drawing.Size(165, 37);
            this.cmbFramerate.TabIndex = 14;
            this.cmbFramerate.SelectedIndexChanged += new System.EventHandler(this.cmbFramerate_SelectedIndexChanged);
            // 
            // cmbSuffixOptions
            // 
            this.cmbSuffixOptions.BackColor = System.Drawing.Color.White;
            this.cmbSuffixOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuffixOptions.FormattingEnabled = true;
            this.cmbSuffixOptions.Location = new System.Drawing.Point(124, 43);
            this.cmbSuffixOptions.Name = "cmbSuffixOptions";
            this.cmbSuffixOptions.Size = new System.Drawing.Size(165, 37);
            this.cmbSuffixOptions.TabIndex = 15;
            // 
            // txtCustomSuffix
            // 
            this.txtCustomSuffix.Location = new System.Drawing.Point(27, 91);
            this.txtCustomSuffix.Name = "txtCustomSuffix";
            this.txtCustomSuffix.Size = new System.Drawing.Size(262, 33);
            this.txtCustomSuffix.TabIndex = 16;
            // 
            // chkExportAudio
            // 
            this.chkExportAudio.AutoSize = true;
            this.chkExportAudio.Location = new System.Drawing.Point(33, 42);
            this.chkExportAudio.Name = "chkExportAudio";
            this.chkExportAudio.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkExportAudio.Size = new System.Drawing.Size(180, 33);
            this.chkExportAudio.TabIndex = 17;
            this.chkExportAudio.Text = ":Export audio";
            this.chkExportAudio.UseVisualStyleBackColor = true;
            // 
            // cmbBitDepth
            // 
            this.cmbBitDepth.BackColor = System.Drawing.Color.White;
            this.cmbBitDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBitDepth.Enabled = false;
            this.cmbBitDepth.FormattingEnabled = true;
            this.cmbBitDepth.Location = new System.Drawing.Point(124, 77);
            this.cmbBitDepth.Name = "cmbBitDepth";
            this.cmbBitDepth.Size = new System.Drawing.Size(165, 37);
            this.cmbBitDepth.TabIndex = 18;
            // 
            // cmbSampleRate
            // 
            this.cmbSampleRate.BackColor = System.Drawing.Color.White;
            this.cmbSampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSampleRate.Enabled = false;
            this.cmbSampleRate.FormattingEnabled = true;
            this.cmbSampleRate.Location = new System.Drawing.Point(124, 118);
            this.cmbSampleRate.Name = "cmbSampleRate";
            this.cmbSampleRate.Size = new System.Drawing.Size(165, 37);
            this.cmbSampleRate.TabIndex = 19;
            // 
            // cmbScale
            // 
            this.cmbScale.BackColor = System.Drawing.Color.White;
            this.cmbScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScale.FormattingEnabled = true;
            this.cmbScale.Location = new System.Drawing.Point(124, 78);
            this.cmbScale.Name = "cmbScale";
            this.cmbScale.Size = new System.Drawing.Size(165, 37);
            this.cmbScale.TabIndex = 20;
            // 
            // format_label
            // 
            this.format_label.AutoSize = true;
            this.format_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.format_label.Location = new System.Drawing.Point(59, 43);
            this.format_label.Name = "format_label";
            this.format_label.Size = new System.Drawing.Size(95, 29);
            this.format_label.TabIndex = 21;
            this.format_label.Text = "Format:";
            this.format_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(22, 121);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(158, 29);
            this.label2.TabIndex = 22;
            this.label2.Text = "Sample Rate:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(47, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 29);
            this.label3.TabIndex = 23;
            this.label3.Text = "Bit Depth:";
            // 
            // scale_label
            // 
            this.scale_label.AutoSize = true;
            this.scale_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scale_label.Location = new System.Drawing.Point(66, 82);
            this.scale_label.Name = "scale_label";
            this.scale_label.Size = new System.Drawing.Size(80, 29);
            this.scale_label.TabIndex = 24;
            this.scale_label.Text = "Scale:";
            this.scale_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // suffix_label
            // 
            this.suffix_label.AutoSize = true;
            this.suffix_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.suffix_label.Location = new System.Drawing.Point(70, 46);
            this.suffix_label.Name = "suffix_label";
            this.suffix_label.Size = new System.Drawing.Size(77, 29);
            this.suffix_label.TabIndex = 25;
            this.suffix_label.Text = "Suffix:";
            this.suffix_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // encoding_options
            // 
            this.encoding_options.Controls.Add(this.framerate_label);
            this.encoding_options.Controls.Add(this.format_label);
            this.encoding_options.Controls.Add(this.cmbCodec);
            this.encoding_options.Controls.Add(this.scale_label);
            this.encoding_options.Controls.Add(this.cmbScale);
            this.encoding_options.Controls.Add(this.cmbFramerate);
            this.encoding_options.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.encoding_options.ForeColor = System.Drawing.Color.White;
            this.encoding_options.Location = new System.Drawing.Point(446, 17);
            this.encoding_options.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.encoding_options.Name = "encoding_options";
            this.encoding_options.Padding = new System.Windows.Forms.Padding(10);
            this.encoding_options.Size = new System.Drawing.Size(310, 175);
            this.encoding_options.TabIndex = 26;
            this.encoding_options.TabStop = false;
            this.encoding_options.Text = "Encode Settings";
            // 
            // framerate_label
            // 
            this.framerate_label.AutoSize = true;
            this.framerate_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.framerate_label.Location = new System.Drawing.Point(30, 121);
            this.framerate_label.Name = "framerate_label";
            this.framerate_label.Size = new System.Drawing.Size(145, 29);
            this.framerate_label.TabIndex = 25;
            this.framerate_label.Text = "Frame Rate:";
            this.framerate_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkExportAudio);
            this.groupBox2.Controls.Add(this.cmbBitDepth);
            this.groupBox2.Controls.Add(this.cmbSampleRate);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(446, 212);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox2.Size = new System.Drawing.Size(310, 175);
            this.groupBox2.TabIndex = 27;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Audio Settings";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblSaveLocation);
            this.groupBox1.Controls.Add(this.btnSelectOutputFolder);
            this.groupBox1.Controls.Add(this.btnResetToDefault);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(446, 407);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox1.Size = new System.Drawing.Size(310, 136);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Output Settings";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmbSuffixOptions);
            this.groupBox3.Controls.Add(this.suffix_label);
            this.groupBox3.Controls.Add(this.txtCustomSuffix);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Location = new System.Drawing.Point(446, 563);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox3.Size = new System.Drawing.Size(310, 137);
            this.groupBox3.TabIndex = 29;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Suffix Options";
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.btnReset.FlatAppearance.BorderSize = 0;
            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReset.Location = new System.Drawing.Point(658, 713);
            this.btnReset.Name = "btnReset";
            this.btnReset.Padding = new System.Windows.Forms.Padding(10);
            this.btnReset.Size = new System.Drawing.Size(98, 50);
            this.btnReset.TabIndex = 31;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(552, 713);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(10);
            this.btnCancel.Size = new System.Drawing.Size(98, 50);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.btnInfo.FlatAppearance.BorderSize = 0;
            this.btnInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.857143F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInfo.Location = new System.Drawing.Point(17, 714);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(50, 50);
            this.btnInfo.TabIndex = 32;
            this.btnInfo.Text = "?";
            this.btnInfo.UseVisualStyleBackColor = false;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.ClientSize = new System.Drawing.Size(771, 862);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.encoding_options);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.btnRemoveFile);
            this.Controls.Add(this.lblCurrentTime);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lstFiles);
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "HAPster";
            this.encoding_options.ResumeLayout(false);
            this.encoding_options.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.ComboBox cmbCodec;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblCurrentTime;
        private System.Windows.Forms.ListBox lstFiles;
        private System.Windows.Forms.Button btnRemoveFile;
        private System.Windows.Forms.Label lblSaveLocation;
        private System.Windows.Forms.Button btnSelectOutputFolder;
        private System.Windows.Forms.Button btnResetToDefault;
        private System.Windows.Forms.ComboBox cmbFramerate;
        private System.Windows.Forms.ComboBox cmbSuffixOptions;
        private System.Windows.Forms.TextBox txtCustomSuffix;
        private System.Windows.Forms.CheckBox chkExportAudio;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.ComboBox cmbBitDepth;
        private System.Windows.Forms.ComboBox cmbSampleRate;
        private System.Windows.Forms.ComboBox cmbScale;
        private System.Windows.Forms.Label format_label;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label scale_label;
        private System.Windows.Forms.Label suffix_label;
        private System.Windows.Forms.GroupBox encoding_options;
        private System.Windows.Forms.Label framerate_label;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnInfo;
    }
}
