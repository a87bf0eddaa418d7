/*
 * Test helpers that build a TransformManager aimed at an unanswered loopback address, with the
 * "Models" format and the Model handler registered for GDMXGD34. They also compose GDMX documents
 * listing model codes and write text to temporary files.
 */
using System;
using System.IO;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Transforms.Tests
{
    // The items of the "Models" import/export format, as a plug-in registers them: <models><model code="..."/>.
    public class Model { }

    /// <summary>
    /// Ties the Model item type to the GDMXGD34 format; New registers one instance.
    /// </summary>
    public class ModelImportExportHandler : ImportExportHandler
    {
        public override Type Type => typeof(Model);
        public override TransformFormat Format => TransformFormat.GDMXGD34;
    }

    internal static class Manager
    {
        internal const string Gdmx = "xmlns:gdmx='http://www.vendor.example/GDMX'";

        // A manager on a server nobody answers, with the Models format registered.
        internal static TransformManager New()
        {
            var manager = new TransformManager(new ServerUri("http://127.0.0.1:9/"));
            ImportExportFormatHandler.AddHandler(ImportExportFormatHandler.NewHandler(TransformFormat.GDMXGD34, "Models", "Models"));
            ImportExportHandler.AddHandler(new ModelImportExportHandler());
            return manager;
        }

        internal static string Models(string header, params string[] codes)
        {
            // A null header leaves out the header element. For example, Models("h", "a", "b")
            // gives the root, then <header name='h'/>, then <models><model code='a'/><model
            // code='b'/></models>.
            var xml = "<gdmx:GdmxGD34 " + Gdmx + ">" + (header == null ? "" : "<header name='" + header + "'/>") + "<models>";
            foreach (var code in codes)
                xml += "<model code='" + code + "'/>";
            return xml + "</models></gdmx:GdmxGD34>";
        }

        internal static string TempFile(string content)
        {
            // GetTempFileName creates an empty file with a unique name, which WriteAllText then
            // overwrites. Nothing here deletes the file.
            var file = Path.GetTempFileName();
            File.WriteAllText(file, content);
            return file;
        }
    }
}
