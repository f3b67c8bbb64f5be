// Plain stand-in for the host game's own subsystems and components, not part of the mod: only what the subsystem
// calls, plus the settings and calls with which the host's part lays out a world and drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using Engine;
using GameEntitySystem;

namespace Game
{
	public enum UpdateOrder
	{
		Default
	}

	public interface IUpdateable
	{
		UpdateOrder UpdateOrder { get; }

		void Update(float dt);
	}

	public enum SpawnLocationType
	{
		Surface,
		Cave,
		Water
	}

	public enum EnvironmentBehaviorMode
	{
		Living,
		Static
	}

	public class WorldSettings
	{
		public EnvironmentBehaviorMode EnvironmentBehaviorMode;
	}

	public class SubsystemGameInfo : Subsystem
	{
		public WorldSettings WorldSettings { get; } = new WorldSettings();
	}

	public class SubsystemSky : Subsystem
	{
		public float SkyLightIntensity = 1f;

		public int SkyLightValue = 15;
	}

	public class Camera
	{
		public Vector3 ViewPosition;
	}

	public class GameWidget
	{
		public Camera ActiveCamera = new Camera();
	}

	public class SubsystemGameWidgets : Subsystem
	{
		public List<GameWidget> GameWidgets { get; } = new List<GameWidget>();
	}

	public class SubsystemTime : Subsystem
	{
		private double m_previousGameTime;

		public double GameTime { get; private set; }

		/// <summary>
		/// True on the frame whose step crosses offset + k x period.
		/// </summary>
		public bool PeriodicGameTimeEvent(double period, double offset)
		{
			return Math.Floor((GameTime - offset) / period) > Math.Floor((m_previousGameTime - offset) / period);
		}

		/// <summary>
		/// One frame of the host: advances game time by dt, then updates every IUpdateable subsystem.
		/// </summary>
		public void NextFrame(float dt)
		{
			m_previousGameTime = GameTime;
			GameTime += dt;
			foreach (IUpdateable updateable in Project.Subsystems.OfType<IUpdateable>())
			{
				updateable.Update(dt);
			}
		}
	}

	public class SpawnEntityData
	{
		public Vector3 Position;

		public bool ConstantSpawn;
	}

	public class SpawnChunk
	{
		public Point2 Point;

		public bool IsSpawned;

		public List<SpawnEntityData> SpawnsData = new List<SpawnEntityData>();
	}

	public class SubsystemSpawn : Subsystem
	{
		private Dictionary<Point2, SpawnChunk> m_chunks = new Dictionary<Point2, SpawnChunk>();

		public event Action<SpawnChunk> SpawningChunk;

		public SpawnChunk GetSpawnChunk(Point2 point)
		{
			SpawnChunk chunk;
			m_chunks.TryGetValue(point, out chunk);
			return chunk;
		}

		public SpawnChunk GetOrCreateSpawnChunk(Point2 point)
		{
			SpawnChunk chunk = GetSpawnChunk(point);
			if (chunk == null)
			{
				chunk = new SpawnChunk { Point = point };
				m_chunks.Add(point, chunk);
			}
			return chunk;
		}

		/// <summary>
		/// Reports a chunk near a player: raises SpawningChunk with its SpawnChunk, then marks it spawned.
		/// </summary>
		public void ReportChunk(Point2 point)
		{
			SpawnChunk chunk = GetOrCreateSpawnChunk(point);
			SpawningChunk?.Invoke(chunk);
			chunk.IsSpawned = true;
		}
	}

	public class ComponentBody : Component
	{
		public Vector3 Position { get; set; }

		public Quaternion Rotation { get; set; }
	}

	public class ComponentCreature : Component
	{
		public bool ConstantSpawn { get; set; }
	}

	/// <summary>
	/// Keeps the bodies of the entities in the project.
	/// </summary>
	public class SubsystemBodies : Subsystem
	{
		private List<ComponentBody> m_bodies = new List<ComponentBody>();

		public IEnumerable<ComponentBody> Bodies
		{
			get
			{
				return m_bodies;
			}
		}

		/// <summary>
		/// Adds the bodies whose X and Z fall in the box from corner1 to corner2.
		/// </summary>
		public void FindBodiesInArea(Vector2 corner1, Vector2 corner2, DynamicArray<ComponentBody> result)
		{
			foreach (ComponentBody body in m_bodies)
			{
				if (body.Position.X >= corner1.X && body.Position.X <= corner2.X && body.Position.Z >= corner1.Y && body.Position.Z <= corner2.Y)
				{
					result.Add(body);
				}
			}
		}

		public override void OnEntityAdded(Entity entity)
		{
			m_bodies.AddRange(entity.FindComponents<ComponentBody>());
		}

		public override void OnEntityRemoved(Entity entity)
		{
			foreach (ComponentBody body in entity.FindComponents<ComponentBody>())
			{
				m_bodies.Remove(body);
			}
		}
	}

	public class Block
	{
		public bool IsCollidable = true;
	}

	public class WaterBlock : Block
	{
	}

	public class LeavesBlock : Block
	{
	}

	/// <summary>
	/// One Block for each contents value: air (0) and water (18) are not collidable, 12 to 14 are
	/// leaves, the rest are solid.
	/// </summary>
	public static class BlocksManager
	{
		public static Block[] Blocks = Enumerable.Range(0, 1024).Select(CreateBlock).ToArray();

		private static Block CreateBlock(int contents)
		{
			switch (contents)
			{
				case 0:
					return new Block { IsCollidable = false };
				case 18:
					return new WaterBlock { IsCollidable = false };
				case 12:
				case 13:
				case 14:
					return new LeavesBlock();
				default:
					return new Block();
			}
		}
	}
}
