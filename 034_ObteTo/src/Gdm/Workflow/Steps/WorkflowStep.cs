/*
 * Represents the workflow itself as a diagram step: its name, description and category live in an
 * API.Workflow object, while inputs and outputs live on the step. Edits under the General category
 * (Id 833) are written into that object. Validate checks the name through CanSave and warns when
 * the category or description is missing. Serialize copies the header, inputs and outputs into a
 * jBPM Process, then hands Inputs and Outputs back to the Workflow.
 */
using System;
using AxXtremePropertyGrid;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Workflow.JbpmXml;
using ObteTo.Gdm.Workflow.API;
using MindFusion.Diagramming;
using XtremePropertyGrid;

namespace ObteTo.Gdm.Workflow.Steps
{
   [Serializable]
   internal class WorkflowStep : SubWorkflowStep
   {
      /// <summary>
      /// Starts with a fresh workflow object.
      /// </summary>
      public WorkflowStep() : this(new API.Workflow())
      {
      }

      public WorkflowStep(API.Workflow workflow)
      {
         _Workflow = workflow;
      }
      public WorkflowStep(AbstractStep step) : base(step)
      {
      }

      #region Fields

      /// <summary>
      /// NonSerialized, so after deserialization this is null, and every member that reads Workflow
      /// throws until it is set again.
      /// </summary>
      [NonSerialized]
      private API.Workflow _Workflow;

      #endregion

      #region Public Properties
      
      public API.Workflow Workflow
      {
         get
         {
            return _Workflow;
         }
         set
         {
            _Workflow = value;
         }
      }
      #endregion
      #region Public Methods
      
      public override AbstractStep Clone()
      {
         return new WorkflowStep(this);
      }
      
      /// <summary>
      /// Takes the same Workflow reference, not a copy, so edits made through either step change
      /// the shared object.
      /// </summary>
      public override void CopyFrom(AbstractStep step)
      {
         base.CopyFrom(step);
         if(!(step is WorkflowStep))
            return;
         var ws = (WorkflowStep) step;
         _Workflow = ws.Workflow;
      }
      #endregion
      #region Internal Properties

      internal override bool CanHaveInputs
      {
         get
         {
            return true;
         }
      }

      internal override bool CanHaveOutputs
      {
         get
         {
            return true;
         }
      }

      #endregion
      #region Internal Methods
      
      /// <summary>
      /// Name, Description and Category edits go to the Workflow object, not to the step's own name
      /// or description; other categories fall through to the base step.
      /// </summary>
      internal override void OnValueChanged(AxPropertyGrid control, _DPropertyGridEvents_ValueChangedEvent e)
      {
         if(e.item.Parent != null && e.item.Parent.Id == 833) // General
         {            
            if(e.item.Caption.Equals("Name"))
            {
               Workflow.Name = e.item.Value.ToString();               
            }
            if(e.item.Caption.Equals("Description"))
            {
               Workflow.Description = e.item.Value.ToString();               
            }
            if(e.item.Caption.Equals("Category"))
            {
               Workflow.Category = e.item.Value.ToString();               
            }
            ResModule.SyncErrorList(); // Update workflow error list
         }         
         else
         {
            base.OnValueChanged(control, e);
         }
      }

      /// <summary>
      /// Checks the name rules first. Only a workflow with a negative Id is also checked for a
      /// duplicate: with Id -1 and a name that Find already knows, it fails with resource message
      /// 126.
      /// </summary>
      public bool CanSave(out string reason)
      {
         var retval = API.GwfGlobals.IsValidName("Workflow", Workflow.Name, out reason);
         if(!retval || Workflow.Id >= 0)
            return retval;
         var existing = ResModule.Manager.Workflows.Find(Workflow.Name);
         if(existing == null)
            return true;
         {
            reason = ResModule.LoadResString(126, Workflow.Name);
            return false;
         }
      }

      /// <summary>
      /// Only a failed CanSave makes the result false; a missing category or description only adds
      /// warnings.
      /// </summary>
      public override bool Validate(TableNode table, ErrorListContext info)
      {
         var retval = true;
         string reason;
         if(!CanSave(out reason))
         {
            retval = false;
            info.Add(reason, Controls.ErrorKind.Error);
         }
         if(Workflow.Category == null || Workflow.Category.Equals(string.Empty))
         {
            info.Add(ResModule.LoadResString(2008), Controls.ErrorKind.Warning);
         }
         if(Workflow.Description == null || Workflow.Description.Equals(string.Empty))
         {
            info.Add(ResModule.LoadResString(2009), Controls.ErrorKind.Warning);
         }
         return retval;
      }
      /// <summary>
      /// Does not call base.Populate, so the grid gets General plus the input and output
      /// categories.
      /// </summary>
      internal override void Populate(AxPropertyGrid control)
      {
         var item = control.AddCategory("General");
         item.Id = 833;
         item.Expanded = true;
         var sItem = item.AddChildItem(PropertyItemType.PropertyItemString, "Name", Workflow.Name);
         sItem.Id = 1729;
         sItem.Description = "Enter a name for this item";
         // The name becomes read-only once the workflow has a positive Id.
         if(Workflow.Id > 0)
         {
            sItem.ReadOnly = true;
         }
         sItem = item.AddChildItem(PropertyItemType.PropertyItemString, "Description", Workflow.Description);
         sItem.Description = "Enter a description for this item";
         item.AddChildItem(PropertyItemType.PropertyItemString, "URI", Workflow.Uri).ReadOnly = true;
         sItem = item.AddChildItem(PropertyItemType.PropertyItemString, "Category", Workflow.Category);
         // Category is an editable combo with auto-complete that suggests the categories existing
         // workflows already use, with General as its default value.
         sItem.Flags = PropertyItemFlags.ItemHasEdit | PropertyItemFlags.ItemHasComboButton;
         sItem.DefaultValue = "General";
         sItem.AutoComplete = true;
         ResModule.Manager.Types.PopulateList(sItem, ResModule.Manager.Workflows.QuickList(p => p.Category, true), PopulateOption.None);
         sItem.Description = "Enter the category for this workflow";
         PopulateInputs(control);
         PopulateOutputs(control);
      }
      #endregion
      
      #region Jbpm Serialization Support

      /// <summary>
      /// The table is not used. The process header is filled in place, then the step's Inputs and
      /// Outputs are handed to the Workflow object.
      /// </summary>
      public override void Serialize(Process process, TableNode table)
      {
         SetProcess(process);
         Workflow.Inputs = Inputs;
         Workflow.Outputs = Outputs;
      }
      
      public override string ToXml(TableNode table)
      {
         // Builds a new Process, so the XML carries only the header fields, inputs and outputs.
         return GetProcess().ToXml();
      }
      
      private Process GetProcess()
      {
         return SetProcess(new Process());
      }
      
      /// <summary>
      /// Fills and returns the same instance, which lets Serialize work on a supplied process and
      /// GetProcess on a new one.
      /// </summary>
      private Process SetProcess(Process process)
      {
         process.Name = Workflow.Name;
         process.Category = Workflow.Category;
         process.Description = Workflow.Description;
         process.Inputs = Inputs.ToInputs();
         process.Outputs = Outputs.ToOutputs();
         return process;
      }
      #endregion
   }
}
