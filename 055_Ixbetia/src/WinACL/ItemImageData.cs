/*
 * Holds an image source (a direct Image, a key or an index) on top of the base item data. Copying
 * is shallow, and works the same way as in CustomItemData: Clone fills a new instance through
 * CopyTo, which calls the target's CopyFrom.
 */
namespace Ixbetia.WinACL;

using System.Diagnostics;
using System.Drawing;

/// <summary>
/// The debugger steps over this class's members instead of into them.
/// </summary>
[DebuggerStepThrough]
public class ItemImageData : ItemData
{
    public Image Image { get; set; } = null;
    public string ImageKey { get; set; } = null;
    public int ImageIndex { get; set; }

    /// <summary>
    /// The clone is always a plain ItemImageData, and it shares the source's Image object.
    /// </summary>
    public ItemImageData Clone()
    {
        ItemImageData clonedItem = new();
        this.CopyTo(clonedItem);
        return clonedItem;
    }

    public virtual void CopyFrom(ItemImageData item)
    {
        base.CopyFrom(item);

        this.Image = item.Image;
        this.ImageIndex = item.ImageIndex;
        this.ImageKey = item.ImageKey;
    }

    public virtual void CopyTo(ItemImageData item)
    {
        item.CopyFrom(this);
    }

    /// <summary>
    /// ImageIndex stays 0 unless the key-and-index constructors set it.
    /// </summary>
    public ItemImageData() { }

    public ItemImageData(object item)
        : base(item) { }

    public ItemImageData(object item, object data)
        : base(item, data) { }

    public ItemImageData(object item, object data, object tag)
        : base(item, data, tag) { }

    /// <summary>
    /// With null as data, this call resolves to the Image overload below, because Image is more
    /// specific than object.
    /// </summary>
    public ItemImageData(object item, Image image)
        : this(item, null, image) { }

    public ItemImageData(object item, object data, Image image)
        : base(item, data) => this.Image = image;

    public ItemImageData(object item, int imageIndex, string imageKey)
        : this(item, null, imageIndex, imageKey) { }

    public ItemImageData(object item, object data, int imageIndex, string imageKey)
        : base(item, data)
    {
        this.ImageIndex = imageIndex;
        this.ImageKey = imageKey;
    }
}
