/*
 * Draws a small clickable box whose background image follows a five-value state. Hovering and
 * leaving switch between Normal and Hover, a click moves it to Enable, and Disable and View ignore
 * the mouse. Panels set State directly and listen on EnableChanged to keep pairs of boxes mutually
 * exclusive.
 */
using System;
using System.Windows.Forms;

namespace pellelia
{
	public enum ComboBoxState
	{
		Normal,
		Hover,
		Enable,
		Disable,
		View,
	}

    public partial class MyComboBox : UserControl
    {
		public MyComboBox()
		{
			try
			{
				InitializeComponent();
				this.MouseLeave += OnMouseLeave;
				this.Click += OnClick;
				this.MouseHover += OnMouseHover;
				// mState already starts at Normal, the enum's default value, so the State setter
				// would skip; ChangeState is called directly so the first image is loaded.
				ChangeState(ComboBoxState.Normal);
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		/// <summary>
		/// Invoked only with true, and only when the State setter moves the value to Enable from
		/// another state.
		/// </summary>
		public Action<bool> EnableChanged;
        ComboBoxState mState;
		public ComboBoxState State
		{
			get
			{
				return mState;
			}
			set
			{
				if (mState != value)
				{
					ChangeState(value);
					if (value == ComboBoxState.Enable && EnableChanged != null)
					{
						EnableChanged(true);
					}
				}
			}
		}

		void OnMouseHover(object sender, EventArgs e)
		{
			switch(mState)
			{
			case ComboBoxState.Enable:
			case ComboBoxState.Disable:
			case ComboBoxState.View:
				break;

			default:
				ChangeState(ComboBoxState.Hover);
				break;
			}
		}

		void OnMouseLeave(object sender, EventArgs e)
		{
			switch (mState)
			{
			case ComboBoxState.Enable:
			case ComboBoxState.Disable:
			case ComboBoxState.View:
				break;

			default:
				ChangeState(ComboBoxState.Normal);
				break;
			}
		}

		void OnClick(object sender, EventArgs e)
		{
			switch (mState)
			{
			case ComboBoxState.Disable:
			case ComboBoxState.View:
				break;

			default:
				// This goes through the setter so listeners are told; clicking a box that is
				// already Enable changes nothing and raises no callback.
				State = ComboBoxState.Enable;
				break;
			}
		}

		/// <summary>
		/// Stores the state and swaps the image without raising EnableChanged.
		/// </summary>
		void ChangeState(ComboBoxState state)
		{
			mState = state;
			switch (state)
			{
			case ComboBoxState.Normal:
				BackgroundImage = ImageResourceManager.GetImage("btn_select_n");
				break;

			case ComboBoxState.Hover:
				BackgroundImage = ImageResourceManager.GetImage("btn_select_h");
				break;

			case ComboBoxState.Enable:
				BackgroundImage = ImageResourceManager.GetImage("btn_select_f");
				break;

			case ComboBoxState.Disable:
				BackgroundImage = ImageResourceManager.GetImage("btn_select_d");
				break;

			case ComboBoxState.View:
				BackgroundImage = ImageResourceManager.GetImage("btn_select_p");
				break;
			}
		}
    }
}
