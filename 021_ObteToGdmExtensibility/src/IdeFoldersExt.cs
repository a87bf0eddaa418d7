/*
 * Adds named slots to the IdeFolders base for nine tree nodes. Six of them are scheme nodes (auto,
 * global, shared, local, models, formulas) and three are dataset nodes (work, saved, results).
 * Derived folder classes fill the slots through protected internal setters. Callers test each slot
 * with its Has* property before using the node. ClearAll empties all nine slots and then runs the
 * base cleanup.
 */
using System;
using System.Windows.Forms;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Resources;
using XtremeCommandBars;

namespace ObteTo.Gdm.Extensibility
{
     [CLSCompliant(false)]
     public abstract class IdeFoldersExt : IdeFolders
     {
          #region IdeFolders Methods

          /// <summary>
          /// Nulls every node slot before delegating to base.ClearAll, so all Has* properties
          /// report false afterwards and the nodes must be assigned again.
          /// </summary>
          protected void ClearAll()
          {
               _WorkNode = null;           
               _ResultsNode = null;      
               _SavedNode = null;           
               _LocalNode = null;   
               _SharedNode = null;    
               _GlobalNode = null;     
               _AutoNode = null;    
               _ModelsNode = null;            
               _FormulasNode = null;      

               base.ClearAll();
          }

          #endregion

          #region SearchFolder members

          /// <summary>
          /// Each Has* property is a plain null check on its slot, which lets callers test a node
          /// before dereferencing it.
          /// </summary>
          public bool HasModelsNode { get { return (_ModelsNode != null); } }

          public bool HasFormulasNode { get { return (_FormulasNode != null); } }

          public bool HasAutoNode { get { return (_AutoNode != null); } }

          public bool HasGlobalNode { get { return (_GlobalNode != null); } }

          public bool HasSharedNode { get { return (_SharedNode != null); } }

          public bool HasLocalNode { get { return (_LocalNode != null); } }

          public bool HasResultsNode { get { return (_ResultsNode != null); } }

          public bool HasSavedNode { get { return (_SavedNode != null); } }

          public bool HasWorkNode { get { return (_WorkNode != null); } }

          #endregion

          #region Scheme Methods

          /// <summary>
          /// The setters are protected internal, so only this assembly or a derived folder class
          /// fills these slots; the getters return null until then.
          /// </summary>
          public TreeNode AutoNode { get { return this._AutoNode; } protected internal set { this._AutoNode = value;} }

          public TreeNode GlobalNode { get { return this._GlobalNode; } protected internal set { this._GlobalNode = value;} }

          public TreeNode SharedNode { get { return this._SharedNode; } protected internal set { this._SharedNode = value;} }
          
          public TreeNode LocalNode { get { return this._LocalNode; } protected internal set { this._LocalNode = value;} }
          
          public TreeNode ModelsNode { get { return this._ModelsNode; } protected internal set { this._ModelsNode = value;} }
          
          public TreeNode FormulasNode { get { return this._FormulasNode; } protected internal set { this._FormulasNode = value;} }

          #endregion

          #region Datasets Methods

          /// <summary>
          /// The dataset nodes work the same way as the scheme nodes above and are also cleared by
          /// ClearAll.
          /// </summary>
          public TreeNode WorkNode { get { return this._WorkNode; } protected internal set { this._WorkNode = value;} }

          public TreeNode SavedNode { get { return this._SavedNode; } protected internal set { this._SavedNode = value;} }
          
          public TreeNode ResultsNode { get { return this._ResultsNode; } protected internal set { this._ResultsNode = value;} }

          #endregion

          #region Members

          /// <summary>
          /// All nine slots start null, and ClearAll returns them to that state.
          /// </summary>
          private TreeNode _WorkNode = null;           
          private TreeNode _ResultsNode = null;           
          private TreeNode _SavedNode = null;
          
          private TreeNode _LocalNode = null;
          private TreeNode _SharedNode = null;
          private TreeNode _GlobalNode = null;
          private TreeNode _AutoNode = null;           
          private TreeNode _ModelsNode = null;
          private TreeNode _FormulasNode = null;

          #endregion

          #region Constructors and Destructor

          /// <summary>
          /// Each constructor passes its arguments unchanged to the matching IdeFolders constructor
          /// and adds no setup of its own.
          /// </summary>
          protected IdeFoldersExt() : base() { }
          
          protected IdeFoldersExt(TreeView treeView) : base(treeView) { }

          protected IdeFoldersExt(TreeView treeView, TreeNavBar navBar, XtremeCommandBars.CommandBar contextMenu) :
               base(treeView, navBar, contextMenu)
          {
          }

          #endregion
     }
}
