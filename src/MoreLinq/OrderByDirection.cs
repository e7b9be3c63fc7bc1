namespace MoreLinq
{
    /// <summary>
    /// The direction by which to order items.
    /// </summary>

    public enum OrderByDirection 
    { 
        /// <summary>
        /// Ascending order.
        /// </summary>

        Ascending, 

        /// <summary>
        /// Descending order.
        /// </summary>

        Descending 
    };
}
