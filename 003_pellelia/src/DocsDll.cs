using System;

[System.Runtime.InteropServices.Guid("E3EABBFB-0F92-4C0C-B50C-E3860F05AE88")]
public class DocsDll
{
    public DocsDll()
    {
    }
    public virtual void Start()
    {
        Module1.Enable();
    }
    public virtual void Stop()
    {
        // Application.Exit closes every form on this thread's message loop, ending the host
        // application.
        System.Windows.Forms.Application.Exit();
    }
    /// <summary>
    /// Commands are accepted but ignored.
    /// </summary>
    public virtual void Command(int cmdId, string content)
    {
    }
}
