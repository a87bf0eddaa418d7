/*
 * Keeps search contexts in a read-only collection, looked up by integer Id, whose add and remove
 * members are limited to the assembly and to derived classes. Each context carries its Id, its
 * search text and its option flags.
 */
using System.Collections.Generic;
using System.Linq;


namespace ObteTo.Gdm.Extensibility
{
    public class IdeSearchContexts : Core.ReadOnlyCollectionBase<IdeSearchContext>
    {        
        public IdeSearchContext Find(int id)
        {
            // Returns the first context with the id, or null when none matches. Add does not check
            // for duplicate ids, so a later context with the same id is not found here.
            return this.FirstOrDefault(ctx => ctx.Id == id);
        }

        protected internal void Add(IdeSearchContext context)
        {
            this.InnerList.Add(context);
        }

        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        protected internal void Remove(int id)
        {
            // A missing id makes Find return null, which is then passed on to the context
            // overload.
            this.Remove(Find(id));
        }

        protected internal void Remove(IdeSearchContext context)
        {
            this.InnerList.Remove(context);
        }
    }

    public abstract class IdeSearchContext
    {
        private int _Id;
        private string _SearchFor;
        private IdeSearchContextOption _Options;

        public int Id
        {
            get { return _Id; }
            protected internal set { _Id = value; }
        }
        public string SearchFor
        {
            get { return _SearchFor; }
            protected internal set { _SearchFor = value; }
        }
        public IdeSearchContextOption Options
        {
            get { return _Options; }
            protected internal set { _Options = value; }
        }

        protected internal IdeSearchContext(int id, string searchFor,
            IdeSearchContextOption options)
        {
            this._Id = id;
            this._SearchFor = searchFor;
            this._Options = options;
        }
    }
}
