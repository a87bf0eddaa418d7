/*
 * Adds a font, a font style and an image source (a direct Image, a key or an index into an
 * ImageList) to the base item data. Copying is shallow: Clone makes a new instance and fills it
 * through CopyTo, which hands the work to the target's CopyFrom. GetImage picks which image an
 * item shows.
 */
namespace Ixbetia.WinACL;

using System.Drawing;
using System.Windows.Forms;

public class CustomItemData : ItemData
{
    public Font Font { get; set; } = null;
    public FontStyle FontStyle { get; set; } = FontStyle.Regular;
    public Image Image { get; set; } = null;
    public string ImageKey { get; set; } = null;
    public int ImageIndex { get; set; }

    /// <summary>
    /// Clone always builds a plain CustomItemData, even when called on a subclass, and the copy
    /// shares the same Font and Image objects.
    /// </summary>
    public CustomItemData Clone()
    {
        CustomItemData clonedItem = new();
        this.CopyTo(clonedItem);
        return clonedItem;
    }

    public virtual void CopyFrom(CustomItemData item)
    {
        base.CopyFrom(item);

        this.Font = item.Font;
        this.FontStyle = item.FontStyle;
        this.Image = item.Image;
        this.ImageIndex = item.ImageIndex;
        this.ImageKey = item.ImageKey;
    }

    /// <summary>
    /// Calling the target's CopyFrom lets an override on the target decide what gets copied.
    /// </summary>
    public virtual void CopyTo(CustomItemData item)
    {
        item.CopyFrom(this);
    }

    public static FontStyle GetFontStyle(CustomItemData item)
    {
        // A null item falls back to Regular.
        return item?.FontStyle ?? FontStyle.Regular;
    }

    public static Image GetImage(CustomItemData item, ImageList list)
    {
        // custom image has highest priority
        if (item.Image != null || list == null || list.Images.Count == 0)
        {
            return item.Image;
        }

        Image img = list.Images[item.ImageKey];

        // if that fails, try image index
        if (img == null)
        {
            // This keeps the index inside the list: with three images, an index of -1 or 3 returns
            // null.
            if (item.ImageIndex <= -1 || item.ImageIndex >= list.Images.Count)
            {
                return null;
            }

            img = list.Images[item.ImageIndex];
        }

        return img;
    }

    public CustomItemData() { }

    public CustomItemData(object item)
        : base(item) { }

    public CustomItemData(object item, object data)
        : base(item, data) { }

    public CustomItemData(object item, object data, object tag)
        : base(item, data, tag) { }
}
