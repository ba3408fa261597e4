namespace ggj_2017.Tiles
{
    /// <summary>
    /// A class, not a struct, so that changing Second inside a foreach changes the listed pair.
    /// </summary>
    public class Pair<T1, T2>
    {
        public T1 First { get; set; }
        public T2 Second { get; set; }

        public Pair(T1 first, T2 second)
        {
            First = first;
            Second = second;
        }
    }
}
