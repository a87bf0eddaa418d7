using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Runtime.Serialization;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Represents a model main entity.
	/// COM Creatable Class.
	/// </summary>
	[Serializable]
	[DataContract()]
	[XmlType(Namespace = "java:com.lorvidex.gdm.model")]
	[System.Runtime.InteropServices.GuidAttribute("B655061D-4C0D-4c2f-983C-BEDFECECA033")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(_Model))]
	public class Model : ModelInfo, IEntity<Model>, IIdentities, IEvents, _Model
	{
		#region Private fields
		private Profiles _Profiles = new Profiles();
		private Curves _Curves = new Curves();
		private Matrices _Matrices = new Matrices();
		private Options _Options = new Options();
		private Structures _Structures = new Structures();
		private Events _Events = new Events();
		private Identities _Identities = new Identities();
		private ModelPropertyValues _Properties = new ModelPropertyValues();
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of <see cref="Model"/>.
		/// </summary>
		public Model() : base()
		{
			// does nothing
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Model"/> from the specified model.
		/// </summary>
		/// <param name="model">Is the model instance.</param>
		public Model(ModelInfo model) : base()
		{
			// Only the ModelInfo fields are copied here. The child collections stay empty from
			// their field initialisers, and the relations are not enforced.
			base.CopyFrom(model);
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Model"/>.
		/// </summary>
		/// <param name="category">Is the category.</param>
		/// <param name="code">Is the mnemonic.</param>
		/// <param name="name">Is the name.</param>
		/// <param name="typeId">Is the type.</param>
		public Model(string category, string code, string name, int typeId) :
			base(category, code, name, typeId)
		{
			// does nothing
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Model"/>.
		/// </summary>
		/// <param name="category">Is the category.</param>
		/// <param name="code">Is the mnemonic.</param>
		/// <param name="name">Is the name.</param>
		/// <param name="typeId">Is the type.</param>
		/// <param name="description">Is the description.</param>
		public Model(string category, string code, string name, int typeId, string description) :
			base(category, code, name, typeId, description)
		{
			// does nothing
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Model"/>.
		/// </summary>
		/// <param name="category">Is the category.</param>
		/// <param name="code">Is the mnemonic.</param>
		/// <param name="name">Is the name.</param>
		/// <param name="typeId">Is the type.</param>
		/// <param name="templateId">Is the template identifier.</param>
		public Model(string category, string code, string name, int typeId, int templateId) :
			base(category, code, name, typeId, templateId)
		{
			// does nothing
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Model"/>.
		/// </summary>
		/// <param name="category">Is the category.</param>
		/// <param name="code">Is the mnemonic.</param>
		/// <param name="name">Is the name.</param>
		/// <param name="typeId">Is the type.</param>
		/// <param name="templateId">Is the template identifier.</param>
		/// <param name="description">Is the description.</param>
		public Model(string category, string code, string name, int typeId, int templateId, string description) :
			base(category, code, name, typeId, templateId, description)
		{
			// does nothing
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Model"/>.
		/// </summary>
		/// <param name="category">Is the category.</param>
		/// <param name="code">Is the mnemonic.</param>
		/// <param name="name">Is the name.</param>
		/// <param name="typeId">Is the type.</param>
		/// <param name="templateId">Is the template identifier.</param>
		/// <param name="defaultProfile">Is the default profile.</param>
		/// <param name="description">Is the description.</param>
		public Model(string category, string code, string name, int typeId, int templateId, string defaultProfile, string description) :
			base(category, code, name, typeId, templateId, description, defaultProfile)
		{
			// does nothing
		}
		#endregion

		#region ISerializable
		/// <summary>
		/// Serializes the <see cref="Model"/> object into XML.
		/// </summary>
		/// <returns>Returns the XML string.</returns>
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml<Model>(this);
		}

		/// <summary>
		/// De-serializes the <see cref="Model"/> object from XML.
		/// </summary>
		/// <param name="xml">Is the XML string.</param>
		public override void FromXml(string xml)
		{
			// The round trip goes through CopyFrom(model, true), so profiles, curves and the other
			// child collections from the XML are applied to this instance along with the entity
			// fields and properties. The JSON path below behaves the same way. Permission is not
			// in the text, so it is kept.
			var permission = Permission;
			CopyFrom(BaseGlobals.ConvertFromXml<Model>(xml), true);
			Permission = permission;
		}

		/// <summary>
		/// Serializes the <see cref="Model"/> object into JSON.
		/// </summary>
		/// <returns>Returns the JSON string.</returns>
		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson<Model>(this);
		}

		/// <summary>
		/// De-serializes the <see cref="Model"/> object from JSON.
		/// </summary>
		/// <param name="json">Is the JSON string.</param>
		public override void FromJson(string json)
		{
			// Like FromXml, this copies the base fields, the property values and the children.
			var permission = Permission;
			CopyFrom(BaseGlobals.ConvertFromJson<Model>(json), true);
			Permission = permission;
		}
		#endregion

		#region ICloneable
		/// <summary>
		/// Clones the current <see cref="Model"/> instance.
		/// </summary>
		/// <returns>Returns a new <see cref="Model"/>.</returns>
		public Model Clone()
		{
			return Clone(false);
		}

		/// <summary>
		/// Clones the current <see cref="Model"/> instance.
		/// </summary>
		/// <returns>Returns a new <see cref="Model"/>.</returns>
		public Model Clone(bool children)
		{
			// Clone() without arguments passes false, so the new model gets empty child
			// collections from its field initialisers and only the properties are cloned. Pass
			// true to carry profiles, curves, matrices, options, structures, identities and events
			// as well.
			var clone = new Model();
			CopyTo(clone, children);

			return clone;
		}
		#endregion

		#region ICopyable
		/// <summary>
		/// Copies the specified model to current one.
		/// </summary>
		/// <param name="model">Is the source instance.</param>
		public virtual void CopyFrom(Model model)
		{
			CopyFrom(model, false);
		}

		/// <summary>
		/// Copies the specified model to current one.
		/// </summary>
		/// <param name="model">Is the source instance.</param>
		/// <param name="children">Do copy all children?</param>
		public virtual void CopyFrom(Model model, bool children)
		{
			// copy model entity properties
			base.CopyFrom(model);

			// copy all child properties
			if (model.Properties != null)
				_Properties = model.Properties.Clone();
			else if (_Properties == null)
				_Properties = new ModelPropertyValues();

			// When children is false, the child collections are not taken from the source. The
			// target keeps its own existing collections and gets an empty one only where its own
			// is null. So copying from a model with three curves leaves the target's curves
			// untouched, not replaced.
			if (children && model.Profiles != null)
				_Profiles = model.Profiles.Clone();
			else if (_Profiles == null)
				_Profiles = new Profiles();

			// Each collection follows the same three-way rule: clone from the source when children
			// is true and the source has one, otherwise keep the target's own, and otherwise
			// create an empty one. After this method, none of the child fields is null.
			if (children && model.Curves != null)
				_Curves = model.Curves.Clone();
			else if (_Curves == null)
				_Curves = new Curves();

			if (children && model.Matrices != null)
				_Matrices = model.Matrices.Clone();
			else if (_Matrices == null)
				_Matrices = new Matrices();

			if (children && model.Options != null)
				_Options = model.Options.Clone();
			else if (_Options == null)
				_Options = new Options();

			if (children && model.Structures != null)
				_Structures = model.Structures.Clone();
			else if (_Structures == null)
				_Structures = new Structures();

			if (children && model.Identities != null)
				_Identities = model.Identities.Clone();
			else if (_Identities == null)
				_Identities = new Identities();

			if (children && model.Events != null)
				_Events = model.Events.Clone();
			else if (_Events == null)
				_Events = new Events();

			// update all identifiers
			if (children)
				EnforceRelations();
		}

		/// <summary>
		/// Copies the current <see cref="Model"/> to another one.
		/// </summary>
		/// <param name="model">Is the target model.</param>
		public virtual void CopyTo(Model model)
		{
			CopyTo(model, false);
		}

		/// <summary>
		/// Copies the current <see cref="Model"/> to another one.
		/// </summary>
		/// <param name="model">Is the target model.</param>
		/// <param name="children">Do copy all children?</param>
		public virtual void CopyTo(Model model, bool children)
		{
			// Copying is always driven by the target's CopyFrom, so a subclass that overrides
			// CopyFrom also changes what CopyTo and Clone do.
			model.CopyFrom(this, children);
		}
		#endregion

		#region IReplicable
		/// <summary>
		/// Resets all identifiers to zero.
		/// </summary>
		public override void ResetIds()
		{
			// call base implementation
			base.ResetIds();

			// reset all child identifiers
			_Properties?.ResetIds();

			// The child collections are reset alongside the base ids, so a reset model can be
			// stored as a new entity without clashing with the one it came from. Identities and
			// events are included here, though EnforceRelations does not touch them.
			_Profiles?.ResetIds();

			_Curves?.ResetIds();

			_Matrices?.ResetIds();

			_Options?.ResetIds();

			_Structures?.ResetIds();

			_Identities?.ResetIds();

			_Events?.ResetIds();
		}
		#endregion

		#region Find* Methods
		/// <summary>
		/// Searches and retrieves the profile that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="Profile"/> or null reference if it does not exist.</returns>
		public Profile FindProfile(int id) { return FindProfile(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the profile that match the specified name.
		/// </summary>
		/// <param name="name">Is the identifier.</param>
		/// <returns>Returns the <see cref="Profile"/> or null reference if it does not exist.</returns>
		public Profile FindProfile(string name) { return FindProfile(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the profile that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the profile identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="Profile"/> or null reference if it does not exist.</returns>
		public Profile FindProfile(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			// This returns null both when the collection is null and when nothing matches, so
			// callers cannot tell the two cases apart.
			return _Profiles?.Find(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the curve that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="Curve"/> or null reference if it does not exist.</returns>
		public Curve FindCurve(int id) { return FindCurve(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the curve that match the specified name.
		/// </summary>
		/// <param name="name">Is the identifier.</param>
		/// <returns>Returns the <see cref="Curve"/> or null reference if it does not exist.</returns>
		public Curve FindCurve(string name) { return FindCurve(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the curve that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the curve identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="Curve"/> or null reference if it does not exist.</returns>
		public Curve FindCurve(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Curves?.Find(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the matrix that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="Matrix"/> or null reference if it does not exist.</returns>
		public Matrix FindMatrix(int id) { return FindMatrix(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the matrix that match the specified name.
		/// </summary>
		/// <param name="name">Is the identifier.</param>
		/// <returns>Returns the <see cref="Matrix"/> or null reference if it does not exist.</returns>
		public Matrix FindMatrix(string name) { return FindMatrix(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the matrix that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the matrix identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="Matrix"/> or null reference if it does not exist.</returns>
		public Matrix FindMatrix(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Matrices?.Find(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the option that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="Option"/> or null reference if it does not exist.</returns>
		public Option FindOption(int id) { return FindOption(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the option that match the specified name.
		/// </summary>
		/// <param name="name">Is the identifier.</param>
		/// <returns>Returns the <see cref="Option"/> or null reference if it does not exist.</returns>
		public Option FindOption(string name) { return FindOption(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the option that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the option identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="Option"/> or null reference if it does not exist.</returns>
		public Option FindOption(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Options?.Find(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the structure that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="Structure"/> or null reference if it does not exist.</returns>
		public Structure FindStructure(int id) { return FindStructure(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the structure that match the specified name.
		/// </summary>
		/// <param name="name">Is the identifier.</param>
		/// <returns>Returns the <see cref="Structure"/> or null reference if it does not exist.</returns>
		public Structure FindStructure(string name) { return FindStructure(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the structure that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the structure identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="Structure"/> or null reference if it does not exist.</returns>
		public Structure FindStructure(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Structures?.Find(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the curve date that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="CurveDate"/> or null reference if it does not exist.</returns>
		public CurveDate FindCurveDate(int id) { return FindCurveDate(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the curve date that match the specified date.
		/// </summary>
		/// <param name="onDate">Is the date.</param>
		/// <returns>Returns the <see cref="CurveDate"/> or null reference if it does not exist.</returns>
		public CurveDate FindCurveDate(DateTime onDate) { return FindCurveDate(onDate, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the curve date that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. date or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the date identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="CurveDate"/> or null reference if it does not exist.</returns>
		public CurveDate FindCurveDate(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			// Dates, tenors and versions are found by searching inside the owning collection, so
			// they are only reachable while their parent curve, matrix, option or structure sits
			// in this model.
			return _Curves?.FindCurveDate(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the matrix date that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="MatrixDate"/> or null reference if it does not exist.</returns>
		public MatrixDate FindMatrixDate(int id) { return FindMatrixDate(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the matrix date that match the specified date.
		/// </summary>
		/// <param name="onDate">Is the date.</param>
		/// <returns>Returns the <see cref="MatrixDate"/> or null reference if it does not exist.</returns>
		public MatrixDate FindMatrixDate(DateTime onDate) { return FindMatrixDate(onDate, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the matrix date that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. date or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the date identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="MatrixDate"/> or null reference if it does not exist.</returns>
		public MatrixDate FindMatrixDate(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Matrices?.FindMatrixDate(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the option date that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="OptionDate"/> or null reference if it does not exist.</returns>
		public OptionDate FindOptionDate(int id) { return FindOptionDate(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the option date that match the specified date.
		/// </summary>
		/// <param name="onDate">Is the date.</param>
		/// <returns>Returns the <see cref="OptionDate"/> or null reference if it does not exist.</returns>
		public OptionDate FindOptionDate(DateTime onDate) { return FindOptionDate(onDate, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the option date that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. date or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the date identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="OptionDate"/> or null reference if it does not exist.</returns>
		public OptionDate FindOptionDate(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Options?.FindOptionDate(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the structure date that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="StructureDate"/> or null reference if it does not exist.</returns>
		public StructureDate FindStructureDate(int id) { return FindStructureDate(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the structure date that match the specified date.
		/// </summary>
		/// <param name="onDate">Is the date.</param>
		/// <returns>Returns the <see cref="StructureDate"/> or null reference if it does not exist.</returns>
		public StructureDate FindStructureDate(DateTime onDate) { return FindStructureDate(onDate, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the structure date that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. date or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the date identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="StructureDate"/> or null reference if it does not exist.</returns>
		public StructureDate FindStructureDate(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Structures?.FindStructureDate(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the curve tenor that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="Tenor"/> or null reference if it does not exist.</returns>
		public Tenor FindTenor(int id) { return FindTenor(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the curve tenor that match the specified name.
		/// </summary>
		/// <param name="name">Is the name.</param>
		/// <returns>Returns the <see cref="Tenor"/> or null reference if it does not exist.</returns>
		public Tenor FindTenor(string name) { return FindTenor(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the curve tenor that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the tenor identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="Tenor"/> or null reference if it does not exist.</returns>
		public Tenor FindTenor(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			// Here a plain tenor means a curve tenor. Matrix and option tenors have their own Find
			// methods.
			return _Curves?.FindTenor(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the matrix tenor that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="MatrixTenor"/> or null reference if it does not exist.</returns>
		public MatrixTenor FindMatrixTenor(int id) { return FindMatrixTenor(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the matrix tenor that match the specified name.
		/// </summary>
		/// <param name="name">Is the name.</param>
		/// <returns>Returns the <see cref="MatrixTenor"/> or null reference if it does not exist.</returns>
		public MatrixTenor FindMatrixTenor(string name) { return FindMatrixTenor(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the matrix tenor that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the tenor identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="MatrixTenor"/> or null reference if it does not exist.</returns>
		public MatrixTenor FindMatrixTenor(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Matrices?.FindTenor(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the option tenor that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="OptionTenor"/> or null reference if it does not exist.</returns>
		public OptionTenor FindOptionTenor(int id) { return FindOptionTenor(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the option tenor that match the specified name.
		/// </summary>
		/// <param name="name">Is the name.</param>
		/// <returns>Returns the <see cref="OptionTenor"/> or null reference if it does not exist.</returns>
		public OptionTenor FindOptionTenor(string name) { return FindOptionTenor(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the option tenor that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the tenor identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="OptionTenor"/> or null reference if it does not exist.</returns>
		public OptionTenor FindOptionTenor(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Options?.FindTenor(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the version that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="Version"/> or null reference if it does not exist.</returns>
		public Version FindVersion(int id) { return FindVersion((object)id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the version that match the specified name.
		/// </summary>
		/// <param name="name">Is the name.</param>
		/// <returns>Returns the <see cref="Version"/> or null reference if it does not exist.</returns>
		public Version FindVersion(string name) { return FindVersion((object)name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the version that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the version identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="Version"/> or null reference if it does not exist.</returns>
		public Version FindVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			// Plain versions are looked up through the profiles. Curve, matrix, option and
			// structure versions each go through their own collection.
			return _Profiles?.FindVersion(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the curve version that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="CurveVersion"/> or null reference if it does not exist.</returns>
		public CurveVersion FindCurveVersion(int id) { return FindCurveVersion(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the curve version that match the specified name.
		/// </summary>
		/// <param name="name">Is the name.</param>
		/// <returns>Returns the <see cref="CurveVersion"/> or null reference if it does not exist.</returns>
		public CurveVersion FindCurveVersion(string name) { return FindCurveVersion(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the curve version that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the version identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="CurveVersion"/> or null reference if it does not exist.</returns>
		public CurveVersion FindCurveVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Curves?.FindCurveVersion(expression, findBy, excludeId, ignoreCase);
		}
			
		/// <summary>
		/// Searches and retrieves the matrix version that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="MatrixVersion"/> or null reference if it does not exist.</returns>
		public MatrixVersion FindMatrixVersion(int id) { return FindMatrixVersion(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the matrix version that match the specified name.
		/// </summary>
		/// <param name="name">Is the name.</param>
		/// <returns>Returns the <see cref="MatrixVersion"/> or null reference if it does not exist.</returns>
		public MatrixVersion FindMatrixVersion(string name) { return FindMatrixVersion(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the matrix version that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the version identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="MatrixVersion"/> or null reference if it does not exist.</returns>
		public MatrixVersion FindMatrixVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Matrices?.FindMatrixVersion(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the option version that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="OptionVersion"/> or null reference if it does not exist.</returns>
		public OptionVersion FindOptionVersion(int id) { return FindOptionVersion(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the option version that match the specified name.
		/// </summary>
		/// <param name="name">Is the name.</param>
		/// <returns>Returns the <see cref="OptionVersion"/> or null reference if it does not exist.</returns>
		public OptionVersion FindOptionVersion(string name) { return FindOptionVersion(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the option version that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the version identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="OptionVersion"/> or null reference if it does not exist.</returns>
		public OptionVersion FindOptionVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Options?.FindOptionVersion(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the structure version that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="StructureVersion"/> or null reference if it does not exist.</returns>
		public StructureVersion FindStructureVersion(int id) { return FindStructureVersion(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the structure version that match the specified name.
		/// </summary>
		/// <param name="name">Is the name.</param>
		/// <returns>Returns the <see cref="StructureVersion"/> or null reference if it does not exist.</returns>
		public StructureVersion FindStructureVersion(string name) { return FindStructureVersion(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the structure version that match the specified expression.
		/// </summary>
		/// <param name="expression">Is the search expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on search operation.</param>
		/// <param name="excludeId">Is the version identifier to exclude from search.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="StructureVersion"/> or null reference if it does not exist.</returns>
		public StructureVersion FindStructureVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Structures?.FindStructureVersion(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the tenor version that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="TenorVersion"/> or null reference if it does not exist.</returns>
		public TenorVersion FindTenorVersion(int id) { return FindTenorVersion(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the tenor version matching the specified name.
		/// </summary>
		/// <param name="name">Is the name.</param>
		/// <returns>Returns the <see cref="TenorVersion"/> or null reference if it does not exist.</returns>
		public TenorVersion FindTenorVersion(string name) { return FindTenorVersion(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the tenor version matching the specified expression.
		/// </summary>
		/// <param name="expression">Is the find expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on find operation.</param>
		/// <param name="excludeId">Is the identifier to exclude from find operation.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="TenorVersion"/> or null reference if it does not exist.</returns>
		public TenorVersion FindTenorVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Curves?.FindTenorVersion(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the matrix tenor version that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="MatrixTenorVersion"/> or null reference if it does not exist.</returns>
		public MatrixTenorVersion FindMatrixTenorVersion(int id) { return FindMatrixTenorVersion(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the matrix tenor version matching the specified name.
		/// </summary>
		/// <param name="name">Is the name.</param>
		/// <returns>Returns the <see cref="MatrixTenorVersion"/> or null reference if it does not exist.</returns>
		public MatrixTenorVersion FindMatrixTenorVersion(string name) { return FindMatrixTenorVersion(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the matrix tenor version matching the specified expression.
		/// </summary>
		/// <param name="expression">Is the find expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on find operation.</param>
		/// <param name="excludeId">Is the identifier to exclude from find operation.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="MatrixTenorVersion"/> or null reference if it does not exist.</returns>
		public MatrixTenorVersion FindMatrixTenorVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Matrices?.FindTenorVersion(expression, findBy, excludeId, ignoreCase);
		}

		/// <summary>
		/// Searches and retrieves the option tenor version that match the specified identifier.
		/// </summary>
		/// <param name="id">Is the identifier.</param>
		/// <returns>Returns the <see cref="OptionTenorVersion"/> or null reference if it does not exist.</returns>
		public OptionTenorVersion FindOptionTenorVersion(int id) { return FindOptionTenorVersion(id, FindByMethod.Id); }

		/// <summary>
		/// Searches and retrieves the option tenor version matching the specified name.
		/// </summary>
		/// <param name="name">Is the name.</param>
		/// <returns>Returns the <see cref="OptionTenorVersion"/> or null reference if it does not exist.</returns>
		public OptionTenorVersion FindOptionTenorVersion(string name) { return FindOptionTenorVersion(name, FindByMethod.Name); }

		/// <summary>
		/// Searches and retrieves the option tenor version matching the specified expression.
		/// </summary>
		/// <param name="expression">Is the find expression (i.e. name or identifier).</param>
		/// <param name="findBy">Indicates what member should be used on find operation.</param>
		/// <param name="excludeId">Is the identifier to exclude from find operation.</param>
		/// <param name="ignoreCase">Indicates whether to ignore case during name search.</param>
		/// <returns>Returns the <see cref="OptionTenorVersion"/> or null reference if it does not exist.</returns>
		public OptionTenorVersion FindOptionTenorVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return _Options?.FindTenorVersion(expression, findBy, excludeId, ignoreCase);
		}
		#endregion

		#region Has* methods
		/// <summary>
		/// Checks whether the current model has curve dates.
		/// </summary>
		/// <returns>Returns true if it contains dates on one or more curve, else false.</returns>
		public bool HasCurveDates()
		{
			// This returns true as soon as one curve has dates, and false when there are no curves
			// or the collection is null.
			if (HasCurves)
				return Curves.Contains(p => p.HasCurveDates);

			return false;
		}

		/// <summary>
		/// Checks whether the current model has matrix dates.
		/// </summary>
		/// <returns>Returns true if it contains dates on one or more matrix, else false.</returns>
		public bool HasMatrixDates()
		{
			if (HasMatrices)
				return Matrices.Contains(p => p.HasMatrixDates);

			return false;
		}

		/// <summary>
		/// Checks whether the current model has option dates.
		/// </summary>
		/// <returns>Returns true if it contains dates on one or more option, else false.</returns>
		public bool HasOptionDates()
		{
			if (HasOptions)
				return Options.Contains(p => p.HasOptionDates);

			return false;
		}

		/// <summary>
		/// Checks whether the current model has structure dates.
		/// </summary>
		/// <returns>Returns true if it contains dates on one or more structure, else false.</returns>
		public bool HasStructureDates()
		{
			if (HasStructures)
				return Structures.Contains(p => p.HasStructureDates);

			return false;
		}

		/// <summary>
		/// Checks whether the current model has curve tenors.
		/// </summary>
		/// <returns>Returns true if it contains tenors on one or more curve, else false.</returns>
		public bool HasTenors()
		{
			if (HasCurves)
				return this.Curves.Contains(p => p.HasTenors);

			return false;
		}

		/// <summary>
		/// Checks whether the current model has option tenors.
		/// </summary>
		/// <returns>Returns true if it contains tenors on one or more option, else false.</returns>
		public bool HasOptionTenors()
		{
			if (HasOptions)
				return this.Options.Contains(p => p.HasTenors);

			return false;
		}

		/// <summary>
		/// Checks whether the current model has matrix tenors.
		/// </summary>
		/// <returns>Returns true if it contains tenors on one or more matrix, else false.</returns>
		public bool HasMatrixTenors()
		{
			if (HasMatrices)
				return this.Matrices.Contains(p => p.HasTenors);

			return false;
		}

		/// <summary>
		/// Checks whether the current model has curve versions.
		/// </summary>
		/// <returns>Returns true if it contains versions on one or more curve, else false.</returns>
		public bool HasCurveVersions()
		{
			if (HasCurves)
				return this.Curves.Contains(p => p.HasCurveVersions());

			return false;
		}

		/// <summary>
		/// Checks whether the current model has matrix versions.
		/// </summary>
		/// <returns>Returns true if it contains versions on one or more matrix, else false.</returns>
		public bool HasMatrixVersions()
		{
			if (HasMatrices)
				return this.Matrices.Contains(p => p.HasMatrixVersions());

			return false;
		}

		/// <summary>
		/// Checks whether the current model has option versions.
		/// </summary>
		/// <returns>Returns true if it contains versions on one or more option, else false.</returns>
		public bool HasOptionVersions()
		{
			if (HasOptions)
				return this.Options.Contains(p => p.HasOptionVersions());

			return false;
		}

		/// <summary>
		/// Checks whether the current model has structure versions.
		/// </summary>
		/// <returns>Returns true if it contains versions on one or more structure, else false.</returns>
		public bool HasStructureVersions()
		{
			if (HasStructures)
				return this.Structures.Contains(p => p.HasStructureVersions());

			return false;
		}

		/// <summary>
		/// Checks whether the current model has curve tenor versions.
		/// </summary>
		/// <returns>Returns true if it contains versions on one or more curve tenor, else false.</returns>
		public bool HasTenorVersions()
		{
			if (HasCurves)
				return this.Curves.Contains(p => p.HasTenorVersions());

			return false;
		}

		/// <summary>
		/// Checks whether the current model has matrix tenor versions.
		/// </summary>
		/// <returns>Returns true if it contains versions on one or more matrix tenor, else false.</returns>
		public bool HasMatrixTenorVersions()
		{
			if (HasMatrices)
				return this.Matrices.Contains(p => p.HasMatrixTenorVersions());

			return false;
		}

		/// <summary>
		/// Checks whether the current model has option tenor versions.
		/// </summary>
		/// <returns>Returns true if it contains versions on one or more option tenor, else false.</returns>
		public bool HasOptionTenorVersions()
		{
			if (HasOptions)
				return this.Options.Contains(p => p.HasOptionTenorVersions());

			return false;
		}

		/// <summary>
		/// Checks whether the current model has profile versions.
		/// </summary>
		/// <returns>Returns true if it has profile versions, else false.</returns>
		public bool HasVersions()
		{
			// Profiles expose HasVersions as a property, whereas curves and the other kinds call a
			// method.
			if (HasProfiles)
				return this.Profiles.Contains(p => p.HasVersions);

			return false;
		}
		#endregion

		#region Get* Methods
		/// <summary>
		/// Gets all characteristics names under this model.
		/// </summary>
		/// <returns>Returns all distinct profile, curve, matrix, option and structure names.</returns>
		public IEnumerable<string> GetDataNames()
		{
			// This method is an iterator, so nothing runs until the result is enumerated. The set
			// is rebuilt on each enumeration, and any change to the collections before or during
			// enumeration shows in the output. Enumerating twice yields the same names both times.
			var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			if (HasProfiles)
			{
				// The set compares names with OrdinalIgnoreCase, so "Rate" and "RATE" count as one
				// name, and the first kind listed keeps it. Profiles come first, then curves,
				// matrices, options and structures. Set.Add returns false for a name already seen,
				// so this filter both records and dedupes in one pass.
				foreach (var profile in Profiles.Where(p => names.Add(p.Name)))
					yield return profile.Name;
			}

			if (HasCurves)
			{
				foreach (var curve in Curves.Where(p => names.Add(p.Name)))
					yield return curve.Name;
			}

			if (HasMatrices)
			{
				foreach (var matrix in Matrices.Where(p => names.Add(p.Name)))
					yield return matrix.Name;
			}

			if (HasOptions)
			{
				foreach (var option in Options.Where(p => names.Add(p.Name)))
					yield return option.Name;
			}

			// This does the same as the guarded blocks above it, written as an early exit. Any new
			// collection added to the name list must go before this line, or it will be skipped
			// whenever there are no structures.
			if (!HasStructures)
				yield break;

			// The filter's side effect on the set is what removes duplicate names, so swapping
			// Where for a plain loop without Add would let repeated names through.
			foreach (var structure in Structures.Where(p => names.Add(p.Name)))
				yield return structure.Name;
		}

		/// <summary>
		/// Gets the default structure.
		/// </summary>
		/// <returns>Returns the default structure if defined, otherwise the first structure, or null reference if it does not exist.</returns>
		public Structure GetDefaultStructure()
		{
			if (!HasStructures)
				return null;

			Structure structure = null;

			// The DefaultProfile name is used to find the default for every kind of child, not
			// just profiles. A structure whose name matches it is chosen, and otherwise the first
			// structure is.
			if (!string.IsNullOrEmpty(DefaultProfile))
			{
				// By default, name lookups ignore case and exclude no id, since int.MinValue is
				// used as the excluded id.
				structure = this.FindStructure(DefaultProfile);
			}

			// HasStructures guarantees at least one item, so index 0 is always within range here.
			return structure ?? Structures[0];
		}

		/// <summary>
		/// Gets the default option.
		/// </summary>
		/// <returns>Returns the default option if defined, otherwise the first option, or null reference if it does not exist.</returns>
		public Option GetDefaultOption()
		{
			if (!HasOptions)
				return null;

			Option option = null;

			if (!string.IsNullOrEmpty(DefaultProfile))
			{
				option = this.FindOption(DefaultProfile);
			}

			return option ?? Options[0];
		}

		/// <summary>
		/// Gets the default matrix.
		/// </summary>
		/// <returns>Returns the default matrix if defined, otherwise the first matrix, or null reference if it does not exist.</returns>
		public Matrix GetDefaultMatrix()
		{
			if (!HasMatrices)
				return null;

			Matrix matrix = null;

			if (!string.IsNullOrEmpty(DefaultProfile))
			{
				matrix = this.FindMatrix(DefaultProfile);
			}

			return matrix ?? Matrices[0];
		}

		/// <summary>
		/// Gets the default curve.
		/// </summary>
		/// <returns>Returns the default curve if defined, otherwise the first curve, or null reference if it does not exist.</returns>
		public Curve GetDefaultCurve()
		{
			if (!HasCurves)
				return null;

			Curve curve = null;

			if (!string.IsNullOrEmpty(DefaultProfile))
			{
				curve = this.FindCurve(DefaultProfile);
			}

			return curve ?? Curves[0];
		}

		/// <summary>
		/// Gets the default profile.
		/// </summary>
		/// <returns>Returns the default profile if defined, otherwise the first profile, or null reference if it does not exist.</returns>
		public Profile GetDefaultProfile()
		{
			if (!HasProfiles)
				return null;

			Profile profile = null;

			if (!string.IsNullOrEmpty(DefaultProfile))
			{
				// When no profile matches DefaultProfile, the first profile in collection order is
				// used, not null.
				profile = this.FindProfile(DefaultProfile);
			}

			return profile ?? Profiles[0];
		}
		#endregion
		
		#region Public properties
		/// <summary>
		/// Gets or sets the model identities.
		/// </summary>
		/// <value>It is an <see cref="Identities"/> object.</value>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElementAttribute(GdmElementFlags.Input)]
		public Identities Identities
		{
			// The setter accepts null. The Find, Has and EnforceRelations members all check for a
			// null collection, but GetDataNames and the default getters rely on the Has* guards to
			// do that.
			get { return _Identities; }
			set { _Identities = value; }
		}
		
		/// <summary>
		/// Gets or sets the model events.
		/// </summary>
		/// <value>It is an <see cref="Events"/> object.</value>
		[XmlElement(IsNullable = true)]
		[DataMember()]
		[GdmElementAttribute(GdmElementFlags.Input)]
		public Events Events
		{
			get { return _Events; }
			set { _Events = value; }
		}

		/// <summary>
		/// Gets or sets the model properties.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember()]
		[GdmElementAttribute(GdmElementFlags.Input)]
		public ModelPropertyValues Properties
		{
			get { return this._Properties; }
			set { this._Properties = value; }
		}

		/// <summary>
		/// Gets or sets the model profiles.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember()]
		[GdmElementAttribute(GdmElementFlags.Input)]
		public Profiles Profiles
		{
			get { return _Profiles; }
			set { _Profiles = value; }
		}

		/// <summary>
		/// Gets or sets the model curves.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember()]
		[GdmElementAttribute(GdmElementFlags.Input)]
		public Curves Curves
		{
			get { return _Curves; }
			set { _Curves = value; }
		}

		/// <summary>
		/// Gets or sets the model matrices.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember()]
		[GdmElementAttribute(GdmElementFlags.Input)]
		public Matrices Matrices
		{
			get { return _Matrices; }
			set { _Matrices = value; }
		}

		/// <summary>
		/// Gets or sets the model options.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember()]
		[GdmElementAttribute(GdmElementFlags.Input)]
		public Options Options
		{
			get { return _Options; }
			set { _Options = value; }
		}

		/// <summary>
		/// Gets or sets the model structures.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember()]
		[GdmElementAttribute(GdmElementFlags.Input)]
		public Structures Structures
		{
			get { return _Structures; }
			set { _Structures = value; }
		}
		#endregion

		#region Public properties (Ignored)
		/// <summary>
		/// Gets a boolean value indicating whether the current model has properties.
		/// </summary>
		[XmlIgnore()]
		public bool HasProperties
		{
			// The Has* properties treat a null collection and an empty one alike, so callers never
			// need to check for null before calling them, and each collection's own Count decides
			// the answer.
			get { return _Properties != null && _Properties.Count > 0; }
		}

		/// <summary>
		/// Gets a boolean value indicating whether the current model has profiles.
		/// </summary>
		[XmlIgnore()]
		public bool HasProfiles
		{
			get { return _Profiles != null && _Profiles.Count > 0; }
		}

		/// <summary>
		/// Gets a boolean value indicating whether the current model has curves.
		/// </summary>
		[XmlIgnore()]
		public bool HasCurves
		{
			get { return _Curves != null && _Curves.Count > 0; }
		}

		/// <summary>
		/// Gets a boolean value indicating whether the current model has matrices.
		/// </summary>
		[XmlIgnore()]
		public bool HasMatrices
		{
			get { return _Matrices != null && _Matrices.Count > 0; }
		}

		/// <summary>
		/// Gets a boolean value indicating whether the current model has options.
		/// </summary>
		[XmlIgnore()]
		public bool HasOptions
		{
			get { return _Options != null && _Options.Count > 0; }
		}

		/// <summary>
		/// Gets a boolean value indicating whether the current model has structures.
		/// </summary>
		[XmlIgnore()]
		public bool HasStructures
		{
			get { return _Structures != null && _Structures.Count > 0; }
		}

		/// <summary>
		/// Gets a boolean value indicating whether the current model has events.
		/// </summary>
		[XmlIgnore()]
		public bool HasEvents
		{
			get { return this._Events != null && this._Events.Count > 0; }
		}

		/// <summary>
		/// Gets a boolean value indicating whether the current model has identities.
		/// </summary>
		[XmlIgnore()]
		public bool HasIdentities
		{
			get { return this._Identities != null && this._Identities.Count > 0; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Enforces parent-child relations.
		/// </summary>
		public void EnforceRelations()
		{
			// This uses this model's own Id and Uri. After ResetIds, call it again if the children
			// must follow the new id once one is assigned.
			EnforceRelations(Id, Uri);
		}

		/// <summary>
		/// Enforces parent-child relations.
		/// </summary>
		/// <param name="modelId">Is the model identifier.</param>
		/// <param name="modelUri">Is the model uri.</param>
		public void EnforceRelations(int modelId, string modelUri)
		{
			// Each collection is checked for null on its own. The collection setters accept null,
			// so any of them may be missing after deserialisation or assignment.
			if (_Profiles != null)
			{
				foreach (Profile profile in _Profiles)
				{
					// The model id and uri are written onto each direct child before that child's
					// own EnforceRelations runs, so its grandchildren can pick up the updated
					// values from it.
					profile.ModelId = modelId;
					profile.Uri = modelUri;

					profile.EnforceRelations();
				}
			}

			if (_Curves != null)
			{
				foreach (Curve curve in _Curves)
				{
					curve.ModelId = modelId;
					curve.Uri = modelUri;

					curve.EnforceRelations();
				}
			}

			if (_Matrices != null)
			{
				foreach (Matrix matrix in _Matrices)
				{
					matrix.ModelId = modelId;
					matrix.Uri = modelUri;

					matrix.EnforceRelations();
				}
			}

			if (_Options != null)
			{
				foreach (Option option in this._Options)
				{
					option.ModelId = modelId;
					option.Uri = modelUri;

					option.EnforceRelations();
				}
			}

			// Structures are handled last, as an early return. Any new child kind must be placed
			// before this check, or it will be skipped when there are no structures.
			if (_Structures == null)
				return;

			foreach (Structure structure in _Structures)
			{
				structure.ModelId = modelId;
				structure.Uri = modelUri;

				structure.EnforceRelations();
			}
		}
		#endregion
	}
}
