using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
namespace ObteTo.Gcb.API;
#region CurveFolders

[Guid("5C5DE381-D40B-4916-8147-F502F7C0B199")]
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_CurveFolders))]
[Serializable()]
public class CurveFolders : Entities<CurveFolders, CurveFolder>, _CurveFolders
{
    #region _CurveFolders Interface
    IEnumerator _CurveFolders.GetEnumerator() => GetEnumerator();
    void _CurveFolders.FromArray(ref CurveFolder[] folders) => FromArray(folders);
    void _CurveFolders.AddRange(CurveFolders folders) => AddRange(folders);
    void _CurveFolders.InsertRange(int index, CurveFolders folders) => InsertRange(index, folders);
    CurveFolders _CurveFolders.GetRange(int index, int count) => new(GetRange(index, count));
    Int32Collection _CurveFolders.GetIds() => new(this.GetIds());
    StringCollection _CurveFolders.GetUris() => new(this.GetUris());
    #endregion _CurveFolders Interface
    #region Protected Methods

    protected override int Compare(CurveFolder x, CurveFolder y)
    {
        switch (SortBy)
        {
            case SortByMethod.Code:
                return String.Compare(x.Code, y.Code, System.StringComparison.OrdinalIgnoreCase);
            case SortByMethod.User:
                return String.Compare(x.Owner, y.Owner, System.StringComparison.OrdinalIgnoreCase);
            case SortByMethod.Uri:
                return String.Compare(x.Uri, y.Uri, System.StringComparison.OrdinalIgnoreCase);
        }
        // default is sort by name
        return String.Compare(x.Name, y.Name, System.StringComparison.OrdinalIgnoreCase);
    }

    #endregion Protected Methods
    #region Public Methods

    public new CurveFolder? Find(int id) => Find(id, FindByMethod.Id, Int32.MinValue, true);
    public new CurveFolder? Find(string code) => Find(code, FindByMethod.Code, Int32.MinValue, true);

    public override CurveFolder? Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
    {
        switch (findBy)
        {
            case FindByMethod.Id:
                return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
            case FindByMethod.Code:
                return this.FirstOrDefault(p => String.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
            case FindByMethod.Name:
                return this.FirstOrDefault(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
            case FindByMethod.Uri:
                return this.FirstOrDefault(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
            case FindByMethod.Key:
                string? code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                if (String.IsNullOrEmpty(code))
                {
                    return this.FirstOrDefault(p => String.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                }
                else
                {
                    return Find(code, FindByMethod.Code, excludeId, ignoreCase);
                }
        }
        return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
    }

    #region Child Item Methods

    public CurveFolder? FindChild(int id) => FindChild(id, FindByMethod.Id, Int32.MinValue, true);
    public CurveFolder? FindChild(string code) => FindChild(code, FindByMethod.Code, Int32.MinValue, true);

    public CurveFolder? FindChild(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
    {
        return FindChild(this, expression, findBy, excludeId, ignoreCase);
    }

    CurveFolder? FindChild(CurveFolders parent, object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
    {
        switch (findBy)
        {
            case FindByMethod.Id:
                foreach (var folder in parent)
                {
                    if (Convert.ToInt32(expression) == folder.Id)
                        return folder;
                    if (folder.HasChildFolders)
                    {
                        var folderFound = FindChild(folder.ChildFolders, expression, findBy);
                        if (folderFound != null)
                            return folderFound;
                    }
                }
                break;
            case FindByMethod.Code:

                foreach (var folder in parent)
                {
                    if (String.Compare(folder.Code, Convert.ToString(expression), ignoreCase) == 0 && folder.Id != excludeId)
                        return folder;
                    if (folder.HasChildFolders)
                    {
                        var folderFound = FindChild(folder.ChildFolders, expression, findBy, excludeId, ignoreCase);
                        if (folderFound != null)
                            return folderFound;
                    }
                }
                break;
            case FindByMethod.Name:

                foreach (var folder in parent)
                {
                    if (String.Compare(folder.Name, Convert.ToString(expression), ignoreCase) == 0 && folder.Id != excludeId)
                        return folder;
                    if (folder.HasChildFolders)
                    {
                        var folderFound = FindChild(folder.ChildFolders, expression, findBy, excludeId, ignoreCase);
                        if (folderFound != null)
                            return folderFound;
                    }
                }
                break;
            case FindByMethod.Uri:

                foreach (var folder in parent)
                {
                    if (String.Compare(folder.Uri, Convert.ToString(expression), ignoreCase) == 0 && folder.Id != excludeId)
                        return folder;
                    if (folder.HasChildFolders)
                    {
                        var folderFound = FindChild(folder.ChildFolders, expression, findBy, excludeId, ignoreCase);
                        if (folderFound != null)
                            return folderFound;
                    }
                }
                break;
            case FindByMethod.Key:

                foreach (var folder in parent)
                {
                    if (!String.IsNullOrEmpty(Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')')) &&
                        String.Compare(folder.Code, Convert.ToString(expression), ignoreCase) == 0 && folder.Id != excludeId)
                        return folder;

                    if (String.Compare(folder.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && folder.Id != excludeId)
                        return folder;

                    if (folder.HasChildFolders)
                    {
                        var folderFound = FindChild(folder.ChildFolders, expression, findBy, excludeId, ignoreCase);
                        if (folderFound != null)
                            return folderFound;
                    }
                }
                break;
            default:
                return FindChild(parent, expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
        }
        return null;
    }

    public CurveFolder? FindRoot(int id) => FindRoot(FindChild(id));
    public CurveFolder? FindRoot(string code) => FindRoot(FindChild(code));

    public CurveFolder? FindRoot(CurveFolder? folder)
    {
        while (folder != null && !String.IsNullOrEmpty(folder.Parent))
        {
            folder = FindChild(folder.Parent);
        }
        return folder;
    }

    public string GetFullPath(int id) => GetFullPath(FindChild(id));
    public string GetFullPath(string code) => GetFullPath(FindChild(code));

    public string GetFullPath(CurveFolder? folder)
    {
        if (folder == null || String.IsNullOrEmpty(folder.Parent))
            return folder == null ? String.Empty : folder.Name;
        String path = folder.Name;
        while (!String.IsNullOrEmpty(folder.Parent))
        {
            folder = FindChild(folder.Parent);
            if (folder is null)
                break;
            path = folder.Name + @"\" + path;
        }
        return path;
    }

    #endregion Child Item Methods

    public new CurveFolder? this[string code] { get => Find(code); }

    public new void Remove(int id) => base.Remove(Find(id));
    public new void Remove(string code) => base.Remove(Find(code));
    public new bool Contains(int id) => Find(id) != null;
    public new bool Contains(string code) => Find(code) != null;

    #endregion Public Methods
    #region Constructors

    public CurveFolders() : base(10) { }
    public CurveFolders(int capacity) : base(capacity) { }
    public CurveFolders(IEnumerable<CurveFolder> folders) : base(folders) { }

    #endregion Constructors

    #region _CurveFolders Interface

    CurveFolder[] _CurveFolders.ToArray() => base.ToArray();
    void _CurveFolders.RemoveRange(int index, int count) => RemoveRange(index, count);
    bool _CurveFolders.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);
    void _CurveFolders.Reverse() => Reverse();
    void _CurveFolders.ReverseRange(int index, int count) => ReverseRange(index, count);
    void _CurveFolders.Remove(CurveFolder folder) => Remove(folder);
    #endregion _CurveFolders Interface
}
#endregion CurveFolders
