/// <summary>
/// An empty argument interface and class that add no members to IParameter, so passing one carries
/// no data.
/// </summary>
public interface IWorldMapScreenArg : IParameter
{
	
}

public class WorldMapScreenArg:IWorldMapScreenArg
{
	
}
