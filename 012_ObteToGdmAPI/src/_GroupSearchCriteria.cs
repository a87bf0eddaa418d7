/*
 * Declares a set of group search fields: type code, code, name, description, identity type code,
 * model uri, a free expression, a ModifiedRange string beside ModifiedFrom and ModifiedTo dates,
 * and a creator. Further members are a Custom flag with CustomCriteria, sort columns and a
 * StrictMatch flag, with serialisation, copying, an emptiness check and three reset calls.
 * SearchGroups and SearchGroupUris in _GroupActions take this type together with page and
 * pageSize.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    [Guid("9A3B2E4E-08D3-421A-A080-4B8759708016")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _GroupSearchCriteria {

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        GroupSearchCriteria Clone();

        void CopyFrom(GroupSearchCriteria criteria);

        void CopyTo(GroupSearchCriteria criteria);

        string TypeCode {
            get;
            set;
        }

        string Code {
            get;
            set;
        }

        string Name {
            get;
            set;
        }

        string Description {
            get;
            set;
        }

        string IdentityTypeCode {
            get;
            set;
        }

        string ModelUri {
            get;
            set;
        }

        string Expression {
            get;
            set;
        }

        /// <summary>
        /// ModifiedRange is a string while ModifiedFrom and ModifiedTo are DateTime values. All
        /// three can be set independently through this interface.
        /// </summary>
        string ModifiedRange {
            get;
            set;
        }

        DateTime ModifiedFrom {
            get;
            set;
        }

        DateTime ModifiedTo {
            get;
            set;
        }

        string CreatedBy {
            get;
            set;
        }

        /// <summary>
        /// Custom is a bool kept apart from the CustomCriteria value, and HasCustomCriteria is
        /// read-only.
        /// </summary>
        bool Custom {
            get;
            set;
        }

        PropertyItems CustomCriteria {
            get;
            set;
        }

        SortColumns SortOrder {
            get;
            set;
        }

        bool StrictMatch {
            get;
            set;
        }

        Object Tag {
            get;
            set;
        }

        bool HasExpression {
            get;
        }

        bool HasCustomCriteria {
            get;
        }

        bool HasSortOrder {
            get;
        }

        /// <summary>
        /// IsEmpty is a method, unlike the Has properties above. Reset, ResetRange and
        /// ResetSortOrder are three separate calls, none taking arguments.
        /// </summary>
        bool IsEmpty();

        void Reset();

        void ResetRange();

        void ResetSortOrder();
    }
}
