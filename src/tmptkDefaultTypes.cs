using System;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// Which controls a settings file covers: AUTOLOAD_CONTROL keeps to the controls tagged
/// "AutoLoad"; every other mode covers all named controls.
/// </summary>
public enum _tmConfigLoadMode_t
{
    ALL_CONTROL,
    AUTOLOAD_CONTROL,
    REGMAP_VALUE_MODE,
    tmConfigLoadModeNormal,
    tmConfigLoadMode_XML,
    tmConfigLoadStoped
}

/// <summary>
/// Macro line kind; the three spellings name the same two values.
/// </summary>
public enum _tmControlEditMode_t
{
    TM_CONTROL_READ = 0,
    TM_CONTROL_WRITE = 1,
    tmControlEditModeGet = TM_CONTROL_READ,
    tmControlEditModeSet = TM_CONTROL_WRITE,
    tmControlEditGet = TM_CONTROL_READ,
    tmControlEditSet = TM_CONTROL_WRITE
}

/// <summary>
/// How a combo box value is read and written through the automation interface.
/// </summary>
public enum _tmParameterMode_t
{
    TM_PARAMETER_ITEM_INDEX = 0,
    TM_PARAMETER_STRING = 1,
    TM_PARAMETER_INT = 2
}

/// <summary>
/// Slot 0 of a console record: 1 for an I2C log record, 2 for a debug message.
/// </summary>
public enum _tmConsoleItemType_t
{
    tmConsoleItemTypeI2CLog = 1,
    tmConsoleItemTypeDbgMsg = 2
}

namespace quabeVan
{
    /// <summary>
    /// Number parsing that takes either '.' or ',' as the decimal separator.
    /// </summary>
    public static class quabeVanConvert
    {
        public static double ToDouble(string value)
        {
            return Convert.ToDouble(ToCurrentCulture(value), CultureInfo.CurrentCulture);
        }

        public static decimal ToDecimal(string value)
        {
            return Convert.ToDecimal(ToCurrentCulture(value), CultureInfo.CurrentCulture);
        }

        private static string ToCurrentCulture(string value)
        {
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            return value.Trim().Replace(",", separator).Replace(".", separator);
        }
    }

    public static class DataGridViewComboBoxElements
    {
        public static bool IsComboBox(Control ctrl)
        {
            return ctrl is ComboBox;
        }
    }
}
