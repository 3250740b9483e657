/// <summary>
/// Inherits everything, so GetEntries returns null through NullPropertyDataCatalog.
/// </summary>
internal class FinalPropertyDataCatalog : SubstitutePropertyDataCatalog
{
}
