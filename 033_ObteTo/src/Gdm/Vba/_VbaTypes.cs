using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	/// Macros bind to this interface through COM, so this Guid identifies it to them. Early-bound
	/// COM clients call members by their position in the interface, so changing the Guid,
	/// reordering members or inserting members in the middle breaks callers that are already
	/// compiled against it. The Sel* properties and DialogResult/Canceled are read after a Show*
	/// call returns. Title and Description are set before the call. Reset clears the state cached
	/// between calls.
	/// </summary>
	[Guid("51E6B088-CAA1-4972-84C9-44307761144C")]
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaTypes
	{
		/// <summary>
		///  Gets the built-in currency providers.
		/// </summary>
		NodeItems CurrencyProviders { get; }

		/// <summary>
		///  Gets the units.
		/// </summary>
		Units Units { get; }

		/// <summary>
		///  Gets the time zones.
		/// </summary>
		StringCollection TimeZones { get; }

		/// <summary>
		///  Gets the templates.
		/// </summary>
		Templates Templates { get; }

		/// <summary>
		///  Gets the template views.
		/// </summary>
		TemplateViews TemplateViews { get; }

		/// <summary>
		///  Gets the selected template.
		/// </summary>
		Template SelTemplate { get; }

		/// <summary>
		///  Gets the selected template view.
		/// </summary>
		TemplateView SelTemplateView { get; }

		/// <summary>
		///  Gets the identity types.
		/// </summary>
		IdentityTypes IdentityTypes { get; }

		/// <summary>
		///  Gets the selected identity type.
		/// </summary>
		IdentityType SelIdentityType { get; }

		/// <summary>
		///  Gets the event status types.
		/// </summary>
		EventStatusTypes EventStatusTypes { get; }

		/// <summary>
		///  Gets the event types.
		/// </summary>
		EventTypes EventTypes { get; }

		/// <summary>
		///  Gets the selected event status type.
		/// </summary>
		EventStatusType SelEventStatusType { get; }

		/// <summary>
		///  Gets the selected event type.
		/// </summary>
		EventType SelEventType { get; }

		/// <summary>
		///  Gets the group types.
		/// </summary>
		GroupTypes GroupTypes { get; }

		/// <summary>
		///  Gets the selected group type.
		/// </summary>
		GroupType SelGroupType { get; }
		
		/// <summary>
		///  Gets the model types.
		/// </summary>
		ModelTypes ModelTypes { get; }

		/// <summary>
		///  Gets the selected model type.
		/// </summary>
		ModelType SelModelType { get; }
		
		/// <summary>
		///  Gets the data types.
		/// </summary>
		DataTypes DataTypes { get; }

		/// <summary>
		///  Gets the access type.
		/// </summary>
		AccessTypes AccessTypes { get; }
		
		/// <summary>
		///  Gets the selected data type.
		/// </summary>
		DataType SelDataType { get; }

		/// <summary>
		///  Gets the selected base type.
		/// </summary>
		BaseType SelBaseType { get; }

		/// <summary>
		///  Gets or sets the title.
		/// </summary>
		string Title { get; set; }

		/// <summary>
		///  Gets or sets the description.
		/// </summary>
		string Description { get; set; }

		/// <summary>
		///  Gets whether the dialog has been canceled or not.
		/// </summary>
		bool Canceled { get; }

		/// <summary>
		///  Gets the dialog result.
		/// </summary>
		VbaDialogResult DialogResult { get; }

		/// <summary>
		///  Shows the templates selector.
		/// </summary>
		VbaDialogResult ShowSelectTemplate();

		/// <summary>
		///  Shows the template views selector.
		/// </summary>
		VbaDialogResult ShowSelectTemplateView();

		/// <summary>
		///  Shows the type selector.
		/// </summary>
		/// <param name="type">The meta type.</param>
		VbaDialogResult ShowSelectType(MetaType type);

		/// <summary>
		///  Shows the identity types.
		/// </summary>
		VbaDialogResult ShowAddIdentityType();

		/// <summary>
		///  Shows the event types.
		/// </summary>
		VbaDialogResult ShowAddEventType();

		/// <summary>
		///  Shows the group types.
		/// </summary>
		VbaDialogResult ShowAddGroupType();

		/// <summary>
		///  Shows the model types.
		/// </summary>
		VbaDialogResult ShowAddModelType();

		/// <summary>
		///  Shows the data types.
		/// </summary>
		VbaDialogResult ShowAddDataType();

		/// <summary>
		///  Resets all memories and cache ptrs, etc..
		/// </summary>
		void Reset();
	}
}
