/*
 * Names the two ways a column's values can be treated: numeric or text.
 */
using System.Windows.Forms;

namespace LogCutter
{
    public enum SupportedColumnDataTypes
    {
        Numeric = 0,
        Text = 1
    }
}
