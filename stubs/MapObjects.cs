// Stand-in for the game engine, which is not here: the map objects that the script builds, and the
// records of what was placed and triggered. Constraints and distances are kept, never solved.
using System.Collections.Generic;
using System.Linq;

public class Class
{
    public string Name;

    public Class(string name) => Name = name;
}

public class Constraint
{
    public string Name;

    public Constraint(string name) => Name = name;
}

public class EdgeDistanceConstraint : Constraint
{
    public EdgeDistanceConstraint(string name, Area area, float distance) : base(name) { }
}

public class ClassDistanceConstraint : Constraint
{
    public ClassDistanceConstraint(string name, Class objectClass, float distance) : base(name) { }
}

public class TypeDistanceConstraint : Constraint
{
    public TypeDistanceConstraint(string name, string type, float distance) : base(name) { }
}

public enum ModifyProtoUnitFields { PopCapAddition, Hitpoints, MeleeDps, RangedDps }

// Sizes and locations are map fractions.
public class Area
{
    public string Name;
    public string Mix;
    public float MinSize, MaxSize, X, Z, Coherence;
    public int SmoothDistance;
    public List<Constraint> Constraints = new List<Constraint>();

    public Area(string name) => Name = name;

    public void SetSize(float minSize, float maxSize) => (MinSize, MaxSize) = (minSize, maxSize);
    public void SetLocation(float x, float z) => (X, Z) = (x, z);
    public void SetMix(string mix) => Mix = mix;
    public void SetCoherence(float coherence) => Coherence = coherence;
    public void SetSmoothDistance(int distance) => SmoothDistance = distance;
    public void AddConstraint(Constraint constraint) => Constraints.Add(constraint);
    public void Build() => RandomMap.Areas.Add(this);
}

public class ObjectDef
{
    public int mID;
    public string Name;
    public float MinDistance, MaxDistance;
    public List<(string Proto, int Count, float Distance)> Items = new List<(string, int, float)>();
    public List<Class> Classes = new List<Class>();
    public List<Constraint> Constraints = new List<Constraint>();

    public ObjectDef(string name)
    {
        Name = name;
        mID = ++RandomMap.ObjectDefCount;
    }

    public void AddItem(string proto, int count, float distance) => Items.Add((proto, count, distance));
    public void AddToClass(Class objectClass) => Classes.Add(objectClass);
    public void AddConstraint(Constraint constraint) => Constraints.Add(constraint);
    public void SetMinDistance(float distance) => MinDistance = distance;
    public void SetMaxDistance(float distance) => MaxDistance = distance;

    // With no placement search, every copy stands at the area's location.
    public void PlaceInArea(int playerID, Area area, int count) => PlaceAtLoc(playerID, area.X, area.Z, count);

    public void PlaceAtLoc(int playerID, float x, float z, int count)
    {
        for (int copy = 0; copy < count; ++copy)
        {
            foreach (var item in Items)
            {
                for (int unit = 0; unit < item.Count; ++unit)
                {
                    RandomMap.Place(new PlacedObject
                    {
                        Proto = item.Proto, Player = playerID, DefID = mID, Class = Classes.FirstOrDefault(),
                        X = RandomMap.XFractionToMeters(x), Z = RandomMap.ZFractionToMeters(z)
                    });
                }
            }
        }
    }

    public int GetUnitPlacedOfPlayer(int playerID) => RandomMap.PlacedObjects.FindIndex(o => o.DefID == mID && o.Player == playerID);
}

public class PlacedObject
{
    public int ID, Player, DefID;
    public string Proto;
    public float X, Z;
    public Class Class;
}

public class Army
{
    public int ID, Player;
    public string Name;
    public List<int> Units = new List<int>();
}

public class Trigger
{
    public int ID, Priority;
    public string Name;
    public bool Active, RunImmediately, Loop;
    public List<string> Conditions = new List<string>();
    public List<string> Effects = new List<string>();
}
