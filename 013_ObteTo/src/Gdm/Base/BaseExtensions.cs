/*
 * Provides extension methods over the domain's enums, metadata lookups and name/value property
 * items. One switch in GetAttributes maps each BaseType to a BaseTypeAttribute flag set, and every
 * IsX predicate and HasAttributes re-derives its answer from that table. GetDefaultCode,
 * GetValueType and GetAccessorAttributes are separate switches, so a new BaseType has to be added
 * to each of them. The property-item helpers find, read, parse, write and remove items by name, id
 * or uri; the typed getters all go through GetValue and the typed setters through SetValue. The
 * only shared state is one regex that EvaluateCustomCriteria creates lazily; every other method is
 * stateless or delegates to BaseGlobals, CoreGlobals, UriBase or ResModule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml;
using Newtonsoft.Json;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// The static class is marked not visible to COM, so none of these helpers are exposed through
    /// COM interop.
    /// </summary>
    [ComVisible(false)]
    public static class BaseExtensions
    {
        /// <summary>
        /// Holds the pattern used by EvaluateCustomCriteria. It stays null until the first call
        /// that has custom criteria and a non-null func, and that regex is then reused by every
        /// later call.
        /// </summary>
        private static Regex _RegexCustomCriteriaMatchEval;

        #region class CriteriaMatchEvaluator 

        /// <summary>
        /// Binds one property item and the caller's func to an instance method, because
        /// Regex.Replace takes a MatchEvaluator that receives only the Match.
        /// </summary>
        private class CriteriaMatchEvaluator
        {
            private readonly Func<PropertyItem, string, string, string> _Func;
            private readonly PropertyItem _Item;

            /// <summary>
            /// Groups.Count is the same for every match of one regex, so either every match goes
            /// through _Func or every match is returned unchanged, depending on whether the loaded
            /// pattern has exactly two capture groups. The result replaces the whole match. For
            /// example, with group 1 "a", group 2 "b" and _Func returning "r", the match becomes "a
            /// r"; with group 1 empty it becomes just "r".
            /// </summary>
            public string Evaluate(Match m)
            {
                return m.Groups.Count == 3 ? !string.IsNullOrEmpty(m.Groups[1].Value) ? (m.Groups[1].Value + " " + this._Func(this._Item, m.Groups[1].Value, m.Groups[2].Value)) : this._Func(this._Item, m.Groups[1].Value, m.Groups[2].Value) : m.Value;
            }

            public CriteriaMatchEvaluator(PropertyItem item, Func<PropertyItem, string, string, string> func)
            {
                _Item = item;
                _Func = func;
            }
        }

        #endregion

        #region BaseType Extensions

        /// <summary>
        /// Returns <see cref="BaseTypeAttribute"/> for the <see cref="BaseType"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static BaseTypeAttribute GetAttributes(this BaseType type)
        {
            // Returns a combined flag set per type, so a caller can test several traits at once
            // with HasAttributes. Types not listed fall to the default and get
            // BaseTypeAttribute.None, which is distinct from the Invalid set given to
            // BaseType.None.
            switch (type)
            {
                case BaseType.Numeric:
                case BaseType.String:
                case BaseType.Boolean:
                case BaseType.DateTime:
                    return BaseTypeAttribute.Primitive | BaseTypeAttribute.Browsable | BaseTypeAttribute.Filterable;

                // Price matches the plain scalars but adds Extension, so IsExtension is true for
                // Price and false for Numeric.
                case BaseType.Price:
                    return BaseTypeAttribute.Primitive | BaseTypeAttribute.Extension | BaseTypeAttribute.Browsable | BaseTypeAttribute.Filterable;

                // Static scalars have no Browsable or Filterable bit, so IsBrowsable and
                // IsFilterable return false for them even though IsPrimitive returns true.
                case BaseType.StaticNumeric:
                case BaseType.StaticString:
                case BaseType.StaticBoolean:
                case BaseType.StaticDateTime:
                case BaseType.StaticPrice:
                    return BaseTypeAttribute.Primitive | BaseTypeAttribute.Extension | BaseTypeAttribute.Static;

                case BaseType.NumericSeries:
                case BaseType.StringSeries:
                case BaseType.BooleanSeries:
                case BaseType.DateSeries:
                case BaseType.PriceSeries:
                    return BaseTypeAttribute.Series | BaseTypeAttribute.Profile | BaseTypeAttribute.Accessor;

                // Sparse series carry the same bits as the dense series above, plus Extension and
                // Sparse.
                case BaseType.SparseNumericSeries:
                case BaseType.SparseStringSeries:
                case BaseType.SparseBooleanSeries:
                case BaseType.SparseDateSeries:
                case BaseType.SparsePriceSeries:
                    return BaseTypeAttribute.Series | BaseTypeAttribute.Extension | BaseTypeAttribute.Profile | BaseTypeAttribute.Sparse | BaseTypeAttribute.Accessor;

                case BaseType.NumericVector:
                case BaseType.StringVector:
                case BaseType.BooleanVector:
                case BaseType.DateVector:
                case BaseType.PriceVector:
                    return BaseTypeAttribute.Vector | BaseTypeAttribute.Profile | BaseTypeAttribute.Accessor;

                // These carry both Series and Curve, which is what makes IsCurveSeries true for
                // them.
                case BaseType.CurveNumericSeries:
                case BaseType.CurvePriceSeries:
                    return BaseTypeAttribute.Series | BaseTypeAttribute.Curve | BaseTypeAttribute.Extension | BaseTypeAttribute.Accessor;

                // AggregatedCurve has its own AggregatedCurve bit but no Curve bit, so IsCurve
                // returns false for it.
                case BaseType.AggregatedCurve:
                    return BaseTypeAttribute.Profile | BaseTypeAttribute.MultiDimension | BaseTypeAttribute.AggregatedCurve | BaseTypeAttribute.Accessor;
                
                case BaseType.Curve:
                    return BaseTypeAttribute.Curve | BaseTypeAttribute.MultiDimension | BaseTypeAttribute.Accessor;

                case BaseType.Cube:
                    return BaseTypeAttribute.Cube | BaseTypeAttribute.MultiDimension | BaseTypeAttribute.Accessor;

                case BaseType.Matrix:
                    return BaseTypeAttribute.Matrix | BaseTypeAttribute.MultiDimension | BaseTypeAttribute.Accessor;

                // Option and Structure share one set; StructuredSeries below is the same set plus
                // Profile.
                case BaseType.Option:
                case BaseType.Structure:
                    return BaseTypeAttribute.Collection | BaseTypeAttribute.Extension | BaseTypeAttribute.MultiDimension | BaseTypeAttribute.Structure | BaseTypeAttribute.Template | BaseTypeAttribute.Accessor;

                case BaseType.StructuredSeries:
                    return BaseTypeAttribute.Collection | BaseTypeAttribute.Extension | BaseTypeAttribute.Profile | BaseTypeAttribute.MultiDimension | BaseTypeAttribute.Structure | BaseTypeAttribute.Template | BaseTypeAttribute.Accessor;

                case BaseType.Formula:
                    return BaseTypeAttribute.Extension | BaseTypeAttribute.Profile | BaseTypeAttribute.Accessor;

                case BaseType.TemplateFormula:
                    return BaseTypeAttribute.Extension | BaseTypeAttribute.Profile | BaseTypeAttribute.Template | BaseTypeAttribute.Accessor;

                case BaseType.ModelRef:
                    return BaseTypeAttribute.Reference;

                case BaseType.Document:
                    return BaseTypeAttribute.Reference | BaseTypeAttribute.Browsable;

                case BaseType.Collection:
                case BaseType.Folder:
                    return BaseTypeAttribute.Collection;

                case BaseType.Event:
                    return BaseTypeAttribute.Extension;

                case BaseType.Enumeration:
                    return BaseTypeAttribute.Primitive | BaseTypeAttribute.Extension | BaseTypeAttribute.Browsable | BaseTypeAttribute.Filterable | BaseTypeAttribute.Catalog;

                // Invalids
                case BaseType.Calendar:
                case BaseType.Currency:
                case BaseType.TimeZone:
                case BaseType.Unit:
                    // Calendar, Currency, TimeZone and Unit keep the full scalar set plus Catalog,
                    // but also carry Invalid. Predicates such as IsPrimitive or IsCatalog
                    // therefore still return true for them.
                    return BaseTypeAttribute.Primitive | BaseTypeAttribute.Extension | BaseTypeAttribute.Browsable | BaseTypeAttribute.Filterable | BaseTypeAttribute.Catalog | BaseTypeAttribute.Invalid;

                case BaseType.Workgroup:
                case BaseType.User:
                    return BaseTypeAttribute.Primitive | BaseTypeAttribute.Extension | BaseTypeAttribute.Browsable | BaseTypeAttribute.Filterable | BaseTypeAttribute.Catalog | BaseTypeAttribute.Invalid;

                //Primitives
                case BaseType.CronRule:
                case BaseType.Password:
                case BaseType.Range:
                    // CronRule, Password and Range are primitive and browsable but not filterable,
                    // and they are also marked Invalid.
                    return BaseTypeAttribute.Primitive | BaseTypeAttribute.Extension | BaseTypeAttribute.Browsable | BaseTypeAttribute.Invalid;

                //Extensions
                case BaseType.Binary:
                case BaseType.Base64:
                case BaseType.Json:
                case BaseType.Xml:
                    // Binary, Base64, Json and Xml are only Extension and Invalid, so IsPrimitive
                    // and IsBrowsable return false for them.
                    return BaseTypeAttribute.Extension | BaseTypeAttribute.Invalid;

                // BaseType.None gets the Invalid bit, while an unlisted value falls to the default
                // and gets no bits at all. HasAttributes(Invalid) therefore tells the two apart.
                case BaseType.None:
                    return BaseTypeAttribute.Invalid;

                // Because this returns BaseTypeAttribute.None, every IsX predicate returns false
                // for an unlisted type.
                default:
                    return BaseTypeAttribute.None;
            }
        }

        /// <summary>
        /// Returns the default code for the <see cref="BaseType"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetDefaultCode(this BaseType type)
        {
            // Maps a type to a fixed code text. Types with no case here, such as Structure, the
            // static scalars or Calendar, get an empty string, so callers must handle "".
            switch (type)
            {
                case BaseType.String:
                    return "SCSTR";

                case BaseType.Numeric:
                    return "SCNUM";

                case BaseType.Boolean:
                    return "SCBOOL";

                case BaseType.DateTime:
                    return "SCDATE";

                case BaseType.Enumeration:
                    return "ENUM";

                case BaseType.Price:
                    return "SCPRICE";

                case BaseType.NumericSeries:
                    return "TSNUM";

                case BaseType.PriceSeries:
                    return "TSPRICE";

                case BaseType.StringSeries:
                    return "TSSTR";

                case BaseType.BooleanSeries:
                    return "TSBOOL";

                case BaseType.DateSeries:
                    return "TSDATE";

                case BaseType.NumericVector:
                    return "VTNUM";

                case BaseType.PriceVector:
                    return "VTPRICE";

                case BaseType.StringVector:
                    return "VTSTR";

                case BaseType.BooleanVector:
                    return "VTBOOL";

                case BaseType.DateVector:
                    return "VTDATE";

                case BaseType.SparseNumericSeries:
                    return "SSNUM";

                case BaseType.SparsePriceSeries:
                    return "SSPRICE";

                case BaseType.SparseStringSeries:
                    return "SSSTR";

                case BaseType.SparseBooleanSeries:
                    return "SSBOOL";

                case BaseType.SparseDateSeries:
                    return "SSDATE";

                case BaseType.Curve:
                    return "CURVE";

                case BaseType.AggregatedCurve:
                    return "AGG_CURVE";

                case BaseType.CurveNumericSeries:
                    return "CSNUM";

                case BaseType.CurvePriceSeries:
                    return "CSPRICE";

                case BaseType.Matrix:
                    return "MATRIX";

                case BaseType.Cube:
                    return "CUBE";

                case BaseType.Option:
                    return "OPTION";

                case BaseType.StructuredSeries:
                    return "STRUCT_SERIES";

                case BaseType.Formula:
                    return "FORMULA";

                case BaseType.TemplateFormula:
                    return "TEMP_FORMULA";

                case BaseType.Collection:
                    return "COLLECTION";

                case BaseType.Folder:
                    return "FOLDER";

                case BaseType.ModelRef:
                    return "MODELREF";

                case BaseType.Document:
                    return "DOCUMENT";

                case BaseType.Event:
                    return "EVENT";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns typeof(object) for any type that has no CLR value mapping.
        /// </summary>
        public static Type GetValueType(this BaseType baseType)
        {
            return GetValueType(baseType, typeof(object));
        }

        /// <summary>
        /// Formula counts as numeric and yields double. Types with no mapping, including the
        /// multidimensional, reference and static ones, return the caller's defaultType.
        /// </summary>
        public static Type GetValueType(this BaseType baseType, Type defaultType)
        {
            switch (baseType)
            {
                case BaseType.NumericSeries:
                case BaseType.PriceSeries:
                case BaseType.Numeric:
                case BaseType.Price:
                case BaseType.NumericVector:
                case BaseType.PriceVector:
                case BaseType.CurveNumericSeries:
                case BaseType.CurvePriceSeries:
                case BaseType.Formula:
                case BaseType.SparseNumericSeries:
                case BaseType.SparsePriceSeries:
                    return typeof(double);

                case BaseType.StringSeries:
                case BaseType.String:
                case BaseType.Enumeration:
                case BaseType.StringVector:
                case BaseType.SparseStringSeries:
                    return typeof(string);

                case BaseType.DateSeries:
                case BaseType.DateTime:
                case BaseType.DateVector:
                case BaseType.SparseDateSeries:
                    return typeof(DateTime);

                case BaseType.BooleanSeries:
                case BaseType.Boolean:
                case BaseType.BooleanVector:
                case BaseType.SparseBooleanSeries:
                    return typeof(bool);

                default:
                    return defaultType;
            }
        }

        /// <summary>
        /// Returns true only when every requested bit is set. For example, NumericSeries with
        /// Series | Accessor gives true, and with Series | Sparse gives false. Passing
        /// BaseTypeAttribute.None always gives true, since x &amp; 0 == 0.
        /// </summary>
        public static bool HasAttributes(this BaseType type, BaseTypeAttribute attributes)
        {
            return (type.GetAttributes() & attributes) == attributes;
        }

        /// <summary>
        /// Each IsX predicate runs the GetAttributes switch again and tests a single bit with
        /// HasFlag.
        /// </summary>
        public static bool IsStatic(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Static);
        }

        public static bool IsExtension(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Extension);
        }

        public static bool IsCollection(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Collection);
        }

        public static bool IsReference(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Reference);
        }

        public static bool IsCatalog(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Catalog);
        }

        public static bool IsFilterable(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Filterable);
        }

        public static bool IsBrowsable(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Browsable);
        }

        public static bool IsAccessor(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Accessor);
        }

        public static bool IsMultiDimension(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.MultiDimension);
        }

        public static bool IsMatrix(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Matrix);
        }

        public static bool IsStructure(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Structure);
        }

        public static bool IsCube(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Cube);
        }

        public static bool IsAggregatedCurve(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.AggregatedCurve);
        }

        public static bool IsCurve(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Curve);
        }

        /// <summary>
        /// Is true only when both bits are present: CurveNumericSeries and CurvePriceSeries
        /// qualify, while Curve (no Series bit) and NumericSeries (no Curve bit) do not.
        /// </summary>
        public static bool IsCurveSeries(this BaseType type)
        {
            return type.IsCurve() && type.IsSeries();
        }

        public static bool IsSparse(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Sparse);
        }

        public static bool IsProfile(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Profile);
        }

        public static bool IsVector(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Vector);
        }

        public static bool IsSeries(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Series);
        }

        /// <summary>
        /// Tests the same Primitive bit as IsPrimitive, so the two always agree.
        /// </summary>
        public static bool IsScalar(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Primitive);
        }

        public static bool IsPrimitive(this BaseType type)
        {
            return type.GetAttributes().HasFlag(BaseTypeAttribute.Primitive);
        }

        /// <summary>
        /// Returns Accessor attribute for this <see cref="BaseType"/>.
        /// </summary>
        public static BaseTypeAttribute GetAccessorAttributes(this BaseType type)
        {
            // None is returned only for BaseType.None. Any type without an accessor mapping
            // falls to Primitive.
            if (type == BaseType.None)
            {
                return BaseTypeAttribute.None;
            }

            // Reduces a type to the single accessor attribute it needs. Sparse series map to
            // Series exactly like dense series, so the Sparse distinction is dropped here.
            switch (type)
            {
                case BaseType.NumericSeries:
                case BaseType.StringSeries:
                case BaseType.BooleanSeries:
                case BaseType.DateSeries:
                case BaseType.PriceSeries:
                    return BaseTypeAttribute.Series;

                case BaseType.SparseNumericSeries:
                case BaseType.SparseStringSeries:
                case BaseType.SparseBooleanSeries:
                case BaseType.SparseDateSeries:
                case BaseType.SparsePriceSeries:
                    return BaseTypeAttribute.Series;

                case BaseType.NumericVector:
                case BaseType.StringVector:
                case BaseType.BooleanVector:
                case BaseType.DateVector:
                case BaseType.PriceVector:
                    return BaseTypeAttribute.Vector;

                // Curve series map to Curve here, even though GetAttributes also gives them the
                // Series bit.
                case BaseType.Curve:
                case BaseType.CurveNumericSeries:
                case BaseType.CurvePriceSeries:
                    return BaseTypeAttribute.Curve;

                case BaseType.Matrix:
                    return BaseTypeAttribute.Matrix;

                case BaseType.Cube:
                    return BaseTypeAttribute.Cube;

                case BaseType.AggregatedCurve:
                    return BaseTypeAttribute.AggregatedCurve;

                case BaseType.StructuredSeries:
                case BaseType.Option:
                case BaseType.Structure:
                    return BaseTypeAttribute.Structure;

                // Everything else becomes Primitive, including the static scalars, Formula,
                // Document, Collection and the Invalid types. Only BaseType.None is caught earlier
                // and yields None.
                default:
                    return BaseTypeAttribute.Primitive;
            }
        }

        #endregion

        #region AccessorType Extensions

        /// <summary>
        /// Returns <see cref="BaseTypeAttribute"/> for the <see cref="AccessorType"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static BaseTypeAttribute GetAttributes(this AccessorType type)
        {
            // Lists which accessor attributes each AccessorType supports. As a worked case,
            // GetAccessorAttributes(CurvePriceSeries) is Curve: Fame.HasAttributes(Curve) is
            // false, while Mongo.HasAttributes(Curve) is true.
            switch (type)
            {
                case AccessorType.Fame:
                case AccessorType.Formula:
                    return BaseTypeAttribute.Series | BaseTypeAttribute.Vector | BaseTypeAttribute.Profile | BaseTypeAttribute.Accessor;

                case AccessorType.RdbTimeseries:
                case AccessorType.Mongo:
                    return BaseTypeAttribute.Series | BaseTypeAttribute.Vector | BaseTypeAttribute.Curve | BaseTypeAttribute.Cube | BaseTypeAttribute.Matrix | BaseTypeAttribute.Profile | BaseTypeAttribute.AggregatedCurve | BaseTypeAttribute.Structure | BaseTypeAttribute.Accessor;

                case AccessorType.CopyRight:
                case AccessorType.Rti:
                    return BaseTypeAttribute.Curve | BaseTypeAttribute.Accessor;

                // AccessorType.None supports only Primitive, while an unlisted accessor gets no
                // bits. HasAttributes on an unlisted accessor is then false for any non-empty
                // request.
                case AccessorType.None:
                    return BaseTypeAttribute.Primitive;

                default:
                    return BaseTypeAttribute.None;
            }
        }

        /// <summary>
        /// Uses the same all-bits-set test as the BaseType overload, applied to the accessor's flag
        /// table.
        /// </summary>
        public static bool HasAttributes(this AccessorType type, BaseTypeAttribute attributes)
        {
            return (type.GetAttributes() & attributes) == attributes;
        }

        #endregion

        #region Permission Extensions

        /// <summary>
        /// Returns Permission description.
        /// </summary>
        /// <param name="permission"></param>
        /// <returns></returns>
        public static string GetPermissionText(this Permission permission)
        {
            // A single named flag returns its own word. Any other value, including combinations,
            // goes to the default branch, which builds either "Full Control" or a list of rights
            // joined with ", " and a final " & ".
            switch (permission)
            {
                case Permission.None:
                    return "None";

                case Permission.Create:
                    return "Create";

                case Permission.Read:
                    return "Read";

                case Permission.Correction:
                    return "Correction";

                case Permission.Write:
                    return "Write";

                case Permission.Execute:
                    return "Execute";

                case Permission.Delete:
                    return "Delete";

                default:
                    string result;

                    // HasFlag with a combined mask requires all five rights. Execute is not part
                    // of the mask, so it neither adds to nor blocks "Full Control".
                    if (permission.HasFlag(Permission.Read | Permission.Write | Permission.Delete | Permission.Create | Permission.Correction))
                    {
                        result = "Full Control";
                    }
                    else
                    {
                        result = string.Empty;

                        // Read is assigned rather than appended because it always comes first. The
                        // following rights are appended in a fixed order, each followed by ", "
                        // except Create, which always comes last.
                        if (permission.HasFlag(Permission.Read))
                        {
                            result = "Read, ";
                        }

                        if (permission.HasFlag(Permission.Execute))
                        {
                            result += "Execute, ";
                        }

                        if (permission.HasFlag(Permission.Correction))
                        {
                            result += "Correction, ";
                        }

                        if (permission.HasFlag(Permission.Write))
                        {
                            result += "Write, ";
                        }

                        if (permission.HasFlag(Permission.Delete))
                        {
                            result += "Delete, ";
                        }

                        if (permission.HasFlag(Permission.Create))
                        {
                            result += "Create";
                        }
                        // Drops the trailing ", " left when Create is absent. For example, "Read,
                        // Write, " becomes "Read, Write".
                        if (Strings.Right(result, 2) == ", ")
                        {
                            result = Strings.Mid(result, 1, Strings.Len(result) - 2);
                        }

                        // Replaces the last ", " with " & "; the offsets treat positions as
                        // 1-based. For example, Read | Execute | Write gives "Read, Execute,
                        // Write", and then "Read, Execute & Write". A single right found here has
                        // no separator and is left unchanged.
                        int i = Strings.InStrRev(result, ", ");

                        if (i > 0)
                        {
                            result = Strings.Trim(Strings.Mid(result, 1, i - 1)) + " & " + Strings.Trim(Strings.Mid(result, i + 2));
                        }
                    }

                    return result;
            }
        }

        /// <summary>
        /// Returns prohibited Permission description.
        /// </summary>
        /// <param name="permission"></param>
        /// <param name="disabled"></param>
        /// <returns></returns>
        public static string GetPermissionText(this Permission permission, bool disabled)
        {
            // Passes Permission.None as ignore, so every right that is not held is listed.
            return ObteTo.Gdm.Base.BaseExtensions.GetPermissionText(permission, disabled, Permission.None);
        }
        /// <summary>
        /// Returns prohibited Permission description.
        /// </summary>
        /// <param name="permission"></param>
        /// <param name="disabled"></param>
        /// <returns></returns>
        public static string GetPermissionText(this Permission permission, bool disabled, Permission ignore)
        {
            // When disabled is false, this returns the granted-rights text, and ignore has no
            // effect.
            if (!disabled)
            {
                return permission.GetPermissionText();
            }
            else
            {
                // Lists the rights that are neither ignored nor held, in the same fixed order and
                // with the same separator handling as the granted-rights text.
                string result = string.Empty;

                if (!ignore.HasFlag(Permission.Read) && !permission.HasFlag(Permission.Read))
                {
                    result = "Read, ";
                }

                if (!ignore.HasFlag(Permission.Execute) && !permission.HasFlag(Permission.Execute))
                {
                    result += "Execute, ";
                }

                if (!ignore.HasFlag(Permission.Correction) && !permission.HasFlag(Permission.Correction))
                {
                    result += "Correction, ";
                }

                if (!ignore.HasFlag(Permission.Write) && !permission.HasFlag(Permission.Write))
                {
                    result += "Write, ";
                }

                if (!ignore.HasFlag(Permission.Delete) && !permission.HasFlag(Permission.Delete))
                {
                    result += "Delete, ";
                }

                if (!ignore.HasFlag(Permission.Create) && !permission.HasFlag(Permission.Create))
                {
                    result += "Create";
                }

                if (Strings.Right(result, 2) == ", ")
                {
                    result = Strings.Mid(result, 1, Strings.Len(result) - 2);
                }

                int i = Strings.InStrRev(result, ", ");

                if (i > 0)
                {
                    result = Strings.Trim(Strings.Mid(result, 1, i - 1)) + " & " + Strings.Trim(Strings.Mid(result, i + 2));
                }

                // The suffix is added only when something is listed. For example, holding Read |
                // Write with no ignore gives "Execute, Correction, Delete & Create prohibited".
                // Holding or ignoring all six rights returns "".
                if (!string.IsNullOrEmpty(result))
                {
                    result += " prohibited";
                }

                return result;
            }
        }


        /// <summary>
        /// Sets <see cref="Permission"/> value with or without excludion.
        /// </summary>
        /// <param name="permission"></param>
        /// <param name="value"></param>
        /// <param name="state"></param>
        /// <param name="exclusive"></param>
        /// <returns></returns>
        public static Permission SetPermission(this Permission permission, Permission value, bool state, bool exclusive = false)
        {
            // In non-exclusive mode, or when value contains every FullControl bit, this simply ORs
            // value in or masks it out, with no dependent rights.
            if (!exclusive || value.HasFlag(Permission.FullControl))
            {
                if (!state)
                {
                    return permission & ~value;
                }

                return permission | value;
            }

            // In exclusive mode, each requested right goes through its own setter, which also adds
            // prerequisites or removes rights that depend on it. One call either only ORs or only
            // masks, so the result does not depend on this order.
            var exclusivePermission = permission;

            if (value.HasFlag(Permission.Delete))
            {
                exclusivePermission = SetDelete(exclusivePermission, state, true);
            }

            if (value.HasFlag(Permission.Create))
            {
                exclusivePermission = SetCreate(exclusivePermission, state, true);
            }

            if (value.HasFlag(Permission.Write))
            {
                exclusivePermission = SetWrite(exclusivePermission, state, true);
            }

            if (value.HasFlag(Permission.Correction))
            {
                exclusivePermission = SetCorrection(exclusivePermission, state, true);
            }

            if (value.HasFlag(Permission.Execute))
            {
                exclusivePermission = SetExecute(exclusivePermission, state, true);
            }

            if (value.HasFlag(Permission.Read))
            {
                exclusivePermission = SetRead(exclusivePermission, state, true);
            }

            return exclusivePermission;
        }

        /// <summary>
        /// Sets/Removes Permission.Delete with or without excludion.
        /// </summary>
        /// <param name="permission"></param>
        /// <param name="state"></param>
        /// <param name="exclusive"></param>
        /// <returns></returns>
        public static Permission SetDelete(this Permission permission, bool state, bool exclusive = false)
        {
            // In exclusive mode, granting Delete adds FullControl as a whole, while revoking it
            // clears only Delete.
            if (!exclusive)
            {
                return state ? permission | Permission.Delete : permission & ~Permission.Delete;
            }

            return state ? permission | Permission.FullControl : permission & ~Permission.Delete;
        }

        /// <summary>
        /// Sets/Removes Permission.Create with or without excludion.
        /// </summary>
        /// <param name="permission"></param>
        /// <param name="state"></param>
        /// <param name="exclusive"></param>
        /// <returns></returns>
        public static Permission SetCreate(this Permission permission, bool state, bool exclusive = false)
        {
            if (!exclusive)
            {
                return state ? permission | Permission.Create : permission & ~Permission.Create;
            }
            // In exclusive mode, granting Create also adds ReadWrite, and revoking it clears
            // Delete as well. For example, None with state true becomes Create | ReadWrite.
            return state ? permission | Permission.Create | Permission.ReadWrite : permission & ~Permission.Delete & ~Permission.Create;
        }

        /// <summary>
        /// Sets/Removes Permission.Write with or without excludion.
        /// </summary>
        /// <param name="permission"></param>
        /// <param name="state"></param>
        /// <param name="exclusive"></param>
        /// <returns></returns>
        public static Permission SetWrite(this Permission permission, bool state, bool exclusive = false)
        {
            if (!exclusive)
            {
                return state ? permission | Permission.Write : permission & ~Permission.Write;
            }
            // In exclusive mode, granting Write adds ReadWrite, and revoking it also clears Delete
            // and Create. For example, Read | Write | Delete with state false leaves Read.
            return state ? permission | Permission.ReadWrite : permission & ~Permission.Write & ~Permission.Delete & ~Permission.Create;
        }

        /// <summary>
        /// Sets/Removes Permission.Correction with or without excludion.
        /// </summary>
        /// <param name="permission"></param>
        /// <param name="state"></param>
        /// <param name="exclusive"></param>
        /// <returns></returns>
        public static Permission SetCorrection(this Permission permission, bool state, bool exclusive = false)
        {
            if (!exclusive)
            {
                return state ? permission | Permission.Correction : permission & ~Permission.Correction;
            }
            // In exclusive mode, granting Correction adds Read, and revoking it also clears Write,
            // Delete and Create.
            return state ? permission | Permission.Read | Permission.Correction : permission & ~Permission.Correction & ~Permission.Write & ~Permission.Delete & ~Permission.Create;
        }

        /// <summary>
        /// Sets/Removes Permission.Execute with or without excludion.
        /// </summary>
        /// <param name="permission"></param>
        /// <param name="state"></param>
        /// <param name="exclusive"></param>
        /// <returns></returns>
        public static Permission SetExecute(this Permission permission, bool state, bool exclusive = false)
        {
            if (!exclusive)
            {
                return state ? permission | Permission.Execute : permission & ~Permission.Execute;
            }
            // In exclusive mode, granting Execute adds ReadExecute, and revoking it clears Execute
            // and Delete only.
            return state ? permission | Permission.ReadExecute : permission & ~Permission.Execute & ~Permission.Delete;
        }
        /// <summary>
        /// Sets/Removes Permission.Read with or without excludion.
        /// </summary>
        /// <param name="permission"></param>
        /// <param name="state"></param>
        /// <param name="exclusive"></param>
        /// <returns></returns>
        public static Permission SetRead(this Permission permission, bool state, bool exclusive = false)
        {
            if (!exclusive)
            {
                return state ? permission | Permission.Read : permission & ~Permission.Read;
            }
            // In exclusive mode, granting Read adds only Read, while revoking it clears all six
            // rights, because each of the others is removed together with Read.
            return state ? permission | Permission.Read : permission & ~Permission.Read & ~Permission.Write & ~Permission.Delete & ~Permission.Create & ~Permission.Execute & ~Permission.Correction;
        }

        #endregion

        #region HttpServerStatus

        public static string GetStatusText(this HttpStatusCode value)
        {
            // The numeric code is used both in the text and in the resource key. For example, 404
            // gives "HTTP Error [404]. " followed by the HTTP404 resource text, or "Unknown Error"
            // when the loader returns null.
            return $"HTTP Error [{(int)value}]. " + (ResModule.LoadResString("HTTP" + ((int)value).ToString()) ?? "Unknown Error");
        }

        #endregion

        #region Calendar Extensions

        public static bool IsDummy(this ICalendarInfo info)
        {
            // Is true only for system calendars whose code is RMULTIPLE or HMULTIPLE, compared
            // case-insensitively. A non-system calendar with one of these codes returns false.
            return info.IsSystem && (string.Compare(info.Code, "RMULTIPLE", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(info.Code, "HMULTIPLE", StringComparison.OrdinalIgnoreCase) == 0);
        }

        public static bool IsRollover(this CalendarBaseType baseType)
        {
            // Checks the base type against Rollover, Dynamic, Financial and Manual through
            // EqualsAny.
            return baseType.EqualsAny(CalendarBaseType.Rollover, CalendarBaseType.Dynamic, CalendarBaseType.Financial, CalendarBaseType.Manual);
        }

        public static bool IsQuoting(this CalendarBaseType baseType)
        {
            // Checks the base type against Standard, Holiday and Quoting through EqualsAny. No
            // base type appears in both this list and the rollover list.
            return baseType.EqualsAny(CalendarBaseType.Standard, CalendarBaseType.Holiday, CalendarBaseType.Quoting);
        }

        #endregion
        #region TimeZone Extensions

        /// <summary>
        /// Returns local <see cref="DateTime"/> value for the Timezone identifier.
        /// </summary>
        /// <returns></returns>
        public static DateTime ToTimeZone(this DateTime value, string id)
        {
            // DateTime.MinValue and a blank id are returned untouched, so an empty date is never
            // shifted. Otherwise TimeZoneInfo.ConvertTime reads the source zone from the value's
            // Kind (Utc as UTC, Local or Unspecified as the machine's local zone). The result is
            // then given DateTimeKind.Local through SetKind.
            return value.Equals(DateTime.MinValue) || string.IsNullOrWhiteSpace(id) ? value : System.TimeZoneInfo.ConvertTime(value, ObteTo.Gdm.Base.TimeZone.GetTimeZoneInfo(id)).SetKind(DateTimeKind.Local);
        }

        /// <summary>
        /// Returns Local <see cref="DateTime"/> value array for the Timezone identifier.
        /// </summary>
        /// <returns></returns>
        public static DateTime[] ToTimeZone(this DateTime[] values, string id)
        {
            // A blank id returns the same array instance. Otherwise the id is resolved once and
            // the whole array is passed to the TimeZoneInfo overload.
            return string.IsNullOrWhiteSpace(id) ? values : values.ToTimeZone(ObteTo.Gdm.Base.TimeZone.GetTimeZoneInfo(id));
        }

        #endregion
        #region ProcessStatus Extensions

        public static ProcessStatusFlags GetProcessStatuses(this IEnumerable<ProcessStatus> statuses)
        {
            // ORs the flag of every status together. An empty sequence yields
            // ProcessStatusFlags.None, and statuses with no mapping add nothing.
            return statuses.Aggregate(ProcessStatusFlags.None, (result, status) => result | status.AsStatusFlag());
        }

        public static ProcessStatusFlags AsStatusFlag(this ProcessStatus status)
        {
            // Maps each single status to its matching flag so that several statuses can be
            // combined. Any other value maps to None.
            switch (status)
            {
                case ProcessStatus.Busy:
                    return ProcessStatusFlags.Busy;


                case ProcessStatus.Completed:
                    return ProcessStatusFlags.Completed;


                case ProcessStatus.Failed:
                    return ProcessStatusFlags.Failed;


                case ProcessStatus.Idle:
                    return ProcessStatusFlags.Idle;


                case ProcessStatus.Paused:
                    return ProcessStatusFlags.Paused;


                case ProcessStatus.Ready:
                    return ProcessStatusFlags.Ready;


                case ProcessStatus.Running:
                    return ProcessStatusFlags.Running;


                case ProcessStatus.Shield:
                    return ProcessStatusFlags.Shield;


                case ProcessStatus.Skipped:
                    return ProcessStatusFlags.Skipped;


                case ProcessStatus.Started:
                    return ProcessStatusFlags.Started;


                case ProcessStatus.Success:
                    return ProcessStatusFlags.Success;


                case ProcessStatus.Waiting:
                    return ProcessStatusFlags.Waiting;


                case ProcessStatus.Warning:
                    return ProcessStatusFlags.Warning;


                case ProcessStatus.Canceled:
                    return ProcessStatusFlags.Canceled;

                default:
                    return ProcessStatusFlags.None;
            }
        }

        #endregion
        #region CustomCriteria Extensions

        /// <summary>
        /// Evaluate CustomCriteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="func"></param>
        public static void EvaluateCustomCriteria(this ICustomCriteria criteria, Func<PropertyItem, string, string, string> func)
        {
            EvaluateCustomCriteria(criteria, func, null);
        }

        /// <summary>
        /// Evaluate CustomCriteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="func"></param>
        /// <param name="columns"></param>
        public static void EvaluateCustomCriteria(this ICustomCriteria criteria, Func<PropertyItem, string, string, string> func, string[] columns)
        {
            // With no custom criteria, or no func, the items are left unchanged and the regex is
            // not built.
            if (!criteria.HasCustomCriteria || func == null)
            {
                return;
            }

            // Loads the pattern from resources on first use, with Multiline so that ^ and $ also
            // match at each line of a value.
            if (_RegexCustomCriteriaMatchEval == null)
            {
                _RegexCustomCriteriaMatchEval = new Regex(ResModule.LoadResString("REGEX_CUSTOMCRITERIAMATCHEVAL"), RegexOptions.Multiline);
            }

            // A null or empty column list means that every custom criterion is rewritten.
            if (columns == null || columns.Length == 0)
            {
                foreach (var item in criteria.CustomCriteria)
                {
                    // Each item gets its own evaluator, so func receives the item whose Value is
                    // being rewritten. The item's Value is overwritten with the replaced text.
                    item.Value = _RegexCustomCriteriaMatchEval.Replace(item.Value, new CriteriaMatchEvaluator(item, func).Evaluate);
                }
            }
            else
            {
                // Keeps only criteria whose Name appears in columns, ignoring case. Column names
                // with no matching criterion have no effect.
                var filtered = criteria.CustomCriteria.Where(p => columns.Contains(p.Name, StringComparer.OrdinalIgnoreCase));
                foreach (var item in filtered)
                {
                    item.Value = _RegexCustomCriteriaMatchEval.Replace(item.Value, new CriteriaMatchEvaluator(item, func).Evaluate);
                }
            }
        }

        #endregion

        #region IReadOnlyBasePropertyItem Extensions

        //
        // Like
        //   +
        public static IEnumerable<T> Like<T>(this IEnumerable<T> source, string pattern, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            // This and the other name-pattern filters below pass Name as the selector to the
            // general overloads and ignore case by default.
            return source.Like(p => p.Name, pattern, ignoreCase);
        }

        //
        // NotLike
        //   +
        public static IEnumerable<T> NotLike<T>(this IEnumerable<T> source, string pattern, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            return source.NotLike(p => p.Name, pattern, ignoreCase);
        }

        //
        // StartingWith
        //   +
        public static IEnumerable<T> StartingWith<T>(this IEnumerable<T> source, string value, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            return source.StartingWith(p => p.Name, value, ignoreCase);
        }

        //
        // NotStartingWith
        //   +
        public static IEnumerable<T> NotStartingWith<T>(this IEnumerable<T> source, string value, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            return source.NotStartingWith(p => p.Name, value, ignoreCase);
        }

        //
        // EndingWith
        //   +
        public static IEnumerable<T> EndingWith<T>(this IEnumerable<T> source, string value, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            return source.EndingWith(p => p.Name, value, ignoreCase);
        }

        //
        // NotEndingWith
        //   +
        public static IEnumerable<T> NotEndingWith<T>(this IEnumerable<T> source, string value, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            return source.NotEndingWith(p => p.Name, value, ignoreCase);
        }

        //
        // GetItems
        //   +
        public static IEnumerable<T> GetItems<T>(this IEnumerable<T> source, BaseType type) where T : IReadOnlyPropertyItem
        {
            // The result is a lazy query, so it reflects the source at the moment it is
            // enumerated.
            return source.Where(p => p.Type == type);
        }

        public static IEnumerable<T> GetItems<T>(this IEnumerable<T> source, BaseType[] types) where T : IReadOnlyPropertyItem
        {
            return source.Where(p => p.Type.EqualsAny(types));
        }

        public static IEnumerable<T> GetItems<T>(this IEnumerable<T> source, BaseTypeAttribute attributes) where T : IReadOnlyPropertyItem
        {
            // An item is kept only when its type has every requested bit, as HasAttributes tests.
            return source.Where(p => p.Type.HasAttributes(attributes));
        }

        //
        // Distinct
        //   +
        public static IEnumerable<T> Distinct<T>(this IEnumerable<T> source, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            // Compares items by Name, ignoring case by default.
            return source.Distinct(p => p.Name, ignoreCase);
        }

        //
        // IndexOfLike
        //  +
        public static int IndexOfLike(this IEnumerable<IReadOnlyBasePropertyItem> source, string pattern, bool ignoreCase = true)
        {
            // This and the two index lookups below search by Name through the selector-based
            // overloads.
            return source.IndexOfLike(p => p.Name, pattern, ignoreCase);
        }

        //
        // IndexOfStartingWith
        //  +
        public static int IndexOfStartingWith(this IEnumerable<IReadOnlyBasePropertyItem> source, string value, bool ignoreCase = true)
        {
            return source.IndexOfStartingWith(p => p.Name, value, ignoreCase);
        }

        //
        // IndexOfEndingWith
        //  +
        public static int IndexOfEndingWith(this IEnumerable<IReadOnlyBasePropertyItem> source, string value, bool ignoreCase = true)
        {
            return source.IndexOfEndingWith(p => p.Name, value, ignoreCase);
        }

        //
        // ContainsLike
        //  +
        public static bool ContainsLike(this IEnumerable<IReadOnlyBasePropertyItem> source, string pattern, bool ignoreCase = true)
        {
            // This and the following Contains helpers test Name through the selector-based
            // overloads.
            return source.ContainsLike(p => p.Name, pattern, ignoreCase);
        }


        //
        // ContainsNotLike
        //  +
        public static bool ContainsNotLike(this IEnumerable<IReadOnlyBasePropertyItem> source, string pattern, bool ignoreCase = true)
        {
            return source.ContainsNotLike(p => p.Name, pattern, ignoreCase);
        }

        //
        // ContainsStartingWith
        //  +
        public static bool ContainsStartingWith(this IEnumerable<IReadOnlyBasePropertyItem> source, string value, bool ignoreCase = true)
        {
            return source.ContainsStartingWith(p => p.Name, value, ignoreCase);
        }

        //
        // ContainsNotStartingWith
        //  +
        public static bool ContainsNotStartingWith(this IEnumerable<IReadOnlyBasePropertyItem> source, string value, bool ignoreCase = true)
        {
            return source.ContainsNotStartingWith(p => p.Name, value, ignoreCase);
        }

        //
        // ContainsEndingWith
        //  +
        public static bool ContainsEndingWith(this IEnumerable<IReadOnlyBasePropertyItem> source, string value, bool ignoreCase = true)
        {
            return source.ContainsEndingWith(p => p.Name, value, ignoreCase);
        }

        //
        // ContainsNotEndingWith
        //  +
        public static bool ContainsNotEndingWith(this IEnumerable<IReadOnlyBasePropertyItem> source, string value, bool ignoreCase = true)
        {
            return source.ContainsNotEndingWith(p => p.Name, value, ignoreCase);
        }

        //
        // HasValue
        //  +
        public static bool HasValue(this IEnumerable<IReadOnlyBasePropertyItem> source, string name, bool ignoreCase = true)
        {
            // Is true only when a same-named item also has a non-empty Value, so a name that is
            // present but blank counts as absent.
            return source.Contains(p => string.Compare(p.Name, name, ignoreCase) == 0 && !string.IsNullOrEmpty(p.Value));
        }

        public static IEnumerable<string> GetNames(this IEnumerable<IReadOnlyBasePropertyItem> source)
        {
            // Returns distinct names, compared ordinally without regard to case.
            return source.SelectDistinct(p => p.Name, StringComparer.OrdinalIgnoreCase);
        }

        public static IEnumerable<string> GetNames(this IEnumerable<IReadOnlyPropertyItem> source, BaseType type)
        {
            return source.SelectDistinct(p => p.Name, StringComparer.OrdinalIgnoreCase, p => p.Type == type);
        }

        // GetValues
        public static IEnumerable<string> GetValues(this IEnumerable<IReadOnlyBasePropertyItem> source)
        {
            // Returns distinct values, compared ordinally without regard to case. The overload
            // below first keeps only items of the given type.
            return source.SelectDistinct(p => p.Value, StringComparer.OrdinalIgnoreCase);
        }
        // GetValues
        public static IEnumerable<string> GetValues(this IEnumerable<IReadOnlyPropertyItem> source, BaseType type)
        {
            return source.SelectDistinct(p => p.Value, StringComparer.OrdinalIgnoreCase, p => p.Type == type);
        }


        public static string GetValue(this IEnumerable<IReadOnlyBasePropertyItem> source, string name, bool ignoreCase = true)
        {
            // Passes null as the default, so a missing or blank value returns null.
            return source.GetValue(name, null, ignoreCase);
        }

        public static string GetValue(this IEnumerable<IReadOnlyBasePropertyItem> source, string name, string defaultValue, bool ignoreCase = true)
        {
            // Skips same-named items whose Value is empty and returns the first non-empty one. For
            // example, [("A",""),("a","5")] gives "5". When none is found, defaultValue is
            // returned.
            return source.FirstOrDefault(p => string.Compare(p.Name, name, ignoreCase) == 0 && !string.IsNullOrEmpty(p.Value))?.Value ?? defaultValue;
        }
        
        public static double GetValueAsDouble(this IEnumerable<IReadOnlyBasePropertyItem> source, string name)
        {
            return source.GetValueAsDouble(name, 0);
        }

        public static double GetValueAsDouble(this IEnumerable<IReadOnlyBasePropertyItem> source, string name, double defaultValue)
        {
            // Resolves to the (name, ignoreCase) overload, so the lookup always ignores case. This
            // also holds for the integer, date and boolean getters below.
            var value = source.GetValue(name, true);

            // A missing or empty value returns defaultValue without parsing; anything else goes to
            // CoreGlobals.ParseDouble.
            return string.IsNullOrEmpty(value) ? defaultValue : CoreGlobals.ParseDouble(value);
        }

        public static int GetValueAsInteger(this IEnumerable<IReadOnlyBasePropertyItem> source, string name)
        {
            return source.GetValueAsInteger(name, 0);
        }

        public static int GetValueAsInteger(this IEnumerable<IReadOnlyBasePropertyItem> source, string name, int defaultValue)
        {
            var value = source.GetValue(name, true);

            return string.IsNullOrEmpty(value) ? defaultValue : CoreGlobals.ParseInteger(value);
        }
        
        
        public static DateTime GetValueAsDateTime(this IEnumerable<IReadOnlyBasePropertyItem> source, string name)
        {
            // Without a caller default, a missing value returns default(DateTime), that is
            // DateTime.MinValue.
            return source.GetValueAsDateTime(name, default(DateTime));
        }

        public static DateTime GetValueAsDateTime(this IEnumerable<IReadOnlyBasePropertyItem> source, string name, DateTime defaultValue)
        {
            var value = source.GetValue(name, true);

            return string.IsNullOrEmpty(value) ? defaultValue : CoreGlobals.ParseDateTime(value);
        }

        public static bool GetValueAsBoolean(this IEnumerable<IReadOnlyBasePropertyItem> source, string name)
        {
            return source.GetValueAsBoolean(name, false);
        }

        public static bool GetValueAsBoolean(this IEnumerable<IReadOnlyBasePropertyItem> source, string name, bool defaultValue)
        {
            var value = source.GetValue(name, true);

            return string.IsNullOrEmpty(value) ? defaultValue : CoreGlobals.ParseBoolean(value);
        }

        #endregion
        #region IReadOnlyPropertyItem Extensions

        public static string GetValue(this IEnumerable<IReadOnlyPropertyItem> source, int id)
        {
            // Returns null when no item has this id with a non-empty value.
            return source.GetValue(id, (string) null);
        }

        public static string GetValue(this IEnumerable<IReadOnlyPropertyItem> source, int id, string defaultValue)
        {
            // Requires both a matching Id and a non-empty Value. An item with the right Id but a
            // blank value is skipped in favour of a later one with the same Id.
            return source.FirstOrDefault(p => p.Id == id && !string.IsNullOrEmpty(p.Value))?.Value ?? defaultValue;
        }
        
        public static double GetValueAsDouble(this IEnumerable<IReadOnlyPropertyItem> source, int id)
        {
            return source.GetValueAsDouble(id, 0);
        }

        public static double GetValueAsDouble(this IEnumerable<IReadOnlyPropertyItem> source, int id, double defaultValue)
        {
            // The id-based typed getters use the same rule: missing or blank gives defaultValue,
            // anything else is parsed by CoreGlobals.
            var value = source.GetValue(id);

            return string.IsNullOrEmpty(value) ? defaultValue : CoreGlobals.ParseDouble(value);
        }

        public static int GetValueAsInteger(this IEnumerable<IReadOnlyPropertyItem> source, int id)
        {
            return source.GetValueAsInteger(id, 0);
        }

        public static int GetValueAsInteger(this IEnumerable<IReadOnlyPropertyItem> source, int id, int defaultValue)
        {
            var value = source.GetValue(id);

            return string.IsNullOrEmpty(value) ? defaultValue : CoreGlobals.ParseInteger(value);
        }

        public static DateTime GetValueAsDateTime(this IEnumerable<IReadOnlyPropertyItem> source, int id)
        {
            return source.GetValueAsDateTime(id, default(DateTime));
        }

        public static DateTime GetValueAsDateTime(this IEnumerable<IReadOnlyPropertyItem> source, int id, DateTime defaultValue)
        {
            var value = source.GetValue(id);

            return string.IsNullOrEmpty(value) ? defaultValue : CoreGlobals.ParseDateTime(value);
        }

        public static bool GetValueAsBoolean(this IEnumerable<IReadOnlyPropertyItem> source, int id)
        {
            return source.GetValueAsBoolean(id, false);
        }

        public static bool GetValueAsBoolean(this IEnumerable<IReadOnlyPropertyItem> source, int id, bool defaultValue)
        {
            var value = source.GetValue(id);

            return string.IsNullOrEmpty(value) ? defaultValue : CoreGlobals.ParseBoolean(value);
        }

        #endregion
        #region IPropertyItem Extensions

        //
        // SetValue+

        /// <summary>
        /// Sets the value of named item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T SetValue<T>(this CollectionBase<T> source, string name, BaseType type, string value) where T: IPropertyItem, new()
        {
            // Looks the item up by name through Find. The method either updates that item or
            // appends a new one, and returns the item it touched in both cases.
            var item = source.Find(name);

            if (item == null)
            {
                // Add new item
                item = new T
                {
                    Name = name,
                    Type = type,
                    Value = value
                };
                // A new item goes at the end of the collection.
                source.Add(item);
            }
            else
            {
                // Update existing item
                item.Type = type;
                // An existing item keeps its own Name text; only Type and Value are overwritten.
                item.Value = value;
            }

            return item;
        }

        /// <summary>
        /// Sets the value of named item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T SetValue<T>(this CollectionBase<T> source, string name, string value) where T: IBasePropertyItem, new()
        {
            // Same upsert as above, for items without a Type; an existing item's Value is
            // replaced.
            var item = source.Find(name);

            if (item == null)
            {
                // Add new item
                item = new T
                {
                    Name = name,
                    Value = value
                };
                source.Add(item);
            }
            else
            {
                // Update existing item
                item.Value = value;
            }

            return item;
        }

        /// <summary>
        /// Sets the <see cref="DateTime"/> value of named item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T SetValue<T>(this CollectionBase<T> source, string name, DateTime value) where T: IPropertyItem, new()
        {
            // Formats with CoreGlobals.DefaultCulture and stores the result as BaseType.DateTime,
            // so the text can be read back with the matching parse helper.
            return source.SetValue(name, BaseType.DateTime, value.ToString(CoreGlobals.DefaultCulture));
        }

        /// <summary>
        /// Sets the <see cref="DateTime"/> value of named item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T SetValueAsDateTime<T>(this CollectionBase<T> source, string name, DateTime value) where T: IBasePropertyItem, new()
        {
            return source.SetValue(name, value.ToString(CoreGlobals.DefaultCulture));
        }


        /// <summary>
        /// Sets the <see cref="int"/> value of named item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T SetValue<T>(this CollectionBase<T> source, string name, int value) where T: IPropertyItem, new()
        {
            // Integers and doubles are both stored as BaseType.Numeric text in the default
            // culture.
            return source.SetValue(name, BaseType.Numeric, value.ToString(CoreGlobals.DefaultCulture));
        }
        /// <summary>
        /// Sets the <see cref="int"/> value of named item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T SetValueAsInteger<T>(this CollectionBase<T> list, string name, int value) where T: IBasePropertyItem, new()
        {
            // This and the other SetValueAsX helpers target items without a Type, so only the
            // Value text changes.
            return list.SetValue(name, value.ToString(CoreGlobals.DefaultCulture));
        }


        /// <summary>
        /// Sets the <see cref="Double"/> value of named item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T SetValue<T>(this CollectionBase<T> source, string name, double value) where T: IPropertyItem, new()
        {
            return source.SetValue(name, BaseType.Numeric, value.ToString(CoreGlobals.DefaultCulture));
        }

        /// <summary>
        /// Sets the <see cref="Double"/> value of named item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T SetValueAsDouble<T>(this CollectionBase<T> source, string name, double value) where T: IBasePropertyItem, new()
        {
            return source.SetValue(name, value.ToString(CoreGlobals.DefaultCulture));
        }

        /// <summary>
        /// Sets the <see cref="bool"/> value of named item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T SetValue<T>(this CollectionBase<T> source, string name, bool value) where T: IPropertyItem, new()
        {
            // Stores true as "1" and false as "0" under BaseType.Boolean.
            return source.SetValue(name, BaseType.Boolean, Convert.ToString(Convert.ToInt32(value ? 1 : 0)));
        }

        /// <summary>
        /// Sets the <see cref="bool"/> value of named item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T SetValueAsBoolean<T>(this CollectionBase<T> source, string name, bool value) where T: IBasePropertyItem, new()
        {
            return source.SetValue(name, Convert.ToString(Convert.ToInt32(value ? 1 : 0)));
        }

        //
        // + AddOrSet

        /// <summary>
        /// Adds or sets the item.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="source"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void AddOrSet<T>(this CollectionBase<T> source, T item) where T : IBasePropertyItem, ICopyable<T>, new()
        {
            // Wraps the single item in an array to reuse the sequence overload.
            source.AddOrSet(new T[] { item });
        }

        /// <summary>
        /// Adds or sets items.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="source"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void AddOrSet<T>(this CollectionBase<T> source, IEnumerable<T> items) where T : IBasePropertyItem, ICopyable<T>, new()
        {
            foreach (var item in items)
            {
                // Items are matched by Name, one at a time. An input that repeats a name updates
                // the copy added for its first occurrence.
                var current = source.Find(item.Name);
                if (current == null)
                {
                    // The collection receives a fresh T filled through CopyFrom, never the
                    // caller's instance, so later changes to the input do not reach the
                    // collection.
                    current = new T();
                    current.CopyFrom(item);
                    source.Add(current);
                }
                else
                {
                    // An existing item is overwritten in place through CopyFrom, so its position
                    // does not change.
                    current.CopyFrom(item);
                }
            }
        }

        //
        // + InsertOrSet
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void InsertOrSet<T>(this CollectionBase<T> source, int index, T item) where T : IBasePropertyItem, ICopyable<T>, new()
        {
            source.InsertOrSet(index, new T[] { item });
        }

        //
        // + InsertOrSet
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void InsertOrSet<T>(this CollectionBase<T> source, int index, IEnumerable<T> items) where T : IBasePropertyItem, ICopyable<T>, new()
        {
            foreach (var item in items)
            {
                var current = source.Find(item.Name);
                if (current == null)
                {
                    current = new T();
                    current.CopyFrom(item);
                    // Only newly added items use an index slot, so they keep their input order.
                    // For example, with index 2 and inputs [X new, Y existing, Z new], X lands at
                    // 2 and Z at 3, while Y is updated where it already sits.
                    source.Insert(index++, current);
                }
                else
                {
                    current.CopyFrom(item);
                }
            }
        }

        //
        // + MergeItem

        /// <summary>
        /// Merges two items.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        /// <param name="source"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void MergeItem<T>(this CollectionBase<T> source, int index, T item) where T : IBasePropertyItem, ICopyable<T>
        {
            // Copies only when the item at index has the same name, ordinal and ignoring case;
            // otherwise nothing happens.
            if (string.Compare(source[index].Name, item.Name, StringComparison.OrdinalIgnoreCase) == 0)
            {
                source[index].CopyFrom(item);
            }
        }

        #endregion
        #region Collection Extensions

        //
        // Find
        //  +
        public static T Find<T>(this IEnumerable<T> source, int id) where T : IReadOnlyPropertyItem
        {
            // Searches by Id; excludeId does not apply to an Id search.
            return source.Find(id, FindByMethod.Id, int.MinValue);
        }

        public static T Find<T>(this IEnumerable<T> source, string name) where T : IReadOnlyBasePropertyItem
        {
            // Returns the first item whose name equals name, ordinally and ignoring case, or
            // default(T) when there is none.
            return source.FirstOrDefault(p => string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public static T Find<T>(this IEnumerable<T> source, object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) where T:IReadOnlyPropertyItem
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // The expression is converted on each comparison, so a non-numeric text raises
                    // the Convert.ToInt32 format error on the first item.
                    return source.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:
                    // Skips the item whose Id equals excludeId, so a caller can look for a
                    // different item with the same name. The comparison is culture-sensitive and
                    // honours ignoreCase.
                    return source.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Value:
                    return source.FirstOrDefault(p => string.Compare(p.Value, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                // Any other method is replaced by Id when Information.IsNumeric reports the
                // expression numeric, and by Name otherwise. For example, "42" becomes an Id
                // search for 42. The recursion ends because Id and Name both have their own cases.
                default:
                    // Safety
                    return source.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        //
        // GetName and GetId
        public static string GetName(this IEnumerable<IReadOnlyPropertyItem> source, int id)
        {
            var item = source.FirstOrDefault(p => p.Id == id);

            // Returns an empty string when no item has the id.
            return item != null ? item.Name : string.Empty;
        }

        public static int GetId(this IEnumerable<IReadOnlyPropertyItem> source, string name, bool ignoreCase = true)
        {
            var item = source.FirstOrDefault(p => string.Compare(p.Name, name, ignoreCase) == 0);

            // Returns 0 when no item matches the name.
            return item?.Id ?? 0;
        }

        public static int GetId(this IEnumerable<IReadOnlyPropertyItem> source, object expression, FindByMethod findBy, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    return source.FirstOrDefault(p => p.Id == Convert.ToInt32(expression))?.Id ?? 0;

                case FindByMethod.Name:
                    return source.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0)?.Id ?? 0;

                case FindByMethod.Value:
                    return source.FirstOrDefault(p => string.Compare(p.Value, Convert.ToString(expression), ignoreCase) == 0)?.Id ?? 0;

                default:
                    // Unlisted search methods return 0 without searching.
                    return 0;
            }
        }

        //
        // RemoveDuplicates
        public static void RemoveDuplicates<T>(this CollectionBase<T> source, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            // The distinct items are materialized first, because Distinct reads from source, which
            // is cleared on the next line.
            var distinct = source.Distinct(ignoreCase).ToArray();

            source.Clear();
            source.AddRange(distinct);
        }
        
        //
        // + RemoveLike
        public static void RemoveLike<T>(this CollectionBase<T> source, string pattern, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            // This and the other pattern removals pass the matching query from the filters above
            // to the collection's Remove.
            source.Remove(source.Like(pattern, ignoreCase));
        }

        //
        // + RemoveNotLike
        public static void RemoveNotLike<T>(this CollectionBase<T> source, string pattern, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            source.Remove(source.NotLike(pattern, ignoreCase));
        }

        //
        // + RemoveStartingWith
        public static void RemoveStartingWith<T>(this CollectionBase<T> source, string value, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            source.Remove(source.StartingWith(value, ignoreCase));
        }

        //
        // + RemoveNotStartingWith
        public static void RemoveNotStartingWith<T>(this CollectionBase<T> source, string value, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            source.Remove(source.NotStartingWith(value, ignoreCase));
        }

        //
        // + RemoveEndingWith
        public static void RemoveEndingWith<T>(this CollectionBase<T> source, string value, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            source.Remove(source.EndingWith(value, ignoreCase));
        }

        //
        // + RemoveNotEndingWith
        public static void RemoveNotEndingWith<T>(this CollectionBase<T> source, string value, bool ignoreCase = true) where T : IReadOnlyBasePropertyItem
        {
            source.Remove(source.NotEndingWith(value, ignoreCase));
        }
        
        //
        // + Remove
        public static void Remove<T>(this CollectionBase<T> source, BaseType type) where T : IReadOnlyPropertyItem
        {
            // Removes items of one type, of any type in a list, or whose type has every bit of an
            // attribute set, using the matching GetItems query.
            source.Remove(source.GetItems(type));
        }

        public static void Remove<T>(this CollectionBase<T> source, BaseType[] types) where T : IReadOnlyPropertyItem
        {
            source.Remove(source.GetItems(types));
        }

        public static void Remove<T>(this CollectionBase<T> source, BaseTypeAttribute attributes) where T : IReadOnlyPropertyItem
        {
            source.Remove(source.GetItems(attributes));
        }
        #endregion

        #region IReadOnlyId Extensions

        public static IEnumerable<int> GetIds(this IEnumerable<IReadOnlyId> source)
        {
            // Returns distinct ids. The uri form below compares uris ordinally and ignores case.
            return source.SelectDistinct(p => p.Id);
        }

        public static IEnumerable<string> GetUris(this IEnumerable<IReadOnlyUri> source)
        {
            return source.SelectDistinct(p => p.Uri, StringComparer.OrdinalIgnoreCase);
        }

        public static IEnumerable<T> GetItems<T>(this IEnumerable<T> source, IEnumerable<int> ids) where T: IReadOnlyId
        {
            // The id set is built once when the method is called, so each Contains check is a hash
            // lookup. The source is read lazily when the result is enumerated.
            HashSet<int> hs = new HashSet<int>(ids);

            return  source.Where(p => hs.Contains(p.Id));
        }

        public static IEnumerable<T> GetItems<T>(this IEnumerable<T> source, IEnumerable<string> uris) where T: IReadOnlyUri
        {
            HashSet<string> hs = new HashSet<string>(uris, StringComparer.OrdinalIgnoreCase);

            return source.Where(p => hs.Contains(p.Uri));
        }


        public static IEnumerable<string> GetUris<T>(this IEnumerable<T> source, IEnumerable<int> ids) where T : IReadOnlyId, IReadOnlyUri
        {
            HashSet<int> hs = new HashSet<int>(ids);

            // Keeps source order and does not remove duplicate uris.
            return source.Where(p => hs.Contains(p.Id)).Select(p => p.Uri);
        }
        
        public static IEnumerable<int> GetIds<T>(this IEnumerable<T> source, IEnumerable<string> uris) where T : IReadOnlyId, IReadOnlyUri
        {
            HashSet<string> hs = new HashSet<string>(uris, StringComparer.OrdinalIgnoreCase);

            return source.Where(p => hs.Contains(p.Uri)).Select(p => p.Id);
        }
        #endregion

        #region ICloneable<T> Extensions

        public static IEnumerable<T> Clone<T>(this IEnumerable<T> source) where T : ICloneable<T>
        {
            // The projection is lazy, so every enumeration calls Clone again and yields new
            // objects.
            return source.Select(p => p.Clone());
        }

        #endregion
        #region IId Extensions

        public static void ResetIds(this IEnumerable<IId> source)
        {
            // Sets the Id of every item to 0 through ForEach.
            source.ForEach(p => p.Id = 0);
        }

        #endregion

        #region IFindable<T> Extensions

        public static string GetDisplayName<T>(this IFindable<T> source, string code, string @default = "") where T : IMetaType
        {
            // The code and id overloads pass FindByMethod.Code or FindByMethod.Id to the general
            // overload.
            return GetDisplayName(source, code, FindByMethod.Code, @default);
        }
        public static string GetDisplayName<T>(this IFindable<T> source, int id, string @default = "") where T : IMetaType
        {
            return GetDisplayName(source, id, FindByMethod.Id, @default);
        }
        public static string GetDisplayName<T>(this IFindable<T> source, object expression, FindByMethod findBy, string @default = "") where T : IMetaType
        {
            // Returns the default both when no item is found and when the found item's DisplayName
            // is null.
            return source.Find(expression, findBy)?.DisplayName ?? @default;
        }
        #endregion

        #region IMetaType Extensions

        public static string GetDisplayName(this IMetaType type, string format = null, TextCasing nameCasing = TextCasing.NoChange, TextCasing codeCasing = TextCasing.NoChange)
        {
            // A null type gives an empty string; otherwise name and code are formatted by
            // BaseGlobals.GetDisplayName with the given casings.
            return type == null ? string.Empty : BaseGlobals.GetDisplayName(type.Name, type.Code, format, nameCasing, codeCasing);
        }

        #endregion
        #region IFindable<T> Extensions

        public static string GetName<T>(this IFindable<T> source, string code, string @default = "") where T : IMetaType
        {
            return GetName(source, code, FindByMethod.Code, @default);
        }
        public static string GetName<T>(this IFindable<T> source, int id, string @default = "") where T : IMetaType
        {
            return GetName(source, id, FindByMethod.Id, @default);
        }
        public static string GetName<T>(this IFindable<T> source, object expression, FindByMethod findBy, string @default = "") where T : IMetaType
        {
            return source.Find(expression, findBy)?.Name ?? @default;
        }

        public static string GetCode<T>(this IFindable<T> source, string name, string @default = "") where T : IMetaType
        {
            return GetCode(source, name, FindByMethod.Name, @default);
        }
        public static string GetCode<T>(this IFindable<T> source, int id, string @default = "") where T : IMetaType
        {
            return GetCode(source, id, FindByMethod.Id, @default);
        }
        public static string GetCode<T>(this IFindable<T> source, object expression, FindByMethod findBy, string @default = "") where T : IMetaType
        {
            return source.Find(expression, findBy)?.Code ?? @default;
        }

        public static int GetId<T>(this IFindable<T> source, string expression, int @default = 0) where T : IReadOnlyId
        {
            // Tries a Code match first and uses Name only when no item has that code. A code match
            // always wins, even one whose Id is 0.
            return source.Find(expression, FindByMethod.Code)?.Id ?? source.Find(expression, FindByMethod.Name)?.Id ?? @default;
        }

        public static int GetId<T>(this IFindable<T> source, object expression, FindByMethod findBy, int @default = 0) where T : IReadOnlyId
        {
            return source.Find(expression, findBy)?.Id ?? @default;
        }

        public static int GetIcon<T>(this IFindable<T> source, string code, int @default = 0) where T : TypeBase
        {
            var item = source.Find(code, FindByMethod.Code);

            // Returns the default only when no item is found; a found item returns its IconId,
            // whatever its value.
            return item == null ? @default : item.IconId;
        }

        public static int GetIcon<T>(this IFindable<T> source, int id, int @default = 0) where T : TypeBase
        {
            var item = source.Find(id, FindByMethod.Id);

            return item == null ? @default : item.IconId;
        }

        #endregion
        #region CollectionBase<T> Extensions

        public static void Remove<T>(this CollectionBase<T> source, IEnumerable<int> ids) where T : IReadOnlyId
        {
            foreach (int id in ids)
            {
                // Removes only the first item with each id, so an id shared by two items has to
                // appear twice in ids.
                source.Remove(source.FirstOrDefault(p => p.Id == id));
            }
        }

        public static void Remove<T>(this CollectionBase<T> source, IEnumerable<string> uris) where T : IReadOnlyUri
        {
            foreach (string uri in uris)
            {
                // Compares uris with ==, which is ordinal and case-sensitive, unlike GetItems by
                // uri, which ignores case.
                source.Remove(source.FirstOrDefault(p => p.Uri == uri));
            }
        }
        #endregion

        #region Serialization and date extension forms

        // Extension forms of the BaseGlobals and CoreGlobals helpers, for the data and API
        // classes that serialize themselves (this.ConvertToXml()) and store dates local.
        public static string ConvertToXml<T>(this T value) => BaseGlobals.ConvertToXml(value);

        public static string ConvertToJson<T>(this T value) => BaseGlobals.ConvertToJson(value);

        public static T ConvertFromXml<T>(this string xml) => BaseGlobals.ConvertFromXml<T>(xml);

        public static T ConvertFromJson<T>(this string json) => BaseGlobals.ConvertFromJson<T>(json);

        public static DateTime GetLocalDateTime(this DateTime value) => CoreGlobals.GetLocalDateTime(value);

        public static DateTime GetSerializableDateTime(this DateTime value) => CoreGlobals.GetSerializableDateTime(value);

        #endregion

        #region Uri extension forms

        // Extension forms of the UriBase helpers, as the callers use them on uri texts.
        public static string GetFragment(this string uri, int index) => UriBase.GetFragment(uri, index);

        public static string[] GetFragments(this string uri) => UriBase.GetFragments(uri);

        public static string GetParameter(this string uri, string key) => UriBase.GetParameter(uri, key);

        public static string ClearParameters(this string uri) => UriBase.ClearParameters(uri);

        public static IEnumerable<string> SplitUris(this string data) => UriBase.SplitUris(data);

        public static bool IsAliasUri(this string uri) => UriBase.IsAliasUri(uri);

        public static bool IsModelOrAliasUri(this string uri) => UriBase.IsModelOrAliasUri(uri);

        public static bool IsFormulaUri(this string uri) => UriBase.IsFormulaUri(uri);

        public static string SetParameter(this string uri, string key, string value) => UriBase.SetParameter(uri, key, value);

        public static IEnumerable<string> GetParameterKeys(this string uri) => UriBase.GetParameterKeys(uri);

        public static KeyValuePair<string, string>[] GetParameterKeyValues(this string uri) => UriBase.GetParameterKeyValues(uri);

        public static int GetParameterAsInteger(this string uri, string key) => UriBase.GetParameterAsInteger(uri, key);

        public static string ReplacePrefix(this string uri, string prefix) => UriBase.ReplacePrefix(uri, prefix);

        public static IEnumerable<string> ReplacePrefix(this IEnumerable<string> uris, string prefix) => UriBase.ReplacePrefix(uris, prefix);

        public static bool ContainsModelUris(this IEnumerable<string> uris, bool skipAlias = false) => UriBase.ContainsModelUris(uris, skipAlias);

        public static IEnumerable<string> GetModelUris(this IEnumerable<string> uris, bool skipAlias = false) => UriBase.GetModelUris(uris, skipAlias);

        #endregion

        #region Json extension forms

        /// <summary>
        /// Delegates to BaseGlobals and formats as indented JSON unless another JsonFormat is
        /// given.
        /// </summary>
        public static string FormatJson(this string json, JsonFormat format = JsonFormat.Indented) => BaseGlobals.FormatJson(json, format);

        public static DataTable ConvertJsonToTable(this string json, params string[] propertyNames) => BaseGlobals.ConvertJsonToTable(json, propertyNames);

        #endregion
    }
}
