/*
 * A TreeView that cuts flicker by turning on double-buffered painting when it is built and by
 * skipping the background erase before each repaint.
 */
using System.Windows.Forms;

namespace LocalDevice.Common
{
    /// <summary>
    /// A treeview with double buffered grpaphics
    /// </summary>
    public class MyTreeView : TreeView
    {
        public MyTreeView()
        {
            bool IsUtils = false;

            try
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

                IsUtils = true;
            }
            finally
            {
                // IsUtils turns true only after all three style calls succeed, so if any of them
                // throws, the control is disposed before the exception leaves the constructor.
                if (!IsUtils)
                {
                    Dispose(true);
                }
            }
        }


        protected override void WndProc(ref Message m)
        {
            if (m.Msg != 0x14) // block WM_ERASEBKGND
                base.WndProc(ref m);
        }
    }
}
