// Stand-in for the outside pathfinding grid: only the names that PathStructQueue uses.
public class GridGenerator
{
    public class GridSquare { }
}
