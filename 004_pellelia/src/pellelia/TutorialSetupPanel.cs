/*
 * Shows a setup step offering Express or Customize as two mutually exclusive boxes, with the
 * Previous button hidden. Each box's handler sets the other to Normal and re-checks Next, and
 * clicking either label selects its box.
 */
using System;
using System.Windows.Forms;

namespace pellelia
{
    public partial class TutorialSetupPanel : BaseTutorialPanel
    {
		public TutorialSetupPanel()
		{
			try
			{
				InitializeComponent();
				
				btn_Previous.Visible = false;
				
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
			cbx_Express.State = ComboBoxState.Enable;
			cbx_Customize.State = ComboBoxState.Normal;
		}

		public bool IsExpressSetup
		{
			get
			{
				// Until mClickNext is set this reports Express, which Reset selects by default.
				if (mClickNext)
					return cbx_Express.State == ComboBoxState.Enable;
				else
					return true;
			}
		}

		void cbx_Express_EnableChanged(bool enabled)
		{
			if (enabled)
			{
				cbx_Customize.State = ComboBoxState.Normal;
			}
			ValidateChoice();
		}

		void lbl_Express_Click(object sender, EventArgs e)
		{
			cbx_Express.State = ComboBoxState.Enable;
		}

		void cbx_Customize_EnableChanged(bool enabled)
		{
			if (enabled)
			{
				cbx_Express.State = ComboBoxState.Normal;
			}
			ValidateChoice();
		}

		void lbl_Customize_Click(object sender, EventArgs e)
		{
			cbx_Customize.State = ComboBoxState.Enable;
		}

		void ValidateChoice()
		{
			// Customize also counts as a choice while it is in the Disable state.
			btn_Next.Enabled = ((cbx_Express.State == ComboBoxState.Enable) ||
				(cbx_Customize.State == ComboBoxState.Enable || cbx_Customize.State == ComboBoxState.Disable));
		}
    }
}
