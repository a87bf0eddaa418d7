using System.Collections;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    // A workbook's custom document properties, as Excel keeps them for the add-in's refresh settings.
    class Book : Workbook, DocumentProperties
    {
        class Property : DocumentProperty
        {
            public string Name { get; set; }
            public object Value { get; set; }
        }

        readonly List<DocumentProperty> _Properties = new List<DocumentProperty>();

        public Application Application => null;
        public string Name => "Book1";
        public bool Saved { get; set; }
        public object CustomDocumentProperties => this;

        public DocumentProperty Add(string Name, bool LinkToContent, object Type = null, object Value = null, object LinkSource = null)
        {
            var p = new Property { Name = Name, Value = Value };
            _Properties.Add(p);
            return p;
        }

        public IEnumerator GetEnumerator() => _Properties.GetEnumerator();
    }

    public class ExcelConfigTests
    {
        // The refresh dialog's choices are saved in the workbook and read back when it is opened again.
        [Fact]
        public void RefreshSettingsTravelWithTheWorkbook()
        {
            var book = new Book();
            var config = new ExcelConfig(book)
            {
                ServerUri = "http://localhost/gdm-ws/",
                DataKind = RefreshDataKind.Properties,
                RefreshIntervalValue = 15,
                AutoRefresh = true,
                Properties = true,
                SheetsValue = "3,,1,3,"
            };
            config.SaveConfig(book);

            var read = new ExcelConfig(book);
            Assert.Equal("http://localhost/gdm-ws/", read.ServerUri);
            Assert.Equal(RefreshDataKind.Properties, read.DataKind);
            Assert.Equal(15, read.RefreshIntervalValue);
            Assert.Equal(5, read.OptionsValue);
            Assert.False(read.WorkSheets);
            Assert.Equal("1,3", read.SheetsValue);
        }

        // Choosing every sheet stands for all of them; choosing one sheet again drops that marker.
        [Fact]
        public void SheetSelection()
        {
            var config = new ExcelConfig(new Book());
            config.SetSheetState("-1", true);
            Assert.True(config.GetSheetState("7"));
            Assert.Equal("-1", config.SheetsValue);

            config.SetSheetState("2", true);
            config.SetSheetState("10", true);
            Assert.False(config.GetSheetState("7"));
            Assert.Equal("2,10", config.SheetsValue);

            config.SetSheetState("10", false);
            Assert.Equal("2", config.SheetsValue);
        }
    }
}
