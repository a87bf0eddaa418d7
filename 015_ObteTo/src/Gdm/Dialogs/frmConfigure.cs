/*
 * Edits the members of any object through a property grid. Reflection finds fields and readable,
 * writable properties marked with ConfigurableAttribute, groups them by the attribute's category
 * and picks an item kind from each member's type. Each grid item is recorded in _Items and in its
 * own Tag together with the member it came from. OK stays disabled until the grid reports an edit.
 * Then, unless the callback cancels or handles the submit, every item's value is converted back to
 * its member's type and written to the source object. Window state is restored on load and saved
 * on closing.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AxXtremePropertyGrid;
using ObteTo.Gdm.Settings;
using System.Linq;
using System.Collections.Generic;
using XtremePropertyGrid;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Dialogs
{
    internal partial class frmConfigure : Form
    {
        private readonly CommonDialogs _MngRef;
        /// <summary>
        /// Maps each grid item to the FieldInfo or PropertyInfo it edits; btnOK_Click walks this
        /// map to write values back.
        /// </summary>
        private readonly Dictionary<PropertyGridItem, object> _Items = new();
        private readonly DialogActionEventHandler _Callback = null;
        /// <summary>
        /// The object being edited; the constructor makes sure it is never null.
        /// </summary>
        private readonly Object _Source = null;

        private System.ComponentModel.IContainer components;
        internal Button btnOK;
        internal Button btnCancel;
        private AxPropertyGrid pgCtl;

        /// <summary>
        /// If args.Cancel is set, the dialog stays open. If args.Handled is set, it closes without
        /// writing any member. Otherwise every mapped member is written before the dialog closes
        /// with OK.
        /// </summary>
        private void btnOK_Click(Object sender, EventArgs e)
        {
            if (_Callback is not null)
            {
                var args = new DialogActionEventArgs(DialogAction.Submit);

                _Callback(this, args);

                if (args.Cancel)
                    return;

                if (args.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            foreach (var kv in _Items)
            {
                if (kv.Value is FieldInfo)
                    GetValue(kv.Key, (FieldInfo)kv.Value);
                else if (kv.Value is PropertyInfo info)
                    GetValue(kv.Key, info);
            }

            DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// Conversion and setter failures are swallowed per member, so one bad value leaves only
        /// that member unchanged while the others are still written.
        /// </summary>
        private void GetValue(PropertyGridItem item, PropertyInfo info)
        {
            try
            {
                info.SetValue(_Source, GetValue(item), null);
            }
            catch
            {
            }
        }

        private void GetValue(PropertyGridItem item, FieldInfo info)
        {
            try
            {
                info.SetValue(_Source, GetValue(item));
            }
            catch
            {
            }
        }

        private void LoadItems()
        {
            // Fields come first, then properties; both include non-public instance members.
            // Constants are skipped because they cannot be set.
            foreach (var fi in _Source.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Where(fi => !fi.IsLiteral && fi.IsDefined(typeof(ConfigurableAttribute), true)))
            {
                AddItem(fi);
            }

            // Properties need both accessors, because values are read on load and written back on
            // OK.
            foreach (var pi in _Source.GetType().GetProperties(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Where((pi => pi.CanRead && pi.CanWrite && pi.IsDefined(typeof(ConfigurableAttribute), true))))
            {
                AddItem(pi);
            }

            // The count check means the indexed selection only runs when at least one item, and so
            // one category, exists. With nothing configurable, the grid is left empty.
            if (_Items.Count > 0)
                pgCtl.Categories[1].Childs[1].Selected = true;
            pgCtl.Select();
            // OK starts disabled; only the ValueChanged and RequestEdit handlers enable it again.
            btnOK.Enabled = false;
        }

        private void AddItem(PropertyInfo info)
        {
            // Index 0 is safe here because LoadItems only passes members that carry the attribute.
            var attribute = (ConfigurableAttribute)info.GetCustomAttributes(typeof(ConfigurableAttribute), true)[0];
            var itemCategory = AddCategory(attribute.Category);
            // The display name falls back to the member name when the attribute leaves it empty.
            // The getter's return type, fetched even when the getter is non-public, picks the item
            // kind.
            var item = AddProperty(itemCategory, string.IsNullOrEmpty(attribute.Name) ? info.Name : attribute.Name, info.GetGetMethod(true).ReturnType, attribute);
            SetValue(item, info.GetGetMethod(true).ReturnType, attribute, info.GetValue(_Source, null));
            // The Tag lets GetValue(item) recover the member type without consulting the
            // dictionary.
            item.Tag = info;
            _Items.Add(item, info);
            itemCategory.Expanded = true;
        }

        private void AddItem(FieldInfo info)
        {
            var attribute = (ConfigurableAttribute)info.GetCustomAttributes(typeof(ConfigurableAttribute), true)[0];
            var itemCategory = AddCategory(attribute.Category);
            var item = AddProperty(itemCategory, string.IsNullOrEmpty(attribute.Name) ? info.Name : attribute.Name, info.FieldType, attribute);
            SetValue(item, info.FieldType, attribute, info.GetValue(_Source));
            item.Tag = info;
            _Items.Add(item, info);
            itemCategory.Expanded = true;
        }

        /// <summary>
        /// Adds the item for a member of the given type: whole numbers, fractions, booleans,
        /// colours and dates get their own item kinds, an enum is a text item choosing among its
        /// names, anything else edits as text. The attribute's description is the item's help.
        /// </summary>
        private static PropertyGridItem AddProperty(PropertyGridItem category, string name, Type type, ConfigurableAttribute attribute)
        {
            var item = category.AddChildItem(GetItemType(type), name);
            item.Description = attribute.Description;
            if (type.IsEnum)
            {
                foreach (var value in Enum.GetNames(type))
                    item.Constraints.Add(value);
                item.Flags |= PropertyItemFlags.PropertyItemHasComboButton;
            }
            ModifyUI(item, attribute);
            return item;
        }

        /// <summary>
        /// Types not listed here, such as uint, fall through to a string item. On OK,
        /// Convert.ChangeType turns their text back, so "42" for a uint member becomes 42.
        /// </summary>
        private static PropertyItemType GetItemType(Type type)
        {
            if (type.IsEnum)
                return PropertyItemType.PropertyItemString;
            if (type == typeof(int) || type == typeof(short) || type == typeof(long) || type == typeof(byte))
                return PropertyItemType.PropertyItemNumber;
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
                return PropertyItemType.PropertyItemDouble;
            if (type == typeof(bool))
                return PropertyItemType.PropertyItemBool;
            if (type == typeof(Color))
                return PropertyItemType.PropertyItemColor;
            if (type == typeof(DateTime))
                return PropertyItemType.PropertyItemDate;
            return PropertyItemType.PropertyItemString;
        }

        /// <summary>
        /// Puts the member's value on the item: an enum by its name, a colour as an OLE colour.
        /// </summary>
        private static void SetValue(PropertyGridItem item, Type type, ConfigurableAttribute attribute, object value)
        {
            // Colours go in as an OLE integer and come back through ColorTranslator.FromOle in
            // GetValue, so the two directions must stay paired.
            if (type.IsEnum)
                item.Value = Convert.ToString(value);
            else if (type == typeof(Color))
                item.Value = ColorTranslator.ToOle((Color)value);
            else
                item.Value = value;
        }

        /// <summary>
        /// The item's value as the type of the member in its Tag.
        /// </summary>
        private static object GetValue(PropertyGridItem item)
        {
            var type = item.Tag is PropertyInfo pi ? pi.PropertyType : ((FieldInfo)item.Tag).FieldType;
            var value = item.Value;
            // An enum comes back from its chosen name via Enum.Parse. An unknown name throws, and
            // the member-level GetValue wrapper catches it.
            if (type.IsEnum)
                return Enum.Parse(type, Convert.ToString(value));
            if (type == typeof(Color))
                return ColorTranslator.FromOle(Convert.ToInt32(value));
            // Every other value goes through Convert.ChangeType to the member's type; for example,
            // a grid double becomes a float for a float member.
            return Convert.ChangeType(value, type);
        }

        private static void ModifyUI(PropertyGridItem item, ConfigurableAttribute attribute)
        {
            // Spinner and Slider bound their control with the attribute's Min and Max. Any other
            // Kind leaves the item with its default editor.
            if (attribute.Kind == ConfigurableAttribute.UIKind.Spinner)
            {
                item.AddSpinButton().Min = attribute.Min;
                item.AddSpinButton().Max = attribute.Max;
            }
            else if (attribute.Kind == ConfigurableAttribute.UIKind.Slider)
            {
                item.AddSliderControl().Min = attribute.Min;
                item.AddSliderControl().Max = attribute.Max;
            }
        }

        private PropertyGridItem AddCategory(string category)
        {
            // Members without a category go under General. FindItem reuses an existing category,
            // so members sharing a category name land in the same group.
            if (string.IsNullOrEmpty(category))
                category = "General";
            return pgCtl.FindItem(category) ?? pgCtl.AddCategory(category);
        }

        private void pgCtl_ValueChanged(Object sender, _DPropertyGridEvents_ValueChangedEvent e)
        {
            // Any value change in the grid marks the settings as edited, enabling OK.
            btnOK.Enabled = true;
        }

        private void pgCtl_RequestEdit(Object sender, _DPropertyGridEvents_RequestEditEvent e)
        {
            btnOK.Enabled = true;
        }

        private void frmConfigure_Load(Object sender, EventArgs e)
        {
            SuspendLayout();
            // Saved window state is restored before the theme is applied, and the grid is filled
            // only after layout has resumed.
            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);
            pgCtl.VariableHelpHeight = false;
            pgCtl.HelpHeight = 50;
            ResumeLayout();
            LoadItems();
        }

        private void frmConfigure_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        private void frmConfigure_FormClosing(object sender, FormClosingEventArgs e)
        {
            // State is saved on every close, whether by OK, Cancel or the window frame.
            SettingsManager.SaveState(this);
        }

        public frmConfigure(CommonDialogs manager, Object source) : base()
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            // A null source becomes a bare object, which has no configurable members. The grid
            // then stays empty and OK stays disabled.
            _Source = source ?? new object();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigure));
            btnOK = new Button();
            btnCancel = new Button();
            pgCtl = new AxPropertyGrid();
            ((System.ComponentModel.ISupportInitialize)pgCtl).BeginInit();
            SuspendLayout();

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(122, 366);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(208, 366);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            pgCtl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pgCtl.Location = new Point(8, 8);
            pgCtl.Name = "pgCtl";
            pgCtl.OcxState = (AxHost.State)resources.GetObject("pgCtl.OcxState");
            pgCtl.Size = new Size(280, 352);
            pgCtl.TabIndex = 0;
            pgCtl.ValueChanged += pgCtl_ValueChanged;
            pgCtl.RequestEdit += pgCtl_RequestEdit;

            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(296, 397);
            Controls.Add(pgCtl);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(230, 330);
            Name = "frmConfigure";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Configure";
            FormClosing += frmConfigure_FormClosing;
            FormClosed += frmConfigure_FormClosed;
            Load += frmConfigure_Load;
            ((System.ComponentModel.ISupportInitialize)pgCtl).EndInit();
            ResumeLayout(false);
        }
    }
}
