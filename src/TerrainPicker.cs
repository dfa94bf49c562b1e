/// <summary>
/// A terrain's mixes: the forest mix painted over the whole map, and the base mix of its patches.
/// </summary>
public class TerrainData
{
    public string ForestMix;
    public string BaseMix;
}

public enum TerrainPickerRegionType
{
}

public class AnimalCollective
{
}

public partial class RMScript
{
    private string forestMix;
    private string baseMix;

    public RMScript()
    {
        terrainList.Add("Greek Coast", new TerrainData { ForestMix = "greek_coast_forest", BaseMix = "greek_coast_grass" });
    }

    /// <summary>
    /// Takes the named terrain's forest mix and base mix for FinishMapVisuals.
    /// </summary>
    private void GetTerrain(string name)
    {
        forestMix = terrainList[name].ForestMix;
        baseMix = terrainList[name].BaseMix;
    }
}
