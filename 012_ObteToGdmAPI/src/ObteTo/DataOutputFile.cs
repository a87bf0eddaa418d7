/*
 * Holds data output files and a keyed, sortable collection of them for both .NET and COM callers.
 * DataOutputFiles builds on the generic entity collection and adds ordering by Id, Code or Name,
 * and lookups by several keys. It also has a query that selects files by URI, matching either the
 * file's own URIs or its subscriptions. DataOutputFile extends DataOutputFileInfo with a
 * subscription list. Its XML/JSON loading, cloning and Id resets copy into the existing instance
 * instead of replacing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace ObteTo
{
	namespace Gdm
	{
		namespace API
		{
			/// <summary>
			/// Collection of DataOutputFile entities. Each explicit _DataOutputFiles member below
			/// forwards to the base collection. GetRange, GetIds and GetUris wrap their results in
			/// new DataOutputFiles, Int32Collection or StringCollection objects.
			/// </summary>
			[Serializable]
			[Guid("52995FEE-AB42-45EC-AAF7-E738AC95D079")] // GUID IID_DataOutputFiles
			[ClassInterface(ClassInterfaceType.None)]
			[ComDefaultInterface(typeof(_DataOutputFiles))]
			public class DataOutputFiles : Base.Entities<DataOutputFiles, DataOutputFile>, _DataOutputFiles
			{
				#region COM++ INTEROP
				IEnumerator _DataOutputFiles.GetEnumerator()
				{
					return this.GetEnumerator();
				}
				
				void _DataOutputFiles.FromArray(ref DataOutputFile[] outputFiles)
				{
					FromArray(outputFiles);
				}
				
				void _DataOutputFiles.AddRange(DataOutputFiles outputFiles)
				{
					AddRange(outputFiles);
				}
				
				void _DataOutputFiles.InsertRange(int index, DataOutputFiles outputFiles)
				{
					InsertRange(index, outputFiles);
				}
				
				DataOutputFiles _DataOutputFiles.GetRange(int index, int count)
				{
					return new DataOutputFiles(base.GetRange(index, count));
				}
				
				Base.Int32Collection _DataOutputFiles.GetIds()
				{
					return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
				}
				
				Base.StringCollection _DataOutputFiles.GetUris()
				{
					return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
				}
				
				DataOutputFile[] _DataOutputFiles.ToArray()
				{
					return base.ToArray();
				}
				
				bool _DataOutputFiles.Swap(int fromIndex, int toIndex)
				{
					return base.Swap(fromIndex, toIndex);
				}
				
				void _DataOutputFiles.RemoveRange(int index, int count)
				{
					base.RemoveRange(index, count);
				}
				
				void _DataOutputFiles.Reverse()
				{
					base.Reverse();
				}
				
				void _DataOutputFiles.ReverseRange(int index, int count)
				{
					base.ReverseRange(index, count);
				}
				
				void _DataOutputFiles.Remove(DataOutputFile outputFile)
				{
					base.Remove(outputFile);
				}
				#endregion
				
				/// <summary>
				/// Orders by SortBy: Id numerically, Code by ordinal case-insensitive text, and any
				/// other mode by Name the same way, so "abc" and "ABC" compare equal.
				/// </summary>
				protected override int Compare(DataOutputFile x, DataOutputFile y)
				{
					Int32 r;
					switch (SortBy)
					{
						case Base.SortByMethod.Id:
							r = x.Id.CompareTo(y.Id);
							break;
						case Base.SortByMethod.Code:
							r = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
							break;
						default:
							r = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
							break;
					}
					return r;
				}
				
				public DataOutputFile Find(Int32 id)
				{
					return Find(id, Base.FindByMethod.Id);
				}
				
				public DataOutputFile Find(String code)
				{
					return Find(code, Base.FindByMethod.Code);
				}
				
				/// <summary>
				/// Returns the first match in list order, or null. Every key except Id also skips
				/// the entity whose Id equals excludeId, so a caller can test whether a code is
				/// used by some other entry. The Int32.MinValue default only skips an entity with
				/// that Id. ignoreCase is passed straight to string.Compare.
				/// </summary>
				public override DataOutputFile Find(object expression, Base.FindByMethod findBy, Int32 excludeId = Int32.MinValue, bool ignoreCase = true)
				{
					switch (findBy)
					{
						case Base.FindByMethod.Id:
							// This branch ignores excludeId. Convert.ToInt32 runs once per
							// element, gives 0 for a null expression and throws on text that is
							// not a number.
							return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
						case Base.FindByMethod.Code:
							return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
						case Base.FindByMethod.Name:
							return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
						case Base.FindByMethod.Uri:
							return this.FirstOrDefault(p => string.Compare(p.ContentUri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
						case Base.FindByMethod.DisplayName:
							// The trimmed expression goes through GetEnclosed with '(' and ')'. A
							// non-empty result is searched as a Code under the same excludeId and
							// case rule; otherwise the untrimmed expression is compared with
							// DisplayName.
							String code = Core.CoreExtensions.GetEnclosed(Core.Strings.Trim(Convert.ToString(expression)), '(', ')');
							if (string.IsNullOrEmpty(code))
								return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
							return Find(code, Base.FindByMethod.Code, excludeId, ignoreCase);
						default:
							// Any other mode chooses Id when IsNumeric accepts the expression and
							// Name otherwise, then recurses with that mode. Here the fallback is
							// Name, whereas DataPackageInfos falls back to Code.
							return Find(expression, Core.Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
					}
				}
				
				public IEnumerable<DataOutputFile> GetOutputFiles(String uri)
				{
					return GetOutputFiles(new[]
					{
						uri
					});
				}
				
				/// <summary>
				/// Lazily yields every file whose Uri, ContentUri or TransformerUri, or any
				/// subscription Uri, is in the set, compared ordinal and case-insensitive. The
				/// else-if keeps a file from being yielded twice. The set is built only when
				/// enumeration starts.
				/// </summary>
				public IEnumerable<DataOutputFile> GetOutputFiles(IEnumerable<String> uris)
				{
					HashSet<String> hs = new HashSet<string>(uris, StringComparer.OrdinalIgnoreCase);
					foreach (var m in this)
					{
						// Subscriptions is settable and can be null, so it is checked before Any.
						if (hs.Contains(m.Uri) || hs.Contains(m.ContentUri) || hs.Contains(m.TransformerUri))
							yield return m;
						else if (m.HasSubscriptions && m.Subscriptions.Any(ds => hs.Contains(ds.Uri)))
							yield return m;
					}
				}
				
				/// <summary>
				/// Resets every contained file, and each file resets its subscriptions before its
				/// own Ids.
				/// </summary>
				public virtual void ResetIds()
				{
					Core.CoreExtensions.ForEach(this, p => p.ResetIds());
				}
				#region Shortcuts and Helpers
				/// <summary>
				/// Indexer by code: a case-insensitive Code lookup that returns null when nothing
				/// matches.
				/// </summary>
				public DataOutputFile this[String code] { get { return Find(code); } }
				
				public void Remove(Int32 id)
				{
					Remove(Find(id));
				}
				
				public void Remove(String code)
				{
					Remove(Find(code));
				}
				
				public Boolean Contains(Int32 id)
				{
					return Find(id) != null;
				}
				
				public Boolean Contains(String code)
				{
					return Find(code) != null;
				}
				#endregion
				#region Constructor
				/// <summary>
				/// Passes a default capacity of 30 to the base collection.
				/// </summary>
				public DataOutputFiles()
					: base(30)
				{}
				
				public DataOutputFiles(Int32 capacity)
					: base(capacity)
				{}
				
				public DataOutputFiles(IEnumerable<DataOutputFile> outputFiles)
					: base(outputFiles)
				{}
				
				/// <summary>
				/// Wraps each DataOutputFileInfo in a new DataOutputFile via its copy constructor;
				/// the info objects themselves are not stored.
				/// </summary>
				public DataOutputFiles(IEnumerable<DataOutputFileInfo> files)
					: base(files.Select(file => new DataOutputFile(file)))
				{}
				#endregion
			}
			[Serializable]
			[XmlType(Namespace = "java:com.lorvidex.datacontent")]
			[Guid("7CC51682-55D7-4C8D-A7D6-F9D7888D3CDE")] // GUID IID_DataOutputFile
			[ClassInterface(ClassInterfaceType.None)]
			[ComDefaultInterface(typeof(_DataOutputFile))]
			[XmlInclude(typeof(DataOutputFileInfo))]
			[DataContract]
			public class DataOutputFile : DataOutputFileInfo, Base.IEntity<DataOutputFile>, _DataOutputFile
			{
				#region Properties and Members
				/// <summary>
				/// Starts as an empty list. The public setter can replace it with null, which
				/// HasSubscriptions, CopyFrom and ResetIds all tolerate.
				/// </summary>
				private DataSubscriptions _Subscriptions = new DataSubscriptions();
				
				[XmlElement(IsNullable = true)]
				[DataMember]
				[Base.GdmElement(Base.GdmElementFlags.Calculated)]
				public DataSubscriptions Subscriptions
				{
					get { return _Subscriptions; }
					set { _Subscriptions = value; }
				}
				
				[XmlIgnore]
				public bool HasSubscriptions
				{ get { return _Subscriptions != null && _Subscriptions.Count > 0; } }
				#endregion
				#region Routines
				public override string ToXml()
				{
					return Base.BaseGlobals.ConvertToXml(this);
				}
				
				public override void FromXml(string xml)
				{
					// The XML is parsed into a temporary object and copied into this instance, so
					// existing references to this object stay valid. Permission and IsSystem, which the XML
					// does not carry, are kept.
					var permission = Permission;
					var isSystem = IsSystem;
					CopyFrom(Base.BaseGlobals.ConvertFromXml<DataOutputFile>(xml));
					Permission = permission;
					IsSystem = isSystem;
				}
				
				public override string ToJson()
				{
					return Base.BaseGlobals.ConvertToJson(this);
				}
				
				/// <summary>
				/// Only Permission is restored after the copy; unlike FromXml, IsSystem takes the
				/// value held by the parsed object.
				/// </summary>
				public override void FromJson(string json)
				{
					var permission = Permission;
					CopyFrom(Base.BaseGlobals.ConvertFromJson<DataOutputFile>(json));
					Permission = permission;
				}
				
				public DataOutputFile Clone()
				{
					var newObject = new DataOutputFile();
					CopyTo(newObject);
					return newObject;
				}
				
				public virtual void CopyFrom(DataOutputFile outputFile)
				{
					base.CopyFrom(outputFile);
					// Subscriptions are cloned, not shared. A null or empty source list becomes a
					// new empty list, so the copy never ends up holding null.
					_Subscriptions = outputFile.HasSubscriptions ? outputFile.Subscriptions.Clone() : new DataSubscriptions();
				}
				
				public virtual void CopyTo(DataOutputFile outputFile)
				{
					outputFile.CopyFrom(this);
				}
				
				/// <summary>
				/// Subscription Ids are cleared first, then the base resets the file's own Ids.
				/// </summary>
				public override void ResetIds()
				{
					_Subscriptions?.ResetIds();
					base.ResetIds();
				}
				#endregion
				#region Constructors
				public DataOutputFile() : base() { }
				
				/// <summary>
				/// The argument's static type is DataOutputFileInfo, so the DataOutputFile overload
				/// of CopyFrom does not apply. Subscriptions stay the empty list from the field
				/// initializer.
				/// </summary>
				public DataOutputFile(DataOutputFileInfo outputFile)
				{
					CopyFrom(outputFile);
				}
				
				public DataOutputFile(String code, String name)
					: base(code, name)
				{ }
				
				public DataOutputFile(String code, String name, String details)
					: base(code, name, details)
				{ }
				#endregion
			}
		}
	}
}
