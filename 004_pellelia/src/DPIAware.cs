/*
 * Works out display scaling for the UI. RealDpiRate reads the user's applied DPI from the registry
 * as a ratio to 96, and DpiRate snaps that ratio to 1.0, 1.5 or 2.0, stepping down when the
 * primary screen is too small for the chosen step. DpiRateForFont divides the real ratio by the
 * snapped one, so fonts take up whatever scaling the layout step does not cover. The snapped rate
 * and the per-axis device DPI are cached in static fields on first use.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;

public class DPIAware
{
    public DPIAware()
    {
    }

    public static double DpiRate()
    {
        // Zero marks "not yet computed". After the first pass mDPI is at least 1.0, so the value
        // stays fixed for the life of the process.
        if (mDPI != 0.0)
        {
            return mDPI;
        }
        mDPI = RealDpiRate();
        if (mDPI <= 1.0)
        {
            mDPI = 1.0;
        }
        else if (mDPI < 1.5)
        {
            mDPI = 1.0;
        }
        else if (mDPI < 2.0)
        {
            mDPI = 1.5;
        }
        else
        {
            mDPI = 2.0;
        }
        // Screen-size step-down: a 1.5 rate on a 1024x768 screen fails the 1137x852 check and
        // drops to 1.0, and a 2.0 rate on 1280x1024 falls to 1.5.
        Rectangle bounds = Screen.PrimaryScreen.Bounds;
        int width = bounds.Width;
        int height = Screen.PrimaryScreen.Bounds.Height;
        if (mDPI == 1.5)
        {
            if (width < 1137 || height < 852)
            {
                mDPI = 1.0;
            }
        }
        else if (mDPI == 2.0)
        {
            if (width < 1516 || height < 1134)
            {
                if (width >= 1137 && height >= 852)
                {
                    mDPI = 1.5;
                }
                else
                {
                    mDPI = 1.0;
                }
            }
        }
        return mDPI;
    }

    protected static int DPI(int logPixelOrientation)
    {
        return Convert.ToInt32(Module1.GetDeviceCaps(Module1.CreateDCW("DISPLAY", null, null, IntPtr.Zero), logPixelOrientation));
    }

    public static float DPIX(float x)
    {
        if (DPIX() == 96)
        {
            return x;
        }
        // Scales by 96 over the device DPI, so 30 at 144 DPI gives 20.
        return (float)(96.0 / DPIX()) * x;
    }

    protected static int DPIX()
    {
        if (mDPIX == 0)
        {
            mDPIX = Convert.ToInt32(Module1.GetDeviceCaps(Module1.CreateDCW("DISPLAY", null, null, IntPtr.Zero), 88));
        }
        return mDPIX;
    }

    public static int DPIY(int y)
    {
        if (DPIY() == 96)
        {
            return y;
        }
        // The integer cast truncates, so 26 at 120 DPI gives 20.8 and then 20.
        return (int)(96.0 / DPIY() * y);
    }

    protected static int DPIY()
    {
        if (mDPIY == 0)
        {
            mDPIY = Convert.ToInt32(Module1.GetDeviceCaps(Module1.CreateDCW("DISPLAY", null, null, IntPtr.Zero), 90));
        }
        return mDPIY;
    }

    public static double DpiRateForFont()
    {
        // An applied DPI of 120 gives a real rate of 1.25 and a snapped rate of 1.0, so font sizes
        // are divided by 1.25.
        return RealDpiRate() / DpiRate();
    }

    public static double RealDpiRate()
    {
        RegistryKey key = null;
        string keyPath = "Control Panel\\Desktop\\WindowMetrics\\";
        string valueName = "AppliedDPI";
        // The default of 96 stays when the key or value is missing or any step throws, which gives
        // a rate of 1.0.
        int dpi = 96;
        try
        {
            key = Registry.CurrentUser;
            key = key.OpenSubKey(keyPath, false);
            if (key != null)
            {
                object value = key.GetValue(valueName);
                if (value != null)
                {
                    dpi = Convert.ToInt32(value.ToString());
                }
            }
            key.Close();
        }
        catch (Exception)
        {
        }
        return dpi / 96.0;
    }

    // fields
    protected static int mDPIX = 0;
    protected static int mDPIY = 0;
    protected static double mDPI = 0;
}
