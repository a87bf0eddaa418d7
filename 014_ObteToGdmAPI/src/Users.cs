using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Defines a collection of user objects and provides methods for searching by user id or username.
    /// </summary>
    [GuidAttribute("CC414D4D-2FD9-47d8-AAF8-D575D4E218A6")]
#if ALLOW_INSECURE_INTERFACE
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
#else
    [ComDefaultInterface(typeof(_Users))]
    [ClassInterface(ClassInterfaceType.None)]
#endif
    [Serializable]
    public class Users : Entities<Users, User>, _Users
    {
        System.Collections.IEnumerator _Users.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _Users.FromArray(ref User[] users)
        {
            FromArray(users);
        }

        void _Users.AddRange(Users users)
        {
            AddRange(users);
        }

        void _Users.InsertRange(int index, Users users)
        {
            InsertRange(index, users);
        }

        Users _Users.GetRange(int index, int count)
        {
            return new Users(GetRange(index, count));
        }

        Int32Collection _Users.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _Users.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        protected override int Compare(User x, User y)
        {
            switch (SortBy)
            {
                case SortByMethod.Primary:
                    return x.Id.CompareTo(y.Id);
                case SortByMethod.Username:
                    return String.Compare(x.Username, y.Username, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.DisplayName:
                    return String.Compare(x.DisplayName, y.DisplayName, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Uri:
                    return String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                default:
                    return String.Compare(x.FullName, y.FullName, StringComparison.OrdinalIgnoreCase);
            }
        }

        #region User Accessors - Interface, Find and Optimized Wrapper Functions

        /// <summary>
        /// Finds the contained item keyed to the given id.
        /// </summary>
        public User Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Finds the contained item with the given username.
        /// </summary>
        public User Find(string username)
        {
            return Find(username, FindByMethod.Name);
        }

        public override User Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    {
                        return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                    }
                case FindByMethod.Name:
                    {
                        return this.FirstOrDefault(p => String.Compare(p.Username, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    }
                case FindByMethod.DisplayName:
                    {
                        string name = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                        if (string.IsNullOrEmpty(name))
                        {
                            return this.FirstOrDefault(p => String.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                        }
                        return Find(name, FindByMethod.Name, excludeId, ignoreCase);
                    }
                case FindByMethod.Uri:
                    {
                        return this.FirstOrDefault(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    }
                default:
                    {
                        return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
                    }
            }
        }

        public string GetFullName(string username)
        {
            var user = Find(username);
            return user?.FullName ?? username;
        }

        public string GetFullName(int id)
        {
            var user = Find(id);
            return user?.FullName ?? String.Empty;
        }

        public string GetDisplayName(string username)
        {
            var user = Find(username);
            return user?.DisplayName ?? username;
        }

        public string GetDisplayName(int id)
        {
            var user = Find(id);
            return user?.DisplayName ?? String.Empty;
        }

        public string GetUsername(int id)
        {
            User user = Find(id);
            return user?.Username ?? String.Empty;
        }

        #endregion

        /// <summary>
        /// Accesses the contained item, using the given username as the matching key.
        /// </summary>
        public User this[string username]
        {
            get { return Find(username); }
        }

        public void Remove(int id)
        {
            Remove(Find(id));
        }

        public void Remove(string username)
        {
            Remove(Find(username));
        }

        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        public bool Contains(string username)
        {
            return Find(username) != null;
        }

        #region Constructors

        public Users()
            : base(30)
        {
        }

        public Users(int capacity)
            : base(capacity)
        {
        }

        public Users(IEnumerable<User> users)
            : base(users)
        {
        }

        User[] _Users.ToArray()
        {
            return ToArray();
        }

        bool _Users.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _Users.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _Users.Reverse()
        {
            Reverse();
        }

        void _Users.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _Users.Remove(User user)
        {
            Remove(user);
        }

        #endregion
    }
}
