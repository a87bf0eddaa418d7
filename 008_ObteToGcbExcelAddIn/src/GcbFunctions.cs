/*
 * Exposes a set of worksheet functions to Excel and implements them as static methods that mostly
 * forward their arguments to Excel's RTD worksheet function under one server id, choosing a topic
 * string such as "data", "property" or "readsave". InitializeComponent builds the function
 * category and the function and parameter descriptors and links them. Each function finds the
 * Excel application through the current module instance, or through MyApp.ExcelApp when there is
 * none. GcbReadSave also connects once and subscribes each uri. It then stores the uris and tenors
 * under the calling cell's address in MyApp.RtdDatas before making the RTD call, so the stored
 * lists and the RTD topic share one key.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObroVik.MSO;
using ObteTo.Gdm.Base;
using Microsoft.Office.Core;
using ObteTo.Gdm;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.UI;

#endregion

namespace ObteTo.Gcb.ExcelAddIn
{
    // NOTE! The Guid attribute value below is unique for each add-in class. Never use xGuidGen.exe to generate guids for your components.
    [ComVisible(true)]
    [Guid("A4751FF0-CCCD-4AF1-ABED-F22993288342")]
    public class GcbFunctions : ADXXLLModule
    {
        #region Constructor and destructor

        public GcbFunctions()
        {
            // The container and every descriptor are created here, so this must run before
            // GetContainer or any descriptor is used.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose; the base class is still
            // disposed in both cases.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;

        public override IContainer GetContainer()
        {
            // Creates a container only if none exists yet; after construction the one from
            // InitializeComponent is returned.
            return this.components ?? (this.components = new Container());
        }
        private OBDELIXExcelFunctionCategory Functions;

        private OBDELIXExcelFunctionDescriptor FuncReadCurve;

        private OBDELIXExcelParameterDescriptor paramUri;

        private OBDELIXExcelParameterDescriptor paramColumn;

        private OBDELIXExcelParameterDescriptor paramIndex;

        private OBDELIXExcelFunctionDescriptor FuncLiveCurve;

        private OBDELIXExcelParameterDescriptor paramLiveuri;

        private OBDELIXExcelFunctionDescriptor FuncGcbReadProperty;

        private OBDELIXExcelParameterDescriptor paramCurveUri;

        private OBDELIXExcelParameterDescriptor paramProperty;

        private OBDELIXExcelFunctionDescriptor GcbReadSave;

        private OBDELIXExcelParameterDescriptor uris;

        private OBDELIXExcelParameterDescriptor tenors;

        private OBDELIXExcelFunctionDescriptor Gcbproduct;

        private OBDELIXExcelParameterDescriptor ProductCriteria;

        private OBDELIXExcelFunctionDescriptor GcbTenors;

        private OBDELIXExcelParameterDescriptor isRelativeTenor;

        private OBDELIXExcelParameterDescriptor isMultiple;
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Parameter descriptors are added in the same order as the parameters of the matching
        /// static method, for example uri, column, index for GcbReadCurveData.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.Functions = new OBDELIXExcelFunctionCategory(this.components);
            this.FuncReadCurve = new OBDELIXExcelFunctionDescriptor(this.components);
            this.paramUri = new OBDELIXExcelParameterDescriptor(this.components);
            this.paramColumn = new OBDELIXExcelParameterDescriptor(this.components);
            this.paramIndex = new OBDELIXExcelParameterDescriptor(this.components);
            this.FuncLiveCurve = new OBDELIXExcelFunctionDescriptor(this.components);
            this.paramLiveuri = new OBDELIXExcelParameterDescriptor(this.components);
            this.FuncGcbReadProperty = new OBDELIXExcelFunctionDescriptor(this.components);
            this.paramCurveUri = new OBDELIXExcelParameterDescriptor(this.components);
            this.paramProperty = new OBDELIXExcelParameterDescriptor(this.components);
            this.GcbReadSave = new OBDELIXExcelFunctionDescriptor(this.components);
            this.uris = new OBDELIXExcelParameterDescriptor(this.components);
            this.tenors = new OBDELIXExcelParameterDescriptor(this.components);
            this.Gcbproduct = new OBDELIXExcelFunctionDescriptor(this.components);
            this.ProductCriteria = new OBDELIXExcelParameterDescriptor(this.components);
            this.GcbTenors = new OBDELIXExcelFunctionDescriptor(this.components);
            this.isRelativeTenor = new OBDELIXExcelParameterDescriptor(this.components);
            this.isMultiple = new OBDELIXExcelParameterDescriptor(this.components);
            //
            // Functions
            //
            this.Functions.CategoryName = "Veldelia CurveBuilder Functions";
            this.Functions.FunctionDescriptors.Add(this.FuncReadCurve);
            this.Functions.FunctionDescriptors.Add(this.FuncLiveCurve);
            this.Functions.FunctionDescriptors.Add(this.FuncGcbReadProperty);
            this.Functions.FunctionDescriptors.Add(this.GcbReadSave);
            this.Functions.FunctionDescriptors.Add(this.Gcbproduct);
            this.Functions.FunctionDescriptors.Add(this.GcbTenors);
            //
            // FuncReadCurve
            //
            this.FuncReadCurve.Description = "Reads Curve data";
            this.FuncReadCurve.FunctionName = "GcbReadCurveData";
            this.FuncReadCurve.ParameterDescriptors.Add(this.paramUri);
            this.FuncReadCurve.ParameterDescriptors.Add(this.paramColumn);
            this.FuncReadCurve.ParameterDescriptors.Add(this.paramIndex);
            //
            // paramUri
            //
            this.paramUri.ParameterName = "uri";
            //
            // paramColumn
            //
            this.paramColumn.ParameterName = "column";
            //
            // paramIndex
            //
            this.paramIndex.ParameterName = "index";
            //
            // FuncLiveCurve
            //
            this.FuncLiveCurve.FunctionName = "GcbLiveCurve";
            this.FuncLiveCurve.ParameterDescriptors.Add(this.paramLiveuri);
            //
            // paramLiveuri
            //
            this.paramLiveuri.ParameterName = "uri";
            //
            // FuncGcbReadProperty
            //
            this.FuncGcbReadProperty.Description = "Reads Curve property";
            this.FuncGcbReadProperty.FunctionName = "GcbReadCurveProperty";
            this.FuncGcbReadProperty.ParameterDescriptors.Add(this.paramCurveUri);
            this.FuncGcbReadProperty.ParameterDescriptors.Add(this.paramProperty);
            //
            // paramCurveUri
            //
            this.paramCurveUri.ParameterName = "uri";
            //
            // paramProperty
            //
            this.paramProperty.ParameterName = "property";
            //
            // GcbReadSave
            //
            this.GcbReadSave.FunctionName = "GcbReadSave";
            this.GcbReadSave.ParameterDescriptors.Add(this.uris);
            this.GcbReadSave.ParameterDescriptors.Add(this.tenors);
            //
            // uris
            //
            this.uris.ParameterName = "uris";
            //
            // tenors
            //
            this.tenors.ParameterName = "tenors";
            //
            // Gcbproduct
            //
            this.Gcbproduct.FunctionName = "GcbProduct";
            this.Gcbproduct.IsHidden = true;
            this.Gcbproduct.ParameterDescriptors.Add(this.ProductCriteria);
            //
            // ProductCriteria
            //
            this.ProductCriteria.Description = "Criteria for fetching products";
            this.ProductCriteria.ParameterName = "productCriteria";
            //
            // GcbTenors
            //
            this.GcbTenors.FunctionName = "GcbTenors";
            this.GcbTenors.ParameterDescriptors.Add(this.isRelativeTenor);
            this.GcbTenors.ParameterDescriptors.Add(this.isMultiple);
            //
            // isRelativeTenor
            //
            this.isRelativeTenor.ParameterName = "isRelativeTenor";
            //
            // isMultiple
            //
            this.isMultiple.ParameterName = "isMultiple";
            //
            // GcbFunctions
            //
            this.AddinName = "GcbFunctions";
        }

        #endregion

        internal static class XLLContainer
        {
            /// <summary>
            /// Yields null when the current module instance is not a GcbFunctions.
            /// </summary>
            internal static GcbFunctions Module
            {
                get { return ADXXLLModule.CurrentInstance as GcbFunctions; }
            }
            public static object GcbReadCurveData(object uri, object column, object index)
            {
                Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Volatile, false);
                // Calls Volatile with false first, then passes the three arguments on unchanged.
                return GcbReadCurveDataImpl(uri,column,index);
            }

            public static object GcbLiveCurve(object uri, object columns)
            {
                Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Volatile, false);
                // Returns the uri unchanged only while the first control of the "Standard" command
                // bar is enabled; otherwise the cell gets null.
                if (((_CommandBars)(GcbFunctions.CurrentInstance?.ExcelApp ?? MyApp.ExcelApp).CommandBars)["Standard"].Controls[1].Enabled)
                {
                    return uri;
                }

                return null;
            }

            public static object GcbReadCurveProperty(object uri, object property)
            {
                Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Volatile, false);
                // Uses the "property" topic, with the uri and the property name as the extra topic
                // strings.
                return (GcbFunctions.CurrentInstance?.ExcelApp ?? MyApp.ExcelApp).WorksheetFunction.RTD("ObteTo.Gcb.ExcelAddIn.RTDServerModule", "", "property", uri, property);
            }

            public static string GcbProduct(string productCriteria)
            {
                // Returns a fixed string whatever the criteria are.
                return "Product://";
            }

            public static string GcbTenors(bool isRelativeTenor,bool isMultiple)
            {
                // Returns a fixed string regardless of both flags.
                return "Tenors";
            }

            public static object GcbReadSave(object uris,object tenors)
            {
                Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Volatile, false);
                var excelApp = GcbFunctions.CurrentInstance?.ExcelApp ?? MyApp.ExcelApp;
                // The static flag is cleared after the first attempt, so a later call made while
                // disconnected does not try to connect again.
                if (!MyApp.Connected && _IsFirstConnection)
                {
                    MyApp.Connect();
                    _IsFirstConnection = false;
                }

                // The caller is only an OBDELIXExcelRef when the function is evaluated in a cell;
                // otherwise null is returned and nothing is subscribed.
                var reference = Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Caller) as OBDELIXExcelRef;

                if (reference == null)
                    return null;
                
                // The caller's A1 address is the key, so re-evaluating the same cell replaces its
                // earlier entry rather than adding a second one.
                var uniqueId = reference.ConvertToA1Style();

                if (!MyApp.Connected)
                    return excelApp.WorksheetFunction.RTD("ObteTo.Gcb.ExcelAddIn.RTDServerModule","","readsave",uniqueId);

                var uriValues = new StringCollection();
                var tenorValues = new StringCollection();

                // A single string gives one uri. For a range, foreach walks the 2D array row by
                // row, so a 2x2 range A,B;C,D yields A, B, C, D. Any other argument type leaves
                // the list empty.
                if (uris is string)
                {
                    MyApp.IdeApp.Subscribe(uris.ToString());
                    uriValues.Add(uris.ToString());
                }
               
                else if (uris is object[,] range)
                {
                    foreach (object uri in range)
                    {
                        MyApp.IdeApp.Subscribe(uri.ToString());
                        uriValues.Add(uri.ToString());
                    }
                }

                
                // Tenors are collected the same way as uris but are not subscribed.
                if (tenors is string)
                {
                    tenorValues.Add(tenors.ToString());
                }

                else if (tenors is object[,] range1)
                {
                    foreach (object tenor in range1)
                    {
                        tenorValues.Add(tenor.ToString());
                    }
                }

                // Keeps exactly one ExcelData per calling cell, overwriting the entry when the key
                // already exists.
                if (MyApp.RtdDatas.ContainsKey(uniqueId))
                {
                    MyApp.RtdDatas[uniqueId] = new ExcelData(uriValues, tenorValues);
                }

                else
                {
                    MyApp.RtdDatas.Add(uniqueId, new ExcelData(uriValues, tenorValues));
                }

                // Only the cell key goes to RTD; the uri and tenor lists are found through
                // MyApp.RtdDatas under that same key.
                return excelApp.WorksheetFunction.RTD("ObteTo.Gcb.ExcelAddIn.RTDServerModule","","readsave",uniqueId);
            }
        }

        /// <summary>
        /// Static, so every instance and every call shares this one-time connection attempt.
        /// </summary>
        private static bool _IsFirstConnection = true;

        #region Utility Methods
        
        public Microsoft.Office.Interop.Excel._Application ExcelApp
        {
            get
            {
                // Reads the host through CurrentInstance rather than this instance.
                return CurrentInstance.HostApplication as Microsoft.Office.Interop.Excel._Application;
            }
        }
        public static GcbFunctions CurrentInstance
        {
            get
            {
                return ADXXLLModule.CurrentInstance as GcbFunctions;
            }
        }

        [ComRegisterFunction]
        public static void RegisterXLL(Type t)
        {
            // Runs when the assembly is registered for COM.
            RegisterXLLInternal(t);
        }

        [ComUnregisterFunction]
        public static void UnregisterXLL(Type t)
        {
            // Runs when the assembly is unregistered from COM.
            UnregisterXLLInternal(t);
        }

        internal static object GcbReadCurveDataImpl(object uri, object column, object index)
        {
            // Uses the "data" topic and passes uri, column and index as the remaining topic
            // values.
            return (CurrentInstance?.ExcelApp ?? MyApp.ExcelApp).WorksheetFunction.RTD(
                "ObteTo.Gcb.ExcelAddIn.RTDServerModule", "", 
                "data",uri, column, index);

        }

        private static StringCollection GetUris(object[,] range)
        {
            var uris = new StringCollection();

            // Flattens the range row by row into strings, using ToString on each cell.
            foreach (object cell in range)
            {
                uris.Add(cell.ToString());
            }

            return uris;
        }
        #endregion
    }
}
