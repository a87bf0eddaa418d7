using System;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowEditTestCase: a test case edited in a grid; a new
    // one (no id) or a clone is created, an existing one updated; OK sets SelTestCase.

    /// <summary>
    /// Adds, clones or edits a rule test case.
    /// </summary>
    internal class frmTestCase : frmGcbEditor<TestCase>
    {
        public frmTestCase(GcbManager manager, TestCase testCase, bool clone)
            : base(manager, clone ? "Clone Test Case" : "Test Case", (testCase ?? new TestCase()).Clone(), clone || testCase == null || testCase.Id < 1)
        {
        }

        protected override bool Save(ref TestCase item)
            => IsNew ? ((IManagedActions)Manager).CreateTestCase(ref item) : ((IManagedActions)Manager).UpdateTestCase(ref item);

        protected override void Select(TestCase item) => Manager.SelTestCase = item;
    }
}
