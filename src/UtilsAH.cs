using System;

public partial class RMScript
{
    /// <summary>
    /// Places the grouping strGrouping for playerID at x, z in meters, named from namePrefix and
    /// nIndex like a camp's other parts, turned at random when bRotate is set.
    /// </summary>
    private void UtilsAH_AddGrouping(int playerID, string strGrouping, float x, float z, string namePrefix, int nIndex, bool bRotate)
    {
        float rotation = bRotate ? Random.Shared.NextSingle() * 360f : 0.0f;
        PlaceGrouping(playerID, namePrefix + nIndex + "_GROUPING", strGrouping, x, z, rotation);
    }
}
