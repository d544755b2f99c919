namespace dalreBex.Properties
{
    /// <summary>
    /// The designer's logo art is not in the repository: a blank placeholder stands in for it.
    /// </summary>
    internal static class Resources
    {
        internal static System.Drawing.Bitmap logo_negro_ixvolix => new System.Drawing.Bitmap(1, 1);
    }
}
