/*
 * Models a fork step in the workflow diagram as a table node whose rows are named outgoing
 * transitions, edited in a property-grid category with id 1777. Populate builds that category.
 * OnValueChanged and ExecContextCmd keep three things in step when a name is edited, removed or
 * added: the Transitions list, the diagram table found by name through the active step factory,
 * and the error list. Validate checks each outgoing link of every row. GetFork turns the step into
 * a Fork object for both Serialize and ToXml.
 */
using System;
using System.Collections.Generic;
using MindFusion.Diagramming;
using ObteTo.Gdm;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Workflow.JbpmXml;

namespace ObteTo.Gdm.Workflow.Steps
{
	[Serializable]
	internal class ForkStep : AbstractStep
	{
		internal override bool CanHaveTransitions
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Allows deletion only while the transitions category has more than two children. With
		/// three children it returns true; with two it returns false.
		/// </summary>
		internal override bool CanDeleteTransition(XtremePropertyGrid.PropertyGridItem item)
		{
			return item.Parent.Childs.Count > 2;
		}

		public override AbstractStep Clone()
		{
			return new ForkStep(this);
		}

		internal override void OnValueChanged(AxXtremePropertyGrid.AxPropertyGrid control, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
		{
			if (e.item.Parent == null)
			{
				return;
			}

			// 1777 is the id Populate gives the Transitions category, so this branch handles an
			// edited transition name.
			if (e.item.Parent.Id == 1777)
			{
				StepFactory factory = ResModule.ActiveStepFactory;
				if (factory != null)
				{
					TableNode table = factory.FindTable(Name);
					// Childs is indexed from 1, so child i maps to table row and list index i - 1.
					// For example, editing the second child renames Transitions[1].
					for (int i = 1; i <= e.item.Parent.Childs.Count; i++)
					{
						XtremePropertyGrid.PropertyGridItem item = e.item.Parent.Childs[i];
						if (e.item == item)
						{
							SetTransition(table, i - 1, (e.item.Value).ToString());
							Transitions[i - 1] = (e.item.Value).ToString();
						}
					}
				}

				// The error list is refreshed even when no factory is active.
				ResModule.SyncErrorList();
			}
			else
			{
				base.OnValueChanged(control, e);
			}
		}

		internal override void ExecContextCmd(AxXtremePropertyGrid.AxPropertyGrid control, int cmdId)
		{
			switch (cmdId)
			{
				case 757:
					if (control.Selected?.Parent == null)
					{
						return;
					}
					XtremePropertyGrid.PropertyGridItem parent = control.Selected;
					// Only a child of the Transitions category is removed here; any other
					// selection falls through to the base handler.
					if (parent.Parent.Id == 1777)
					{
						Transitions.Remove(parent.Value.ToString());
						parent.Remove();
						StepFactory factory = ResModule.ActiveStepFactory;
						if (factory != null)
						{
							// The table is rebuilt from the updated list and its anchors are added
							// again, instead of one row being deleted.
							TableNode table = factory.FindTable(Name);
							CreateTable(table);
							AddAnchors(table, Transitions);
						}
						ResModule.SyncErrorList();
						return;
					}
					break;
				case 1777:
					// Asks for a name. An empty or cancelled input changes nothing; otherwise it
					// adds a table row, a list entry and a grid child, then opens the new child
					// for editing.
					StepFactory factory1 = ResModule.ActiveStepFactory;
					if (factory1 != null)
					{
						string input = string.Empty;
						if (GdmGlobals.InputBox(@"Type in the transition name.", @"Transition", ref input) == System.Windows.Forms.DialogResult.OK)
						{
							if (!string.IsNullOrEmpty(input))
							{
								TableNode table = factory1.FindTable(Name);
								AddTransition(table, input);
								Transitions.Add(input);
								XtremePropertyGrid.PropertyGridItem item = control.FindItem(1777).AddChildItem(XtremePropertyGrid.PropertyItemType.Textbox, string.Empty, input);
								item.Selected = true;
								item.StartEdit();
								ResModule.SyncErrorList();
							}
						}
					}
					// Returns in every case, so the base handler never runs for this command.
					return;
			}
			base.ExecContextCmd(control, cmdId);
		}

		public override bool Validate(TableNode table, ErrorListContext info)
		{
			bool result = ValidateIncomingLinks(table, info);
			result &= ValidateOutgoingLinks(table, info);

			// Each row's outgoing links are checked once for every anchor point in the row's
			// pattern that allows outgoing links.
			for (int row = 0; row < table.RowCount; row++)
			{
				TableNode.Row entry = table.Rows[row];
				foreach (AnchorPoint anchor in entry.AnchorPattern.Points)
				{
					if (anchor.AllowOutgoing)
					{
						foreach (DiagramLink link in entry.OutgoingLinks)
						{
							// A link into another fork, a join or an end step is an error. It is
							// reported with the text in column 1 of the row, this step's name and
							// the target's name.
							if (link.Destination.Tag is ForkStep || link.Destination.Tag is JoinStep || link.Destination.Tag is EndStep)
							{
								AbstractStep destination = (AbstractStep)link.Destination.Tag;
								info.Add(ResModule.LoadResString(2007, new object[] { table[1, row].Text, Name, destination.Name }), ErrorKind.Error);
								result = false;
							}
							else
							if (Equals(link.Destination.Tag))
							{
								// A link back to this same step is an error, and the message also
								// becomes the link's tooltip.
								info.Add(ResModule.LoadResString(2010, new object[] { table[1, row].Text, Name }), ErrorKind.Error);
								link.ToolTip = ResModule.LoadResString(2010, new object[] { table[1, row].Text, Name });
								result = false;
							}
							else
							if (FindStep<JoinStep>(entry, DirectionMethod.Down) == null)
							{
								// Otherwise the row must reach a JoinStep when searched downward
								// from it. If none is found, the row is reported.
								info.Add(ResModule.LoadResString(2011, new object[] { table[1, row].Text, Name }), ErrorKind.Error);
								result = false;
							}
						}
					}
				}
			}
			return result;
		}

		internal override void Populate(AxXtremePropertyGrid.AxPropertyGrid control)
		{
			base.Populate(control);

			XtremePropertyGrid.PropertyGridItem category = control.AddCategory(@"Transitions");
			category.Id = 1777;
			category.Expanded = true;
			// The category is added even when there are no transitions, so FindItem(1777) in
			// ExecContextCmd can still locate it.
			if (!HasTransitions)
			{
				return;
			}

			foreach (string transition in Transitions)
			{
				category.AddChildItem(XtremePropertyGrid.PropertyItemType.Textbox, string.Empty, transition);
			}
		}

		public void Synchronize(Fork fork)
		{
			// A fork without transitions leaves the current list unchanged.
			if (fork.HasTransitions)
			{
				SynchronizeTransitions(fork.Transitions);
			}
		}

		public override void Serialize(Process process, TableNode table)
		{
			process.Forks.Add(GetFork(table));
		}

		public override string ToXml(TableNode table)
		{
			return GetFork(table).ToXml();
		}

		private Fork GetFork(TableNode table)
		{
			// Serialize and ToXml both build their Fork here, so they carry the same name,
			// description and transitions.
			Fork fork = new Fork();
			fork.Name = Name;
			fork.Description = Description;
			fork.Transitions = SerializeTransitions(table);
			return fork;
		}

		internal override void Initialize()
		{
			// These colours are set after base.Initialize, so they are the values left in place.
			base.Initialize();
			LightColor = System.Drawing.Color.Orchid;
			DarkColor = System.Drawing.Color.White;
		}

		public ForkStep(AbstractStep step) : base(step)
		{ }

		public ForkStep(string name) : base(name)
		{
			// A new fork starts with two transitions, the count below which CanDeleteTransition
			// refuses deletion.
			Transitions.Add(@"worker1");
			Transitions.Add(@"worker2");
		}

	}
}
