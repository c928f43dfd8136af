/*
 * Shows a tutorial step with two mutually exclusive boxes, one to turn the feature on and one to
 * decline it. Each box's EnableChanged handler sets the other box to Normal, shows or hides the
 * green hint label and re-checks Next. Clicking a label sets its box to Enable, which runs the
 * same handler. IsEnabled gives the choice only once mClickNext is set.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace pellelia
{
    public partial class PicStreamTutorialPanel : BaseTutorialPanel
    {
		public PicStreamTutorialPanel()
		{
			try
			{
				InitializeComponent();

				lbl_Title.Text = LocalizedText.PicStreamTutorialTitle;
				llb_Description.Text = LocalizedText.PicStreamTutorialDescription;

				// Centres the box plus the widest label: with Width 730, box 18 and widest label
				// 300, x = (730 - 18 - 300) / 2 = 206, and the second row reuses that x.
				cbx_EnablePicStream.Location = new Point((this.Width - cbx_EnablePicStream.Width - Math.Max(lbl_EnablePicStream.Width, lbl_DisablePicStream.Width)) / 2, cbx_EnablePicStream.Top);
				lbl_EnablePicStream.Location = new Point(cbx_EnablePicStream.Right, cbx_EnablePicStream.Top);
			
				cbx_DisablePicStream.Location = new Point(cbx_EnablePicStream.Left, cbx_DisablePicStream.Top);
				lbl_DisablePicStream.Location = new Point(cbx_DisablePicStream.Right, cbx_DisablePicStream.Top);

				lbl_EnableLater.Location = new Point(lbl_DisablePicStream.Left, cbx_DisablePicStream.Bottom);

				Reset();
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		public void Reset()
		{
			// When the enable box was not already Enable, this fires its handler, which hides the
			// hint label; setting the other box to Normal fires nothing.
			cbx_EnablePicStream.State = ComboBoxState.Enable;
			cbx_DisablePicStream.State = ComboBoxState.Normal;

			mClickNext = false;
			ValidateChoice();

		}
		public bool IsEnabled
		{
			get
			{
				if (mClickNext)
					return cbx_EnablePicStream.State == ComboBoxState.Enable;
				else
					return false;
			}
		}

		void cbx_EnablePicStream_EnableChanged(bool enabled)
		{
			if (enabled)
			{
				cbx_DisablePicStream.State = ComboBoxState.Normal;
				lbl_EnableLater.Visible = false;
			}
			ValidateChoice();
		}

		void lbl_EnablePicStream_Click(object sender, EventArgs e)
		{
			cbx_EnablePicStream.State = ComboBoxState.Enable;
			lbl_EnableLater.Visible = false;
		}

		void cbx_DisablePicStream_EnableChanged(bool enabled)
		{
			if (enabled)
			{
				// Setting Normal raises no callback, so the two handlers never call each other in
				// a loop.
				cbx_EnablePicStream.State = ComboBoxState.Normal;
				lbl_EnableLater.Visible = true;
			}
			ValidateChoice();
		}

		void lbl_DisablePicStream_Click(object sender, EventArgs e)
		{
			cbx_DisablePicStream.State = ComboBoxState.Enable;
			lbl_EnableLater.Visible = true;
		}

		void ValidateChoice()
		{
			// Next is usable as soon as either box is in the Enable state.
			btn_Next.Enabled = ((cbx_EnablePicStream.State == ComboBoxState.Enable) ||
				(cbx_DisablePicStream.State == ComboBoxState.Enable));
		}
    }
}
