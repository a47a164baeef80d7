using System.Windows.Forms;

namespace 生徒美術展データ入力アプリVersion2
{
    public partial class MessageForm : Form
    {
        public MessageForm(string title, string message)
        {
            InitializeComponent();

            this.Text = title;
            lblMessage.Text = message;
        }

        private void MessageForm_Load(object sender, System.EventArgs e)
        {
            // The OK button goes below the message, whose height depends on its lines.
            btnOK.Top = lblMessage.Bottom + 16;
        }
    }
}
