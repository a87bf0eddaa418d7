/*
 * Keeps an ordered list of arguments on the shared Entities base, with the _Arguments COM
 * interface forwarding to base list operations. It can be seeded from a Variables set, producing
 * one argument per variable. It can later be refreshed from variables through CopyForm, which
 * matches by name and either overwrites or appends. Every lookup goes through Find, which matches
 * by name only.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web.Services;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Serializable]
	[GuidAttribute("85EAA467-F1CF-4EE7-978B-24F29E835105")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_Arguments))]
	[XmlType(Namespace = "java:com.lorvidex.workflow")]
	public class Arguments : ObteTo.Gdm.Base.Entities<Arguments, Argument>, _Arguments
	{
		#region Constructors

		public Arguments() : base(30) { }

		public Arguments(int capacity) : base(capacity) { }

		public Arguments(System.Collections.Generic.IEnumerable<Argument> arguments) : base(arguments) { }

		/// <summary>
		/// Each variable becomes an argument holding the variable's DefaultValue by reference;
		/// CopyForm stores clones instead.
		/// </summary>
		public Arguments(Variables variables) : base(variables.Select(p => new Argument(p))) { }

		#endregion

		#region _Arguments Members

		IEnumerator _Arguments.GetEnumerator()
		{
			return base.GetEnumerator();
		}

		Argument[] _Arguments.ToArray()
		{
			return base.ToArray();
		}

		bool _Arguments.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex);
		}

		void _Arguments.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}

		void _Arguments.Reverse()
		{
			base.Reverse();
		}

		void _Arguments.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}

		void _Arguments.FromArray(ref Argument[] arguments)
		{
			FromArray(arguments);
		}

		void _Arguments.AddRange(Arguments arguments)
		{
			AddRange(arguments);
		}

		void _Arguments.InsertRange(int index, Arguments arguments)
		{
			InsertRange(index, arguments);
		}

		void _Arguments.Remove(Argument argument)
		{
			Remove(argument);
		}

		Arguments _Arguments.GetRange(int index, int count)
		{
			return new Arguments(GetRange(index, count));
		}

		int _Arguments.Capacity
		{
			get
			{
				return Capacity;
			}
			set
			{
				Capacity = value;
			}
		}

		#endregion

		#region Methods

		protected override int Compare(Argument x, Argument y)
		{
			var sortBy = SortBy;
			return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
		}

		public Argument Find(string name)
		{
			return Find(name, FindByMethod.Name, Int32.MinValue);
		}

		/// <summary>
		/// Ignores findBy and excludeId and returns the first argument whose name matches, ignoring
		/// case unless ignoreCase is false. The expression must be a string or null, or the cast
		/// throws InvalidCastException.
		/// </summary>
		public override Argument Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			return this.FirstOrDefault(p => String.Compare(p.Name, (string)expression, ignoreCase) == 0);
		}

		public void CopyForm(Variables variables)
		{
			foreach (var variable in variables)
				CopyForm(variable);
		}

		/// <summary>
		/// Updates or adds by name. A variable named "Qty" matches an existing argument named
		/// "qty", which then gets a clone of the variable's DefaultValue; otherwise a new argument
		/// is appended. The new argument's Value is replaced by a clone because the
		/// Argument(Variable) constructor shares the variable's DefaultValue object. Null variables
		/// are skipped.
		/// </summary>
		public void CopyForm(Variable variable)
		{
			if (variable == null)
				return;

			var argument = Find(variable.Name);

			if (argument != null)
				argument.Value = variable.DefaultValue.Clone();
			else
			{
				argument = new Argument(variable);
				argument.Value = variable.DefaultValue.Clone();
				Add(argument);
			}
		}

		public void Remove(string name)
		{
			Remove(Find(name));
		}

		public bool Contains(string name)
		{
			return Find(name) != null;
		}
		#endregion
	}
}
