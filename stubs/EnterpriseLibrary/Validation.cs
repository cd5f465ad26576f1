// Stand-in for Enterprise Library's Validation block (Microsoft.Practices.EnterpriseLibrary.Validation.Validators),
// which no registry serves: the two attributes that BriroLor uses, checked by System.ComponentModel.DataAnnotations.
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Unlike Enterprise Library, where its own validation facade checks these attributes, here
    /// they derive from ValidationAttribute so Validator.TryValidateObject checks them.
    /// </summary>
    public class StringLengthValidatorAttribute : ValidationAttribute
    {
        private int _lowerBound;
        private int _upperBound;

        public StringLengthValidatorAttribute(int lowerBound, int upperBound)
        {
            _lowerBound = lowerBound;
            _upperBound = upperBound;
        }

        public String MessageTemplate { get { return ErrorMessage; } set { ErrorMessage = value; } }

        public override Boolean IsValid(Object value)
        {
            int length = value == null ? 0 : value.ToString().Length;
            return length >= _lowerBound && length <= _upperBound;
        }
    }

    public class RegexValidatorAttribute : ValidationAttribute
    {
        private String _pattern;

        public RegexValidatorAttribute(String pattern)
        {
            _pattern = pattern;
        }

        public String MessageTemplate { get { return ErrorMessage; } set { ErrorMessage = value; } }

        public override Boolean IsValid(Object value)
        {
            return value != null && Regex.IsMatch(value.ToString(), _pattern);
        }
    }
}
