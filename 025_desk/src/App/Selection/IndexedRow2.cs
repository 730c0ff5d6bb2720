namespace App.Selection
{
    /// <summary>
    /// A grid row handle together with the object bound to that row.
    /// </summary>
    internal class IndexedRow2<TIndex, TObj>
    {
        public TIndex index;

        public TObj obj;

        public IndexedRow2(TIndex index, TObj obj)
        {
            this.index = index;
            this.obj = obj;
        }
    }
}
