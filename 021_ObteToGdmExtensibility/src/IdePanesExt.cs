/*
 * Tracks one docking pane used for search on top of the IdePanes base. It reports the pane's state
 * and shows, closes or hides it. Every state check returns false and every action does nothing
 * while no pane has been assigned.
 */
using System;
using XtremeDockingPane;
using AxXtremeDockingPane;

namespace ObteTo.Gdm.Extensibility
{
     [CLSCompliant(false)]
     public abstract class IdePanesExt : IdePanes
     {
          #region Public Methods

          public Pane SearchPane { get { return _SearchPane; } protected internal set { _SearchPane = value; } }

          public bool IsSearchPaneHidden { get { return (_SearchPane != null && _SearchPane.Hidden); } }
               
          public bool IsSearchPaneClosed { get { return (_SearchPane != null && _SearchPane.Closed); } }
               
          /// <summary>
          /// This checks only Closed, so a pane that is hidden but not closed counts as shown: with
          /// Hidden true and Closed false, both IsSearchPaneHidden and IsSearchPaneShown return
          /// true.
          /// </summary>
          public bool IsSearchPaneShown { get { return (_SearchPane != null && !_SearchPane.Closed); } }

          /// <summary>
          /// Shows the pane through the base DockingPane by its Id rather than calling a method on
          /// the Pane object.
          /// </summary>
          public void ShowSearchPane() { if (_SearchPane != null) DockingPane.ShowPane(_SearchPane.Id); }

          public void CloseSearchPane() { if (_SearchPane != null) _SearchPane.Close(); }

          public void HideSearchPane() { if (_SearchPane != null) _SearchPane.Hide(); }

          #endregion

          #region Constructors

          protected IdePanesExt(AxDockingPane panes) : base(panes) { }
          #endregion

          #region Private Members

          private Pane _SearchPane = null;

          #endregion
     }
}
