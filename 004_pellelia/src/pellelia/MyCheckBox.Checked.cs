using System;
using System.Drawing;

namespace pellelia
{
	public partial class MyCheckBox
	{
		public bool Checked
		{
			get { return IsChecked; }
			set { IsChecked = value; }
		}

		/// <summary>
		/// Raised with the new value when a click changes the box, like OnCheckChanged.
		/// </summary>
		public event Action<bool> CheckedChanged
		{
			add { OnCheckChanged += value; }
			remove { OnCheckChanged -= value; }
		}

		public Color BorderColor { get; set; }
		public Image TrueImgBg { get; set; }
		public Image FalseImgBg { get; set; }
		public bool IsFlat { get; set; }
		public ContentAlignment TextAlign { get; set; }
	}
}
