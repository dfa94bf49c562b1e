using System;
using System.Collections.Generic;
using System.Linq;

public partial class RMScript : RandomMap {
  /// <summary>
  /// Builds one spawn camp inside an area and returns the id of its spawn trigger, or -1 when there
  /// is no area or no factory unit. It places the factory in spawnArea and reads back its position
  /// as spawnLoc. It then creates optional MOVE and LOOP triggers to send the deploy army to
  /// strTargetLoc, and a SPAWN trigger that deploys one strDeployUnit at spawnLoc while its
  /// conditions hold. An optional START trigger delays the first spawn. Condition and effect calls
  /// take no trigger id and attach to the most recently created trigger, so the order of
  /// CreateTrigger calls matters.
  /// </summary>
  private int Core_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval,
      string strTargetLoc, bool bForceArmy, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strCampGrouping,
      float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, int nPredefinedArmyID)
  {
    // This early return happens before m_CurrentCampIndex is incremented, so a rejected camp uses
    // up no name index.
    if (spawnArea == null || string.IsNullOrEmpty(strFactoryUnit))
      return -1;
    float x = 0.0f;
    float z = 0.0f;
    string namePrefix = "UtilsCA_CAMPA_";
    string spawnLoc = null;
    int rootTriggerID = -1;
    int loopTriggerID = -1;
    int triggerID = -1;
    int armyID = -1;
    // Passing an existing army id makes several camps deploy into one shared army; -1 makes this
    // camp create its own deploy army.
    int playerArmyID = nPredefinedArmyID;
    if (playerArmyID == -1)
      playerArmyID = CreateArmy(playerID, namePrefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
    // Every name carries m_CurrentCampIndex, so each camp's objects, armies and triggers get
    // distinct names. For example, the first camp gets "UtilsCA_CAMPA_1001_FACTORY".
    ObjectDef objectDef = new ObjectDef(namePrefix + m_CurrentCampIndex + "_FACTORY");
    objectDef.AddItem(strFactoryUnit, 1, 0.0f);
    objectDef.AddToClass(cSpawnerClass);
    // Constraints are added only for positive distances; zero or a negative value leaves that
    // constraint off.
    if (nEdgeDist > 0.0f)
    {
      objectDef.AddConstraint(new EdgeDistanceConstraint(namePrefix + m_CurrentCampIndex + "_EDGE", spawnArea, nEdgeDist));
    }
    if (nClassDist > 0.0f)
    {
      objectDef.AddConstraint(new ClassDistanceConstraint(namePrefix + m_CurrentCampIndex + "_CLASS", cSpawnerClass, nClassDist));
    }
    objectDef.PlaceInArea(playerID, spawnArea, 1);
    // The factory's actual placed position, not the area centre, becomes the spawn point and the
    // base for the grouping offsets.
    GetUnitPosition(objectDef.GetUnitPlacedOfPlayer(playerID), out x, out z);
    spawnLoc = GetTriggerLocationString(x, z);
    // The SPAWN army holds only the factory, so the distance check below can test whether it still
    // stands near spawnLoc.
    armyID = CreateArmy(playerID, namePrefix + m_CurrentCampIndex + "_ARMY_SPAWN");
    AddUnitsToArmy(playerID, armyID, objectDef.mID);
    if (!string.IsNullOrEmpty(strCampGrouping))
      UtilsAH_AddGrouping(playerID, strCampGrouping, x + offsetX, z + offsetZ, namePrefix, m_CurrentCampIndex, bRotate);
    if (!string.IsNullOrEmpty(strTargetLoc))
    {
      // The LOOP trigger re-sends the whole deploy army to the target every 19 seconds. It is
      // created inactive, and its id is passed to the MOVE effect below.
      if (bForceArmy)
      {
        loopTriggerID = CreateTrigger(namePrefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
        TriggerCondition_Timer(19f);
        TriggerEffect_ArmyMove(playerID, playerArmyID, strTargetLoc, "true");
      }
      // The MOVE trigger receives loopTriggerID, which stays -1 when bForceArmy is false.
      rootTriggerID = CreateTrigger(namePrefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
      TriggerEffect_ArmyMove(playerID, playerArmyID, strTargetLoc, "true", loopTriggerID);
    }
    // This is the trigger whose id the method returns, and it is the current trigger for every
    // condition and effect down to the deploy.
    triggerID = CreateTrigger(namePrefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);
    TriggerCondition_Timer(nSpawnInterval);
    // Spawning requires the factory army to be within 10 of spawnLoc.
    if (armyID > -1)
      TriggerCondition_ArmyDistanceToPoint(playerID, armyID, spawnLoc, "<", 10f);
    // Spawning stops once the player has MaintainCount of the deployed unit.
    if (MaintainCount > 0)
      TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
    if (!string.IsNullOrEmpty(strReqQuestVar))
      TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
    // Spawning also pauses while the player's population is at or above m_MaxPopAllowed, which is
    // 180 by default, and after the ATTACK_COMPLETE quest var becomes nonzero.
    TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
    TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
    // Each firing deploys one strDeployUnit at spawnLoc into the deploy army.
    TriggerEffect_ArmyDeploy(playerID, playerArmyID, strDeployUnit, spawnLoc, 1, "true");
    // After each deploy, the MOVE trigger is fired so that the new unit heads for the target.
    if (rootTriggerID > -1)
      TriggerEffect_FireEvent(rootTriggerID);
    if (nStartDelay > 0.0f)
    {
      // This runs before the START trigger is created, so it deactivates the SPAWN trigger. START
      // then fires SPAWN once nStartDelay has passed.
      SetTriggerActive(false);
      CreateTrigger(namePrefix + m_CurrentCampIndex + "_TRIGGER_START", true, false);
      TriggerCondition_Timer(nStartDelay);
      TriggerEffect_FireEvent(triggerID);
    }
    // The index is incremented only after a successful build, so the next camp gets fresh names.
    ++m_CurrentCampIndex;
    return triggerID;
  }
    /// <summary>
    /// Does the same as Core_MakeCampInArea, with these differences. The factory is optional and is
    /// placed at (locX, locZ) with min and max distances and caller-supplied constraints. The LOOP
    /// interval comes from nLoopDelay. Spawn intervals of 5 or less raise the SPAWN trigger's
    /// priority. Here rootTriggerID holds the LOOP trigger and moveTriggerID holds the MOVE
    /// trigger, the opposite naming of the area version.
    /// </summary>
    private int Core_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval,
        string strTargetLoc, bool bForceArmy, Class cSpawnerClass, float locX, float locZ, string strCampGrouping,
        float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, List<Constraint> factoryConstraints,
        float minFactoryDistance, float maxFactoryDistance, float nLoopDelay, int nPredefinedArmyID)
    {
        float x = 0.0f;
        float z = 0.0f;
        string namePrefix = "UtilsCA_CAMPL_";
        string spawnLoc = null;
        int rootTriggerID = -1;
        int triggerID = -1;
        int factoryArmyID = -1;
        int moveTriggerID = -1;
        int playerArmyID = nPredefinedArmyID;
        if (playerArmyID == -1)
            playerArmyID = CreateArmy(playerID, namePrefix + m_CurrentCampIndex + "_ARMY_DEPLOY");

        // factory
        if (!String.IsNullOrEmpty(strFactoryUnit))
        {
            var factoryObjectDef = new ObjectDef(namePrefix + m_CurrentCampIndex + "_FACTORY");
            factoryObjectDef.AddItem(strFactoryUnit, 1, 0.0f);
            factoryObjectDef.SetMinDistance(minFactoryDistance);
            factoryObjectDef.SetMaxDistance(maxFactoryDistance);
            factoryObjectDef.AddToClass(cSpawnerClass);
            // A null constraint list is allowed and adds no constraints.
            if (factoryConstraints != null)
            {
                foreach (var factoryConstraint in factoryConstraints)
                {
                    factoryObjectDef.AddConstraint(factoryConstraint);
                }
            }
            factoryObjectDef.PlaceAtLoc(playerID, locX, locZ, 1);
            RandomMap.GetUnitPosition(factoryObjectDef.GetUnitPlacedOfPlayer(playerID), out x, out z);
            spawnLoc = RandomMap.GetTriggerLocationString(x, z);
            factoryArmyID = RandomMap.CreateArmy(playerID, namePrefix + m_CurrentCampIndex + "_ARMY_SPAWN");
            RandomMap.AddUnitsToArmy(playerID, factoryArmyID, factoryObjectDef.mID);
        }
        else
        {
            // locX and locZ are converted with the fraction-to-meters helpers here, so callers
            // pass map fractions rather than meters.
            x = RandomMap.XFractionToMeters(locX);
            z = RandomMap.ZFractionToMeters(locZ);
            spawnLoc = RandomMap.GetTriggerLocationString(x, z);
        }


        if (!string.IsNullOrEmpty(strCampGrouping))
            UtilsAH_AddGrouping(playerID, strCampGrouping, x + offsetX, z + offsetZ, namePrefix, m_CurrentCampIndex, bRotate);
        if (!String.IsNullOrEmpty(strTargetLoc))
        {
            if (bForceArmy)
            {
                rootTriggerID = RandomMap.CreateTrigger(namePrefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                RandomMap.TriggerCondition_Timer(nLoopDelay);
                RandomMap.TriggerEffect_ArmyMove(playerID, playerArmyID, strTargetLoc, "true");
            }
            moveTriggerID = CreateTrigger(namePrefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            // rootTriggerID is -1 here when bForceArmy is false, so no LOOP trigger is linked.
            TriggerEffect_ArmyMove(playerID, playerArmyID, strTargetLoc, "true", rootTriggerID);
        }
        triggerID = RandomMap.CreateTrigger(namePrefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);
        // For example, an interval of 5 gets priority 4, while an interval of 6 keeps the default
        // priority.
        if (nSpawnInterval <= 5)
        {
            RandomMap.SetTriggerPriority(4);
        }
        RandomMap.TriggerCondition_Timer(nSpawnInterval);
        if (factoryArmyID > -1)
            RandomMap.TriggerCondition_ArmyDistanceToPoint(playerID, factoryArmyID, spawnLoc, "<", 10);
        if (MaintainCount > 0)
            RandomMap.TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        if (!String.IsNullOrEmpty(strReqQuestVar))
            RandomMap.TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
        TriggerEffect_ArmyDeploy(playerID, playerArmyID, strDeployUnit, spawnLoc, 1, "true");
        // The MOVE trigger is fired only when a target location was given.
        if (moveTriggerID > -1)
            TriggerEffect_FireEvent(moveTriggerID);
        if (nStartDelay > 0.0f)
        {
            // This must come before the START trigger is created, because it acts on the current
            // trigger, which is SPAWN.
            RandomMap.SetTriggerActive(false);
            RandomMap.CreateTrigger(namePrefix + m_CurrentCampIndex + "_TRIGGER_START", true, false);
            RandomMap.TriggerCondition_Timer(nStartDelay);
            RandomMap.TriggerEffect_FireEvent(triggerID);
        }
        ++m_CurrentCampIndex;
        return triggerID;
    }

  public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>(); 
  public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();
  private Class playerGroupingClass = new Class("player Grouping");
   /*
     * Random map main entry point: hands off main functions to appropriate sub-functions
     */
  public override void Main()
  {
    // An empty scenarioFile only sets a failure status; none of the setup below runs.
    UtilsGT_PreInit();
    //---------------------------
    // Load scenario data.
    //---------------------------
    SetStatusText("", 0.01f);
    string file = VariableGet("scenarioFile", "");
    if (string.IsNullOrEmpty(file))
    {
      SetStatusText("Failed to load. Invalid scenarioFile.", 1f);
    }
    else
    {
      // CivChanger's object replacements are registered before the scenario is loaded, and
      // PostInitSetup runs last, after the map visuals.
      this.PreInitSetup();
      this.GetTerrain(m_DefaultTerrain);
      InitializeFromScenario(file);
      SetSkipBeautify(false);
      Class constraintClass = new Class("questTargets");
      new ClassDistanceConstraint("quest target constraint", constraintClass, 30f);
      // External objects are placed with constraintClass and a distance of 0.
      this.PlaceExternalObjects(constraintClass, 0f);
      UtilsGT_Init();
      FinishMapVisuals();
      PostInitSetup();
      SetStatusText("Done.", 1f);
    }
  }



 

    private void PreInitSetup() {
        CivChanger();
    }

    /// <summary>
    /// Applies the same sequence to players 1 and 3: tech upgrade, walls off, forbidding units, and
    /// a fortress population bonus. Then it schedules the enemy waves.
    /// </summary>
    private void PostInitSetup() {
        TechLevelSet techLevelSet = new TechLevelSet(4);
        UtilsCH_UpgradeTech(1, techLevelSet, 0.0f);
        UtilsCH_UpgradeTech(3, techLevelSet, 0.0f);
        int nCivIndex1 = UtilsCH_GetCivArrayIndex(1);
        UtilsCH_SetWallsEnabled(1, nCivIndex1, false);
        int nCivIndex2 = UtilsCH_GetCivArrayIndex(3);
        UtilsCH_SetWallsEnabled(3, nCivIndex2, false);
        List<string> civEverything1 = UtilsCH_GetEverything(1);
        // The ForbidAndDisable effects in the loop below attach to this trigger, because it is the
        // most recently created one.
        CreateTrigger("P1_DisableBuildings_Siege_Dogs", true, true, false, 3, false, false);
        for (int index = 0; index < civEverything1.Count; ++index)
        {
            // Matching uses substrings, so any name containing "Bldg", "Sie" or "WarDog" is
            // forbidden; for example, "Gr_Bldg_Barracks" matches "Bldg".
            if (civEverything1[index].Contains("Bldg") || civEverything1[index].Contains("Sie") || civEverything1[index].Contains("WarDog"))
                TriggerEffect_ForbidAndDisableUnit(1, civEverything1[index]);
        }
        List<string> civEverything2 = UtilsCH_GetEverything(3);
        CreateTrigger("P3_DisableBuildings_Siege_Dogs", true, true, false, 3, false, false);
        for (int index = 0; index < civEverything2.Count; ++index)
        {
            if (civEverything2[index].Contains("Bldg") || civEverything2[index].Contains("Sie") || civEverything2[index].Contains("WarDog"))
                TriggerEffect_ForbidAndDisableUnit(3, civEverything2[index]);
        }
        CreateTrigger("P1_SetMaxPop", true, true, false, 4, false, false);
        // The fortress's PopCapAddition is set to 200 with "Assign". This is separate from
        // m_MaxPopAllowed, which limits camp spawning.
        TriggerEffect_ModifyProtounit(1, UtilsCH_GetFortress(1), ModifyProtoUnitFields.PopCapAddition, 200f, "Assign");
        CreateTrigger("P3_SetMaxPop", true, true, false, 4, false, false);
        TriggerEffect_ModifyProtounit(3, UtilsCH_GetFortress(3), ModifyProtoUnitFields.PopCapAddition, 200f, "Assign");
        WaveManager();
    }

    /// <summary>
    /// Schedules enemy waves for players 2 and 4. Locations are trigger location strings built from
    /// meter coordinates, and every unit name is taken from player 1's civilization.
    /// </summary>
    private void  WaveManager() {
        List<string> civBLocations = new List<string>();
        civBLocations.Add(GetTriggerLocationString(330f, 382f));

        List<string> p1Locations = new List<string>();
        p1Locations.Add(GetTriggerLocationString(13, 41));

        List<string> civOLocations = new List<string>();
        civOLocations.Add(GetTriggerLocationString(274, 392));
        civOLocations.Add(GetTriggerLocationString(174, 391));
        civOLocations.Add(GetTriggerLocationString(23, 388));
        civOLocations.Add(GetTriggerLocationString(9, 207));

        List<string> civPLocations = new List<string>();
        civPLocations.Add(GetTriggerLocationString(388, 382));
        civPLocations.Add(GetTriggerLocationString(392, 164));
        civPLocations.Add(GetTriggerLocationString(307, 9));
        civPLocations.Add(GetTriggerLocationString(157, 8));

        List<string> civSpawn = new List<string>();
        civSpawn.Add(GetTriggerLocationString(176, 238));

        List<string> civSpawn2 = new List<string>();
        civSpawn2.Add(GetTriggerLocationString(212, 192));

        // All four unit names are resolved against player 1, so both enemy players spawn player
        // 1's units.
        string spearman = UtilsCH_GetCivUnitBuiltBy_INF01(1, 1, 1);
        string eagle = UtilsCH_GetCivUnitBuiltBy_SIE01(1, 1, 3);
        string raider = UtilsCH_GetCivUnitBuiltBy_CAV01(1, 1, 2);
        string kyrissa = UtilsCH_GetCivUnitBuiltBy_NAV01(1, 1, 2);

        // Player 2's waves start from the four civOLocations points and head to civSpawn. One
        // kyrissa wave starts instead from civBLocations with 45 added time.
        UtilsWA_SpawnWave(firstSpawnTime: 10f, nPlayerID: 2, unitName: spearman, unitCount: 2, nExtraTime: 20, nAddedTime: 15f, fromLocations: civOLocations, targetLocations: civSpawn);
        UtilsWA_SpawnWave(firstSpawnTime: 30f, nPlayerID: 2, unitName: spearman, unitCount: 3, nExtraTime: 20, nAddedTime: 15f, fromLocations: civOLocations, targetLocations: civSpawn);
        UtilsWA_SpawnWave(firstSpawnTime: 50f, nPlayerID: 2, unitName: eagle, unitCount: 1, nExtraTime: 20, nAddedTime: 15f, fromLocations: civOLocations, targetLocations: civSpawn);
        UtilsWA_SpawnWave(firstSpawnTime: 60f, nPlayerID: 2, unitName: spearman, unitCount: 4, nExtraTime: 20, nAddedTime: 15f, fromLocations: civOLocations, targetLocations: civSpawn);
        UtilsWA_SpawnWave(firstSpawnTime: 60f, nPlayerID: 2, unitName: raider, unitCount: 2, nExtraTime: 20, nAddedTime: 15f, fromLocations: civOLocations, targetLocations: civSpawn);
        UtilsWA_SpawnWave(firstSpawnTime: 60f, nPlayerID: 2, unitName: kyrissa, unitCount: 2, nExtraTime: 20, nAddedTime: 45f, fromLocations: civBLocations, targetLocations: civSpawn);
        UtilsWA_SpawnWave(firstSpawnTime: 80f, nPlayerID: 2, unitName: spearman, unitCount: 10, nExtraTime: 20, nAddedTime: 15f, fromLocations: civOLocations, targetLocations: civSpawn);
        UtilsWA_SpawnWave(firstSpawnTime: 120f, nPlayerID: 2, unitName: raider, unitCount: 6, nExtraTime: 20, nAddedTime: 15f, fromLocations: civOLocations, targetLocations: civSpawn);

        // Player 4's waves mirror player 2's but head to civSpawn2. Its kyrissa wave starts from
        // p1Locations at 30 seconds with 30 added time, where player 2's starts at 60 with 45.
        UtilsWA_SpawnWave(firstSpawnTime: 30f, nPlayerID: 4, unitName: kyrissa, unitCount: 2, nExtraTime: 20, nAddedTime: 30f, fromLocations: p1Locations, targetLocations: civSpawn2);

        UtilsWA_SpawnWave(firstSpawnTime: 10f, nPlayerID: 4, unitName: spearman, unitCount: 2, nExtraTime: 20, nAddedTime: 15f, fromLocations: civPLocations, targetLocations: civSpawn2);
        UtilsWA_SpawnWave(firstSpawnTime: 30f, nPlayerID: 4, unitName: spearman, unitCount: 3, nExtraTime: 20, nAddedTime: 15f, fromLocations: civPLocations, targetLocations: civSpawn2);
        UtilsWA_SpawnWave(firstSpawnTime: 50f, nPlayerID: 4, unitName: eagle, unitCount: 1, nExtraTime: 20, nAddedTime: 15f, fromLocations: civPLocations, targetLocations: civSpawn2);
        UtilsWA_SpawnWave(firstSpawnTime: 60f, nPlayerID: 4, unitName: spearman, unitCount: 4, nExtraTime: 20, nAddedTime: 15f, fromLocations: civPLocations, targetLocations: civSpawn2);
        UtilsWA_SpawnWave(firstSpawnTime: 60f, nPlayerID: 4, unitName: raider, unitCount: 2, nExtraTime: 20, nAddedTime: 15f, fromLocations: civPLocations, targetLocations: civSpawn2);
        UtilsWA_SpawnWave(firstSpawnTime: 80f, nPlayerID: 4, unitName: spearman, unitCount: 10, nExtraTime: 20, nAddedTime: 15f, fromLocations: civPLocations, targetLocations: civSpawn2);
        UtilsWA_SpawnWave(firstSpawnTime: 120f, nPlayerID: 4, unitName: raider, unitCount: 6, nExtraTime: 20, nAddedTime: 15f, fromLocations: civPLocations, targetLocations: civSpawn2);


    }

    /// <summary>
    /// Swaps "Gr_" buildings and units for player 1's civilization equivalents, and "Ce_" buildings
    /// for player 3's. Player 3 gets no unit replacements.
    /// </summary>
    private void CivChanger() {
        RandomMap.AddObjectReplacement("Gr_Bldg_Barracks", UtilsCH_GetCivFactory_INF01(1));
        RandomMap.AddObjectReplacement("Gr_Bldg_ArcheryRange", UtilsCH_GetCivFactory_ARC01(1));
        RandomMap.AddObjectReplacement("Gr_Bldg_Stables", UtilsCH_GetCivFactory_CAV01(1));
        RandomMap.AddObjectReplacement("Gr_Bldg_Fortress", UtilsCH_GetFortress(1));
        RandomMap.AddObjectReplacement("Gr_Bldg_LookoutTower", UtilsCH_GetWatchtower(1));
        RandomMap.AddObjectReplacement("Gr_Bldg_Dock", UtilsCH_GetCivFactory_NAV01(1));
        RandomMap.AddObjectReplacement("Gr_Cav_Hippikon", UtilsCH_GetCivUnitBuiltBy_CAV01(1, 1, 2));
        RandomMap.AddObjectReplacement("Gr_Arc_Toxotai", UtilsCH_GetCivUnitBuiltBy_ARC01(1, 1, 2));
        RandomMap.AddObjectReplacement("Gr_Inf_Hypaspist", UtilsCH_GetCivUnitBuiltBy_INF01(1, 1, 2));
        RandomMap.AddObjectReplacement("Ce_Bldg_Barracks", UtilsCH_GetCivFactory_INF01(3));
        RandomMap.AddObjectReplacement("Ce_Bldg_ArcheryRange", UtilsCH_GetCivFactory_ARC01(3));
        RandomMap.AddObjectReplacement("Ce_Bldg_Stables", UtilsCH_GetCivFactory_CAV01(3));
        RandomMap.AddObjectReplacement("Ce_Bldg_Fortress", UtilsCH_GetFortress(3));
        RandomMap.AddObjectReplacement("Ce_Bldg_LookoutTower", UtilsCH_GetWatchtower(3));
        RandomMap.AddObjectReplacement("Ce_Bldg_Dock", UtilsCH_GetCivFactory_NAV01(3));
    }


    /*
     * Finish Map Visuals... finishes the map visuals.
     */
    private void FinishMapVisuals() {
        // The constraint keeps the clearing areas below 6 away from trees.
        Constraint majorConstraint = new TypeDistanceConstraint("AvoidForest", "Tree", 6.0f);

        // This area covers the whole map with forestMix before the baseMix clearings are cut into
        // it.
        Area baseMap = new Area("BaseMap");
        baseMap.SetSize(1f, 1f);
        baseMap.SetLocation(0.5f, 0.5f);
        baseMap.SetMix(forestMix);
        baseMap.Build();
        // The first pass builds a 5×5 grid of clearings centred at 0.1 to 0.9 in steps of 0.2; for
        // example, x = 3 gives 0.1 + 2×0.2 = 0.5.
        for (int x = 1; x <= 5; ++x)
        {
            for (int y = 1; y <= 5; ++y)
            {
                float locX = 0.1f + ((x - 1) * 0.2f);
                float locZ = 0.1f + ((y - 1) * 0.2f);

                Area player1Location = new Area("OT_P1_" + x + "_" + y + "_Main");
                player1Location.SetSize(0f, 0.08f);
                player1Location.SetLocation(locX, locZ);
                player1Location.SetCoherence(0.3f);
                player1Location.SetSmoothDistance(1);
                player1Location.AddConstraint(majorConstraint);
                player1Location.SetMix(this.baseMix);
                player1Location.Build();
            }
        }
        // The second pass builds a 6×6 grid at 0.0 to 1.0, including the map edges and corners. It
        // is offset by 0.1 from the first grid, so the two grids interleave; for example, x = 5
        // gives 1.0.
        for (int x = 0; x <= 5; ++x)
        {
            for (int y = 0; y <= 5; ++y)
            {
                float locX = x * 0.2f;
                float locZ = y * 0.2f;

                // The names embed the pass and grid indices, so all 61 areas are named distinctly.
                Area player1Location = new Area("OT_P2_" + x + "_" + y + "_Main");
                player1Location.SetSize(0f, 0.08f);
                player1Location.SetLocation(locX, locZ);
                player1Location.SetCoherence(0.3f);
                player1Location.SetSmoothDistance(1);
                player1Location.AddConstraint(majorConstraint);
                player1Location.SetMix(this.baseMix);
                player1Location.Build();
            }
        }
    }

    /// <summary>
    /// Eight entries, one for each row of the three 8×3 tech tables below.
    /// </summary>
    private int[] m_TechData_Start = new int[8]
    {
      74,
      113,
      780,
      833,
      1916,
      1420,
      1576,
      2364
    };
    /// <summary>
    /// In its first column, m_TechData_ChampionAge matches this table in rows 0, 1, 4, 5 and 7. Row
    /// 1 is identical in both tables.
    /// </summary>
    private int[,] m_TechData_Age = new int[8, 3]
{
      {
    0,
    1,
    2
      },
      {
    110,
    111,
    112
      },
      {
    773,
    774,
    775
      },
      {
    830,
    831,
    832
      },
      {
    1917,
    1918,
    1919
      },
      {
    1483,
    1418,
    1419
      },
      {
    1573,
    1574,
    1575
      },
      {
    2365,
    2366,
    2367
      }
    };
    private int[,] m_TechData_ChampionAge = new int[8, 3]
    {
      {
    0,
    1498,
    1179
      },
      {
    110,
    111,
    112
      },
      {
    1777,
    1499,
    1181
      },
      {
    1757,
    1500,
    1180
      },
      {
    1917,
    1992,
    1993
      },
      {
    1483,
    1501,
    1505
      },
      {
    1744,
    1646,
    1648
      },
      {
    2365,
    2467,
    2468
      }
    };

    /// <summary>
    /// Starts at 1001, like the camp, group and trigger counters below.
    /// </summary>
    private int _gtCurrentTrackingIndex = 1001;

    /// <summary>
    /// Every entry is -1 except row 1 and the first entry of row 5.
    /// </summary>
    private int[,] m_TechData_DummyAge = new int[8, 3]
    {
      {
    -1,
    -1,
    -1
      },
      {
    442,
    443,
    444
      },
      {
    -1,
    -1,
    -1
      },
      {
    -1,
    -1,
    -1
      },
      {
    -1,
    -1,
    -1
      },
      {
    1484,
    -1,
    -1
      },
      {
    -1,
    -1,
    -1
      },
      {
    -1,
    -1,
    -1
      }
    };

    private readonly int _gtLevelsPerTier = 5;

    private readonly int _gtMaxPlayerLevel = 40;

    /// <summary>
    /// The three nugget tables each hold five entries and are indexed in parallel.
    /// </summary>
    private readonly float[] _gtNuggetHp = new float[5]
    {
      150f,
      180f,
      225f,
      450f,
      700f
    };
    private readonly float[] _gtNuggetMeleeDps = new float[5]
    {
      0.18f,
      0.18f,
      0.27f,
      0.55f,
      0.7f
    };
    private readonly float[] _gtNuggetRangedDps = new float[5]
    {
      0.15f,
      0.15f,
      0.27f,
      0.55f,
      0.7f
    };
    private readonly string _gtPlayerTier = "GT_PlayerTier";
    private readonly int _gtStartingPlayerLevel = 20;
    private string m_PopupTextResourceBonus = "{61954}";

    private int m_CurrentCTTriggerIndex = 1001;
    private int m_CurrentCHTriggerIndex = 1001;
    /// <summary>
    /// Read and incremented only by the two camp builders, one step for each camp built.
    /// </summary>
    private int m_CurrentCampIndex = 1001;
    private int m_CurrentGroupIndex = 1001;
    /// <summary>
    /// These three counters start at 1, while the four above start at 1001.
    /// </summary>
    private int m_CurrentForceCompleteIndex = 1;
    private int m_CurrentObjectIndex = 1;
    private int m_CurrentAreaIndex = 1;

    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;

    /// <summary>
    /// Used by both camp builders' population condition: spawning pauses when the owner reaches 180
    /// population.
    /// </summary>
    private int m_MaxPopAllowed = 180;
    /// <summary>
    /// Passed to GetTerrain in Main before the scenario is loaded.
    /// </summary>
    private string m_DefaultTerrain = "Greek Coast";
    private string m_ScenarioFile = "shared/shared_survival_coop";
}
