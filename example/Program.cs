// The host's part: sets what the engine's host sets before a map is built, builds one map with
// RMScript and prints what it built. Arguments: host variables as name=value (scenarioFile=...,
// playerLevel=...), and each player's civilisation as civN=Name (civ1=Greek civ3=Celt).
using System;

foreach (string arg in args)
{
    string[] pair = arg.Split('=', 2);
    if (pair[0].StartsWith("civ") && int.TryParse(pair[0].Substring(3), out int playerID))
        RandomMap.PlayerCivs[playerID] = pair[1];
    else
        RandomMap.Variables[pair[0]] = pair[1];
}
new RMScript().Main();
foreach (PlacedObject placed in RandomMap.PlacedObjects)
    Console.WriteLine($"Object {placed.ID}: {placed.Proto}, player {placed.Player}, at {placed.X},{placed.Z}" + (placed.Class == null ? "" : ", class " + placed.Class.Name));
foreach (Area area in RandomMap.Areas)
    Console.WriteLine($"Area {area.Name}: mix {area.Mix}, at {area.X},{area.Z}");
foreach (Army army in RandomMap.Armies)
    Console.WriteLine($"Army {army.ID} {army.Name}: player {army.Player}, units {string.Join(",", army.Units)}");
foreach (Trigger trigger in RandomMap.Triggers)
{
    Console.WriteLine($"Trigger {trigger.ID} {trigger.Name}: " + (trigger.Active ? "active" : "inactive") + (trigger.Loop ? ", loops" : "") + $", priority {trigger.Priority}");
    foreach (string condition in trigger.Conditions)
        Console.WriteLine("  if " + condition);
    foreach (string effect in trigger.Effects)
        Console.WriteLine("  do " + effect);
}
foreach (var questVar in RandomMap.QuestVars)
    Console.WriteLine($"Quest variable {questVar.Key} = {questVar.Value}");
Console.WriteLine("Status: " + RandomMap.StatusText);
