/*
 * A picture box that acts as an image-only play button, showing normal, hovered or pressed artwork
 * as the mouse moves and raising Play_Click when clicked. The isMouseDown flag, set on press and
 * cleared on release or leave, keeps a mouse-enter from replacing the pressed image with the hover
 * image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public class PlayBox:PictureBox
{
	public PlayBox()
	{
		try
		{
			Image = ImageResourceManager.GetImage("btn_playing_86x86_n");
			// A square of 86 scaled pixels, matching the 86x86 artwork.
			this.Size = new System.Drawing.Size((int)(DPIAware.DpiRate()*86), (int)(DPIAware.DpiRate()*86));
          
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PlayBox_MouseDown);
            this.MouseEnter += new System.EventHandler(this.PlayBox_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.PlayBox_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PlayBox_MouseUp);
            this.Click += new System.EventHandler(this.PlayBox_Click);

			isMouseDown = false;
		}
		catch
		{
			Dispose(true);
			throw;
		}
	}
    
    private void PlayBox_MouseDown(object o, MouseEventArgs e)
    {
    	isMouseDown = true;
        Image = ImageResourceManager.GetImage("btn_playing_86x86_p");
    }
        
    private void PlayBox_MouseEnter(object o, EventArgs e)
    {
    	// While the button is held, the pressed image stays.
    	if(isMouseDown == false)
		{	    	
        	Image = ImageResourceManager.GetImage("btn_playing_86x86_h");
        }
    }

    private void PlayBox_MouseLeave(object o, EventArgs e)
    {
    	// Leaving clears the press, so coming back shows the hover image again.
    	isMouseDown = false;
        Image = ImageResourceManager.GetImage("btn_playing_86x86_n");
    }

    private void PlayBox_MouseUp(object o, MouseEventArgs e)
    {
    	isMouseDown = false;
        Image = ImageResourceManager.GetImage("btn_playing_86x86_n");
    }
    
    private void PlayBox_Click(object o, EventArgs e)
    {    	
		// Nothing happens unless a handler is assigned.
		if(Play_Click != null)
		{
			Play_Click();
		}
    }

    public Action Play_Click;
    private bool isMouseDown;
}
