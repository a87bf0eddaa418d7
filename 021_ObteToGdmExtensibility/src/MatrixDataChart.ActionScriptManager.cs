/*
 * Keeps a list of action scripts that are read from a per-application file store, and registers an
 * import/export handler for that store. The constructor creates the store, registers the handler,
 * then loads the scripts unless group policy disables action scripts. RebuildActions parses each
 * stored file as XML and loads its assembly. It replaces the list only after every file has been
 * tried, then raises a Cataloged event.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel.Design;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.WebSockets;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Extensibility
{
	public partial class MatrixDataChart : UserControl, IAppExt
		, IDataChartExt, IPersistence
	{
		internal partial class ActionScriptManager : ActionScripts<ActionScript>
        {
			private void Remove(string name)
            {
				Remove(Find(name));
            }

			public void RebuildActions()
			{
				// The busy flag stays set while the Cataloged event is raised, so a handler that
				// calls this again during a rebuild gets an immediate return.
				if (GroupPolicies.DisableActionScripts || _IsBusy) return;

				_IsBusy = true;

				using (new WaitCursor())
				{
					if (_Store.HasAccess && _Store.HasFiles)
					{
						var scs = new List<ActionScript>(10);

						foreach (var name in _Store.GetFileNames())
						{
							// A file that fails to parse or load is skipped without notice, so one
							// bad script does not stop the others from loading.
							try
							{
								var item = new ActionScript();
								item.FromXml(_Store.ReadText(name));
								item.LoadAssembly();
								scs.Add(item);
							}
							catch { }
						}

						// The list is swapped only here, so when the store has no access or no
						// files, the previous list stays as it was.
						InnerList.Clear(); InnerList.AddRange(scs);
						RaiseOnActionScript(new ActionScriptEventArgs<ActionScript>(ExecutionMethod.Cataloged));
					}
				}

				_IsBusy = false;
			}

			public void Initialize(IdeAppExt ideApp)
            {
				// Only the first call with a non-null app takes effect, and later calls are
				// ignored.
				if (_Initialized || ideApp == null) return;

				_IdeApp = ideApp;
				_Initialized = true;
            }

            public bool HasAccess { get { return _Store.HasAccess; } }

			#region Import-Export Handler
			sealed class ActionScriptImportExportHandler : ImportExportStoreHandler
			{
				public override Type Type
				{
					get { return typeof(ActionScriptManager); }
				}

				public override string Name
				{
					get { return "MatrixActionScript"; }
				}

				public override string DisplayName
				{
					get { return "Matrix ActionScripts"; }
				}

				public override int ListIcon
				{
					get { return 1215; }
				}

				public override int ItemIcon
				{
					get { return 1216; }
				}

				public override string KeyName
				{
					get { return "name"; }
				}

				public override string ItemName
				{
					get { return "matrixactionscript"; }
				}

				public override string ListName
				{
					get { return "matrixactionscripts"; }
				}

				public override string Uri
				{
					get { return "actionscript://matrix/*"; }
				}

				public override string GetUri(params string[] fragments)
				{
					// Only the first fragment is used, so callers must pass at least one.
					return UriBase.GetUri("actionscript", "matrix", fragments[0]);
				}

				public ActionScriptImportExportHandler(StoreBase store)
					: base(store)
				{
				}
			}
			#endregion

			public ActionScriptManager()
            {
				_Store = new StoreBase(AppInfo.Acronym + "\\MatrixActionScripts");
				ImportExportHandler.AddHandler(new ActionScriptImportExportHandler(_Store));
				if (!GroupPolicies.DisableActionScripts) RebuildActions();
			}
        }
    }
}
