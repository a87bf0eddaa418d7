using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Workflow.API;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace ObteTo.Gdm.Workflow
{
  /// <summary>
  /// Veldelia Workflow Manager.</summary>
  public partial class WorkflowManager : IdeAppManager
  {
    protected internal IdeAppExt IdeApp => base.IdeApp;
    protected internal bool Connected => base.Connected;
    protected internal DataManager Data => base.Data;
    protected internal DialogsManager Dialogs => base.Dialogs;
    protected internal IManagedDataActions ManagedAPI => base.ManagedAPI;
    protected internal SecurityManager Security => base.Security;    
    protected internal ToolsManager Tools => base.Tools;
    protected internal TransformManager Transforms => base.Transforms;

    protected internal TypesManager Types => base.Types;
    /// <summary>
    /// Gets the API.</summary>
    /// <value>
    /// The API.</value>
    protected internal GdmActions API => base.API;
    /// <summary>
    /// Gets the license control.</summary>
    /// <value>
    /// The license control.</value>
    protected internal LicenseControl LicenseControl => base.LicenseControl;
    /// <summary>
    /// Gets the policy control.</summary>
    /// <value>
    /// The policy control.</value>
    protected internal PolicyControl PolicyControl => base.PolicyControl;
    /// <summary>
    /// Gets the feature control.</summary>
    /// <value>
    /// The feature control.</value>
    protected internal FeatureControl FeatureControl => base.FeatureControl;
    /// <summary>
    /// Gets the URI of the server.</summary>
    /// <value>
    /// The URI of the server.</value>
    protected internal ServerUri ServerUri => base.ServerUri;
    /// <summary>
    /// Gets the version information based on the server version.</summary>
    /// <value>
    /// Information describing the version.</value>
    protected internal System.Version VersionInfo => base.VersionInfo;

    /// <summary>
    /// Gets the build date.</summary>
    /// <value>
    /// The build date.</value>
    protected internal DateTime BuildDate => WorkflowAPI.BuildDate;

    /// <summary>
    /// Gets the build version.</summary>
    /// <value>
    /// The build version.</value>
    protected internal string BuildVersion => WorkflowAPI.BuildVersion;

    /// <summary>
    /// Gets information describing the server.</summary>
    /// <value>
    /// Information describing the server.</value>
    protected internal ReadOnlyPropertyItems ServerInfo => base.ServerInfo;

    private bool? _V612;
    private bool? _V444;
    private bool? _V512;
    private bool? _V590;

    public new DialogResult DialogResult
    {
      get => base.DialogResult;
      internal set => base.DialogResult = value;
    }

    /// <summary>
    /// Gets a value indicating whether the version is at version 6.1.2 or greater.</summary>
    /// <value>
    /// true if V 612, false if not.</value>
    protected internal bool V612 => (_V612 ?? (_V612 = VersionInfo.IsGreaterThanEqualTo("6.1.2"))).Value;

    /// <summary>
    /// Gets a value indicating whether the version is at version 4.4.4 or greater.</summary>
    /// <value>
    /// true if V 444, false if not.</value>
    protected internal bool V444 => (_V444 ?? (_V444 = VersionInfo.IsGreaterThanEqualTo("4.4.4"))).Value;

    /// <summary>
    /// Gets a value indicating whether this instance version is at version 5.1.2 or greater.</summary>
    /// <value>
    /// true if V 512, false if not.</value>
    protected internal bool V512 => (_V512 ?? (_V512 = VersionInfo.IsGreaterThanEqualTo("5.1.2"))).Value;

    /// <summary>
    /// Gets a value indicating whether this instance version is at version 5.9.0 or greater.</summary>
    /// <value>
    /// true if V 590, false if not.</value>
    protected internal bool V590 => (_V590 ?? (_V590 = VersionInfo.IsGreaterThanEqualTo("5.9.0"))).Value;

    /// <summary>
    /// Gets the API that provides access to workflow Web Services.</summary>
    /// <value>
    /// The workflow API.</value>
    protected internal WorkflowActions WorkflowAPI
    {
      get
      {
        if (_WorkflowAPI != null)
        {
          return _WorkflowAPI;
        }

        var uri = ServerUri.Clone(ServerCloneOption.None);

        // A client URL takes precedence over a server URL; with neither, the connection's own URL
        // and service type are used.
        if (ServerInfo.Contains("GWF_CLIENT_URL"))
        {
          uri = ServerUri.Merge(ServerInfo["GWF_CLIENT_URL"].Value
                                , ServerMergeOption.ServerPortAndService
                                | ServerMergeOption.Server);
        }
        else if (ServerInfo.Contains("GWF_SERVER_URL"))
        {
          uri = ServerUri.Merge(ServerInfo["GWF_SERVER_URL"].Value
                                , ServerMergeOption.ServerPortAndService
                                | ServerMergeOption.Server);
        }

        // The workflow API is built once and cached until Dispose; the constructor that takes a
        // WorkflowActions sets it in advance.
        _WorkflowAPI = new WorkflowActions(API, uri);

        return _WorkflowAPI;
      }
    }

    /// <summary>
    /// Releases resources held by this instance.</summary>
    ///
    public override void Dispose()
    {
      // The handlers and format registered in the IdeAppExt constructor are removed here, only
      // while the registered handler is this manager's; the other constructors do not register
      // them, so those another manager registered stay.
      if ((ImportExportHandler.GetHandler(typeof(WorkflowImportExportHandler)) as WorkflowImportExportHandler)?._Manager == this)
      {
        ImportExportHandler.RemoveHandler(typeof(JobImportExportHandler));
        ImportExportHandler.RemoveHandler(typeof(WorkflowImportExportHandler));
        ImportExportFormatHandler.RemoveHandler(TransformFormat.GDMXGD25);
      }
      _WorkflowAPI?.Dispose();
      _WorkflowAPI = null;

      base.Dispose();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="WorkflowManager"/> class.</summary>
    /// <param name="uri">
    /// The URI of the resource.</param>
    ///
    public WorkflowManager(ServerUri uri) : base(uri)
    {
      ResModule.Manager = this;
      ResModule.IsOpsVersion = CommandLineArgs.Current.IsOpsVersion;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="WorkflowManager"/> class.</summary>
    /// <param name="actions">
    /// The actions.</param>
    ///
    public WorkflowManager(GdmActions actions) : base(actions)
    {
      ResModule.Manager = this;
      ResModule.IsOpsVersion = CommandLineArgs.Current.IsOpsVersion;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="WorkflowManager"/> class.</summary>
    /// <param name="ideApp">
    /// The ide application.</param>
    /// <param name="workflowActions">
    /// The workflow actions.</param>
    ///
    public WorkflowManager(IdeAppExt ideApp, WorkflowActions workflowActions) : this(ideApp)
    {
      _WorkflowAPI = workflowActions;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="WorkflowManager"/> class.</summary>
    /// <param name="ideApp">
    /// The ide application.</param>
    ///
    public WorkflowManager(IdeAppExt ideApp) : base(ideApp)
    {
      ResModule.Manager = this;

      ResModule.IsOpsVersion = CommandLineArgs.Current.IsOpsVersion;

      // The format and both handlers are registered only when the manager is built from an
      // IdeAppExt.
      ImportExportFormatHandler.AddHandler(
        ImportExportFormatHandler.NewHandler(TransformFormat.GDMXGD25
          , "Workflows"
          , ResModule.LoadResString(144)
          , ResModule.LoadResIcon("Workflows")
          , 101000));

      ImportExportHandler.AddHandler(new WorkflowImportExportHandler(this));
      ImportExportHandler.AddHandler(new JobImportExportHandler(this));
    }

    private class WorkflowImportExportHandler : ImportExportHandler
    {
      internal readonly WorkflowManager _Manager;

      public override TransformFormat Format => TransformFormat.GDMXGD25;
      public override Type Type => typeof(ObteTo.Gdm.Workflow.API.Workflow);
      public override ImportExportOption Options => base.Options
        | ImportExportOption.UseOptions;
      public override int ListIcon => 101000;
      public override int ItemIcon => 101002;
      public override string DisplayName => "Workflows";
      public override string KeyName => "name";
      public override string ListName => string.Empty;

      public override IEnumerable<ItemInfo> GetItems()
      {
        // Exported items are keyed by name and identified by URI, taken from the cached workflow
        // list, which loads on first use.
        return _Manager.Workflows.Select(wf => new ItemInfo(wf.Name, wf.Uri, 101002));
      }

      public WorkflowImportExportHandler(WorkflowManager manager)
      {
        _Manager = manager;
      }
    }

    private class JobImportExportHandler : ImportExportHandler
    {
      private readonly WorkflowManager _Manager;

      public override TransformFormat Format => TransformFormat.GDMXGD25;
      public override Type Type => typeof(ObteTo.Gdm.Workflow.API.Job);
      public override ImportExportOption Options => base.Options
        | ImportExportOption.UseOptions;
      public override int ListIcon => 101001;
      public override int ItemIcon => 101026;
      public override string DisplayName => "Workflow Jobs";
      public override string KeyName => "name";
      public override string ListName => string.Empty;

      public override void Consolidate(XmlNode source, XmlNode node, IEnumerable<string> uris)
      {
        base.Consolidate(source, node, uris);

        var handler = GetHandler(typeof(ObteTo.Gdm.Workflow.API.Workflow));

        // Exporting jobs also passes the workflow that each job names to the workflow handler, so
        // the export includes the workflows those jobs need.
        handler?.Consolidate(source, node, source.SelectNodes("job")
          .Cast<XmlNode>().Select(xt => UriBase.GetUri("workflow", xt.GetAttributeValue("workflow", null))));
      }

      public override IEnumerable<ItemInfo> GetItems()
      {
        return _Manager.Jobs.Select(jb => new ItemInfo(jb.Name, jb.Uri, 101026));
      }

      public JobImportExportHandler(WorkflowManager manager)
      {
        _Manager = manager;
      }
    }
  }
}
