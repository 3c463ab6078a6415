namespace GameData
{
    /// <summary>A row of a config table: ConfigSerCsv fills the public fields of its subclass by the table's header.</summary>
    public class ConfigBase
    {
    }
}
