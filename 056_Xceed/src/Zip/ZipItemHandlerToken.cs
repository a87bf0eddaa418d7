/*
 * Storage token that holds a ZipItemHandler and returns it typed, or null if the held handler is
 * another kind.
 */
using Xceed.Utils.Storage;

namespace Xceed.Zip
{
  internal sealed class ZipItemHandlerToken :
    StorageItemHandlerToken
  {
    public ZipItemHandlerToken( ZipItemHandler itemHandler ) :
      base( itemHandler )
    {
    }

    public ZipItemHandler ZipItemHandler
    {
      get
      {
        return this.ItemHandler as ZipItemHandler;
      }
    }
  }
}
