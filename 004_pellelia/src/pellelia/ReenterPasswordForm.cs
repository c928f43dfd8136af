/*
 * Asks for the password again and passes it to ReenterPassword when the button is pressed. The
 * button is enabled only while the box holds text, and both the button and the close icon close
 * the form.
 */
using System;

namespace pellelia
{
    public partial class ReenterPasswordForm : RefreshForm
    {
        public Action<string> ReenterPassword;

        public ReenterPasswordForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The callback gets the text before Close runs, so it can still read it while the form is
        /// open; the close icon closes without calling it.
        /// </summary>
        private void btn_RegisterProduct_Click()
        {
            if (ReenterPassword != null)
                ReenterPassword(tbx_Password.Text);
            Close();
        }

        private void pbx_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pbx_Close_MouseHover(object sender, EventArgs e)
        {
            pbx_Close.BackgroundImage = ImageResourceManager.GetImage("send_feedback_close_h");
        }

        private void pbx_Close_MouseLeave(object sender, EventArgs e)
        {
            pbx_Close.BackgroundImage = ImageResourceManager.GetImage("send_feedback_close_n");
        }

        private void tbx_Password_TextChanged(object sender, EventArgs e)
        {
            if (tbx_Password.Text.Length != 0)
                btn_RegisterProduct.Enabled = true;
            else
                btn_RegisterProduct.Enabled = false;
        }
    }
}
