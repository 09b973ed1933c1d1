namespace JalvaRen.Middleware.Common.Imp.Sys
{
    /// <summary>
    /// Which back office the branch database belongs to: the Tris back office keeps its own
    /// tris_ procedures; every other database uses the standard ones.
    /// </summary>
    public enum MsNetProductType
    {
        Default = 0,
        Tris = 1
    }
}
