using System;
using System.Linq;

public partial class RMScript
{
    private int _gtTier;

    /// <summary>
    /// Works out the treasure tier from the host's playerLevel, held between the starting and the
    /// maximum level, and sets it in the _gtPlayerTier quest variable.
    /// </summary>
    private void UtilsGT_PreInit()
    {
        int level;
        if (!int.TryParse(VariableGet("playerLevel", ""), out level))
            level = _gtStartingPlayerLevel;
        level = Math.Clamp(level, _gtStartingPlayerLevel, _gtMaxPlayerLevel);
        _gtTier = (level - _gtStartingPlayerLevel) / _gtLevelsPerTier;
        QuestVarSet(_gtPlayerTier, _gtTier);
    }

    /// <summary>
    /// Gives every nugget placed on the map the tier's hit points and melee and ranged damage, a
    /// trigger for each nugget proto and owner.
    /// </summary>
    private void UtilsGT_Init()
    {
        foreach (var nugget in PlacedObjects.Where(o => o.Proto.Contains("Nugget")).Select(o => (o.Player, o.Proto)).Distinct().ToList())
        {
            CreateTrigger("UtilsGT_NUGGET_" + _gtCurrentTrackingIndex++, true, true);
            TriggerEffect_ModifyProtounit(nugget.Player, nugget.Proto, ModifyProtoUnitFields.Hitpoints, _gtNuggetHp[_gtTier], "Assign");
            TriggerEffect_ModifyProtounit(nugget.Player, nugget.Proto, ModifyProtoUnitFields.MeleeDps, _gtNuggetMeleeDps[_gtTier], "Assign");
            TriggerEffect_ModifyProtounit(nugget.Player, nugget.Proto, ModifyProtoUnitFields.RangedDps, _gtNuggetRangedDps[_gtTier], "Assign");
        }
    }
}
