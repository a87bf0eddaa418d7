/*
 * Represents a workflow end step that carries an integer end type, edited in the property grid as
 * a choice from the EndType enum and written out as a JbpmXml end. Populate builds a Settings
 * category with id 904 that holds the type, and OnValueChanged parses edits from that category
 * back into the type. Only incoming links are validated. When themes are on, the step draws as a
 * circle sized to its name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Workflow.JbpmXml;
using ObteTo.Gdm.Extensibility;
using XtremePropertyGrid;
using AxXtremePropertyGrid;
using MindFusion.Diagramming;
using ObteTo.Gdm.Controls;

namespace ObteTo.Gdm.Workflow.Steps
{
	/// <summary>
	/// Encapsulates workflow step data specific to an "End".
	/// </summary>
	[Serializable]
	internal class EndStep : AbstractStep
	{
		private Int32 _Type;
		public Int32 Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		public EndStep()
			: this("End")
		{
		}

		public EndStep(string name)
			: base(name)
		{
		}

		public EndStep(AbstractStep step)
			: base(step)
		{
		}

		public override AbstractStep Clone()
		{
			return new EndStep(this);
		}

		public override void CopyFrom(AbstractStep step)
		{
			base.CopyFrom(step);

			// A source that is not an EndStep copies only the base state and leaves the type
			// unchanged.
			if (!(step is EndStep))
				return;

			EndStep end = (EndStep)step;
			_Type = end.Type;
		}

		public override bool Validate(TableNode table, ErrorListContext info)
		{
			return ValidateIncomingLinks(table, info);
		}

		internal override void OnValueChanged(AxPropertyGrid control, _DPropertyGridEvents_ValueChangedEvent e)
		{
			// Edits on items with no parent are ignored and not passed to the base. Edits under id
			// 904 are handled here and refresh the error list even when the caption is not Type.
			if (e.item.Parent != null)
			{
				if (e.item.Parent.Id == 904)
				{
					if (e.item.Caption.Equals("Type"))
					{
						// TryParse sets the type to 0 when the value does not parse.
						Int32.TryParse(e.item.Value.ToString(), out _Type);
					}

					ResModule.SyncErrorList();
				}
				else
				{
					base.OnValueChanged(control, e);
				}
			}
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
				SizeF size = diagram.MeasureString(Name, table.Font, 500, StringFormat.GenericDefault);
				// The width is the name width plus 10, at least 20, and the node is a square whose
				// caption height is half the width minus 3; a 30 wide name gives 40 by 40 with
				// caption 17.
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
				// Themed end nodes can only be moved, not resized.
				node.EnabledHandles = AdjustmentHandles.Move;
			}
			else
				base.Initialize(node);
		}

		public override DiagramNode GetDiagramItem()
		{
			TableNode table = CreateTable();
			AddAnchors(table, Transitions, true, true);

			return table;
		}

		internal override void Populate(AxPropertyGrid control)
		{
			base.Populate(control);
			int nSel = 0;

			// Add category
			PropertyGridItem category = control.AddCategory("Settings");
			category.Id = 904;
			category.Expanded = true;

			// Type
			PropertyGridItem typeItem = category.AddChildItem(PropertyItemType.PropertyItemEnum, "Type", _Type);

			// Each enum name gets its position in Enum.GetValues order as its constraint value,
			// and GetEnd casts the stored value back to EndType.
			foreach (object type in System.Enum.GetValues(typeof(EndType)))
			{
				typeItem.Constraints.Add(type.ToString(), nSel);
				++nSel;
			}

			typeItem.Value = _Type;
		}

		public override void Serialize(JbpmXml.Process process, TableNode table)
		{
			// The Ends list is created on first use, and each end step appends one entry.
			if (process.Ends == null)
				process.Ends = new System.Collections.Generic.List<End>();

			process.Ends.Add(GetEnd());
		}

		public override string ToXml(TableNode table)
		{
			return GetEnd().ToXml();
		}

		private JbpmXml.End GetEnd()
		{
			return new JbpmXml.End(Name, Description, (EndType)Type);
		}

		internal override void Initialize()
		{
			base.Initialize();
			LightColor = Color.LightPink;
			DarkColor = Color.White;

			if (StepRenderer.EnableThemes)
			{
				// The themed colors replace the plain pair set just above.
				LightColor = ControlPaint.Light(Color.Red);
				DarkColor = Color.GhostWhite;
			}
		}
	}
}
