// Stand-in for the game engine, which is not here: the members of RandomMap that the map script
// calls. It records what the script builds so that it can be printed and checked, and does only the
// small real work the script's results depend on: no pathing, placement search, rendering or rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public abstract class RandomMap
{
    // Set by the host before a map is built.
    public static Dictionary<string, string> Variables = new Dictionary<string, string>();
    public static Dictionary<int, string> PlayerCivs = new Dictionary<int, string>();

    // What the map built; a new map starts them anew.
    public static string StatusText;
    public static bool SkipBeautify;
    public static float MapSizeX;
    public static float MapSizeZ;
    public static Dictionary<string, string> Replacements;
    public static Dictionary<string, int> QuestVars;
    public static List<PlacedObject> PlacedObjects;
    public static List<PlacedObject> ExternalObjects;
    public static List<Area> Areas;
    public static List<Army> Armies;
    public static List<Trigger> Triggers;
    public static List<string> Groupings;
    internal static int ObjectDefCount;

    protected RandomMap()
    {
        StatusText = null;
        MapSizeX = MapSizeZ = ObjectDefCount = 0;
        Replacements = new Dictionary<string, string>();
        QuestVars = new Dictionary<string, int>();
        PlacedObjects = new List<PlacedObject>();
        ExternalObjects = new List<PlacedObject>();
        Areas = new List<Area>();
        Armies = new List<Army>();
        Triggers = new List<Trigger>();
        Groupings = new List<string>();
    }

    public abstract void Main();

    public static string VariableGet(string name, string defaultValue)
    {
        return Variables.TryGetValue(name, out string value) ? value : defaultValue;
    }

    public static string GetPlayerCiv(int playerID) => PlayerCivs[playerID];
    public static void SetStatusText(string text, float progress) => StatusText = text;
    public static void SetSkipBeautify(bool skip) => SkipBeautify = skip;
    public static void AddObjectReplacement(string from, string to) => Replacements[from] = to;
    public static void QuestVarSet(string name, int value) => QuestVars[name] = value;

    // A scenario is plain text: "size X Z", then an object a line, "proto player x z" in meters,
    // with "external" before those that PlaceExternalObjects places. Replacements apply to all.
    public static void InitializeFromScenario(string file)
    {
        foreach (string line in File.ReadAllLines(file))
        {
            List<string> words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            if (words.Count == 0 || words[0].StartsWith("#"))
                continue;
            if (words[0] == "size")
            {
                MapSizeX = float.Parse(words[1]);
                MapSizeZ = float.Parse(words[2]);
                continue;
            }
            bool external = words[0] == "external";
            if (external)
                words.RemoveAt(0);
            PlacedObject placed = new PlacedObject
            {
                Proto = Replacements.TryGetValue(words[0], out string to) ? to : words[0],
                Player = int.Parse(words[1]), X = float.Parse(words[2]), Z = float.Parse(words[3]), DefID = -1
            };
            if (external)
                ExternalObjects.Add(placed);
            else
                Place(placed);
        }
    }

    public void PlaceExternalObjects(Class objectClass, float classDistance)
    {
        foreach (PlacedObject placed in ExternalObjects)
        {
            placed.Class = objectClass;
            Place(placed);
        }
    }

    internal static void Place(PlacedObject placed)
    {
        placed.ID = PlacedObjects.Count;
        PlacedObjects.Add(placed);
    }

    public static void PlaceGrouping(int playerID, string name, string grouping, float x, float z, float rotation)
    {
        Groupings.Add($"{name}: {grouping}, player {playerID}, at {x},{z}, turned {rotation}");
    }

    public static float XFractionToMeters(float fraction) => fraction * MapSizeX;
    public static float ZFractionToMeters(float fraction) => fraction * MapSizeZ;
    public static string GetTriggerLocationString(float x, float z) => $"{x},0,{z}";

    public static void GetUnitPosition(int unitID, out float x, out float z)
    {
        x = PlacedObjects[unitID].X;
        z = PlacedObjects[unitID].Z;
    }

    public static int CreateArmy(int playerID, string name)
    {
        Armies.Add(new Army { ID = Armies.Count, Player = playerID, Name = name });
        return Armies.Count - 1;
    }

    public static void AddUnitsToArmy(int playerID, int armyID, int objectDefID)
    {
        Armies[armyID].Units.AddRange(PlacedObjects.Where(o => o.DefID == objectDefID && o.Player == playerID).Select(o => o.ID));
    }

    // The new trigger is the current one, which the conditions and effects below are added to. The
    // last two flags are taken and not recorded.
    public static int CreateTrigger(string name, bool active, bool runImmediately, bool loop = false, int priority = 3,
        bool flag6 = false, bool flag7 = false)
    {
        Triggers.Add(new Trigger { ID = Triggers.Count, Name = name, Active = active, RunImmediately = runImmediately, Loop = loop, Priority = priority });
        return Triggers.Count - 1;
    }

    private static Trigger Current => Triggers[Triggers.Count - 1];
    private static void Condition(string text) => Current.Conditions.Add(text);
    private static void Effect(string text) => Current.Effects.Add(text);

    public static void SetTriggerActive(bool active) => Current.Active = active;
    public static void SetTriggerPriority(int priority) => Current.Priority = priority;
    public static void TriggerCondition_Timer(float seconds) => Condition($"Timer {seconds}");
    public static void TriggerCondition_ArmyDistanceToPoint(int playerID, int armyID, string location, string op, float distance) =>
        Condition($"ArmyDistanceToPoint {playerID} {armyID} {location} {op} {distance}");
    public static void TriggerCondition_PlayerUnitCount(int playerID, string proto, string op, int count) =>
        Condition($"PlayerUnitCount {playerID} {proto} {op} {count}");
    public static void TriggerCondition_QuestVarCheck(string name, string op, int value) => Condition($"QuestVarCheck {name} {op} {value}");
    public static void TriggerCondition_PlayerPopulation(int playerID, string op, int value) => Condition($"PlayerPopulation {playerID} {op} {value}");
    public static void TriggerEffect_ArmyMove(int playerID, int armyID, string location, string run, int triggerID = -1) =>
        Effect($"ArmyMove {playerID} {armyID} {location} {run} {triggerID}");
    public static void TriggerEffect_ArmyDeploy(int playerID, int armyID, string proto, string location, int count, string run) =>
        Effect($"ArmyDeploy {playerID} {armyID} {proto} {location} {count} {run}");
    public static void TriggerEffect_FireEvent(int triggerID) => Effect($"FireEvent {triggerID}");
    public static void TriggerEffect_ForbidAndDisableUnit(int playerID, string proto) => Effect($"ForbidAndDisableUnit {playerID} {proto}");
    public static void TriggerEffect_AllowUnit(int playerID, string proto) => Effect($"AllowUnit {playerID} {proto}");
    public static void TriggerEffect_SetTechStatus(int playerID, int techID, int status) => Effect($"SetTechStatus {playerID} {techID} {status}");
    public static void TriggerEffect_ModifyProtounit(int playerID, string proto, ModifyProtoUnitFields field, float value, string mode) =>
        Effect($"ModifyProtounit {playerID} {proto} {field} {value} {mode}");
}
