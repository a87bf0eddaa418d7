using System.Collections.Generic;
using System.Web.Services.Protocols;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	public partial class GdmActions : GdmBaseActions, _GdmActions
	{
		#region Option

		/// <summary>
		/// Gets the <see cref="Option"/> identified by the given uri.
		/// </summary>
		Option _GdmActions.GetOptionForUri(string uri) { return ModelActions.GetOption(uri); }

		/// <summary>
		/// Gets the <see cref="Option"/> identified by the given uri.
		/// </summary>
		public Option GetOption(string uri) { return ModelActions.GetOption(uri); }

		/// <summary>
		/// Gets the associated <see cref="OptionInfos"/> identified by the delivered ids.
		/// </summary>
		OptionInfos _GdmActions.GetOptionInfos(Int32Collection ids) { return ModelActions.GetOptionInfos(ids); }

		/// <summary>
		/// Gets the associated <see cref="OptionInfos"/> identified by the delivered ids.
		/// </summary>
		public OptionInfos GetOptionInfos(IEnumerable<int> ids) { return ModelActions.GetOptionInfos(ids); }

		/// <summary>
		/// Gets the <see cref="OptionInfo"/> identified by the delivered id.
		/// </summary>
		public OptionInfo GetOptionInfo(int id) { return ModelActions.GetOptionInfo(id); }

		/// <summary>
		/// Gets the associated <see cref="OptionInfos"/> identified by the delivered uris.
		/// </summary>
		OptionInfos _GdmActions.GetOptionInfosForUris(StringCollection uris) { return ModelActions.GetOptionInfos(uris); }

		/// <summary>
		/// Gets the associated <see cref="OptionInfos"/> identified by the delivered uris.
		/// </summary>
		public OptionInfos GetOptionInfos(IEnumerable<string> uris) { return ModelActions.GetOptionInfos(uris); }

		/// <summary>
		/// Gets the <see cref="OptionInfo"/> identified by the given uri.
		/// </summary>
		OptionInfo _GdmActions.GetOptionInfoForUri(string uri) { return ModelActions.GetOptionInfo(uri); }

		/// <summary>
		/// Gets the <see cref="OptionInfo"/> identified by the given uri.
		/// </summary>
		public OptionInfo GetOptionInfo(string uri) { return ModelActions.GetOptionInfo(uri); }

		/// <summary>
		/// Deletes all identified <see cref="Option"/>s.
		/// </summary>
		public bool DeleteOptions(IEnumerable<OptionInfo> options) { return ModelActions.DeleteOptions(options); }

		/// <summary>
		/// Deletes all identified <see cref="Option"/>s.
		/// </summary>
		bool _GdmActions.DeleteOptions(Int32Collection ids) { return ModelActions.DeleteOptions(ids); }

		/// <summary>
		/// Deletes all identified <see cref="Option"/>s.
		/// </summary>
		public bool DeleteOptions(IEnumerable<int> ids) { return ModelActions.DeleteOptions(ids); }

		/// <summary>
		/// Deletes the indentified <see cref="Option"/>.
		/// </summary>
		public bool DeleteOption(OptionInfo option) { return ModelActions.DeleteOption(option); }

		/// <summary>
		/// Deletes the indentified <see cref="Option"/>.
		/// </summary>
		public bool DeleteOption(int id) { return ModelActions.DeleteOption(id); }

		/// <summary>
		/// Moves the specified option to the specified model.
		/// </summary>
		/// <param name="option">The option to move. Not <c>null</c>.</param>
		/// <param name="model">The new model. Not <c>null</c>.</param>
		/// <returns>The moved option of the new model, or <c>null</c> if the option could not be moved.</returns>
		public Option MoveOption(OptionInfo option, ModelInfo model) { return ModelActions.MoveOption(option, model); }

		/// <summary>
		/// Moves the specified option to the specified model with the new <paramref name="name"/>.
		/// </summary>
		/// <param name="option">The option to move. Not <c>null</c>.</param>
		/// <param name="model">The new model. Not <c>null</c>.</param>
		/// <param name="name">The new name in the specified model.</param>
		/// <returns>The moved option of the new model, or <c>null</c> if the option could not be moved.</returns>
		public Option MoveOption(OptionInfo option, ModelInfo model, string name) { return ModelActions.MoveOption(option, model, name); }

		/// <summary>
		/// Moves the specified option to the specified model.
		/// </summary>
		/// <param name="optionId">Id of the option to move.</param>
		/// <param name="modelId">Id of the model where the option should be moved.</param>
		/// <returns>Information of the new option.</returns>
		public Option MoveOption(int optionId, int modelId, string name) { return ModelActions.MoveOption(optionId, modelId, name); }

		/// <summary>
		/// Moves the specified option to the specified model.
		/// </summary>
		/// <param name="optionUri">Uri of the option to move.</param>
		/// <param name="modelUri">Uri of the model where the option should be moved.</param>
		/// <returns>Information of the new option.</returns>
		Option _GdmActions.MoveOptionForUri(string optionUri, string modelUri, string name) { return ModelActions.MoveOption(optionUri, modelUri, name); }

		/// <summary>
		/// Moves the specified option to the specified model.
		/// </summary>
		/// <param name="optionUri">Uri of the option to move.</param>
		/// <param name="modelUri">Uri of the model where the option should be moved.</param>
		/// <returns>Information of the new option.</returns>
		public Option MoveOption(string optionUri, string modelUri, string name) { return ModelActions.MoveOption(optionUri, modelUri, name); }

		/// <summary>
		/// Copies the specified option to the specified model with the given option copy options.
		/// </summary>
		/// <param name="option">The option to copy. Not <c>null</c>.</param> 
		/// <param name="model">The model where the option should be copied. Not <c>null</c>.</param>
		/// <param name="newOption">The new option copy of the input <paramref name="option"/>.</param>
		/// <param name="options">A collection of flags indicating the fields to copy. 0 to copy everything. <c>null</c> to copy with default parameters.</param>
		public bool CopyOption(OptionInfo option, ModelInfo model, ref Option newOption, CopyOption options) { return ModelActions.CopyOption(option, model, ref newOption, options); }

		/// <summary>
		/// Copies the specified option to the specified model with the given option copy options.
		/// </summary>
		/// <param name="optionId">Id of the option to copy.</param>
		/// <param name="modelId">Id of the model where the option should be copied.</param>
		/// <param name="newOption">The new option copy of the input option.</param>
		/// <param name="options">A collection of flags indicating the fields to copy. 0 to copy everything. <c>null</c> to copy with default parameters.</param>
		public bool CopyOption(int optionId, int modelId, ref Option newOption, CopyOption options) { return ModelActions.CopyOption(optionId, modelId, ref newOption, options); }

		/// <summary>
		/// Copies the specified option to the specified model with the given option copy options.
		/// </summary>
		/// <param name="optionUri">Uri of the option to copy.</param>
		/// <param name="modelUri">Uri of the model where the option should be copied.</param>
		/// <param name="newOption">The new option copy of the input option.</param>
		/// <param name="options">A collection of flags indicating the fields to copy. 0 to copy everything. <c>null</c> to copy with default parameters.</param>
		bool _GdmActions.CopyOptionForUri(string optionUri, string modelUri, ref Option newOption, CopyOption options) { return ModelActions.CopyOption(optionUri, modelUri, ref newOption, options); }

		/// <summary>
		/// Copies the specified option to the specified model with the given option copy options.
		/// </summary>
		/// <param name="optionUri">Uri of the option to copy.</param>
		/// <param name="modelUri">Uri of the model where the option should be copied.</param>
		/// <param name="newOption">The new option copy of the input option.</param>
		/// <param name="options">A collection of flags indicating the fields to copy. 0 to copy everything. <c>null</c> to copy with default parameters.</param>
		public bool CopyOption(string optionUri, string modelUri, ref Option newOption, CopyOption options) { return ModelActions.CopyOption(optionUri, modelUri, ref newOption, options); }

		/// <summary>
		/// Creates a new <see cref="Option"/> copied from the delivered template.
		/// </summary>
		public bool CreateOption(ref Option option) { return ModelActions.CreateOption(ref option); }

		/// <summary>
		/// Updates the <see cref="Option"/>. The model of the <see cref="Option"/> cannot be changed this way.
		/// </summary>
		public bool UpdateOption(ref Option option) { return ModelActions.UpdateOption(ref option); }

		/// <summary>
		/// Creates a new <see cref="Option"/> copied from the delivered template.
		/// </summary>
		bool _GdmActions.CreateOptionForUri(string uri, ref Option option) { return ModelActions.CreateOption(uri, ref option); }

		/// <summary>
		/// Creates a new <see cref="Option"/> copied from the delivered template.
		/// </summary>
		/// <param name="uri">Uri of the model object. Not <c>null</c>.</param>
		public bool CreateOption(string uri, ref Option option) { return ModelActions.CreateOption(uri, ref option); }

		#endregion
		#region MatrixTenorVersion

		/// <summary>
		/// Gets the associated <see cref="MatrixTenorVersions"/> identified by the delivered ids.
		/// </summary>
		MatrixTenorVersions _GdmActions.GetMatrixTenorVersions(Int32Collection ids) { return ModelActions.GetMatrixTenorVersions(ids); }

		/// <summary>
		/// Gets the associated <see cref="MatrixTenorVersions"/> identified by the delivered ids.
		/// </summary>
		public MatrixTenorVersions GetMatrixTenorVersions(IEnumerable<int> ids) { return ModelActions.GetMatrixTenorVersions(ids); }

		/// <summary>
		/// Gets the associated <see cref="MatrixTenorVersions"/> identified by the delivered uris.
		/// </summary>
		/// <param name="uri">The Uri collection of the version object.</param>
		MatrixTenorVersions _GdmActions.GetMatrixTenorVersionsForUris(StringCollection uri) { return ModelActions.GetMatrixTenorVersions(uri); }

		/// <summary>
		/// Gets the associated <see cref="MatrixTenorVersions"/> identified by the delivered uris.
		/// </summary>
		/// <param name="uri">The Uri collection of the version object.</param>
		public MatrixTenorVersions GetMatrixTenorVersions(IEnumerable<string> uri) { return ModelActions.GetMatrixTenorVersions(uri); }

		/// <summary>
		/// Gets the <see cref="MatrixTenorVersion"/> identified by the delivered id.
		/// </summary>
		/// <param name="id">The id of the version object.</param>
		public MatrixTenorVersion GetMatrixTenorVersion(int id) { return ModelActions.GetMatrixTenorVersion(id); }

		/// <summary>
		/// Gets the <see cref="MatrixTenorVersion"/> identified by the delivered uri.
		/// </summary>
		/// <param name="uri">The uri of the version object.</param>
		MatrixTenorVersion _GdmActions.GetMatrixTenorVersionForUri(string uri) { return ModelActions.GetMatrixTenorVersion(uri); }

		/// <summary>
		/// Gets the <see cref="MatrixTenorVersion"/> identified by the delivered uri.
		/// </summary>
		/// <param name="uri">The uri of the version object.</param>
		public MatrixTenorVersion GetMatrixTenorVersion(string uri) { return ModelActions.GetMatrixTenorVersion(uri); }

		/// <summary>
		/// Deletes all identified <see cref="MatrixTenorVersion"/>s.
		/// </summary>
		public bool DeleteMatrixTenorVersions(IEnumerable<MatrixTenorVersion> versions) { return ModelActions.DeleteMatrixTenorVersions(versions); }

		/// <summary>
		/// Deletes all identified <see cref="MatrixTenorVersion"/>s.
		/// </summary>
		bool _GdmActions.DeleteMatrixTenorVersions(Int32Collection ids) { return ModelActions.DeleteMatrixTenorVersions(ids); }

		/// <summary>
		/// Deletes all identified <see cref="MatrixTenorVersion"/>s.
		/// </summary>
		public bool DeleteMatrixTenorVersions(IEnumerable<int> ids) { return ModelActions.DeleteMatrixTenorVersions(ids); }

		/// <summary>
		/// Deletes the indentified <see cref="MatrixTenorVersion"/>.
		/// </summary>
		public bool DeleteMatrixTenorVersion(MatrixTenorVersion version) { return ModelActions.DeleteMatrixTenorVersion(version.Id); }

		/// <summary>
		/// Deletes the indentified <see cref="MatrixTenorVersion"/>.
		/// </summary>
		public bool DeleteMatrixTenorVersion(int id) { return ModelActions.DeleteMatrixTenorVersion(id); }

		/// <summary>
		/// Updates the <see cref="MatrixTenorVersion"/>. The model of the <see cref="MatrixTenorVersion"/> cannot be changed this way.
		/// </summary>
		public bool UpdateMatrixTenorVersion(ref MatrixTenorVersion version) { return ModelActions.UpdateMatrixTenorVersion(ref version); }

		/// <summary>
		/// Creates a new <see cref="MatrixTenorVersion"/> copied from the delivered template.
		/// </summary>
		bool _GdmActions.CreateMatrixTenorVersionForUri(string uri, ref MatrixTenorVersion version) { return ModelActions.CreateMatrixTenorVersion(uri, ref version); }

		/// <summary>
		/// Creates a new <see cref="MatrixTenorVersion"/> copied from the delivered template.
		/// </summary>
		public bool CreateMatrixTenorVersion(string uri, ref MatrixTenorVersion version) { return ModelActions.CreateMatrixTenorVersion(uri, ref version); }

		#endregion
		#region MatrixTenor

		/// <summary>
		/// Gets the associated <see cref="MatrixTenorInfos"/> identified by the delivered record uri.
		/// </summary>
		MatrixTenorInfos _GdmActions.GetMatrixTenorInfosForUri(string uri) { return ModelActions.GetMatrixTenorInfos(uri); }

		/// <summary>
		/// Gets the associated <see cref="MatrixTenorInfos"/> identified by the delivered record uri.
		/// </summary>
		public MatrixTenorInfos GetMatrixTenorInfos(string uri) { return ModelActions.GetMatrixTenorInfos(uri); }

		/// <summary>
		/// Gets the associated <see cref="MatrixTenors"/> identified by the delivered ids.
		/// </summary>
		MatrixTenors _GdmActions.GetMatrixTenors(Int32Collection ids) { return ModelActions.GetMatrixTenors(ids); }

		/// <summary>
		/// Gets the associated <see cref="MatrixTenors"/> identified by the delivered ids.
		/// </summary>
		public MatrixTenors GetMatrixTenors(IEnumerable<int> ids) { return ModelActions.GetMatrixTenors(ids); }

		/// <summary>
		/// Gets the associated <see cref="MatrixTenors"/> identified by the delivered uris.
		/// </summary>
		MatrixTenors _GdmActions.GetMatrixTenorsForUris(StringCollection uris) { return ModelActions.GetMatrixTenors(uris); }

		/// <summary>
		/// Gets the associated <see cref="MatrixTenors"/> identified by the delivered uris.
		/// </summary>
		public MatrixTenors GetMatrixTenors(IEnumerable<string> uris) { return ModelActions.GetMatrixTenors(uris); }

		/// <summary>
		/// Gets the <see cref="MatrixTenor"/> identified by the given id.
		/// </summary>
		public MatrixTenor GetMatrixTenor(int id) { return ModelActions.GetMatrixTenor(id); }

		/// <summary>
		/// Gets the <see cref="MatrixTenor"/> identified by the given uri.
		/// </summary>
		MatrixTenor _GdmActions.GetMatrixTenorForUri(string uri) { return ModelActions.GetMatrixTenor(uri); }

		/// <summary>
		/// Gets the <see cref="MatrixTenor"/> identified by the given uri.
		/// </summary>
		public MatrixTenor GetMatrixTenor(string uri) { return ModelActions.GetMatrixTenor(uri); }

		/// <summary>
		/// Deletes all identified <see cref="MatrixTenor"/>s.
		/// </summary>
		public bool DeleteMatrixTenors(IEnumerable<MatrixTenorInfo> tenors) { return ModelActions.DeleteMatrixTenors(tenors); }

		/// <summary>
		/// Deletes all identified <see cref="MatrixTenor"/>s.
		/// </summary>
		bool _GdmActions.DeleteMatrixTenors(Int32Collection ids) { return ModelActions.DeleteMatrixTenors(ids); }

		/// <summary>
		/// Deletes all identified <see cref="MatrixTenor"/>s.
		/// </summary>
		public bool DeleteMatrixTenors(IEnumerable<int> ids) { return ModelActions.DeleteMatrixTenors(ids); }

		/// <summary>
		/// Deletes the indentified <see cref="MatrixTenor"/>.
		/// </summary>
		public bool DeleteMatrixTenor(MatrixTenorInfo tenor) { return ModelActions.DeleteMatrixTenor(tenor); }

		/// <summary>
		/// Deletes the indentified <see cref="MatrixTenor"/>.
		/// </summary>
		public bool DeleteMatrixTenor(int id) { return ModelActions.DeleteMatrixTenor(id); }

		/// <summary>
		/// Updates the <see cref="MatrixTenor"/>. The model of the <see cref="MatrixTenor"/> cannot be changed this way.
		/// </summary>
		public bool UpdateMatrixTenor(ref MatrixTenor tenor) { return ModelActions.UpdateMatrixTenor(ref tenor); }

		/// <summary>
		/// Creates a new <see cref="MatrixTenor"/> copied from the delivered template.
		/// </summary>
		bool _GdmActions.CreateMatrixTenorForUri(string uri, ref MatrixTenor tenor) { return ModelActions.CreateMatrixTenor(uri, ref tenor); }

		/// <summary>
		/// Creates a new <see cref="MatrixTenor"/> copied from the delivered template.
		/// </summary>
		public bool CreateMatrixTenor(string uri, ref MatrixTenor tenor) { return ModelActions.CreateMatrixTenor(uri, ref tenor); }

		#endregion
		#region MatrixVersion

		/// <summary>
		/// Sets one status on every matrix version named in the uri collection, for callers that go
		/// through the _GdmActions interface. This explicit interface member takes a
		/// StringCollection, while the public overload below takes IEnumerable&lt;string&gt;; both
		/// pass the call to the same ModelActions.SetMatrixVersionsStatus, so any change to the
		/// rule belongs there and not in either wrapper. VersionStatus here and
		/// VersionStatus in the next lines both resolve from inside ObteTo.Gdm to
		/// ObteTo.VersionStatus, so the two signatures share one status type. The bool
		/// is passed back from the model component unchanged.
		/// </summary>
		bool _GdmActions.SetMatrixVersionsStatus(StringCollection uris, VersionStatus status) { return ModelActions.SetMatrixVersionsStatus(uris, status); }
		/// <summary>
		/// Public overload for .NET callers of the bulk matrix version status change. It forwards
		/// to the same model call as the interface member above, so both entry points behave the
		/// same.
		/// </summary>
		public bool SetMatrixVersionsStatus(IEnumerable<string> uris, VersionStatus status) { return ModelActions.SetMatrixVersionsStatus(uris, status); }
		/// <summary>
		/// Sets the status of a single matrix version named by its uri. This wrapper adds no checks
		/// of its own; any handling of a null or unknown uri is left to
		/// ModelActions.SetMatrixVersionStatus.
		/// </summary>
		public bool SetMatrixVersionStatus(string uri, VersionStatus status) { return ModelActions.SetMatrixVersionStatus(uri, status); }

		/// <summary>
		/// Gets the associated <see cref="MatrixVersions"/> identified by the delivered ids.
		/// </summary>
		MatrixVersions _GdmActions.GetMatrixVersions(Int32Collection ids) { return ModelActions.GetMatrixVersions(ids); }

		/// <summary>
		/// Gets the associated <see cref="MatrixVersions"/> identified by the delivered ids.
		/// </summary>
		public MatrixVersions GetMatrixVersions(IEnumerable<int> ids) { return ModelActions.GetMatrixVersions(ids); }

		/// <summary>
		/// Gets the associated <see cref="MatrixVersions"/> identified by the delivered uris.
		/// </summary>
		MatrixVersions _GdmActions.GetMatrixVersionsForUris(StringCollection uris) { return ModelActions.GetMatrixVersions(uris); }

		/// <summary>
		/// Gets the associated <see cref="MatrixVersions"/> identified by the delivered uris.
		/// </summary>
		public MatrixVersions GetMatrixVersions(IEnumerable<string> uris) { return ModelActions.GetMatrixVersions(uris); }

		/// <summary>
		/// Gets the associated <see cref="MatrixVersions"/> identified by the delivered uri.
		/// </summary>
		public MatrixVersions GetMatrixVersions(string uri) { return ModelActions.GetMatrixVersions(uri); }

		/// <summary>
		/// Gets the <see cref="MatrixVersion"/> identified by the delivered id.
		/// </summary>
		public MatrixVersion GetMatrixVersion(int id) { return ModelActions.GetMatrixVersion(id); }

		/// <summary>
		/// Gets the <see cref="MatrixVersion"/> identified by the delivered uri.
		/// </summary>
		MatrixVersion _GdmActions.GetMatrixVersionForUri(string uri) { return ModelActions.GetMatrixVersion(uri); }

		/// <summary>
		/// Gets the <see cref="MatrixVersion"/> identified by the delivered uri.
		/// </summary>
		public MatrixVersion GetMatrixVersion(string uri) { return ModelActions.GetMatrixVersion(uri); }

		/// <summary>
		/// Deletes all identified <see cref="MatrixVersion"/>s.
		/// </summary>
		public bool DeleteMatrixVersions(IEnumerable<MatrixVersion> versions) { return ModelActions.DeleteMatrixVersions(versions); }

		/// <summary>
		/// Deletes all identified <see cref="MatrixVersion"/>s.
		/// </summary>
		bool _GdmActions.DeleteMatrixVersions(Int32Collection ids) { return ModelActions.DeleteMatrixVersions(ids); }

		/// <summary>
		/// Deletes all identified <see cref="MatrixVersion"/>s.
		/// </summary>
		public bool DeleteMatrixVersions(IEnumerable<int> ids) { return ModelActions.DeleteMatrixVersions(ids); }

		/// <summary>
		/// Deletes the indentified <see cref="MatrixVersion"/>.
		/// </summary>
		public bool DeleteMatrixVersion(int id) { return ModelActions.DeleteMatrixVersion(id); }

		/// <summary>
		/// Deletes the indentified <see cref="MatrixVersion"/>.
		/// </summary>
		public bool DeleteMatrixVersion(MatrixVersion version) { return ModelActions.DeleteMatrixVersion(version); }

		/// <summary>
		/// Updates the <see cref="MatrixVersion"/>. The model of the <see cref="MatrixVersion"/> cannot be changed this way.
		/// </summary>
		public bool UpdateMatrixVersion(ref MatrixVersion version) { return ModelActions.UpdateMatrixVersion(ref version); }

		/// <summary>
		/// Creates a new <see cref="MatrixVersion"/> copied from the delivered template.
		/// </summary>
		bool _GdmActions.CreateMatrixVersionForUri(string uri, ref MatrixVersion version) { return ModelActions.CreateMatrixVersion(uri, ref version); }

		/// <summary>
		/// Creates a new <see cref="MatrixVersion"/> copied from the delivered template.
		/// </summary>
		public bool CreateMatrixVersion(string uri, ref MatrixVersion version) { return ModelActions.CreateMatrixVersion(uri, ref version); }

		#endregion
		#region MatrixDate

		/// <summary>
		/// Sets one status on every matrix date named in the uri collection, for callers that go
		/// through the _GdmActions interface. Like the matrix version status members, this
		/// StringCollection form and the IEnumerable&lt;string&gt; overload below both forward to
		/// the same ModelActions method. The status type is the same
		/// ObteTo.VersionStatus that versions use.
		/// </summary>
		bool _GdmActions.SetMatrixDatesStatus(StringCollection uris, VersionStatus status) { return ModelActions.SetMatrixDatesStatus(uris, status); }
		/// <summary>
		/// Public overload for .NET callers of the bulk matrix date status change. It reaches the
		/// same model call as the interface member above.
		/// </summary>
		public bool SetMatrixDatesStatus(IEnumerable<string> uris, VersionStatus status) { return ModelActions.SetMatrixDatesStatus(uris, status); }
		/// <summary>
		/// Sets the status of a single matrix date named by its uri. The call and its bool result
		/// are passed through unchanged.
		/// </summary>
		public bool SetMatrixDateStatus(string uri, VersionStatus status) { return ModelActions.SetMatrixDateStatus(uri, status); }

		/// <summary>
		/// Returns the dates held for the matrix named by the uri, as a DateCollection. The wrapper
		/// passes the model result back as it is and does not sort or filter it.
		/// </summary>
		public DateCollection GetMatrixOnDates(string uri) { return ModelActions.GetMatrixOnDates(uri); }

		/// <summary>
		/// Gets the associated <see cref="MatrixDates"/> identified by the delivered ids.
		/// </summary>
		MatrixDates _GdmActions.GetMatrixDates(Int32Collection ids) { return ModelActions.GetMatrixDates(ids); }

		/// <summary>
		/// Gets the associated <see cref="MatrixDates"/> identified by the delivered ids.
		/// </summary>
		public MatrixDates GetMatrixDates(IEnumerable<int> ids) { return ModelActions.GetMatrixDates(ids); }

		/// <summary>
		/// Gets the associated <see cref="MatrixDates"/> identified by the delivered uris.
		/// </summary>
		MatrixDates _GdmActions.GetMatrixDatesForUris(StringCollection uris) { return ModelActions.GetMatrixDates(uris); }

		/// <summary>
		/// Gets the associated <see cref="MatrixDates"/> identified by the delivered uris.
		/// </summary>
		public MatrixDates GetMatrixDates(IEnumerable<string> uris) { return ModelActions.GetMatrixDates(uris); }

		/// <summary>
		/// Gets the <see cref="MatrixDate"/> identified by the delivered id.
		/// </summary>
		public MatrixDate GetMatrixDate(int id) { return ModelActions.GetMatrixDate(id); }

		/// <summary>
		/// Gets the <see cref="MatrixDate"/> identified by the delivered uri.
		/// </summary>
		MatrixDate _GdmActions.GetMatrixDateForUri(string uri) { return ModelActions.GetMatrixDate(uri); }

		/// <summary>
		/// Gets the <see cref="MatrixDate"/> identified by that uri.
		/// </summary>
		public MatrixDate GetMatrixDate(string uri) { return ModelActions.GetMatrixDate(uri); }

		/// <summary>
		/// Deletes all identified <see cref="MatrixDate"/>s.
		/// </summary>
		public bool DeleteMatrixDates(IEnumerable<MatrixDate> matrixDates) { return ModelActions.DeleteMatrixDates(matrixDates); }

		/// <summary>
		/// Deletes all identified <see cref="MatrixDate"/>s.
		/// </summary>
		bool _GdmActions.DeleteMatrixDates(Int32Collection ids) { return ModelActions.DeleteMatrixDates(ids); }

		/// <summary>
		/// Deletes all identified <see cref="MatrixDate"/>s.
		/// </summary>
		public bool DeleteMatrixDates(IEnumerable<int> ids) { return ModelActions.DeleteMatrixDates(ids); }

		/// <summary>
		/// Deletes the indentified <see cref="MatrixDate"/>.
		/// </summary>
		public bool DeleteMatrixDate(MatrixDate matrixDate) { return ModelActions.DeleteMatrixDate(matrixDate); }

		/// <summary>
		/// Deletes the indentified <see cref="MatrixDate"/>.
		/// </summary>
		public bool DeleteMatrixDate(int id) { return ModelActions.DeleteMatrixDate(id); }

		/// <summary>
		/// Updates the <see cref="MatrixDate"/> identified by its uri.
		/// The model of the <see cref="MatrixDate"/> cannot be changed this way.
		/// </summary>
		public bool UpdateMatrixDate(ref MatrixDate matrixDate) { return ModelActions.UpdateMatrixDate(ref matrixDate); }

		/// <summary>
		/// Creates a new <see cref="MatrixDate"/> copied from the delivered template.
		/// </summary>
		bool _GdmActions.CreateMatrixDateForUri(string uri, ref MatrixDate matrixDate) { return ModelActions.CreateMatrixDate(uri, ref matrixDate); }

		/// <summary>
		/// Creates a new <see cref="MatrixDate"/> copied from the delivered template.
		/// </summary>
		public bool CreateMatrixDate(string uri, ref MatrixDate matrixDate) { return ModelActions.CreateMatrixDate(uri, ref matrixDate); }

		/// <summary>
		/// Returns the process log text for the matrix item with the given id. There is no uri-only
		/// interface twin of this overload; the next member covers uri callers.
		/// </summary>
		public string GetMatrixProcessLog(int id) { return ModelActions.GetMatrixProcessLog(id); }
		/// <summary>
		/// Interface form for callers that go through _GdmActions. It is named ForUri because they
		/// call it by that name rather than by an overload of GetMatrixProcessLog. It forwards to
		/// the same uri-based model call as the public overload below.
		/// </summary>
		string _GdmActions.GetMatrixProcessLogForUri(string uri) { return ModelActions.GetMatrixProcessLog(uri); }
		/// <summary>
		/// Public uri overload of the process log lookup. It shares the same model call as the
		/// interface member above, so both return the same text for the same uri.
		/// </summary>
		public string GetMatrixProcessLog(string uri) { return ModelActions.GetMatrixProcessLog(uri); }

		#endregion
		#region Matrix

		/// <summary>
		/// Gets the associated <see cref="Matrices"/> identified by the delivered ids.
		/// </summary>
		Matrices _GdmActions.GetMatrices(Int32Collection ids) { return ModelActions.GetMatrices(ids); }

		/// <summary>
		/// Gets the associated <see cref="Matrices"/> identified by the delivered ids.
		/// </summary>
		public Matrices GetMatrices(IEnumerable<int> ids) { return ModelActions.GetMatrices(ids); }

		/// <summary>
		/// Gets the associated <see cref="Matrices"/> identified by the delivered uris.
		/// </summary>
		Matrices _GdmActions.GetMatricesForUris(StringCollection uris) { return ModelActions.GetMatrices(uris); }

		/// <summary>
		/// Gets the associated <see cref="Matrices"/> identified by the delivered uris.
		/// </summary>
		public Matrices GetMatrices(IEnumerable<string> uris) { return ModelActions.GetMatrices(uris); }

		/// <summary>
		/// Gets the <see cref="Matrix"/> identified by the given id.
		/// </summary>
		public Matrix GetMatrix(int id) { return ModelActions.GetMatrix(id); }

		/// <summary>
		/// Gets the <see cref="Matrix"/> identified by the given uri.
		/// </summary>
		Matrix _GdmActions.GetMatrixForUri(string uri) { return ModelActions.GetMatrix(uri); }

		/// <summary>
		/// Gets the <see cref="Matrix"/> identified by the given uri.
		/// </summary>
		public Matrix GetMatrix(string uri) { return ModelActions.GetMatrix(uri); }

		/// <summary>
		/// Gets the associated <see cref="MatrixInfos"/> identified by the delivered ids.
		/// </summary>
		MatrixInfos _GdmActions.GetMatrixInfos(Int32Collection ids) { return ModelActions.GetMatrixInfos(ids); }

		/// <summary>
		/// Gets the associated <see cref="MatrixInfos"/> identified by the delivered ids.
		/// </summary>
		public MatrixInfos GetMatrixInfos(IEnumerable<int> ids) { return ModelActions.GetMatrixInfos(ids); }


		/// <summary>
		/// Gets the <see cref="MatrixInfo"/> identified by the given id.
		/// </summary>
		public MatrixInfo GetMatrixInfo(int id) { return ModelActions.GetMatrixInfo(id); }

		/// <summary>
		/// Gets the associated <see cref="MatrixInfos"/> identified by the delivered uris.
		/// </summary>
		MatrixInfos _GdmActions.GetMatrixInfosForUris(StringCollection uris) { return ModelActions.GetMatrixInfos(uris); }

		/// <summary>
		/// Gets the associated <see cref="MatrixInfos"/> identified by the delivered uris.
		/// </summary>
		public MatrixInfos GetMatrixInfos(IEnumerable<string> uris) { return ModelActions.GetMatrixInfos(uris); }

		/// <summary>
		/// Gets the <see cref="MatrixInfo"/> identified by the given uri.
		/// </summary>
		MatrixInfo _GdmActions.GetMatrixInfoForUri(string uri) { return ModelActions.GetMatrixInfo(uri); }

		/// <summary>
		/// Gets the <see cref="MatrixInfo"/> identified by the given uri.
		/// </summary>
		public MatrixInfo GetMatrixInfo(string uri) { return ModelActions.GetMatrixInfo(uri); }

		/// <summary>
		/// Deletes all identified <see cref="Matrix"/>s.
		/// </summary>
		public bool DeleteMatrices(IEnumerable<MatrixInfo> matrices) { return ModelActions.DeleteMatrices(matrices); }

		/// <summary>
		/// Deletes all identified <see cref="Matrix"/>s.
		/// </summary>
		bool _GdmActions.DeleteMatrices(Int32Collection ids) { return ModelActions.DeleteMatrices(ids); }

		/// <summary>
		/// Deletes all identified <see cref="Matrix"/>s.
		/// </summary>
		public bool DeleteMatrices(IEnumerable<int> ids) { return ModelActions.DeleteMatrices(ids); }

		/// <summary>
		/// Deletes the indentified <see cref="Matrix"/>.
		/// </summary>
		public bool DeleteMatrix(MatrixInfo matrix) { return ModelActions.DeleteMatrix(matrix); }

		/// <summary>
		/// Deletes the indentified <see cref="Matrix"/>.
		/// </summary>
		public bool DeleteMatrix(int id) { return ModelActions.DeleteMatrix(id); }

		/// <summary>
		/// Moves the specified matrix to the specified model.
		/// </summary>
		/// <param name="matrix">The matrix to move. Not <c>null</c>.</param>
		/// <param name="model">The new model. Not <c>null</c>.</param>
		/// <returns>The moved matrix of the new model.</returns>
		public Matrix MoveMatrix(MatrixInfo matrix, ModelInfo model) { return ModelActions.MoveMatrix(matrix, model); }

		/// <summary>
		/// Moves the specified matrix to the specified model with the new <paramref name="name"/>.
		/// </summary>
		/// <param name="matrix">The matrix to move. Not <c>null</c>.</param>
		/// <param name="model">The new model. Not <c>null</c>.</param>
		/// <param name="name">The new of the matrix in the specified model.</param>
		/// <returns>The moved matrix of the new model.</returns>
		public Matrix MoveMatrix(MatrixInfo matrix, ModelInfo model, string name) { return ModelActions.MoveMatrix(matrix, model, name); }

		/// <summary>
		/// Moves the specified matrix to the specified model.
		/// </summary>
		/// <param name="matrixId">Id of the matrix to move.</param>
		/// <param name="modelId">Id of the model where the matrix should be moved.</param>
		/// <returns>Information of the new matrix.</returns>
		public Matrix MoveMatrix(int matrixId, int modelId, string name) { return ModelActions.MoveMatrix(matrixId, modelId, name); }

		/// <summary>
		/// Moves the specified matrix to the specified model.
		/// </summary>
		/// <param name="matrixUri">Uri of the matrix to move.</param>
		/// <param name="modelUri">Uri of the model where the matrix should be moved.</param>
		/// <returns>Information of the new matrix.</returns>
		Matrix _GdmActions.MoveMatrixForUri(string matrixUri, string modelUri, string name) { return ModelActions.MoveMatrix(matrixUri, modelUri, name); }

		/// <summary>
		/// Moves the specified matrix to the specified model.
		/// </summary>
		/// <param name="matrixUri">Uri of the matrix to move.</param>
		/// <param name="modelUri">Uri of the model where the matrix should be moved.</param>
		/// <returns>Information of the new matrix.</returns>
		public Matrix MoveMatrix(string matrixUri, string modelUri, string name) { return ModelActions.MoveMatrix(matrixUri, modelUri, name); }

		/// <summary>
		/// Copies the specified matrix to the specified model with the given matrix copy options.
		/// </summary>
		/// <param name="matrix">The matrix to copy. Not <c>null</c>.</param> 
		/// <param name="model">The model where the matrix should be copied. Not <c>null</c>.</param>
		/// <param name="newMatrix">The new matrix copy of the input <paramref name="matrix"/>.</param>
		/// <param name="options">A collection of flags indicating the fields to copy. 0 to copy everything. <c>null</c> to copy with default parameters.</param>
		public bool CopyMatrix(MatrixInfo matrix, ModelInfo model, ref Matrix newMatrix, CopyOption options) { return ModelActions.CopyMatrix(matrix, model, ref newMatrix, options); }

		/// <summary>
		/// Copies the specified matrix to the specified model with the given matrix copy options.
		/// </summary>
		/// <param name="matrixId">Id of the matrix to copy.</param>
		/// <param name="modelId">Id of the model where the matrix should be copied.</param>
		/// <param name="newMatrix">The new matrix copy of the input matrix.</param>
		/// <param name="options">A collection of flags indicating the fields to copy. 0 to copy everything. <c>null</c> to copy with default parameters.</param>
		public bool CopyMatrix(int matrixId, int modelId, ref Matrix newMatrix, CopyOption options) { return ModelActions.CopyMatrix(matrixId, modelId, ref newMatrix, options); }

		/// <summary>
		/// Copies the specified matrix to the specified model with the given matrix copy options.
		/// </summary>
		/// <param name="matrixUri">Uri of the matrix to copy.</param>
		/// <param name="modelUri">Uri of the model where the matrix should be copied.</param>
		/// <param name="newMatrix">The new matrix copy of the input matrix.</param>
		/// <param name="options">A collection of flags indicating the fields to copy. 0 to copy everything. <c>null</c> to copy with default parameters.</param>
		bool _GdmActions.CopyMatrixForUri(string matrixUri, string modelUri, ref Matrix newMatrix, CopyOption options) { return ModelActions.CopyMatrix(matrixUri, modelUri, ref newMatrix, options); }

		/// <summary>
		/// Copies the specified matrix to the specified model with the given matrix copy options.
		/// </summary>
		/// <param name="matrixUri">Uri of the matrix to copy.</param>
		/// <param name="modelUri">Uri of the model where the matrix should be copied.</param>
		/// <param name="newMatrix">The new matrix copy of the input matrix.</param>
		/// <param name="options">A collection of flags indicating the fields to copy. 0 to copy everything. <c>null</c> to copy with default parameters.</param>
		public bool CopyMatrix(string matrixUri, string modelUri, ref Matrix newMatrix, CopyOption options) { return ModelActions.CopyMatrix(matrixUri, modelUri, ref newMatrix, options); }

		/// <summary>
		/// Creates a new <see cref="Matrix"/> copied from the delivered template.
		/// </summary>
		public bool CreateMatrix(ref Matrix matrix) { return ModelActions.UpdateMatrix(ref matrix); }

		/// <summary>
		/// Updates the <see cref="Matrix"/>. The model of the <see cref="Matrix"/> cannot be changed this way.
		/// </summary>
		public bool UpdateMatrix(ref Matrix matrix) { return ModelActions.UpdateMatrix(ref matrix); }

		/// <summary>
		/// Creates a new <see cref="Matrix"/> copied from the delivered template.
		/// </summary>
		bool _GdmActions.CreateMatrixForUri(string uri, ref Matrix matrix) { return ModelActions.CreateMatrix(uri, ref matrix); }

		/// <summary>
		/// Creates a new <see cref="Matrix"/> copied from the delivered template.
		/// </summary>
		public bool CreateMatrix(string uri, ref Matrix matrix) { return ModelActions.CreateMatrix(uri, ref matrix); }

		#endregion
		#region TenorVersion

		/// <summary>
		/// Gets the associated <see cref="TenorVersions"/> identified by the delivered ids.
		/// </summary>
		TenorVersions _GdmActions.GetTenorVersions(Int32Collection ids) { return ModelActions.GetTenorVersions(ids); }

		/// <summary>
		/// Gets the associated <see cref="TenorVersions"/> identified by the delivered ids.
		/// </summary>
		public TenorVersions GetTenorVersions(IEnumerable<int> ids) { return ModelActions.GetTenorVersions(ids); }

		/// <summary>
		/// Gets the associated <see cref="TenorVersions"/> identified by the delivered uris.
		/// </summary>
		TenorVersions _GdmActions.GetTenorVersionsForUris(StringCollection uris) { return ModelActions.GetTenorVersions(uris); }

		/// <summary>
		/// Gets the associated <see cref="TenorVersions"/> identified by the delivered uris.
		/// </summary>
		public TenorVersions GetTenorVersions(IEnumerable<string> uris) { return ModelActions.GetTenorVersions(uris); }

		/// <summary>
		/// Gets the associated <see cref="TenorVersions"/> identified by the delivered uri.
		/// </summary>
		TenorVersions _GdmActions.GetTenorVersionsForUri(string uri) { return ModelActions.GetTenorVersions(uri); }

		/// <summary>
		/// Gets the associated <see cref="TenorVersions"/> identified by the delivered uri.
		/// </summary>
		public TenorVersions GetTenorVersions(string uri) { return ModelActions.GetTenorVersions(uri); }

		/// <summary>
		/// Gets the <see cref="TenorVersion"/> identified by the delivered id.
		/// </summary>
		/// <param name="id">The id of the version object.</param>
		public TenorVersion GetTenorVersion(int id) { return ModelActions.GetTenorVersion(id); }

		/// <summary>
		/// Gets the <see cref="TenorVersion"/> identified by the delivered uri.
		/// </summary>
		TenorVersion _GdmActions.GetTenorVersionForUri(string uri) { return ModelActions.GetTenorVersion(uri); }

		/// <summary>
		/// Gets the <see cref="TenorVersion"/> identified by the delivered uri.
		/// </summary>
		/// <param name="uri">The uri of the version object.</param>
		public TenorVersion GetTenorVersion(string uri) { return ModelActions.GetTenorVersion(uri); }

		/// <summary>
		/// Deletes all identified <see cref="TenorVersion"/>s.
		/// </summary>
		public bool DeleteTenorVersions(IEnumerable<TenorVersion> versions) { return ModelActions.DeleteTenorVersions(versions); }

		/// <summary>
		/// Deletes all identified <see cref="TenorVersion"/>s.
		/// </summary>
		bool _GdmActions.DeleteTenorVersions(Int32Collection ids) { return ModelActions.DeleteTenorVersions(ids); }

		/// <summary>
		/// Deletes all identified <see cref="TenorVersion"/>s.
		/// </summary>
		public bool DeleteTenorVersions(IEnumerable<int> ids) { return ModelActions.DeleteTenorVersions(ids); }

		/// <summary>
		/// Deletes the indentified <see cref="TenorVersion"/>.
		/// </summary>
		public bool DeleteTenorVersion(TenorVersion version) { return ModelActions.DeleteTenorVersion(version); }

		/// <summary>
		/// Deletes the indentified <see cref="TenorVersion"/>.
		/// </summary>
		public bool DeleteTenorVersion(int id) { return ModelActions.DeleteTenorVersion(id); }

		/// <summary>
		/// Updates the <see cref="TenorVersion"/>. The model of the <see cref="TenorVersion"/> cannot be changed this way.
		/// </summary>
		public bool UpdateTenorVersion(ref TenorVersion version) { return ModelActions.UpdateTenorVersion(ref version); }

		/// <summary>
		/// Creates a new <see cref="TenorVersion"/> copied from the delivered template.
		/// </summary>
		bool _GdmActions.CreateTenorVersionForUri(string uri, ref TenorVersion version) { return ModelActions.CreateTenorVersion(uri, ref version); }

		/// <summary>
		/// Creates a new <see cref="TenorVersion"/> copied from the delivered template.
		/// </summary>
		public bool CreateTenorVersion(string uri, ref TenorVersion version) { return ModelActions.CreateTenorVersion(uri, ref version); }

		#endregion
		#region Tenor

		/// <summary>
		/// Gets the associated <see cref="TenorInfos"/> identified by the delivered record uri.
		/// </summary>
		TenorInfos _GdmActions.GetTenorInfosForUri(string uri) { return ModelActions.GetTenorInfos(uri); }

		/// <summary>
		/// Gets the associated <see cref="TenorInfos"/> identified by the delivered record uri.
		/// </summary>
		public TenorInfos GetTenorInfos(string uri) { return ModelActions.GetTenorInfos(uri); }

		/// <summary>
		/// Gets the associated <see cref="Tenors"/> identified by the delivered ids.
		/// </summary>
		Tenors _GdmActions.GetTenors(Int32Collection ids) { return ModelActions.GetTenors(ids); }

		/// <summary>
		/// Gets the associated <see cref="Tenors"/> identified by the delivered ids.
		/// </summary>
		public Tenors GetTenors(IEnumerable<int> ids) { return ModelActions.GetTenors(ids); }

		/// <summary>
		/// Gets the associated <see cref="Tenors"/> identified by the delivered uris.
		/// </summary>
		Tenors _GdmActions.GetTenorsForUris(StringCollection uris) { return ModelActions.GetTenors(uris); }

		/// <summary>
		/// Gets the associated <see cref="Tenors"/> identified by the delivered uris.
		/// </summary>
		public Tenors GetTenors(IEnumerable<string> uris) { return ModelActions.GetTenors(uris); }

		/// <summary>
		/// Gets the <see cref="Tenor"/> identified by the given id.
		/// </summary>
		public Tenor GetTenor(int id) { return ModelActions.GetTenor(id); }

		/// <summary>
		/// Gets the <see cref="Tenor"/> identified by the given uri.
		/// </summary>
		Tenor _GdmActions.GetTenorForUri(string uri) { return ModelActions.GetTenor(uri); }

		/// <summary>
		/// Gets the <see cref="Tenor"/> identified by the given uri.
		/// </summary>
		public Tenor GetTenor(string uri) { return ModelActions.GetTenor(uri); }

		/// <summary>
		/// Deletes all identified <see cref="Tenor"/>s.
		/// </summary>
		public bool DeleteTenors(IEnumerable<TenorInfo> tenors) { return ModelActions.DeleteTenors(tenors); }

		/// <summary>
		/// Deletes all identified <see cref="Tenor"/>s.
		/// </summary>
		bool _GdmActions.DeleteTenors(Int32Collection ids) { return ModelActions.DeleteTenors(ids); }

		/// <summary>
		/// Deletes all identified <see cref="Tenor"/>s.
		/// </summary>
		public bool DeleteTenors(IEnumerable<int> ids) { return ModelActions.DeleteTenors(ids); }

		/// <summary>
		/// Deletes the indentified <see cref="Tenor"/>.
		/// </summary>
		public bool DeleteTenor(TenorInfo tenor) { return ModelActions.DeleteTenor(tenor); }

		/// <summary>
		/// Deletes the indentified <see cref="Tenor"/>.
		/// </summary>
		public bool DeleteTenor(int id) { return ModelActions.DeleteTenor(id); }

		/// <summary>
		/// Updates the <see cref="Tenor"/>. The model of the <see cref="Tenor"/> cannot be changed this way.
		/// </summary>
		public bool UpdateTenor(ref Tenor tenor) { return ModelActions.UpdateTenor(ref tenor); }

		/// <summary>
		/// Creates a new <see cref="Tenor"/> copied from the delivered template.
		/// </summary>
		bool _GdmActions.CreateTenorForUri(string uri, ref Tenor tenor) { return ModelActions.CreateTenor(uri, ref tenor); }

		/// <summary>
		/// Creates a new <see cref="Tenor"/> copied from the delivered template.
		/// </summary>
		public bool CreateTenor(string uri, ref Tenor tenor) { return ModelActions.CreateTenor(uri, ref tenor); }

		#endregion
		#region CurveVersion

		/// <summary>
		/// Sets one status on every curve version named in the uri collection, for callers that go
		/// through the _GdmActions interface. Like the matrix status members, the StringCollection
		/// and IEnumerable&lt;string&gt; forms both reach the same ModelActions method and share
		/// the type ObteTo.VersionStatus.
		/// </summary>
		bool _GdmActions.SetCurveVersionsStatus(StringCollection uris, VersionStatus status) { return ModelActions.SetCurveVersionsStatus(uris, status); }
		/// <summary>
		/// Public overload for .NET callers of the bulk curve version status change. It forwards to
		/// the same model call as the interface member above.
		/// </summary>
		public bool SetCurveVersionsStatus(IEnumerable<string> uris, VersionStatus status) { return ModelActions.SetCurveVersionsStatus(uris, status); }
		/// <summary>
		/// Sets the status of a single curve version named by its uri. The bool result comes
		/// straight from the model component.
		/// </summary>
		public bool SetCurveVersionStatus(string uri, VersionStatus status) { return ModelActions.SetCurveVersionStatus(uri, status); }

		/// <summary>
		/// Gets the associated <see cref="CurveVersions"/> identified by the delivered ids.
		/// </summary>
		CurveVersions _GdmActions.GetCurveVersions(Int32Collection ids) { return ModelActions.GetCurveVersions(ids); }

		/// <summary>
		/// Gets the associated <see cref="CurveVersions"/> identified by the delivered ids.
		/// </summary>
		public CurveVersions GetCurveVersions(IEnumerable<int> ids) { return ModelActions.GetCurveVersions(ids); }

		/// <summary>
		/// Gets the associated <see cref="CurveVersions"/> identified by the delivered uris.
		/// </summary>
		CurveVersions _GdmActions.GetCurveVersionsForUris(StringCollection uris) { return ModelActions.GetCurveVersions(uris); }

		/// <summary>
		/// Gets the associated <see cref="CurveVersions"/> identified by the delivered uris.
		/// </summary>
		public CurveVersions GetCurveVersions(IEnumerable<string> uris) { return ModelActions.GetCurveVersions(uris); }

		/// <summary>
		/// Gets the associated <see cref="CurveVersions"/> identified by the delivered uri.
		/// </summary>
		public CurveVersions GetCurveVersions(string uri) { return ModelActions.GetCurveVersions(uri); }

		/// <summary>
		/// Gets the <see cref="CurveVersion"/> identified by the delivered id.
		/// </summary>
		public CurveVersion GetCurveVersion(int id) { return ModelActions.GetCurveVersion(id); }

		/// <summary>
		/// Gets the <see cref="CurveVersion"/> identified by the delivered uri.
		/// </summary>
		CurveVersion _GdmActions.GetCurveVersionForUri(string uri) { return ModelActions.GetCurveVersion(uri); }

		/// <summary>
		/// Gets the <see cref="CurveVersion"/> identified by the delivered uri.
		/// </summary>
		public CurveVersion GetCurveVersion(string uri) { return ModelActions.GetCurveVersion(uri); }

		/// <summary>
		/// Deletes all identified <see cref="CurveVersion"/>s.
		/// </summary>
		public bool DeleteCurveVersions(IEnumerable<CurveVersion> versions) { return ModelActions.DeleteCurveVersions(versions); }

		/// <summary>
		/// Deletes all identified <see cref="CurveVersion"/>s.
		/// </summary>
		bool _GdmActions.DeleteCurveVersions(Int32Collection ids) { return ModelActions.DeleteCurveVersions(ids); }

		/// <summary>
		/// Deletes all identified <see cref="CurveVersion"/>s.
		/// </summary>
		public bool DeleteCurveVersions(IEnumerable<int> ids) { return ModelActions.DeleteCurveVersions(ids); }

		/// <summary>
		/// Deletes the indentified <see cref="CurveVersion"/>.
		/// </summary>
		public bool DeleteCurveVersion(CurveVersion version) { return ModelActions.DeleteCurveVersion(version); }

		/// <summary>
		/// Deletes the indentified <see cref="CurveVersion"/>.
		/// </summary>
		public bool DeleteCurveVersion(int id) { return ModelActions.DeleteCurveVersion(id); }

		/// <summary>
		/// Updates the <see cref="CurveVersion"/>. The model of the <see cref="CurveVersion"/> cannot be changed this way.
		/// </summary>
		public bool UpdateCurveVersion(ref CurveVersion version) { return ModelActions.UpdateCurveVersion(ref version); }

		/// <summary>
		/// Creates a new <see cref="CurveVersion"/> copied from the delivered template.
		/// </summary>
		bool _GdmActions.CreateCurveVersionForUri(string uri, ref CurveVersion version) { return ModelActions.CreateCurveVersion(uri, ref version); }

		/// <summary>
		/// Creates a new <see cref="CurveVersion"/> copied from the delivered template.
		/// </summary>
		public bool CreateCurveVersion(string uri, ref CurveVersion version) { return ModelActions.CreateCurveVersion(uri, ref version); }

		#endregion
		#region CurveDate

		/// <summary>
		/// Sets one status on every curve date named in the uri collection, for callers that go
		/// through the _GdmActions interface. This and the IEnumerable&lt;string&gt; overload below
		/// forward to the same ModelActions.SetCurveDatesStatus.
		/// </summary>
		bool _GdmActions.SetCurveDatesStatus(StringCollection uris, VersionStatus status) { return ModelActions.SetCurveDatesStatus(uris, status); }
		/// <summary>
		/// Public overload for .NET callers of the bulk curve date status change. It uses the same
		/// model call as the interface member above.
		/// </summary>
		public bool SetCurveDatesStatus(IEnumerable<string> uris, VersionStatus status) { return ModelActions.SetCurveDatesStatus(uris, status); }
		/// <summary>
		/// Sets the status of a single curve date named by its uri. The wrapper adds no checks of
		/// its own.
		/// </summary>
		public bool SetCurveDateStatus(string uri, VersionStatus status) { return ModelActions.SetCurveDateStatus(uri, status); }

		/// <summary>
		/// Returns the dates held for the curve named by the uri, as a DateCollection. The model
		/// result is passed back unchanged, in the same way as GetMatrixOnDates.
		/// </summary>
		public DateCollection GetCurveOnDates(string uri) { return ModelActions.GetCurveOnDates(uri); }

		/// <summary>
		/// Gets the associated <see cref="CurveDates"/> identified by the delivered ids.
		/// </summary>
		CurveDates _GdmActions.GetCurveDates(Int32Collection ids) { return ModelActions.GetCurveDates(ids); }

		/// <summary>
		/// Gets the associated <see cref="CurveDates"/> identified by the delivered ids.
		/// </summary>
		public CurveDates GetCurveDates(IEnumerable<int> ids) { return ModelActions.GetCurveDates(ids); }

		/// <summary>
		/// Gets the associated <see cref="CurveDates"/> identified by the delivered uris.
		/// </summary>
		CurveDates _GdmActions.GetCurveDatesForUris(StringCollection uris) { return ModelActions.GetCurveDates(uris); }

		/// <summary>
		/// Gets the associated <see cref="CurveDates"/> identified by the delivered uris.
		/// </summary>
		public CurveDates GetCurveDates(IEnumerable<string> uris) { return ModelActions.GetCurveDates(uris); }
		#endregion
	}
}
