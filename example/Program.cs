using System;
using System.Collections.Generic;
using System.Linq;
using Engine;
using GameEntitySystem;

namespace Game
{
	/// <summary>
	/// Does the host game's part: loads a world with SubsystemNEWCreatureSpawn, reports chunks
	/// near the view, runs frames and prints what the subsystem spawned.
	/// </summary>
	public static class Program
	{
		private static SubsystemNEWCreatureSpawn m_creatureSpawn = new SubsystemNEWCreatureSpawn();

		private static SubsystemTime m_subsystemTime = new SubsystemTime();

		private static HashSet<ComponentCreature> m_printed = new HashSet<ComponentCreature>();

		public static void Main()
		{
			// A warm, humid grass plain at height 64 with a dark cave layer under it; the shore
			// runs along x = -72 with the sea to the west.
			SubsystemTerrain subsystemTerrain = new SubsystemTerrain(new TerrainContentsGenerator { GroundHeight = 64, TopBlock = 8, Temperature = 12, Humidity = 12, ShoreX = -72f, CaveLayer = true });
			subsystemTerrain.GenerateChunks(new Point2(-6, -4), new Point2(3, 3));
			SubsystemGameInfo subsystemGameInfo = new SubsystemGameInfo();
			SubsystemSky subsystemSky = new SubsystemSky { SkyLightIntensity = 1f, SkyLightValue = 15 };
			SubsystemSpawn subsystemSpawn = new SubsystemSpawn();
			SubsystemGameWidgets subsystemViews = new SubsystemGameWidgets();
			subsystemViews.GameWidgets.Add(new GameWidget { ActiveCamera = { ViewPosition = new Vector3(8.5f, 66.5f, 8.5f) } });
			Project project = new Project(subsystemGameInfo, subsystemSky, m_subsystemTime, subsystemSpawn, subsystemTerrain, new SubsystemBodies(), subsystemViews, m_creatureSpawn);

			// The periodic pass fires once a game minute; run frames until it has put a creature
			// near the view, for half an hour at the most.
			while (m_creatureSpawn.Creatures.Count == 0 && m_subsystemTime.GameTime < 1800.0)
			{
				m_subsystemTime.NextFrame(0.5f);
			}
			PrintNew("Periodic pass, after " + m_subsystemTime.GameTime + " s of game time with no chunk reported:");

			subsystemGameInfo.WorldSettings.EnvironmentBehaviorMode = EnvironmentBehaviorMode.Static;
			ReportChunksAndRun(subsystemSpawn);
			PrintNew("Static mode, chunks near the view reported:");
			subsystemGameInfo.WorldSettings.EnvironmentBehaviorMode = EnvironmentBehaviorMode.Living;
			RunFrames();
			PrintNew("Living mode, what the waiting new chunks got:");

			subsystemSky.SkyLightIntensity = 0.05f;
			subsystemSky.SkyLightValue = 5;
			ReportChunksAndRun(subsystemSpawn);
			PrintNew("Night, the same chunks reported again:");

			ComponentCreature creature = m_creatureSpawn.Creatures.First();
			Console.WriteLine("Creatures before removing one " + creature.Entity.TemplateName + ": " + m_creatureSpawn.Creatures.Count);
			project.RemoveEntity(creature.Entity);
			Console.WriteLine("Creatures after: " + m_creatureSpawn.Creatures.Count);
		}

		private static void ReportChunksAndRun(SubsystemSpawn subsystemSpawn)
		{
			for (int x = -2; x <= 2; ++x)
			{
				for (int z = -2; z <= 2; ++z)
				{
					subsystemSpawn.ReportChunk(new Point2(x, z));
				}
			}
			RunFrames();
		}

		private static void RunFrames()
		{
			for (int i = 0; i < 10; ++i)
			{
				m_subsystemTime.NextFrame(0.05f);
			}
		}

		private static void PrintNew(string heading)
		{
			List<ComponentCreature> creatures = m_creatureSpawn.Creatures.Where(c => !m_printed.Contains(c)).ToList();
			Console.WriteLine(heading + " " + (creatures.Count > 0 ? creatures.Count + " spawned" : "nothing spawned"));
			foreach (ComponentCreature creature in creatures)
			{
				Vector3 position = creature.Entity.FindComponent<ComponentBody>(true).Position;
				Console.WriteLine("  {0} at ({1:F1}, {2:F1}, {3:F1}), constant spawn: {4}", creature.Entity.TemplateName, position.X, position.Y, position.Z, creature.ConstantSpawn);
				m_printed.Add(creature);
			}
		}
	}
}
