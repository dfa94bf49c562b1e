using System.Linq;
using Xunit;

// The engine's stand-in keeps its records in statics, so these tests share one class and run in turn.
public class MapTests
{
    // Sets the host variables and civilisations as the example host does, then builds the map.
    private static void Build(string civ1, string civ3, string level = null, string scenarioFile = "survival.scn")
    {
        // Variables and PlayerCivs are not reset by the RandomMap constructor, so they are cleared
        // here; otherwise a playerLevel or scenarioFile set by an earlier test would carry over
        // into this map.
        RandomMap.Variables.Clear();
        RandomMap.PlayerCivs.Clear();
        // A null scenarioFile leaves the variable unset rather than empty, which is the case
        // MainWithoutScenarioFileFailsAndBuildsNothing checks.
        if (scenarioFile != null)
            RandomMap.Variables["scenarioFile"] = scenarioFile;
        // A null level likewise leaves playerLevel unset, so UtilsGT_PreInit falls back to the
        // starting level.
        if (level != null)
            RandomMap.Variables["playerLevel"] = level;
        // Only players 1 and 3 get a civilisation; GetPlayerCiv indexes PlayerCivs directly, so
        // asking for any other player's civilisation throws KeyNotFoundException.
        RandomMap.PlayerCivs[1] = civ1;
        RandomMap.PlayerCivs[3] = civ3;
        new RMScript().Main();
    }

    /// <summary>
    /// Single fails the test when no trigger, or more than one, has the name, so a duplicated name
    /// is caught here.
    /// </summary>
    private static Trigger Trigger(string name) => RandomMap.Triggers.Single(trigger => trigger.Name == name);

    [Fact]
    public void MainBuildsTheMapFromTheScenario()
    {
        Build("Greek", "Celt");
        Assert.Equal("Done.", RandomMap.StatusText);
        Assert.Equal(20, RandomMap.PlacedObjects.Count);
        Assert.Equal("questTargets", RandomMap.PlacedObjects.Single(o => o.Proto == "QuestTarget").Class.Name);
        // Area.Build appends, so Areas[0] is the first area built; its mix is the forest mix
        // registered for Greek Coast in the RMScript constructor.
        Assert.Equal(("BaseMap", "greek_coast_forest"), (RandomMap.Areas[0].Name, RandomMap.Areas[0].Mix));
        Assert.Equal(25, RandomMap.Areas.Count(area => area.Name.StartsWith("OT_P1_") && area.Mix == "greek_coast_grass"));
        Assert.Equal(36, RandomMap.Areas.Count(area => area.Name.StartsWith("OT_P2_") && area.Mix == "greek_coast_grass"));
        // The 25 OT_P1_ patches, the 36 OT_P2_ patches and BaseMap make 62, so no other area is
        // built.
        Assert.Equal(62, RandomMap.Areas.Count);
    }

    [Fact]
    public void MainWithoutScenarioFileFailsAndBuildsNothing()
    {
        Build("Greek", "Celt", scenarioFile: null);
        // With no scenarioFile, Main sets this status, and the empty record lists below show that
        // it stops before placing, building or triggering anything.
        Assert.Equal("Failed to load. Invalid scenarioFile.", RandomMap.StatusText);
        Assert.Empty(RandomMap.PlacedObjects);
        Assert.Empty(RandomMap.Areas);
        Assert.Empty(RandomMap.Armies);
        Assert.Empty(RandomMap.Triggers);
    }

    [Theory]
    [InlineData("Greek", "Celt",
        "Gr_Bldg_Barracks Gr_Bldg_ArcheryRange Gr_Bldg_Stables Gr_Bldg_Fortress Gr_Bldg_LookoutTower Gr_Bldg_Dock Gr_Cav_Hippikon Gr_Arc_Toxotai Gr_Inf_Hypaspist",
        "Ce_Bldg_Barracks Ce_Bldg_ArcheryRange Ce_Bldg_Stables Ce_Bldg_Fortress Ce_Bldg_LookoutTower Ce_Bldg_Dock")]
    [InlineData("Celt", "Greek",
        "Ce_Bldg_Barracks Ce_Bldg_ArcheryRange Ce_Bldg_Stables Ce_Bldg_Fortress Ce_Bldg_LookoutTower Ce_Bldg_Dock Ce_Cav_Chariot Ce_Arc_Archer Ce_Inf_Swordsman",
        "Gr_Bldg_Barracks Gr_Bldg_ArcheryRange Gr_Bldg_Stables Gr_Bldg_Fortress Gr_Bldg_LookoutTower Gr_Bldg_Dock")]
    public void CivChangerPlacesTheScenarioObjectsAsThePlayersCivilisations(string civ1, string civ3, string placed1, string placed3)
    {
        Build(civ1, civ3);
        // Assert.Equal compares the sequences in order, so the expected protos must follow
        // placement order; Place numbers each object by its index in PlacedObjects and appends it
        // there.
        Assert.Equal(placed1.Split(' '), RandomMap.PlacedObjects.Where(o => o.Player == 1).Select(o => o.Proto));
        Assert.Equal(placed3.Split(' '), RandomMap.PlacedObjects.Where(o => o.Player == 3).Select(o => o.Proto));
    }

    [Fact]
    public void PostInitSetupRaisesAndRestrictsPlayersOneAndThree()
    {
        Build("Greek", "Celt");
        // UtilsCH_UpgradeTech adds the start tech first, then the age techs. The tech and wall
        // triggers share m_CurrentCHTriggerIndex, so players 1 and 3 take 1001 and 1002 for tech,
        // and 1003 and 1004 for walls.
        Assert.Equal(new[] { "SetTechStatus 1 74 2", "SetTechStatus 1 0 2", "SetTechStatus 1 1 2", "SetTechStatus 1 2 2" }, Trigger("UtilsCH_TECH_1001").Effects);
        Assert.Equal(new[] { "SetTechStatus 3 780 2", "SetTechStatus 3 773 2", "SetTechStatus 3 774 2", "SetTechStatus 3 775 2" }, Trigger("UtilsCH_TECH_1002").Effects);
        Assert.Contains("ForbidAndDisableUnit 1 Gr_Bldg_Gate", Trigger("UtilsCH_WALLS_1003").Effects);
        Assert.Contains("ForbidAndDisableUnit 3 Ce_Bldg_Gate", Trigger("UtilsCH_WALLS_1004").Effects);
        Assert.Contains("ForbidAndDisableUnit 1 Gr_Sie_Helepolis", Trigger("P1_DisableBuildings_Siege_Dogs").Effects);
        var forbidden3 = Trigger("P3_DisableBuildings_Siege_Dogs").Effects;
        Assert.Contains("ForbidAndDisableUnit 3 Ce_Bldg_Barracks", forbidden3);
        Assert.Contains("ForbidAndDisableUnit 3 Ce_Sie_Ram", forbidden3);
        Assert.Contains("ForbidAndDisableUnit 3 Ce_Inf_WarDog", forbidden3);
        // Player 3 loses its barracks, ram and war dog, but the spearman, another INF01 unit,
        // stays allowed.
        Assert.DoesNotContain("ForbidAndDisableUnit 3 Ce_Inf_Spearman", forbidden3);
        // Each SetMaxPop trigger holds just this one effect: the fortress of the player's own
        // civilisation is given a PopCapAddition of 200.
        Assert.Equal(new[] { "ModifyProtounit 1 Gr_Bldg_Fortress PopCapAddition 200 Assign" }, Trigger("P1_SetMaxPop").Effects);
        Assert.Equal(new[] { "ModifyProtounit 3 Ce_Bldg_Fortress PopCapAddition 200 Assign" }, Trigger("P3_SetMaxPop").Effects);
    }

    [Fact]
    public void WaveManagerSendsPlayerTwosFirstWaveTwentyOneTimes()
    {
        Build("Celt", "Greek");
        string[] from = { "274,0,392", "174,0,391", "23,0,388", "9,0,207" };
        // The armies are found by name rather than by fixed IDs, because CreateArmy numbers armies
        // in creation order across the whole map.
        Army[] armies = from.Select((_, index) => RandomMap.Armies.Single(army => army.Name == "UtilsWA_WAVE_1001_ARMY_" + index)).ToArray();
        Assert.All(armies, army => Assert.Equal(2, army.Player));
        var expected = from.SelectMany((location, index) => new[]
        {
            $"ArmyDeploy 2 {armies[index].ID} Ce_Inf_Spearman {location} 2 true", $"ArmyMove 2 {armies[index].ID} 176,0,238 true -1"
        });
        // Sends 0 to 20 make 21 triggers; send n waits 10 + 15n seconds, so the last waits 10 +
        // 300 = 310, and the check below shows that there is no 22nd.
        for (int send = 0; send <= 20; ++send)
        {
            Assert.Equal(new[] { "Timer " + (10 + 15 * send) }, Trigger("UtilsWA_WAVE_1001_SEND_" + send).Conditions);
            Assert.Equal(expected, Trigger("UtilsWA_WAVE_1001_SEND_" + send).Effects);
        }
        Assert.DoesNotContain(RandomMap.Triggers, trigger => trigger.Name == "UtilsWA_WAVE_1001_SEND_21");
    }

    [Theory]
    [InlineData("32", 2, "225 Assign", "0.27 Assign", "0.27 Assign")]
    [InlineData(null, 0, "150 Assign", "0.18 Assign", "0.15 Assign")]
    [InlineData("55", 4, "700 Assign", "0.7 Assign", "0.7 Assign")]
    public void TreasureTierSetsEveryNuggetFromThePlayersLevel(string level, int tier, string hp, string meleeDps, string rangedDps)
    {
        Build("Greek", "Celt", level);
        // With level null, UtilsGT_PreInit computes (start - start) / levelsPerTier, which is tier
        // 0 whatever the constants are.
        Assert.Equal(tier, RandomMap.QuestVars["GT_PlayerTier"]);
        foreach (string nugget in new[] { "Nugget_Chest", "Nugget_Urn" })
        {
            // UtilsGT_Init adds the three effects in this order for each nugget proto and owner.
            // Single also shows that no other trigger mentions that proto.
            Assert.Equal(new[] { $"ModifyProtounit 0 {nugget} Hitpoints {hp}", $"ModifyProtounit 0 {nugget} MeleeDps {meleeDps}", $"ModifyProtounit 0 {nugget} RangedDps {rangedDps}" },
                RandomMap.Triggers.Single(trigger => trigger.Effects.Any(effect => effect.Contains(nugget))).Effects);
        }
    }
}
