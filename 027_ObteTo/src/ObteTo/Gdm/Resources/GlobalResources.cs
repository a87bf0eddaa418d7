using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Resources
{
    /// <summary>
    /// Provides resources that are embedded in this assembly.
    /// </summary>
    public static class GlobalResources
    {
        /// <summary>
        /// The global image ids that the dialogs name (011 CmdIds numbers).
        /// </summary>
        public static class GdmImages
        {
            public const int PrintPreview = ObteTo.Gdm.CmdIds.PrintPreview;
        }

        #region Constructors

        /// <summary>
        /// A single manager for this assembly's embedded resources; it is the global set that every
        /// Res lookup falls back to.
        /// </summary>
        static GlobalResources()
        {
            _Resources = new System.Resources.ResourceManager("ObteTo.Telvino.Resources.Properties.Resources", typeof(GlobalResources).Assembly);
        }

        #endregion

        #region Fields

        private static readonly System.Resources.ResourceManager _Resources;

        #endregion

        #region ImageList Handling
        /// <summary>
        /// Get a newly created ImageList for the specified resource image keys.
        /// </summary>
        /// <param name="keys">resource image keys to load in order</param>
        /// <param name="size">size of images (defaults to ImageSize.Small)</param>
        /// <returns>ImageList with the images inserted based upon the keys given.</returns>
        public static ImageList GetGlbResImageList(
            IEnumerable<string> keys, ImageSize size = ImageSize.Small)
        {
            var list = NewImageList(size);
            AddGlbResImages(list.Images, keys, size);
            return list;
        }

        /// <summary>
        /// Get a newly created ImageList for the specified icons.
        /// </summary>
        /// <param name="keys">resource image keys to load in order</param>
        /// <param name="size">size of images (defaults to ImageSize.Small)</param>
        /// <returns>ImageList with the icons inserted based upon the keys given.</returns>
        public static ImageList GetGlbResIconList(
            IEnumerable<string> keys, ImageSize size = ImageSize.Small)
        {
            var list = NewImageList(size);
            AddGlbResIcons(list.Images, keys, size);
            return list;
        }

        public static void AddGlbResImages(this ImageList imageList, IEnumerable<string> keys,
            ImageSize size = ImageSize.Small)
        {
            if (imageList == null) imageList = NewImageList(size);

            AddGlbResImages(imageList.Images, keys, size);
        }

        public static void AddGlbResImages(this ImageList imageList, IEnumerable<int> ids,
            ImageSize size = ImageSize.Small)
        {
            if (imageList == null) imageList = NewImageList(size);

            AddGlbResImages(imageList.Images, ids, size);
        }

        public static void AddGlbResIcons(this ImageList imageList, IEnumerable<string> keys,
            ImageSize size = ImageSize.Small)
        {
            if (imageList == null) imageList = NewImageList(size);

            AddGlbResIcons(imageList.Images, keys, size);
        }

        public static void AddGlbResIcons(this ImageList imageList, IEnumerable<int> ids,
            ImageSize size = ImageSize.Small)
        {
            if (imageList == null) imageList = NewImageList(size);

            AddGlbResIcons(imageList.Images, ids, size);
        }

        public static void AddGlbResImages(this ImageList.ImageCollection images,
            IEnumerable<string> keys, ImageSize size = ImageSize.Small)
        {
            foreach (var key in keys) { AddGlbResImage(images, key, size); }
        }

        public static void AddGlbResImages(this ImageList.ImageCollection images,
            IEnumerable<int> ids, ImageSize size = ImageSize.Small)
        {
            foreach (var id in ids) { AddGlbResImage(images, id, size); }
        }

        public static void AddGlbResIcons(this ImageList.ImageCollection images,
            IEnumerable<string> keys)
        {
            foreach (var key in keys) { AddGlbResIcon(images, key); }
        }

        public static void AddGlbResIcons(this ImageList.ImageCollection images,
            IEnumerable<string> keys, ImageSize size)
        {
            foreach (var key in keys) { AddGlbResIcon(images, key, size); }
        }

        public static void AddGlbResIcons(this ImageList.ImageCollection images,
            IEnumerable<int> ids)
        {
            foreach (var id in ids) { AddGlbResIcon(images, id); }
        }

        public static void AddGlbResIcons(this ImageList.ImageCollection images,
            IEnumerable<int> ids, ImageSize size)
        {
            foreach (var id in ids) { AddGlbResIcon(images, id, size); }
        }

        public static void AddGlbResImageStrip(this ImageList imageList, string key, int startId)
        {
            AddGlbResImageStrip(imageList, key, startId, string.Empty);
        }

        /// <summary>
        /// When the strip height already equals the list's image size the strip is split by the
        /// ImageList itself; otherwise each frame is copied onto its own transparent 32-bit bitmap
        /// of the list's size. Either way, only the images added by this call get key names,
        /// starting at prefix + startId and counting up.
        /// </summary>
        public static void AddGlbResImageStrip(this ImageList imageList, string key, int startId,
            string prefix)
        {
            var strip = key.LoadImage(_Resources);
            if (strip == null) return;

            var iconSize = new Size(strip.Height, strip.Height);
            // Count is taken before anything is added so the naming loop below touches only the
            // new images. For example, with 3 images already present, prefix "tb" and startId 100,
            // a five-frame strip is named "tb100" to "tb104" at indexes 3 to 7.
            var count = imageList.Images.Count;

            if (iconSize.Equals(imageList.ImageSize))
            {
                imageList.Images.AddStrip(LoadGlbResImage(key));
            }
            else
            {
                // The frames are square and as wide as the strip is high, so an 80x16 strip yields
                // 80 / 16 = 5 frames. Any width left over after the last whole frame is ignored.
                var icons = strip.Width / strip.Height;
                var x = 0;
                for (var i = 0; i < icons; i++)
                {
                    var bitmap = new Bitmap(imageList.ImageSize.Width,
                        imageList.ImageSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        // Each 16x16 source frame is drawn at its own size, positioned by
                        // CalcCenter inside the larger target cell, so the frame is placed within
                        // the cell rather than scaled to fill it.
                        graphics.DrawImage(strip, 
                            new Rectangle(iconSize.CalcCenter(imageList.ImageSize), iconSize), 
                            new Rectangle(new Point(x, 0), iconSize), 
                            GraphicsUnit.Pixel);
                    }
                    imageList.Images.Add(bitmap);
                    // Advance by one frame width to reach the next frame in the strip.
                    x += iconSize.Width;
                }
            }

            // startId is post-incremented, so each new image gets the next number after the one
            // before it.
            for (; count < imageList.Images.Count; count++)
                imageList.Images.SetKeyName(count, prefix + (startId++));
        }

        /// <summary>
        /// Get a new ImageList from an image strip, read imagesize from image height.
        /// </summary>
        /// <param name="key">resource key of the image strip</param>
        /// <returns>ImageList created ImageList from the image</returns>
        public static ImageList GetGlbResImageStrip(string key)
        {
            // A missing strip gives an empty ImageList rather than null, so callers that enumerate
            // the Images of the result simply add nothing.
            var image = key.LoadImage(_Resources);
            if (image == null) return new ImageList();

            // The image size comes from the strip height, so a strip 16 pixels high is cut into
            // 16x16 images.
            var list = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(image.Height, image.Height), TransparentColor = Color.Transparent };
            list.Images.AddStrip(image);
            return list;
        }

        public static void AddGlbResImage(this ImageList.ImageCollection images, int id,
            ImageSize size = ImageSize.Small)
        {
            AddGlbResImage(images, id.ToString(), size);
        }

        public static void AddGlbResImage(this ImageList.ImageCollection images, string key,
            ImageSize size = ImageSize.Small)
        {
            // A key with no image of its own falls back to the image with id 0, so an entry is
            // still added under the requested key and later images keep their positions.
            images.Add(key, LoadGlbResImage(key, size) ?? LoadGlbResImage(0, size));
        }

        public static void AddGlbResIcon(this ImageList.ImageCollection images, int id)
        {
            AddGlbResIcon(images, id.ToString());
        }

        public static void AddGlbResIcon(this ImageList.ImageCollection images, int id, ImageSize size)
        {
            AddGlbResIcon(images, id.ToString(), size);
        }

        public static void AddGlbResIcon(this ImageList.ImageCollection images, string key)
        {
            // Same fallback as for images: id 0 stands in when the key has no icon, so the key is
            // still added.
            images.Add(key, LoadGlbResIcon(key) ?? LoadGlbResIcon(0));
        }

        public static void AddGlbResIcon(this ImageList.ImageCollection images, string key, ImageSize size)
        {
            // Same fallback to id 0, loaded at the requested size.
            images.Add(key, LoadGlbResIcon(key, size) ?? LoadGlbResIcon(0, size));
        }

        public static ImageList NewImageList(ImageSize size)
        {
            return NewImageList(size.GetSize());
        }

        public static ImageList NewImageList(ImageSize size, ColorDepth depth)
        {
            return NewImageList(size.GetSize(), depth);
        }

        public static ImageList NewImageList(Size size)
        {
            return NewImageList(size, ColorDepth.Depth32Bit, Color.Transparent);
        }

        public static ImageList NewImageList(Size size, ColorDepth depth)
        {
            return NewImageList(size, depth, Color.Transparent);
        }

        /// <summary>
        /// Every list built here has its image size passed through GdmGlobals.SetDpiSize, so
        /// the size of the list's images can differ from the size that was asked for.
        /// </summary>
        public static ImageList NewImageList(Size size, ColorDepth depth, Color transparentColor)
        {
            return new ImageList
            {
                ColorDepth = depth,
                ImageSize = GdmGlobals.SetDpiSize(size),
                TransparentColor = transparentColor
            };
        }

        public static ImageList NewImageStrip(this Image image)
        {
            return NewImageStrip(image, ColorDepth.Depth32Bit, Color.Transparent);
        }

        public static ImageList NewImageStrip(this Image image, ColorDepth depth)
        {
            return NewImageStrip(image, depth, Color.Transparent);
        }

        /// <summary>
        /// The image size is taken from the image height, so frames are assumed to be square.
        /// </summary>
        public static ImageList NewImageStrip(this Image image, ColorDepth depth, Color transparentColor)
        {
            if (image == null) return new ImageList {ColorDepth = depth, TransparentColor = transparentColor};
            return NewImageStrip(image, 
                    image != null ? new Size(image.Height, image.Height) : Size.Empty, 
                    depth, transparentColor);
        }

        public static ImageList NewImageStrip(this Image image, Size size)
        {
            return NewImageStrip(image, size, ColorDepth.Depth32Bit, Color.Transparent);
        }

        public static ImageList NewImageStrip(this Image image, Size size, ColorDepth depth)
        {
            return NewImageStrip(image, size, depth, Color.Transparent);
        }

        /// <summary>
        /// The strip is added only when its height equals size.Height and its width is a whole
        /// multiple of size.Width. For example, a 64x16 strip with a 16x16 size gives 4 images,
        /// while a 70x16 strip gives an empty list. A null image also gives an empty list, and
        /// because the null check comes first, the Size.Empty passed for a null image is never used
        /// as a divisor.
        /// </summary>
        public static ImageList NewImageStrip(this Image image, Size size, ColorDepth depth, Color transparentColor)
        {
            var list = new ImageList {ImageSize = size, ColorDepth = depth, TransparentColor = transparentColor};

            if (image != null && image.Height == size.Height && image.Width%size.Width == 0)
                list.Images.AddStrip(image);
            return list;
        }
        #endregion

        #region CommandBar Handling

        [CLSCompliant(false)]
        public static void AddGlbResImageStrip(this XtremeCommandBars.IImageManagerIcons icons, string key, int startId)
        {
            // Strip frames are given consecutive ids starting at startId, in the order they appear
            // in the strip.
            foreach (var image in GetGlbResImageStrip(key).Images)
                icons.AddBitmap((Bitmap)image, startId++);
        }

        [CLSCompliant(false)]
        public static void AddGlbResImages(this XtremeCommandBars.IImageManagerIcons icons, IEnumerable<int> ids,
            ImageSize size = default(ImageSize))
        {
            foreach (var id in ids) { AddGlbResImage(icons, id, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResImages(this XtremeCommandBars.IImageManagerIcons icons, IEnumerable<string> keys,
            ImageSize size = default(ImageSize))
        {
            // With string keys there is no numeric id, so each image is registered under the
            // manager's current Count, which is the next position in the manager.
            foreach (var key in keys) { AddGlbResImage(icons, key, icons.Count, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcons(this XtremeCommandBars.IImageManagerIcons icons, IEnumerable<int> ids,
            ImageSize size = default(ImageSize))
        {
            foreach (var id in ids) { AddGlbResIcon(icons, id, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcons(this XtremeCommandBars.IImageManagerIcons icons, IEnumerable<string> keys,
            ImageSize size = default(ImageSize))
        {
            // Each icon is registered under the manager's current Count, as for images.
            foreach (var key in keys) { AddGlbResIcon(icons, key, icons.Count, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResImage(this XtremeCommandBars.IImageManagerIcons icons, int id, ImageSize size = default(ImageSize))
        {
            AddGlbResImage(icons, id.ToString(), id, size);
        }

        /// <summary>
        /// The icon for the key is tried first. Only when it is missing is a bitmap added, and that
        /// bitmap is looked up by the key as well.
        /// </summary>
        [CLSCompliant(false)]
        public static void AddGlbResImage(this XtremeCommandBars.IImageManagerIcons icons, string key, int id,
            ImageSize size = default(ImageSize))
        {
            var icon = FindGlbResIcon(key);
            if (icon != null) icons.AddIcon(icon, id, size);
            else icons.AddBitmap(LoadGlbResBitmap(key, size), id);
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcon(this XtremeCommandBars.IImageManagerIcons icons, int id, ImageSize size = default(ImageSize))
        {
            AddGlbResIcon(icons, id.ToString(), id, size);
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcon(this XtremeCommandBars.IImageManagerIcons icons, string key, int id, ImageSize size = default(ImageSize))
        {
            // The icon is passed on whether or not it was found. There is no placeholder here,
            // unlike the ImageCollection overloads.
            icons.AddIcon(LoadGlbResIcon(key), id, size);
        }
        #endregion

        #region DockingPanel Handling

        [CLSCompliant(false)]
        public static void AddGlbResImageStrip(this XtremeDockingPane.IImageManagerIcons icons, string key, int startId)
        {
            foreach (var image in GetGlbResImageStrip(key).Images)
                icons.AddBitmap((Bitmap)image, startId++);
        }

        [CLSCompliant(false)]
        public static void AddGlbResImages(this XtremeDockingPane.IImageManagerIcons icons, IEnumerable<int> ids,
            ImageSize size = default(ImageSize))
        {
            foreach (var id in ids) { AddGlbResImage(icons, id, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResImages(this XtremeDockingPane.IImageManagerIcons icons, IEnumerable<string> keys,
            ImageSize size = default(ImageSize))
        {
            // String keys are registered under the manager's current Count, as in the command bar
            // overloads.
            foreach (var key in keys) { AddGlbResImage(icons, key, icons.Count, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcons(this XtremeDockingPane.IImageManagerIcons icons, IEnumerable<int> ids,
            ImageSize size = default(ImageSize))
        {
            foreach (var id in ids) { AddGlbResIcon(icons, id, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcons(this XtremeDockingPane.IImageManagerIcons icons, IEnumerable<string> keys,
            ImageSize size = default(ImageSize))
        {
            foreach (var key in keys) { AddGlbResIcon(icons, key, icons.Count, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResImage(this XtremeDockingPane.IImageManagerIcons icons, int id, ImageSize size = default(ImageSize))
        {
            AddGlbResImage(icons, id.ToString(), id, size);
        }

        /// <summary>
        /// The icon for the key is tried first, then a bitmap looked up by the key.
        /// </summary>
        [CLSCompliant(false)]
        public static void AddGlbResImage(this XtremeDockingPane.IImageManagerIcons icons, string key, int id,
            ImageSize size = default(ImageSize))
        {
            var icon = FindGlbResIcon(key);
            if (icon != null) icons.AddIcon(icon, id, size);
            else icons.AddBitmap(LoadGlbResBitmap(key, size), id);
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcon(this XtremeDockingPane.IImageManagerIcons icons, int id, ImageSize size = default(ImageSize))
        {
            AddGlbResIcon(icons, id.ToString(), id, size);
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcon(this XtremeDockingPane.IImageManagerIcons icons, string key, int id, ImageSize size = default(ImageSize))
        {
            icons.AddIcon(LoadGlbResIcon(key), id, size);
        }
        #endregion

        #region ReportControl Handling

        [CLSCompliant(false)]
        public static void AddGlbResImageStrip(this XtremeReportControl.IImageManagerIcons icons, string key, int startId)
        {
            foreach (var image in GetGlbResImageStrip(key).Images)
                icons.AddBitmap((Bitmap)image, startId++);
        }

        [CLSCompliant(false)]
        public static void AddGlbResImages(this XtremeReportControl.IImageManagerIcons icons,
            IEnumerable<int> ids, ImageSize size = default(ImageSize))
        {
            foreach (var id in ids) { AddGlbResImage(icons, id, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResImages(this XtremeReportControl.IImageManagerIcons icons,
            IEnumerable<string> keys, ImageSize size = default(ImageSize))
        {
            // String keys are registered under the manager's current Count.
            foreach (var key in keys) { AddGlbResImage(icons, key, icons.Count, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcons(this XtremeReportControl.IImageManagerIcons icons,
            IEnumerable<int> ids, ImageSize size = default(ImageSize))
        {
            foreach (var id in ids) { AddGlbResIcon(icons, id, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcons(this XtremeReportControl.IImageManagerIcons icons,
            IEnumerable<string> keys, ImageSize size = default(ImageSize))
        {
            foreach (var key in keys) { AddGlbResIcon(icons, key, icons.Count, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResImage(this XtremeReportControl.IImageManagerIcons icons, int id,
            ImageSize size = default(ImageSize))
        {
            AddGlbResImage(icons, id.ToString(), id, size);
        }

        /// <summary>
        /// The icon for the key is tried first, then a bitmap looked up by the key.
        /// </summary>
        [CLSCompliant(false)]
        public static void AddGlbResImage(this XtremeReportControl.IImageManagerIcons icons, string key, int id,
            ImageSize size = default(ImageSize))
        {
            var icon = FindGlbResIcon(key);
            if (icon != null) icons.AddIcon(icon, id, size);
            else icons.AddBitmap(LoadGlbResBitmap(key, size), id);
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcon(this XtremeReportControl.IImageManagerIcons icons, int id, ImageSize size = default(ImageSize))
        {
            AddGlbResIcon(icons, id.ToString(), id, size);
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcon(this XtremeReportControl.IImageManagerIcons icons, string key, int id,
            ImageSize size = default(ImageSize))
        {
            icons.AddIcon(LoadGlbResIcon(key), id, size);
        }
        #endregion

        #region PropertyGrid Handling

        [CLSCompliant(false)]
        public static void AddGlbResImageStrip(this XtremePropertyGrid.IImageManagerIcons icons, string key, int startId)
        {
            foreach (var image in GetGlbResImageStrip(key).Images)
                icons.AddBitmap((Bitmap)image, startId++);
        }

        [CLSCompliant(false)]
        public static void AddGlbResImages(this XtremePropertyGrid.IImageManagerIcons icons,
            IEnumerable<int> ids, ImageSize size = default(ImageSize))
        {
            foreach (var id in ids) { AddGlbResImage(icons, id, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResImages(this XtremePropertyGrid.IImageManagerIcons icons,
            IEnumerable<string> keys, ImageSize size = default(ImageSize))
        {
            // String keys are registered under the manager's current Count.
            foreach (var key in keys) { AddGlbResImage(icons, key, icons.Count, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcons(this XtremePropertyGrid.IImageManagerIcons icons,
            IEnumerable<int> ids, ImageSize size = default(ImageSize))
        {
            foreach (var id in ids) { AddGlbResIcon(icons, id, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcons(this XtremePropertyGrid.IImageManagerIcons icons,
            IEnumerable<string> keys, ImageSize size = default(ImageSize))
        {
            foreach (var key in keys) { AddGlbResIcon(icons, key, icons.Count, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResImage(this XtremePropertyGrid.IImageManagerIcons icons, int id, ImageSize size = default(ImageSize))
        {
            AddGlbResImage(icons, id.ToString(), id, size);
        }

        /// <summary>
        /// The icon for the key is tried first, then a bitmap looked up by the key.
        /// </summary>
        [CLSCompliant(false)]
        public static void AddGlbResImage(this XtremePropertyGrid.IImageManagerIcons icons, string key, int id,
            ImageSize size = default(ImageSize))
        {
            var icon = FindGlbResIcon(key);
            if (icon != null) icons.AddIcon(icon, id, size);
            else icons.AddBitmap(LoadGlbResBitmap(key, size), id);
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcon(this XtremePropertyGrid.IImageManagerIcons icons, int id, ImageSize size = default(ImageSize))
        {
            AddGlbResIcon(icons, id.ToString(), id, size);
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcon(this XtremePropertyGrid.IImageManagerIcons icons, string key, int id,
            ImageSize size = default(ImageSize))
        {
            icons.AddIcon(LoadGlbResIcon(key), id, size);
        }
        #endregion

        #region TaskPanel Handling

        [CLSCompliant(false)]
        public static void AddGlbResImageStrip(this XtremeTaskPanel.IImageManagerIcons icons, string key, int startId)
        {
            foreach (var image in GetGlbResImageStrip(key).Images)
                icons.AddBitmap((Bitmap)image, startId++);
        }

        [CLSCompliant(false)]
        public static void AddGlbResImages(this XtremeTaskPanel.IImageManagerIcons icons,
            IEnumerable<int> ids, ImageSize size = default(ImageSize))
        {
            foreach (var id in ids) { AddGlbResImage(icons, id, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResImages(this XtremeTaskPanel.IImageManagerIcons icons,
            IEnumerable<string> keys, ImageSize size = default(ImageSize))
        {
            // String keys are registered under the manager's current Count.
            foreach (var key in keys) { AddGlbResImage(icons, key, icons.Count, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcons(this XtremeTaskPanel.IImageManagerIcons icons,
            IEnumerable<int> ids, ImageSize size = default(ImageSize))
        {
            foreach (var id in ids) { AddGlbResIcon(icons, id, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcons(this XtremeTaskPanel.IImageManagerIcons icons,
            IEnumerable<string> keys, ImageSize size = default(ImageSize))
        {
            foreach (var key in keys) { AddGlbResIcon(icons, key, icons.Count, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResImage(this XtremeTaskPanel.IImageManagerIcons icons, int id, ImageSize size = default(ImageSize))
        {
            AddGlbResImage(icons, id.ToString(), id, size);
        }

        /// <summary>
        /// The icon for the key is tried first, then a bitmap looked up by the key.
        /// </summary>
        [CLSCompliant(false)]
        public static void AddGlbResImage(this XtremeTaskPanel.IImageManagerIcons icons, string key, int id,
            ImageSize size = default(ImageSize))
        {
            var icon = FindGlbResIcon(key);
            if (icon != null) icons.AddIcon(icon, id, size);
            else icons.AddBitmap(LoadGlbResBitmap(key, size), id);
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcon(this XtremeTaskPanel.IImageManagerIcons icons, int id, ImageSize size = default(ImageSize))
        {
            AddGlbResIcon(icons, id.ToString(), id, size);
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcon(this XtremeTaskPanel.IImageManagerIcons icons, string key, int id,
            ImageSize size = default(ImageSize))
        {
            icons.AddIcon(LoadGlbResIcon(key), id, size);
        }

        #endregion

        #region SuiteControls Handling

        [CLSCompliant(false)]
        public static void AddGlbResImageStrip(this XtremeSuiteControls.IImageManagerIcons icons, string key, int startId)
        {
            foreach (var image in GetGlbResImageStrip(key).Images)
                icons.AddBitmap((Bitmap)image, startId++);
        }

        [CLSCompliant(false)]
        public static void AddGlbResImages(this XtremeSuiteControls.IImageManagerIcons icons,
            IEnumerable<int> ids, ImageSize size = default(ImageSize))
        {
            foreach (var id in ids) { AddGlbResImage(icons, id, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResImages(this XtremeSuiteControls.IImageManagerIcons icons,
            IEnumerable<string> keys, ImageSize size = default(ImageSize))
        {
            // String keys are registered under the manager's current Count.
            foreach (var key in keys) { AddGlbResImage(icons, key, icons.Count, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcons(this XtremeSuiteControls.IImageManagerIcons icons,
            IEnumerable<int> ids, ImageSize size = default(ImageSize))
        {
            foreach (var id in ids) { AddGlbResIcon(icons, id, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcons(this XtremeSuiteControls.IImageManagerIcons icons,
            IEnumerable<string> keys, ImageSize size = default(ImageSize))
        {
            foreach (var key in keys) { AddGlbResIcon(icons, key, icons.Count, size); }
        }

        [CLSCompliant(false)]
        public static void AddGlbResImage(this XtremeSuiteControls.IImageManagerIcons icons, int id, ImageSize size = default(ImageSize))
        {
            AddGlbResImage(icons, id.ToString(), id, size);
        }

        /// <summary>
        /// The icon for the key is tried first, then a bitmap looked up by the key.
        /// </summary>
        [CLSCompliant(false)]
        public static void AddGlbResImage(this XtremeSuiteControls.IImageManagerIcons icons, string key, int id,
            ImageSize size = default(ImageSize))
        {
            var icon = FindGlbResIcon(key);
            if (icon != null) icons.AddIcon(icon, id, size);
            else icons.AddBitmap(LoadGlbResBitmap(key, size), id);
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcon(this XtremeSuiteControls.IImageManagerIcons icons, int id, ImageSize size = default(ImageSize))
        {
            AddGlbResIcon(icons, id.ToString(), id, size);
        }

        [CLSCompliant(false)]
        public static void AddGlbResIcon(this XtremeSuiteControls.IImageManagerIcons icons, string key, int id,
            ImageSize size = default(ImageSize))
        {
            icons.AddIcon(LoadGlbResIcon(key), id, size);
        }
        #endregion

        #region ShieldInfo ToolTip

        public static void AddShieldInfo(this Control control, GenericError error = GenericError.Unknown, int width = 0)
        {
            // The enum name is split into words and sentence-cased to form the notice text.
            AddShieldInfo(control, error.ToString().AsBrokenWords().ToSentenceCase(), width);
        }

        /// <summary>
        /// Adds a panel named after the control plus "_shield" to the bottom left of the control.
        /// The panel holds a 16x16 image and a label that is cut off with an ellipsis when the text
        /// is too long. A second call on the same control does nothing, because of that name.
        /// </summary>
        public static void AddShieldInfo(this Control control, string description = null, int width = 0)
        {
            control.SuspendLayout();

            var name = control.Name + "_shield";
            // The early return must resume layout as well, or layout on the control would stay
            // suspended.
            if (control.Controls.ContainsKey(name))
            {
                control.ResumeLayout();
                return;
            }

            // The panel is hidden until its children are placed, and is shown only at the end.
            var panel = new Panel { Name = name, TabStop = false, Visible = false };
            control.Controls.Add(panel);

            // The panel sits 7 pixels in from the left and 27 pixels up from the bottom of the
            // client area. Its bottom-left anchor keeps it there when the control is resized.
            panel.Location = new Point(7, control.ClientSize.Height - 27);
            panel.Size = new Size(150, 23);
            panel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            var label = new Label { AutoSize = false, AutoEllipsis = true, Font = SystemFonts.MessageBoxFont, TabStop = false, Text = description };
            panel.Controls.Add(label);

            label.Location = new Point(16, 3);
            // The label starts at x = 16, just past the 16-pixel image, and is 20 pixels narrower
            // than the panel, so with the default panel width it is 130 pixels wide. Its anchoring
            // lets it grow with the panel.
            label.Size = new Size(panel.ClientSize.Width - 20, 17);
            label.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            var shield = new PictureBox { Size = new Size(16, 16), TabStop = false, Image = LoadGlbResImage(1619) };
            panel.Controls.Add(shield);

            shield.Location = new Point(0, 3);
            shield.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            // A width of 0 or less keeps the default width of 150 pixels.
            if (width > 0) panel.Width = width;
            panel.Visible = true;
            // Brought to the front so the notice is drawn above the control's other children.
            panel.BringToFront();

            control.ResumeLayout();
        }

        #endregion

        /// <summary>
        /// (FRAMEWORK READY) Add a 'required' image to the right hand side of each specified control and add the image to the parent's controls collection.
        /// Use for FieldBar controls only... When anchored, the image is anchored to the top right.
        /// </summary>
        /// <param name="controls">the controls you want to add the image for</param>
        /// <param name="anchored">the control you want to anchor the image to the control</param>
        public static void AddFieldReqIcon(this IEnumerable<Control> controls, bool anchored = false)
        {
            foreach (var control in controls)
                AddFieldReqIcon(control, anchored);
        }

        /// <summary>
        /// The marker is added to the parent, not to the control, so a control without a parent
        /// gets none. The "_req" name stops a second marker from being added.
        /// </summary>
        public static void AddFieldReqIcon(this Control control, bool anchored = false)
        {
            if (control.Parent == null) return;
            var name = control.Name + "_req";
            if (control.Parent.Controls.ContainsKey(name)) return;

            var pictureBox = new PictureBox
            {
                Name = name,
                Enabled = false,
                Size = new Size(5, 5),
                Location = new Point(control.Left + control.Width + 3, control.Top + 7),
                BackgroundImageLayout = ImageLayout.None,
                BackgroundImage = FieldReqImage,
            };
            // Anchoring to the top right keeps the marker beside a control that stretches with its
            // parent.
            if (anchored) pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBox.BringToFront();

            control.Parent.Controls.Add(pictureBox);
        }

        #region Image and Bitmaps

        private static Image _FieldReqImage;

        private const string DEF_REQIMG = "REQUIRED";
        private const string ICON_PREFIX    = "I";
        private const string CURSOR_PREFIX  = "C";
        
        /// <summary>
        /// Loaded on first access and then reused by every field marker. If the load returns null,
        /// it is tried again on the next access.
        /// </summary>
        public static Image FieldReqImage 
        { 
            get { return _FieldReqImage ?? (_FieldReqImage = LoadGlbResImage(DEF_REQIMG)); } 
        }

        /// <summary>
        /// (FRAMEWORK READY) load string data from specified primary resource manager using KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <returns>resource data string loaded from resources</returns>
        public static string LoadResData(this System.Resources.ResourceManager primary, string key)
        {
            return primary.LoadResData(key, Encoding.ASCII);
        }

        /// <summary>
        /// (FRAMEWORK READY) load string data from specified primary resource manager using KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="encoding">the text encoding to use for byte conversion. (default: ASCII)</param>
        /// <returns>resource data string loaded from resources</returns>
        public static string LoadResData(this System.Resources.ResourceManager primary, string key, Encoding encoding)
        {
            //try loading from primary source, try loading from global, otherwise return default
            var result = primary.LoadBytes(key) ?? LoadGlbResBytes(key);
            // A key found in neither resource set gives an empty string rather than null. A null
            // encoding falls back to ASCII.
            return null == result ? string.Empty : (encoding ?? Encoding.ASCII).GetString(result);
        }

        /// <summary>
        /// (FRAMEWORK READY) load byte data from specified primary resource manager using KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource you wish to load</param>
        /// <returns>resource data bytes loaded from resources</returns>
        public static byte[] LoadResBytes(this System.Resources.ResourceManager primary, string key)
        {
            //try loading from primary source, try loading from global, otherwise return default
            return primary.LoadBytes(key) ?? LoadGlbResBytes(key);
        }

        /// <summary>
        /// (FRAMEWORK READY) load data stream from specified primary resource manager using KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource you wish to load</param>
        /// <returns>resource data stream loaded from resources</returns>
        public static UnmanagedMemoryStream LoadResStream(this System.Resources.ResourceManager primary, string key)
        {
            //try loading from primary source, try loading from global, otherwise return default
            return primary.LoadStream(key) ?? LoadGlbResStream(key);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="state">the image state the resulting image should represent</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>resource image loaded from resources</returns>
        public static Image LoadResImage(this System.Resources.ResourceManager primary, string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return primary.LoadResBitmap(key, state, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="state">the image state the resulting image should represent</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>resource image loaded from resources</returns>
        public static Bitmap LoadResBitmap(this System.Resources.ResourceManager primary, string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            // For the disabled state the normal bitmap is loaded first and then converted. A null
            // result passes through ConvertBitmap unchanged.
            return state != ImageState.Disabled ? primary.LoadResBitmap(key, size) : ConvertBitmap(primary.LoadResBitmap(key, size), ImageState.Disabled);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>resource image loaded from resources</returns>
        public static Image LoadResImage(this System.Resources.ResourceManager primary, string key, ImageSize size = ImageSize.Small)
        {
            return primary.LoadResBitmap(key, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>resource image loaded from resources</returns>
        public static Bitmap LoadResBitmap(this System.Resources.ResourceManager primary, string key, ImageSize size = ImageSize.Small)
        {
            // Lookup order: an icon at the requested size, then a bitmap in the primary set, then
            // the global set. LoadResIconBitmap already falls back to a global icon, so a global
            // icon wins over a bitmap in the primary set.
            return primary.LoadResIconBitmap(key, size) ?? primary.LoadBitmap(key) ?? LoadGlbResBitmap(key, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>resource image loaded from resources</returns>
        public static Image LoadResImage(this System.Resources.ResourceManager primary, string key, Size size)
        {
            return primary.LoadResBitmap(key, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>resource image loaded from resources</returns>
        public static Bitmap LoadResBitmap(this System.Resources.ResourceManager primary, string key, Size size)
        {
            // Same lookup order as the ImageSize overload, using an explicit size.
            return primary.LoadResIconBitmap(key, size) ?? primary.LoadBitmap(key) ?? LoadGlbResBitmap(key, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <returns>resource image loaded from resources</returns>
        public static Image LoadResIconImage(this System.Resources.ResourceManager primary, string key)
        {
            return primary.LoadResIconBitmap(key);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <returns>resource image loaded from resources</returns>
        public static Bitmap LoadResIconBitmap(this System.Resources.ResourceManager primary, string key)
        {
            // A primary icon is converted at its own size; a global icon is used only when the
            // primary set has none.
            var bitmap = primary.LoadIcon(key)?.ToBitmap();
            if (bitmap == null)
            {
                var icon = FindGlbResIcon(key);
                if (icon == null) return null;
                bitmap = icon.ToBitmap();
            }

            return bitmap;
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>resource image loaded from resources</returns>
        public static Image LoadResIconImage(this System.Resources.ResourceManager primary, string key, ImageSize size)
        {
            return primary.LoadResIconBitmap(key, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>resource image loaded from resources</returns>
        public static Bitmap LoadResIconBitmap(this System.Resources.ResourceManager primary, string key, ImageSize size)
        {
            // The primary icon is tried first, then the global icon with the same key, and both
            // are converted to the requested size.
            return primary.LoadIcon(key)?.ToBitmap(size) ?? FindGlbResIcon(key)?.ToBitmap(size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>resource image loaded from resources</returns>
        public static Image LoadResIconImage(this System.Resources.ResourceManager primary, string key, Size size)
        {
            return primary.LoadResIconBitmap(key, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>resource image loaded from resources</returns>
        public static Bitmap LoadResIconBitmap(this System.Resources.ResourceManager primary, string key, Size size)
        {
            // Only a global icon is resized here. A primary icon loaded at the size is converted
            // as it comes back.
            var bitmap = primary.LoadIcon(key, size)?.ToBitmap();
            if (bitmap == null)
            {
                var icon = FindGlbResIcon(key);
                if (icon == null) return null;
                bitmap = icon.ToBitmap(size);
            }

            return bitmap;
        }

        /// <summary>
        /// (FRAMEWORK READY) load icon from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <returns>resource icon loaded from resources</returns>
        public static Icon LoadResIcon(this System.Resources.ResourceManager primary, string key)
        {
            return primary.LoadIcon(key) ?? LoadGlbResIcon(key);
        }

        /// <summary>
        /// (FRAMEWORK READY) load icon from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="size">the icon size the requested icon must be</param>
        /// <returns>resource icon loaded from resources</returns>
        public static Icon LoadResIcon(this System.Resources.ResourceManager primary, string key, ImageSize size)
        {
            return primary.LoadIcon(key, size) ?? LoadGlbResIcon(key, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load icon from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <param name="size">the icon size the requested icon must be</param>
        /// <returns>resource icon loaded from resources</returns>
        public static Icon LoadResIcon(this System.Resources.ResourceManager primary, string key, Size size)
        {
            return primary.LoadIcon(key, size) ?? LoadGlbResIcon(key, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load cursor from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource data from</param>
        /// <param name="key">name of resource string you wish to load</param>
        /// <returns>resource cursor loaded from resources</returns>
        public static Cursor LoadResCursor(this System.Resources.ResourceManager primary, string key)
        {
            return primary.LoadCursor(key) ?? LoadGlbResCursor(key);
        }

        /// <summary>
        /// (FRAMEWORK READY) load menu string from primary manager using RES_ID or Global Resources.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource id from</param>
        /// <param name="id">resource id of menu to load</param>
        /// <param name="args">additional formatting arguments</param>
        /// <returns>resource menu string</returns>
        public static string LoadResMenuString(this System.Resources.ResourceManager primary, int id, params object[] args)
        {
            var str = primary.LoadMenuString(id, args);
            // An empty string also counts as missing, so an entry left blank in the primary set is
            // replaced by the global one.
            if (string.IsNullOrEmpty(str)) { str = LoadGlbResMenuString(id, args); }
            return str;
        }

        /// <summary>
        /// (FRAMEWORK READY) load menu string from primary manager using RES_ID or Global Resources.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource id from</param>
        /// <param name="id">resource id of menu to load</param>
        /// <returns>resource menu string</returns>
        public static string LoadResMenuString(this System.Resources.ResourceManager primary, int id)
        {
            var str = primary.LoadMenuString(id);
            if (string.IsNullOrEmpty(str)) { str = LoadGlbResMenuString(id); }
            return str;
        }

        /// <summary>
        /// (FRAMEWORK READY) load menu string from primary manager using RES_KEY+RES_ID or Global _Resources using key+id.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource key and id from</param>
        /// <param name="key">resource key of menu to load</param>
        /// <param name="id">resource id associated with specifed menu key</param>
        /// <returns>resource menu string</returns>
        public static string LoadResMenuString(this System.Resources.ResourceManager primary, string key, int id)
        {
            var str = primary.LoadMenuString(key, id);
            if (string.IsNullOrEmpty(str)) { str = LoadGlbResMenuString(key, id); }
            return str;
        }

        /// <summary>
        /// (FRAMEWORK READY) load menu string from primary manager using RES_KEY+RES_ID or Global _Resources using key+id.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource key and id from</param>
        /// <param name="key">resource key of menu to load</param>
        /// <param name="id">resource id associated with specifed menu key</param>
        /// <param name="args">additional formatting arguments</param>
        /// <returns>resource menu string</returns>
        public static string LoadResMenuString(this System.Resources.ResourceManager primary, string key, int id, params object[] args)
        {
            var str = primary.LoadMenuString(key, id, args);
            if (string.IsNullOrEmpty(str)) { str = LoadGlbResMenuString(key, id, args); }
            return str;
        }

        /// <summary>
        /// (FRAMEWORK READY) load string from specified primary resource manager using RES_ID or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource id from</param>
        /// <param name="id">resource id of string to load</param>
        /// <param name="args">additional formatting arguments</param>
        /// <returns>resource id string loaded from resource of manager</returns>
        public static string LoadResString(this System.Resources.ResourceManager primary, int id, params object[] args)
        {
            var str = primary.LoadString(id, args);
            // An empty primary string falls back to the global string as well as a missing one.
            if (string.IsNullOrEmpty(str)) { str = LoadGlbResString(id, args); }
            return str;
        }

        /// <summary>
        /// (FRAMEWORK READY) load string from specified primary resource manager using RES_ID or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource id from</param>
        /// <param name="id">resource id of string to load</param>
        /// <returns>resource id string loaded from resource of manager</returns>
        public static string LoadResString(this System.Resources.ResourceManager primary, int id)
        {
            var str = primary.LoadString(id);
            if (string.IsNullOrEmpty(str)) { str = LoadGlbResString(id); }
            return str;
        }

        /// <summary>
        /// (FRAMEWORK READY) load string from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource key from</param>
        /// <param name="key">resource key of string to load</param>
        /// <param name="args">additional formatting arguments</param>
        /// <returns>resource key string loaded from resource of manager</returns>
        public static string LoadResString(this System.Resources.ResourceManager primary, string key, params object[] args)
        {
            var str = primary.LoadString(key, args);
            if (string.IsNullOrEmpty(str)) { str = LoadGlbResString(key, args); }
            return str;
        }

        /// <summary>
        /// (FRAMEWORK READY) load string from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource key from</param>
        /// <param name="key">resource key of string to load</param>
        /// <returns>resource key string loaded from resource of manager</returns>
        public static string LoadResString(this System.Resources.ResourceManager primary, string key)
        {
            var str = primary.LoadString(key);
            if (string.IsNullOrEmpty(str)) { str = LoadGlbResString(key); }
            return str;
        }

        /// <summary>
        /// (FRAMEWORK READY) load object from specified primary resource manager using RES_KEY or Global _Resources manager.<br />
        /// This method will first try the specified primary resource manager, then the GlobalResources (ResManager).
        /// </summary>
        /// <param name="primary">primary resource manager to load resource key from</param>
        /// <param name="key">resource key of object to load</param>
        /// <returns>resource object loaded from resource of manager</returns>
        public static object LoadResObject(this System.Resources.ResourceManager primary, string key)
        {
            return primary.LoadObject(key) ?? LoadGlbResObject(key);
        }

        /// <summary>
        /// (FRAMEWORK READY) convert a specified image to a different image state bitmap
        /// </summary>
        /// <param name="image">the input image you want to convert</param>
        /// <param name="state">the state you want to convert the image to</param>
        /// <returns>the converted image (or the input image if the conversion is not supported)</returns>
        public static Image ConvertImage(Image image, ImageState state)
        {
            // Only the disabled state is converted; Normal and any other state return the input
            // unchanged.
            if (image == null || ImageState.Normal == state) return image;
            if (state == ImageState.Disabled) return image.AsDisabled();
            return image;
        }

        /// <summary>
        /// (FRAMEWORK READY) convert a specified Bitmap to a different image state bitmap
        /// </summary>
        /// <param name="image">the input image you want to convert</param>
        /// <param name="state">the state you want to convert the image to</param>
        /// <returns>the converted bitmap image (or the input image if the conversion is not supported)</returns>
        public static Bitmap ConvertBitmap(Bitmap image, ImageState state)
        {
            if (image == null || ImageState.Normal == state) return image;
            if (state == ImageState.Disabled) return image.AsDisabled();
            return image;
        }

        /// <summary>
        /// (FRAMEWORK READY) load image of a specified state from (image+state) or global resources (image+state+size) or GetGlbResImage(key, ImageSize.Small).
        /// </summary>
        /// <param name="key">key image key to load</param>
        /// <param name="state">the image state the resulting image should represent</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Image LoadGlbResImage(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return LoadGlbResBitmap(key, state, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image of a specified state from (image+state) or global resources (image+state+size) or GetGlbResImage(key, ImageSize.Small).
        /// </summary>
        /// <param name="key">key image key to load</param>
        /// <param name="state">the image state the resulting image should represent</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Bitmap LoadGlbResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return state != ImageState.Disabled ? LoadGlbResBitmap(key, size) : ConvertBitmap(LoadGlbResBitmap(key, size), ImageState.Disabled);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image of a specified state from (image+state) or global resources (image+state+size) or GetGlbResImage(key, ImageSize.Small).
        /// </summary>
        /// <param name="id">int image id to load</param>
        /// <param name="state">the image state the resulting image should represent</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Image LoadGlbResImage(int id, ImageState state, ImageSize size = ImageSize.Small)
        {
            return LoadGlbResBitmap(id, state, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image of a specified state from (image+state) or global resources (image+state+size) or GetGlbResImage(key, ImageSize.Small).
        /// </summary>
        /// <param name="id">int image id to load</param>
        /// <param name="state">the image state the resulting image should represent</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Bitmap LoadGlbResBitmap(int id, ImageState state, ImageSize size = ImageSize.Small)
        {
            return state != ImageState.Disabled ? LoadGlbResBitmap(id, size) : ConvertBitmap(LoadGlbResBitmap(id, size), ImageState.Disabled);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (image+size) or (image+ImageSize.Small).
        /// </summary>
        /// <param name="id">int image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Image LoadGlbResImage(int id, ImageSize size = ImageSize.Small)
        {
            return LoadGlbResBitmap(id, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (image+size) or (image+ImageSize.Small).
        /// </summary>
        /// <param name="id">int image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Bitmap LoadGlbResBitmap(int id, ImageSize size = ImageSize.Small)
        {
            // The icon is tried first; if there is none, a bitmap is loaded under the same
            // prefixed key, for example "I42" for id 42.
            return LoadGlbResIconBitmap(id, size) ?? _Resources.LoadBitmap(GetIconKey(id)) ?? BlankBitmap(size.GetSize());
        }

        /// <summary>
        /// A missing image is a blank (transparent) placeholder of the asked size (16x16 when the
        /// size gives none), so image lists and buttons still get an image.
        /// </summary>
        private static Bitmap BlankBitmap(Size size)
        {
            return new Bitmap(size.Width > 0 ? size.Width : 16, size.Height > 0 ? size.Height : 16);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (image+size) or (image+ImageSize.Small).
        /// </summary>
        /// <param name="id">int image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Image LoadGlbResImage(int id, Size size)
        {
            return LoadGlbResBitmap(id, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (image+size) or (image+ImageSize.Small).
        /// </summary>
        /// <param name="id">int image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Bitmap LoadGlbResBitmap(int id, Size size)
        {
            return LoadGlbResIconBitmap(id, size) ?? _Resources.LoadBitmap(GetIconKey(id)) ?? BlankBitmap(size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (image+size) or (image+ImageSize.Small).
        /// </summary>
        /// <param name="key">key image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Image LoadGlbResImage(string key, ImageSize size = ImageSize.Small)
        {
            return LoadGlbResBitmap(key, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (image+size) or (image+ImageSize.Small).
        /// </summary>
        /// <param name="key">key image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Bitmap LoadGlbResBitmap(string key, ImageSize size = ImageSize.Small)
        {
            // A numeric string key is prefixed for the icon lookup only, so the bitmap fallback
            // uses the key exactly as given.
            return LoadGlbResIconBitmap(key, size) ?? _Resources.LoadBitmap(key) ?? BlankBitmap(size.GetSize());
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (image+size) or (image+ImageSize.Small).
        /// </summary>
        /// <param name="key">key image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Image LoadGlbResImage(string key, Size size)
        {
            return LoadGlbResBitmap(key, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (image+size) or (image+ImageSize.Small).
        /// </summary>
        /// <param name="key">key image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Bitmap LoadGlbResBitmap(string key, Size size)
        {
            return LoadGlbResIconBitmap(key, size) ?? _Resources.LoadBitmap(key) ?? BlankBitmap(size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="id">int image id to load</param>
        /// <returns>the image contained in the global resources</returns>
        public static Image LoadGlbResIconImage(int id)
        {
            return LoadGlbResIconBitmap(id);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="id">int image id to load</param>
        /// <returns>the image contained in the global resources</returns>
        public static Bitmap LoadGlbResIconBitmap(int id)
        {
            return FindGlbResIcon(id)?.ToBitmap();
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="id">int image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Image LoadGlbResIconImage(int id, ImageSize size)
        {
            return LoadGlbResIconBitmap(id, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="id">int image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Bitmap LoadGlbResIconBitmap(int id, ImageSize size)
        {
            var icon = FindGlbResIcon(id);
            return icon?.ToBitmap(size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="id">int image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Image LoadGlbResIconImage(int id, Size size)
        {
            return LoadGlbResIconBitmap(id, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="id">int image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Bitmap LoadGlbResIconBitmap(int id, Size size)
        {
            var icon = FindGlbResIcon(id);
            return icon?.ToBitmap(size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="key">key image id to load</param>
        /// <returns>the image contained in the global resources</returns>
        public static Image LoadGlbResIconImage(string key)
        {
            return LoadGlbResIconBitmap(key);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="key">key image id to load</param>
        /// <returns>the image contained in the global resources</returns>
        public static Bitmap LoadGlbResIconBitmap(string key)
        {
            return FindGlbResIcon(key)?.ToBitmap();
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="key">key image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Image LoadGlbResIconImage(string key, ImageSize size)
        {
            return LoadGlbResIconBitmap(key, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="key">key image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Bitmap LoadGlbResIconBitmap(string key, ImageSize size)
        {
            var icon = FindGlbResIcon(key);
            return icon?.ToBitmap(size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="key">key image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Image LoadGlbResIconImage(string key, Size size)
        {
            return LoadGlbResIconBitmap(key, size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load image from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="key">key image id to load</param>
        /// <param name="size">the image size the requested image must be</param>
        /// <returns>the image contained in the global resources</returns>
        public static Bitmap LoadGlbResIconBitmap(string key, Size size)
        {
            var icon = FindGlbResIcon(key);
            return icon?.ToBitmap(size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load icon from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="id">int icon id to load</param>
        /// <returns>the icon contained in the global resources</returns>
        public static Icon LoadGlbResIcon(int id)
        {
            // Numeric ids always get the icon prefix: id 42 is looked up as "I42".
            return FindGlbResIcon(id) ?? BlankIcon(Size.Empty);
        }

        /// <summary>
        /// (FRAMEWORK READY) load icon from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="id">int icon id to load</param>
        /// <param name="size">the icon size the requested icon must be</param>
        /// <returns>the icon contained in the global resources</returns>
        public static Icon LoadGlbResIcon(int id, ImageSize size)
        {
            return _Resources.LoadIcon(GetIconKey(id), size) ?? BlankIcon(size.GetSize());
        }

        /// <summary>
        /// (FRAMEWORK READY) load icon from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="id">int icon id to load</param>
        /// <param name="size">the icon size the requested icon must be</param>
        /// <returns>the icon contained in the global resources</returns>
        public static Icon LoadGlbResIcon(int id, Size size)
        {
            return _Resources.LoadIcon(GetIconKey(id), size) ?? BlankIcon(size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load icon from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="key">key icon id to load</param>
        /// <returns>the icon contained in the global resources</returns>
        public static Icon LoadGlbResIcon(string key)
        {
            return FindGlbResIcon(key) ?? BlankIcon(Size.Empty);
        }

        /// <summary>
        /// (FRAMEWORK READY) load icon from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="key">key icon id to load</param>
        /// <param name="size">the icon size the requested icon must be</param>
        /// <returns>the icon contained in the global resources</returns>
        public static Icon LoadGlbResIcon(string key, ImageSize size)
        {
            return _Resources.LoadIcon(GetIconKey(key), size) ?? BlankIcon(size.GetSize());
        }

        /// <summary>
        /// (FRAMEWORK READY) load icon from global resources (icon+KEY) or (icon+ImageSize.Small).
        /// </summary>
        /// <param name="key">key icon id to load</param>
        /// <param name="size">the icon size the requested icon must be</param>
        /// <returns>the icon contained in the global resources</returns>
        public static Icon LoadGlbResIcon(string key, Size size)
        {
            return _Resources.LoadIcon(GetIconKey(key), size) ?? BlankIcon(size);
        }

        // The stored icon or null: the image loaders go on to a bitmap of the key, then a blank image.
        private static Icon FindGlbResIcon(int id) => _Resources.LoadIcon(GetIconKey(id));

        private static Icon FindGlbResIcon(string key) => _Resources.LoadIcon(GetIconKey(key));

        /// <summary>
        /// A missing icon is the blank placeholder icon (I0) at the asked size (16x16 when the size
        /// gives none), as a missing image is a blank bitmap.
        /// </summary>
        private static Icon BlankIcon(Size size)
        {
            return _Resources.LoadIcon(GetIconKey(0)).ToIcon(size.IsEmpty ? new Size(16, 16) : size);
        }

        /// <summary>
        /// (FRAMEWORK READY) load cursor from global resources (cursor+KEY) or (cursor+ImageSize.Small).
        /// </summary>
        /// <param name="key">key cursor id to load</param>
        /// <returns>the cursor contained in the global resources</returns>
        public static Cursor LoadGlbResCursor(string key)
        {
            return _Resources.LoadCursor(GetCursorKey(key));
        }

        private static string GetIconKey(int id)
        {
            return ICON_PREFIX + id;
        }

        private static string GetIconKey(string key)
        {
            // Only numeric keys get the prefix, so "42" becomes "I42" while a name such as
            // "REQUIRED" is used as it is.
            return Information.IsNumeric(key) ? ICON_PREFIX + key : key;
        }

        private static string GetCursorKey(string key)
        {
            // Cursors use their own prefix, so "7" becomes "C7" and can sit beside an icon with
            // the same number.
            return Information.IsNumeric(key) ? CURSOR_PREFIX + key : key;
        }

        #endregion

        #region String Resources

        /// <summary>
        /// (FRAMEWORK READY) load menu string from global resources.
        /// </summary>
        /// <param name="id">resource id of menu to load</param>
        /// <returns>equivalent global resource menu string</returns>
        public static string LoadGlbResMenuString(int id)
        {
            return _Resources.LoadMenuString(id);
        }

        /// <summary>
        /// (FRAMEWORK READY) load menu string from global resources.
        /// </summary>
        /// <param name="id">resource id of menu to load</param>
        /// <param name="args">additional formatting arguments</param>
        /// <returns>equivalent global resource menu string</returns>
        public static string LoadGlbResMenuString(int id, params object[] args)
        {
            return _Resources.LoadMenuString(id, args);
        }

        /// <summary>
        /// (FRAMEWORK READY) load menu string from global resources.
        /// </summary>
        /// <param name="key">resource key of menu to load</param>
        /// <param name="id">associate resource id of menu to load</param>
        /// <returns>associate resource menu string</returns>
        public static string LoadGlbResMenuString(string key, int id)
        {
            return _Resources.LoadMenuString(key, id);
        }

        /// <summary>
        /// (FRAMEWORK READY) load menu string from global resources.
        /// </summary>
        /// <param name="key">resource key of menu to load</param>
        /// <param name="id">associated resource id of menu to load</param>
        /// <param name="args">additional formatting arguments</param>
        /// <returns>associated resource menu string</returns>
        public static string LoadGlbResMenuString(string key, int id, params object[] args)
        {
            return _Resources.LoadMenuString(key, id, args);
        }

        /// <summary>
        /// (FRAMEWORK READY) load resource data string from global resources, return string.Empty if not found.
        /// </summary>
        /// <param name="key">Resource Key to retrieve</param>
        /// <returns>Resource String or string.Empty if not found</returns>
        public static string LoadGlbResData(string key)
        {
            return _Resources.LoadData(key);
        }

        /// <summary>
        /// (FRAMEWORK READY) load resource data string from global resources, return string.Empty if not found.
        /// </summary>
        /// <param name="key">Resource Key to retrieve</param>
        /// <param name="encoding">the text encoding to use for byte conversion. (default: ASCII)</param>
        /// <returns>Resource String or string.Empty if not found</returns>
        public static string LoadGlbResData(string key, Encoding encoding)
        {
            return _Resources.LoadData(key, encoding);
        }

        /// <summary>
        /// (FRAMEWORK READY) load resource data stream from global resources, return null if not found.
        /// </summary>
        /// <param name="key">Resource Key to retrieve</param>
        /// <returns>Stream or null if not found</returns>
        public static UnmanagedMemoryStream LoadGlbResStream(string key)
        {
            return _Resources.LoadStream(key);
        }

        /// <summary>
        /// (FRAMEWORK READY) load resource data bytes from global resources, return null if not found.
        /// </summary>
        /// <param name="key">Resource Key to retrieve</param>
        /// <returns>byte array or null if not found</returns>
        public static byte[] LoadGlbResBytes(string key)
        {
            return _Resources.LoadBytes(key);
        }

        /// <summary>
        /// (FRAMEWORK READY) load resource string from global resources, return string.Empty if not found.
        /// </summary>
        /// <param name="id">resource id for string to load</param>
        /// <returns>associated string for resource or empty if not found</returns>
        public static string LoadGlbResString(int id)
        {
            return _Resources.LoadString(id);
        }

        /// <summary>
        /// (FRAMEWORK READY) load resource string from global resources, insert optional format args, return string.Empty if not found.
        /// </summary>
        /// <param name="id">resource id for string to load</param>
        /// <param name="args">optional format arguments for resulting string</param>
        /// <returns>associated string for resource or empty if not found</returns>
        public static string LoadGlbResString(int id, params object[] args)
        {
            return _Resources.LoadString(id, args);
        }

        /// <summary>
        /// (FRAMEWORK READY) load resource string from global resources, return string.Empty if not found.
        /// </summary>
        /// <param name="key">resource key for string to load</param>
        /// <returns>associated string for resource or empty if not found</returns>
        public static string LoadGlbResString(string key)
        {
            return _Resources.LoadString(key);
        }

        /// <summary>
        /// (FRAMEWORK READY) load resource string from global resources, insert optional format args, return string.Empty if not found.
        /// </summary>
        /// <param name="key">resource key for string to load</param>
        /// <param name="args">optional format arguments for resulting string</param>
        /// <returns>associated string for resource or empty if not found</returns>
        public static string LoadGlbResString(string key, params object[] args)
        {
            return _Resources.LoadString(key, args);
        }

        /// <summary>
        /// (FRAMEWORK READY) load resource object from global resources, return null.
        /// </summary>
        /// <param name="key">resource key for object to load</param>
        /// <returns>associated object for resource or null if not found</returns>
        public static object LoadGlbResObject(string key)
        {
            return _Resources.LoadObject(key);
        }

        #endregion
    }
}
