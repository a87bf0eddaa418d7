/*
 * Describes one policy setting: a registry section and key, an optional default value and backing
 * field name, plus the value and kind filled in when the policy is looked up. The constructors
 * store the trimmed names and the default. The protected internal setters let lookup code in the
 * same assembly fill in a missing key or backing field, and record the value and kind once the
 * setting is found. Reset returns the policy to its unresolved state before each lookup.
 */
using System;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Interface)]
	public class GroupPolicyAttribute : Attribute
	{
		private string _Section;

		private string _Key;

		private object _DefaultValue;

		private GroupPolicyKind _Kind;

		private string _BackingField;

		private object _Value;

		public string Section => _Section;

		public string Key => _Key;

		public object DefaultValue => _DefaultValue;

		public string BackingField => _BackingField;

		/// <summary>
		/// A policy is valid only when both the section and the key are non-empty.
		/// </summary>
		public virtual bool IsValid => !string.IsNullOrEmpty(_Section) && !string.IsNullOrEmpty(_Key);

		public GroupPolicyKind Kind => _Kind;

		public object Value => _Value;

		protected internal void SetSection(string section)
		{
			_Section = section;
		}

		protected internal void SetKey(string key)
		{
			_Key = key;
		}

		protected internal void SetBackingField(string backingField)
		{
			_BackingField = backingField;
		}

		protected internal void SetKind(GroupPolicyKind kind)
		{
			_Kind = kind;
		}

		protected internal void SetDefaultValue(object value)
		{
			_DefaultValue = value;
		}

		protected internal void SetValue(object value)
		{
			_Value = value;
		}

		/// <summary>
		/// Setting Kind back to None marks the policy as not yet found. Value then holds the
		/// default until a lookup replaces it.
		/// </summary>
		protected internal virtual void Reset()
		{
			_Kind = GroupPolicyKind.None;
			_Value = _DefaultValue;
		}

		public GroupPolicyAttribute(string section)
			: this(section, null, null, null)
		{
		}

		public GroupPolicyAttribute(string section, string key)
			: this(section, key, null, null)
		{
		}

		public GroupPolicyAttribute(string section, string key, object defaultValue)
			: this(section, key, defaultValue, null)
		{
		}

		/// <summary>
		/// Section, key and backing field pass through Strings.Trim, while the default value is
		/// stored as given.
		/// </summary>
		public GroupPolicyAttribute(string section, string key, object defaultValue, string backingField)
		{
			_Section = Strings.Trim(section);
			_Key = Strings.Trim(key);
			_BackingField = Strings.Trim(backingField);
			_DefaultValue = defaultValue;
		}
	}
}
