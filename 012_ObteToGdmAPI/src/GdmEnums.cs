namespace ObteTo.Gdm.API
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Used for getting and setting data for formulas with search options for their relationships, dependencies and dependents.
	/// </summary>
	[Serializable]
	[Flags]
	[Guid("158E26EB-1C07-412E-A517-E9EC2E695A9C")]
	public enum FormulaSearchOption
	{
		/// <summary>
		/// Specifies to only search the relationships.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Specifies to search all formulas and include the relationships made using "=" sign in the result.
		/// </summary>
		Relationships = 1,
		/// <summary>
		/// Specifies to only search dependents made using function calls (eg =AVERAGE, =MIN, etc).
		/// </summary>
		Dependents = 2,
		/// <summary>
		/// Specifies to search all formulas and include the dependencies in the result. More in-depth search than Dependents.
		/// </summary>
		Dependencies = 4
	}
	/// <summary>
	/// No explicit values, so members number from 0 (Unspecified) to 6 (Other). Reordering or
	/// inserting members changes the numbers seen by COM clients and by stored values.
	/// </summary>
	[Serializable]
	[Guid("1F45612B-259F-46D3-9FEB-7F9C5489783C")]
	public enum DataPackageType
	{
		/// <summary>
		/// Default value 0, also what an uninitialized field holds.
		/// </summary>
		Unspecified,
		FuturesSettlements,
		FuturesRealTime,
		Options,
		Curves,
		Fundamentals,
		Other
	}
	/// <summary>
	/// Not marked [Flags], though its values are distinct bits.
	/// </summary>
	[Serializable]
	[Guid("F7E8FB1F-6053-463b-BA38-B76B038DC974")]
	public enum GroupModelKind
	{
		/// <summary>Specifies nothing.</summary>		
		None = 0,
		/// <summary>Specifies to include GroupModels.</summary>		
		GroupModels = 1,
		/// <summary>Specifies to include Constituents.</summary>		
		Constituents = 2
	}
	/// <summary>
	/// [Flags] with one bit per kind, so kinds can be combined. All = 1 | 2 | 4 = 7.
	/// </summary>
	[Serializable]
	[Flags]
	[Guid("7505452D-1FB4-4853-B256-0A464DD53BCB")]
	public enum GroupKind
	{
		/// <summary>
		/// None is 0, so HasFlag(None) is always true. Test a kind with a bitwise AND instead.
		/// </summary>
		None   = 0,
		Private= 1,
		Shared = 2,
		Global = 4,
		All    = Private | Shared | Global
	}
	[Serializable]
	[Guid("43E2CBA5-D2D1-4147-915C-DB8D7220353B")]
	/// <summary>
	/// Returns type of data
	/// </summary>
	public enum DataLicenseType
	{
		/// <summary>Not applicable.</summary>
		NotApplicable,
		/// <summary>Type is per user based.</summary>
		UserBased,
		/// <summary>Type is  per functional areas.</summary>
		FunctionalAreas,
		/// <summary>Type is unrestricted.</summary>
		Unrestricted,
		/// <summary>Type is interal.</summary>
		Internal
	}
	/// <summary>
	/// Enums used for exporting Model or Group Model nodes from GDM, in moniker form, or as instance data XML
	/// </summary>
	/// <remarks> 
	/// Used in: 
	/// URI.BuildMoniker() 
	/// GdmPublish.PublishToMessageQueue() 
	/// </remarks>
	[Serializable]
	[Flags]
    [Guid("67B00095-0843-4ce9-9F9C-8F7AED28BB50")]
    public enum CopyOption
	{
		/// <summary>Nothing is to be exported</summary>
		None          = 0,
		/// <summary>GroupModels are to be exported (05-2003 never implemented!)</summary>
		GroupModels   = 1,
		/// <summary>Constituents are to be exported</summary>
		Constituents  = 2,
		/// <summary>Children of GroupModels (ie Models) are to be exported</summary>
		Children      = 4,
		/// <summary>Events are to be exported</summary>
		Events        = 8,
		/// <summary>Identities are to be exported</summary>
		Identities    = 16,
		/// <summary>Properties are to be exported</summary>
		Properties    = 32,
		/// <summary>Entire model is to be exported</summary>
		EntireModel   = Events | Identities | Properties,
		/// <summary>Entire profile is to be exported</summary>
		EntireProfile = Events | Identities | Properties,
		/// <summary>Entire curve is to be exported</summary>
		EntireCurve   = Events | Identities | Properties,
		/// <summary>Entire matrix is to be exported</summary>
		EntireMatrix  = Events | Identities | Properties,
		/// <summary>Entire option is to be exported</summary>
		EntireOption  = Events | Identities | Properties,

		/// <summary>Entire version is to be exported</summary>
		EntireVersion = Events | Properties,

		/// <summary>Entire group is to be exported</summary>
		EntireGroup   = Constituents | Children |
						Events | Identities | Properties
	}
}
