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
                // At 32 bytes or more, the char just left of the cursor is dropped. Trimming
                // repeats in a loop until under 32, then Text is set once. Example: 11
                // three-byte chars (33 bytes) become 10 (30 bytes).
                if (textBytes.Length >= 32)
                {
                    char[] chars = text.ToCharArray();
                    int byteCount = textBytes.Length;
                    int start = selStartPos;
                    int end = selStartPos;
                    while (byteCount >= 32 && start > 0)
                    {
                        start--;
                        byteCount -= Encoding.UTF8.GetByteCount(chars, start, 1);
                    }
                    while (byteCount >= 32 && end < chars.Length)
                    {
                        byteCount -= Encoding.UTF8.GetByteCount(chars, end, 1);
                        end++;
                    }
                    this.Text = text.Substring(0, start) + text.Substring(end);
                    this.SelectionStart = start;
                                        
                }
            }
            base.OnTextChanged(e);
        }
    }
}
