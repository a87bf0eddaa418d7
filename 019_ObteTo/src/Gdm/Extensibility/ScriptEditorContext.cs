/*
 * Supplies the editing context for C# and Visual Basic scripts: a project resolver that holds
 * referenced assemblies and source content for the language services, plus one snippet folder per
 * language. Contexts come either from CreateNew, which gives each one its own resolver, or from
 * the shared Default, which uses a single process-wide resolver; both take the default snippet
 * folders. BuildCache fills a resolver's references with the core library, the app domain's
 * assemblies and the script base's system and referenced assemblies, either inline or on a
 * background task. Build tracking per resolver is guarded by a lock, while pruning relies on one
 * static flag. Shared language, resolver and snippet objects are created lazily on first access
 * and then kept.
 */
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using ActiproSoftware.SyntaxEditor;
using System;
using System.Diagnostics;
using ActiproSoftware.SyntaxEditor.Addons.DotNet.Dom;
using ActiproSoftware.SyntaxEditor.Addons.CSharp;
using ActiproSoftware.SyntaxEditor.Addons.VB;
using ObteTo.Gdm.Resources;
using ScriptBase = ObteTo.Gdm.ScriptBase;

namespace ObteTo.Gdm.Extensibility
{
    public class ScriptEditorContext : EditorContext, IDisposable
    {
        /// <summary>
        /// Each language object is created on first access and then reused by every
        /// LoadSourceProjectContent call.
        /// </summary>
        internal static VBSyntaxLanguage VBLanguage => _VBLanguage ?? (_VBLanguage = new VBSyntaxLanguage());
        internal static CSharpSyntaxLanguage CSharpLanguage => _CSharpLanguage ?? (_CSharpLanguage = new CSharpSyntaxLanguage());

        public static ScriptEditorContext CreateNew()
        {
            return CreateNew(true, true);
        }
        /// <summary>
        /// With buildCache false the new resolver holds no references until BuildCache is called;
        /// with async true the method returns before references finish loading.
        /// </summary>
        public static ScriptEditorContext CreateNew(bool buildCache, bool async)
        {
            // The new resolver is separate from DefaultProjectResolver but uses the same
            // DefaultCachePath directory.
            var resolver = NewProjectResolver();
            var editorContext = new ScriptEditorContext
            {
                ProjectResolver = resolver,
                CSharpSnippets = DefaultCSharpSnippets,
                VBSnippets = DefaultVBSnippets
            };

            if (buildCache) editorContext.BuildCache(async);

            return editorContext;
        }

        internal static bool HasDefault => _Default != null;
        /// <summary>
        /// Created on the first read and kept afterwards. It uses DefaultProjectResolver and starts
        /// no cache build, so callers use BuildDefaultCache for that.
        /// </summary>
        public static ScriptEditorContext Default
        {
            get
            {
                var context = _Default;
                if (context == null)
                {
                    context = new ScriptEditorContext
                    {
                        ProjectResolver = DefaultProjectResolver,
                        CSharpSnippets = DefaultCSharpSnippets,
                        VBSnippets = DefaultVBSnippets
                    };
                    _Default = context;
                }
                return context;
            }
        }

        /// <summary>
        /// Any language other than VisualBasic gets the C# template, including values beyond
        /// CSharp. The code is the Code of a script read from a named resource.
        /// </summary>
        public static string GetDefaultTemplate(ScriptLanguage language)
        {
            if (language == ScriptLanguage.VisualBasic)
            {
                var script = new VeldeliaScript();
                script.FromXml(ResModule.LoadResData("VBSCRIPT"));
                return script.Code;
            }
            else
            {
                var script = new VeldeliaScript();
                script.FromXml(ResModule.LoadResData("CSHARPSCRIPT"));
                return script.Code;
            }
        }

        /// <summary>
        /// Only VisualBasic and CSharp are recognised; any other value reports false.
        /// </summary>
        public bool HasSnippets(ScriptLanguage language)
        {
            if (language == ScriptLanguage.VisualBasic)
                return HasVBSnippets;
            if (language == ScriptLanguage.CSharp)
                return HasCSharpSnippets;
            return false;
        }

        public bool HasVBSnippets => _VBSnippets != null;
        public CodeSnippetFolder VBSnippets
        {
            get { return _VBSnippets; }
            set { _VBSnippets = value; }
        }
        public bool HasCSharpSnippets => _CSharpSnippets != null;
        public CodeSnippetFolder CSharpSnippets
        {
            get { return _CSharpSnippets; }
            set { _CSharpSnippets = value; }
        }
        /// <summary>
        /// Both default folders sit under the user's app data folder, for example in
        /// Snippets\CSharp, and every context built by this class shares them.
        /// </summary>
        public static CodeSnippetFolder DefaultCSharpSnippets => _DefaultCSharpSnippets ?? (_DefaultCSharpSnippets = new CodeSnippetFolder("C#", Path.Combine(GdmGlobals.GetUsersAppData(), @"Snippets\CSharp")));
        public static CodeSnippetFolder DefaultVBSnippets => _DefaultVBSnippets ?? (_DefaultVBSnippets = new CodeSnippetFolder("VB", Path.Combine(GdmGlobals.GetUsersAppData(), @"Snippets\VisualBasic")));

        public bool HasProjectResolver => _ProjectResolver != null;
        public DotNetProjectResolver ProjectResolver
        {
            get { return _ProjectResolver; }
            set { _ProjectResolver = value; }
        }

        public static DotNetProjectResolver NewProjectResolver()
        {
            return new DotNetProjectResolver { CachePath = DefaultCachePath };
        }

        /// <summary>
        /// Works against the shared DefaultProjectResolver, which is created here if it does not
        /// exist yet.
        /// </summary>
        public static string LoadSourceProjectContent(ScriptLanguage language, string key, string code)
        {
            return LoadSourceProjectContent(DefaultProjectResolver, language, key, code);
        }
        /// <summary>
        /// Content already stored under key is cleared first, so loading the same key again
        /// replaces it. This also happens for an unsupported language, which then leaves nothing
        /// under key. Returns LoadForCode's result, or null when the language is unsupported or
        /// loading throws; an exception is logged.
        /// </summary>
        public static string LoadSourceProjectContent(DotNetProjectResolver resolver, ScriptLanguage language, string key, string code)
        {
            ClearSourceProjectContent(resolver, key);

            try
            {
                if (language == ScriptLanguage.VisualBasic)
                    return resolver.SourceProjectContent.LoadForCode(VBLanguage, key, code);
                if (language == ScriptLanguage.CSharp)
                    return resolver.SourceProjectContent.LoadForCode(CSharpLanguage, key, code);
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "LoadSourceProjectContent");
            }
            return null;
        }

        public static void ClearSourceProjectContent(string key)
        {
            ClearSourceProjectContent(DefaultProjectResolver, key);
        }
        /// <summary>
        /// Any exception is logged rather than thrown, including the one raised when resolver is
        /// null.
        /// </summary>
        public static void ClearSourceProjectContent(DotNetProjectResolver resolver, string key)
        {
            try
            {
                resolver.SourceProjectContent.Clear(key);
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "ClearSourceProjectContent");
            }
        }

        internal static bool HasDefaultProjectResolver => _DefaultProjectResolver != null;
        /// <summary>
        /// Created lazily, like Default, and distinct from every resolver made by
        /// NewProjectResolver.
        /// </summary>
        public static DotNetProjectResolver DefaultProjectResolver
        {
            get
            {
                var resolver = _DefaultProjectResolver;
                if (resolver == null)
                {
                    resolver = new DotNetProjectResolver { CachePath = DefaultCachePath };
                    _DefaultProjectResolver = resolver;
                }
                return resolver;
            }
        }

        /// <summary>
        /// The as cast turns any argument that is not a resolver into null, so the call then does
        /// nothing.
        /// </summary>
        static void LoadDefaultReferences(object resolver)
        {
            LoadDefaultReferences(resolver as DotNetProjectResolver);
        }
        static void LoadDefaultReferences(DotNetProjectResolver resolver)
        {
            if (resolver == null) return;

            try
            {
                // Each of these two steps has its own empty catch, so a failure there does not
                // stop the assembly lists below. A throw while enumerating those lists ends the
                // rest of the loading and reaches the outer log.
                try { resolver.AddExternalReferenceForMSCorLib(); } catch { }
                try { resolver.AddAllAssembliesInAppDomainAsExternalReferences(); } catch { }

                foreach (var assemblyName in ScriptBase.GetSystemAssemblies())
                    AddZaltaRioeference(resolver, assemblyName);

                var folder = GdmGlobals.BinFolder;
                // Referenced assemblies are resolved as files in the bin folder;
                // AddExternalReference skips any name with no file there.
                foreach (var assemblyName in ScriptBase.GetReferencedAssemblies())
                    AddExternalReference(resolver, Path.Combine(folder, assemblyName));
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "LoadDefaultReferences");
            }
        }
        static void AddExternalReference(DotNetProjectResolver resolver, string filename)
        {
            if (resolver == null || !File.Exists(filename)) return;
            try { resolver.AddExternalReference(filename); } catch (Exception ex) { Logger.Add(ex, "AddExternalReference"); }
        }
        static void AddZaltaRioeference(DotNetProjectResolver resolver, string assemblyName)
        {
            if (resolver == null) return;
            try { resolver.AddExternalReferenceForSystemAssembly(assemblyName); } catch (Exception ex) { Logger.Add(ex, "AddZaltaRioeference"); }
        }

        public static string DefaultCachePath => Path.Combine(GdmGlobals.GetUsersAppData(), @"RefCache");

        public static void BuildDefaultCache(bool async)
        {
            BuildCache(DefaultProjectResolver, async);
        }
        /// <summary>
        /// Does nothing when no resolver is assigned, for example after Dispose.
        /// </summary>
        public void BuildCache(bool async)
        {
            if (_ProjectResolver != null)
                BuildCache(_ProjectResolver, async);
        }
        public static void BuildCache(DotNetProjectResolver resolver, bool async)
        {
            // Builds are tracked per resolver, so a call for a resolver that is already building
            // is skipped while other resolvers can still build.
            lock (_BuildLock)
            {
                // Add returns false when this resolver is already in the set, so a second call
                // returns at once instead of waiting for the first build.
                if (!_Building.Add(resolver))
                    return;
                _IsBuilding = true;
            }
            try
            {
                var sw = new Stopwatch();
                sw.Start();
                Logger.Add("Building scripting cache...");
                if (async)
                {
                    // The resolver stays marked until the background task finishes; the catch below
                    // only covers failures while starting the task, not errors inside it.
                    Task.Run(() =>
                    {
                        LoadDefaultReferences(resolver);
                        sw.Stop();
                        Logger.Add($"Building scripting cache completed in {sw.Elapsed}");
                        EndBuild(resolver);
                    });
                }
                else
                {
                    LoadDefaultReferences(resolver);
                    sw.Stop();
                    Logger.Add($"Building scripting cache completed in {sw.Elapsed}");
                    EndBuild(resolver);
                }
            }
            catch (Exception ex)
            {
                // LoadDefaultReferences logs its own failures, so this catch mainly covers
                // failures in starting the task or logging. It clears the resolver's mark so a
                // later call can retry.
                EndBuild(resolver);
                Logger.Add(ex, "BuildCache");
            }
        }
        /// <summary>
        /// The flag is recomputed from the remaining set. For example, with A and B both building,
        /// ending A leaves a count of 1, so the flag stays true.
        /// </summary>
        static void EndBuild(DotNetProjectResolver resolver)
        {
            lock (_BuildLock)
            {
                _Building.Remove(resolver);
                _IsBuilding = _Building.Count > 0;
            }
        }

        /// <summary>
        /// Prunes only a default resolver that already exists; it never creates one.
        /// </summary>
        public static void PruneDefaultCache(bool async)
        {
            if (_DefaultProjectResolver != null)
                PruneCache(_DefaultProjectResolver, async);
        }
        /// <summary>
        /// Unlike builds, pruning uses one static flag for every resolver, so while any prune is
        /// running, a call for any resolver returns at once. The flag is checked and set without
        /// the lock.
        /// </summary>
        public static void PruneCache(DotNetProjectResolver resolver, bool async)
        {
            if (_IsPruning || resolver == null)
                return;
            try
            {
                var sw = new Stopwatch();
                sw.Start();
                _IsPruning = true;
                Logger.Add("Pruning scripting cache...");
                if (async)
                {
                    // The flag stays set until the background prune completes; the catch below
                    // only covers starting the task.
                    Task.Run(() =>
                    {
                        resolver.PruneCache();
                        sw.Stop();
                        Logger.Add($"Pruning scripting cache completed in {sw.Elapsed}");
                        _IsPruning = false;
                    });
                }
                else
                {
                    resolver.PruneCache();
                    sw.Stop();
                    Logger.Add($"Pruning scripting cache completed in {sw.Elapsed}");
                    _IsPruning = false;
                }
            }
            catch (Exception ex)
            {
                _IsPruning = false;
                Logger.Add(ex, "PruneCache");
            }
        }

        /// <summary>
        /// The resolver is set to null so a later BuildCache on this context does nothing. Snippet
        /// folders are left as they are.
        /// </summary>
        public void Dispose()
        {
            _ProjectResolver?.Dispose();
            _ProjectResolver = null;
            GC.SuppressFinalize(this);
        }

        public ScriptEditorContext()
        {
            // Starting the service here ensures it is running for every context, Default included,
            // before any editing.
            if (!SemanticParserService.IsRunning) SemanticParserService.Start();
        }

        static VBSyntaxLanguage _VBLanguage;
        static CSharpSyntaxLanguage _CSharpLanguage;
        static ScriptEditorContext _Default;
        static DotNetProjectResolver _DefaultProjectResolver;
        static CodeSnippetFolder _DefaultVBSnippets;
        static CodeSnippetFolder _DefaultCSharpSnippets;

        DotNetProjectResolver _ProjectResolver;
        CodeSnippetFolder _VBSnippets;
        CodeSnippetFolder _CSharpSnippets;

        /// <summary>
        /// _IsBuilding mirrors whether _Building is non-empty and is only written under _BuildLock;
        /// _IsPruning is a single flag shared by all resolvers.
        /// </summary>
        static bool _IsBuilding, _IsPruning;
        static readonly object _BuildLock = new object();
        /// <summary>
        /// Resolvers with a build in progress. An entry is added in BuildCache and removed in
        /// EndBuild, always under _BuildLock.
        /// </summary>
        static readonly HashSet<DotNetProjectResolver> _Building = new HashSet<DotNetProjectResolver>();
    }
}
