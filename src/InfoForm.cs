/*
 * Builds a fixed-size, dark "about" dialog. The constructor first sets the window's size and
 * colours, then creates and adds the controls, then styles them and wires their click handlers,
 * then stacks them top to bottom using their measured heights. Each link handler asks the system
 * to open a web address and shows any exception in an error box. The close button closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HAPster
{
    public class InfoForm : Form
    {
        private Label lblTitle;
        private Label lblDescription;
        private LinkLabel linkHap;
        private LinkLabel linkFFmpeg;
        private LinkLabel linkWebsite;
        private Button btnClose;
        
        /// <summary>
        /// Order matters here: Size is set before LayoutControls reads ClientSize, and
        /// InitializeControls sets text and fonts before LayoutControls reads the auto-sized
        /// heights those produce.
        /// </summary>
        public InfoForm()
        {
            InitializeComponent();
            this.Text = "About HAPster";
            this.Size = new Size(500, 400);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.BackColor = Color.FromArgb(30, 30, 30);
            this.ForeColor = Color.White;
            
            InitializeControls();
            LayoutControls();
        }
        
        /// <summary>
        /// Creates the six controls and adds them inside one suspend/resume pair, so the form does
        /// not lay out after each add; styling and positions come later.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblDescription = new Label();
            this.linkHap = new LinkLabel();
            this.linkFFmpeg = new LinkLabel();
            this.linkWebsite = new LinkLabel();
            this.btnClose = new Button();
            
            this.SuspendLayout();
            
            this.Controls.AddRange(new Control[] {
                this.lblTitle,
                this.lblDescription,
                this.linkHap,
                this.linkFFmpeg,
                this.linkWebsite,
                this.btnClose
            });
            
            this.ResumeLayout(false);
        }
        
        private void InitializeControls()
        {
            // Title
            lblTitle.Text = "HAPster - HAP Video Encoder";
            lblTitle.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.AutoSize = true;
            
            // Description
            lblDescription.Text = "Version: 1.1\nDeveloped by: Visual.lynx\nLicensed under MIT License";
            lblDescription.Font = new Font("Microsoft Sans Serif", 10F);
            lblDescription.ForeColor = Color.White;
            lblDescription.AutoSize = true;
            
            // Links
            linkHap.Text = "HAP Codec Documentation";
            linkHap.Font = new Font("Microsoft Sans Serif", 10F);
            linkHap.LinkColor = Color.LightBlue;
            linkHap.ActiveLinkColor = Color.White;
            linkHap.AutoSize = true;
            // Handlers are attached here and nowhere else, so InitializeControls must run only
            // once or each click would fire its handler repeatedly.
            linkHap.Click += LinkHap_Click;
            
            linkFFmpeg.Text = "FFmpeg Website";
            linkFFmpeg.Font = new Font("Microsoft Sans Serif", 10F);
            linkFFmpeg.LinkColor = Color.LightBlue;
            linkFFmpeg.ActiveLinkColor = Color.White;
            linkFFmpeg.AutoSize = true;
            linkFFmpeg.Click += LinkFFmpeg_Click;

            linkWebsite.Text = "HAPster Documentation";
            linkWebsite.Font = new Font("Microsoft Sans Serif", 10F);
            linkWebsite.LinkColor = Color.LightBlue;
            linkWebsite.ActiveLinkColor = Color.White;
            linkWebsite.AutoSize = true;
            linkWebsite.Click += LinkWebsite_Click;
            
            // Close button
            btnClose.Text = "Close";
            btnClose.Size = new Size(100, 30);
            btnClose.BackColor = Color.FromArgb(58, 58, 58);
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.ForeColor = Color.White;
            btnClose.Click += BtnClose_Click;
        }
        
        private void LayoutControls()
        {
            // Controls go in one column at x = 20, and curY advances by each control's height plus
            // a gap; for example, after the title curY becomes 20 + title height + 15.
            int margin = 15;
            int curY = 20;
            int leftX = 20;
            
            // Title
            lblTitle.Location = new Point(leftX, curY);
            curY += lblTitle.Height + margin;
            
            // Description
            lblDescription.Location = new Point(leftX, curY);
            // A width cap of ClientSize.Width - 40 leaves 20 pixels on each side, and height 0
            // means no height limit, so long text wraps downward; the cap is set before the height
            // is read, so the wrapped height is what moves curY.
            lblDescription.MaximumSize = new Size(ClientSize.Width - 40, 0);
            curY += lblDescription.Height + margin * 2;
            
            // Links section
            Label lblLinks = new Label();
            lblLinks.Text = "Useful Links:";
            lblLinks.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            lblLinks.ForeColor = Color.White;
            lblLinks.AutoSize = true;
            lblLinks.Location = new Point(leftX, curY);
            Controls.Add(lblLinks);
            // margin / 2 is integer division, so 15 / 2 gives a gap of 7, tighter than the gaps
            // between the other rows.
            curY += lblLinks.Height + margin / 2;
            
            // HAP Link
            linkHap.Location = new Point(leftX, curY);
            curY += linkHap.Height + margin;
            
            // FFmpeg Link
            linkFFmpeg.Location = new Point(leftX, curY);
            curY += linkFFmpeg.Height + margin;

            // Doc Link
            linkWebsite.Location = new Point(leftX, curY);
            // The close button ignores curY: it is centred horizontally and kept 15 pixels above
            // the bottom of the client area, so its position depends only on the form size.
            curY += linkWebsite.Height + margin * 2;
            
            // Close button
            btnClose.Location = new Point(
                (ClientSize.Width - btnClose.Width) / 2,
                ClientSize.Height - btnClose.Height - margin
            );
        }
        
        private void LinkHap_Click(object sender, EventArgs e)
        {
            try
            {
                // If starting the address fails, the exception is caught and shown in a message
                // box instead of escaping the click handler.
                System.Diagnostics.Process.Start("https://github.com/Vidvox/hap");
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error opening link: {ex.Message}", "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LinkFFmpeg_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://ffmpeg.org/");
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error opening link: {ex.Message}", "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        private void LinkWebsite_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://visuallynx.be/hapster");
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error opening link: {ex.Message}", "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Closes this form; if it was opened with ShowDialog, that call returns.
            this.Close();
        }
    }
}
