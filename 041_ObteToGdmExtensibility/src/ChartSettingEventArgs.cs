using System;
using System.Reflection;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Tells the chart that a setting changed in the chart settings view: the type of the chart
    /// part, the property set on it (none when the whole part changed) and its new value.
    /// </summary>
    public class ChartSettingEventArgs : EventArgs
    {
        public ChartSettingEventArgs(Type type, PropertyInfo property, object value)
        {
            Type = type;
            Property = property;
            Value = value;
        }

        public Type Type { get; }

        public PropertyInfo Property { get; }

        /// <summary>The property's name; null when no single property changed.</summary>
        public string Name => Property?.Name;

        public object Value { get; }
    }
}
