using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The age that UtilsCH_UpgradeTech raises a player to: 1 is the first age, 4 the last.
/// </summary>
public class TechLevelSet
{
    public int Level;

    public TechLevelSet(int level)
    {
        Level = level;
    }
}

public partial class RMScript
{
    /// <summary>
    /// A civilisation: the name the engine reports for its players, its row in m_TechData_*, the
    /// factories of each kind (the building first, then the units it builds), and the fortress,
    /// watchtower and wall pieces.
    /// </summary>
    private class UtilsCH_Civ
    {
        public string Name;
        public int TechRow;
        public Dictionary<string, string[][]> Factories;
        public string Fortress;
        public string Watchtower;
        public string[] Walls;
    }

    private static readonly UtilsCH_Civ[] m_Civs = new UtilsCH_Civ[]
    {
        new UtilsCH_Civ
        {
            Name = "Greek",
            TechRow = 0,
            Factories = new Dictionary<string, string[][]>
            {
                { "INF01", new[] { new[] { "Gr_Bldg_Barracks", "Gr_Inf_Hoplite", "Gr_Inf_Hypaspist" } } },
                { "ARC01", new[] { new[] { "Gr_Bldg_ArcheryRange", "Gr_Arc_Peltast", "Gr_Arc_Toxotai" } } },
                { "CAV01", new[] { new[] { "Gr_Bldg_Stables", "Gr_Cav_Prodromos", "Gr_Cav_Hippikon" } } },
                { "SIE01", new[] { new[] { "Gr_Bldg_SiegeWorkshop", "Gr_Sie_Lithobolos", "Gr_Sie_Oxybeles", "Gr_Sie_Helepolis" } } },
                { "NAV01", new[] { new[] { "Gr_Bldg_Dock", "Gr_Shp_Bireme", "Gr_Shp_Trireme" } } }
            },
            Fortress = "Gr_Bldg_Fortress",
            Watchtower = "Gr_Bldg_LookoutTower",
            Walls = new[] { "Gr_Bldg_WallConnector", "Gr_Bldg_Wall", "Gr_Bldg_Gate" }
        },
        new UtilsCH_Civ
        {
            Name = "Celt",
            TechRow = 2,
            Factories = new Dictionary<string, string[][]>
            {
                { "INF01", new[] { new[] { "Ce_Bldg_Barracks", "Ce_Inf_Spearman", "Ce_Inf_Swordsman", "Ce_Inf_WarDog" } } },
                { "ARC01", new[] { new[] { "Ce_Bldg_ArcheryRange", "Ce_Arc_Slinger", "Ce_Arc_Archer" } } },
                { "CAV01", new[] { new[] { "Ce_Bldg_Stables", "Ce_Cav_Scout", "Ce_Cav_Chariot" } } },
                { "SIE01", new[] { new[] { "Ce_Bldg_SiegeWorkshop", "Ce_Sie_Ram", "Ce_Sie_Catapult", "Ce_Sie_Onager" } } },
                { "NAV01", new[] { new[] { "Ce_Bldg_Dock", "Ce_Shp_Curragh", "Ce_Shp_Longship" } } }
            },
            Fortress = "Ce_Bldg_Fortress",
            Watchtower = "Ce_Bldg_LookoutTower",
            Walls = new[] { "Ce_Bldg_WallConnector", "Ce_Bldg_Wall", "Ce_Bldg_Gate" }
        }
    };

    private UtilsCH_Civ UtilsCH_GetCiv(int playerID)
    {
        return m_Civs.First(civ => civ.Name == GetPlayerCiv(playerID));
    }

    private int UtilsCH_GetCivArrayIndex(int playerID)
    {
        return UtilsCH_GetCiv(playerID).TechRow;
    }

    /// <summary>
    /// The nFactory-th factory of the kind for the player's civilisation: the building, then its units.
    /// </summary>
    private string[] UtilsCH_GetFactory(int playerID, string strKind, int nFactory)
    {
        return UtilsCH_GetCiv(playerID).Factories[strKind][nFactory - 1];
    }

    private string UtilsCH_GetCivFactory_INF01(int playerID)
    {
        return UtilsCH_GetFactory(playerID, "INF01", 1)[0];
    }

    private string UtilsCH_GetCivFactory_ARC01(int playerID)
    {
        return UtilsCH_GetFactory(playerID, "ARC01", 1)[0];
    }

    private string UtilsCH_GetCivFactory_CAV01(int playerID)
    {
        return UtilsCH_GetFactory(playerID, "CAV01", 1)[0];
    }

    private string UtilsCH_GetCivFactory_NAV01(int playerID)
    {
        return UtilsCH_GetFactory(playerID, "NAV01", 1)[0];
    }

    private string UtilsCH_GetFortress(int playerID)
    {
        return UtilsCH_GetCiv(playerID).Fortress;
    }

    private string UtilsCH_GetWatchtower(int playerID)
    {
        return UtilsCH_GetCiv(playerID).Watchtower;
    }

    // The unit picks take the factory number and the unit's number in it, both from 1.
    private string UtilsCH_GetCivUnitBuiltBy_INF01(int playerID, int nFactory, int nUnit)
    {
        return UtilsCH_GetFactory(playerID, "INF01", nFactory)[nUnit];
    }

    private string UtilsCH_GetCivUnitBuiltBy_ARC01(int playerID, int nFactory, int nUnit)
    {
        return UtilsCH_GetFactory(playerID, "ARC01", nFactory)[nUnit];
    }

    private string UtilsCH_GetCivUnitBuiltBy_CAV01(int playerID, int nFactory, int nUnit)
    {
        return UtilsCH_GetFactory(playerID, "CAV01", nFactory)[nUnit];
    }

    private string UtilsCH_GetCivUnitBuiltBy_SIE01(int playerID, int nFactory, int nUnit)
    {
        return UtilsCH_GetFactory(playerID, "SIE01", nFactory)[nUnit];
    }

    private string UtilsCH_GetCivUnitBuiltBy_NAV01(int playerID, int nFactory, int nUnit)
    {
        return UtilsCH_GetFactory(playerID, "NAV01", nFactory)[nUnit];
    }

    /// <summary>
    /// Every building and unit name of the player's civilisation.
    /// </summary>
    private List<string> UtilsCH_GetEverything(int playerID)
    {
        UtilsCH_Civ civ = UtilsCH_GetCiv(playerID);
        List<string> everything = civ.Factories.Values.SelectMany(factories => factories.SelectMany(factory => factory)).ToList();
        everything.Add(civ.Fortress);
        everything.Add(civ.Watchtower);
        everything.AddRange(civ.Walls);
        return everything;
    }

    /// <summary>
    /// Forbids, or allows, the wall pieces of the civilisation in row nCivIndex for the player.
    /// </summary>
    private void UtilsCH_SetWallsEnabled(int playerID, int nCivIndex, bool bEnabled)
    {
        CreateTrigger("UtilsCH_WALLS_" + m_CurrentCHTriggerIndex++, true, true);
        foreach (string wall in m_Civs.First(civ => civ.TechRow == nCivIndex).Walls)
        {
            if (bEnabled)
                TriggerEffect_AllowUnit(playerID, wall);
            else
                TriggerEffect_ForbidAndDisableUnit(playerID, wall);
        }
    }

    /// <summary>
    /// After nDelay seconds, makes the civilisation's start tech and its age techs up to the set's
    /// level active for the player.
    /// </summary>
    private void UtilsCH_UpgradeTech(int playerID, TechLevelSet techLevelSet, float nDelay)
    {
        int nCivIndex = UtilsCH_GetCivArrayIndex(playerID);
        CreateTrigger("UtilsCH_TECH_" + m_CurrentCHTriggerIndex++, true, false);
        TriggerCondition_Timer(nDelay);
        TriggerEffect_SetTechStatus(playerID, m_TechData_Start[nCivIndex], m_TechStatusActive);
        // Level 1 is the first age, so each level above it adds one age column.
        for (int age = 0; age < Math.Min(techLevelSet.Level - 1, m_TechData_Age.GetLength(1)); ++age)
        {
            TriggerEffect_SetTechStatus(playerID, m_TechData_Age[nCivIndex, age], m_TechStatusActive);
            if (m_TechData_DummyAge[nCivIndex, age] != -1)
                TriggerEffect_SetTechStatus(playerID, m_TechData_DummyAge[nCivIndex, age], m_TechStatusActive);
        }
    }
}
