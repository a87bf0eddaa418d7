/*
 * Declares the COM-facing contract of a rule definition. It includes text parts such as Conditions
 * and Consequences, numeric and boolean attributes, effective and expiry dates, XML and JSON
 * conversion, copy and clone, and methods that return its parameters, description and content.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying Rule type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("18CC5027-7EEF-4A82-932F-9DFC6AFDFEF9")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _Rule {
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		Rule Clone();

		void CopyFrom(Rule rule);

		void CopyTo(Rule rule);

		int Id {get;}

		string Name {get; set;}

		string Description {get; set;}

		string Conditions {get; set;}

		string Consequences {get; set;}

		int Salience {get; set;}

		string Dialect {get; set;}

		string RuleFlowGroup {get; set;}

		string AgendaGroup {get; set;}

		string ActivationGroup {get; set;}

		/// <summary>
		/// System.DateTime members surface to COM clients as the DATE type.
		/// </summary>
		System.DateTime DateEffective {get; set;}

		System.DateTime DateExpires {get; set;}

		int Duration {get; set;}

		bool NoLoop {get; set;}
		
		bool LockOnActive {get; set;}
		
		bool AutoFocus {get; set;}

		bool IsEnabled {get; set;}
	
		string Timer {get; set;}

		object Tag {get; set;}

		/// <summary>
		/// RuleText and Id are read-only for COM callers, and the other properties have setters.
		/// </summary>
		string RuleText {get;}

		ObteTo.Gdm.Base.StringCollection GetParameters();

		string GetDescription();

		string GetContent();

		string ToString();
	}
}
