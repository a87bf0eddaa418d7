/*
 * Carries a diagram, a table node and a step together. All three are set once in the constructor
 * and exposed only through read-only getters.
 */
using MindFusion.Diagramming;

namespace ObteTo.Gdm.Workflow.Steps
{
	internal class TableChangedEventArgs
	{
		private readonly Diagram _Diagram;
		private readonly TableNode _Table;
		private readonly AbstractStep _Step;

		public Diagram Diagram
		{
			get
			{
				return _Diagram;
			}
		}

		public TableNode Table
		{
			get
			{
				return _Table;
			}
		}

		public AbstractStep Step
		{
			get
			{
				return _Step;
			}
		}

		public TableChangedEventArgs(Diagram diagram, TableNode table, AbstractStep step)
		{
			_Diagram = diagram;
			_Table = table;
			_Step = step;
		}
	}
}
