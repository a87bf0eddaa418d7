/*
 * Builds API entities in memory and checks what they give back after an XML round trip, a find, a
 * sort, a table conversion or a permission check. Each test makes its own objects, so no state
 * passes between tests. The last test builds GroupActions for loopback addresses and checks only
 * its Service.Url before and after Connect.
 */
using System;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Server.Tests
{
    // Loading, finding and calling with the API's entities and actions as a script does.
    public class ApiScriptUseTests
    {
        [Fact]
        public void FromXml_TakesTheChildren()
        {
            // A group with one child is written out and read into an empty Group; Assert.Single
            // requires exactly one child to come back, not zero or a duplicate.
            var group = new Group("G", 1, "Group");
            group.ChildGroups.Add(new Group("C", 1, "Child"));
            var loaded = new Group();
            loaded.FromXml(group.ToXml());
            Assert.Equal("C", Assert.Single(loaded.ChildGroups).Code);

            // Templates are checked the same way through ChildTemplates.
            var template = new Template();
            template.ChildTemplates.Add(new Template { Code = "CHILD" });
            var read = new Template();
            read.FromXml(template.ToXml());
            Assert.Equal("CHILD", Assert.Single(read.ChildTemplates).Code);
        }

        [Fact]
        public void SearchCriteria_FromXml_KeepsItsKindAndModelUris()
        {
            var saved = new SearchCriteria(new ModelSearchCriteria(), SearchKind.GroupModels);
            var loaded = new SearchCriteria();
            // Built with SearchKind.GroupModels, so a Kind left at its default after FromXml would
            // fail here.
            loaded.FromXml(saved.ToXml());
            Assert.Equal(SearchKind.GroupModels, loaded.Kind);

            var criteria = new PropertySearchCriteria("CURVES", true, false);
            criteria.ModelUris.Add("model://A");
            criteria.ModelUris.Add("model://B");
            // The XML is kept so its text can be checked after the read.
            string xml = criteria.ToXml();
            var read = new PropertySearchCriteria();
            read.FromXml(xml);
            // Both URIs come back in the order they were added, A then B.
            Assert.Equal(new[] { "model://A", "model://B" }, read.ModelUris.Cast<string>());
            // The single ModelUri is still written, as the server reads it.
            Assert.Contains("model://A</ModelUri>", xml);

            // Criteria with no URIs added must read back with HasModelUris false.
            var none = new PropertySearchCriteria();
            none.FromXml(new PropertySearchCriteria().ToXml());
            Assert.False(none.HasModelUris);
        }

        [Fact]
        public void DatesFindByName_TakeADateGivenAsText()
        {
            var day = new DateTime(2024, 3, 1);
            var structureDate = new StructureDate(day, false);
            var matrixDate = new MatrixDate(day, false);
            var optionDate = new OptionDate(day, false);
            // Each list is searched with the date written as year-month-day text under
            // FindByMethod.Name; Assert.Same requires the very instance that was added.
            Assert.Same(structureDate, new StructureDates(new[] { structureDate }).Find("2024-03-01", FindByMethod.Name));
            Assert.Same(matrixDate, new MatrixDates(new[] { matrixDate }).Find("2024-03-01", FindByMethod.Name));
            Assert.Same(optionDate, new OptionDates(new[] { optionDate }).Find("2024-03-01", FindByMethod.Name));
        }

        [Fact]
        public void PropertyRows_ToDataTable_KeepsRowsWhoseValueNamesRepeat()
        {
            var values = new PropertyItems();
            values.Add(new PropertyItem(1, "Error", "none"));
            values.Add(new PropertyItem(2, "Price", "10"));
            values.Add(new PropertyItem(3, "Price", "11"));
            var rows = new PropertyRows(new[] { new PropertyRow(values) });

            // The items are named Error, Price and Price, yet one row results; the checked column
            // holds "11", the later Price value.
            var table = rows.ToDataTable();
            Assert.Equal(1, table.Rows.Count);
            Assert.Equal("11", table.Rows[0][5]);
            // The filter table also shows "11" at its checked column.
            Assert.Equal("11", rows.ToFilterTable().Rows[0][2]);
        }

        [Fact]
        public void PropertyVersions_SortByModifiedDate_OrdersByDate()
        {
            var versions = new ModelPropertyVersions();
            versions.Add(new ModelPropertyVersion { ModifiedBy = "ann", ModifiedDate = new DateTime(2024, 3, 2) });
            versions.Add(new ModelPropertyVersion { ModifiedBy = "bob", ModifiedDate = new DateTime(2024, 3, 1) });

            // The versions are added newest first (2 March for ann, 1 March for bob), so bob
            // before ann shows an ascending sort.
            versions.Sort(SortByMethod.ModifiedDate);
            Assert.Equal(new[] { "bob", "ann" }, versions.Select(v => v.ModifiedBy));
        }

        [Fact]
        public void TemplateRights_CoverACombinationWithDimension()
        {
            var control = PolicyControl.Create(new Policies { new Policy("template://*", Permission.FullControl) });
            Assert.True(control.HasFullControl(MetaType.Templates | MetaType.TemplateViews));
            Assert.True(control.HasPermission(MetaType.Templates | MetaType.TemplateViews, Permission.Read));
        }

        [Fact]
        public void ValueAsModelUri_ReadsBackTheUriSet()
        {
            var value = new ModelPropertyValue("Curve", BaseType.ModelRef);
            value.ValueAsModelUri = "model://123";
            Assert.Equal("model://123", value.ValueAsModelUri);
        }

        [Fact]
        public void PropertyTable_FilterByMissingColumn_GivesNoRows()
        {
            var table = new ModelPropertyTable(new ModelPropertyValues { new ModelPropertyValue("Hub", BaseType.String) });
            table.AddRow().Values[0].Value = "NBP";
            // The table's one row has Hub set to NBP; filtering on a column the table lacks gives
            // no rows.
            Assert.Equal(1, table.GetPropertyTable("Hub", "NBP").RowCount);
            Assert.Equal(0, table.GetPropertyTable("Region", "NBP").RowCount);
        }

        [Fact]
        public void Connect_ToAnotherServer_LateBoundCallsGoThere()
        {
            var actions = new GroupActions(new ServerUri("http://127.0.0.1:8001/"));
            Assert.Contains("127.0.0.1:8001", actions.Service.Url);
            // Connecting to port 8002 moves the existing Service to the new address.
            actions.Connect(new ServerUri("http://127.0.0.1:8002/"));
            Assert.Contains("127.0.0.1:8002", actions.Service.Url);
        }
    }
}
