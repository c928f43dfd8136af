/*
 * Builds the account pages as fixed-layout WinForms panels. AccountPanel places a title, a
 * Previous button and a next button, and gives subclasses helpers that put labels, text boxes and
 * check boxes at 96-DPI positions multiplied by DPIAware.DpiRate. Every field and box those
 * helpers add sends its change event to Check, which runs the subclass's Ready and sets the next
 * button's Enabled from the result. SignInPanel and SignUpPanel supply the fields and the Ready
 * rule, and expose read-only views of the input for whoever handles Next_Click.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace pellelia
{
    /// <summary>
    /// SetupForm's pages for an account: its controls are laid out at 96-DPI positions scaled like
    /// the other panels, and the button to go on is enabled only while the fields pass Ready.
    /// </summary>
    public abstract class AccountPanel : Panel
    {
        /// <summary>
        /// Set by the owner after construction; both may stay null, because the click handlers test
        /// them before calling.
        /// </summary>
        public Action Back_Click;
        public Action Next_Click;

        protected CMyButton btn_Next = new CMyButton();

        /// <summary>
        /// Ready is not called here, and no change event fires while subclasses build their fields,
        /// so the next button stays disabled until the user's first edit makes Ready true.
        /// </summary>
        protected AccountPanel(string title, string next)
        {
            BackColor = MyColor.BackColor;
            Size = new Size(Dpi(730), Dpi(500));
            AddLabel(title, 30, 30, 670).Font = MyFont.Bold(14F);
            CMyButton back = new CMyButton();
            back.Text = LocalizedText.Previous;
            back.Bounds = new Rectangle(Dpi(430), Dpi(452), Dpi(120), Dpi(28));
            back.OnClickedEvent += delegate { if (Back_Click != null) Back_Click(); };
            Controls.Add(back);
            btn_Next.Text = next;
            btn_Next.Bounds = new Rectangle(Dpi(580), Dpi(452), Dpi(120), Dpi(28));
            btn_Next.Enabled = false;
            // Ready is asked again at click time, so Next_Click is raised only if the input still
            // passes, whatever the button's Enabled state was.
            btn_Next.OnClickedEvent += delegate { if (Ready() && Next_Click != null) Next_Click(); };
            Controls.Add(btn_Next);
        }

        protected abstract bool Ready();

        /// <summary>Empties the fields and the boxes, as on a first start.</summary>
        public void Clear()
        {
            // Setting Text and Checked raises TextChanged and CheckedChanged, so Check runs and
            // the next button is disabled again. Only these two control types are reset, so a
            // combo box keeps its selection.
            foreach (Control control in Controls)
                if (control is TextBox)
                    control.Text = "";
                else if (control is CheckBox)
                    ((CheckBox)control).Checked = false;
        }

        /// <summary>
        /// Has the EventHandler signature so one method can serve TextChanged, CheckedChanged and
        /// SelectedIndexChanged alike.
        /// </summary>
        protected void Check(object sender, EventArgs e)
        {
            btn_Next.Enabled = Ready();
        }

        /// <summary>
        /// The product is truncated toward zero: at a rate of 1.25, Dpi(730) gives 912 from 912.5.
        /// </summary>
        protected static int Dpi(int value)
        {
            return (int)(value * DPIAware.DpiRate());
        }

        /// <summary>
        /// The height is always 22 at 96 DPI; the label is returned so callers can change its font
        /// or colour.
        /// </summary>
        protected Label AddLabel(string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Text = text;
            label.Font = MyFont.SemiBold();
            label.ForeColor = MyColor.Black;
            label.Bounds = new Rectangle(Dpi(x), Dpi(y), Dpi(width), Dpi(22));
            Controls.Add(label);
            return label;
        }

        /// <summary>A labelled text box: the label at (x, y), the box under it.</summary>
        protected TextBox AddField(string label, int x, int y, bool password)
        {
            // The box starts 24 below the label: for y = 100 the label covers 100 to 122 and the
            // box covers 124 to 148, before scaling.
            AddLabel(label, x, y, 300);
            TextBox box = new TextBox();
            box.Font = MyFont.SemiBold();
            box.UseSystemPasswordChar = password;
            box.Bounds = new Rectangle(Dpi(x), Dpi(y + 24), Dpi(300), Dpi(24));
            box.TextChanged += Check;
            Controls.Add(box);
            return box;
        }

        protected CheckBox AddCheckBox(string text, int y)
        {
            CheckBox box = new CheckBox();
            box.Text = text;
            box.Font = MyFont.Regular();
            box.ForeColor = MyColor.Black;
            // Every check box uses the same left edge and full width, so callers give only the
            // row.
            box.Bounds = new Rectangle(Dpi(30), Dpi(y), Dpi(670), Dpi(22));
            box.CheckedChanged += Check;
            Controls.Add(box);
            return box;
        }
    }

    /// <summary>
    /// The Alririo ID (e-mail) and password that AsyncOperations.Login takes.
    /// </summary>
    public class SignInPanel : AccountPanel
    {
        private TextBox tbx_Email;
        private TextBox tbx_Password;

        public SignInPanel()
            : base(LocalizedText.PWChangedTitle, LocalizedText.Signin)
        {
            tbx_Email = AddField(LocalizedText.Email, 30, 100, false);
            tbx_Password = AddField(LocalizedText.Password, 30, 170, true);
        }

        public string Email
        {
            get { return tbx_Email.Text; }
            set { tbx_Email.Text = value; }
        }

        public string Password
        {
            get { return tbx_Password.Text; }
            set { tbx_Password.Text = value; }
        }

        protected override bool Ready()
        {
            // The e-mail is trimmed so blanks alone do not count, but the password is not, so a
            // password of spaces passes.
            return tbx_Email.Text.Trim().Length > 0 && tbx_Password.Text.Length > 0;
        }
    }

    /// <summary>
    /// What AsyncOperations.Register takes: the e-mail that becomes the Alririo ID, a password of
    /// eight characters at least, typed twice alike, the names and the country; the product news and
    /// product registration choices; and the terms, which must be agreed to.
    /// </summary>
    public class SignUpPanel : AccountPanel
    {
        private TextBox tbx_FirstName;
        private TextBox tbx_LastName;
        private TextBox tbx_Email;
        private TextBox tbx_Password;
        private TextBox tbx_Confirm;
        private PictureBox pbx_Strength = new PictureBox();
        private Label lbl_Identical;
        private ComboBox cbx_Country = new ComboBox();
        private CheckBox cbx_Contact;
        private CheckBox cbx_WithProduct;
        private CheckBox cbx_Eula;

        public SignUpPanel()
            : base(LocalizedText.NewToAlririoCloud, LocalizedText.Signup)
        {
            AddLabel(LocalizedText.SignUpDescription, 30, 62, 670).Font = MyFont.Regular();
            tbx_FirstName = AddField(LocalizedText.FirstName, 30, 95, false);
            tbx_LastName = AddField(LocalizedText.LastName, 380, 95, false);
            tbx_Email = AddField(LocalizedText.Email, 30, 150, false);
            AddLabel(LocalizedText.Courtry, 380, 150, 300);
            tbx_Password = AddField(LocalizedText.Password + " " + LocalizedText.EightChars, 30, 205, true);
            tbx_Confirm = AddField(LocalizedText.ConfirmPassword, 380, 205, true);
            pbx_Strength.Bounds = new Rectangle(Dpi(30), Dpi(255), Dpi(300), Dpi(6));
            pbx_Strength.SizeMode = PictureBoxSizeMode.StretchImage;
            Controls.Add(pbx_Strength);
            lbl_Identical = AddLabel(LocalizedText.PasswordIdentical, 380, 255, 300);
            lbl_Identical.ForeColor = Color.Red;
            lbl_Identical.Visible = false;

            cbx_Country.DropDownStyle = ComboBoxStyle.DropDownList;
            cbx_Country.Bounds = new Rectangle(Dpi(380), Dpi(174), Dpi(300), Dpi(24));
            cbx_Country.DisplayMember = "EnglishName";
            // Several specific cultures share one region, such as en-US and es-US, so regions are
            // grouped by two-letter code and the first of each is kept before sorting by English
            // name.
            cbx_Country.Items.AddRange(CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Select(c => new RegionInfo(c.Name)).GroupBy(r => r.TwoLetterISORegionName)
                .Select(g => g.First()).OrderBy(r => r.EnglishName).ToArray());
            // Preselects the user's current region, or leaves nothing selected if the list has
            // none, in which case Ready stays false until a country is picked. It is set before
            // SelectedIndexChanged is wired, so Check does not run here.
            cbx_Country.SelectedItem = cbx_Country.Items.Cast<RegionInfo>()
                .FirstOrDefault(r => r.TwoLetterISORegionName == RegionInfo.CurrentRegion.TwoLetterISORegionName);
            cbx_Country.SelectedIndexChanged += Check;
            Controls.Add(cbx_Country);

            cbx_Contact = AddCheckBox(LocalizedText.SignUpContactAgree, 300);
            cbx_WithProduct = AddCheckBox(LocalizedText.SignUpWithProduct, 330);
            // Shown only for the group brand; WithProduct reads false while the box is hidden,
            // even if it is checked.
            cbx_WithProduct.Visible = UtilFuncs.IsAlririoGroupBrand;
            cbx_Eula = AddCheckBox(LocalizedText.SignUpEulaAgree, 360);
        }

        public string FirstName { get { return tbx_FirstName.Text.Trim(); } }
        public string LastName { get { return tbx_LastName.Text.Trim(); } }
        public string Email { get { return tbx_Email.Text.Trim(); } }
        public string Password { get { return tbx_Password.Text; } }
        /// <summary>
        /// Casts the selection without a null test, so read it only after Ready has passed, since
        /// Ready requires a selected country.
        /// </summary>
        public string CountryCode { get { return ((RegionInfo)cbx_Country.SelectedItem).TwoLetterISORegionName; } }
        public bool ContactAgree { get { return cbx_Contact.Checked; } }
        public bool WithProduct { get { return cbx_WithProduct.Visible && cbx_WithProduct.Checked; } }

        protected override bool Ready()
        {
            // Ready also refreshes the strength bar and the mismatch label, which is why it runs
            // on every change.
            pbx_Strength.Image = UtilFuncs.GetPasswordStrengthColor(tbx_Password.Text);
            // The mismatch label shows only once something is typed in the confirm box: "abcdefgh"
            // against "abcdefg" shows it and makes Ready false.
            lbl_Identical.Visible = tbx_Confirm.Text.Length > 0 && tbx_Confirm.Text != tbx_Password.Text;
            // Names and e-mail are trimmed by their properties, so blanks fail. The password needs
            // eight characters untrimmed, the confirm text must match it exactly, and the terms
            // box must be checked, while the contact box is optional.
            return FirstName.Length > 0 && LastName.Length > 0 && Email.Length > 0 && cbx_Country.SelectedItem != null
                && tbx_Password.Text.Length >= 8 && tbx_Confirm.Text == tbx_Password.Text && cbx_Eula.Checked;
        }
    }
}
