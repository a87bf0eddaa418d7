/*
 * Extends the diagram's node-drawing arguments with the step being drawn, copying graphics, node,
 * shadow and bounds from the original event.
 */
using MindFusion.Diagramming;

namespace ObteTo.Gdm.Workflow.Steps
{
	internal class DrawStepEventArgs : DrawNodeEventArgs
	{
		private readonly AbstractStep _Step;

		public AbstractStep Step
		{
			get
			{
				return _Step;
			}
		}

		public DrawStepEventArgs(AbstractStep step, DrawNodeEventArgs e) : base(e.Graphics, e.Node, e.Shadow, e.Bounds)
		{
			_Step = step;
		}
	}
}
