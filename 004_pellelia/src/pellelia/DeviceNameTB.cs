using System;
using System.Text;
using System.Windows.Forms;

namespace pellelia
{
	public class DeviceNameTB:TextBox
	{
        public DeviceNameTB() : base()
        {
        }

        protected override void OnTextChanged(EventArgs e)
        {
            int selStartPos = SelectionStart;

            // At most 3 UTF-8 bytes per UTF-16 char, so 8 chars stay within 24 bytes and need no
            // check.
            if (TextLength > 8)
            {                                
                string text = Text;
                byte[] textBytes = Encoding.UTF8.GetBytes(text);                
                // At 32 bytes or more, the char just left of the cursor is dropped. Setting Text
                // re-enters this handler, so trimming repeats until under 32. Example: 11
                // three-byte chars (33 bytes) become 10 (30 bytes).
                if (textBytes.Length >= 32)
                {
                    if(selStartPos == 0)
                    {
                        this.Text = text.Substring(1);
                        this.SelectionStart = 0;
                    }
                    else
                    {
                        int backCursorPos = selStartPos - 1;                        
                        this.Text = text.Substring(0, backCursorPos) + text.Substring(selStartPos);
                        this.SelectionStart = backCursorPos;
                    }
                                        
                }
            }
            base.OnTextChanged(e);
        }
    }
}
