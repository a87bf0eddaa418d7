namespace ObteTo.Gdm.Workflow.Steps
{
  using System;
  using System.Linq;
  using MindFusion.Diagramming;
  using ObteTo.Gdm.Workflow.JbpmXml;
  using ObteTo.Gdm.Extensibility;
  using ObteTo.Gdm.Controls;

  /// <summary>
  /// Represents a join step that merges the paths of a preceding fork.
  /// </summary>
  [Serializable]
  internal class JoinStep : AbstractStep
  {
    #region Public operations

    /// <summary>
    /// Create a step of the current derived type wrapping the parameter.
    /// </summary>
    /// <remarks>
    /// This is a copy constructor that is also in the specific Manager class, but calling the derived version 
    /// while passing a parameter can cause infinite recursion. 
    /// (i.e. - JoinStep(JoinStep step) : base(step) could result in calling Clone() 
    /// then from there to the derived copy constructor again.)
    /// So there are two versions and a call to Clone() gets new AbstractStep instead of any type of derived step.
    /// </remarks>
    /// <returns> An instance of a step. </returns>
    public override AbstractStep Clone()
    {
      // Passes this through the AbstractStep copy constructor, so the copy keeps the concrete
      // JoinStep type.
      return new JoinStep(this);
    }

    /// <summary>
    /// Confirm that the specified table entry is satisfies the basic requirements of a join.
    /// </summary>
    /// <param name="table"> A table shape on the diagram. </param>
    /// <param name="info"> Holds information in context. </param>
    /// <returns> Whether table is satisfies the basic requirements of a join. </returns>
    public override bool Validate(TableNode table, ErrorListContext info)
    {
      bool validationResult = this.ValidateIncomingLinks(table, info);

      // Uses &= rather than && so outgoing links are still checked and reported after incoming
      // links fail.
      validationResult &= this.ValidateOutgoingLinks(table, info);

      // Warn about outgoing links that lead back to this step.
      for (int rowIndex = 0; rowIndex < table.RowCount; rowIndex++)
      {
        var currentRow = table.Rows[rowIndex];
        // A row is scanned once per anchor point that allows outgoing links, so a row with several
        // such points reports the same looping link more than once.
        foreach (AnchorPoint anchor in currentRow.AnchorPattern.Points)
        {
          if (anchor.AllowOutgoing)
          {
            // A link counts as a loop when its destination shape's Tag is this very step. The
            // inner test repeats this filter, so it is always true inside the loop.
            foreach (var link in currentRow.OutgoingLinks.Cast<DiagramLink>().Where(link => this.Equals(link.Destination.Tag)))
            {
              if (this.Equals(link.Destination.Tag))
              {
                // Column 1 of the row supplies the transition label shown in the message.
                info.Add(ResModule.LoadResString(2010, new object[] { table[1, rowIndex].Text, this.Name }), ErrorKind.Warning);

                // Update shape so the user can see the error.
                link.ToolTip = ResModule.LoadResString(2010, new object[] { table[1, rowIndex].Text, this.Name });
                // A looping link makes validation fail even though it is reported only as a
                // warning.
                validationResult = false;
              }
            }
          }
        }
      }

      // The fork check runs even when earlier checks failed, so every problem is reported at once.
      // A missing fork returns false directly, whatever validationResult holds.
      if (this.FindStep<ForkStep>(table.Rows[0], DirectionMethod.Up) == null)
      {
        info.Add(ResModule.LoadResString(2006, new object[] { this.Name }), ErrorKind.Warning);
        return false;
      }

      return validationResult;
    }

    /// <summary>
    /// Update the specified table to match the specified JBPM block.
    /// </summary>
    /// <param name="join"> A JBPM block. </param>
    public void Synchronize(Join join)
    {
      // With no transitions in the block, the existing transitions are left as they are rather
      // than cleared.
      if (join.HasTransitions)
      {
        this.SynchronizeTransitions(join.Transitions);
      }
    }

    /// <summary>
    /// Do something to the specified process when serializing to XML.
    /// </summary>
    /// <param name="process"> A process. </param>
    /// <param name="table"> A table shape on the diagram. </param>
    public override void Serialize(Process process, TableNode table)
    {
      // Adds one join per call; serializing the same table twice adds it twice.
      process.Joins.Add(this.GetJoin(table));
    }

    /// <summary>
    /// Serialize the specified table entry to XML.
    /// </summary>
    /// <param name="table"> A table shape on the diagram. </param>
    /// <returns> XML serialized from table. </returns>
    public override string ToXml(TableNode table)
    {
      return this.GetJoin(table).ToXml();
    }
    #endregion

    #region Private operations

    /// <summary>
    /// Build a JBPM block from the specified table.
    /// </summary>
    /// <param name="table"> A table shape on the diagram. </param>
    /// <returns> A JBPM join representation of table. </returns>
    private Join GetJoin(TableNode table)
    {
      var join = new Join();
      join.Name = this.Name;
      join.Description = this.Description;
      join.Transitions = this.SerializeTransitions(table);
      return join;
    }

    /// <summary>
    /// Initialize a table node with properties to make it compatible with the specified step.
    /// </summary>
    internal override void Initialize()
    {
      base.Initialize();
      this.LightColor = System.Drawing.Color.YellowGreen;
      this.DarkColor = System.Drawing.Color.White;
    }
    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="JoinStep" /> class.
    /// </summary>
    /// <remarks>
    /// A copy constructor for object cloning.
    /// </remarks>
    /// <param name="step">Represents a step</param>
    public JoinStep(AbstractStep step) : base(step)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JoinStep" /> class.
    /// </summary>
    /// <remarks>
    /// Creates a join step with a single default transition.
    /// </remarks>
    /// <param name="name">The name of the step</param>
    public JoinStep(string name) : base(name)
    {
      // A new join starts with one transition so it has an outgoing path before the user adds
      // links.
      this.Transitions.Add("ok");
    }
    #endregion

  }
}
