namespace ELVOVIO
{
    /// <summary>
    /// A settable pair of values. A class, so a pair held inside another pair can be changed in
    /// place (plh.P1.P2 = ...).
    /// </summary>
    public class Pair<T1, T2>
    {
        public T1 P1 { get; set; }
        public T2 P2 { get; set; }

        public Pair(T1 p1, T2 p2)
        {
            P1 = p1;
            P2 = p2;
        }
    }
}
