using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace pellelia
{
    /// <summary>
    /// The borderless forms that draw one resource image as their whole window (the layered
    /// windows of the Windows build): the form takes the image's size and shows it as its
    /// background.
    /// </summary>
    internal static class LayeredForm
    {
        internal static void SetBitmap(Form form, string imageName)
        {
            Image image = ImageResourceManager.GetImage(imageName);
            if (image == null)
            {
                Logger.Instance.WriteLine(Logger.Category.ERR, "SetBitmap: no image " + imageName);
                return;
            }
            form.BackgroundImageLayout = ImageLayout.Stretch;
            form.BackgroundImage = image;
            // The window is at least as large as its picture; a smaller picture is stretched
            // over the size the form was designed with.
            if (form.Width < image.Width || form.Height < image.Height)
            {
                form.Size = image.Size;
            }
        }
    }

    public partial class AlphaBGForm
    {
        public void SetBitmap(string imageName)
        {
            LayeredForm.SetBitmap(this, imageName);
        }

        public void panel1_MouseUp(object o, MouseEventArgs e)
        {
            mIsMouseDown = false;
        }
    }

    public partial class DialogMask
    {
        public void SetBitmap(string imageName)
        {
            LayeredForm.SetBitmap(this, imageName);
        }
    }

    public partial class TranslucentDialog
    {
        public void SetBitmap(string imageName)
        {
            LayeredForm.SetBitmap(this, imageName);
        }
    }

    public partial class CMyMessageBox
    {
        public void SetBitmap(string imageName)
        {
            LayeredForm.SetBitmap(this, imageName);
        }

        /// <summary>
        /// Draws the box for its dialog type, fills the control window with the title, message and
        /// icon (the waiting icon turns), then shows it and blocks until a button closes it.
        /// </summary>
        public void ShowDialogBox(string szMsg, string szTitle, DlgIconType type, DialogType dtype, Form owner)
        {
            this.mOwner = owner;
            this.m_szBitmapPath = (dtype == DialogType.mid) ? "dialog_bg_mid" : "dialog_bg";
            this.SetBitmap(this.m_szBitmapPath);
            if (owner != null && owner.Visible)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point(owner.Left + (owner.Width - this.Width) / 2, owner.Top + (owner.Height - this.Height) / 2);
            }
            else
            {
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point(area.Left + (area.Width - this.Width) / 2, area.Top + (area.Height - this.Height) / 2);
            }
            this.controlwindow.SetTitle(szTitle);
            this.controlwindow.SetMsg(szMsg);
            List<Image> icons = new List<Image>();
            if (type == DlgIconType.wait)
            {
                for (int i = 1; i <= 8; i++)
                {
                    icons.Add(ImageResourceManager.GetImage("icon_processing0" + i));
                }
            }
            else
            {
                icons.Add(ImageResourceManager.GetImage("ic_dialog_" + type));
            }
            this.controlwindow.SetIcon(icons);
            this.StartControlWindow(dtype);
        }
    }
}
