using System;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowEditFinaliserProfile: a new finaliser profile or a
    // copy of an existing one, edited in a grid; OK creates or updates it and sets
    // SelFinaliserProfile.

    /// <summary>
    /// Adds or edits a finaliser profile.
    /// </summary>
    internal class frmProfileType : frmGcbEditor<FinaliserProfile>
    {
        public frmProfileType(GcbManager manager, FinaliserProfile profile)
            : base(manager, profile == null ? "New Finaliser Profile" : "Finaliser Profile", profile?.Clone() ?? new FinaliserProfile(), profile == null)
        {
        }

        protected override bool Save(ref FinaliserProfile item)
            => IsNew ? ((IManagedActions)Manager).CreateFinaliserProfile(ref item) : ((IManagedActions)Manager).UpdateFinaliserProfile(ref item);

        protected override void Select(FinaliserProfile item) => Manager.SelFinaliserProfile = item;
    }
}
