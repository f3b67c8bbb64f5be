using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Engine;
using GameEntitySystem;
using Xunit;

// Some tests change the stand-in's static state (the template list, standard error).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game
{
	public class SubsystemNEWCreatureSpawnTests
	{
		/// <summary>
		/// A world loaded as the host game loads one: a warm, humid grass plain at height 64 over
		/// chunks -4 to 3 on X and Z, with the sea west of shoreX and an optional cave layer.
		/// </summary>
		private class World
		{
			public SubsystemGameInfo GameInfo = new SubsystemGameInfo();

			public SubsystemSky Sky = new SubsystemSky();

			public SubsystemTime Time = new SubsystemTime();

			public SubsystemSpawn Spawn = new SubsystemSpawn();

			public SubsystemTerrain Terrain;

			public SubsystemBodies Bodies = new SubsystemBodies();

			public SubsystemGameWidgets Views = new SubsystemGameWidgets();

			public SubsystemNEWCreatureSpawn CreatureSpawn = new SubsystemNEWCreatureSpawn();

			public Project Project;

			public World(float shoreX = -1000f, bool caveLayer = false)
			{
				Terrain = new SubsystemTerrain(new TerrainContentsGenerator { ShoreX = shoreX, CaveLayer = caveLayer });
				Terrain.GenerateChunks(new Point2(-4, -4), new Point2(3, 3));
				Project = new Project(GameInfo, Sky, Time, Spawn, Terrain, Bodies, Views, CreatureSpawn);
			}

			/// <summary>
			/// Reports the chunks from (min, min) to (max, max), then runs one frame.
			/// </summary>
			public void ReportChunks(int min, int max)
			{
				for (int x = min; x <= max; ++x)
				{
					for (int z = min; z <= max; ++z)
					{
						Spawn.ReportChunk(new Point2(x, z));
					}
				}
				Time.NextFrame(0.01f);
			}

			public Entity AddCreature(string templateName, Vector3 position)
			{
				Entity entity = DatabaseManager.CreateEntity(Project, templateName, true);
				entity.FindComponent<ComponentBody>(true).Position = position;
				Project.AddEntity(entity);
				return entity;
			}

			public void RemoveAllCreatures()
			{
				foreach (ComponentCreature creature in CreatureSpawn.Creatures.ToList())
				{
					Project.RemoveEntity(creature.Entity);
				}
			}

			public int Contents(int x, int y, int z)
			{
				return Terrain.Terrain.GetCellContents(x, y, z);
			}
		}

		private static Point3 CellOf(ComponentCreature creature)
		{
			Vector3 position = creature.Entity.FindComponent<ComponentBody>(true).Position;
			return new Point3(Terrain.ToCell(position.X), Terrain.ToCell(position.Y), Terrain.ToCell(position.Z));
		}

		private static bool IsCollidable(int contents)
		{
			return BlocksManager.Blocks[contents].IsCollidable;
		}

		[Fact]
		public void NewChunksGetOrdinaryCreaturesStandingJustAboveTheGround()
		{
			World world = new World();
			world.ReportChunks(-2, 1);
			Assert.NotEmpty(world.CreatureSpawn.Creatures);
			foreach (ComponentCreature creature in world.CreatureSpawn.Creatures)
			{
				Assert.False(creature.ConstantSpawn);
				Point3 cell = CellOf(creature);
				Assert.Equal(0, world.Contents(cell.X, cell.Y, cell.Z));
				Assert.Equal(8, world.Contents(cell.X, cell.Y - 1, cell.Z));
			}
		}

		[Fact]
		public void ChunksReportedAgainGetConstantCreaturesOnlyAtNight()
		{
			World world = new World();
			world.ReportChunks(-4, 3);
			Assert.NotEmpty(world.CreatureSpawn.Creatures);
			// Emptied, so only the spawned mark keeps the new-chunk pass off these chunks.
			world.RemoveAllCreatures();
			world.ReportChunks(-4, 3);
			Assert.Empty(world.CreatureSpawn.Creatures);
			world.Sky.SkyLightIntensity = 0.05f;
			world.Sky.SkyLightValue = 5;
			world.ReportChunks(-4, 3);
			Assert.NotEmpty(world.CreatureSpawn.Creatures);
			Assert.All(world.CreatureSpawn.Creatures, c => Assert.True(c.ConstantSpawn));
		}

		[Theory]
		[InlineData("no other view")]
		[InlineData("a crowded view before it")]
		[InlineData("a view with crowded spots before it")]
		public void PeriodicPassPutsABirdTwentyToFortyCellsFromTheView(string before)
		{
			// Sea up to x = -100 and caves under all, so a view on that shore finds a spawn point
			// of every location type; the open view stands far inland at (100.5, 0.5).
			World world = new World(-100f, true);
			world.Terrain.GenerateChunks(new Point2(-12, -4), new Point2(11, 3));
			if (before != "no other view")
			{
				world.Views.GameWidgets.Add(new GameWidget { ActiveCamera = { ViewPosition = new Vector3(-99.5f, 66.5f, 0.5f) } });
			}
			// 48 ordinary creatures stored at the shore view, or 3 in the middle of each square
			// its spawn points lie in.
			for (int i = 0; i < (before == "a crowded view before it" ? 48 : before == "no other view" ? 0 : 12); ++i)
			{
				Vector3 position = before == "a crowded view before it" ? new Vector3(-99.5f, 65f, 0.5f) : new Vector3(i % 2 == 0 ? -129.5f : -69.5f, 65f, i % 4 < 2 ? -29.5f : 30.5f);
				world.Spawn.GetOrCreateSpawnChunk(Terrain.ToChunk(new Vector2(position.X, position.Z))).SpawnsData.Add(new SpawnEntityData { Position = position });
			}
			world.Views.GameWidgets.Add(new GameWidget { ActiveCamera = { ViewPosition = new Vector3(100.5f, 66.5f, 0.5f) } });
			// Forty game minutes, forty passes: each finds a surface point with a chance of 1 in 3.
			for (int i = 0; i < 2400; ++i)
			{
				world.Time.NextFrame(1f);
			}
			Assert.NotEmpty(world.CreatureSpawn.Creatures);
			foreach (ComponentCreature creature in world.CreatureSpawn.Creatures)
			{
				Assert.Contains(creature.Entity.TemplateName, new[] { "Duck", "Raven", "Seagull" });
				Point3 cell = CellOf(creature);
				Assert.InRange(Math.Abs(cell.X - 100), 20, 40);
				Assert.InRange(Math.Abs(cell.Z), 20, 40);
			}
		}

		[Fact]
		public void CreaturesListsAddedCreaturesAndDropsARemovedOne()
		{
			World world = new World();
			Entity lion = world.AddCreature("Lion", new Vector3(0f, 65f, 0f));
			Entity duck = world.AddCreature("Duck", new Vector3(1f, 65f, 0f));
			world.Project.AddEntity(new Entity("Stone", new ComponentBody()));
			Assert.Equal(new[] { "Duck", "Lion" }, world.CreatureSpawn.Creatures.Select(c => c.Entity.TemplateName).OrderBy(n => n));
			world.Project.RemoveEntity(lion);
			Assert.Equal(new[] { duck }, world.CreatureSpawn.Creatures.Select(c => c.Entity));
		}

		[Fact]
		public void NothingSpawnsOutsideLivingModeAndWaitingChunksSpawnOnceLiving()
		{
			World world = new World();
			world.GameInfo.WorldSettings.EnvironmentBehaviorMode = EnvironmentBehaviorMode.Static;
			world.ReportChunks(-2, 1);
			for (int i = 0; i < 10; ++i)
			{
				world.Time.NextFrame(0.01f);
			}
			Assert.Empty(world.CreatureSpawn.Creatures);
			world.GameInfo.WorldSettings.EnvironmentBehaviorMode = EnvironmentBehaviorMode.Living;
			world.Time.NextFrame(0.01f);
			Assert.NotEmpty(world.CreatureSpawn.Creatures);
		}

		[Theory]
		[InlineData("three live in the box")]
		[InlineData("three stored in the box")]
		[InlineData("twenty-four in the world")]
		public void OrdinarySpawningStopsAtTheAreaAndTotalCaps(string present)
		{
			World world = new World();
			// (8.5, 8.5) lies in the box of chunk (0, 0) and of each of its neighbours.
			for (int i = 0; i < (present == "twenty-four in the world" ? 24 : 3); ++i)
			{
				if (present == "three live in the box")
				{
					world.AddCreature("Lion", new Vector3(8.5f, 65f, 8.5f));
				}
				else if (present == "three stored in the box")
				{
					world.Spawn.GetOrCreateSpawnChunk(new Point2(0, 0)).SpawnsData.Add(new SpawnEntityData { Position = new Vector3(8.5f, 65f, 8.5f) });
				}
				else
				{
					world.AddCreature("Lion", new Vector3(1000f + i, 65f, 1000f));
				}
			}
			int before = world.CreatureSpawn.Creatures.Count;
			world.ReportChunks(present == "twenty-four in the world" ? -4 : -1, present == "twenty-four in the world" ? 3 : 1);
			Assert.Equal(before, world.CreatureSpawn.Creatures.Count);
		}

		[Fact]
		public void EachCreatureStandsWhereItsLocationTypeAllows()
		{
			World world = new World(-24f, true);
			HashSet<SpawnLocationType> seen = new HashSet<SpawnLocationType>();
			for (int x = -4; x <= 3; ++x)
			{
				for (int z = -4; z <= 3; ++z)
				{
					world.Spawn.ReportChunk(new Point2(x, z));
					world.Time.NextFrame(0.01f);
					foreach (ComponentCreature creature in world.CreatureSpawn.Creatures)
					{
						Point3 c = CellOf(creature);
						int below = world.Contents(c.X, c.Y - 1, c.Z);
						int at = world.Contents(c.X, c.Y, c.Z);
						int above = world.Contents(c.X, c.Y + 1, c.Z);
						if (at == 18)
						{
							seen.Add(SpawnLocationType.Water);
							Assert.True(c.X < -24 && !IsCollidable(above) && !IsCollidable(world.Contents(c.X, c.Y + 2, c.Z)), creature.Entity.TemplateName);
						}
						else
						{
							bool lit = world.Terrain.Terrain.GetCellLightFast(c.X, c.Y, c.Z) == 15;
							seen.Add(lit ? SpawnLocationType.Surface : SpawnLocationType.Cave);
							Assert.True(at == 0 && above == 0 && (IsCollidable(below) || (lit && below == 18)), creature.Entity.TemplateName);
						}
					}
					// Removed, so the total cap leaves every chunk its attempts.
					world.RemoveAllCreatures();
				}
			}
			Assert.Equal(3, seen.Count);
		}

		[Fact]
		public void AnUnknownTemplateIsLoggedCountedAsNothingAndSpawnsNothing()
		{
			World world = new World();
			TextWriter error = Console.Error;
			StringWriter log = new StringWriter();
			DatabaseManager.EntityTemplateNames.Remove("Duck");
			try
			{
				Console.SetError(log);
				// One chunk a frame, until a chunk has tried a duck.
				for (int i = 0; i < 36 && !log.ToString().Contains("\"Duck\""); ++i)
				{
					world.Spawn.ReportChunk(new Point2(i % 6 - 3, i / 6 - 3));
					world.Time.NextFrame(0.01f);
				}
			}
			finally
			{
				Console.SetError(error);
				DatabaseManager.EntityTemplateNames.Add("Duck");
			}
			// A chunk makes at most 10 attempts; more lines mean a failed spawn counted as none,
			// so its group kept trying.
			Assert.True(log.ToString().Split('\n').Count(line => line.Contains("template \"Duck\"")) > 10, log.ToString());
			Assert.DoesNotContain(world.CreatureSpawn.Creatures, c => c.Entity.TemplateName == "Duck");
			Assert.DoesNotContain(world.Bodies.Bodies, b => b.Entity.TemplateName == "Duck");
		}
	}
}
