namespace ObteTo.Gdm.Resources
{
    /// <summary>Manage the caching of images needed to show a user interface.</summary>
    public class TemporaryImageFolder : TemporaryFolder
    {
        /// <summary>Create an image file for each key given.</summary>
        /// <param name="keys">The GlobalRes keys to fetch images for and save on disk.</param>
        /// <param name="action">An action to act on each image's filepath.</param>
        /// <param name="size">The desired image size for each key given.</param>
        public void CreateImages(string[] keys, System.Action<string> action, ImageSize size = ImageSize.Bit16)
        {
            // A null keys array throws before any file is written.
            foreach (var key in keys)
            {
                // The action also receives null for a key whose image failed to load or save, and
                // the loop goes on with the remaining keys.
                action.Invoke(CreateImage(GlobalResources.LoadGlbResImage(key, size)));
            }
        }

        /// <summary>Create an image file for each Bitmap given.</summary>
        /// <param name="images">The images to save on disk.</param>
        /// <param name="action">An action to act on each image's filepath.</param>
        public void CreateImages(System.Drawing.Image[] images, System.Action<string> action)
        {
            foreach (var image in images)
            {
                // Null images and failed saves reach the action as null paths, in the same order
                // as the input array.
                action(CreateImage(image));
            }
        }

        /// <summary>Create an image file with the given extension for each image given.</summary>
        /// <param name="images">The images to save on disk.</param>
        /// <param name="action">An action to act on each image's filepath.</param>
        /// <param name="extension">The file extension to save the files as.</param>
        public void CreateImages(System.Drawing.Image[] images, System.Action<string> action, string extension)
        {
            foreach (var image in images)
            {
                action(CreateImage(image, extension));
            }
        }

        /// <summary>Fetch the image given the key and size and save it in the temporary directory.</summary>
        /// <param name="key">The absolute GlobalRes key to fetch the image for.</param>
        /// <param name="size">The desired size of the image.</param>
        /// <returns>The absolute path of the temporary image file.</returns>
        public string CreateImage(string key, ImageSize size = ImageSize.Bit16)
        {
            return CreateImage(GlobalResources.LoadGlbResImage(key, size));
        }

        /// <summary>Save the image in the temporary directory.</summary>
        /// <param name="image">The image to save.</param>
        /// <returns>The absolute path of the temporary image file.</returns>
        public string CreateImage(System.Drawing.Image image)
        {
            return CreateImage(image, ".png");
        }

        /// <summary>Save the image in the temporary directory.</summary>
        /// <param name="image">The image to save.</param>
        /// <param name="extension">The file extension to save the file as.</param>
        /// <returns>The absolute path of the temporary image file.</returns>
        public string CreateImage(System.Drawing.Image image, string extension)
        {
            // A null image gives a null path rather than an exception, so a missing resource does
            // not stop the caller.
            if (image == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(extension))
            {
                extension = ".png";
            }
            else if (extension.IndexOf('.') == -1)
            {
                extension = "." + extension;
            }

            try
            {
                var path = GetTemporaryFile(extension);
                // Image.Save with only a path encodes in the image's own format, not by the
                // extension, so the extension only names the file.
                image.Save(path);
                return path;
            }
            catch
            {
                // Any failure, whether creating the temporary file or saving, yields null instead
                // of an exception, so callers must check for null.
                return null;
            }
        }
    }
}
