/*
 * Exercises StoreBase in a fresh folder per test, named with a new GUID so runs do not collide.
 * Files are written, listed by pattern, checked and read back. The finally block empties the
 * folder and removes it through a root-level StoreBase.
 */
using System;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // A store folder (the IDE's saved workspaces, charts, action scripts) lists what was saved in it
    // and reads it back by the listed name.
    public class StoreTests
    {
        [Fact]
        public void AStoreFolderListsAndReadsBackWhatWasSaved()
        {
            // The "N" format writes the GUID as 32 hex digits with no hyphens.
            var folder = "StoreTests" + Guid.NewGuid().ToString("N");
            using (var store = new StoreBase(folder))
            {
                try
                {
                    Assert.True(store.WriteText("Daily.xml", "<ws/>"));
                    var names = store.GetFileNames("*.xml");
                    // The listing gives bare file names, with no folder path.
                    Assert.Equal(new[] { "Daily.xml" }, names);
                    Assert.True(store.FileExists(names[0]));
                    Assert.Equal("<ws/>", store.ReadText(names[0]));
                }
                finally
                {
                    // The "*" pattern empties the folder first; a store with no folder then
                    // deletes the folder itself.
                    StoreBase.ClearStore(folder, "*");
                    using (var root = new StoreBase()) root.DeleteDirectory(folder);
                }
            }
        }

        [Fact]
        public void ASavedObjectReadsBackAndAMissingFileStaysMissing()
        {
            var folder = "StoreTests" + Guid.NewGuid().ToString("N");
            using (var store = new StoreBase(folder))
            {
                try
                {
                    // The object is written with its type, and the same type is given on read so
                    // the result casts back to int[].
                    Assert.True(store.WriteSerialized("Dates.xml", new[] { 1, 2, 3 }, typeof(int[])));
                    Assert.Equal(new[] { 1, 2, 3 }, (int[])store.ReadSerialized("Dates.xml", typeof(int[])));
                    // ASCII-range text stored as UTF-16 would carry a zero byte per character, so
                    // this rules out that encoding for the stored file.
                    Assert.DoesNotContain((byte)0, store.ReadStream("Dates.xml").ToArray());
                    // A missing file reads as null rather than throwing.
                    Assert.Null(store.ReadText("Missing.xml"));
                    Assert.False(store.FileExists("Missing.xml"));
                }
                finally
                {
                    StoreBase.ClearStore(folder, "*");
                    using (var root = new StoreBase()) root.DeleteDirectory(folder);
                }
            }
        }
    }
}
