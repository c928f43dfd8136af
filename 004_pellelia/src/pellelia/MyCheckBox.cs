/*
 * An 18x18 user control that acts as a checkbox and draws itself by swapping its stretched
 * background image. A private six-value state joins checked or unchecked with normal, hover or
 * disabled. Each write through State stores the value and loads the matching image from
 * ImageResourceManager.GetImage. Clicks toggle between the two normal states and pass the new
 * value to OnCheckChanged. Hover and focus move a normal state to hover, and leave or lost focus
 * move it back. Setting Enabled reapplies IsChecked, so the normal or disabled variant is chosen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pellelia
{
	public partial class MyCheckBox : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Called only from user clicks, with the new checked value; setting IsChecked in code does
		/// not call it.
		/// </summary>
		public  System.Action<bool> OnCheckChanged;
		
		/// <summary>
		/// Backing field for State; write it through State so the background image stays in step.
		/// </summary>
		private MyCheckBox.CheckedBoxState mState;
		
		private System.ComponentModel.Container components = null;
		
		
		public MyCheckBox()
		{
			// If InitializeComponent or the first State write throws, the finally block disposes
			// the partly built control before the exception propagates.
			bool initialized = false;
			try {
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				this.State = (MyCheckBox.CheckedBoxState.UnChecked_Normal);
				initialized = true;
			} finally {
				if (!initialized) {
					base.Dispose(true);
				}
			}
		}
		
		public bool IsChecked
		{
			get
			{
				// Hover and disabled variants count too, so the checked value survives hovering
				// and disabling.
				if (State == (MyCheckBox.CheckedBoxState.Checked_Normal) || State == (MyCheckBox.CheckedBoxState.Checked_Hover) || State == (MyCheckBox.CheckedBoxState.Checked_Disable)) {
					return true;
				} else if (State == (MyCheckBox.CheckedBoxState.UnChecked_Normal) || State == (MyCheckBox.CheckedBoxState.UnChecked_Hover) || State == (MyCheckBox.CheckedBoxState.UnChecked_Disable)) {
					return false;
				}



				return false;
			}
			set
			{
				// Hover is not kept: setting true while hovering gives Checked_Normal.
				if (value == true) {
					if (this.Enabled == true) {
						this.State = (MyCheckBox.CheckedBoxState.Checked_Normal);
					} else {
						this.State = (MyCheckBox.CheckedBoxState.Checked_Disable);
					}
				} else {
                    if (this.Enabled == true)
                    {
                        this.State = (MyCheckBox.CheckedBoxState.UnChecked_Normal);
                    }
                    else
                    {
                        this.State = (MyCheckBox.CheckedBoxState.UnChecked_Disable);
                    }
				}
			}
		}
		
		public new bool Enabled
		{
			set
			{
                // The base value must change first, because the IsChecked setter reads Enabled to
                // choose the variant.
                base.Enabled = value;
                // Reassigning IsChecked picks the variant for the new Enabled value. For example,
                // Checked_Hover becomes Checked_Disable when disabled, then Checked_Normal when
                // enabled again. This member hides rather than overrides, so setting Enabled
                // through a Control reference skips this step.
                this.IsChecked = this.IsChecked;
			}
			get
			{
				return base.Enabled;
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void DisposeComponents()
		{
			if ((components != null)) {
				components.Dispose();
			}
		}
		
		#region 组件设计器生成的代码
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // MyCheckBox
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "MyCheckBox";
            this.Size = new System.Drawing.Size(18, 18);
            this.ResumeLayout(false);
            this.Click += new System.EventHandler(OnClick);
            this.GotFocus += new System.EventHandler(OnGotFocus);
            this.LostFocus += new System.EventHandler(OnLostFocus);
            this.MouseHover += new System.EventHandler(OnMouseHover);
            this.MouseLeave += new System.EventHandler(OnMouseLeave);
		}
		#endregion
		
		private void OnClick(System.Object sender, System.EventArgs e)
		{
			if (this.Enabled) {
				// Disabled states match neither branch, so they are never toggled here.
				if (State == (CheckedBoxState.Checked_Normal) || State == (CheckedBoxState.Checked_Hover)) {
					State = (CheckedBoxState.UnChecked_Normal);
                    if (OnCheckChanged != null)
                    {
                        OnCheckChanged(false);
                    }
				} else if ((State == (CheckedBoxState.UnChecked_Normal) || State == (CheckedBoxState.UnChecked_Hover))) {
					State = (CheckedBoxState.Checked_Normal);
					if (OnCheckChanged != null) {
						OnCheckChanged.Invoke(true);
					}
				}
			}
		}
		
		/// <summary>
		/// Keyboard focus reuses the hover logic, so a focused box shows the hover image.
		/// </summary>
		private void OnGotFocus(System.Object sender, System.EventArgs e)
		{
			if (this.Enabled) {
				OnMouseHover(sender, e);
			}
		}

        private void OnLostFocus(System.Object sender, System.EventArgs e)
        {
            if (this.Enabled)
            {
                OnMouseLeave(sender, e);
            }
        }
		
		/// <summary>
		/// Only normal states move to hover; hover and disabled states are left as they are.
		/// </summary>
		private void OnMouseHover(System.Object sender, System.EventArgs e)
		{
            if (this.Enabled)
            {
                if (State == CheckedBoxState.Checked_Normal)
                {
                    State = (CheckedBoxState.Checked_Hover);
                }
                else if (State == CheckedBoxState.UnChecked_Normal)
                {
                    State = (CheckedBoxState.UnChecked_Hover);
                }
            }
		}
		
		private void OnMouseLeave(System.Object sender, System.EventArgs e)
		{
            if (this.Enabled)
            {
                if (State == (CheckedBoxState.Checked_Hover))
                {
                    State = (CheckedBoxState.Checked_Normal);
                }
                else if (State == (CheckedBoxState.UnChecked_Hover))
                {
                    State = (CheckedBoxState.UnChecked_Normal);
                }
            }
		}
		
		/// <summary>
		/// Each of the six values maps to exactly one image in the State setter.
		/// </summary>
		private enum CheckedBoxState
		{
			
			UnChecked_Normal,
			
			UnChecked_Hover,
			
			UnChecked_Disable,
			
			Checked_Normal,
			
			Checked_Hover,
			
			Checked_Disable
		}

		private CheckedBoxState State
		{
			get
			{
				return mState;
			}
			set
			{
				mState = value;
				
				// GetImage may add a DPI suffix to these base names.
				if (value == (CheckedBoxState.Checked_Normal)) {
					this.BackgroundImage = ImageResourceManager.GetImage("btn_checkbox_p");
				} else if (value == (CheckedBoxState.Checked_Hover)) {
					this.BackgroundImage = ImageResourceManager.GetImage("btn_checkbox_ch");
				} else if (value == (CheckedBoxState.Checked_Disable)) {
					this.BackgroundImage = ImageResourceManager.GetImage("btn_checkbox_d");
				} else if (value == (CheckedBoxState.UnChecked_Normal)) {
					this.BackgroundImage = ImageResourceManager.GetImage("btn_checkbox_n");
				} else if (value == (CheckedBoxState.UnChecked_Hover)) {
					this.BackgroundImage = ImageResourceManager.GetImage("btn_checkbox_h");
				} else if (value == (CheckedBoxState.UnChecked_Disable)) {
					this.BackgroundImage = ImageResourceManager.GetImage("btn_checkbox_f");
				}
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				// The finally block makes base disposal run even if disposing components throws.
				try {
					DisposeComponents();
				} finally {
					base.Dispose(true);
				}
			} else {
                base.Dispose(false);
            }
		}
	}
}
