/*
 * Drives the add-in's Excel region helpers against fakes built on Proxy. Each fake answers the
 * interop member names it is called with and throws NotSupportedException for any other. A shared
 * list of strings plays the sheet's defined names, so adding or deleting a region shows up in it
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using Microsoft.Office.Interop.Excel;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    // A sheet's regions are its defined names; Excel gives each with the sheet's name before it,
    // quoted when that name holds a blank ('Sheet 2'!R1).
    public class RegionNameTests
    {
        /// <summary>
        /// A proxy for interop interface T whose every call goes to the given answer function; Tag
        /// lets a test tell which fake a transparent proxy came from.
        /// </summary>
        class Fake<T> : Proxy<T>
        {
            public readonly string Tag;
            readonly Func<string, object[], object> _Answer;
            public Fake(string tag, Func<string, object[], object> answer) { Tag = tag; _Answer = answer; }
            protected override object Answer(string name, object[] args) => _Answer(name, args);
        }

        [Fact]
        public void ARegionAddedAgainReplacesTheRegionOfThatName()
        {
            var names = new List<string> { "'Sheet 2'!R1", "'Sheet 2'!R2" };
            // Declared before the fakes so that the range lambdas can return the sheet, which is
            // created further down.
            Worksheet sheet = null;
            // A region's cells; the new block overlaps R2's.
            Range Cells(string of) => new Fake<Range>(of, (m, a) => m == "get_Worksheet" ? sheet : throw new NotSupportedException(m)).Transparent;
            Name Region(string name) => new Fake<Name>(name, (m, a) =>
            {
                switch (m)
                {
                    case "get_Name": return name;
                    case "get_RefersToRange": return Cells(name);
                    case "Delete": names.Remove(name); return null;
                }
                throw new NotSupportedException(m);
            }).Transparent;
            var list = new Fake<Names>(null, (m, a) =>
            {
                switch (m)
                {
                    // Each enumeration builds Name fakes from a fresh copy of the list, so a
                    // Delete during the walk does not disturb it.
                    case "GetEnumerator": return names.ConvertAll(Region).GetEnumerator();
                    // Add gets the bare name, and the fake stores it with the sheet prefix, the
                    // way Excel gives names back.
                    case "Add": names.Add("'Sheet 2'!" + a[0]); return Region("'Sheet 2'!" + a[0]);
                }
                throw new NotSupportedException(m);
            }).Transparent;
            sheet = new Fake<Worksheet>(null, (m, a) => m == "get_Name" ? "Sheet 2" : m == "get_Names" ? list : throw new NotSupportedException(m)).Transparent;
            // Intersect answers with the second range only when that range is R2's, so the new
            // block overlaps R2 and nothing else.
            var excel = new Fake<Application>(null, (m, a) => m == "get_ActiveSheet" ? sheet
                : m == "Intersect" ? (((Fake<Range>)RemotingServices.GetRealProxy(a[1])).Tag == "'Sheet 2'!R2" ? a[1] : null)
                : throw new NotSupportedException(m)).Transparent;
            var block = Cells("new");

            // The region is found by intersection and named without its sheet prefix, so 'Sheet
            // 2'!R2 gives R2.
            Assert.Equal("R2", excel.GetRegionName(block));
            excel.AddRegion("R1", block);
            // The old R1 was deleted and the new one appended, so R1 now follows R2, which
            // survives even though it overlaps the block.
            Assert.Equal(new[] { "'Sheet 2'!R2", "'Sheet 2'!R1" }, names);
        }
    }
}
