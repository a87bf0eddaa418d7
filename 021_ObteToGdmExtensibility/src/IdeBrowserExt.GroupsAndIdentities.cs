using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;

using System;
using System.Collections.Generic;
using System.Linq;

namespace ObteTo.Gdm.Extensibility;

/// <summary>
/// This class is used to present a list of Gdm data items for the IDE application.
/// </summary>
public partial class IdeBrowserExt: IdeBrowser, IGdmAPI
   {
   #region Template Views
   /// <summary>
   /// Adds a single TemplateView to the display list.
   /// </summary>
   /// <param name="view">The TemplateView to add.</param>
   /// <param name="selected">Specifies whether to select this group when you add it.</param>
   public void AddTemplateView( TemplateInfo view, bool selected )
      {
      // Switching modes rebuilds the columns first, so a null view still leaves the list in
      // template-view layout.
      if( _ViewMode != IdeViewMode.TemplateViews )
         ShowColumns( IdeViewMode.TemplateViews );
      if( view == null )
         return;

      // Item order fixes the column indexes: 0 icon, 1 blank, 2 Id, 3 Code, 4 Name, 5 model type,
      // 6 Uri, 7 Description, 8 Modified Date, 9 creator. UpdateTemplateView writes by these
      // indexes.
      var row = Control.Records.Add();
      row.AddItem( string.Empty ).Icon = 1228;
      // This column stays empty for template views. AddGroups uses the same position for the
      // permission shield.
      row.AddItem( string.Empty );

      row.AddItem( view.Id );
      row.AddItem( Strings.Trim( view.Code ) );
      row.AddItem( Strings.Trim( view.Name ) );
      // An unknown model type id shows as an empty cell, because the fallback passed here is
      // empty.
      row.AddItem( Strings.Trim( Types.ModelTypes.GetDisplayName( view.ModelTypeId, "" ) ) );
      row.AddItem( Strings.Trim( view.Uri ) );
      row.AddItem( Strings.Trim( view.Description ) );
      row.AddItem( view.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date" );
      row.AddItem( Strings.Trim( Security.Users.GetDisplayName( view.CreatedBy ) ) );
      // The row keeps the view object in Tag. The select, update and Sel* members find their rows
      // by the Tag type.
      row.Tag = view;

      // Populate must run before SelectRow, so the new record has a displayed row that can be
      // selected.
      Control.Populate();
      if( selected )
         SelectRow( row );
      // Listeners are raised once per added item, after population and selection.
      RaiseOnPopulate();
      }

   //Will only find templateview rows
   /// <summary>
   /// Updates a TemplateView in the display list.
   /// </summary>
   /// <param name="view">The TemplateView with new properties.</param>
   public void UpdateTemplateView( TemplateInfo view )
      {
      // Nothing happens outside template-view mode or for a null view.
      if( _ViewMode != IdeViewMode.TemplateViews || view == null )
         return;
      // The row matching the view's Id is rewritten; the Id in column 2 is left as it is.
      var row = Control.FindRecord( view.Id );
      if( row == null || !( row.Tag is TemplateInfo ) )
         return;
      // Indexes 3 to 9 must match the item order in AddTemplateView.
      row[3].Value = Strings.Trim( view.Code );
      row[4].Value = Strings.Trim( view.Name );
      row[5].Value = Strings.Trim( Types.ModelTypes.GetDisplayName( view.ModelTypeId, "" ) );
      row[6].Value = Strings.Trim( view.Uri );
      row[7].Value = Strings.Trim( view.Description );
      row[8].SetValue( view.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date" );
      row[9].Value = Strings.Trim( Security.Users.GetDisplayName( view.CreatedBy ) );
      row.Tag = view;
      Populate();
      }

   /// <summary>
   /// Selects a TemplateView in the display list.
   /// </summary>
   /// <param name="id">The TemplateView identifier.</param>
   public void SelectTemplateView( int id )
      {
      if( _ViewMode != IdeViewMode.TemplateViews )
         return;
      // Group header rows are skipped, and only rows tagged with a TemplateInfo can match. If no
      // row has this Id, no row is selected.
      SelectRow( p => !p.GroupRow && p.Record.Tag is TemplateInfo && ((TemplateInfo) p.Record.Tag).Id == id );
      }
   /// <summary>
   /// Selects a TemplateView in the display list.
   /// </summary>
   /// <param name="uri">The TemplateView uri.</param>
   public void SelectTemplateView( string uri )
      {
      if( _ViewMode != IdeViewMode.TemplateViews )
         return;
      // Uris are compared ordinal and case-insensitive, so two views whose Uris differ only by
      // case both match this lookup.
      SelectRow( p => !p.GroupRow && p.Record.Tag is TemplateInfo && string.Compare( ((TemplateInfo) p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase ) == 0 );
      }
   /// <summary>
   /// Selects a TemplateView in the display list.
   /// </summary>
   /// <param name="view">The TemplateView to select.</param>
   public void SelectTemplateView( TemplateView view )
      {
      // A TemplateView is matched by Id only. A null view does nothing.
      if( view != null )
         SelectTemplateView( view.Id );
      }
   /// <summary>
   /// Selects a TemplateView in the display list.
   /// </summary>
   /// <param name="view">The TemplateView to select.</param>
   public void SelectTemplateView( TemplateInfo view )
      {
      if( view != null )
         SelectTemplateView( view.Id );
      }

   /// <summary>
   /// Gets the selected TemplateView.
   /// </summary>
   public TemplateInfo SelTemplateView
      {
      get
         {
         // Returns null outside template-view mode, or when the selected row carries another Tag
         // type.
         if( _ViewMode != IdeViewMode.TemplateViews )
            return null;
         var row = GetSelRecord();
         if( row == null )
            return null;
         return row.Tag as TemplateInfo;
         }
      }
   /// <summary>
   /// Returns the identifiers of selected TemplateViews.
   /// </summary>
   /// <returns>An enumerator for a list of unique identifiers for TemplateViews.</returns>
   public IEnumerable<int> GetSelTemplateViewIds( TriState selected = TriState.Default )
      {
      // The TriState is passed through unchanged. Undefined is the default.
      return GetSelTemplateViews( selected ).GetIds();
      }
   /// <summary>
   /// Returns the uri's of selected TemplateViews.
   /// </summary>
   /// <returns>An enumerator for a list of uri's for TemplateViews.</returns>
   public IEnumerable<string> GetSelTemplateViewUris( TriState selected = TriState.Default )
      {
      return GetSelTemplateViews( selected ).GetUris();
      }
   /// <summary>
   /// Returns the selected TemplateViews.
   /// </summary>
   /// <returns>An enumerator for a list of TemplateViews.</returns>
   public IEnumerable<TemplateInfo> GetSelTemplateViews( TriState selected = TriState.Default )
      {
      // Outside template-view mode this returns an empty array, never null, so callers can
      // enumerate the result directly.
      if( _ViewMode != IdeViewMode.TemplateViews )
         return new TemplateInfo[ 0 ];
      return GetSelItems<TemplateInfo>( selected );
      }
   #endregion

   #region Groups
   /// <summary>
   /// Displays groups in the display list.
   /// </summary>
   /// <param name="groups">The groups to display.</param>
    public void ShowGroups( GroupInfos groups )
        {
        // The list is cleared before adding, so the groups replace whatever was shown.
        Clear();
        AddGroups( groups );
        }

    /// <summary>Sets Group Infos displayed </summary>
    /// <param name="groups">Groups to set/add</param>
    public void ShowGroups(Groups groups)
    {
        // A null groups argument throws here, because ToGroupInfos is called on it before any
        // check.
        ShowGroups(groups.ToGroupInfos());
    }

    /// <summary>
    /// Searches for and displays groups in the display list.
    /// </summary>
    /// <param name="criteria">The properties for search.</param>
    public void ShowGroups( GroupSearchCriteria criteria )
        {
        // A null criteria is ignored, and the current contents are left as they are.
        if( criteria != null )
            ShowResults( new SearchCriteria( criteria ) );
        }

   /// <summary>
   /// Adds a range of Groups to the display list.
   /// </summary>
   /// <param name="groups">The Groups to add.</param>
   public void AddGroups( GroupInfos groups )
      {
      // The columns are switched before the null check, so a null list still changes the layout.
      if( _ViewMode != IdeViewMode.Groups )
         ShowColumns( IdeViewMode.Groups );
      if( groups == null )
         return;

      // The type and user lookups are read once, outside the loop, instead of once per group.
      var types = Types.GroupTypes;
      var users = Security.Users;
      // This becomes true when any group's SetColumnShield returns true. It decides below whether
      // column 1 is shown.
      var permission = false;
      foreach( var g in groups )
         {
         var row = Control.Records.Add();
         // Dynamic and static groups get different icons. UpdateGroup chooses the icon with the
         // same test.
         row.AddItem( string.Empty ).Icon = g.IsDynamic ? 714 : 702;
         if( row.AddItem( string.Empty ).SetColumnShield( g.Permission ) )
            permission = true;

         row.AddItem( g.Id );
         row.AddItem( Strings.Trim( g.Code ) );
         row.AddItem( Strings.Trim( g.Name ) );
         row.AddItem( Strings.Trim( types.GetDisplayName( g.TypeId, "" ) ) );
         row.AddItem( Strings.Trim( g.Uri ) );
         row.AddItem( Strings.Trim( g.Description ) );
         row.AddItem( g.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date" );
         row.AddItem( Strings.Trim( users.GetDisplayName( g.CreatedBy ) ) );
         row.Tag = g;
         }

      // The permission column is hidden when no added group sets a shield. Because this runs on
      // every call, a later batch with no shields also hides shields that earlier batches showed.
      Columns.Find( 1 ).Visible = permission;
      Control.Populate();
      RaiseOnPopulate();
      }
   /// <summary>
   /// Adds a single Group to the display list.
   /// </summary>
   /// <param name="group">The GroupInfo to add.</param>
   public void AddGroup( GroupInfo group )
      { AddGroup( group, false ); }
   /// <summary>
   /// Adds a single Group to the display list.
   /// </summary>
   /// <param name="group">The GroupInfo to add.</param>
   /// <param name="selected">Specifies whether to select this group when you add it.</param>
   public void AddGroup( GroupInfo group, bool selected )
      {
      // Same layout rule as AddGroups.
      if( _ViewMode != IdeViewMode.Groups )
         ShowColumns( IdeViewMode.Groups );
      if( group == null )
         return;

      var row = Control.Records.Add();
      row.AddItem( string.Empty ).Icon = group.IsDynamic ? 714 : 702;
      // A single added group never gets a permission shield, and column 1 visibility is not
      // changed here.
      row.AddItem( string.Empty );

      row.AddItem( group.Id );
      row.AddItem( Strings.Trim( group.Code ) );
      row.AddItem( Strings.Trim( group.Name ) );
      row.AddItem( Strings.Trim( Types.GroupTypes.GetDisplayName( group.TypeId, "" ) ) );
      row.AddItem( Strings.Trim( group.Uri ) );
      row.AddItem( Strings.Trim( group.Description ) );
      row.AddItem( group.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date" );
      row.AddItem( Strings.Trim( Security.Users.GetDisplayName( group.CreatedBy ) ) );
      row.Tag = group;

      // Populate comes before SelectRow so that the new record can be selected.
      Control.Populate();
      if( selected )
         SelectRow( row );
      RaiseOnPopulate();
      }

   //Will only find group rows
   /// <summary>
   /// Updates a Group in the display list.
   /// </summary>
   /// <param name="group">The GroupInfo with new properties.</param>
   public void UpdateGroup( GroupInfo group )
      {
      if( _ViewMode != IdeViewMode.Groups || group == null )
         return;
      // As with template views, the selected group row is overwritten whatever its Id is. Column 2
      // stays unchanged.
      var row = GetSelRecord();
      if( row == null || !( row.Tag is GroupInfo ) )
         return;
      // The icon is refreshed because IsDynamic may have changed. The shield in column 1 is left
      // as it was.
      row[0].Icon = group.IsDynamic ? 714 : 702;
      row[3].Value = Strings.Trim( group.Code );
      row[4].Value = Strings.Trim( group.Name );
      row[5].Value = Strings.Trim( Types.GroupTypes.GetDisplayName( group.TypeId, "" ) );
      row[6].Value = Strings.Trim( group.Uri );
      row[7].Value = Strings.Trim( group.Description );
      row[8].SetValue( group.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date" );
      row[9].Value = Strings.Trim( Security.Users.GetDisplayName( group.CreatedBy ) );
      row.Tag = group;
      Populate();
      }

   /// <summary>
   /// Selects a Group in the display list.
   /// </summary>
   /// <param name="id">The Group identifier.</param>
   public void SelectGroup( int id )
      {
      if( _ViewMode != IdeViewMode.Groups )
         return;
      // Rows tagged with other types, and group header rows, never match.
      SelectRow( p => !p.GroupRow && p.Record.Tag is GroupInfo && ((GroupInfo) p.Record.Tag).Id == id );
      }
   /// <summary>
   /// Selects a Group in the display list.
   /// </summary>
   /// <param name="uri">The Group uri.</param>
   public void SelectGroup( string uri )
      {
      if( _ViewMode != IdeViewMode.Groups )
         return;
      // The Uri match ignores case. A null uri matches only rows whose Uri is also null.
      SelectRow( p => !p.GroupRow && p.Record.Tag is GroupInfo && string.Compare( ((GroupInfo) p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase ) == 0 );
      }
   /// <summary>
   /// Selects a Group in the display list.
   /// </summary>
   /// <param name="group">The Group to select.</param>
   public void SelectGroup( GroupInfo group )
      {
      if( group != null )
         SelectGroup( group.Id );
      }

   /// <summary>
   /// Gets the selected Group.
   /// </summary>
   public GroupInfo SelGroup
      {
      get
         {
         // Returns null outside groups mode or when the selected row is not tagged with a
         // GroupInfo.
         if( _ViewMode != IdeViewMode.Groups )
            return null;
         var row = GetSelRecord();
         if( row == null )
            return null;
         return row.Tag as GroupInfo;
         }
      }
   /// <summary>
   /// Returns the identifiers of selected Groups.
   /// </summary>
   /// <returns>An enumerator for a list of unique identifiers for Groups.</returns>
   public IEnumerable<int> GetSelGroupIds( TriState selected = TriState.Default )
      {
      return GetSelGroups( selected ).GetIds();
      }
   /// <summary>
   /// Returns the uri's of selected Groups.
   /// </summary>
   /// <returns>An enumerator for a list of uri's for Groups.</returns>
   public IEnumerable<string> GetSelGroupUris( TriState selected = TriState.Default )
      {
      return GetSelGroups( selected ).GetUris();
      }
   /// <summary>
   /// Returns the selected Groups.
   /// </summary>
   /// <returns>An enumerator for a list of Groups.</returns>
   public IEnumerable<GroupInfo> GetSelGroups( TriState selected = TriState.Default )
      {
      // Outside groups mode this returns an empty array rather than null.
      if( _ViewMode != IdeViewMode.Groups )
         return new GroupInfo[ 0 ];
      return GetSelItems<GroupInfo>( selected );
      }
   #endregion

   #region Idents
   /// <summary>
   /// Fetches and displays the Identities for the given ModelInfo.
   /// </summary>
   /// <param name="model">The Model for which to fetch and show identities.</param>
   /// <remarks>Evaluates the <paramref name="model" /> parameter and calls ShowIdentities(refId, origin accordingly.</remarks>
   public void ShowIdentities( ModelInfo model )
      { if( model != null ) ShowIdentities( model.Id, OriginKind.Model ); }
   /// <summary>
   /// Fetches and displays the Identities for the given GroupInfo.
   /// </summary>
   /// <param name="group">The Group for which to fetch and show identities.</param>
   /// <remarks>Evaluates the <paramref name="group" /> parameter and calls ShowIdentities(refId, origin accordingly.</remarks>
   public void ShowIdentities( GroupInfo group )
      { if( group != null ) ShowIdentities( group.Id, OriginKind.Group ); }
   /// <summary>
   /// Fetches and displays the Identities for the given ProfileBase.
   /// </summary>
   /// <param name="entity">The Profile for which to fetch and show identities.</param>
   /// <remarks>Evaluates the <paramref name="entity" /> parameter and calls ShowIdentities(refId, origin accordingly.</remarks>
   public void ShowIdentities( ProfileBase entity )
      { if( entity != null ) ShowIdentities( entity.Id, entity.Origin ); }
   /// <summary>
   /// Fetches and displays the Identities for the given VersionBase.
   /// </summary>
   /// <param name="entity">The Version for which to fetch and show identities.</param>
   /// <remarks>Evaluates the <paramref name="entity" /> parameter and calls ShowIdentities(refId, origin accordingly.</remarks>
   public void ShowIdentities( VersionBase entity )
      { if( entity != null ) ShowIdentities( entity.Id, entity.Origin ); }
   /// <summary>
   /// Fetches and displays the Identities for the given TenorBase.
   /// </summary>
   /// <param name="entity">The Tenor for which to fetch and show identities.</param>
   /// <remarks>Evaluates the <paramref name="entity" /> parameter and calls ShowIdentities(refId, origin accordingly.</remarks>
   public void ShowIdentities( TenorBase entity )
      { if( entity != null ) ShowIdentities( entity.Id, entity.Origin ); }
   /// <summary>
   /// Displays the current Identities of the given IIdentities.
   /// </summary>
   /// <param name="entity">The Entity for which to show identities.</param>
   public void ShowIdentities( IIdentities entity )
      { if( entity != null ) ShowIdentities( entity.Identities ); }
   /// <summary>
   /// Fetches and displays the Identities for the given IIdentities, optionally fetching from the server or using current
   /// values in the <paramref name="entity" /> object.
   /// </summary>
   /// <param name="entity">The Entity for which to show identities.</param>
   /// <param name="fetch">True to fetch the Identities from the server; false to use current Identities for the Entity.</param>
   public void ShowIdentities( IIdentities entity, bool fetch )
      {
      // A null entity does nothing. Without fetch, the identities the entity already holds are
      // shown.
      if( entity == null )
         return;
      if( fetch )
         {
         // Updates are suspended while the server is queried.
         BeginUpdate();
         // The type tests run in this order and the first match wins. An entity that matches none
         // of them keeps its current Identities, which are then shown.
         if( entity is Model )
            entity.Identities = API.GetIdentities( ( ( Model ) ( object ) entity ).Id, OriginKind.Model );
         else if( entity is Group )
            entity.Identities = API.GetIdentities( ( ( Group ) ( object ) entity ).Id, OriginKind.Group );
         else if( entity is ProfileBase )
            entity.Identities = API.GetIdentities( ( ( ProfileBase ) ( object ) entity ).Id, ( ( ProfileBase ) ( object ) entity ).Origin );
         else if( entity is TenorBase )
            entity.Identities = API.GetIdentities( ( ( TenorBase ) ( object ) entity ).Id, ( ( TenorBase ) ( object ) entity ).Origin );
         else if( entity is VersionBase )
            entity.Identities = API.GetIdentities( ( ( VersionBase ) ( object ) entity ).Id, ( ( VersionBase ) ( object ) entity ).Origin );
         // EndUpdate must pair with BeginUpdate above.
         EndUpdate();
         }
      // The fetched result is stored on the entity before it is shown, so the entity keeps it
      // after this call.
      ShowIdentities( entity.Identities );
      }
   /// <summary>
   /// Fetches and displays the Identities for the reference/origin pair.
   /// </summary>
   /// <param name="refId">The origin reference identifier.</param>
   /// <param name="origin">The origin/owner type.</param>
   /// <remarks>APIGdmActions is called to fetch the Identities.</remarks>
   public void ShowIdentities( int refId, OriginKind origin )
      { ShowIdentities( API.GetIdentities( refId, origin ) ); }
   /// <summary>
   /// Displays identities in the display list.
   /// </summary>
   /// <param name="identities">The identities to display.</param>
   public void ShowIdentities( Identities identities )
      {
      // Replaces the current contents. A null list leaves the list empty, in identities layout.
      Clear();
      AddIdentities( identities );
      }
   /// <summary>
   /// Adds a range of Idents to the display list.
   /// </summary>
   /// <param name="identities">The Idents to add.</param>
   public void AddIdentities( Identities identities )
      {
      // Identity rows have only four columns: 0 icon, 1 Id, 2 Code, 3 type. So the indexes differ
      // from the template view and group layouts.
      if( _ViewMode != IdeViewMode.Identities )
         ShowColumns( IdeViewMode.Identities );
      if( identities == null )
         return;

      // The lookup is read once for the whole loop.
      var types = Data.Types.IdentityTypes;
      foreach( var ident in identities )
         {
         var row = Control.Records.Add();
         // Every identity row gets the same icon.
         row.AddItem( string.Empty ).Icon = 1212;

         row.AddItem( ident.Id );
         row.AddItem( Strings.Trim( ident.Code ) );
         row.AddItem( Strings.Trim( types.GetDisplayName( ident.TypeId, "" ) ) );
         row.Tag = ident;
         }

      // Populate runs once after all rows are added, not once per identity.
      Control.Populate();
      RaiseOnPopulate();
      }
   /// <summary>
   /// Adds a single Ident to the display list.
   /// </summary>
   /// <param name="identity">The Ident to add.</param>
   public void AddIdentity( Identity identity )
      { AddIdentity( identity, false ); }
   /// <summary>
   /// Adds a single Ident to the display list.
   /// </summary>
   /// <param name="identity">The Ident to add.</param>
   /// <param name="selected">Specifies whether to select this Ident when you add it.</param>
   public void AddIdentity( Identity identity, bool selected )
      {
      // Same layout switch as AddIdentities.
      if( _ViewMode != IdeViewMode.Identities )
         ShowColumns( IdeViewMode.Identities );
      if( identity == null )
         return;

      var row = Control.Records.Add();
      row.AddItem( string.Empty ).Icon = 1212;

      row.AddItem( identity.Id );
      row.AddItem( Strings.Trim( identity.Code ) );
      row.AddItem( Strings.Trim( Data.Types.IdentityTypes.GetDisplayName( identity.TypeId, "" ) ) );
      row.Tag = identity;

      // Populate must precede SelectRow.
      Control.Populate();
      if( selected )
         SelectRow( row );
      RaiseOnPopulate();
      }


   //Will only find Idents rows
   /// <summary>
   /// Updates an Identity in the display list.
   /// </summary>
   /// <param name="identity">The Ident with new properties.</param>
   public void UpdateIdentity( Identity identity )
      {
      // Nothing happens outside identities mode or for a null identity.
      if( _ViewMode != IdeViewMode.Identities || identity == null )
         return;
      // The selected row is overwritten whatever its Id is. The Id in column 1 stays unchanged.
      var row = GetSelRecord();
      if( row == null || !( row.Tag is Identity ) )
         return;
      // Indexes 2 and 3 follow the four-column identity layout.
      row[2].Value = Strings.Trim( identity.Code );
      row[3].Value = Strings.Trim( Data.Types.IdentityTypes.GetDisplayName( identity.TypeId, "" ) );
      row.Tag = identity;
      Populate();
      }
   /// <summary>
   /// Selects an Identity in the display list.
   /// </summary>
   /// <param name="id">The Identity identifier.</param>
   public void SelectIdentity( int id )
      {
      if( _ViewMode != IdeViewMode.Identities )
         return;
      // Only rows tagged with an Identity are considered, and header rows are excluded.
      SelectRow( p => !p.GroupRow && p.Record.Tag is Identity && ((Identity) p.Record.Tag).Id == id );
      }
   /// <summary>
   /// Selects a Identity in the display list.
   /// </summary>
   /// <param name="identity">The Identity to select.</param>
   public void SelectIdentity( Identity identity )
      {
      if( identity != null )
         SelectIdentity( identity.Id );
      }

   /// <summary>
   /// Gets the selected Identity.
   /// </summary>
   public Identity SelIdentity
      {
      get
         {
         // Returns null outside identities mode or when the selected row is not tagged with an
         // Identity.
         if( _ViewMode != IdeViewMode.Identities )
            return null;
         var row = GetSelRecord();
         if( row == null )
            return null;
         return row.Tag as Identity;
         }
      }
   /// <summary>
   /// Returns the identifiers of selected Idents.
   /// </summary>
   /// <returns>An enumerator for a list of unique identifiers for Idents.</returns>
   public IEnumerable<int> GetSelIdentityIds( TriState selected = TriState.Default )
      {
      // The TriState is passed through to GetSelIdentities.
      return GetSelIdentities( selected ).GetIds();
      }
   /// <summary>
   /// Returns the selected Idents.
   /// </summary>
   /// <returns>An enumerator for a list of Idents.</returns>
   public IEnumerable<Identity> GetSelIdentities( TriState selected = TriState.Default )
      {
      // Outside identities mode this returns an empty array rather than null.
      if( _ViewMode != IdeViewMode.Identities )
         return new Identity[ 0 ];
      return GetSelItems<Identity>( selected );
      }
   #endregion

   #region Event Rules
   /// <summary>
   /// Fetches and displays the Events for the given ModelInfo.
   /// </summary>
   /// <param name="model">The Model for which to fetch and show events.</param>
   /// <remarks>Evaluates the <paramref name="model" /> parameter and calls ShowEvents(refId, origin accordingly.</remarks>
   public void ShowEvents( ModelInfo model )
      { if( model != null ) ShowEvents( model.Id, OriginKind.Model ); }
   /// <summary>
   /// Fetches and displays the Events for the given GroupInfo.
   /// </summary>
   /// <param name="group">The Group for which to fetch and show events.</param>
   /// <remarks>Evaluates the <paramref name="group" /> parameter and calls ShowEvents(refId, origin accordingly.</remarks>
   public void ShowEvents( GroupInfo group )
      { if( group != null ) ShowEvents( group.Id, OriginKind.Group ); }
   /// <summary>
   /// Fetches and displays the Events for the given ProfileBase.
   /// </summary>
   /// <param name="entity">The Profile for which to fetch and show events.</param>
   /// <remarks>Evaluates the <paramref name="entity" /> parameter and calls ShowEvents(refId, origin accordingly.</remarks>
   public void ShowEvents( ProfileBase entity )
      { if( entity != null ) ShowEvents( entity.Id, entity.Origin ); }
   /// <summary>
   /// Fetches and displays the Events for the given VersionBase.
   /// </summary>
   /// <param name="entity">The Version for which to fetch and show events.</param>
   /// <remarks>Evaluates the <paramref name="entity" /> parameter and calls ShowEvents(refId, origin accordingly.</remarks>
   public void ShowEvents( VersionBase entity )
      { if( entity != null ) ShowEvents( entity.Id, entity.Origin ); }
   /// <summary>
   /// Fetches and displays the Events for the given TenorBase.
   /// </summary>
   /// <param name="entity">The Tenor for which to fetch and show events.</param>
   /// <remarks>Evaluates the <paramref name="entity" /> parameter and calls ShowEvents(refId, origin accordingly.</remarks>
   public void ShowEvents( TenorBase entity )
      { if( entity != null ) ShowEvents( entity.Id, entity.Origin ); }
   /// <summary>
   /// Displays the current Events of the given IEvents.
   /// </summary>
   /// <param name="entity">The Entity for which to show events.</param>
   public void ShowEvents( IEvents entity )
      { if( entity != null ) ShowEvents( entity.Events ); }
   /// <summary>
   /// Fetches and displays the Events for the given IEvents, optionally fetching from the server or using current
   /// values in the <paramref name="entity" /> object.
   /// </summary>
   /// <param name="entity">The Entity for which to show events.</param>
   /// <param name="fetch">True to fetch the Events from the server; false to use current Events for the Entity.</param>
   public void ShowEvents( IEvents entity, bool fetch )
      {
      // A null entity does nothing. Without fetch, the events the entity already holds are shown.
      if( entity == null )
         return;
      if( fetch )
         {
         // Updates are suspended while the server is queried.
         BeginUpdate();
         // The first matching type wins. An entity that matches none of these tests keeps its
         // current Events.
         if( entity is Model )
            entity.Events = API.GetEvents( ( ( Model ) ( object ) entity ).Id, OriginKind.Model );
         else if( entity is Group )
            entity.Events = API.GetEvents( ( ( Group ) ( object ) entity ).Id, OriginKind.Group );
         else if( entity is ProfileBase )
            entity.Events = API.GetEvents( ( ( ProfileBase ) ( object ) entity ).Id, ( ( ProfileBase ) ( object ) entity ).Origin );
         else if( entity is TenorBase )
            entity.Events = API.GetEvents( ( ( TenorBase ) ( object ) entity ).Id, ( ( TenorBase ) ( object ) entity ).Origin );
         else if( entity is VersionBase )
            entity.Events = API.GetEvents( ( ( VersionBase ) ( object ) entity ).Id, ( ( VersionBase ) ( object ) entity ).Origin );
         // EndUpdate must pair with BeginUpdate above.
         EndUpdate();
         }
      // The fetched events stay on the entity after they are shown.
      ShowEvents( entity.Events );
      }
   /// <summary>
   /// Fetches and displays the Events for the reference/origin pair.
   /// </summary>
   /// <param name="refId">The origin reference identifier.</param>
   /// <param name="origin">The origin/owner type.</param>
   /// <remarks>APIGdmActions is called to fetch the Events.</remarks>
   public void ShowEvents( int refId, OriginKind origin )
      { ShowEvents( API.GetEvents( refId, origin ) ); }
   /// <summary>
   /// Displays event rules in the display list.
   /// </summary>
   /// <param name="events">The event rules to display.</param>
   public void ShowEvents( Events events )
      {
      // Replaces the current contents with the given event rules.
      Clear();
      AddEvents( events );
      }
   #endregion
   }
