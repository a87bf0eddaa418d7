/*
 * Represents the workflow start step, which gets one fixed transition named start and is written
 * out as the process's JbpmXml start element. Only outgoing links are validated. With themes on,
 * it draws as a circle sized to its name, the same way as the end step.
 */
using System;
using System.Drawing;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Workflow.JbpmXml;
using ObteTo.Gdm.Extensibility;
using MindFusion.Diagramming;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Workflow;

namespace ObteTo.Gdm.Workflow.Steps
{
	/// <summary>
	/// Encapsulates workflow step data specific to a "Start".
	/// </summary>
	[Serializable]
	internal class StartStep : AbstractStep
	{
		public StartStep()
			: this("Start")
		{
		}

		public StartStep(string name)
			: base(name)
		{
			// The start node always has a fixed "start" transition.
			Transitions.Add("start");
		}

		public StartStep(AbstractStep step)
			: base(step)
		{
		}

		public override AbstractStep Clone()
		{
			return new StartStep(this);
		}

		public override bool Validate(TableNode table, ErrorListContext info)
		{
			return ValidateOutgoingLinks(table, info);
		}

		internal override void DrawStep(DrawStepEventArgs e)
		{
			if (StepRenderer.EnableThemes)
			{
				StepRenderer.DrawEllipse(e);
				e.Graphics.DrawString(Name, e.Node.Font, SystemBrushes.WindowText, e.Bounds, StepRenderer.MiddleAlign);
			}
			else
				base.DrawStep(e);
		}

		internal override void DrawTransition(DrawTransitionEventArgs e)
		{
			if (StepRenderer.EnableThemes)
			{
				// Only column 2 gets the themed ellipse, inset 2.5 from the left and 1.5 from the
				// top and shrunk by 3 in each dimension.
				if (e.Column == 2)
				{
					RectangleF rc = e.Bounds;
					rc.X += 2.5f;
					rc.Y += 1.5f;
					rc.Width -= 3.0f;
					rc.Height -= 3.0f;

					e.Graphics.DrawEllipse(new Pen(Color.FromArgb(30, 30, 30), 0.3f), rc);
				}
			}
			else
				base.DrawTransition(e);
		}

		internal override void FitToContent(MindFusion.Diagramming.Diagram diagram, MindFusion.Diagramming.TableNode table)
		{
			if (StepRenderer.EnableThemes)
			{
				// The name width plus 10, at least 20, gives a square with caption height half the
				// width minus 3; a 4 wide name gives 20 by 20 with caption 7.
				SizeF size = diagram.MeasureString(Name, table.Font, 500, StringFormat.GenericDefault);
				float width = size.Width + 10;
				if (width < 20)
					width = 20;

				table.CaptionHeight = (width / 2.0f) - 3;
				table.Resize(width, width);
			}
			else
				base.FitToContent(diagram, table);
		}

		internal override void Initialize(DiagramNode node)
		{
			if (StepRenderer.EnableThemes)
			{
				base.Initialize(node);
				// Themed start nodes can only be moved, not resized.
				node.EnabledHandles = AdjustmentHandles.Move;
			}
			else
				base.Initialize(node);
		}

		public override DiagramNode GetDiagramItem()
		{
			TableNode table = CreateTable();
			AddAnchors(table, Transitions, false);
			return table;
		}

		public override void Serialize(JbpmXml.Process process, TableNode table)
		{
			// The assignment replaces any start set earlier, so the process keeps a single start.
			process.Start = GetStart(table);
		}

		public override string ToXml(TableNode table)
		{
			return GetStart(table).ToXml();
		}

		private JbpmXml.Start GetStart(TableNode table)
		{
			JbpmXml.Start step = new JbpmXml.Start();
			step.Name = Name;
			step.Description = Description;
			// Transitions are taken from the links on the given table.
			step.Transitions = SerializeTransitions(table);

			return step;
		}

		internal override void Initialize()
		{
			base.Initialize();
			LightColor = Color.LightGreen;
			DarkColor = Color.White;

			if (StepRenderer.EnableThemes)
			{
				// The themed colors replace the plain pair set just above.
				LightColor = Color.LimeGreen;
				DarkColor = Color.GhostWhite;
			}
		}
	}
}
