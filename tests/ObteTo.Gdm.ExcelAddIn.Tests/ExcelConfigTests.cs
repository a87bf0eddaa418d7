/*
 * The Book proxy stands in for an Excel Workbook whose only answered member is
 * CustomDocumentProperties. That member returns one Properties list kept for the proxy's lifetime.
 * ExcelConfig writes its settings into that list with SaveConfig, and a new ExcelConfig on the
 * same book reads them back. Any other call on the book comes back as a NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    // A workbook's custom document properties, as Excel keeps them for the add-in's refresh settings.
    // The workbook answers only CustomDocumentProperties (a proxy, so it stands whatever else the
    // interop interface declares).
    class Book : RealProxy
    {
        class Property : DocumentProperty
        {
            public string Name { get; set; }
            public object Value { get; set; }
        }

        class Properties : DocumentProperties
        {
            readonly List<DocumentProperty> _Items = new List<DocumentProperty>();

            public DocumentProperty Add(string Name, bool LinkToContent, object Type = null, object Value = null, object LinkSource = null)
            {
                // The type and link arguments are dropped; only the name and value are kept.
                var p = new Property { Name = Name, Value = Value };
                _Items.Add(p);
                return p;
            }

            public IEnumerator GetEnumerator() => _Items.GetEnumerator();
        }

        readonly Properties _Properties = new Properties();

        Book() : base(typeof(Workbook)) { }

        public static Workbook Create() => (Workbook)new Book().GetTransparentProxy();

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            // Property getters reach the proxy as get_ method calls, so this name is the getter of
            // CustomDocumentProperties.
            if (call.MethodName == "get_CustomDocumentProperties")
                return new ReturnMessage(_Properties, null, 0, call.LogicalCallContext, call);
            // Any other member returns an exception message, so a stray call fails instead of
            // yielding null.
            return new ReturnMessage(new NotSupportedException(call.MethodName), call);
        }
    }

    public class ExcelConfigTests
    {
        // The refresh dialog's choices are saved in the workbook and read back when it is opened again.
        [Fact]
        public void RefreshSettingsTravelWithTheWorkbook()
        {
            var book = Book.Create();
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
            // The saved "3,,1,3," comes back as "1,3": the empty entries and the repeated 3 are
            // gone.
            Assert.Equal("1,3", read.SheetsValue);
        }

        // Choosing every sheet stands for all of them; choosing one sheet again drops that marker.
        [Fact]
        public void SheetSelection()
        {
            var config = new ExcelConfig(Book.Create());
            config.SetSheetState("-1", true);
            Assert.True(config.GetSheetState("7"));
            // With "-1" set, any sheet number, here 7, counts as chosen, and the list holds only
            // the marker.
            Assert.Equal("-1", config.SheetsValue);

            config.SetSheetState("2", true);
            config.SetSheetState("10", true);
            // Choosing sheet 2 replaces the "-1" marker, so 7 is no longer chosen.
            Assert.False(config.GetSheetState("7"));
            Assert.Equal("2,10", config.SheetsValue);

            config.SetSheetState("10", false);
            Assert.Equal("2", config.SheetsValue);
        }
    }
}
