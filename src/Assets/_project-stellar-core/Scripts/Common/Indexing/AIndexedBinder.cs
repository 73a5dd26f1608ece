/*
 * Binder whose bindings follow an integer Index: setting it unbinds the previous index if
 * positive, then binds for any non-zero value; destruction always calls Unbind. Example: 0 to 2
 * binds, 2 to 3 rebinds, 2 to 0 only unbinds.
 */
using org.ElvoMex.Core;

namespace SolreTec.Common.Tools.Indexing
{
    public abstract class AIndexedBinder : Binder, IIndexed 
    {
        private int _index;  
        public AIndexedBinder() 
        {
            AddDestroy(Unbind);
        }
        public int Index 
        {
            get => _index;
            set 
            {
                if (_index > 0) 
                {
                    Unbind();
                }
                _index = value;
                if (value != 0) 
                {
                    Bind();
                }
            }
        }
        protected virtual void Bind () { }
        protected virtual void Unbind () { }
    }
}
