/*
 * Carries the index of a requested virtual item and, where given, its draw state. Handlers fill
 * Item and may set CheckState, and the combo reads Item back after the handlers run.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
#pragma warning disable 659

namespace Ixbetia.WinACL
  {
      [DebuggerStepThrough]
      public class VirtualItemEventArgs : EventArgs {
      private readonly int _Index;
      private readonly DrawItemState _DrawState;
      private CheckState _CheckState;
      private object _Item;

      public int         Index     => _Index;
      public DrawItemState DrawState => _DrawState;
      public CheckState CheckState { get => _CheckState; set => _CheckState = value; }
      /// <summary>
      /// Stays null when no handler supplies an item; the combo then clears its selection.
      /// </summary>
      public object      Item      { get => _Item; set => _Item = value; }

      /// <summary>
      /// Without a draw state, DrawItemState.None is used.
      /// </summary>
      public VirtualItemEventArgs(int index) : this(index, DrawItemState.None)
        {
        }

      public VirtualItemEventArgs(int index, DrawItemState drawState)
        {
          _Index = index;
          _DrawState = drawState;
        }
      }
    }

namespace Ixbetia.WinACL
  {
    public delegate void VirtualItemEventHandler(object sender, VirtualItemEventArgs e);
  }
