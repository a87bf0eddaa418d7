using System;

using ObteTo.Gdm.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowEditCalendarType: a new calendar type or a copy of
    // an existing one, edited in a grid; OK creates or updates it and sets SelCalendarType.

    /// <summary>
    /// Adds or edits a calendar type.
    /// </summary>
    internal class frmCalendarType : frmGcbEditor<CalendarType>
    {
        public frmCalendarType(GcbManager manager, CalendarType type)
            : base(manager, type == null ? "New Calendar Type" : "Calendar Type", type?.Clone() ?? new CalendarType(), type == null)
        {
        }

        protected override bool Save(ref CalendarType item)
            => IsNew ? ((IManagedActions)Manager).CreateCalendarType(ref item) : ((IManagedActions)Manager).UpdateCalendarType(ref item);

        protected override void Select(CalendarType item) => Manager.SelCalendarType = item;
    }
}
