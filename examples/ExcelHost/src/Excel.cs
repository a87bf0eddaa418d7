// Excel's side, and no more: an application with one workbook of one sheet whose cells hold
// values in memory, handed to the add-ins through the interop interfaces of stubs/Microsoft.Office.
// Each interop object is a transparent proxy that answers the members this Excel has; any other
// member throws NotSupportedException. Its RTD worksheet function starts the RTD server registered
// for the ProgID (once) and connects a topic for the calling cell, as Excel does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using ObroVik.RTD;

namespace ExcelHost
{
	/// <summary>An interop object whose calls (by member name) the given function answers.</summary>
	sealed class Interop : RealProxy
	{
		readonly Func<string, object[], object> _Answer;

		Interop(Type type, Func<string, object[], object> answer) : base(type) { _Answer = answer; }

		public static T Make<T>(Func<string, object[], object> answer) => (T)new Interop(typeof(T), answer).GetTransparentProxy();

		public static Exception Lacks(string member) => new NotSupportedException(member + " is not part of this Excel host");

		public override IMessage Invoke(IMessage msg)
		{
			var call = (IMethodCallMessage)msg;
			try
			{
				object result = call.MethodName == "GetHashCode" ? GetHashCode()
					: call.MethodName == "Equals" ? ReferenceEquals(GetTransparentProxy(), call.Args[0])
					: _Answer(call.MethodName, call.Args);
				return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}
			catch (Exception e)
			{
				return new ReturnMessage(e, call);
			}
		}
	}

	class Excel : IRTDUpdateEvent
	{
		public const string BookName = "Book1.xlsx";
		public const string SheetName = "Sheet1";

		public readonly Dictionary<(int Row, int Column), object> Values = new Dictionary<(int Row, int Column), object>();
		public readonly Application Application;
		public readonly List<KeyValuePair<ADXRTDServerModule, int>> Topics = new List<KeyValuePair<ADXRTDServerModule, int>>();
		public readonly Dictionary<string, ADXRTDServerModule> RtdServers = new Dictionary<string, ADXRTDServerModule>();
		public bool UpdateNotified;

		readonly Dictionary<string, Type> _RtdClasses = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		readonly Worksheet _Sheet;

		public Excel()
		{
			_Sheet = Interop.Make<Worksheet>((name, args) =>
			{
				switch (name)
				{
					case "get_Name": return SheetName;
					case "get_Comments": return Interop.Make<Comments>((n, a) => n == "get_Count" ? 0 : throw Interop.Lacks("Comments." + n));
				}
				throw Interop.Lacks("Worksheet." + name);
			});
			var sheets = Interop.Make<Sheets>((name, args) => List("Sheets", name, args, _Sheet));
			var properties = Interop.Make<DocumentProperties>((name, args) => List("DocumentProperties", name, args));
			var book = Interop.Make<Workbook>((name, args) =>
			{
				switch (name)
				{
					case "get_Name":
					case "get_FullName": return BookName;
					case "get_Sheets":
					case "get_Worksheets": return sheets;
					case "get_ActiveSheet": return _Sheet;
					case "get_CustomDocumentProperties": return properties;
				}
				throw Interop.Lacks("Workbook." + name);
			});
			var books = Interop.Make<Workbooks>((name, args) => List("Workbooks", name, args, book));
			// No cell is being edited, so the Standard bar's first control is enabled.
			var control = Interop.Make<CommandBarControl>((name, args) => name == "get_Enabled" ? true : throw Interop.Lacks("CommandBarControl." + name));
			var controls = Interop.Make<CommandBarControls>((name, args) => name == "get_Item" ? control : throw Interop.Lacks("CommandBarControls." + name));
			var bar = Interop.Make<CommandBar>((name, args) => name == "get_Controls" ? controls : throw Interop.Lacks("CommandBar." + name));
			var bars = Interop.Make<CommandBars>((name, args) => name == "get_Item" && (string)args[0] == "Standard" ? bar : throw Interop.Lacks("CommandBars." + name));
			var functions = Interop.Make<WorksheetFunction>((name, args) => name == "RTD" ? Rtd(args) : throw Interop.Lacks("WorksheetFunction." + name));
			Application = Interop.Make<Application>((name, args) =>
			{
				switch (name)
				{
					case "get_Application": return Application;
					case "get_Workbooks": return books;
					case "get_ActiveWorkbook": return book;
					case "get_ActiveSheet": return _Sheet;
					case "get_CommandBars": return bars;
					case "get_WorksheetFunction": return functions;
				}
				throw Interop.Lacks("Application." + name);
			});
		}

		static object List(string type, string name, object[] args, params object[] items)
		{
			switch (name)
			{
				case "get_Count": return items.Length;
				case "get_Item": return items[Convert.ToInt32(args[0]) - 1];
				case "GetEnumerator": return items.GetEnumerator();
			}
			throw Interop.Lacks(type + "." + name);
		}

		/// <summary>COM registration of an RTD server class under its ProgID.</summary>
		public void Register(Type rtdServer)
		{
			_RtdClasses[((ProgIdAttribute)Attribute.GetCustomAttribute(rtdServer, typeof(ProgIdAttribute))).Value] = rtdServer;
		}

		/// <summary>=RTD(progID, server, topic1, ...): the server is started on first use, then the topic connected.</summary>
		object Rtd(object[] args)
		{
			string progId = (string)args[0];
			if (!RtdServers.TryGetValue(progId, out var server))
			{
				if (!_RtdClasses.TryGetValue(progId, out var type))
					return "#N/A";
				server = (ADXRTDServerModule)Activator.CreateInstance(type);
				server.ServerStart(this);
				RtdServers[progId] = server;
			}
			var strings = new List<string>();
			for (int i = 2; i < args.Length && args[i] != null; i++)
				strings.Add(Convert.ToString(args[i]));
			Array topic = strings.ToArray();
			bool getNewValues = true;
			int id = Topics.Count + 1;
			Topics.Add(new KeyValuePair<ADXRTDServerModule, int>(server, id));
			return server.ConnectData(id, ref topic, ref getNewValues);
		}

		public int HeartbeatInterval { get; set; } = 15000;

		public void UpdateNotify() => UpdateNotified = true;

		public void Disconnect() { }
	}
}
