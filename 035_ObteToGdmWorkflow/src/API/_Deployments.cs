/*
 * Describes an index-addressed collection of Deployment items with the shared collection members:
 * Sort, XML, JSON and array conversion, Clone, Find, GetIds, add, insert, range, Swap, Reverse,
 * remove and enumeration. Among these collections, only this one also returns Uris as a
 * StringCollection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("2C6FCA13-C028-4259-921E-0178746A2261")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Deployments
	{
		void Sort(SortByMethod sortBy = SortByMethod.Name);
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Deployment[] ToArray();
		void FromArray(ref Deployment[] deployments);
		Deployments Clone();
		/// <summary>
		/// When omitted, excludeId defaults to Int32.MinValue and ignoreCase to true.
		/// </summary>
		Deployment Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		/// <summary>
		/// GetUris returns a StringCollection and GetIds returns an Int32Collection; Deployment
		/// declares both a Uri and an Id.
		/// </summary>
		StringCollection GetUris();
		void Add(Deployment deployment);
		void AddRange(Deployments deployments);
		void Insert(int index, Deployment deployment);
		void InsertRange(int index, Deployments deployments);
		Deployments GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		int IndexOf(Deployment deployment);
		Deployment this[int index] { get; set; }
		void Remove(Deployment deployment);
		bool Contains(Deployment deployment);
		void Clear();
		void RemoveAt(int index);
		System.Collections.IEnumerator GetEnumerator();
		int Capacity { get; set; }
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
