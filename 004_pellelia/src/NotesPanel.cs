/*
 * SetContents picks the label text from the note type and then resizes the panel around the label.
 * It must therefore run after each change of type and before the panel is shown.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The note a CSyncItem shows under its info icon: one text per NoteType on a bordered panel,
/// sized to the text.
/// </summary>
public class NotesPanel : Panel
{
    private Label mText;

    public NotesPanel()
    {
        mText = new Label();
        mText.AutoSize = true;
        // Width is capped at 300 scaled pixels and height 0 means no limit, so long texts wrap and
        // the label grows downward.
        mText.MaximumSize = new Size((int)(DPIAware.DpiRate() * 300), 0);
        mText.Font = MyFont.Regular(9.0f);
        mText.ForeColor = MyColor.Black;
        mText.Location = new Point((int)(DPIAware.DpiRate() * 8), (int)(DPIAware.DpiRate() * 8));
        BackColor = Color.White;
        BorderStyle = BorderStyle.FixedSingle;
        Controls.Add(mText);
    }

    public void SetContents(NoteType type)
    {
        switch (type)
        {
            case NoteType.CloudPC:
                mText.Text = LocalizedText.DescWhatsCloudPC;
                break;
            case NoteType.IOAC:
                mText.Text = LocalizedText.InCompatibleIOAC;
                break;
            case NoteType.DocSNG:
            case NoteType.Alert:
                mText.Text = LocalizedText.DocsDiableDescription;
                break;
            case NoteType.NotActivated:
                mText.Text = LocalizedText.BalloonActivateAddInDescription;
                break;
            case NoteType.RemoteFile:
                mText.Text = LocalizedText.WhatsRemoteFiles;
                break;
            // Any other type, None included, clears the text.
            default:
                mText.Text = string.Empty;
                break;
        }
        int margin = (int)(DPIAware.DpiRate() * 8);
        // The padding equals the label's inset on each side. At a DPI rate of 1.5 the margin is
        // 12, so a 450 by 60 label gives a 474 by 84 panel.
        Size = new Size(mText.PreferredSize.Width + margin * 2, mText.PreferredSize.Height + margin * 2);
    }
}
