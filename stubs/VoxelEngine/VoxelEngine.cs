// Stand-in for the block-world engine: block sets, the map, the builder and the terrain generator,
// which with nothing to draw has built the terrain around the player by its first update.
using UnityEngine;

public class AbstractMenu : MonoBehaviour { }

public static class GameSetup
{
	public static BlockSet blockSet;
}

public class Block
{
	public string name;
}

public class BlockSet : ScriptableObject
{
	public Block[] blocks;

	public Block GetBlock(int index) { return blocks[index]; }
}

public class Map : MonoBehaviour
{
	public BlockSet blockSet;

	public BlockSet GetBlockSet() { return GameSetup.blockSet != null ? GameSetup.blockSet : blockSet; }
}

public class Builder : MonoBehaviour
{
	public Block selectedBlock;

	public void SetSelectedBlock(Block block) { selectedBlock = block; }
}

public class WorldGenerator : MonoBehaviour
{
	public bool radiusIsBuilt;

	void Update() { radiusIsBuilt = true; }
}

public struct Vector2i
{
	public int x, y;

	public Vector2i(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
}
