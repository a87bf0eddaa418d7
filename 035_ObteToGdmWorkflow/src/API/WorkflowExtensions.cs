using System;
using System.Linq;

namespace ObteTo.Gdm.Workflow.API
{
    /// <summary>
    /// Small helpers the workflow classes call as extension methods. Internal, so parts that see
    /// this one and their own helpers get no second candidate.
    /// </summary>
    internal static class WorkflowExtensions
    {
        /// <summary>
        /// True for a null or empty string.
        /// </summary>
        internal static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// True when the value equals none of the given values.
        /// </summary>
        internal static bool EqualsNone<T>(this T value, params T[] values)
        {
            return !values.Any(v => Equals(value, v));
        }
    }
}
