/*
 * Provides ASP.NET validator controls that configure themselves in OnLoad with dynamic display and
 * a translated error message. Each one calls base.OnLoad first and then sets its properties, so on
 * every load they replace any values given in markup for those properties.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LANVOVEX.Validators
{
    public class numericValidator : RegularExpressionValidator
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Display = ValidatorDisplay.Dynamic;
            // Accepts digits with an optional dot and at most two decimals: "12", "12.5" and "12."
            // pass, while "-3" and ".5" fail.
            ValidationExpression = "^\\d+(?:\\.\\d{0,2})?$";
            ErrorMessage = Dictionary.Translate("validationFailedNumeric");
        }
    }

    public class requiredValidator : RequiredFieldValidator
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Display = ValidatorDisplay.Dynamic;
            ErrorMessage = Dictionary.Translate("validationFailedRequired");
        }
    }

    public class BiggerThenEqualDateValidator : CompareValidator
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Operator = ValidationCompareOperator.GreaterThanEqual;
            Type = ValidationDataType.Date;
            // A message set earlier through errorMessage is replaced by this translated text on
            // each load.
            ErrorMessage = Dictionary.Translate("validationFailedDateBiggerThenEqual");
            this.Display = ValidatorDisplay.Dynamic;
        }

        /// <summary>
        /// Lets code read or replace the message; to take effect it must be set after OnLoad has
        /// run.
        /// </summary>
        public string errorMessage
        {
            get { return ErrorMessage; }
            set { ErrorMessage = value; }
        }
    }

    public class PastOnlyDateValidator : CompareValidator
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Operator = ValidationCompareOperator.LessThanEqual;
            Type = ValidationDataType.Date;
            // Today's short date string is the bound, and the comparison is inclusive, so today
            // passes both this validator and FutureOnlyDateValidator.
            ValueToCompare = DateTime.Now.ToShortDateString();
            this.Display = ValidatorDisplay.Dynamic;
            ErrorMessage = Dictionary.Translate("validationFailedPastOnly");
        }
    }

    public class FutureOnlyDateValidator : CompareValidator
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Operator = ValidationCompareOperator.GreaterThanEqual;
            Type = ValidationDataType.Date;
            ValueToCompare = DateTime.Now.ToShortDateString();
            this.Display = ValidatorDisplay.Dynamic;
            ErrorMessage = Dictionary.Translate("validationFailedFutureOnly");
        }
    }

    public class DateValidator : CompareValidator
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Checks only that the input parses as a date; it does not compare it with any other
            // value.
            Operator = ValidationCompareOperator.DataTypeCheck;
            Type = ValidationDataType.Date;
            this.Display = ValidatorDisplay.Dynamic;
            ErrorMessage = Dictionary.Translate("ValidationFailedDates");
        }
    }
}
