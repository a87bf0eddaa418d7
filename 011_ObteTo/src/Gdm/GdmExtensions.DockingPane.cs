/*
 * Extension methods that arrange panes of an AxDockingPane control, limit pane sizes, and produce
 * grayscale, disabled or overlaid copies of images. The layout methods either look panes up by id
 * or walk a PaneContainer tree depth-first (GetAdjacentPane, GetAdjacentPanes), then dock, attach
 * or float each pane relative to the one before it. Size-limit helpers pass every value through
 * GdmGlobals before writing the pane's track sizes. Image helpers draw into a new bitmap or a
 * clone. On failure they return the input image, or a plain bitmap of the input icon. Caught
 * exceptions go to Logger.Add, except in the single-pane DockPane, which swallows them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using AxXtremeDockingPane;
using ObteTo.Gdm.Core;
using XtremeDockingPane;

namespace ObteTo.Gdm
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public static partial class GdmExtensions
    {
        /// <summary>
        /// Docks the pane with id paneId beside the pane with id neighborId, passing 0 for width
        /// and height. An unknown paneId makes this a no-op. The neighbor lookup is passed on
        /// unchecked, so it may be null.
        /// </summary>
        public static void DockPane(this AxDockingPane control, int paneId, DockingDirection direction, int neighborId)
        {
            var pane = control.FindPane(paneId);
            if (pane == null) return;
            control.DockPane(pane, 0, 0, direction, control.FindPane(neighborId));
        }

        /// <summary>
        /// Chains the panes in ids in the given order, each one joined to the previous pane that
        /// was found. Ids with no pane are skipped, and the chain resumes from the last pane found:
        /// for ids [3, 7, 9] with 7 missing, pane 9 is joined to pane 3. A layout value not matched
        /// below does nothing.
        /// </summary>
        public static void ArrangePanes(this AxDockingPane control, IEnumerable<int> ids, PaneTabLayout layout)
        {
            switch (layout)
            {
                case PaneTabLayout.MergedTabs:
                    // previousPane is declared once and shared by all three cases, so each case
                    // resets it to null before its loop.
                    Pane previousPane = null;
                    foreach (var id in ids)
                    {
                        var pane = control.FindPane(id);
                        if (pane == null) continue;
                        // The first pane found is only remembered. Each later pane is attached to
                        // its predecessor, so all of them end up in one tab group.
                        if (previousPane != null) control.AttachPane(pane, previousPane);
                        previousPane = pane;
                    }
                    break;
                case PaneTabLayout.HorizontalTabs:
                    previousPane = null;
                    foreach (var id in ids)
                    {
                        var pane = control.FindPane(id);
                        if (pane == null) continue;
                        // Each pane goes below the previous one, so the panes stack top to bottom
                        // in ids order.
                        if (previousPane != null) control.DockPane(pane, 0, 0, DockingDirection.DockBottomOf, previousPane);
                        previousPane = pane;
                    }
                    break;
                case PaneTabLayout.VerticalTabs:
                    previousPane = null;
                    foreach (var id in ids)
                    {
                        var pane = control.FindPane(id);
                        if (pane == null) continue;
                        // Each pane goes to the right of the previous one, so the panes line up
                        // left to right in ids order.
                        if (previousPane != null) control.DockPane(pane, 0, 0, DockingDirection.DockRightOf, previousPane);
                        previousPane = pane;
                    }
                    break;
            }
        }

        /// <summary>
        /// Docks a pane on the given side, sizing it from its parent container's client area. A
        /// docked pane, or a floating pane alone in its frame, is docked with no neighbor. A
        /// floating pane that shares its frame is docked next to another pane from that frame. If
        /// no such pane is found, or the frame count is zero, nothing happens.
        /// </summary>
        public static void DockPane(this AxDockingPane control, Control parent, Pane pane, DockingDirection direction)
        {
            try
            {
                if (!pane.Floating)
                {
                    // RectangleToScreen only moves the rectangle, so the width and height passed
                    // on are those of the container's client rectangle.
                    var rect = parent.RectangleToScreen(pane.ParentContainer.GetClientRect());
                    control.DockPane(pane, rect.Width, rect.Height, direction, null);
                }
                else if (pane.ParentContainer.ParentContainer.Count == 1)
                {
                    var rect = parent.RectangleToScreen(pane.ParentContainer.GetClientRect());
                    control.DockPane(pane, rect.Width, rect.Height, direction, null);
                }
                else if (pane.ParentContainer.ParentContainer.Count > 1)
                {
                    // Searches the floating frame (the container two levels up) for the first pane
                    // other than this one.
                    var adjacentPane = pane.ParentContainer.ParentContainer.GetAdjacentPane(pane);
                    if (adjacentPane == null) return;
                    var rect = parent.RectangleToScreen(pane.ParentContainer.GetClientRect());
                    control.DockPane(pane, rect.Width, rect.Height, direction, adjacentPane);
                }
            }
            catch
            {
                //NOTE:DO NOT LOG THIS
            }
        }

        /// <summary>
        /// Floats every visible docked pane, or every pane in this pane's floating frame, as
        /// separate windows. Each window starts at its container's screen rectangle shifted by 24
        /// pixels per index. For example, the third pane (i = 2) is moved 48 pixels right and down,
        /// which cascades the windows.
        /// </summary>
        public static void DetachPanes(this AxDockingPane control, Control parent, Pane pane)
        {
            try
            {
                // The pane's Floating state decides the set. For a docked pane it is all
                // non-floating panes of the control. For a floating pane it is the panes found
                // under its frame container.
                var panes = !pane.Floating ? control.GetAdjacentPanes() : pane.ParentContainer.ParentContainer.GetAdjacentPanes();
                for (var i = 0; i < panes.Count; i++)
                {
                    var rect = parent.RectangleToScreen(panes[i].ParentContainer.GetClientRect());
                    rect.X += (i*24);
                    rect.Y += (i*24);
                    control.FloatPane(panes[i], rect.Left, rect.Top, rect.Right, rect.Bottom);
                }
            }
            catch (Exception error)
            {
                Logger.Add(error, "GdmExtensions.DetachPanes");
            }
        }

        /// <summary>
        /// Groups panes into tabs by attaching each one to its predecessor. If the set holds only
        /// one pane, it switches to all floating panes and proceeds only when every pane of the
        /// control is floating. In that case the first pane is docked at the top and the rest are
        /// attached to it in turn.
        /// </summary>
        public static void MergePanes(this AxDockingPane control, Control parent, Pane pane)
        {
            try
            {
                //NOTE:GET ALL FLOATING PANES
                var panes = !pane.Floating ? control.GetAdjacentPanes() : pane.ParentContainer.ParentContainer.GetAdjacentPanes();
                if (panes.Count == 1)
                {
                    //Check all panes for all floating
                    panes = control.GetFloatingPanes();
                    // Stops unless every pane of the control is floating. A mix of docked and
                    // floating panes leaves the layout unchanged.
                    if (panes.Count != control.PanesCount) return;
                    //NOTE:ITERATE THROUGH PANES
                    for (var i = 0; i < panes.Count; i++)
                    {
                        if (i == 0)
                        {
                            var rect = parent.RectangleToScreen(panes[0].ParentContainer.GetClientRect());
                            // Only the first pane is docked. Attaching each later pane to the one
                            // before it puts all of them in the first pane's tab group.
                            control.DockPane(panes[0], rect.Right, rect.Bottom, DockingDirection.DockTopOf);
                        }
                        else
                        {
                            panes[i].AttachTo(panes[i - 1]);
                        }
                    }
                    return;
                }

                // In the normal path the first pane stays in place. Starting at 1 keeps panes[i -
                // 1] valid, and a set of zero or one pane skips the loop.
                for (var i = 1; i < panes.Count; i++)
                {
                    panes[i].AttachTo(panes[i - 1]);
                }
            }
            catch (Exception error)
            {
                Logger.Add(error, "GdmExtensions.MergePanes");
            }
        }

        /// <summary>
        /// Like MergePanes, but it docks each pane on the given side of its predecessor instead of
        /// attaching it, so the panes sit side by side rather than as tabs. The all-floating case
        /// again starts by docking the first pane at the top with no neighbor.
        /// </summary>
        public static void TilePanes(this AxDockingPane control, Control parent, Pane pane, DockingDirection position)
        {
            try
            {
                //NOTE:GET ALL FLOATING PANES
                var panes = !pane.Floating ? control.GetAdjacentPanes() : pane.ParentContainer.ParentContainer.GetAdjacentPanes();
                if (panes.Count == 1)
                {
                    //Check all panes for all floating
                    panes = control.GetFloatingPanes();
                    // Requires every pane of the control to be floating, as in MergePanes.
                    // Otherwise nothing is moved.
                    if (panes.Count != control.PanesCount) return;
                    //NOTE:ITERATE THROUGH PANES
                    for (var i = 0; i < panes.Count; i++)
                    {
                        if (i == 0)
                        {
                            var rect = parent.RectangleToScreen(panes[0].ParentContainer.GetClientRect());
                            control.DockPane(panes[0], rect.Right, rect.Bottom, DockingDirection.DockTopOf, null);
                        }
                        else
                        {
                            var rect = parent.RectangleToScreen(panes[i].ParentContainer.GetClientRect());
                            control.DockPane(panes[i], rect.Width, rect.Height, position, panes[i - 1]);
                        }
                    }
                    return;
                }

                // Leaves panes[0] where it is and docks every later pane relative to the one
                // before it, each sized from its own container's client rectangle.
                for (var i = 1; i < panes.Count; i++)
                {
                    var rect = parent.RectangleToScreen(panes[i].ParentContainer.GetClientRect());
                    control.DockPane(panes[i], rect.Width, rect.Height, position, panes[i - 1]);
                }
            }
            catch (Exception error)
            {
                Logger.Add(error, "GdmExtensions.TilePanes");
            }
        }

        /// <summary>
        /// Depth-first search of the container. It returns the first pane leaf that does not equal
        /// the given pane and descends into nested containers. It returns null when the given pane
        /// is the only pane in the tree.
        /// </summary>
        public static Pane GetAdjacentPane(this PaneContainer container, Pane pane)
        {
            foreach (PaneContainer item in container)
            {
                if (item.Type == DockingPaneType.PaneTypeDockingPane)
                {
                    // Skips the excluded pane but keeps scanning its siblings, so the pane after
                    // it can still be returned.
                    if (item.AsType<Pane>().Equals(pane)) continue;
                    return item.AsType<Pane>();
                }
                var test = GetAdjacentPane(item, pane);
                if (test != null) return test;
            }
            return null;
        }

        /// <summary>
        /// Returns every pane leaf under the container in depth-first order. The capacity of 5 is
        /// only the list's starting size, and the list grows as needed.
        /// </summary>
        public static List<Pane> GetAdjacentPanes(this PaneContainer container)
        {
            var panes = new List<Pane>(5);
            GetAdjacentPanes(container, panes);
            return panes;
        }

        /// <summary>
        /// Recursive helper that adds pane leaves straight to the shared list and recurses into
        /// anything that is not a pane.
        /// </summary>
        static void GetAdjacentPanes(PaneContainer container, IList<Pane> panes)
        {
            foreach (PaneContainer item in container)
            {
                if (item.Type == DockingPaneType.PaneTypeDockingPane) panes.Add(item.AsType<Pane>());
                else GetAdjacentPanes(item, panes);
            }
        }

        /// <summary>
        /// Enumerates the control's panes and keeps only those that are not floating, in
        /// enumeration order.
        /// </summary>
        public static List<Pane> GetAdjacentPanes(this AxDockingPane control)//GetVisiblePanes
        {
            return control.Cast<Pane>().Where(pane => !pane.Floating).ToList();
        }

        /// <summary>
        /// The complement of the control-level GetAdjacentPanes: only panes whose Floating is true.
        /// </summary>
        public static List<Pane> GetFloatingPanes(this AxDockingPane control)
        {
            return control.Cast<Pane>().Where(pane => pane.Floating).ToList();
        }

        //===============

        public static void SetSizeLimit(this IPane pane, Size minSize, Size maxSize)
        {
            // Both setters take the int-based overloads, so the GdmGlobals conversion is applied
            // once per value.
            pane.SetMinSize(minSize);
            pane.SetMaxSize(maxSize);
        }

        public static void SetSizeLimit(this IPane pane, int minWidth, int minHeight, int maxWidth, int maxHeight)
        {
            pane.SetMinSize(minWidth, minHeight);
            pane.SetMaxSize(maxWidth, maxHeight);
        }

        public static void SetMinSize(this IPane pane, Size size)
        {
            pane.SetMinSize(size.Width, size.Height);
        }

        /// <summary>
        /// Each value is converted through GdmGlobals.SetDpiX or SetDpiY, and the int cast drops
        /// any fraction before it is written to MinTrackSize.
        /// </summary>
        public static void SetMinSize(this IPane pane, int width, int height)
        {
            pane.MinTrackSize.SetSize((int)GdmGlobals.SetDpiX(width), (int)GdmGlobals.SetDpiY(height));
        }

        public static void SetMaxSize(this IPane pane, Size size)
        {
            pane.SetMaxSize(size.Width, size.Height);
        }

        public static void SetMaxSize(this IPane pane, int width, int height)
        {
            pane.MaxTrackSize.SetSize((int)GdmGlobals.SetDpiX(width), (int)GdmGlobals.SetDpiY(height));
        }

        /// <summary>
        /// Passing the same value as minimum and maximum pins the pane to one height.
        /// </summary>
        public static void SetHeightLimit(this IPane pane, int height)
        {
            pane.SetHeightLimit(height, height);
        }

        /// <summary>
        /// Changes only the Height of the track sizes and leaves their widths as they were.
        /// </summary>
        public static void SetHeightLimit(this IPane pane, int min, int max)
        {
            pane.MinTrackSize.Height = (int)GdmGlobals.SetDpiY(min);
            pane.MaxTrackSize.Height = (int)GdmGlobals.SetDpiY(max);
        }

        /// <summary>
        /// Passing the same value as minimum and maximum pins the pane to one width.
        /// </summary>
        public static void SetWidthLimit(this IPane pane, int width)
        {
            pane.SetWidthLimit(width, width);
        }

        /// <summary>
        /// Changes only the Width of the track sizes, converted with SetDpiX, and leaves their
        /// heights as they were.
        /// </summary>
        public static void SetWidthLimit(this IPane pane, int min, int max)
        {
            pane.MinTrackSize.Width = (int)GdmGlobals.SetDpiX(min);
            pane.MaxTrackSize.Width = (int)GdmGlobals.SetDpiX(max);
        }
        //====================
        public static Rectangle GetClientRect(this AxDockingPane control)
        {
            // The control reports its client area as four edges through out parameters. They are
            // placed into the Rectangle constructor's x, y, width and height slots in that order.
            control.GetClientRect(out var left, out var top, out var right, out var bottom);
            return new Rectangle(left, top, right, bottom);
        }

        public static Rectangle GetClientRect(this PaneContainer container)
        {
            var rect = new Ixbetia.WinAPI.RECT();
            // Reads the client rectangle of the container's window handle with the Win32
            // GetClientRect call. It maps Left, Top, Right and Bottom to the Rectangle's x, y,
            // width and height in that order.
            Ixbetia.WinAPI.WinDeclarations.GetClientRect(new IntPtr(container.hWnd), ref rect);
            return new Rectangle(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        //===============================

        //NOTE:USE FOR EFFICIENT CONVERSION OF PNG'S AND ICON'S
        public static Image AsGrayScale(this Image image)
        {
            try
            {
                // Each output channel gets 0.3·R + 0.59·G + 0.11·B of the source, and alpha is
                // kept. For example, a pixel (200, 100, 50) becomes 60 + 59 + 5.5 = 124.5 in each
                // of R, G and B.
                var matrix = new ColorMatrix(new[] {
                                                        new[] { 0.3f, 0.3f, 0.3f, 0f, 0f },
                                                        new[] { 0.59f, 0.59f, 0.59f, 0f, 0f },
                                                        new[] { 0.11f, 0.11f, 0.11f, 0f, 0f },
                                                        new[] { 0f, 0f, 0f, 1f, 0f },
                                                        new[] { 0f, 0f, 0f, 0f, 1f } });

                // Graphics.FromImage throws for indexed pixel formats. Such images are therefore
                // drawn through the matrix onto a new Bitmap, which uses the default 32-bit ARGB
                // format, instead of into a copy.
                if (image.PixelFormat.ToString().EndsWith("Indexed", StringComparison.OrdinalIgnoreCase))
                {
                    var bitmap = new Bitmap(image.Width, image.Height);
                    using (var graphics = Graphics.FromImage(bitmap))
                    using (var attributes = new ImageAttributes())
                    {
                        attributes.SetColorMatrix(matrix);
                        var rect = new Rectangle(0, 0, image.Width, image.Height);
                        graphics.DrawImage(image, rect, rect.X, rect.Y, rect.Width, rect.Height, GraphicsUnit.Pixel, attributes);
                        return bitmap;
                    }
                }

                {
                    // For other formats a clone is drawn over itself through the matrix. The
                    // caller's image is never modified and a separate object is returned.
                    var drawImage = (Image)image.Clone();
                    using (var graphics = Graphics.FromImage(drawImage))
                        using (var attributes = new ImageAttributes())
                        {
                            attributes.SetColorMatrix(matrix);
                            graphics.DrawImage(drawImage, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                            return drawImage;
                        }
                }
            }
            catch (Exception error)
            {
                // On any failure the caller gets back the same image instance it passed in.
                Logger.Add(error, "GdmExtensions.AsGrayScale(Image)");
            }
            return image;
        }

        /// <summary>
        /// Same steps as the Image overload, but it returns a Bitmap and clones as Bitmap. The
        /// weights are again 0.3, 0.59 and 0.11 with alpha untouched.
        /// </summary>
        public static Bitmap AsGrayScale(this Bitmap image)
        {
            try
            {
                var matrix = new ColorMatrix(new[] {
                                                        new[] { 0.3f, 0.3f, 0.3f, 0f, 0f },
                                                        new[] { 0.59f, 0.59f, 0.59f, 0f, 0f },
                                                        new[] { 0.11f, 0.11f, 0.11f, 0f, 0f },
                                                        new[] { 0f, 0f, 0f, 1f, 0f },
                                                        new[] { 0f, 0f, 0f, 0f, 1f } });

                // Indexed bitmaps cannot be wrapped by Graphics, so they are rendered into a new
                // ARGB bitmap of the same size.
                if (image.PixelFormat.ToString().EndsWith("Indexed", StringComparison.OrdinalIgnoreCase))
                {
                    var bitmap = new Bitmap(image.Width, image.Height);
                    using (var graphics = Graphics.FromImage(bitmap))
                    using (var attributes = new ImageAttributes())
                    {
                        attributes.SetColorMatrix(matrix);
                        var rect = new Rectangle(0, 0, image.Width, image.Height);
                        graphics.DrawImage(image, rect, rect.X, rect.Y, rect.Width, rect.Height, GraphicsUnit.Pixel, attributes);
                        return bitmap;
                    }
                }

                {
                    var drawImage = (Bitmap)image.Clone();
                    using (var graphics = Graphics.FromImage(drawImage))
                        using (var attributes = new ImageAttributes())
                        {
                            attributes.SetColorMatrix(matrix);
                            graphics.DrawImage(drawImage, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                            return drawImage;
                        }
                }
            }
            catch (Exception error)
            {
                Logger.Add(error, "GdmExtensions.AsGrayScale(Bitmap)");
            }
            return image;
        }

        /// <summary>
        /// Uses a transparent background for ControlPaint.DrawImageDisabled.
        /// </summary>
        public static Image AsDisabled(this Image image)
        {
            return AsDisabled(image, Color.Transparent);
        }

        /// <summary>
        /// Makes a disabled-looking copy. Indexed images are drawn through an equal-weight gray
        /// matrix. Other images go through ControlPaint.DrawImageDisabled onto a clone, using the
        /// given background. On failure the original image is returned.
        /// </summary>
        public static Image AsDisabled(this Image image, Color background)
        {
            try
            {
                if (image.PixelFormat.ToString().EndsWith("Indexed", StringComparison.OrdinalIgnoreCase))
                {
                    var bitmap = new Bitmap(image.Width, image.Height);
                    using (var graphics = Graphics.FromImage(bitmap))
                    using (var attributes = new ImageAttributes())
                    {
                        // A new ColorMatrix starts as the identity, and setting its top-left 3×3
                        // block to one third averages R, G and B. For example, a pixel (200, 100,
                        // 50) becomes about 116.7 in each channel, and alpha stays at the identity
                        // value.
                        var matrix = new ColorMatrix();
                        for (var x = 0; x <= 2; x++)
                        {
                            for (var y = 0; y <= 2; y++)
                            {
                                matrix[x, y] = 0.333333f;
                            }
                        }
                        attributes.SetColorMatrix(matrix);
                        var rect = new Rectangle(0, 0, image.Width, image.Height);
                        graphics.DrawImage(image, rect, rect.X, rect.Y, rect.Width, rect.Height, GraphicsUnit.Pixel, attributes);
                        return bitmap;
                    }
                }

                {
                    var drawImage = (Image)image.Clone();
                    using (var graphics = Graphics.FromImage(drawImage))
                    {
                        // The clone is both the source and the target of the disabled drawing at
                        // the origin.
                        ControlPaint.DrawImageDisabled(graphics, drawImage, 0, 0, background);
                        return drawImage;
                    }
                }
            }
            catch (Exception error)
            {
                Logger.Add(error, "GdmExtensions.AsDisabled(Image)");
            }
            return image;
        }

        public static Bitmap AsDisabled(this Bitmap image)
        {
            return AsDisabled(image, Color.Transparent);
        }

        /// <summary>
        /// Bitmap twin of the Image overload: the same indexed and non-indexed branches, returning
        /// a Bitmap and falling back to the input bitmap on error.
        /// </summary>
        public static Bitmap AsDisabled(this Bitmap image, Color background)
        {
            try
            {
                if (image.PixelFormat.ToString().EndsWith("Indexed", StringComparison.OrdinalIgnoreCase))
                {
                    var bitmap = new Bitmap(image.Width, image.Height);
                    using (var graphics = Graphics.FromImage(bitmap))
                    using (var attributes = new ImageAttributes())
                    {
                        // The same equal-weight averaging as the Image overload: each of R, G and
                        // B becomes (R + G + B) / 3.
                        var matrix = new ColorMatrix();
                        for (var x = 0; x <= 2; x++)
                        {
                            for (var y = 0; y <= 2; y++)
                            {
                                matrix[x, y] = 0.333333f;
                            }
                        }
                        attributes.SetColorMatrix(matrix);
                        var rect = new Rectangle(0, 0, image.Width, image.Height);
                        graphics.DrawImage(image, rect, rect.X, rect.Y, rect.Width, rect.Height, GraphicsUnit.Pixel, attributes);
                        return bitmap;
                    }
                }

                {
                    var drawImage = (Bitmap)image.Clone();
                    using (var graphics = Graphics.FromImage(drawImage))
                    {
                        ControlPaint.DrawImageDisabled(graphics, drawImage, 0, 0, background);
                        return drawImage;
                    }
                }
            }
            catch (Exception error)
            {
                Logger.Add(error, "GdmExtensions.AsDisabled(Bitmap)");
            }
            return image;
        }
        //===============================

        //NOTE:USE FOR EFFICIENT CONVERSION OF PNG'S AND ICON'S
        public static Image Overlay(this Image image, Image overlayImage, int x, int y)
        {
            return Overlay(image, overlayImage, new Point(x, y));
        }

        /// <summary>
        /// Draws overlayImage onto a copy of image with its top-left corner at placement. If either
        /// input is null, image is returned unchanged, which includes returning null when image is
        /// null.
        /// </summary>
        public static Image Overlay(this Image image, Image overlayImage, Point placement)
        {
            if (image == null || overlayImage == null) return image;
            try
            {
                if (image.PixelFormat.ToString().EndsWith("Indexed", StringComparison.OrdinalIgnoreCase))
                {
                    // An indexed source cannot take a Graphics, so it is first copied onto a new
                    // ARGB bitmap at (0, 0), and the overlay is drawn on top of that.
                    var bitmap = new Bitmap(image.Width, image.Height);
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.DrawImage(image, 0, 0);
                        graphics.DrawImage(overlayImage, placement);
                        return bitmap;
                    }
                }

                {
                    // A non-indexed source is cloned, and the overlay goes onto the clone, leaving
                    // the caller's image untouched.
                    var drawImage = (Image)image.Clone();
                    using (var graphics = Graphics.FromImage(drawImage))
                    {
                        graphics.DrawImage(overlayImage, placement);
                        return drawImage;
                    }
                }
            }
            catch (Exception error)
            {
                Logger.Add(error, "GdmExtensions.Overlay(Image,Image)");
            }
            return image;
        }

        public static Bitmap Overlay(this Bitmap image, Bitmap overlayImage, int x, int y)
        {
            return Overlay(image, overlayImage, new Point(x, y));
        }

        /// <summary>
        /// Bitmap version of the image overlay, with the same null handling, indexed handling and
        /// fallback to the input image.
        /// </summary>
        public static Bitmap Overlay(this Bitmap image, Bitmap overlayImage, Point placement)
        {
            if (image == null || overlayImage == null) return image;
            try
            {
                if (image.PixelFormat.ToString().EndsWith("Indexed", StringComparison.OrdinalIgnoreCase))
                {
                    var bitmap = new Bitmap(image.Width, image.Height);
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.DrawImage(image, 0, 0);
                        graphics.DrawImage(overlayImage, placement);
                        return bitmap;
                    }
                }

                {
                    var drawImage = (Bitmap)image.Clone();
                    using (var graphics = Graphics.FromImage(drawImage))
                    {
                        graphics.DrawImage(overlayImage, placement);
                        return drawImage;
                    }
                }
            }
            catch (Exception error)
            {
                Logger.Add(error, "GdmExtensions.Overlay(Bitmap,Bitmap)");
            }
            return image;
        }

        public static Image Overlay(this Image image, Icon overlayIcon, int x, int y)
        {
            return Overlay(image, overlayIcon, new Point(x, y));
        }

        /// <summary>
        /// Same as the image-on-image overlay, but the overlay is an Icon drawn with DrawIcon at
        /// placement.X and placement.Y.
        /// </summary>
        public static Image Overlay(this Image image, Icon overlayIcon, Point placement)
        {
            if (image == null || overlayIcon == null) return image;

            try
            {
                if (image.PixelFormat.ToString().EndsWith("Indexed", StringComparison.OrdinalIgnoreCase))
                {
                    var bitmap = new Bitmap(image.Width, image.Height);
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.DrawImage(image, 0, 0);
                        graphics.DrawIcon(overlayIcon, placement.X, placement.Y);
                        return bitmap;
                    }
                }

                {
                    var drawImage = (Image)image.Clone();
                    using (var graphics = Graphics.FromImage(drawImage))
                    {
                        graphics.DrawIcon(overlayIcon, placement.X, placement.Y);
                        return drawImage;
                    }
                }
            }
            catch (Exception error)
            {
                Logger.Add(error, "GdmExtensions.Overlay(Image,Icon)");
            }
            return image;
        }

        public static Image Overlay(this Icon icon, Image overlayImage, int x, int y)
        {
            return Overlay(icon, overlayImage, new Point(x, y));
        }

        /// <summary>
        /// Renders the icon at (0, 0) on a new bitmap the size of the icon, then draws the image at
        /// placement. A null input returns null rather than the icon. After a failure the result is
        /// a plain bitmap of the icon without the overlay.
        /// </summary>
        public static Image Overlay(this Icon icon, Image overlayImage, Point placement)
        {
            if (icon == null || overlayImage == null) return null;

            try
            {
                var bitmap = new Bitmap(icon.Width, icon.Height);
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.DrawIcon(icon, 0, 0);
                    graphics.DrawImage(overlayImage, placement);
                    return bitmap;
                }
            }
            catch (Exception error)
            {
                Logger.Add(error, "GdmExtensions.Overlay(Icon,Image)");
            }
            return icon.ToBitmap();
        }

        public static Image Overlay(this Icon icon, Icon overlayIcon, int x, int y)
        {
            return Overlay(icon, overlayIcon, new Point(x, y));
        }

        /// <summary>
        /// Icon-on-icon version: both are drawn onto a new bitmap sized to the base icon. A null
        /// input returns null, and a failure returns the base icon as a bitmap.
        /// </summary>
        public static Image Overlay(this Icon icon, Icon overlayIcon, Point placement)
        {
            if (icon == null || overlayIcon == null) return null;

            try
            {
                var bitmap = new Bitmap(icon.Width, icon.Height);
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.DrawIcon(icon, 0, 0);
                    graphics.DrawIcon(overlayIcon, placement.X, placement.Y);
                    return bitmap;
                }
            }
            catch (Exception error)
            {
                Logger.Add(error, "GdmExtensions.Overlay(Icon,Icon)");
            }
            return icon.ToBitmap();
        }
        //===============================

        public static Image Overlay(this Image image, System.Windows.Forms.VisualStyles.VisualStyleElement element, Rectangle bounds)
        {
            //NOTE:REVERT TO ORIGINAL IMAGE IF VSR NOT SUPPORTED OR ELEMENT PARAMETERS NOT DEFINED
            if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported == false || image == null ||
                element == null || System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsElementDefined(element) == false)
                return image;

            // The renderer is held in the shared _Renderer field, created on first use and
            // re-pointed at the new element on later calls. Calls therefore share one renderer
            // instance.
            try
            {
                if (_Renderer == null) _Renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(element);
                else _Renderer.SetParameters(element);

                if (image.PixelFormat.ToString().EndsWith("Indexed", StringComparison.OrdinalIgnoreCase))
                {
                    // Indexed sources are copied onto a new ARGB bitmap first, because Graphics
                    // cannot be created on them. The element's background is then painted within
                    // bounds on top.
                    var bitmap = new Bitmap(image.Width, image.Height);
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.DrawImage(image, 0, 0);
                        _Renderer.DrawBackground(graphics, bounds);
                        return bitmap;
                    }
                }

                {
                    //NOTE:BITMAP DOESN'T SUPPORT ALPHA CHANNELS
                    var drawImage = (Image)image.Clone();
                    // The visual-style background is painted over the cloned image inside bounds.
                    // Parts of the image outside bounds stay as they were.
                    using (var graphics = Graphics.FromImage(drawImage))
                    {
                        _Renderer.DrawBackground(graphics, bounds);
                        return drawImage;
                    }
                }
            }
            catch (Exception error)
            {
                // Any failure, including one while setting up the renderer, returns the unchanged
                // input image.
                Logger.Add(error, "GdmExtensions.Overlay(Image,VisualStyleElement)");
            }
            return image;
        }
        //===============================

        public static Image ReplaceColor(this Image image, Color oldColor, Color newColor)
        {
            // Wraps the single pair of colors in one-element arrays and delegates to the
            // array-based ReplaceColor overload.
            return ReplaceColor(image, new[] { oldColor }, new[] { newColor });
        }
    }
}
