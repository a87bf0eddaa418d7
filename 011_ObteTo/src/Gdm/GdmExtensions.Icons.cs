/*
 * Registers icons and bitmaps with the command bar and property grid image managers, the two
 * regions being the same overloads for each library. The shorter overloads fill in defaults
 * (Automatic size, the normal image state, alpha on) and hand on to the fuller ones. Icons then go
 * from an ImageSize, through a pixel Size and ToIcon, to the native icon handle passed as an int,
 * while bitmaps go straight to a GDI bitmap handle. A null picture ends the chain without
 * registering anything, so callers need not check for it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ObteTo.Gdm
{
    // Icon and bitmap loaders for the command bar and property grid image managers, alike to the
    // ones the other pieces give the docking pane, report, task panel and suite controls.
    public static partial class GdmExtensions
    {
        #region XtremeCommandBars

        /// <summary>
        /// Example: AddIcon(icons, picture, 5) runs with Automatic and xtpImageNormal, so id 5 ends
        /// up with both a 16x16 and a 32x32 image.
        /// </summary>
        public static void AddIcon(this XtremeCommandBars.IImageManagerIcons icons, Icon picture, int id)
        {
            icons.AddIcon(picture, id, ImageSize.Automatic, XtremeCommandBars.XTPImageState.xtpImageNormal);
        }

        public static void AddIcon(this XtremeCommandBars.IImageManagerIcons icons, Icon picture, int id, ImageSize size)
        {
            icons.AddIcon(picture, id, size, XtremeCommandBars.XTPImageState.xtpImageNormal);
        }

        /// <summary>
        /// The size is turned into pixels by GetSize before it reaches the Size overload, so each
        /// ImageSize case goes through the same resizing path.
        /// </summary>
        public static void AddIcon(this XtremeCommandBars.IImageManagerIcons icons, Icon picture, int id, ImageSize size, XtremeCommandBars.XTPImageState state)
        {
            // Automatic registers the small and the large image under the same id.
            if (size == ImageSize.Automatic)
            {
                // Both calls use the same id, so the manager keeps one command image in two sizes
                // rather than two separate images.
                icons.AddIcon(picture, id, GetSize(ImageSize.Image16x16), state);
                icons.AddIcon(picture, id, GetSize(ImageSize.Image32x32), state);
            }
            else
                icons.AddIcon(picture, id, GetSize(size), state);
        }

        public static void AddIcon(this XtremeCommandBars.IImageManagerIcons icons, Icon picture, int id, Size size)
        {
            icons.AddIcon(picture, id, size, XtremeCommandBars.XTPImageState.xtpImageNormal);
        }

        /// <summary>
        /// ToIcon is only called for a non-null picture; a null one is passed on as null and the
        /// state overload then skips it.
        /// </summary>
        public static void AddIcon(this XtremeCommandBars.IImageManagerIcons icons, Icon picture, int id, Size size, XtremeCommandBars.XTPImageState state)
        {
            icons.AddIcon(picture != null ? picture.ToIcon(size, true) : null, id, state);
        }

        /// <summary>
        /// The manager takes the icon's native handle as an int rather than the managed Icon.
        /// </summary>
        public static void AddIcon(this XtremeCommandBars.IImageManagerIcons icons, Icon picture, int id, XtremeCommandBars.XTPImageState state)
        {
            // A null picture registers nothing.
            if (picture != null) icons.AddIcon(picture.Handle.ToInt32(), id, state);
        }

        /// <summary>
        /// Alpha defaults to true here and in the other short bitmap overloads, so the bitmap's
        /// transparency is passed on unless a caller asks otherwise.
        /// </summary>
        public static void AddBitmap(this XtremeCommandBars.IImageManagerIcons icons, Bitmap picture, int id)
        {
            icons.AddBitmap(picture, id, XtremeCommandBars.XTPImageState.xtpImageNormal, true);
        }

        public static void AddBitmap(this XtremeCommandBars.IImageManagerIcons icons, Bitmap picture, int id, XtremeCommandBars.XTPImageState state)
        {
            icons.AddBitmap(picture, id, state, true);
        }

        /// <summary>
        /// GetHbitmap makes a new GDI bitmap from the managed one on each call, and its handle goes
        /// to the manager as an int; a null bitmap registers nothing.
        /// </summary>
        public static void AddBitmap(this XtremeCommandBars.IImageManagerIcons icons, Bitmap picture, int id, XtremeCommandBars.XTPImageState state, bool alpha)
        {
            if (picture != null) icons.AddBitmap(picture.GetHbitmap().ToInt32(), id, state, alpha);
        }

        /// <summary>
        /// One bitmap is registered under several ids, with the normal state and alpha on.
        /// </summary>
        public static void AddBitmap(this XtremeCommandBars.IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids)
        {
            icons.AddBitmap(picture, ids, XtremeCommandBars.XTPImageState.xtpImageNormal, true);
        }

        public static void AddBitmap(this XtremeCommandBars.IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids, XtremeCommandBars.XTPImageState state)
        {
            icons.AddBitmap(picture, ids, state, true);
        }

        /// <summary>
        /// The ids are read once into an array here, so a lazy sequence is only enumerated at this
        /// point; a null bitmap registers nothing and leaves the ids unread.
        /// </summary>
        public static void AddBitmap(this XtremeCommandBars.IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids, XtremeCommandBars.XTPImageState state, bool alpha)
        {
            // The ids go to the control as one array, each getting the same image.
            if (picture != null) icons.AddBitmap(picture.GetHbitmap().ToInt32(), ids.ToArray(), state, alpha);
        }

        #endregion

        #region XtremePropertyGrid

        /// <summary>
        /// The property grid overloads below follow the same chain as the command bar ones, using
        /// that library's image state type.
        /// </summary>
        public static void AddIcon(this XtremePropertyGrid.IImageManagerIcons icons, Icon picture, int id)
        {
            icons.AddIcon(picture, id, ImageSize.Automatic, XtremePropertyGrid.XTPImageState.xtpImageNormal);
        }

        public static void AddIcon(this XtremePropertyGrid.IImageManagerIcons icons, Icon picture, int id, ImageSize size)
        {
            icons.AddIcon(picture, id, size, XtremePropertyGrid.XTPImageState.xtpImageNormal);
        }

        /// <summary>
        /// As with the command bar overload, Automatic registers 16x16 and then 32x32 under the one
        /// id, and any other size is turned into pixels by GetSize.
        /// </summary>
        public static void AddIcon(this XtremePropertyGrid.IImageManagerIcons icons, Icon picture, int id, ImageSize size, XtremePropertyGrid.XTPImageState state)
        {
            // Automatic registers the small and the large image under the same id.
            if (size == ImageSize.Automatic)
            {
                icons.AddIcon(picture, id, GetSize(ImageSize.Image16x16), state);
                icons.AddIcon(picture, id, GetSize(ImageSize.Image32x32), state);
            }
            else
                icons.AddIcon(picture, id, GetSize(size), state);
        }

        public static void AddIcon(this XtremePropertyGrid.IImageManagerIcons icons, Icon picture, int id, Size size)
        {
            icons.AddIcon(picture, id, size, XtremePropertyGrid.XTPImageState.xtpImageNormal);
        }

        /// <summary>
        /// A null picture is passed on as null without calling ToIcon, and the state overload then
        /// registers nothing.
        /// </summary>
        public static void AddIcon(this XtremePropertyGrid.IImageManagerIcons icons, Icon picture, int id, Size size, XtremePropertyGrid.XTPImageState state)
        {
            icons.AddIcon(picture != null ? picture.ToIcon(size, true) : null, id, state);
        }

        public static void AddIcon(this XtremePropertyGrid.IImageManagerIcons icons, Icon picture, int id, XtremePropertyGrid.XTPImageState state)
        {
            // A null picture registers nothing.
            if (picture != null) icons.AddIcon(picture.Handle.ToInt32(), id, state);
        }

        public static void AddBitmap(this XtremePropertyGrid.IImageManagerIcons icons, Bitmap picture, int id)
        {
            icons.AddBitmap(picture, id, XtremePropertyGrid.XTPImageState.xtpImageNormal, true);
        }

        public static void AddBitmap(this XtremePropertyGrid.IImageManagerIcons icons, Bitmap picture, int id, XtremePropertyGrid.XTPImageState state)
        {
            icons.AddBitmap(picture, id, state, true);
        }

        /// <summary>
        /// The bitmap gets a new GDI handle from GetHbitmap, which goes to the grid's manager as an
        /// int.
        /// </summary>
        public static void AddBitmap(this XtremePropertyGrid.IImageManagerIcons icons, Bitmap picture, int id, XtremePropertyGrid.XTPImageState state, bool alpha)
        {
            if (picture != null) icons.AddBitmap(picture.GetHbitmap().ToInt32(), id, state, alpha);
        }

        public static void AddBitmap(this XtremePropertyGrid.IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids)
        {
            icons.AddBitmap(picture, ids, XtremePropertyGrid.XTPImageState.xtpImageNormal, true);
        }

        public static void AddBitmap(this XtremePropertyGrid.IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids, XtremePropertyGrid.XTPImageState state)
        {
            icons.AddBitmap(picture, ids, state, true);
        }

        /// <summary>
        /// Each id in the array gets the same bitmap handle, state and alpha setting.
        /// </summary>
        public static void AddBitmap(this XtremePropertyGrid.IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids, XtremePropertyGrid.XTPImageState state, bool alpha)
        {
            // The ids go to the control as one array, each getting the same image.
            if (picture != null) icons.AddBitmap(picture.GetHbitmap().ToInt32(), ids.ToArray(), state, alpha);
        }

        #endregion
    }
}
