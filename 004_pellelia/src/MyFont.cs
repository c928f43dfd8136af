/*
 * Builds UI fonts in several weights, dividing each requested size by DPIAware.DpiRateForFont so
 * text scales only by the part of the DPI that the snapped layout rate leaves over. Each call
 * returns a new Font that the caller owns. For a Korean UI, Bold and SemiBold switch to a fallback
 * face.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

public class MyFont
{
    public MyFont()
    {
    }

    public static Font Bold()
    {
        return Bold(10.5f);
    }

    public static Font Bold(float size)
    {
        if (MUISetting2.IsKO)
        {
            // A size of 10.5 with a real rate of 1.25 and a snapped rate of 1.0 gives 8.4 points.
            return new Font(DEFAULT_UI_FONT_TYPE, (float)(size / DPIAware.DpiRateForFont()), FontStyle.Bold);
        }
        return new Font(UI_FONT_TYPE, (float)(size / DPIAware.DpiRateForFont()), FontStyle.Bold);
    }

    public static Font ItalicBold(float size)
    {
        return new Font(UI_FONT_TYPE, (float)(size / DPIAware.DpiRateForFont()), FontStyle.Bold | FontStyle.Italic);
    }

    public static Font Light(float size)
    {
        return new Font(UI_FONT_TYPE_LIGHT, (float)(size / DPIAware.DpiRateForFont()));
    }

    /// <summary>
    /// Gives the same font as Regular() at the default size of 10.5.
    /// </summary>
    public static Font Loght()
    {
        return new Font(UI_FONT_TYPE, (float)(10.5 / DPIAware.DpiRateForFont()));
    }

    public static Font Regular()
    {
        return new Font(UI_FONT_TYPE, (float)(10.5 / DPIAware.DpiRateForFont()));
    }

    public static Font Regular(float size)
    {
        return new Font(UI_FONT_TYPE, (float)(size / DPIAware.DpiRateForFont()));
    }

    public static Font SemiBold()
    {
        return SemiBold(10.5f);
    }

    public static Font SemiBold(float size)
    {
        // For Korean, a semibold request becomes the bold fallback face instead of the semibold
        // family.
        if (MUISetting2.IsKO)
        {
            return new Font(DEFAULT_UI_FONT_TYPE, (float)(size / DPIAware.DpiRateForFont()), FontStyle.Bold);
        }
        return new Font(UI_FONT_TYPE_SEMIBOLD, (float)(size / DPIAware.DpiRateForFont()));
    }

    // fields
    private static string UI_FONT_TYPE = "Segoe UI";
    private static string UI_FONT_TYPE_LIGHT = "Segoe UI light";
    private static string UI_FONT_TYPE_SEMIBOLD = "Segoe UI Semibold";
    private static string UI_FONT_TYPE_BOLD = "Segoe UI Bold";
    private static string DEFAULT_UI_FONT_TYPE = "Arial Unicode MS";
}
