namespace ObteTo.Gdm.Dialogs
{
    using System;
    using System.Linq;
    using System.Xml.Linq;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Settings;

    public partial class CommonDialogs
    {
        #region Header Formats

        /// <summary>
        /// The header formats kept in the user's settings under the key (the registry section of
        /// that key, one value holding the list); empty when none are kept.
        /// </summary>
        public static PropertyItems GetHeaderFormats(string key)
        {
            var items = new PropertyItems(50);
            var xml = SettingsManager.GetRegValueAsString(key, HeaderFormatsValue);
            if (string.IsNullOrEmpty(xml))
                return items;
            try
            {
                foreach (var xe in XElement.Parse(xml).Elements("format"))
                    items.Add(new PropertyItem((int)xe.Attribute("id"), (string)xe.Attribute("name"),
                                               (BaseType)Enum.Parse(typeof(BaseType), (string)xe.Attribute("type")), xe.Value));
            }
            catch (Exception)
            {
                // A damaged list reads as none kept.
                items.Clear();
            }
            return items;
        }

        /// <summary>
        /// The header formats kept under the key, else under the first of the older keys that holds
        /// some, else the defaults. The system (static) formats take their text from the defaults.
        /// </summary>
        public static PropertyItems GetHeaderFormats(string key, string[] oldKeys, PropertyItems defaultItems)
        {
            var items = GetHeaderFormats(key);
            foreach (var oldKey in oldKeys ?? new string[0])
            {
                if (items.Count > 0) break;
                items = GetHeaderFormats(oldKey);
            }
            if (defaultItems == null)
                return items;
            if (items.Count == 0)
                return new PropertyItems(defaultItems.Select(item => new PropertyItem(item.Id, item.Name, item.Type, item.Value)));
            foreach (var item in items.Where(item => item.Type.IsStatic()))
            {
                var defaultItem = defaultItems.Find(item.Name, FindByMethod.Name);
                if (defaultItem != null) item.Value = defaultItem.Value;
            }
            return items;
        }

        /// <summary>
        /// Keeps the header formats (all of them, in order) under the header formats setting.
        /// </summary>
        public static void SaveHeaderFormats(PropertyItems formats)
        {
            var xe = new XElement("formats", formats.Select(item => new XElement("format",
                new XAttribute("id", item.Id), new XAttribute("name", item.Name ?? string.Empty),
                new XAttribute("type", item.Type.ToString()), item.Value ?? string.Empty)));
            SettingsManager.SetRegValue(SettingKeys.HeaderFormatSettings, HeaderFormatsValue, xe.ToString(SaveOptions.DisableFormatting));
        }

        private const string HeaderFormatsValue = "Formats";

        #endregion
    }
}
