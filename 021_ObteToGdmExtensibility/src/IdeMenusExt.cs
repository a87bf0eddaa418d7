/*
 * Holds references to one ribbon tab and four ribbon groups on top of the IdeMenus base, which is
 * built from the supplied command bars control. The references are null until a derived class or
 * this assembly assigns them through the protected internal setters. Callers that read them should
 * therefore expect null.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using AxXtremeCommandBars;
using ObteTo.Gdm;
using ObteTo.Gdm.Resources;
using XtremeCommandBars;

namespace ObteTo.Gdm.Extensibility
{
     [CLSCompliant(false)]
     public abstract class IdeMenusExt : IdeMenus
     {
          #region Properties

          /// <summary>
          /// The getters return the stored group unchanged, or null if nothing has been assigned
          /// yet.
          /// </summary>
          public RibbonGroup HomeViewGroup { get { return _HomeViewGroup; } protected internal set { _HomeViewGroup = value; } }

          public RibbonGroup ToolsManageGroup { get { return _ToolsManageGroup; } protected internal set { _ToolsManageGroup = value; } }

          public RibbonGroup ToolsAdminGroup { get { return _ToolsAdminGroup; } protected internal set { _ToolsAdminGroup = value; } }

          public RibbonGroup ViewPanesGroup { get { return _ViewPanesGroup; } protected internal set { _ViewPanesGroup = value; } }

          public RibbonTab DevTab { get { return _DevTab; } protected internal set { _DevTab = value; } }

          #endregion

          #region Constructors

          protected IdeMenusExt(AxCommandBars menus) : base(menus) { }

          #endregion

          #region Members

          private RibbonTab _DevTab = null;

          private RibbonGroup _ViewPanesGroup = null;

          private RibbonGroup _HomeViewGroup = null;

          private RibbonGroup _ToolsAdminGroup = null;

          private RibbonGroup _ToolsManageGroup = null;

          #endregion
     }
}
