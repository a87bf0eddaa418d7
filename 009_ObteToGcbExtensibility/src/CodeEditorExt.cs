using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;

using ActiproSoftware.SyntaxEditor;

using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    /// <summary> Code editor context. </summary>
    public class CodeEditorContextExt : CodeEditorContext
    {
        #region JavaRules

        /// <summary>
        /// Lazy cache shared by all editors. The check and the assignment are not synchronized, so
        /// concurrent first calls can each build a context.
        /// </summary>
        private static CodeEditorContextExt _JavaRules;

        /// <summary> JavaRules. </summary>
        public static CodeEditorContextExt JavaRules
        {
            // Getter
            get
            {
                // If it exists, return
                if ( _JavaRules != null )
                    return _JavaRules;

                // Creates the context
                _JavaRules = new CodeEditorContextExt();

                // Every failure while loading is swallowed, so a missing or broken assembly yields
                // a context without the JavaRules assembly or variables, and it is never retried.
                try
                {
                    // Gets the library path in the binary folder
                    string jrdll = Path.Combine( GdmGlobals.BinFolder, "ObteTo.Gcb.JavaRef.dll" );

                    // Check exists
                    if ( File.Exists( jrdll ) )
                    {
                        // Loads the assembly into reflect only sope
                        Assembly asm = Assembly.ReflectionOnlyLoadFrom( jrdll );

                        // Adds the assembly
                        _JavaRules.AddAssembly( "JavaRules", asm );

                        // Get the type
                        Type rulevars = asm.GetType( "com.lorvidex.rules.RuleVariables" );

                        // If it exists
                        if ( rulevars != null )
                        {
                            // Iterates all variables in enclosing type
                            foreach ( FieldInfo fi in rulevars.GetFields() )
                                _JavaRules.AddVariable( fi.Name, fi.FieldType.FullName, "JavaRules" );
                        }
                    }
                }
                catch
                {

                }


                // Returns the object
                return _JavaRules;
            }
        }

        /// <summary> Gets the default editor context. </summary>
        public static CodeEditorContextExt Default { get { return _Default; } }
        /// <summary>
        /// The Default instance is created once when the type initializes and is shared by every
        /// caller.
        /// </summary>
        static readonly CodeEditorContextExt _Default = new CodeEditorContextExt();


        
        #endregion
    }

    /// <summary>
    /// CodeEditor is an editing control that is connected to the host application. The editor
    /// instance must be initialized before use, done by calling the Initialize method.
    /// </summary>
    public partial class CodeEditorExt : CodeEditor, IAppExt, IApp, IGcbAPI, IGdmBaseAPI
    {
        /// <summary>
        /// Every host forwarding member reads this field, so they all throw until Initialize has
        /// run with a non-null ideApp.
        /// </summary>
        private IdeAppExt _IdeApp;
        /// <summary>
        /// Reset by Initialize, because the constructor context is replaced; a null context
        /// argument becomes a fresh CodeEditorContextExt.
        /// </summary>
        private CodeEditorContextExt _Context;
        #region Host

        /// <summary> Gets the permission of an URI.</summary>
        /// <param name="uri"> An URI field in a string format.</param>
        protected Permission GetPermission( string uri )
        {
            return PolicyControl.GetPermission( uri );
        }

        /// <summary> Gets ServerUri that provides server information.</summary>
        ServerUri IGdmBaseAPI.ServerUri { get { return ServerUri; } }

        /// <summary> Gets ServerUri that provides server information.</summary>
        protected ServerUri ServerUri { get { return _IdeApp.ServerUri; } }

        /// <summary> Gets the version. </summary>
        System.Version IGdmBaseAPI.VersionInfo { get { return VersionInfo; } }

        /// <summary> Gets the version. </summary>
        protected System.Version VersionInfo { get { return _IdeApp.VersionInfo; } }

        /// <summary>
        /// Here Connected means only that the editor was initialized, not that a live server
        /// connection exists.
        /// </summary>
        bool IAppExt.Connected { get { return Connected; } }
 
        /// <summary> Gets a value indicating whether the editor is initialized.</summary>
        protected bool Connected { get { return base.Initialized; } }

        /// <summary> Gives access to the server functions.</summary>
        GdmBaseActions IGdmBaseAPI.API { get { return API; } }

        /// <summary> Gives access to the server functions.</summary>
        protected new GdmBaseActions API { get { return _IdeApp.API; } }

        /// <summary> Gives access to the server functions.</summary>
        GcbActions IGcbAPI.API { get { return GcbAPI; } }

        /// <summary> Gives access to the server functions.</summary>
        protected new GcbActions GcbAPI { get { return _IdeApp.GcbAPI; } }

        /// <summary> Gets server information. </summary>
        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo { get { return ServerInfo; } }

        /// <summary> Gets server information. </summary>
        protected new ReadOnlyPropertyItems ServerInfo{ get { return _IdeApp.ServerInfo; } }

        /// <summary> Gets the license control. </summary>
        LicenseControl IGdmBaseAPI.LicenseControl { get { return LicenseControl; } }

        /// <summary> Gets the license control. </summary>
        protected new LicenseControl LicenseControl { get { return _IdeApp.LicenseControl; } }

        /// <summary> Gets the feature control. </summary>
        FeatureControl IGdmBaseAPI.FeatureControl { get { return FeatureControl; } }

        /// <summary> Gets the feature control. </summary> 
        protected new FeatureControl FeatureControl { get { return _IdeApp.FeatureControl; } }

        /// <summary> Gets the policy control. </summary>
        PolicyControl IGdmBaseAPI.PolicyControl { get { return PolicyControl; } }

        /// <summary> Gets the policy control. </summary>
        protected new PolicyControl PolicyControl { get { return _IdeApp.PolicyControl; }} 

        /// <summary> Gets the manager object. </summary>
        GcbManager IAppExt.Manager { get { return Manager; } }

        /// <summary> Gets the manager object. </summary>
        protected new GcbManager Manager { get { return _IdeApp.Manager; } }

        /// <summary> Gets the managed actions object. </summary>
        IManagedActions IAppExt.ManagedAPI { get { return ManagedAPI; } }

        /// <summary> Gets the managed actions object. </summary>
        protected new IManagedActions ManagedAPI { get { return _IdeApp.ManagedAPI; } }

        /// <summary> Gets the transform manager. </summary>
        TransformManager IAppExt.Transforms { get { return Transforms; } }

        /// <summary> Gets the transform manager. </summary>
        protected new TransformManager Transforms { get { return _IdeApp.Transforms; } }

        /// <summary> Gets the security manager. </summary>
        SecurityManager IAppExt.Security { get { return Security; } }

        /// <summary> Gets the security manager. </summary>
        protected new SecurityManager Security { get { return _IdeApp.Security; } }

        /// <summary> Gets the dialogs. </summary> 
        DialogsManager IAppExt.Dialogs { get { return Dialogs; } }

        /// <summary> Gets the dialogs. </summary> 
        protected new DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }

        #endregion
        /// <summary> Gets the context. </summary>
        [System.ComponentModel.Browsable( false )]
        public new CodeEditorContextExt Context { get { return _Context; } }

        /// <summary> Initializes the script with a standard context. </summary>
        public new void Initialize( IdeAppExt ideApp )
        {
            // Calls standard initialize method
            this.Initialize( ideApp, new CodeEditorContextExt() );
        }

        /// <summary> Initializes the formula editor control. </summary>
        /// <param name="context"> Editor context. </param>
        public new void Initialize( IdeAppExt ideApp, CodeEditorContextExt context )
        {
            // Return if already initialized or if connection is null
            if ( base.Initialized || ideApp == null )
                return;

            // Set value of the _IdeApp field
            this._IdeApp = ideApp;

            // Sets value of the _Context field
            this._Context = context ?? new CodeEditorContextExt();

            // Calls the base initialize method
            base.Initialize( ideApp, this._Context );

            // Sets the language
            base.Document.Language = this.Context.Language;

            // If context has quick replaces
            if ( this.Context.HasQuickReplaces )
                base.SyntaxEditor.AutoReplace.AddRange( this.Context.QuickReplaces.Values.ToArray() );
        }

        ///<summary> Handles the Load event of the CodeEditorExt control.</summary>
        ///<param name="sender">The source of the event.</param>
        ///<param name="e">The <see cref="System.EventArgs" /> instance containing the event data. </param>
        private void CodeEditorExt_Load( object sender, EventArgs e )
        {
            // Adds GlbRes images
            GlobalResources.AddGlbResImages( base.SyntaxEditor.IntelliPrompt.MemberList.ImageList, new string[] { "1730", "1401",
                "1740", "1404", "1262" }, ImageSize.Size16x16 );
        }

        /// <summary> Default constructor. </summary>
        public CodeEditorExt() : base( new CodeEditorContextExt() )
        {
            // The context passed to the base constructor is read back through base.Context, so
            // _Context is set even before Initialize runs.
            InitializeComponent();

            // Sets value of the _Context
            _Context = base.Context as CodeEditorContextExt;
        }
    }
}
