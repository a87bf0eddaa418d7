using System.Collections;
using System.Collections.Generic;
using ObteTo.Gdm.Resources;
using XtremeCommandBars;
using Xunit;

namespace ObteTo.Gdm.Controls.Tests
{
    public class GlobalResourcesTests
    {
        // Records what the resource loaders hand to a command bar image manager.
        private class Icons : IImageManagerIcons
        {
            public readonly List<string> Added = new List<string>();
            public int Count => Added.Count;
            public void RemoveIcon(int Command) { }
            public void AddIcon(int Handle, int Command, XTPImageState imageState) => Added.Add("icon " + Command);
            public void AddBitmap(int Handle, object Commands, XTPImageState imageState, bool Alpha) => Added.Add("bitmap " + Commands);
            public void DoPropExchange(PropExchange pPX) { }
            public IEnumerator GetEnumerator() => Added.GetEnumerator();
        }

        [Fact]
        public void AnImageKeyWithNoIconAddsTheKeysBitmap()
        {
            var icons = new Icons();

            // REQUIRED is stored as an image only, so its bitmap is added, not a blank icon.
            icons.AddGlbResImages(new[] { "REQUIRED" });

            Assert.Equal(new[] { "bitmap 0" }, icons.Added);
        }
    }
}
