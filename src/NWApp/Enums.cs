using System;

namespace NWApp
{
    /// <summary>
    /// Time range a history chart shows. Stored by name in the saved ChartSettings.
    /// </summary>
    [Serializable]
    public enum ChartRangeEnum
    {
        MIN,
        SIX_MONTHS,
        ONE_YEAR,
        FIVE_YEARS,
        YTD,
        MAX
    }

    /// <summary>
    /// Colour of a tag; the value is what TAGS.TagColor stores.
    /// </summary>
    public enum TagColorEnum
    {
        None = 0,
        Red = 1,
        Orange = 2,
        Yellow = 3,
        Green = 4,
        Blue = 5,
        Pink = 6,
        Gray = 7
    }

    /// <summary>
    /// Why the PIN form is shown: to open the program, or to change the PIN.
    /// </summary>
    public enum PINSource
    {
        OPEN,
        CHANGE
    }

    public delegate void RangeChangedEventHandler(object sender, ChartRangeEnum range);

    public delegate void ChartSettingsChangedEventHandler(object sender, ChartSettings s);
}
