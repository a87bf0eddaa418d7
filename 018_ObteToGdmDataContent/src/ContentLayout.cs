namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// Represents the layout.
    /// </summary>
    internal enum ContentLayout
    {
        /// <summary>
        ///The layout is not defined yet.
        /// </summary>
        None = 0,

        /// <summary>
        /// Indicates whether the layout is the all suppliers layout.
        /// </summary>
        Suppliers,

        /// <summary>
        /// Indicates whether the layout is the all contents layout.
        /// </summary>
        Contents,

        /// <summary>
        /// Indicates whether the layout is the all datasets layout.
        /// </summary>
        Datasets,

        /// <summary>
        /// Indicates whether the layout is the all files layout.
        /// </summary>
        Files,

        /// <summary>
        /// Indicates whether the layout is the selected suppliers layout.
        /// </summary>
        Supplier,

        /// <summary>
        /// Indicates whether the layout is the selected contents layout.
        /// </summary>
        Content,

        /// <summary>
        /// Indicates whether the layout is the selected datasets layout.
        /// </summary>
        Dataset,

        /// <summary>
        /// Indicates whether the layout is the selected files layout.
        /// </summary>
        File,

        /// <summary>
        /// Indicates whether the layout is the selected supplier contacts layout.
        /// </summary>
        Contacts,

        /// <summary>
        /// Indicates whether the layout is the supplier licenses layout.
        /// </summary>
        Licenses,

        /// <summary>
        /// Indicates whether the layout is the all layout.
        /// </summary>
        All,

        /// <summary>
        /// Indicates whether the layout is the selected dataset package layout.
        /// </summary>
        DatasetPackage,

        /// <summary>
        /// Indicates whether the layout is the all data packages layout.
        /// </summary>
        DataPackages,

        /// <summary>
        /// Indicates whether the layout is the selected data package layout.
        /// </summary>
        DataPackage,

        /// <summary>
        /// Indicates whether the layout is the supplier subscriptions layout.
        /// </summary>
        Subscriptions,

        /// <summary>
        /// Indicates whether the layout is the input files layout.
        /// </summary>
        InputFiles,

        /// <summary>
        /// Indicates whether the layout is the output files layout.
        /// </summary>
        OutputFiles
    }
}
