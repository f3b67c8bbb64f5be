// Plain stand-in for the host game's terrain, not part of the mod: flat 16 x 16 chunks made by a plain generator.
using System;
using System.Collections.Generic;
using Engine;
using GameEntitySystem;

namespace Game
{
	public enum TerrainChunkState
	{
		InvalidContents,
		InvalidPropagatedLight,
		Valid
	}

	public class TerrainChunk
	{
		internal Point2 Coords;

		public TerrainChunkState State;

		// Cell values by (x * 16 + z) * 256 + y; humidity and temperature by x * 16 + z.
		internal int[] Cells = new int[16 * 16 * 256];

		internal int[] Humidity = new int[256];

		internal int[] Temperature = new int[256];

		public TerrainChunk(Point2 coords)
		{
			Coords = coords;
		}
	}

	/// <summary>
	/// Chunks 16 x 16 cells, 256 high. A cell value holds the contents in its low 10 bits and the
	/// light (0 to 15) in the next 4.
	/// </summary>
	public class Terrain
	{
		private Dictionary<Point2, TerrainChunk> m_chunks = new Dictionary<Point2, TerrainChunk>();

		public static int ExtractContents(int value)
		{
			return value & 0x3FF;
		}

		internal static int ExtractLight(int value)
		{
			return (value >> 10) & 0xF;
		}

		internal static int MakeBlockValue(int contents, int light)
		{
			return contents | (light << 10);
		}

		public static int ToCell(float x)
		{
			return (int)Math.Floor(x);
		}

		public static Point2 ToChunk(Vector2 p)
		{
			return new Point2(ToCell(p.X) >> 4, ToCell(p.Y) >> 4);
		}

		internal void AddChunk(TerrainChunk chunk)
		{
			m_chunks[chunk.Coords] = chunk;
		}

		public TerrainChunk GetChunkAtCell(int x, int z)
		{
			TerrainChunk chunk;
			m_chunks.TryGetValue(new Point2(x >> 4, z >> 4), out chunk);
			return chunk;
		}

		/// <summary>
		/// The cell's value; 0 (air, unlit) outside the height or the chunks made.
		/// </summary>
		public int GetCellValueFast(int x, int y, int z)
		{
			TerrainChunk chunk = GetChunkAtCell(x, z);
			if (chunk == null || y < 0 || y > 255)
			{
				return 0;
			}
			return chunk.Cells[(((x & 15) * 16) + (z & 15)) * 256 + y];
		}

		public int GetCellContentsFast(int x, int y, int z)
		{
			return ExtractContents(GetCellValueFast(x, y, z));
		}

		public int GetCellContents(int x, int y, int z)
		{
			return ExtractContents(GetCellValueFast(x, y, z));
		}

		public int GetCellLightFast(int x, int y, int z)
		{
			return ExtractLight(GetCellValueFast(x, y, z));
		}

		public int GetHumidity(int x, int z)
		{
			TerrainChunk chunk = GetChunkAtCell(x, z);
			return chunk != null ? chunk.Humidity[(x & 15) * 16 + (z & 15)] : 0;
		}

		public int GetTemperature(int x, int z)
		{
			TerrainChunk chunk = GetChunkAtCell(x, z);
			return chunk != null ? chunk.Temperature[(x & 15) * 16 + (z & 15)] : 0;
		}

		/// <summary>
		/// The highest cell of the column that is not air.
		/// </summary>
		public int GetTopHeight(int x, int z)
		{
			int y = 255;
			while (y > 0 && GetCellContents(x, y, z) == 0)
			{
				--y;
			}
			return y;
		}
	}

	/// <summary>
	/// A plain flat world: land at X from ShoreX on (stone, three cells of dirt, TopBlock at
	/// GroundHeight), sea at X below it (sand 8 cells down, water up to GroundHeight), and with
	/// CaveLayer three open cells of cave over a stone floor 21 cells under the ground. Cells
	/// over the highest collidable one of a column are lit 15, the rest 0.
	/// </summary>
	public class TerrainContentsGenerator
	{
		public int GroundHeight = 64;

		public int TopBlock = 8;

		public int Temperature = 12;

		public int Humidity = 12;

		public float ShoreX = -1000f;

		public bool CaveLayer;

		/// <summary>
		/// Signed distance to the shore line, negative at sea.
		/// </summary>
		public float CalculateOceanShoreDistance(float x, float z)
		{
			return x - ShoreX;
		}

		public void GenerateChunkContents(TerrainChunk chunk)
		{
			for (int x = 0; x < 16; ++x)
			{
				for (int z = 0; z < 16; ++z)
				{
					bool sea = CalculateOceanShoreDistance(chunk.Coords.X * 16 + x, chunk.Coords.Y * 16 + z) < 0f;
					int light = 15;
					for (int y = 255; y >= 0; --y)
					{
						int contents = GetContents(y, sea);
						if (BlocksManager.Blocks[contents].IsCollidable)
						{
							light = 0;
						}
						chunk.Cells[(x * 16 + z) * 256 + y] = Terrain.MakeBlockValue(contents, light);
					}
					chunk.Humidity[x * 16 + z] = Humidity;
					chunk.Temperature[x * 16 + z] = Temperature;
				}
			}
			chunk.State = TerrainChunkState.Valid;
		}

		private int GetContents(int y, bool sea)
		{
			int caveFloor = GroundHeight - 21;
			if (CaveLayer && y > caveFloor && y <= caveFloor + 3)
			{
				return 0;
			}
			if (sea)
			{
				int seaFloor = GroundHeight - 8;
				return y < seaFloor ? 3 : y == seaFloor ? 7 : y <= GroundHeight ? 18 : 0;
			}
			return y < GroundHeight - 3 ? 3 : y < GroundHeight ? 2 : y == GroundHeight ? TopBlock : 0;
		}
	}

	public class SubsystemTerrain : Subsystem
	{
		public SubsystemTerrain(TerrainContentsGenerator terrainContentsGenerator)
		{
			TerrainContentsGenerator = terrainContentsGenerator;
		}

		public Terrain Terrain { get; } = new Terrain();

		public TerrainContentsGenerator TerrainContentsGenerator { get; private set; }

		/// <summary>
		/// Makes the chunks from min to max, both included, with the terrain generator.
		/// </summary>
		public void GenerateChunks(Point2 min, Point2 max)
		{
			for (int x = min.X; x <= max.X; ++x)
			{
				for (int z = min.Y; z <= max.Y; ++z)
				{
					TerrainChunk chunk = new TerrainChunk(new Point2(x, z));
					TerrainContentsGenerator.GenerateChunkContents(chunk);
					Terrain.AddChunk(chunk);
				}
			}
		}
	}
}
