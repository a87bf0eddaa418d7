using ActiproSoftware.SyntaxEditor;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// 差异比较编辑器
    /// </summary>
    public interface IDiffEditor : IEditor
    {
        #region Properties

        /// <summary>
        /// 获取或设置目标标题栏文字
        /// </summary>
        string TargetTitle { get; set; }

        /// <summary>
        /// 获取或设置源标题栏文字
        /// </summary>
        string SourceTitle { get; set; }

        /// <summary>
        /// 获取或设置目标文本内容
        /// </summary>
        string TargetText { get; set; }

        /// <summary>
        /// 获取或设置源文本内容
        /// </summary>
        string SourceText { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// 获取文本视图
        /// </summary>
        EditorView[] GetViews();

        /// <summary>
        /// 获取文本文档
        /// </summary>
        Document[] GetDocuments();

        /// <summary>
        /// 获取文本编辑器
        /// </summary>
        SyntaxEditor[] GetEditors();

        #endregion Methods

        #region Selections

        /// <summary>
        /// 获取当前文本选区
        /// </summary>
        Selection ActiveSelection { get; }

        /// <summary>
        /// 获取目标文本选区
        /// </summary>
        Selection TargetSelection { get; }

        /// <summary>
        /// 获取源文本选区
        /// </summary>
        Selection SourceSelection { get; }

        #endregion Selections

        #region Views

        /// <summary>
        /// 获取当前文本视图
        /// </summary>
        EditorView ActiveView { get; }

        /// <summary>
        /// 获取目标文本视图
        /// </summary>
        EditorView TargetView { get; }

        /// <summary>
        /// 获取源文本视图
        /// </summary>
        EditorView SourceView { get; }

        #endregion Views

        #region Documents

        /// <summary>
        /// 获取当前文本文档
        /// </summary>
        Document ActiveDocument { get; }

        /// <summary>
        /// 获取目标文本文档
        /// </summary>
        Document TargetDocument { get; }

        /// <summary>
        /// 获取源文本文档
        /// </summary>
        Document SourceDocument { get; }

        #endregion Documents

        #region Editors

        /// <summary>
        /// 获取当前文本编辑器
        /// </summary>
        SyntaxEditor ActiveEditor { get; }

        /// <summary>
        /// 获取目标文本编辑器
        /// </summary>
        SyntaxEditor TargetEditor { get; }

        /// <summary>
        /// 获取源文本编辑器
        /// </summary>
        SyntaxEditor SourceEditor { get; }

        #endregion Editors
    }
}
