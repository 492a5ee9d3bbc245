using System;
using System.Drawing;
using System.Windows.Forms;

namespace HAPster
{
    /// <summary>
    /// Fixed-size dark dialog that Encode shows when some outputs already exist. Skip returns
    /// DialogResult.No, so those files are left alone and the rest are encoded. Cancel, Escape and
    /// the close box return DialogResult.Cancel, so nothing is encoded.
    /// </summary>
    public class ConflictDialog : Form
    {
        private Label lblMessage;
        private Button btnSkip;
        private Button btnCancel;

        public ConflictDialog()
        {
            // The controls must exist before any property set on them, as in InfoForm.
            InitializeComponent();
            this.Text = "Output Files Exist";
            this.Size = new Size(460, 180);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.BackColor = Color.FromArgb(30, 30, 30);
            this.ForeColor = Color.White;
            // Escape answers Cancel, the same as the button.
            this.CancelButton = btnCancel;

            InitializeControls();
            LayoutControls();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnSkip = new Button();
            this.btnCancel = new Button();

            this.SuspendLayout();

            this.Controls.AddRange(new Control[] {
                this.lblMessage,
                this.btnSkip,
                this.btnCancel
            });

            this.ResumeLayout(false);
        }

        private void InitializeControls()
        {
            // Message
            lblMessage.Text = "Some output files already exist. Skip those files and encode the rest, or cancel?";
            lblMessage.Font = new Font("Microsoft Sans Serif", 10F);
            lblMessage.ForeColor = Color.White;

            // Buttons: DialogResult closes the modal dialog with that answer.
            btnSkip.Text = "Skip";
            btnSkip.Size = new Size(100, 30);
            btnSkip.BackColor = Color.FromArgb(58, 58, 58);
            btnSkip.FlatStyle = FlatStyle.Flat;
            btnSkip.FlatAppearance.BorderSize = 0;
            btnSkip.ForeColor = Color.White;
            btnSkip.DialogResult = DialogResult.No;

            btnCancel.Text = "Cancel";
            btnCancel.Size = new Size(100, 30);
            btnCancel.BackColor = Color.FromArgb(58, 58, 58);
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.ForeColor = Color.White;
            btnCancel.DialogResult = DialogResult.Cancel;
        }

        private void LayoutControls()
        {
            int margin = 15;
            int leftX = 20;

            // The message wraps on two lines inside a 20-pixel margin on each side of the client
            // area.
            lblMessage.Size = new Size(ClientSize.Width - 40, 40);
            lblMessage.Location = new Point(leftX, 20);

            // Buttons side by side, centred at the bottom of the client area
            int buttonY = ClientSize.Height - btnSkip.Height - margin;
            int buttonsX = (ClientSize.Width - btnSkip.Width - margin - btnCancel.Width) / 2;
            btnSkip.Location = new Point(buttonsX, buttonY);
            btnCancel.Location = new Point(buttonsX + btnSkip.Width + margin, buttonY);
        }
    }
}
