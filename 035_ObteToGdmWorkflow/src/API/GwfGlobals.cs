/*
 * Static helpers for workflow code: mapping type strings to ValueKind and back, checking names,
 * testing whether kinds are compatible, finding JbpmXml items by name, and reading deployment, job
 * and workflow permissions from a PolicyControl. GetValueKind and SetValueType form a round trip,
 * because SetValueType writes the lower-case enum name that GetValueKind parses without regard to
 * case, and Custom maps to null and back to Custom. Each permission check asks GetPermission about
 * a wildcard URI for one resource family and tests a single flag.
 */
namespace ObteTo.Gdm.Workflow.API
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;
    using ObteTo.Gdm.Workflow.JbpmXml;


    [ComVisible(false)]
    public static class GwfGlobals
    {
        public static ValueKind GetValueKind(String type)
        {
            // Null or empty type strings are treated as Custom.
            if (type.IsNullOrEmpty())
            {
                return ValueKind.Custom;
            }

            // Only enum names are matched, so numeric text like "1" never reaches Enum.Parse and
            // ends as Custom, while "LIST" and "list" both parse to List.
            if (Enum.GetNames(typeof(ValueKind)).Any(sv => string.Compare(sv, type, StringComparison.OrdinalIgnoreCase) == 0))
            {
                return (ValueKind)Enum.Parse(typeof(ValueKind), type, true);
            }

            // The Java type names below must match exactly, with case, unlike the enum names
            // above.
            if (type.Equals("java.util.List"))
            {
                return ValueKind.List;
            }

            if (type.Equals("java.util.Map") || type.Equals("mapentry"))
            {
                return ValueKind.Map;
            }

            return ValueKind.Custom;
        }

        public static Boolean IsValidName(String context, String name, out String reason)
        {
            reason = string.Empty;
            // Returns false with reason set for the first rule that fails; reason stays empty when
            // true is returned.
            if (name.IsNullOrEmpty())
            {
                reason = context + " name cannot be empty";
            }
            else
            {
                // Upper-casing lets the A–Z range checks below cover lower-case letters too.
                name = name.ToUpperInvariant();
                if (name[0] < 'A' || name[0] > 'Z')
                {
                    reason = context + " name must start with a letter";
                }
                else
                {
                    var haveBadChar = false;
                    // After the first character, letters, digits, underscore, hyphen and dot are
                    // allowed, so "job-1.v2" passes while "job 1" fails on the space.
                    var q = name.Where(ch => ch < 'A' || ch > 'Z').Where(ch => ch < '0' || ch > '9').Where(ch => ch != '_').Where(ch => ch != '-').Where(ch => ch != '.');
                    // Any character left by the filter marks the name bad; the loop visits all of
                    // them without stopping early.
                    foreach (var ch in q)
                    {
                        haveBadChar = true;
                    }
                    if (!haveBadChar)
                    {
                        return true;
                    }

                    reason = context + " name contains invalid characters, only alphanumeric characters are supported";
                }
            }

            return false;
        }


        public static bool CanAssign(this ValueKind source, ValueKind target)
        {
            // True when the kinds match or the target is Expression; in every other case the
            // answer is whatever target.EqualsNone returns for List and Map.
            return source == target || target == ValueKind.Expression || target.EqualsNone(ValueKind.List, ValueKind.Map);
        }

        public static String SetValueType(ValueKind kind)
        {
            // An integer cast to ValueKind that is not a defined member returns null, as Custom
            // does; every other kind returns its lower-case name, so List gives "list".
            if (Enum.IsDefined(typeof(ValueKind), (Int32)kind))
            {
                switch (kind)
                {
                    case ValueKind.Custom:
                        return null;
                    default:
                        return kind.ToString().ToLowerInvariant();
                }
            }

            return null;
        }



        public static JbpmXml.Task Find(this List<JbpmXml.Task> list, String name)
        {
            // Returns the first element whose Name matches by case-insensitive ordinal comparison,
            // or null. Reaching an element with a null Name throws NullReferenceException. The
            // overloads below work the same way.
            return list.FirstOrDefault(type => type.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public static JbpmXml.Action Find(this List<JbpmXml.Action> list, String name)
        {
            return list.FirstOrDefault(type => type.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public static SettingVariablesType Find(this List<SettingVariablesType> list, String name)
        {
            return list.FirstOrDefault(type => type.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public static NamedType Find(this List<NamedType> list, String name)
        {
            return list.FirstOrDefault(type => type.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public static InvokeWorkflow Find(this List<InvokeWorkflow> list, String name)
        {
            return list.FirstOrDefault(type => type.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public static TransitionType Find(this List<TransitionType> list, String name)
        {
            return list.FirstOrDefault(type => type.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }



        public static Boolean CanDeleteDeployments(this PolicyControl control)
        {
            // HasFlag is true only when every bit of the requested flag is set in the value
            // GetPermission returns.
            return control.GetDeploymentPermissions().HasFlag(Permission.Delete);
        }

        public static Boolean CanUpdateDeployments(this PolicyControl control)
        {
            return control.GetDeploymentPermissions().HasFlag(Permission.Write);
        }

        public static Boolean CanCreateDeployments(this PolicyControl control)
        {
            return control.GetDeploymentPermissions().HasFlag(Permission.Create);
        }

        public static Boolean CanExecuteJobs(this PolicyControl control)
        {
            return control.GetJobPermissions().HasFlag(Permission.Execute);
        }

        public static Boolean CanDeleteJobs(this PolicyControl control)
        {
            return control.GetJobPermissions().HasFlag(Permission.Delete);
        }

        public static Boolean CanUpdateJobs(this PolicyControl control)
        {
            return control.GetJobPermissions().HasFlag(Permission.Write);
        }

        public static Boolean CanCreateJobs(this PolicyControl control)
        {
            return control.GetJobPermissions().HasFlag(Permission.Create);
        }

        public static Boolean CanDeleteWorkflows(this PolicyControl control)
        {
            return control.GetWorkflowPermissions().HasFlag(Permission.Delete);
        }

        public static Boolean CanUpdateWorkflows(this PolicyControl control)
        {
            return control.GetWorkflowPermissions().HasFlag(Permission.Write);
        }

        public static Boolean CanCreateWorkflows(this PolicyControl control)
        {
            return control.GetWorkflowPermissions().HasFlag(Permission.Create);
        }



        private static Permission GetDeploymentPermissions(this PolicyControl control)
        {
            // Each resource family is queried with a wildcard URI, passing true as the second
            // argument.
            return control.GetPermission("deployment://*", true);
        }

        private static Permission GetJobPermissions(this PolicyControl control)
        {
            return control.GetPermission("job://*", true);
        }

        private static Permission GetWorkflowPermissions(this PolicyControl control)
        {
            return control.GetPermission("workflow://*", true);
        }
    }
}
