using System;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Newtonsoft.Json;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// HolidayRules is a container for HolidayRule objects. It provides
  /// useful methods for searching, sorting, manipulating, and
  /// converting container contents.
  /// </summary>
  [Guid("7967892A-C11D-410B-9E36-1930C99A80CB")]
  [CLSCompliant(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface _HolidayRules
  {
    /// <summary>
    /// Sorts HolidayRule instances by a a given SortByMethod.
    /// </summary>
    void Sort(SortByMethod sortBy = SortByMethod.DateTime);

    /// <summary>
    /// Round-trips every contained rule through XML, so FromXml on this output must give back the
    /// same rules in the same order.
    /// </summary>
    string ToXml();
    void FromXml(string xml);

    /// <summary>
    /// JSON counterpart of ToXml and FromXml. Keep both formats in step when the container's shape
    /// changes.
    /// </summary>
    string ToJson();
    void FromJson(string json);

    /// <summary>
    /// Converts the container to a zero-based array of data values.
    /// </summary>
    /// <returns></returns>
    HolidayRule[] ToArray();

    /// <summary>
    /// Converts the supplied zero-based array of data values into a valid container-based instance.
    /// </summary>
    /// <param name="rules"></param>
    void FromArray(ref HolidayRule[] rules);

    /// <summary>
    /// Converts holiday rules to a delimited list of rule strings.
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    string ToText(string delimiter);

    /// <summary>
    /// Converts a delimited list of rule strings to holiday rules.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="delimiter"></param>
    void FromText(string text, string delimiter = ";");

    /// <summary>
    /// Gets the return a copy of this container.
    /// </summary>
    /// <returns></returns>
    HolidayRules Clone();

    /// <summary>
    /// Finds a holiday rule based on a search criteria that is
    /// defined by a given expression and FindByMethod.  If a valid
    /// excludedId is supplied, holidays with that identifier are excluded
    /// from the find operation.
    /// </summary>
    /// <param name="expression"></param>
    /// <param name="findBy"></param>
    /// <param name="excludedId"></param>
    /// <param name="ignoreCase"></param>
    /// <returns></returns>
    HolidayRule Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

    /// <summary>
    /// Gets an array of all dates applicable to the rules in the container on a
    /// given year. Missing, i.e. non-applicable, dates are returned as missingValue.
    /// </summary>
    /// <param name="year"></param>
    /// <returns></returns>
    DateTime[] GetRuleDates(int year);

    /// <summary>
    /// Adds a holiday to the end of the container.
    /// </summary>
    /// <param name="rule"></param>
    void Add(HolidayRule rule);

    /// <summary>
    /// Adds a collection of holiday rules to the end of the container.
    /// </summary>
    /// <param name="rules"></param>
    void AddRange(HolidayRules rules);

    /// <summary>
    /// Insert a holiday at a specified index in the container.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="rule"></param>
    void Insert(int index, HolidayRule rule);

    /// <summary>
    /// Inserts a collection of holiday rules into the container beginning at a specified index.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="rules"></param>
    void InsertRange(int index, HolidayRules rules);

    /// <summary>
    /// Gets a deep copy of holiday rules using a beginning index and count.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    HolidayRules GetRange(int index, int count);

    /// <summary>
    /// Exchanges the two elements at the specified indexes.
    /// </summary>
    /// <param name="fromIndex"></param>
    /// <param name="toIndex"></param>
    bool Swap(int fromIndex, int toIndex);

    /// <summary>
    /// Default getter/setter for the holiday rules in the container.
    /// </summary>
    HolidayRule this[int index] { get; set; }
    /// <summary>
    /// Searches for the specified rule and returns the index of the first occurrence in the container,
    /// if found; otherwise missingValue.
    /// </summary>
    /// <param name="rule"></param>
    /// <returns></returns>
    int IndexOf(HolidayRule rule);

    /// <summary>
    /// Removes the first occurrence of a specific rule from the container.
    /// </summary>
    /// <param name="rule"></param>
    void Remove(HolidayRule rule);

    /// <summary>
    /// Removes a specified number of rules from the container beginning at a specified index.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="count"></param>
    void RemoveRange(int index, int count);

    /// <summary>
    /// Determines whether the supplied value is in the container.
    /// </summary>
    /// <param name="rule"></param>
    /// <returns></returns>
    bool Contains(HolidayRule rule);

    /// <summary>
    /// Reverses the order of the elements in the entire container.
    /// </summary>
    void Reverse();

    /// <summary>
    /// Reverses the order of the elements in a specified range of rules in the container.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="count"></param>
    void ReverseRange(int index, int count);

    /// <summary>
    /// Removes all rules from the container.
    /// </summary>
    void Clear();
    /// <summary>
    /// Removes the rule at the specified index of the container.
    /// </summary>
    /// <param name="index"></param>
    void RemoveAt(int index);

    /// <summary>
    /// Returns an enumerator that iterates through the collection of rules.
    /// </summary>
    /// <returns></returns>
    IEnumerator GetEnumerator();

    /// <summary>
    /// Gets the number of attributes contained in the container.
    /// </summary>
    int Count { get; }

    /// <summary>
    /// Listed so these object members are part of the COM-visible interface.
    /// </summary>
    string ToString();
    int GetHashCode();
    bool Equals(object obj);
  }
}
