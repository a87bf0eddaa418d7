/*
 * Extends the diagram's cell-drawing arguments with the step that owns the table, copying
 * graphics, table, column, row and bounds from the original event.
 */
using MindFusion.Diagramming;

namespace ObteTo.Gdm.Workflow.Steps
{
	internal class DrawTransitionEventArgs : DrawCellEventArgs
	{
		private readonly AbstractStep _Step;

		public AbstractStep Step
		{
			get
			{
				return _Step;
			}
		}

		public DrawTransitionEventArgs(AbstractStep step, DrawCellEventArgs e) : base(e.Graphics, e.Table, e.Column, e.Row, e.Bounds)
		{
			_Step = step;
		}
	}
}
