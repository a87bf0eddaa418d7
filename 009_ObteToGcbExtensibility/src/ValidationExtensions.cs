using System;
using System.Linq;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // The validations screen reads and writes a validation parameter of
    // a configuration by its name and tenor pattern.
    internal static class ValidationExtensions
    {
        private static ValidationParameter Find(ValidationParameters parameters, string name, string pattern)
            => parameters.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)
                                           && string.Equals(p.TenorPattern ?? string.Empty, pattern ?? string.Empty, StringComparison.OrdinalIgnoreCase));

        /// <summary>The value of the parameter with the name and tenor pattern; null when none.</summary>
        public static string GetValue(this ValidationParameters parameters, string name, string pattern)
            => Find(parameters, name, pattern)?.Value;

        /// <summary>Sets the value of the parameter with the name and tenor pattern, adding it when none.</summary>
        public static void SetValue(this ValidationParameters parameters, string name, string pattern, string value)
        {
            var parameter = Find(parameters, name, pattern);
            if (parameter == null)
                parameters.Add(new ValidationParameter { Name = name, TenorPattern = pattern, Value = value });
            else
                parameter.Value = value;
        }
    }
}
