/*
 * Describes a disposable explorer built on an AxReportControl with a browser and caption bar,
 * exposing its shown and initialized state, context menu actions and a filters view.
 */
using System;
using System.Windows.Forms;
using AxXtremeReportControl;
using XtremeReportControl;
using XtremeCommandBars;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Extensibility
{
    [System.CLSCompliant(false)]
    public interface IExplorer : IDisposable
    {

        AxReportControl Control { get; }
        IdeBrowser Browser { get; }
        CaptionBar CaptionBar { get; }

        bool Shown { get; }
        IdeContextMenuActions ContextMenuActions { get; }
        bool Initialized { get; }

        FiltersView Filters { get; }

        /// <summary>
        /// Pairs with ShowFiltersPane and HideFiltersPane for the filters pane.
        /// </summary>
        bool IsFiltersPaneShown { get; }
        void ShowFiltersPane();
        void HideFiltersPane();


        void Activate();

        void Reset();
        void Abort();
        bool IsActiveTab();
        void SelectBrowser();
    }

}
