namespace PrintControl.Dal.Interface
{
    /// <summary>
    /// PrintCountSettingDal and SuppliesInfoDal import this namespace. The Dal interfaces in this
    /// folder are declared in PrintControl.Dal, the namespace the business layer imports.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
