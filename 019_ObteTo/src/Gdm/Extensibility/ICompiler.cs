using ActiproSoftware.SyntaxEditor;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Compiler contract for the syntax editor; it extends syntax validation with an optional
    /// compilation unit and per-key dynamic source projects.
    /// </summary>
    public interface ICompiler : ISyntaxValidator
    {
        #region Properties

        /// <summary>
        /// 返回是否具有编译单元
        /// </summary>
        bool HasCompilationUnit { get; }

        /// <summary>
        /// 返回编译单元
        /// </summary>
        ICompilationUnit CompilationUnit { get; }

        /// <summary>
        /// Returns true if the compilation is supported.
        /// 如果支持编译则返回true。
        /// </summary>
        bool SupportsCompilation { get; }

        /// <summary>
        /// Returns true if projects are supported.
        /// 如果支持项目，则返回true。
        /// </summary>
        bool SupportsSourceProject { get; }

        #endregion Properties

        #region LoadSourceProjectContent

        /// <summary>
        /// 代码片段加编译动态创建项目集合中
        /// </summary>
        /// <param name="key">键名</param>
        /// <param name="code">代码片段</param>
        /// <returns>返回项目名</returns>
        string LoadSourceProjectContent(string key, string code);

        #endregion LoadSourceProjectContent

        #region ClearSourceProjectContent

        /// <summary>
        /// 清除动态项目集合中的项目
        /// </summary>
        /// <param name="key">键名</param>
        void ClearSourceProjectContent(string key);

        #endregion ClearSourceProjectContent
    }
}
