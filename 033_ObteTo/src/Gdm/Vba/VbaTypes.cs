using System.Runtime.InteropServices;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Vba
{
    /// <summary>
    /// Script-facing wrapper over the types manager: its type lists, and its select and add
    /// dialogs. Each Show method returns the dialog result cast to the script enum, and the
    /// matching Sel property then holds the item that was picked.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaTypes))]
    public class VbaTypes : _VbaTypes
    {
        private readonly IdeAppImpl _IdeApp;

        #region Type Lists

        public NodeItems CurrencyProviders => Types.CurrencyProviders;
        public Units Units => Types.Units;
        public StringCollection TimeZones => Types.TimeZones;
        public Templates Templates => Types.Templates;
        public TemplateViews TemplateViews => Types.TemplateViews;
        public IdentityTypes IdentityTypes => Types.IdentityTypes;
        public EventStatusTypes EventStatusTypes => Types.EventStatusTypes;
        public EventTypes EventTypes => Types.EventTypes;
        public GroupTypes GroupTypes => Types.GroupTypes;
        public ModelTypes ModelTypes => Types.ModelTypes;
        public DataTypes DataTypes => Types.DataTypes;
        public AccessTypes AccessTypes => Types.AccessTypes;

        #endregion

        #region Select and Add Dialogs

        public VbaDialogResult ShowSelectTemplate() => (VbaDialogResult)Types.ShowSelectTemplate();
        public Template SelTemplate => Types.SelTemplate;

        public VbaDialogResult ShowSelectTemplateView() => (VbaDialogResult)Types.ShowSelectTemplateView();
        public TemplateView SelTemplateView => Types.SelTemplateView;

        /// <summary>
        /// The pick is read from the Sel property of the chosen kind (SelDataType, SelModelType ...).
        /// </summary>
        public VbaDialogResult ShowSelectType(MetaType type) => (VbaDialogResult)Types.ShowSelectType(type);

        public VbaDialogResult ShowAddIdentityType() => (VbaDialogResult)Types.ShowAddIdentityType();
        public IdentityType SelIdentityType => Types.SelIdentityType;

        public VbaDialogResult ShowAddEventType() => (VbaDialogResult)Types.ShowAddEventType();
        public EventType SelEventType => Types.SelEventType;
        public EventStatusType SelEventStatusType => Types.SelEventStatusType;

        public VbaDialogResult ShowAddGroupType() => (VbaDialogResult)Types.ShowAddGroupType();
        public GroupType SelGroupType => Types.SelGroupType;

        public VbaDialogResult ShowAddModelType() => (VbaDialogResult)Types.ShowAddModelType();
        public ModelType SelModelType => Types.SelModelType;

        public VbaDialogResult ShowAddDataType() => (VbaDialogResult)Types.ShowAddDataType();
        public DataType SelDataType => Types.SelDataType;
        public BaseType SelBaseType => Types.SelBaseType;

        #endregion

        #region Dialog Members

        /// <summary>
        /// The types manager keeps the result of its own dialogs, so the title, description and
        /// result are read from it rather than from the shared dialogs manager.
        /// </summary>
        public string Title { get => Types.Title; set => Types.Title = value; }
        public string Description { get => Types.Description; set => Types.Description = value; }
        public bool Canceled => Types.Canceled;
        public VbaDialogResult DialogResult => (VbaDialogResult)Types.DialogResult;

        public void Reset() => Types.Reset();

        #endregion

        /// <summary>
        /// Read from the IDE object on every access instead of being cached.
        /// </summary>
        internal TypesManager Types => _IdeApp.Types;

        internal VbaTypes(IdeAppImpl ideApp)
        {
            _IdeApp = ideApp;
        }
    }
}
