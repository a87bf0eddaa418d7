/*
 * Builds the relationship graph that the dialog shows for one data object. OnLoad checks the
 * runtime type of the source object and calls the matching ShowRelationships overload. That
 * overload creates a fresh RelationshipNodes collection and adds the source first, so it is the
 * only node that gets ContextColor. It then walks down to children and up to parents, through
 * contents, datasets, dataset packages, data packages, input files, output files and
 * subscriptions, and hands the collection to the base ShowRelationships. Every node builder
 * derives its id from the item's Uri and reuses an existing node with that id, and every link is
 * added only after an Items.Find check. The file also holds small import/export handlers for
 * formulas and templates.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Transforms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ObteTo.Gdm.Types {
    #region TypesManager

    public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType> {
        #region Classes

        protected partial class DataContentRelationshipHandler : RelationshipHandler
        {
            #region Methods

            /// <summary>
            /// Goes downward from a supplier node. Each content is linked under the supplier once,
            /// and then its datasets and input files are expanded. Those calls continue down to
            /// dataset packages, output files and subscriptions.
            /// </summary>
            private void AddDataContents(
                RelationshipNodes nodes,
                RelationshipNode supplier,
                DataContents contents)
            {
                foreach (DataContent content in contents) {
                    RelationshipNode node = this.AddDataContent(nodes, content);

                    // An item and its link are always added as a pair, keyed by the child node id.
                    // The Find check keeps a content that is reached twice from getting a
                    // duplicate row or arrow.
                    if (supplier.Items.Find(node.Id) == null) {
                        supplier.Items.Add(new RelationshipItem(node.Id, node.Name));
                        supplier.Links.Add(new RelationshipLink { ItemId = node.Id, TargetNodeId = node.Id });
                    }

                    this.AddDatasets(nodes, node, content.Sets);
                    this.AddDataInputFiles(nodes, node, content.Files);
                }
            }

            /// <summary>
            /// Dataset view. Below the dataset come its dataset packages. Above it come its content
            /// and, through AddDataContent, that content's supplier.
            /// </summary>
            private void ShowRelationships(DataContentSet dataset)
            {
                var nodes = new RelationshipNodes();
                // This must run before any other add. The first node added is the one that takes
                // ContextColor, because the builders test nodes.Count == 0.
                RelationshipNode content = this.AddDataset(nodes, dataset);

                this.AddDatasetPackages(nodes, content, dataset.DatasetPackages);
                this.AddDataContent(nodes, dataset, content);

                base.ShowRelationships(nodes);
            }

            /// <summary>
            /// Adds a dataset to the relationship nodes.
            /// </summary>
            /// <param name="nodes">
            /// The <see cref="ObteTo.Gdm.Dialogs.RelationshipNodes" /> to add to.
            /// </param>
            /// <param name="dataset">The <see cref="ObteTo.Gdm.API.DataContentSet" /> to add.</param>
            /// <param name="context">The context <see cref="ObteTo.Gdm.Dialogs.RelationshipNode" />.</param>
            private void AddDataContent(
                RelationshipNodes nodes,
                DataContentSet dataset,
                RelationshipNode context)
            {
                // The parent content is looked up by ContentId. If there is no match, the dataset
                // is shown without any content or supplier above it.
                DataContent content = _MngRef.DataSuppliers.FindContent(dataset.ContentId);

                if (content == null) {
                    return;
                }

                // The returned node is the content node. It lists the dataset as one of its items,
                // so the arrow runs from the content down to the dataset.
                RelationshipNode supplier = this.AddDataContent(nodes, content);

                if (supplier.Items.Find(context.Id) == null) {
                    supplier.Items.Add(new RelationshipItem(context.Id, context.Name));
                    supplier.Links.Add(new RelationshipLink { ItemId = context.Id, TargetNodeId = context.Id });
                }

                // Continues upward from the content to its supplier, reusing the same node
                // collection.
                this.AddDataSupplier(nodes, content, supplier);
            }

            /// <summary>
            /// Input file view. Below the file come the output files produced from it, and above it
            /// come its content and supplier.
            /// </summary>
            private void ShowRelationships(DataContentFile inputFile)
            {
                var nodes = new RelationshipNodes();
                RelationshipNode file = this.AddDataInputFile(nodes, inputFile);
                // Output files are found by the input file's Uri. The result is wrapped in
                // DataOutputFileInfos so that AddDataOutputFiles can walk it, including each
                // file's subscriptions.
                var outputFiles = new DataOutputFileInfos(_MngRef.DataOutputFiles.GetOutputFiles(inputFile.Uri));

                this.AddDataOutputFiles(nodes, file, outputFiles);
                this.AddDataContent(nodes, inputFile, file);

                base.ShowRelationships(nodes);
            }

            /// <summary>
            /// Adds an input file to the relationship nodes.
            /// </summary>
            /// <param name="nodes">
            /// The <see cref="ObteTo.Gdm.Dialogs.RelationshipNodes" /> to add to.
            /// </param>
            /// <param name="inputFile">The <see cref="ObteTo.Gdm.API.DataContentFile" /> to add.</param>
            /// <param name="context">The context <see cref="ObteTo.Gdm.Dialogs.RelationshipNode" />.</param>
            private void AddDataContent(
                RelationshipNodes nodes,
                DataContentFile inputFile,
                RelationshipNode context)
            {
                // Works the same way as the dataset overload, but the content is found through the
                // input file's ContentId. The file node becomes an item of the content node.
                DataContent content = _MngRef.DataSuppliers.FindContent(inputFile.ContentId);

                if (content == null) {
                    return;
                }

                RelationshipNode supplier = this.AddDataContent(nodes, content);

                if (supplier.Items.Find(context.Id) == null) {
                    supplier.Items.Add(new RelationshipItem(context.Id, context.Name));
                    supplier.Links.Add(new RelationshipLink { ItemId = context.Id, TargetNodeId = context.Id });
                }

                this.AddDataSupplier(nodes, content, supplier);
            }

            /// <summary>
            /// Adds a dataset to the relationship nodes.
            /// </summary>
            /// <param name="nodes">The <see cref="ObteTo.Gdm.Dialogs.RelationshipNodes" /> to add to.</param>
            /// <param name="dataset">The <see cref="ObteTo.Gdm.API.DataContentSet" /> to add.</param>
            /// <returns>The added <see cref="ObteTo.Gdm.Dialogs.RelationshipNode" />.</returns>
            private RelationshipNode AddDataset(
                RelationshipNodes nodes,
                DataContentSet dataset)
            {
                // The id is computed from the Uri, so the same dataset always maps to the same id.
                // For example, a dataset reached both from its content and from one of its dataset
                // packages shares a single node.
                int id = CoreGlobals.ComputeId(dataset.Uri);
                RelationshipNode node = nodes.Find(id);

                if (node != null) {
                    return node;
                }

                // The Text holds the code and the number of dataset packages on two lines. The
                // Description is the Uri, then the details on the next line. The fixed dataset
                // color is used unless this is the first node.
                node = new RelationshipNode {
                    Id = id,
                    Name = dataset.Name,
                    Text = string.Format("Code: {0}\r\nDataset packages: {1}", dataset.Code, dataset.DatasetPackages.Count),
                    Description = dataset.Uri + "\r\n" + dataset.Details,
                    Color = nodes.Count == 0 ? RelationshipNode.ContextColor : Color.FromArgb(255, 249, 201, 211),
                    ImageIndex = 2
                };

                nodes.Add(node);

                return node;
            }

            /// <summary>
            /// Goes upward from a dataset package to its dataset, found by ContentSetId. The
            /// dataset node lists the package, and the walk continues up to content and supplier.
            /// Nothing is added if the dataset is not found.
            /// </summary>
            private void AddDataset(
                RelationshipNodes nodes,
                DatasetPackage package,
                RelationshipNode context)
            {
                DataContentSet dataset = _MngRef.DataSuppliers.FindSet(package.ContentSetId);

                if (dataset == null) {
                    return;
                }

                RelationshipNode node = this.AddDataset(nodes, dataset);

                if (node.Items.Find(context.Id) == null) {
                    node.Items.Add(new RelationshipItem(context.Id, context.Name));
                    node.Links.Add(new RelationshipLink { ItemId = context.Id, TargetNodeId = context.Id });
                }

                this.AddDataContent(nodes, dataset, node);
            }

            /// <summary>
            /// Goes downward from a content node. Each dataset is linked once and then expanded
            /// into its dataset packages, and those packages link on to their root data packages.
            /// </summary>
            private void AddDatasets(
                RelationshipNodes nodes,
                RelationshipNode content,
                DataContentSets datasets)
            {
                foreach (DataContentSet dataset in datasets) {
                    RelationshipNode node = this.AddDataset(nodes, dataset);

                    if (content.Items.Find(node.Id) == null) {
                        content.Items.Add(new RelationshipItem(node.Id, node.Name));
                        content.Links.Add(new RelationshipLink { ItemId = node.Id, TargetNodeId = node.Id});
                    }

                    this.AddDatasetPackages(nodes, node, dataset.DatasetPackages);
                }
            }

            /// <summary>
            /// Data package view, one level deep. The package lists its dataset packages, but those
            /// nodes are not expanded any further here.
            /// </summary>
            private void ShowRelationships(DataPackage package)
            {
                var nodes = new RelationshipNodes();
                RelationshipNode node = this.AddDataPackage(nodes, package);

                // Uses the single-node builder rather than AddDatasetPackages, so no root package
                // lookup happens for these children.
                foreach (DatasetPackage datasetPackage in package.DatasetPackages) {
                    RelationshipNode packageNode = this.AddDatasetPackage(nodes, datasetPackage);

                    if (node.Items.Find(packageNode.Id) == null) {
                        node.Items.Add(new RelationshipItem(packageNode.Id, packageNode.Name));
                        node.Links.Add(new RelationshipLink { ItemId = packageNode.Id, TargetNodeId = packageNode.Id });
                    }
                }

                base.ShowRelationships(nodes);
            }

            /// <summary>
            /// Adds a package to the relationship nodes.
            /// </summary>
            /// <param name="nodes">
            /// The <see cref="ObteTo.Gdm.Dialogs.RelationshipNodes" /> to add to.
            /// </param>
            /// <param name="package">The <see cref="ObteTo.Gdm.API.DataPackage" /> to add.</param>
            /// <param name="statistics">
            /// The <see langword="true" /> to include related statistics; otherwise, <see langword="false" />.
            /// </param>
            /// <returns>The added <see cref="ObteTo.Gdm.Dialogs.RelationshipNode" />.</returns>
            private RelationshipNode AddDataPackage(
                RelationshipNodes nodes,
                DataPackage package,
                bool statistics = true)
            {
                // If a node with this id already exists, it is returned as it is. The statistics
                // flag is then ignored, and the first caller's Text is kept.
                int id = CoreGlobals.ComputeId(package.Uri);
                RelationshipNode node = nodes.Find(id);

                if (node != null) {
                    return node;
                }

                // Builds a multi-line Text. The Type line is the enum name passed through
                // AsBrokenWords. Commodity and Market lines appear only when the value is
                // non-blank after trimming. For example, a package with a blank Market and
                // statistics set to false shows only the Code, Type and Commodity lines.
                var sb = new StringBuilder(1024);
                
                sb.AppendLine("Code:  " + package.Code);
                sb.AppendLine("Type:  " + package.Type.ToString().AsBrokenWords());
                
                if (Strings.Trim(package.Commodity).Length > 0) {
                    sb.AppendLine("Commodity:  " + package.Commodity);
                }

                if (Strings.Trim(package.Market).Length > 0) {
                    sb.AppendLine("Market:  " + package.Market);
                }

                if (statistics) {
                    sb.AppendLine("Dataset packages:  " + package.DatasetPackages.Count);
                }

                node = new RelationshipNode {
                    Id = id,
                    Name = package.Name,
                    Text = sb.ToString(),
                    Description = package.Uri + "\r\n" + package.Details,
                    Color = nodes.Count == 0 ? RelationshipNode.ContextColor : Color.FromArgb(255, 97, 221, 139),
                    ImageIndex = 1
                };

                nodes.Add(node);
                
                return node;
            }

            /// <summary>
            /// Links a dataset package to its data package, found by PackageId. The direction
            /// depends on axes. Horizontal makes the package node list the dataset package.
            /// Vertical adds the package node, without statistics, as an item of the dataset
            /// package.
            /// </summary>
            private void AddDataPackage(
                RelationshipNodes nodes,
                DatasetPackage package,
                RelationshipNode context,
                RelationshipAxes axes)
            {
                DataPackage mainPackage = _MngRef.DataPackages.Find(package.PackageId);

                if (mainPackage == null) {
                    return;
                }

                if (axes == RelationshipAxes.Horizontal) {
                    RelationshipNode node = this.AddDataPackage(nodes, mainPackage);

                    // In horizontal mode, nothing more is done once the package already lists this
                    // dataset package.
                    if (node.Items.Find(context.Id) != null) {
                        return;
                    }

                    node.Items.Add(new RelationshipItem(context.Id, context.Name));
                    node.Links.Add(new RelationshipLink { ItemId = context.Id, TargetNodeId = context.Id });
                }
                else {
                    RelationshipNode node = this.AddDataPackage(nodes, mainPackage, false);

                    if (context.Items.Find(mainPackage.Id) != null) {
                        return;
                    }

                    context.Items.Add(new RelationshipItem(node.Id, node.Name));
                    context.Links.Add(new RelationshipLink { ItemId = node.Id, TargetNodeId = node.Id });
                }
            }

            /// <summary>
            /// Dataset package view. If ContentSetId is positive, the package is placed under its
            /// dataset, content and supplier, and points down to its data package. Otherwise only
            /// the data package is added, and that package lists the dataset package.
            /// </summary>
            private void ShowRelationships(DatasetPackage package)
            {
                var nodes = new RelationshipNodes();
                RelationshipNode node = this.AddDatasetPackage(nodes, package);

                if (package.ContentSetId > 0) {
                    this.AddDataPackage(nodes, package, node, RelationshipAxes.Vertical);
                    this.AddDataset (nodes, package, node);
                }
                else {
                    this.AddDataPackage(nodes, package, node, RelationshipAxes.Horizontal);
                }

                base.ShowRelationships(nodes);
            }

            /// <summary>
            /// Adds a dataset package to the relationship nodes.
            /// </summary>
            /// <param name="nodes">
            /// The <see cref="ObteTo.Gdm.Dialogs.RelationshipNodes" /> to add to.
            /// </param>
            /// <param name="package">The <see cref="ObteTo.Gdm.API.DatasetPackage" /> to add.</param>
            /// <returns>The added <see cref="ObteTo.Gdm.Dialogs.RelationshipNode" />.</returns>
            private RelationshipNode AddDatasetPackage(RelationshipNodes nodes, DatasetPackage package)
            {
                // Reuses a node by its Uri-derived id. The Text holds only the code.
                int id = CoreGlobals.ComputeId(package.Uri);
                RelationshipNode node = nodes.Find(id);

                if (node != null) {
                    return node;
                }

                node = new RelationshipNode {
                    Id = id,
                    Name = package.Name,
                    Text = "Code: " + package.Code,
                    Description = package.Uri + "\r\n" + package.Details,
                    Color = nodes.Count == 0 ? RelationshipNode.ContextColor : Color.FromArgb(255, 211, 184, 160),
                    ImageIndex = 4
                };

                nodes.Add(node);
                
                return node;
            }

            /// <summary>
            /// Adds a collection of package to the relationship nodes.
            /// </summary>
            /// <param name="nodes">
            /// The <see cref="ObteTo.Gdm.Dialogs.RelationshipNodes" /> to add to.
            /// </param>
            /// <param name="dataset">The <see cref="ObteTo.Gdm.Dialogs.RelationshipNode" /> parent.</param>
            /// <param name="packages">
            /// The <see cref="ObteTo.Gdm.API.DatasetPackages" /> to add.
            /// </param>
            private void AddDatasetPackages(
                RelationshipNodes nodes,
                RelationshipNode dataset,
                DatasetPackages packages)
            {
                // Goes downward from a dataset node. Each dataset package is linked once. FindRoot
                // is then called with the package Id and OriginKind.DataPackage. When it finds a
                // root, that data package is added without statistics as a child of the dataset
                // package node.
                foreach (DatasetPackage package in packages) {
                    RelationshipNode node = this.AddDatasetPackage(nodes, package);

                    if (dataset.Items.Find(node.Id) == null) {
                        dataset.Items.Add(new RelationshipItem(node.Id, node.Name));
                        dataset.Links.Add(new RelationshipLink { ItemId = node.Id, TargetNodeId = node.Id});
                    }

                    DataPackage mainPackage = _MngRef.DataPackages.FindRoot(package.Id, OriginKind.DataPackage);

                    if (mainPackage != null) {
                        RelationshipNode mainNode = this.AddDataPackage(nodes, mainPackage, false);

                        if (node.Items.Find(mainNode.Id) == null) {
                            node.Items.Add(new RelationshipItem(mainNode.Id, mainNode.Name));
                            node.Links.Add(new RelationshipLink { ItemId = mainNode.Id, TargetNodeId = mainNode.Id });
                        }
                    }
                }
            }

            /// <summary>
            /// Adds an input file to the relationship nodes.
            /// </summary>
            /// <param name="nodes">
            /// The <see cref="ObteTo.Gdm.Dialogs.RelationshipNodes" /> to add to.
            /// </param>
            /// <param name="inputFile">The <see cref="ObteTo.Gdm.API.DataContentFile" /> to add.</param>
            /// <returns>The added <see cref="ObteTo.Gdm.Dialogs.RelationshipNode" />.</returns>
            private RelationshipNode AddDataInputFile(
                RelationshipNodes nodes,
                DataContentFile inputFile)
            {
                // Reuses a node by its Uri-derived id. Otherwise it adds an input file node with
                // the code as its Text.
                int id = CoreGlobals.ComputeId(inputFile.Uri);
                RelationshipNode node = nodes.Find(id);

                if (node != null) {
                    return node;
                }

                node = new RelationshipNode {
                    Id = id,
                    Name = inputFile.Name,
                    Text = "Code: " + inputFile.Code,
                    Description = inputFile.Uri + "\r\n" + inputFile.Details,
                    Color = nodes.Count == 0 ? RelationshipNode.ContextColor : Color.FromArgb(255, 190, 215, 43),
                    ImageIndex = 5
                };

                nodes.Add(node);

                return node;
            }

            /// <summary>
            /// Adds an input file to the relationship nodes.
            /// </summary>
            /// <param name="nodes">
            /// The <see cref="ObteTo.Gdm.Dialogs.RelationshipNodes" /> to add to.
            /// </param>
            /// <param name="outputFile">The <see cref="ObteTo.Gdm.API.DataOutputFile" /> to add.</param>
            /// <param name="context">The context <see cref="ObteTo.Gdm.Dialogs.RelationshipNode" />.</param>
            private void AddDataInputFile(
                RelationshipNodes nodes,
                DataOutputFile outputFile,
                RelationshipNode context)
            {
                // Goes upward from an output file to the input file it came from, looked up by
                // ContentUri as a Uri. If no input file is found, the walk stops here.
                DataContentFile inputFile = _MngRef.DataSuppliers.FindFile(
                    outputFile.ContentUri, 
                    FindByMethod.Uri);

                if (inputFile == null) {
                    return;
                }

                // The input file node lists the output file. The call after this continues up to
                // the content and supplier.
                RelationshipNode node = this.AddDataInputFile(nodes, inputFile);

                if (node.Items.Find(context.Id) == null) {
                    node.Items.Add(new RelationshipItem(context.Id, context.Name));
                    node.Links.Add(new RelationshipLink { ItemId = context.Id, TargetNodeId = context.Id });
                }

                this.AddDataContent(nodes, inputFile, node);
            }

            /// <summary>
            /// Goes downward from a content node. Each input file is linked once. Its output files
            /// are then fetched by the file's Uri and expanded down to their subscriptions.
            /// </summary>
            private void AddDataInputFiles(
                RelationshipNodes nodes,
                RelationshipNode content,
                DataContentFiles inputFiles)
            {
                foreach (DataContentFile inputFile in inputFiles) {
                    RelationshipNode node = this.AddDataInputFile(nodes, inputFile);

                    if (content.Items.Find(node.Id) == null) {
                        content.Items.Add(new RelationshipItem(node.Id, node.Name));
                        content.Links.Add(new RelationshipLink { ItemId = node.Id, TargetNodeId = node.Id });
                    }
                    
                    var outputFiles = new DataOutputFileInfos(_MngRef.DataOutputFiles.GetOutputFiles(inputFile.Uri));

                    this.AddDataOutputFiles(nodes, node, outputFiles);
                }
            }

            /// <summary>
            /// Output file view. Subscriptions are placed below the output file, and its input
            /// file, content and supplier above it.
            /// </summary>
            private void ShowRelationships(DataOutputFile outputFile)
            {
                var nodes = new RelationshipNodes();
                RelationshipNode file = this.AddDataOutputFile(nodes, outputFile);

                this.AddDataSubscriptions(nodes, file, outputFile.Subscriptions);
                this.AddDataInputFile(nodes, outputFile, file);

                base.ShowRelationships(nodes);
            }

            /// <summary>
            /// Adds a output file to the relationship nodes.
            /// </summary>
            /// <param name="nodes">The <see cref="ObteTo.Gdm.Dialogs.RelationshipNodes" /> to add to.</param>
            /// <param name="outputFile">The <see cref="ObteTo.Gdm.API.DataOutputFileInfo" /> to add.</param>
            /// <returns>The added <see cref="ObteTo.Gdm.Dialogs.RelationshipNode" />.</returns>
            private RelationshipNode AddDataOutputFile(
                RelationshipNodes nodes,
                DataOutputFileInfo outputFile)
            {
                // Reuses a node by its Uri-derived id. The subscription count in Text comes from
                // the cached OutputFiles list matched by Id. It falls back to 0 when there is no
                // match or Subscriptions is null. The first call here triggers loading that cache.
                int id = CoreGlobals.ComputeId(outputFile.Uri);
                RelationshipNode node = nodes.Find(id);

                if (node != null) {
                    return node;
                }

                node = new RelationshipNode {
                    Id = id,
                    Name = outputFile.Name,
                    Text = string.Format("Code: {0}\r\nSubscriptions: {1}", outputFile.Code, this.OutputFiles.Find(outputFile.Id)?.Subscriptions?.Count ?? 0),
                    Description = outputFile.Uri + "\r\n" + outputFile.Details,
                    Color = nodes.Count == 0 ? RelationshipNode.ContextColor : Color.FromArgb(100, 210, 174, 109),
                    ImageIndex = 6
                };

                nodes.Add(node);

                return node;
            }

            /// <summary>
            /// Adds a collection of output file to the relationship nodes.
            /// </summary>
            /// <param name="nodes">
            /// The <see cref="ObteTo.Gdm.Dialogs.RelationshipNodes" /> to add to.
            /// </param>
            /// <param name="inputFile">The <see cref="ObteTo.Gdm.Dialogs.RelationshipNode" /> parent.</param>
            /// <param name="outputFiles">
            /// The <see cref="ObteTo.Gdm.API.DataOutputFileInfos" /> to add.
            /// </param>
            private void AddDataOutputFiles(
                RelationshipNodes nodes,
                RelationshipNode inputFile,
                DataOutputFileInfos outputFiles)
            {
                // Subscriptions are read from the cached full output file list, not from the info
                // object. They are added only when a match is found and HasSubscriptions is true.
                foreach (DataOutputFileInfo outputFile in outputFiles) {
                    RelationshipNode node = this.AddDataOutputFile(nodes, outputFile);

                    if (inputFile.Items.Find(node.Id) == null) {
                        inputFile.Items.Add(new RelationshipItem(node.Id, node.Name));
                        inputFile.Links.Add(new RelationshipLink { ItemId = node.Id, TargetNodeId = node.Id });
                    }
                    
                    DataOutputFile target = this.OutputFiles.Find(outputFile.Id);

                    if (target != null && target.HasSubscriptions) {
                        this.AddDataSubscriptions(nodes, node, target.Subscriptions);
                    }
                }
            }

            /// <summary>
            /// Goes upward from a subscription. The API returns the output files for the
            /// subscription's Uri. Each output file node lists the subscription, and the walk
            /// continues up through input file, content and supplier.
            /// </summary>
            private void AddDataOutputFiles(
                RelationshipNodes nodes,
                DataSubscription subscription,
                RelationshipNode context)
            {
                DataOutputFiles outputFiles = _MngRef.API.GetDataOutputFiles(subscription.Uri);

                foreach (DataOutputFile outputFile in outputFiles) {
                    RelationshipNode node = this.AddDataOutputFile(nodes, outputFile);

                    if (node.Items.Find(context.Id) == null) {
                        node.Items.Add(new RelationshipItem(context.Id, context.Name));
                        node.Links.Add(new RelationshipLink { ItemId = context.Id, TargetNodeId = context.Id });
                    }

                    this.AddDataInputFile(nodes, outputFile, node);
                }
            }

            /// <summary>
            /// Lazily loads every output file once through the API and sorts the list. After that,
            /// reads return the stored list without another API call.
            /// </summary>
            private DataOutputFiles OutputFiles {
                get {
                    if (_OutputFiles != null) {
                        return _OutputFiles;
                    }

                    _OutputFiles = _MngRef.API.GetAllDataOutputFiles();
                    _OutputFiles.Sort();

                    return _OutputFiles;
                }
            }

            /// <summary>
            /// Shows the relationships of the specified <see cref="ObteTo.Gdm.API.DataSubscription" />.
            /// </summary>
            /// <param name="subscription">The <see cref="ObteTo.Gdm.API.DataSubscription" /> to show.</param>
            private void ShowRelationships(DataSubscription subscription)
            {
                // The subscription node must be added first so that it takes ContextColor. The
                // output files above it are added after it.
                var nodes = new RelationshipNodes();
                RelationshipNode subs = this.AddDataSubscription(nodes, subscription);

                this.AddDataOutputFiles(nodes, subscription, subs);
                base.ShowRelationships(nodes);
            }

            /// <summary>
            /// Adds a subscription to the relationship nodes.
            /// </summary>
            /// <param name="nodes">
            /// The <see cref="ObteTo.Gdm.Dialogs.RelationshipNodes" /> to add to.
            /// </param>
            /// <param name="subscription">
            /// The <see cref="ObteTo.Gdm.API.DataSubscription" /> to add.
            /// </param>
            /// <returns>The added <see cref="ObteTo.Gdm.Dialogs.RelationshipNode" />.</returns>
            private RelationshipNode AddDataSubscription(
                RelationshipNodes nodes,
                DataSubscription subscription)
            {
                // The Text gets a Location line only when MessageLocation is not null or empty.
                // The Description uses Message rather than Details.
                int id = CoreGlobals.ComputeId(subscription.Uri);
                RelationshipNode node = nodes.Find(id);

                if (node != null) {
                    return node;
                }

                node = new RelationshipNode {
                    Id = id,
                    Name = subscription.Name,
                    Text = "Code: " + subscription.Code + (string.IsNullOrEmpty(subscription.MessageLocation) ? string.Empty : "\r\nLocation: " + subscription.MessageLocation),
                    Description = subscription.Uri + "\r\n" + subscription.Message,
                    Color = nodes.Count == 0 ? RelationshipNode.ContextColor : Color.FromArgb(255, 229, 212, 240),
                    ImageIndex = 7
                };

                nodes.Add(node);

                return node;
            }

            /// <summary>
            /// Goes downward from an output file node. Each subscription is linked once and not
            /// expanded any further.
            /// </summary>
            private void AddDataSubscriptions(
                RelationshipNodes nodes,
                RelationshipNode outputFile,
                DataSubscriptions subscriptions)
            {
                foreach (DataSubscription subscription in subscriptions) {
                    RelationshipNode node = this.AddDataSubscription(nodes, subscription);

                    if (outputFile.Items.Find(node.Id) == null) {
                        outputFile.Items.Add(new RelationshipItem(node.Id, node.Name));
                        outputFile.Links.Add(new RelationshipLink { ItemId = node.Id, TargetNodeId = node.Id });
                    }
                }
            }

            #endregion Methods

            #region Base Dialog Methods

            /// <summary>
            /// Runs under a wait cursor. It clears the graph, and the first type check that matches
            /// sets the caption and builds that view. If the source matches none of the types, the
            /// graph stays empty, but ResetView still runs.
            /// </summary>
            protected override void OnLoad() {
                using (new WaitCursor()) {
                    this.FlowGraph.Clear();

                    if (_Source is DataPackage) {
                        var package = (DataPackage)_Source;

                        this.Text = "Data Package Relationships - " + package.Name;
                        this.ShowRelationships(package);
                    }
                    else if (_Source is DataSupplier) {
                        var supplier = (DataSupplier)_Source;

                        this.Text = "Supplier Relationships - " + supplier.Name;
                        this.ShowRelationships(supplier);
                    }
                    else if (_Source is DataContent) {
                        var content = (DataContent)_Source;

                        this.Text = "Content Relationships - " + content.Name;
                        this.ShowRelationships(content);
                    }
                    else if (_Source is DataContentSet) {
                        var dataset = (DataContentSet)_Source;

                        this.Text = "Dataset Relationships - " + dataset.Name;
                        this.ShowRelationships(dataset);
                    }
                    else if (_Source is DataContentFile) {
                        var inputFile = (DataContentFile)_Source;

                        this.Text = "Input File Relationships - " + inputFile.Name;
                        this.ShowRelationships(inputFile);
                    }
                    else if (_Source is DatasetPackage) {
                        var dataset = (DatasetPackage)_Source;

                        this.Text = "Dataset Package Relationships - " + dataset.Name;
                        this.ShowRelationships(dataset);
                    }
                    else if (_Source is DataOutputFile) {
                        var outputFile = (DataOutputFile)_Source;

                        this.Text = "Output File Relationships - " + outputFile.Name;
                        this.ShowRelationships(outputFile);
                    }
                    else if (_Source is DataSubscription) {
                        var subscription = (DataSubscription)_Source;

                        this.Text = "Subscription Relationships - " + subscription.Name;
                        this.ShowRelationships(subscription);
                    }

                    this.FlowGraph.ResetView();
                }
            }

            /// <summary>
            /// Registers eight images in order. A node's ImageIndex selects an image by its
            /// position in this list.
            /// </summary>
            protected override void InitializeFlowGraph() {
                base.AddImages(
                    "1146", // -- supplier (0)
                    "1152", // -- package (1)
                    "1120", // -- dataset (2)
                    "1123", // -- dataset package (3)
                    "1155", // -- content (4)
                    "1174", // -- input file (5)
                    "1165", // -- output file (6)
                    "1163"  // -- subscription (7)
                );
            }

            #endregion Base Dialog Methods
            
            /// <summary>
            /// Stores the manager and the source. The manager is used for every lookup through
            /// DataSuppliers, DataPackages, DataOutputFiles and API. The source is the object
            /// OnLoad dispatches on.
            /// </summary>
            public DataContentRelationshipHandler(
                TypesManager manager,
                object source) : base() {
                _MngRef = manager;
                _Source = source;
            }
        }

        /// <summary>
        /// Describes formulas for import and export: the transform format, the item type, the
        /// icons, the key name and the listed items.
        /// </summary>
        private class FormulaImportExportHandler : ImportExportHandler {
            #region Fields

            private readonly TypesManager _Manager;

            #endregion Fields

            #region Properties

            public override TransformFormat Format {
                get { return TransformFormat.GDMXGD21; }
            }

            public override Type Type {
                get { return typeof(Formula); }
            }

            public override int ListIcon {
                get { return 1489; }
            }

            public override int ItemIcon {
                get { return 1511; }
            }

            public override string KeyName {
                get { return "name"; }
            }

            /// <summary>
            /// The flag is added only when the server Uri has a version and the API does not
            /// support formulas. Otherwise it is removed from the base options, so a Uri without a
            /// version always clears it.
            /// </summary>
            public override ImportExportOption Options {
                get {
                    return _Manager.ServerUri.HasVersion && !_Manager.API.SupportsFormulas
                        ? base.Options | ImportExportOption.RequiresUpdatedGdmServer
                        : base.Options & ~ImportExportOption.RequiresUpdatedGdmServer;    
                }
            }

            #endregion Properties

            #region Methods

            /// <summary>
            /// Yields one ItemInfo per formula in the manager, holding its Name and Uri with the
            /// shared item icon.
            /// </summary>
            public override IEnumerable<ItemInfo> GetItems() => 
                _Manager.Formulas.Select(type => new ItemInfo(type.Name, type.Uri, ItemIcon));

            #endregion Methods

            #region Constructors

            /// <summary>
            /// Keeps the manager, which Options and GetItems read.
            /// </summary>
            public FormulaImportExportHandler(TypesManager manager) {
                _Manager = manager;
            }

            #endregion Constructors
        }

        private partial class TemplateImportExportHandler : ImportExportHandler {
            #region Fields

            private readonly TypesManager _Manager;

            #endregion Fields

            #region Properties

            public override TransformFormat Format {
                get { return TransformFormat.GDMXGD21; }
            }

            public override Type Type {
                get { return typeof(Template); }
            }

            /// <summary>
            /// Item mapping is always added on top of whatever the base options are.
            /// </summary>
            public override ImportExportOption Options {
                get { return base.Options | ImportExportOption.RequiresItemMapping; }
            }

            public override int ListIcon {
                get { return 1201; }
            }

            public override int ItemIcon {
                get { return 1202; }
            }

            #endregion Properties

            /// <summary>
            /// A leading // in XPath searches from the root of the owning document, not just this
            /// node's subtree. A null node makes both tests null, so the method returns false.
            /// </summary>
            public override bool HasItems(XmlNode node) {
                return node?.SelectSingleNode("//templateView") != null ||
                       node?.SelectSingleNode("//templates/template") != null;
            }
        }

        #endregion Classes
    }

    #endregion TypesManager
}
