// Stand-in for the Office add-in host framework (ObroVik.MSO): the XLL module through which an
// add-in declares Excel worksheet functions, and the values Excel passes to them. Excel can't
// be had here, so nothing is registered with it: a host (examples/ExcelHost) makes Excel's calls
// on the module itself (the XLL's open and close, a worksheet function for a cell), and each
// does what the framework does with the module. Only these calls and the members the suite's
// code calls are declared.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;

namespace ObroVik.MSO
{
	/// <summary>
	/// Excel's error values, as a worksheet function returns them.
	/// </summary>
	public enum OBDELIXExcelError
	{
		xlErrorNull = 0,
		xlErrorDiv0 = 7,
		xlErrorValue = 15,
		xlErrorRef = 23,
		xlErrorName = 29,
		xlErrorNum = 36,
		xlErrorNA = 42
	}

	/// <summary>
	/// Excel's built-in functions that an XLL may call.
	/// </summary>
	public enum OBDELIXExcelWorksheetFunction
	{
		Caller,
		Volatile
	}

	/// <summary>
	/// A rectangular range of cells, by zero-based rows and columns, on the sheet SheetID.
	/// </summary>
	public class OBDELIXExcelRef
	{
		private readonly int rowFirst;
		private readonly int rowLast;
		private readonly int columnFirst;
		private readonly int columnLast;
		private readonly IntPtr sheetID;

		public OBDELIXExcelRef(int rowFirst, int columnFirst, int rowLast, int columnLast, IntPtr sheetID)
		{
			this.rowFirst = rowFirst;
			this.columnFirst = columnFirst;
			this.rowLast = rowLast;
			this.columnLast = columnLast;
			this.sheetID = sheetID;
		}

		public int RowFirst
		{
			get { return this.rowFirst; }
		}

		public int RowLast
		{
			get { return this.rowLast; }
		}

		public int ColumnFirst
		{
			get { return this.columnFirst; }
		}

		public int ColumnLast
		{
			get { return this.columnLast; }
		}

		public IntPtr SheetID
		{
			get { return this.sheetID; }
		}

		/// <summary>
		/// The address in A1 style: "$B$3" for one cell, "$B$3:$D$7" for a range.
		/// </summary>
		public string ConvertToA1Style()
		{
			string first = "$" + ColumnName(this.columnFirst) + "$" + (this.rowFirst + 1).ToString();
			if (this.rowFirst == this.rowLast && this.columnFirst == this.columnLast)
			{
				return first;
			}
			return first + ":$" + ColumnName(this.columnLast) + "$" + (this.rowLast + 1).ToString();
		}

		/// <summary>
		/// The values of the cells, read from Excel, which this stand-in has not.
		/// </summary>
		public object GetValue()
		{
			throw new InvalidOperationException("Excel is not available to read the referenced cells.");
		}

		/// <summary>
		/// Zero-based column index to letters: 0 is "A", 25 "Z", 26 "AA".
		/// </summary>
		private static string ColumnName(int column)
		{
			string name = string.Empty;
			for (int n = column + 1; n > 0; n = (n - 1) / 26)
			{
				name = (char)('A' + (n - 1) % 26) + name;
			}
			return name;
		}
	}

	[ToolboxItem(false)]
	public class OBDELIXExcelParameterDescriptor : Component
	{
		private string parameterName = string.Empty;
		private string description = string.Empty;
		private bool acceptAsArray;

		public OBDELIXExcelParameterDescriptor(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		public string ParameterName
		{
			get { return this.parameterName; }
			set { this.parameterName = value ?? string.Empty; }
		}

		public string Description
		{
			get { return this.description; }
			set { this.description = value ?? string.Empty; }
		}

		public bool AcceptAsArray
		{
			get { return this.acceptAsArray; }
			set { this.acceptAsArray = value; }
		}
	}

	public class OBDELIXExcelParameterDescriptorCollection : Collection<OBDELIXExcelParameterDescriptor>
	{
	}

	[ToolboxItem(false)]
	public class OBDELIXExcelFunctionDescriptor : Component
	{
		private readonly OBDELIXExcelParameterDescriptorCollection parameterDescriptors = new OBDELIXExcelParameterDescriptorCollection();
		private string functionName = string.Empty;
		private string description = string.Empty;
		private bool isHidden;

		public OBDELIXExcelFunctionDescriptor(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		public string FunctionName
		{
			get { return this.functionName; }
			set { this.functionName = value ?? string.Empty; }
		}

		public string Description
		{
			get { return this.description; }
			set { this.description = value ?? string.Empty; }
		}

		/// <summary>
		/// A hidden function is not listed in Excel's function wizard.
		/// </summary>
		public bool IsHidden
		{
			get { return this.isHidden; }
			set { this.isHidden = value; }
		}

		public OBDELIXExcelParameterDescriptorCollection ParameterDescriptors
		{
			get { return this.parameterDescriptors; }
		}
	}

	public class OBDELIXExcelFunctionDescriptorCollection : Collection<OBDELIXExcelFunctionDescriptor>
	{
	}

	[ToolboxItem(false)]
	public class OBDELIXExcelFunctionCategory : Component
	{
		private readonly OBDELIXExcelFunctionDescriptorCollection functionDescriptors = new OBDELIXExcelFunctionDescriptorCollection();
		private string categoryName = string.Empty;

		public OBDELIXExcelFunctionCategory(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		public string CategoryName
		{
			get { return this.categoryName; }
			set { this.categoryName = value ?? string.Empty; }
		}

		public OBDELIXExcelFunctionDescriptorCollection FunctionDescriptors
		{
			get { return this.functionDescriptors; }
		}
	}

	/// <summary>
	/// Base of an add-in's XLL module. The module created last is CurrentInstance until disposed;
	/// HostApplication is the Excel application once Excel has loaded the XLL.
	/// </summary>
	[ToolboxItem(false)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ADXXLLModule : Component
	{
		private static ADXXLLModule currentInstance;
		private object hostApplication;
		private string addinName = string.Empty;
		private OBDELIXExcelRef caller;

		public ADXXLLModule()
		{
			currentInstance = this;
		}

		public static ADXXLLModule CurrentInstance
		{
			get { return currentInstance; }
		}

		public object HostApplication
		{
			get { return this.hostApplication; }
		}

		public string AddinName
		{
			get { return this.addinName; }
			set { this.addinName = value ?? string.Empty; }
		}

		public virtual IContainer GetContainer()
		{
			return null;
		}

		/// <summary>
		/// Registration of the XLL with Excel; not available in this stand-in.
		/// </summary>
		public static void RegisterXLLInternal(Type t)
		{
		}

		public static void UnregisterXLLInternal(Type t)
		{
		}

		/// <summary>
		/// Excel opens the XLL (xlAutoOpen): the module gets the Excel application.
		/// </summary>
		public void AutoOpen(object application)
		{
			this.hostApplication = application;
		}

		/// <summary>
		/// Excel calculates a cell that calls one of the module's worksheet functions: the function
		/// declared under that name (in a category of the module's container) runs as the public
		/// static method of the module's XLLContainer class, with the arguments given and the
		/// omitted ones as Missing; during the call the Caller function gives the cell. A name the
		/// module does not declare gives #NAME?, a function that throws #VALUE!.
		/// </summary>
		public object CallFunction(string functionName, OBDELIXExcelRef cell, params object[] arguments)
		{
			MethodInfo method = null;
			foreach (IComponent component in GetContainer().Components)
			{
				OBDELIXExcelFunctionCategory category = component as OBDELIXExcelFunctionCategory;
				if (category == null)
				{
					continue;
				}
				foreach (OBDELIXExcelFunctionDescriptor function in category.FunctionDescriptors)
				{
					if (string.Equals(function.FunctionName, functionName, StringComparison.OrdinalIgnoreCase))
					{
						Type container = GetType().GetNestedType("XLLContainer", BindingFlags.Public | BindingFlags.NonPublic);
						method = container == null ? null : container.GetMethod(function.FunctionName, BindingFlags.Public | BindingFlags.Static);
					}
				}
			}
			if (method == null)
			{
				return OBDELIXExcelError.xlErrorName;
			}
			object[] values = new object[method.GetParameters().Length];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = i < arguments.Length ? arguments[i] : Missing.Value;
			}
			this.caller = cell;
			try
			{
				return method.Invoke(null, values);
			}
			catch (TargetInvocationException)
			{
				return OBDELIXExcelError.xlErrorValue;
			}
			finally
			{
				this.caller = null;
			}
		}

		/// <summary>
		/// Excel closes the XLL (xlAutoClose): the module lets go of Excel and is disposed.
		/// </summary>
		public void AutoClose()
		{
			this.hostApplication = null;
			Dispose();
		}

		/// <summary>
		/// Calls one of Excel's own functions: Caller gives the cell whose worksheet function is
		/// running (CallFunction's cell). Outside such a call, and for the other functions, which
		/// this stand-in does not run, the result is Excel's #N/A.
		/// </summary>
		public object CallWorksheetFunction(OBDELIXExcelWorksheetFunction function, params object[] arguments)
		{
			if (function == OBDELIXExcelWorksheetFunction.Caller && this.caller != null)
			{
				return this.caller;
			}
			return OBDELIXExcelError.xlErrorNA;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && currentInstance == this)
			{
				currentInstance = null;
			}
			base.Dispose(disposing);
		}
	}
}
