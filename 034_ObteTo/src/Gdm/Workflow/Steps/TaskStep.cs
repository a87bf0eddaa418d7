/*
 * Models a task step in a workflow diagram: it keeps the assignee, due time, notification,
 * priority and template settings plus a list of outgoing transition names, shows them in a
 * property grid and turns them into a jBPM Task. Populate builds the Settings category with Id 904
 * and the Transitions category with Id 1777, and OnValueChanged and ExecContextCmd find the edited
 * or selected item by those Ids. Each transition change is applied both to the diagram table from
 * the active step factory and to the inherited Transitions list, then the workflow error list is
 * resynced. GetTask adds a timer named timeOut only when DueIn is non-zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxXtremePropertyGrid;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Workflow.JbpmXml;
using ObteTo.Gdm.Workflow.API;
using MindFusion.Diagramming;
using XtremePropertyGrid;
using Task = ObteTo.Gdm.Workflow.JbpmXml.Task;

namespace ObteTo.Gdm.Workflow.Steps
{
   /// <summary>
   /// The transition named "timeOut" is handled specially in several places: it cannot be deleted,
   /// it is read-only in the grid and it feeds the due-time timer.
   /// </summary>
   [Serializable]
   internal class TaskStep : AbstractStep
   {
      #region Constructors

      /// <summary>
      /// Copy constructor used by Clone.
      /// </summary>
      public TaskStep(AbstractStep step) : base(step)
      {
      }

      /// <summary>
      /// A new task starts with timeOut at index 0 and ok at index 1, so the Transitions category
      /// lists them in that order.
      /// </summary>
      public TaskStep(string name) : base(name)
      {
         Transitions.Add("timeOut");
         Transitions.Add("ok");
      }

      #endregion

      #region Fields

      /// <summary>
      /// Stored as a user or workgroup name, not as a grid index; when it is empty, Populate fills
      /// in the current user.
      /// </summary>
      private string _AssignedTo = string.Empty;
      /// <summary>
      /// Zero means GetTask produces no timeout timer; the value is cast to uint there.
      /// </summary>
      private int _DueIn;
      /// <summary>
      /// Position in the unit list that Populate builds, cast to DateTimeUnitType by GetTask.
      /// </summary>
      private int _DueInUnits;
      private string _NotifyInfo = string.Empty;
      private string _NotifyMethod = string.Empty;
      /// <summary>
      /// Defaults to 2; like DueInUnits, it holds the constraint value of the Priority list.
      /// </summary>
      private int _Priority = 2;
      /// <summary>
      /// Holds a transform code, mapped to and from the grid's id by GetId and GetCode.
      /// </summary>
      private string _Template = string.Empty;

      #endregion

      #region Public Properties

      public string AssignedTo
      {
         get
         {
            return _AssignedTo;
         }
         set
         {
            _AssignedTo = value;
         }
      }

      public int DueIn
      {
         get
         {
            return _DueIn;
         }
         set
         {
            _DueIn = value;
         }
      }

      public int DueInUnits
      {
         get
         {
            return _DueInUnits;
         }
         set
         {
            _DueInUnits = value;
         }
      }

      public string NotifyInfo
      {
         get
         {
            return _NotifyInfo;
         }
         set
         {
            _NotifyInfo = value;
         }
      }

      public string NotifyMethod
      {
         get
         {
            return _NotifyMethod;
         }
         set
         {
            _NotifyMethod = value;
         }
      }

      public int Priority
      {
         get
         {
            return _Priority;
         }
         set
         {
            _Priority = value;
         }
      }

      public string Template
      {
         get
         {
            return _Template;
         }
         set
         {
            _Template = value;
         }
      }

      #endregion
      
      #region Public Methods

      public override AbstractStep Clone()
      {
         return new TaskStep(this);
      }
      
      /// <summary>
      /// Base data is always copied; the task settings are copied only when the source is also a
      /// TaskStep, otherwise they keep their current values.
      /// </summary>
      public override void CopyFrom(AbstractStep step)
      {
         base.CopyFrom(step);
         if(!(step is TaskStep))
            return;
         var task = (TaskStep) step;
         _AssignedTo = task.AssignedTo;
         _DueIn = task.DueIn;
         _DueInUnits = task.DueInUnits;
         _NotifyInfo = task.NotifyInfo;
         _NotifyMethod = task.NotifyMethod;
         _Priority = task.Priority;
         _Template = task.Template;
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

      internal override bool CanHaveTransitions
      {
         get
         {
            return true;
         }
      }

      #endregion

      #region Internal Methods

      /// <summary>
      /// Exact, case-sensitive match, so only the row named "timeOut" is protected and "TimeOut"
      /// could be deleted.
      /// </summary>
      internal override bool CanDeleteTransition(PropertyGridItem item)
      {
         return !item.Value.ToString().Equals("timeOut");
      }
      
      /// <summary>
      /// Routes a grid edit by the Id of the edited item's parent category; top-level items are
      /// ignored and other categories go to the base step.
      /// </summary>
      internal override void OnValueChanged(AxPropertyGrid control, _DPropertyGridEvents_ValueChangedEvent e)
      {
         if(e.item.Parent == null)
            return;
         switch(e.item.Parent.Id)
         {
            // AssignedTo takes MaskedText because Populate sets that item's Value to a list index.
            // The numeric settings use int.TryParse, which stores 0 on bad input, so typing "abc"
            // into DueIn sets it to 0 and drops the timer.
            case 904: // Settings
               {
                  if(e.item.Caption.Equals("AssignedTo"))
                  {
                     AssignedTo = e.item.MaskedText;
                  }
                  else if(e.item.Caption.Equals("DueIn"))
                     int.TryParse(e.item.Value.ToString(), out _DueIn);
                  else if(e.item.Caption.Equals("DueInUnits"))
                     int.TryParse(e.item.Value.ToString(), out _DueInUnits);
                  else if(e.item.Caption.Equals("NotifyInfo"))
                     NotifyInfo = e.item.Value.ToString();
                  else if(e.item.Caption.Equals("NotifyMethod"))
                     NotifyMethod = e.item.Value.ToString();
                  else if(e.item.Caption.Equals("Priority"))
                     int.TryParse(e.item.Value.ToString(), out _Priority);
                  else if (e.item.Caption.Equals("Template"))
                  {
                     // The grid value is the transform id from the list built in Populate, and
                     // GetCode turns it back into the code that is stored.
                     Template = ResModule.Manager.Types.TransformTypes.GetCode<TransformInfo>((int)e.item.Value, "");
                  }
                  // Resyncs the error list after any Settings edit.
                  ResModule.SyncErrorList();
               }
               break;
            // Childs is 1-based while Transitions is 0-based, so the edited row at j = 3 updates
            // table slot 3 and Transitions[2]. This relies on the rows being in Transitions order,
            // as Populate adds them. Without an active factory, only the error list is resynced.
            case 1777: // Transitions
               {
                  var factory = ResModule.ActiveStepFactory;
                  if(factory != null)
                  {
                     var table = factory.FindTable(Name);
                     for(var j = 1; j <= e.item.Parent.Childs.Count; j++)
                     {
                        var item = e.item.Parent.Childs[j];
                        if(e.item == item)
                        {
                           SetTransition(table, j, (e.item.Value).ToString());
                           Transitions[j - 1] = (e.item.Value).ToString();
                        }
                     }
                  }
                  ResModule.SyncErrorList();
               }
               break;
            default:
               base.OnValueChanged(control, e);
               break;
         }
      }
      
      /// <summary>
      /// Handles the grid's context menu. Only commands aimed at the Transitions category are
      /// handled here; the rest go to the base step.
      /// </summary>
      internal override void ExecContextCmd(AxPropertyGrid control, int cmdId)
      {
         switch(cmdId)
         {
            case 757: // Delete
               {
                  // With nothing selected, or with a category row selected, the command is left
                  // unhandled.
                  if(control.Selected?.Parent == null)
                     break;
                  var item = control.Selected;
                  if(item.Parent.Id == 1777) // Transitions
                  {
                     // The neighbour is taken before the item is removed so that the selection can
                     // move to it afterwards.
                     var nextItem = control.GetNextItem(item) ?? control.GetPreviousItem(item);
                     Transitions.Remove(item.Value.ToString());
                     item.Remove();

                     var factory = ResModule.ActiveStepFactory;
                     if(factory != null)
                     {
                        var table = factory.FindTable(Name);
                        // Rebuilds the table and re-adds its anchors from the shortened list,
                        // rather than removing a single anchor.
                        CreateTable(table);
                        AddAnchors(table, Transitions);
                     }
                     if(nextItem != null)
                     {
                        nextItem.Selected = true;
                     }
                     control.Focus();
                     // Update workflow error list
                     ResModule.SyncErrorList();
                  }
                  else
                  {
                     base.ExecContextCmd(control, cmdId);
                  }
               }                 
               break;
            case 1777: // Create
               {
                  var factory = ResModule.ActiveStepFactory;
                  if(factory != null)
                  {
                     var transition = string.Empty;
                     // Cancel or an empty name does nothing; the name is not compared with the
                     // existing ones here.
                     if(GdmGlobals.InputBox("Type in the transition name.", "Transition", ref transition) == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(transition))
                     {                    
                        var table = factory.FindTable(Name);
                        AddTransition(table, transition);
                        Transitions.Add(transition);                        
                        // Item 1777 is the Transitions category that Populate always creates. The
                        // new row goes straight into edit mode, and OnValueChanged then carries
                        // any rename to the table.
                        var item = control.FindItem(1777).AddChildItem(PropertyItemType.PropertyItemString, string.Empty, transition);
                        item.Selected = true;
                        item.StartEdit();
                        control.Focus();
                        // Update workflow error list
                        ResModule.SyncErrorList();
                        return;
                     }                     
                  }
               }
               break;            
            default:
               {
                  base.ExecContextCmd(control, cmdId);
               }
               break;
         }
      }

      /// <summary>
      /// Uses the non-short-circuit &amp;, so both checks run and both can add entries to info even
      /// when the first fails.
      /// </summary>
      public override bool Validate(TableNode table, ErrorListContext info)
      {
         return (ValidateIncomingLinks(table, info) & ValidateOutgoingLinks(table, info));
      }
      
      #endregion
      
      #region Internal Methods

      /// <summary>
      /// The Ids 904 and 1777 set here are the keys that OnValueChanged and ExecContextCmd switch
      /// on.
      /// </summary>
      internal override void Populate(AxPropertyGrid control)
      {
         base.Populate(control);
         var item = control.AddCategory("Settings");
         item.Id = 904;
         item.Expanded = true;
         var stItem = item.AddChildItem(PropertyItemType.PropertyItemEnum, "AssignedTo", AssignedTo);
         PopulateUsers(stItem);
         // An empty assignee defaults to the server login name, or to the domain user id when that
         // name is empty. This changes the step itself, not just the display.
         if(string.IsNullOrEmpty(AssignedTo))
         {
            AssignedTo = string.IsNullOrEmpty(ResModule.Manager.ServerUri.Username) ? CoreGlobals.GetDomainUserId() : ResModule.Manager.ServerUri.Username;
         }
         // Constraint indices are 1-based, and a case-insensitive caption match selects the row.
         // If several rows match, the last one wins; with no match, the Value set when the item
         // was added stays.
         for(var j = 1; j <= stItem.Constraints.Count; j++)
         {
            if(stItem.Constraints[j].Caption.Equals(AssignedTo, StringComparison.OrdinalIgnoreCase))
            {
               stItem.Value = j;
            }
         }
         // Each unit gets its position (0, 1, 2 and so on) as its constraint value, so DueInUnits
         // stores that position.
         var index = 0;
         stItem = item.AddChildItem(PropertyItemType.PropertyItemEnum, "DueInUnits", DueInUnits);
         foreach(DateTimeUnitType value in Enum.GetValues(typeof(DateTimeUnitType)))
         {
            stItem.Constraints.Add(value.ToString(), index++);
         }
         stItem.Value = DueInUnits;
         item.AddChildItem(PropertyItemType.PropertyItemString, "DueIn", DueIn);
         item.AddChildItem(PropertyItemType.PropertyItemString, "NotifyInfo", NotifyInfo);
         item.AddChildItem(PropertyItemType.PropertyItemString, "NotifyMethod", NotifyMethod);
         index = 0;
         stItem = item.AddChildItem(PropertyItemType.PropertyItemEnum, "Priority", Priority);
         foreach(PriorityType value in Enum.GetValues(typeof(PriorityType)))
         {
            stItem.Constraints.Add(value.ToString(), index++);
         }
         stItem.Value = Priority;
         // Only transforms in the "Task Template" category are offered. When there are none, a
         // Default entry with value 0 keeps the list selectable.
         stItem = item.AddChildItem(PropertyItemType.PropertyItemEnum, "Template", Template);
         stItem.Populate(ResModule.Manager.Types.TransformTypes.Where(tp => !string.IsNullOrEmpty(tp.Category) && tp.Category.Equals("Task Template", StringComparison.OrdinalIgnoreCase)), tp => new KeyValuePair<string, int>(tp.Name, tp.Id));
         if(stItem.Constraints.Count == 0)
         {
            stItem.Constraints.Add("Default", 0);
         }
         // Selects the entry whose id GetId gives for the stored code, the reverse of the GetCode
         // call in OnValueChanged.
         stItem.Value = ResModule.Manager.Types.TransformTypes.GetId<TransformInfo>(Template, 0);
         #region Inputs
         PopulateInputs(control);
         #endregion
         #region Outputs
         PopulateOutputs(control);
         #endregion
         #region Populate Transitions
         item = control.AddCategory("Transitions");
         item.Id = 1777;
         item.Expanded = true; 
         // The category is added even with no transitions, so ExecContextCmd can still find it to
         // add the first one.
         if(!HasTransitions)
         {
            return;
         }
         foreach(var transition in Transitions)
         {
            // timeOut is read-only so its name cannot change; the other rows stay editable.
            item.AddChildItem(PropertyItemType.PropertyItemString, string.Empty, transition).ReadOnly = transition.Equals("timeOut");
         }
         #endregion                  
      }
      
      /// <summary>
      /// Copies only the parts a parsed jBPM Task has; missing transitions, inputs or outputs keep
      /// their current values, and the settings fields are not touched.
      /// </summary>
      public void Synchronize(Task task)
      {
         if(task.HasTransitions)
         {
            SynchronizeTransitions(task.Transitions);
         }
         if(task.HasInputs)
         {
            Inputs = new Variables(task.Inputs);
         }
         if(task.HasOutputs)
         {
            Outputs = new Variables(task.Outputs);
         }
      }
      #endregion
      
      #region Private Methods

      /// <summary>
      /// Offers every user name, then every workgroup name, then the literal CURRENT_USER.
      /// </summary>
      private void PopulateUsers(PropertyGridItem item)
      {
         var dataMgr = ResModule.Manager.Data;
         var list = new StringCollection(ResModule.Manager.Security.Users.Select(user => user.Username).Concat(ResModule.Manager.Security.Workgroups.Select(wg => wg.Name)));
         list.Add("CURRENT_USER");
         dataMgr.PopulateList(item, list);
      }

      #endregion

      #region Jbpm Serialization Support

      /// <summary>
      /// Appends one Task per call, so serializing the same step twice adds it twice.
      /// </summary>
      public override void Serialize(Process process, TableNode table)
      {
         process.Tasks.Add(GetTask(table));
      }

      public override string ToXml(TableNode table)
      {
         return GetTask(table).ToXml();
      }

      /// <summary>
      /// Builds a jBPM Task from the current fields; the transitions come from the diagram table,
      /// not from the Transitions list.
      /// </summary>
      private Task GetTask(TableNode table)
      {
         var task = new Task
         {
            AssignedTo = AssignedTo,
            Name = Name,
            Description = Description,
            PriorityAsInt = this._Priority,
            Template = this._Template,
            Inputs = Inputs.ToInputs(),         
            Outputs = Outputs.ToOutputs(),           
            Transitions = SerializeTransitions(table),          
            DueInUnits = (DateTimeUnitType) _DueInUnits,
            DueIn = (uint) _DueIn
         };
         // DueIn 0 means no timer. A negative DueIn is non-zero and wraps on the uint cast, so -1
         // becomes 4294967295.
         if(DueIn == 0)
            return task;
         // With DueIn 3, the timer starts in 3 of the DueInUnits units and takes every task
         // transition named timeOut. If none exists, the timer has no transition.
         var timeOut = new TimerType {
            Name = "timeOut",
            StartIn = (uint) DueIn,
            StartInUnits = (DateTimeUnitType) DueInUnits
         };
         timeOut.Transitions.AddRange(task.Transitions.Where(transition => transition.Name.Equals("timeOut")));
         task.Timers = new List<TimerType>{timeOut};
         return task;
      }
      #endregion
      
      #region Serialization & Initialization

      /// <summary>
      /// Runs the base initialisation first, then sets the task's own light and dark colors.
      /// </summary>
      internal override void Initialize()
      {
         base.Initialize();
         LightColor = System.Drawing.Color.Wheat;
         DarkColor = System.Drawing.Color.White;
      }
      #endregion
   }
}
