// Replacement for the RegExTextBox control of the outside validation library Validate.Validation_Controls,
// which no package registry serves: a TextBox that is valid when its text matches its regular expression.
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Validate.Validation_Controls
{
    public class RegExTextBox : TextBox
    {
        // No form sets an expression: the default refuses an empty or blank value and accepts any other text.
        private string mValidationExpression = @"\S";

        public bool IsValid
        {
            get { return Regex.IsMatch(Text, mValidationExpression); }
        }

        public string ErrorMessage
        {
            get { return "a value is required"; }
        }
    }
}
