using ObroVik.MSO;
using Microsoft.Office.Interop.Excel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Extensions of <see cref="System.Collections.Generic.IEnumerable{T}"/> interface. This interface
	/// provides several extensions to the Microsoft Office interop classes.
	/// </summary>
	public static class OfficeExtensions
	{
		/// <summary>
		/// Inserts the given <see cref="OBDELIXRibbonCustomControl"/> object before a specified <see cref="OBDELIXRibbonCustomControl"/> object for this collection.
		/// </summary>
		/// <param name="controls">Specifies this <see cref="OBDELIXRibbonCustomControl"/> object collection</param>
		/// <param name="before">An <see cref="OBDELIXRibbonCustomControl"/> object that represents the item before which the new ribbon custom control object is inserted.</param>
		/// <param name="control">An <see cref="OBDELIXRibbonCustomControl"/> object to insert before</param>
		public static void Insert(this OBDELIXRibbonControlCollection controls, OBDELIXRibbonCustomControl before, OBDELIXRibbonCustomControl control) 
        {
            ((IList)controls).Insert(controls.IndexOf(before), control);
        }
        /// <summary>
        /// Sets the <see cref="OBDELIXRibbonControl.Enabled"/> <see cref="System.Boolean"/> value for a given 
        /// collection of <see cref="OBDELIXRibbonCustomControl"/> objects.
        /// </summary>
        /// <param name="controls">Specifies this <see cref="OBDELIXRibbonCustomControl"/> object collection</param>
        /// <param name="state">An <see cref="System.Boolean"/> value to set the <see cref="OBDELIXRibbonControl.Enabled"/> property</param>
        public static void SetEnabledState(this OBDELIXRibbonControlCollection controls, bool state)
        {
            // OfType drops anything in the collection that is not an OBDELIXRibbonCustomControl before
            // the typed overload runs.
            controls.OfType<OBDELIXRibbonCustomControl>().SetEnabledState(state);
        }
        /// <summary>
        /// Sets the <see cref="OBDELIXRibbonControl.Enabled"/> <see cref="System.Boolean"/> value for a given 
        /// collection of <see cref="OBDELIXRibbonCustomControl"/> objects.
        /// </summary>
        /// <param name="controls">Specifies this <see cref="OBDELIXRibbonSplitButton"/> object collection</param>
        /// <param name="state">An <see cref="System.Boolean"/> value to set the <see cref="OBDELIXRibbonControl.Enabled"/> property</param>
        public static void SetEnabledState(this IEnumerable<OBDELIXRibbonCustomControl> controls, bool state)
        {
            // Only buttons, menus and split buttons are changed; other control types are skipped.
            // Items inside menus and split buttons keep their own state.
            foreach (OBDELIXRibbonCustomControl control in controls)
            {
                if (control is OBDELIXRibbonButton)
                {
                    ((OBDELIXRibbonButton)control).Enabled = state;
                }
                else if (control is OBDELIXRibbonMenu)
                {
                    ((OBDELIXRibbonMenu)control).Enabled = state;
                }
                else if (control is OBDELIXRibbonSplitButton)
                {
                    ((OBDELIXRibbonSplitButton)control).Enabled = state;
                }
            }
        }

        /// <summary>
        /// Adds an <see cref="OBDELIXRibbonOnAction_EventHandler"/> event handler for a given 
        /// collection of <see cref="OBDELIXRibbonCustomControl"/> objects.
        /// </summary>
        /// <param name="controls">Specifies this <see cref="OBDELIXRibbonCustomControl"/> object collection</param>
        /// <param name="handler">An <see cref="OBDELIXRibbonOnAction_EventHandler"/> to set the control's <see cref="OBDELIXRibbonControl.OnAction"/> property</param>
        public static void AddHandler(this OBDELIXRibbonControlCollection controls, OBDELIXRibbonOnAction_EventHandler handler)
        {
            // Non-custom controls are filtered out first, as in SetEnabledState.
            controls.OfType<OBDELIXRibbonCustomControl>().AddHandler(handler);
        }
        /// <summary>
        /// Adds an <see cref="OBDELIXRibbonOnAction_EventHandler"/> event handler for a given 
        /// collection of <see cref="OBDELIXRibbonCustomControl"/> objects.
        /// </summary>
        /// <param name="controls">Specifies this <see cref="OBDELIXRibbonCustomControl"/> object collection</param>
        /// <param name="handler">An <see cref="OBDELIXRibbonOnAction_EventHandler"/> to set the control's <see cref="OBDELIXRibbonControl.OnAction"/> property</param>
        public static void AddHandler(this IEnumerable<OBDELIXRibbonCustomControl> controls, OBDELIXRibbonOnAction_EventHandler handler)
        {
            // Event subscription is additive, so calling this twice with the same handler makes it
            // run twice per click. Remove it with RemoveHandler using the same delegate.
            foreach (OBDELIXRibbonCustomControl control in controls)
            {
                // Plain buttons get the handler directly.
                if (control is OBDELIXRibbonButton)
                {
                    ((OBDELIXRibbonButton)control).OnClick += handler;
                }
                else if (control is OBDELIXRibbonMenu)
                {
                    // A menu has no click of its own here; only its direct child buttons are
                    // wired. Nested submenus are not searched.
                    foreach (OBDELIXRibbonCustomControl c in ((OBDELIXRibbonMenu)control).Controls)
                    {
                        if (c is OBDELIXRibbonButton)
                        {
                            ((OBDELIXRibbonButton)c).OnClick += handler;
                        }
                    }
                }
                else if (control is OBDELIXRibbonSplitButton)
                {
                    ((OBDELIXRibbonSplitButton)control).OnClick += handler;
                    // A split button is wired on itself and on its direct child buttons, so one
                    // handler serves both the main part and the dropdown items.
                    foreach (OBDELIXRibbonCustomControl c in ((OBDELIXRibbonSplitButton)control).Controls)
                    {
                        if (c is OBDELIXRibbonButton)
                        {
                            ((OBDELIXRibbonButton)c).OnClick += handler;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes an <see cref="OBDELIXRibbonOnAction_EventHandler"/> event handler for a given 
        /// collection of <see cref="OBDELIXRibbonCustomControl"/> objects.
        /// </summary>
        /// <param name="controls">Specifies this <see cref="OBDELIXRibbonCustomControl"/> object collection</param>
        /// <param name="handler">An <see cref="OBDELIXRibbonOnAction_EventHandler"/> to unset the control's <see cref="OBDELIXRibbonControl.OnAction"/> property</param>
        public static void RemoveHandler(this OBDELIXRibbonControlCollection controls, OBDELIXRibbonOnAction_EventHandler handler)
        {
            controls.OfType<OBDELIXRibbonCustomControl>().RemoveHandler(handler);
        }
        /// <summary>
        /// Removes an <see cref="OBDELIXRibbonOnAction_EventHandler"/> event handler for a given 
        /// collection of <see cref="OBDELIXRibbonCustomControl"/> objects.
        /// </summary>
        /// <param name="controls">Specifies this <see cref="OBDELIXRibbonCustomControl"/> object collection</param>
        /// <param name="handler">Specifies this <see cref="OBDELIXRibbonOnAction_EventHandler"/> object collection</param>
        public static void RemoveHandler(this IEnumerable<OBDELIXRibbonCustomControl> controls, OBDELIXRibbonOnAction_EventHandler handler)
        {
            // This must mirror AddHandler exactly, menu children and split-button children
            // included, or some subscriptions would be left behind.
            foreach (OBDELIXRibbonCustomControl control in controls)
            {
                if (control is OBDELIXRibbonButton)
                {
                    ((OBDELIXRibbonButton)control).OnClick -= handler;
                }
                else if (control is OBDELIXRibbonMenu)
                {
                    foreach (OBDELIXRibbonCustomControl c in ((OBDELIXRibbonMenu)control).Controls)
                    {
                        if (c is OBDELIXRibbonButton)
                        {
                            ((OBDELIXRibbonButton)c).OnClick -= handler;
                        }
                    }
                }
                else if (control is OBDELIXRibbonSplitButton)
                {
                    ((OBDELIXRibbonSplitButton)control).OnClick -= handler;
                    // The split button itself was unsubscribed above; this removes the handler
                    // from its child buttons.
                    foreach (OBDELIXRibbonCustomControl c in ((OBDELIXRibbonSplitButton)control).Controls)
                    {
                        if (c is OBDELIXRibbonButton)
                        {
                            ((OBDELIXRibbonButton)c).OnClick -= handler;
                        }
                    }
                }
            }
        }
	}
}
