/*
 * Turns WinForms TextBox text into nullable int or decimal values and records each failure as a
 * FormValidationData entry holding the control and a message, so one list can gather errors from
 * many fields before the caller reacts. ValidatePositiveInt builds on ValidateInt and adds a sign
 * check.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

namespace DosiBase.Classes
{
    /// <summary>
    /// Each validator returns null on empty or invalid input. Only invalid or missing mandatory
    /// input is added to errorControls, so callers test that list to tell optional-empty apart from
    /// an error.
    /// </summary>
    public static class FormValidation
    {
        public static decimal? ValidateDecimal(TextBox control, IList<FormValidationData> errorControls, bool isMandatory)
        {
            if (!isMandatory && string.IsNullOrWhiteSpace(control.Text))
                return null;

            if (isMandatory && string.IsNullOrWhiteSpace(control.Text))
            {
                errorControls.Add(new FormValidationData { IsMandatory = isMandatory, FormControl = control, Message = "Field is mandatory" });
                return null;
            }
            else
            {
                decimal retVal_decimal;
                // Only a decimal point and thousands separators of the current culture are
                // allowed, with no sign or surrounding spaces, so under en-US "1,234.5" gives
                // 1234.5 while "-2" or " 3" is reported as invalid.
                if (decimal.TryParse(control.Text, NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out retVal_decimal))
                    return retVal_decimal;

                errorControls.Add(new FormValidationData { IsMandatory = isMandatory, FormControl = control, Message = "Invalid decimal" });
                return null;
            }
        }

        public static int? ValidateInt(TextBox control, IList<FormValidationData> errorControls, bool isMandatory)
        {
            if (!isMandatory && string.IsNullOrWhiteSpace(control.Text))
                return null;

            if (isMandatory && string.IsNullOrWhiteSpace(control.Text))
            {
                errorControls.Add(new FormValidationData { IsMandatory = isMandatory, FormControl = control, Message = "Field is mandatory" });
                return null;
            }
            else
            {
                int retVal_int;
                // Spaces around the number, a sign and thousands separators are accepted but not a
                // decimal point, so " -3 " gives -3 while "3.0" is reported as invalid.
                if (int.TryParse(control.Text, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out retVal_int))                    
                    return retVal_int;

                errorControls.Add(new FormValidationData { IsMandatory = isMandatory, FormControl = control, Message = "Invalid integer" });
                return null;
            }
        }

        public static int? ValidatePositiveInt(TextBox control, IList<FormValidationData> errorControls, bool isMandatory)
        {
            // Empty or unparsable text is already reported by ValidateInt; this step adds an entry
            // only for values below zero, so 0 passes and "-5" yields null with one "Value cannot
            // be negative!" entry.
            int? retVal_int = ValidateInt(control, errorControls, isMandatory);

            if (retVal_int != null && retVal_int < 0)
            {
                errorControls.Add(new FormValidationData { IsMandatory = isMandatory, FormControl = control, Message = "Value cannot be negative!" });
                return null;
            }

            return retVal_int;
        }
    }

    public class FormValidationData
    {
        public bool IsMandatory { get; set; }
        public Control FormControl { get; set; }
        public string Message { get; set; }
    }
}
