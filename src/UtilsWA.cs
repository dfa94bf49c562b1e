using System.Collections.Generic;

public partial class RMScript
{
    private int m_CurrentWaveIndex = 1001;

    /// <summary>
    /// Deploys unitCount units of unitName for nPlayerID at every one of fromLocations, first at
    /// firstSpawnTime seconds, then every nAddedTime seconds, nExtraTime more times. The units of
    /// each location move on to the target of the same index, wrapping round targetLocations.
    /// </summary>
    private void UtilsWA_SpawnWave(float firstSpawnTime, int nPlayerID, string unitName, int unitCount, int nExtraTime, float nAddedTime,
        List<string> fromLocations, List<string> targetLocations)
    {
        string namePrefix = "UtilsWA_WAVE_" + m_CurrentWaveIndex;
        List<int> armyIDs = new List<int>();
        for (int index = 0; index < fromLocations.Count; ++index)
            armyIDs.Add(CreateArmy(nPlayerID, namePrefix + "_ARMY_" + index));
        for (int send = 0; send <= nExtraTime; ++send)
        {
            CreateTrigger(namePrefix + "_SEND_" + send, true, false);
            TriggerCondition_Timer(firstSpawnTime + send * nAddedTime);
            for (int index = 0; index < fromLocations.Count; ++index)
            {
                TriggerEffect_ArmyDeploy(nPlayerID, armyIDs[index], unitName, fromLocations[index], unitCount, "true");
                TriggerEffect_ArmyMove(nPlayerID, armyIDs[index], targetLocations[index % targetLocations.Count], "true");
            }
        }
        // Every name above embeds the wave index, so it is bumped once per wave.
        ++m_CurrentWaveIndex;
    }
}
