/*
 * Populates the world with creatures while the environment mode is Living. It works from a table
 * of creature types, each with a location kind, a suitability weight function and a spawn
 * function. The spawn event hooked in Load fills two chunk lists, and Update empties them: each
 * not-yet-spawned chunk gets up to ten ordinary attempts, and each reported chunk gets two
 * constant-spawn attempts. Periodically Update also tries one extra spawn near each game widget's
 * camera. Each attempt picks a location kind, searches for a valid cell through ProcessSpawnPoint
 * and TestSpawnPoint, draws a creature type by weight, and lets its spawn function place a group
 * through SpawnCreatures. Global and per-area caps stop the attempts; these counts combine live
 * bodies with entries stored in spawn chunk data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Engine;
using GameEntitySystem;
using TemplatesDatabase;

namespace Game
{
	/// <summary>
	/// Load must run before Update. Update uses the subsystem references, and the creature table
	/// that Load fills, without checking for null.
	/// </summary>
	public class SubsystemNEWCreatureSpawn : Subsystem, IUpdateable
	{
		private SubsystemGameInfo m_subsystemGameInfo;

		private SubsystemSpawn m_subsystemSpawn;

		private SubsystemTerrain m_subsystemTerrain;

		private SubsystemTime m_subsystemTime;

		private SubsystemSky m_subsystemSky;

		private SubsystemBodies m_subsystemBodies;

		/// <summary>
		/// Supplies the game widgets whose active cameras anchor the periodic random spawn in
		/// SpawnRandomCreature.
		/// </summary>
		private SubsystemGameWidgets m_subsystemViews;

		/// <summary>
		/// Ordinary (non-constant) cap on creatures counted across all bodies. SpawnChunkCreatures
		/// uses it for ordinary passes, and SpawnRandomCreature uses it as the gate for the
		/// periodic spawn.
		/// </summary>
		private const int m_totalLimit = 24;

		/// <summary>
		/// Ordinary cap on creatures inside the box around a spawn site. The box is a chunk widened
		/// by m_areaRadius on every side, or a square of that half-width around one point.
		/// </summary>
		private const int m_areaLimit = 3;

		/// <summary>
		/// Widening for the ordinary area box. A 16-cell chunk becomes a 48-cell-wide box (16 +
		/// 2·16), and a single point becomes a 32-cell-wide box.
		/// </summary>
		private const int m_areaRadius = 16;

		/// <summary>
		/// Global cap used only by the constant (night) chunk pass. It is counted only against
		/// creatures whose ComponentCreature.ConstantSpawn is true, so it never competes with the
		/// ordinary cap of 24.
		/// </summary>
		private const int m_totalLimitConstant = 18;

		/// <summary>
		/// Local cap for the constant pass, counted only among constant creatures inside the
		/// widened chunk box.
		/// </summary>
		private const int m_areaLimitConstant = 4;

		/// <summary>
		/// Widening for the constant pass box. A chunk's box becomes 100 cells wide (16 + 2·42), so
		/// constant creatures are spread much more thinly than ordinary ones.
		/// </summary>
		private const int m_areaRadiusConstant = 42;

		/// <summary>
		/// One generator is shared by the chunk shuffles, the location-kind draws, spawn point
		/// picking, group sizes and the weighted creature choice. The sequence of calls therefore
		/// decides every outcome.
		/// </summary>
		private Engine.Random m_random = new Engine.Random();

		/// <summary>
		/// Filled once by InitializeCreatureTypes during Load and never changed afterwards. This
		/// keeps the lazy filtered views used for weighted picking stable between enumerations.
		/// </summary>
		private List<CreatureType> m_creatureTypes = new List<CreatureType>();

		/// <summary>
		/// Tracks the creature components of entities added to the project; the bool value is only
		/// a placeholder and only the keys are used. The spawn caps do not read this dictionary:
		/// they count bodies instead.
		/// </summary>
		private Dictionary<ComponentCreature, bool> m_creatures = new Dictionary<ComponentCreature, bool>();

		/// <summary>
		/// Scratch buffer for CountCreaturesInArea. It is cleared at the start of each call so
		/// bodies from an earlier query never count twice.
		/// </summary>
		private DynamicArray<ComponentBody> m_componentBodies = new DynamicArray<ComponentBody>();

		/// <summary>
		/// Chunks reported by the spawning event whose IsSpawned flag was false when reported. Each
		/// one gets a ten-attempt ordinary pass in the next Living Update.
		/// </summary>
		private List<SpawnChunk> m_newSpawnChunks = new List<SpawnChunk>();

		/// <summary>
		/// Every chunk reported by the spawning event, including the new ones. Each gets a
		/// two-attempt constant pass in the next Living Update.
		/// </summary>
		private List<SpawnChunk> m_spawnChunks = new List<SpawnChunk>();

		/// <summary>
		/// Every value of SpawnLocationType, read once when the class is initialized.
		/// GetRandomSpawnLocationType indexes it, so each kind is equally likely, and any kind
		/// added to the enum also has to be handled by TestSpawnPoint.
		/// </summary>
		private static SpawnLocationType[] m_spawnLocations = EnumUtils.GetEnumValues(typeof(SpawnLocationType)).Cast<SpawnLocationType>().ToArray();

		/// <summary>
		/// Returns the dictionary's live key view rather than a snapshot. A caller iterating it
		/// while entities are added or removed will see those changes, and the enumeration can
		/// fail.
		/// </summary>
		public Dictionary<ComponentCreature, bool>.KeyCollection Creatures
		{
			get
			{
    			return m_creatures.Keys;
			}
		}

		public UpdateOrder UpdateOrder
		{
			get
			{
				return UpdateOrder.Default;
			}
		}

		/// <summary>
		/// The order is fixed: new chunks first, then the constant pass over all reported chunks,
		/// then the periodic camera spawn. Both lists are emptied in the same frame, so a chunk
		/// reported once is handled once per pass.
		/// </summary>
		public void Update(float dt)
		{
			// Every spawning path is inside this check. In any other environment mode no creature
			// is placed and the queued chunk lists are left untouched.
			if (m_subsystemGameInfo.WorldSettings.EnvironmentBehaviorMode == EnvironmentBehaviorMode.Living)
			{
				if (m_newSpawnChunks.Count > 0)
				{
					// The shuffle lambda returns an index from 0 to max-1. Because the caps are
					// shared, chunks handled earlier use up the budget first; random order keeps
					// any one chunk from always getting first claim.
					CollectionUtils.RandomShuffle(m_newSpawnChunks, (int max) => m_random.Int(0, max - 1));
					foreach (SpawnChunk spawnChunk in m_newSpawnChunks)
					{
						// Ten ordinary attempts per new chunk. Each attempt may place a whole
						// group, so a chunk can reach its area cap of 3 after one or two
						// successful attempts.
						SpawnChunkCreatures(spawnChunk, 10, false);
					}
					// Cleared after the loop, not inside it, because removing items from a List
					// during foreach would make the enumeration throw.
					m_newSpawnChunks.Clear();
				}
				if (m_spawnChunks.Count > 0)
				{
					CollectionUtils.RandomShuffle(m_spawnChunks, (int max) => m_random.Int(0, max - 1));
					foreach (SpawnChunk spawnChunk in m_spawnChunks)
					{
						// Constant pass: two attempts per reported chunk. Only table entries
						// created with ConstantSpawn true are candidates, and their suitability
						// functions return 0 unless the sky is dark.
						SpawnChunkCreatures(spawnChunk, 2, true);
					}
					m_spawnChunks.Clear();
				}
				// When this periodic game-time check passes (the period argument is 60 and the
				// second argument is 2), one extra camera-anchored spawn is tried per game widget.
				if (m_subsystemTime.PeriodicGameTimeEvent(60.0, 2.0))
				{
					SpawnRandomCreature();
				}
			}
		}

		public override void Load(ValuesDictionary valuesDictionary)
		{
			// Each lookup passes true, so a missing subsystem fails here during loading instead of
			// later in Update.
			m_subsystemGameInfo = Project.FindSubsystem<SubsystemGameInfo>(true);
			m_subsystemSpawn = Project.FindSubsystem<SubsystemSpawn>(true);
			m_subsystemTerrain = Project.FindSubsystem<SubsystemTerrain>(true);
			m_subsystemTime = Project.FindSubsystem<SubsystemTime>(true);
			m_subsystemSky = Project.FindSubsystem<SubsystemSky>(true);
			m_subsystemBodies = Project.FindSubsystem<SubsystemBodies>(true);
			m_subsystemViews = Project.FindSubsystem<SubsystemGameWidgets>(true);
			// The table is filled before the event handler is attached. The handler only queues
			// chunks, and the table is read when Update processes them.
			InitializeCreatureTypes();
			// The handler only records chunks; all spawning waits for Update, where the Living
			// check applies. A chunk whose IsSpawned is false goes into both lists, so it receives
			// the ten ordinary attempts and then the two constant ones.
			m_subsystemSpawn.SpawningChunk += delegate(SpawnChunk chunk)
			{
				m_spawnChunks.Add(chunk);
				if (!chunk.IsSpawned)
				{
					m_newSpawnChunks.Add(chunk);
				}
			};
		}

		/// <summary>
		/// Dictionary.Add throws if the same component is already a key, so each creature component
		/// must be added exactly once before it is removed.
		/// </summary>
		public override void OnEntityAdded(Entity entity)
		{
			foreach (ComponentCreature key in entity.FindComponents<ComponentCreature>())
			{
				m_creatures.Add(key, true);
			}
		}

		/// <summary>
		/// Dictionary.Remove returns false for a key that is absent, so removing an entity without
		/// creature components, or one that was never added, has no effect.
		/// </summary>
		public override void OnEntityRemoved(Entity entity)
		{
			foreach (ComponentCreature key in entity.FindComponents<ComponentCreature>())
			{
				m_creatures.Remove(key);
			}
		}

		/// <summary>
		/// Each entry passes, in this order: a name, the location kind it spawns in, whether the
		/// periodic camera spawn may use it (RandomSpawn), and whether it belongs to the constant
		/// pass (ConstantSpawn). The suitability function returns a weight, where 0 excludes the
		/// entry at that cell. The spawn function returns how many entities were actually created,
		/// and SpawnChunkCreatures adds that number to its counts.
		/// </summary>
		private void InitializeCreatureTypes()
		{
			this.m_creatureTypes.Add(new CreatureType("PerroSpawn", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					// Shore distance, by the convention used throughout this table: water entries
					// require negative values (below -2, -5, -20 or -100), while most land entries
					// require more than 20 or 40.
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					// Reads the block one cell below the point, the floor the creature would stand
					// on. ExtractContents keeps only the content index, and the raw numbers
					// compared below are those indexes.
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// The entry passes only if every test holds. Example: shore distance 50,
					// temperature 10, humidity 5, Y 70 and floor content 7 give 0.075. Humidity 8,
					// or a floor of content 8, gives 0.
					bool flag = (double)num1 > 40.0 && temperature > 8 && humidity < 8 && humidity >= 2 && point.Y < 100 && index == 7;
					// When this is the only positive candidate, GetRandomWeightedItem raises the
					// total to 1, so the entry is picked on 7.5% of attempts and the remaining
					// 92.5% place nothing.
					return flag ? 0.075f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Perro", point, this.m_random.Int(1, 2)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Perro2Spawn", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// No temperature test. Humidity must be at least 8, and the floor must be
					// content 8 or 2.
					bool flag = (double)num1 > 40.0 && humidity >= 8 && point.Y < 100 && (index == 8 || index == 2);
					return flag ? 0.075f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Perro2", point, this.m_random.Int(1, 2)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Perro3Spawn", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// A lower height limit (Y under 80) and a smaller weight than the two entries
					// above. Content 7 is also allowed as a floor.
					bool flag = (double)num1 > 40.0 && temperature > 8 && point.Y < 80 && (index == 8 || index == 2 || index == 7);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Perro3", point, this.m_random.Int(1, 2)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Gatel y amlo", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Shore distance only needs to exceed 20. Temperature must be 8 or more, and
					// humidity more than 4.
					bool flag = (double)num1 > 20.0 && humidity > 4 && temperature >= 8 && point.Y < 90 && (index == 8 || index == 2);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = delegate(CreatureType creatureType, Point3 point)
				{
					// The total group size is drawn first and the first template's share second.
					// Clamping with Min keeps the share within the total, so count2 never goes
					// negative.
					int groupSize = this.m_random.Int(1, 4);
					int count1 = MathUtils.Min(this.m_random.Int(1, 3), groupSize);
					int count2 = groupSize - count1;
					// Example: a total of 2 and a share draw of 3 give count1 = 2 and count2 = 0.
					// The second call then asks for zero entities and returns an empty list.
					return this.SpawnCreatures(creatureType, "BigLion", point, count1).Count + this.SpawnCreatures(creatureType, "Gatell", point, count2).Count;
				}
			});
			this.m_creatureTypes.Add(new CreatureType("PNieto", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					bool flag = (double)num1 > 20.0 && humidity > 8 && point.Y < 80 && (index == 8 || index == 2);
					// Weight 0.25, higher than most neighbouring entries. Wherever its conditions
					// hold, it is chosen more often than entries weighted 0.05 that pass at the
					// same cell.
					return flag ? 0.25f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "PNieto", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Chapulin Colorado", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					bool flag = (double)num1 > 40.0 && humidity >= 4 && temperature >= 8 && point.Y < 110 && (index == 8 || index == 2 || index == 3);
					return flag ? 0.1f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Chapulin_Colorado", point, 1).Count
			});
			// ConstantSpawn true and RandomSpawn false: only the constant chunk pass can choose
			// this entry.
			this.m_creatureTypes.Add(new CreatureType("Constant Chapulin Colorado", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					// Outside darkness (sky light intensity at or above 0.1) the weight is 0. The
					// entry then adds nothing to the weight sum, and SpawnCreatures rejects every
					// candidate cell.
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
						int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						// Light of the cell above the point. The test below requires 7 or less, so
						// brightly lit spots such as those near light sources are refused even at
						// night.
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						// This is the same climate and floor test as the daytime entry above,
						// except that Y must be below 100 instead of 110 and the light limit is
						// added. The weight of 0.5 is five times larger.
						bool flag = (double)num1 > 20.0 && humidity >= 4 && temperature >= 8 && point.Y < 100 && num2 <= 7 && (index == 8 || index == 2 || index == 3);
						if (flag)
							return 0.5f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Chapulin_Colorado", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Brayan y Santos", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Cold climate only (temperature below 8), a low height limit of 70, and a
					// floor of content 8 or 2.
					bool flag = (double)num1 > 40.0 && humidity > 4 && temperature < 8 && point.Y < 70 && (index == 8 || index == 2);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = delegate(CreatureType creatureType, Point3 point)
				{
					// The group holds 3 to 5 in total, with 2 or 3 from the first template.
					// Example: total 3 and share 3 leave 0 for the second template; total 5 and
					// share 2 leave 3.
					int groupSize = this.m_random.Int(3, 5);
					int count1 = MathUtils.Min(this.m_random.Int(2, 3), groupSize);
					int count2 = groupSize - count1;
					return this.SpawnCreatures(creatureType, "El_brayan", point, count1).Count + this.SpawnCreatures(creatureType, "El_Santos", point, count2).Count;
				}
			});
			this.m_creatureTypes.Add(new CreatureType("Soldados Spawn", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// The same test as the first gray wolf entry further down: shore distance over
					// 40, humidity at least 8, Y under 100, floor 8 or 2.
					bool flag = (double)num1 > 40.0 && humidity >= 8 && point.Y < 100 && (index == 8 || index == 2);
					return flag ? 0.075f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Soldado", point, this.m_random.Int(1, 3)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Constant Soldados", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
						float temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						// Because && binds tighter than ||, the flag holds when the floor is
						// content 8 or 2 and one of two conditions is true: shore distance over 20
						// with humidity at least 8, or temperature 8 or less with Y under 90 and
						// light of 7 or less. In the first case height and light are not tested.
						bool flag = ((double)num1 > 20.0 && humidity >= 8 || (double)temperature <= 8.0 && point.Y < 90 && num2 <= 7) && (index == 8 || index == 2);
						// Weight 2 dominates the draw. If another candidate passes with 0.5, the
						// sum is 2.5 and this entry wins 80% of the time. The total is then above
						// 1, so some entry is always chosen.
						if (flag)
							return 2f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Soldado", point, this.m_random.Int(1, 3)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("SoldadoGN Spawn", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Same test as the ordinary entry two above, except the shore distance limit
					// is 20 instead of 40.
					bool flag = (double)num1 > 20.0 && humidity >= 8 && point.Y < 100 && (index == 8 || index == 2);
					return flag ? 0.075f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "SoldadoGN", point, this.m_random.Int(1, 3)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Constant SoldadosGN", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
						float temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						// The same && and || grouping as the other night entry that weighs 2, so
						// the same two alternative conditions apply.
						bool flag = ((double)num1 > 20.0 && humidity >= 8 || (double)temperature <= 8.0 && point.Y < 90 && num2 <= 7) && (index == 8 || index == 2);
						if (flag)
							return 2f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "SoldadoGN", point, this.m_random.Int(1, 3)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Poli y narco", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// The humidity value is read but not used in the flag. Only shore distance,
					// temperature, height and floor decide the weight.
					bool flag = (double)num1 > 40.0 && temperature > 8 && point.Y < 80 && (index == 8 || index == 2 || index == 7);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = delegate(CreatureType creatureType, Point3 point)
				{
					// The group holds 3 to 5 in total, with 1 to 3 from the first template and the
					// rest from the second. The split is done the same way as in the other mixed
					// groups.
					int groupSize = this.m_random.Int(3, 5);
					int count1 = MathUtils.Min(this.m_random.Int(1, 3), groupSize);
					int count2 = groupSize - count1;
					return this.SpawnCreatures(creatureType, "Poli", point, count1).Count + this.SpawnCreatures(creatureType, "Narco", point, count2).Count;
				}
			});
			this.m_creatureTypes.Add(new CreatureType("Capos", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Four floor contents are accepted (8, 2, 3 and 7), with a single entity per
					// successful spawn.
					bool flag = (double)num1 > 40.0 && temperature > 8 && point.Y < 80 && (index == 8 || index == 2 || index == 3 || index == 7);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Capo", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Chapo Spawn", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Content 12 is added to the accepted floors. Humidity and temperature must
					// both exceed 8.
					bool flag = (double)num1 > 40.0 && humidity > 8 && temperature > 8 && point.Y < 100 && (index == 8 || index == 2 || index == 3 || index == 7 || index == 12);
					return flag ? 0.04f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Chapo", point, 1).Count
			});
			// A cave entry. Only the floor content decides the weight, because TestSpawnPoint has
			// already required darkness relative to the sky for cave points.
			this.m_creatureTypes.Add(new CreatureType("Tunel del chapo xd puto el que lo lea", SpawnLocationType.Cave, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					// The floor contents 2, 3, 4, 7, 66 and 67 give 0.5, and any other floor gives
					// 0. The same set appears in every cave entry below.
					switch (Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z)))
					{
						case 2:
						case 3:
						case 4:
						case 7:
						case 66:
						case 67:
							return 0.5f;
						default:
							return 0.0f;
					}
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Chapo", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Personajes del chavo", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					bool flag = (double)num1 > 20.0 && temperature > 3 && humidity > 6 && point.Y < 80 && (index == 8 || index == 2 || index == 3);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = delegate(CreatureType creatureType, Point3 point)
				{
					// Temperature is read again at the spawn point. It decides which of the last
					// two optional members may appear.
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int spawnedCount = 0;
					// Each member is an independent roll, so one call can place none or up to four
					// entities. When temperature is not exactly 8, the expected count is 0.35 +
					// 0.5 + 0.5 + 0.3 = 1.65.
					if ((double)this.m_random.Float(0.0f, 1f) < 0.349999994039536)
						spawnedCount += this.SpawnCreatures(creatureType, "El_Chavo", point, 1).Count;
					if ((double)this.m_random.Float(0.0f, 1f) < 0.5)
						spawnedCount += this.SpawnCreatures(creatureType, "Chilindrina", point, 1).Count;
					if ((double)this.m_random.Float(0.0f, 1f) < 0.5)
						spawnedCount += this.SpawnCreatures(creatureType, "Bruja71", point, 1).Count;
					// This roll needs temperature above 8 and the next needs temperature below 8.
					// At exactly 8 neither roll is made.
					if (temperature > 8 && (double)this.m_random.Float(0.0f, 1f) < 0.300000011920929)
						spawnedCount += this.SpawnCreatures(creatureType, "DFlorinda", point, 1).Count;
					if (temperature < 8 && (double)this.m_random.Float(0.0f, 1f) < 0.300000011920929)
						spawnedCount += this.SpawnCreatures(creatureType, "Don_Ramon", point, 1).Count;
					// Can return 0 even though the entry was chosen. SpawnChunkCreatures then adds
					// nothing to its counts, and the attempt is simply spent.
					return spawnedCount;
				}
			});
			this.m_creatureTypes.Add(new CreatureType("Mergas", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Shore distance is not tested. Temperature below 10 and humidity below 12
					// admit most cool climates, and content 62 is accepted as a floor.
					bool flag = temperature < 10 && humidity < 12 && point.Y < 80 && (index == 8 || index == 2 || index == 3 || index == 62);
					return flag ? 0.1f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Mergas", point, this.m_random.Int(1, 4)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Jirafales Spawn", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					bool flag = (double)num1 > 40.0 && humidity > 8 && point.Y < 80 && (index == 8 || index == 2 || index == 3 || index == 7);
					// Weight 0.025, the rarest level among these surface entries apart from the
					// 0.01 entry further down.
					return flag ? 0.025f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Jirafales", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("SBarriga", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// A generous height limit of 120 and five accepted floor contents, including
					// 12.
					bool flag = (double)num1 > 40.0 && temperature > 8 && point.Y < 120 && (index == 8 || index == 2 || index == 3 || index == 7 || index == 12);
					return flag ? 0.04f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "SBarriga", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Quicos", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// The floor list includes content 7. Humidity must stay under 12 and Y under
					// 75.
					bool flag = (double)num1 > 20.0 && temperature > 8 && humidity < 12 && point.Y < 75 && (index == 8 || index == 2 || index == 7);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Quico", point, 1).Count
			});
			// RandomSpawn true, so the periodic camera spawn may pick this entry. ConstantSpawn is
			// false, so the ordinary chunk pass also includes it.
			this.m_creatureTypes.Add(new CreatureType("Duck", SpawnLocationType.Surface, true, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Height of the column's top block. The test below requires the point to be at
					// or above it, so only cells on top of the column qualify, never under
					// overhangs.
					int topHeight = this.m_subsystemTerrain.Terrain.GetTopHeight(point.X, point.Z);
					// Any block whose class is LeavesBlock is accepted as a floor, in addition to
					// contents 18, 8 and 2. A weight of 2 makes this entry dominate whenever it
					// passes.
					bool flag = humidity > 8 && temperature > 4 && (double)num1 > 30.0 && point.Y >= topHeight && (BlocksManager.Blocks[index] is LeavesBlock || index == 18 || index == 8 || index == 2);
					return flag ? 2f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Duck", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Raven", SpawnLocationType.Surface, true, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					int topHeight = this.m_subsystemTerrain.Terrain.GetTopHeight(point.X, point.Z);
					// The climate test is the exact negation of the previous entry's (humidity
					// above 8 and temperature above 4). At any column exactly one of the two
					// climate conditions holds, while the floor lists differ.
					bool flag = (humidity <= 8 || temperature <= 4) && (double)num1 > 30.0 && point.Y >= topHeight && (BlocksManager.Blocks[index] is LeavesBlock || index == 62 || index == 8 || index == 2 || index == 7);
					return flag ? 2f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Raven", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Seagull", SpawnLocationType.Surface, true, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					int topHeight = this.m_subsystemTerrain.Terrain.GetTopHeight(point.X, point.Z);
					// Shore distance must lie strictly between -100 and 40. Example: -50 and 10
					// pass, 40 fails. The floor must be one of contents 18, 7, 6 or 62.
					bool flag = (double)num1 > -100.0 && (double)num1 < 40.0 && point.Y >= topHeight && (index == 18 || index == 7 || index == 6 || index == 62);
					return flag ? 2.5f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Seagull", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Wildboar", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Shore distance over 20, humidity over 8, Y under 80, floor 8 or 2. The
					// weight of 0.25 is high for an ordinary surface entry.
					bool flag = (double)num1 > 20.0 && humidity > 8 && point.Y < 80 && (index == 8 || index == 2);
					return flag ? 0.25f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Wildboar", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Brown Cattle", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					bool flag = (double)num1 > 20.0 && humidity > 4 && temperature >= 8 && point.Y < 70 && (index == 8 || index == 2);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = delegate(CreatureType creatureType, Point3 point)
				{
					// The group holds 3 to 5 in total, with 1 to 3 of the first template. Example:
					// total 4 and share 1 give one of the first template and three of the second.
					int groupSize = this.m_random.Int(3, 5);
					int count1 = MathUtils.Min(this.m_random.Int(1, 3), groupSize);
					int count2 = groupSize - count1;
					return this.SpawnCreatures(creatureType, "Bull_Brown", point, count1).Count + this.SpawnCreatures(creatureType, "Cow_Brown", point, count2).Count;
				}
			});
			this.m_creatureTypes.Add(new CreatureType("Black Cattle", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Same test as the entry above, except temperature must be below 8 instead of
					// at least 8. The two entries therefore never both pass at one column.
					bool flag = (double)num1 > 20.0 && humidity > 4 && temperature < 8 && point.Y < 70 && (index == 8 || index == 2);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = delegate(CreatureType creatureType, Point3 point)
				{
					int groupSize = this.m_random.Int(3, 5);
					int count1 = MathUtils.Min(this.m_random.Int(1, 3), groupSize);
					int count2 = groupSize - count1;
					return this.SpawnCreatures(creatureType, "Bull_Black", point, count1).Count + this.SpawnCreatures(creatureType, "Cow_Black", point, count2).Count;
				}
			});
			this.m_creatureTypes.Add(new CreatureType("White Bull", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Weight 0.01: when this is the only positive candidate, it is picked on 1% of
					// attempts.
					bool flag = (double)num1 > 20.0 && humidity > 8 && temperature < 4 && point.Y < 70 && (index == 8 || index == 2);
					return flag ? 0.01f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Bull_White", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Gray Wolves", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					bool flag = (double)num1 > 40.0 && humidity >= 8 && point.Y < 100 && (index == 8 || index == 2);
					return flag ? 0.075f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Wolf_Gray", point, this.m_random.Int(1, 3)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Coyotes", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Exactly the same test as the first entry in the table, so both add 0.075 at
					// the same columns and share the draw.
					bool flag = (double)num1 > 40.0 && temperature > 8 && humidity < 8 && humidity >= 2 && point.Y < 100 && index == 7;
					return flag ? 0.075f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Wolf_Coyote", point, this.m_random.Int(1, 3)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Brown Bears", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					bool flag = (double)num1 > 40.0 && humidity >= 4 && temperature >= 8 && point.Y < 110 && (index == 8 || index == 2 || index == 3);
					return flag ? 0.1f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Bear_Brown", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Black Bears", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					bool flag = (double)num1 > 40.0 && humidity >= 4 && temperature < 8 && point.Y < 120 && (index == 8 || index == 2 || index == 3);
					return flag ? 0.1f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Bear_Black", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Polar Bears", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Shore distance above -40 lets this entry spawn slightly on the water side of
					// the shore. The floor must be content 62.
					bool flag = (double)num1 > -40.0 && temperature < 8 && point.Y < 80 && index == 62;
					return flag ? 0.1f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Bear_Polar", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Horses", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Shore distance over 20, temperature over 3, humidity over 6, Y under 80.
					// Three floor contents are allowed.
					bool flag = (double)num1 > 20.0 && temperature > 3 && humidity > 6 && point.Y < 80 && (index == 8 || index == 2 || index == 3);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = delegate(CreatureType creatureType, Point3 point)
				{
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int spawnedCount = 0;
					// Independent rolls with the same odds and temperature gates as the other
					// five-member entry above. The call can return 0, and at temperature exactly 8
					// the last two rolls are skipped.
					if ((double)this.m_random.Float(0.0f, 1f) < 0.349999994039536)
						spawnedCount += this.SpawnCreatures(creatureType, "Horse_Black", point, 1).Count;
					if ((double)this.m_random.Float(0.0f, 1f) < 0.5)
						spawnedCount += this.SpawnCreatures(creatureType, "Horse_Bay", point, 1).Count;
					if ((double)this.m_random.Float(0.0f, 1f) < 0.5)
						spawnedCount += this.SpawnCreatures(creatureType, "Horse_Chestnut", point, 1).Count;
					if (temperature > 8 && (double)this.m_random.Float(0.0f, 1f) < 0.300000011920929)
						spawnedCount += this.SpawnCreatures(creatureType, "Horse_Palomino", point, 1).Count;
					if (temperature < 8 && (double)this.m_random.Float(0.0f, 1f) < 0.300000011920929)
						spawnedCount += this.SpawnCreatures(creatureType, "Horse_White", point, 1).Count;
					return spawnedCount;
				}
			});
			this.m_creatureTypes.Add(new CreatureType("Camels", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Floor content 7 only, with temperature above 8 and humidity below 8.
					bool flag = (double)num1 > 20.0 && temperature > 8 && humidity < 8 && point.Y < 80 && index == 7;
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Camel", point, this.m_random.Int(1, 2)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Donkeys", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// A height limit of 120 and temperature above 6, with four accepted floor
					// contents.
					bool flag = (double)num1 > 20.0 && temperature > 6 && point.Y < 120 && (index == 8 || index == 2 || index == 3 || index == 7);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Donkey", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Giraffes", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Weight 0.03 with a height limit of 75. Temperature must be above 8 and
					// humidity above 7.
					bool flag = (double)num1 > 20.0 && temperature > 8 && humidity > 7 && point.Y < 75 && (index == 8 || index == 2 || index == 3);
					return flag ? 0.03f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Giraffe", point, this.m_random.Int(1, 2)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Rhinos", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Same climate test as the entry above but with shore distance over 40 and a
					// weight of 0.04.
					bool flag = (double)num1 > 40.0 && temperature > 8 && humidity > 7 && point.Y < 75 && (index == 8 || index == 2 || index == 3);
					return flag ? 0.04f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Rhino", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Tigers", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// No temperature test. Humidity above 8 and four accepted floors give weight
					// 0.025.
					bool flag = (double)num1 > 40.0 && humidity > 8 && point.Y < 80 && (index == 8 || index == 2 || index == 3 || index == 7);
					return flag ? 0.025f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Tiger", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("White Tigers", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Temperature below 2 restricts this entry to the coldest columns. Content 62
					// is accepted along with four other floors.
					bool flag = (double)num1 > 40.0 && temperature < 2 && point.Y < 90 && (index == 8 || index == 2 || index == 3 || index == 7 || index == 62);
					return flag ? 0.025f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Tiger_White", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Lions", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					bool flag = (double)num1 > 40.0 && temperature > 8 && point.Y < 80 && (index == 8 || index == 2 || index == 3 || index == 7);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Lion", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Jaguars", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Humidity and temperature must both exceed 8, and content 12 is among the
					// accepted floors.
					bool flag = (double)num1 > 40.0 && humidity > 8 && temperature > 8 && point.Y < 100 && (index == 8 || index == 2 || index == 3 || index == 7 || index == 12);
					return flag ? 0.04f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Jaguar", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Leopards", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Same as the previous entry without the humidity test, and with a height
					// limit of 120 instead of 100.
					bool flag = (double)num1 > 40.0 && temperature > 8 && point.Y < 120 && (index == 8 || index == 2 || index == 3 || index == 7 || index == 12);
					return flag ? 0.04f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Leopard", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Zebras", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					bool flag = (double)num1 > 20.0 && temperature > 8 && humidity > 7 && point.Y < 80 && (index == 8 || index == 2 || index == 3);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Zebra", point, this.m_random.Int(1, 2)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Gnus", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Shore distance over 20, temperature over 8, Y under 80, three floor
					// contents. The group size is 1 or 2.
					bool flag = (double)num1 > 20.0 && temperature > 8 && point.Y < 80 && (index == 8 || index == 2 || index == 3);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Gnu", point, this.m_random.Int(1, 2)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Reindeers", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Shore distance is not tested. Temperature below 3 and floor 8, 2, 3 or 62
					// give weight 0.05.
					bool flag = temperature < 3 && point.Y < 90 && (index == 8 || index == 2 || index == 3 || index == 62);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Reindeer", point, this.m_random.Int(1, 3)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Mooses", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Temperature below 7 admits a wider band than the entry above, at twice the
					// weight.
					bool flag = temperature < 7 && point.Y < 90 && (index == 8 || index == 2 || index == 3 || index == 62);
					return flag ? 0.1f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Moose", point, this.m_random.Int(1, 1)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Bisons", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Same test as the earlier entry that weighs 0.1 with temperature below 10 and
					// humidity below 12. The group is drawn from m_random.Int(1, 4).
					bool flag = temperature < 10 && humidity < 12 && point.Y < 80 && (index == 8 || index == 2 || index == 3 || index == 62);
					return flag ? 0.1f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Bison", point, this.m_random.Int(1, 4)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Ostriches", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					bool flag = (double)num1 > 20.0 && temperature > 8 && humidity < 8 && point.Y < 75 && (index == 8 || index == 2 || index == 7);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Ostrich", point, this.m_random.Int(1, 2)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Cassowaries", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Same as the previous entry except that humidity only needs to be below 12,
					// with one entity per spawn.
					bool flag = (double)num1 > 20.0 && temperature > 8 && humidity < 12 && point.Y < 75 && (index == 8 || index == 2 || index == 7);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Cassowary", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Hyenas", SpawnLocationType.Surface, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Shore distance over 40, temperature over 8, Y under 80, floor 8, 2 or 7.
					bool flag = (double)num1 > 40.0 && temperature > 8 && point.Y < 80 && (index == 8 || index == 2 || index == 7);
					return flag ? 0.05f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Hyena", point, this.m_random.Int(1, 2)).Count
			});
			// A cave entry weighing 1 on the shared floor set. When it competes with the other
			// cave entries, it wins most draws.
			this.m_creatureTypes.Add(new CreatureType("Cave Bears", SpawnLocationType.Cave, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					switch (Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z)))
					{
						case 2:
						case 3:
						case 4:
						case 7:
						case 66:
						case 67:
							return 1f;
						default:
							return 0.0f;
					}
				},
				SpawnFunction = delegate(CreatureType creatureType, Point3 point)
				{
					// A draw of 0 selects the first template and any other draw the second, so
					// each spawn places exactly one of the two.
					string templateName = this.m_random.Int(0, 1) == 0 ? "Bear_Black" : "Bear_Brown";
					return this.SpawnCreatures(creatureType, templateName, point, 1).Count;
				}
			});
			this.m_creatureTypes.Add(new CreatureType("Cave Tigers", SpawnLocationType.Cave, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					switch (Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z)))
					{
						case 2:
						case 3:
						case 4:
						case 7:
						case 66:
						case 67:
							return 0.25f;
						default:
							return 0.0f;
					}
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Tiger", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Cave Lions", SpawnLocationType.Cave, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// Same floor set as the other cave entries. Temperature above 8 and humidity
					// below 8 are added, so in other climates this entry adds nothing to the cave
					// draw.
					bool flag = (index == 2 || index == 3 || index == 4 || index == 7 || index == 66 || index == 67) && temperature > 8 && humidity < 8;
					return flag ? 0.25f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Lion", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Cave Jaguars", SpawnLocationType.Cave, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					switch (Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z)))
					{
						case 2:
						case 3:
						case 4:
						case 7:
						case 66:
						case 67:
							return 0.5f;
						default:
							return 0.0f;
					}
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Jaguar", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Cave Leopards", SpawnLocationType.Cave, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					switch (Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z)))
					{
						case 2:
						case 3:
						case 4:
						case 7:
						case 66:
						case 67:
							return 0.25f;
						default:
							return 0.0f;
					}
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Leopard", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Cave Hyenas", SpawnLocationType.Cave, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
					// The floor set plus temperature above 8. When it passes, it weighs 1, as much
					// as the strongest cave entry.
					bool flag = (index == 2 || index == 3 || index == 4 || index == 7 || index == 66 || index == 67) && temperature > 8;
					return flag ? 1f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Hyena", point, 1).Count
			});
			// A water entry. TestSpawnPoint has already required a water cell with two
			// non-collidable cells above, so only shore distance decides the weight.
			this.m_creatureTypes.Add(new CreatureType("Bull Sharks", SpawnLocationType.Water, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					// The comparison is strict. Example: -3 gives 0.4, while -2 and every value
					// above it give 0.
					return (double)num < -2.0 ? 0.4f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Shark_Bull", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Tiger Sharks", SpawnLocationType.Water, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					// A deeper threshold than the entry above: shore distance must be below -5.
					return (double)num < -5.0 ? 0.3f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Shark_Tiger", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Great White Sharks", SpawnLocationType.Water, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					// Only beyond -20 shore distance. Together with the entries above, deeper
					// water has more candidates.
					return (double)num < -20.0 ? 0.2f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Shark_GreatWhite", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Barracudas", SpawnLocationType.Water, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					return (double)num < -2.0 ? 0.5f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Barracuda", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Bass_Sea", SpawnLocationType.Water, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					// Weight 1 for every water cell below -2 shore distance, the largest of the
					// sea entries.
					return (double)num < -2.0 ? 1f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Bass_Sea", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Bass_Freshwater", SpawnLocationType.Water, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					// The inverse of the sea entries: weight 1 inland (shore distance over 10)
					// unless temperature is below 4. Example: distance 15 and temperature 6 give
					// 1, distance 8 gives 0.
					return (double)num1 <= 10.0 || temperature < 4 ? 0.0f : 1f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Bass_Freshwater", point, this.m_random.Int(1, 2)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Rays", SpawnLocationType.Water, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					// Never 0, so this entry is a candidate at every water point: 0.5 when shore
					// distance is below 10, otherwise 1.
					return (double)num < 10.0 ? 0.5f : 1f;
				},
				SpawnFunction = delegate(CreatureType creatureType, Point3 point)
				{
					int brownCount = 0;
					int yellowCount = 0;
					// Scans the 5×5 columns around the point. In each column whose cell at the
					// point's height is content 18, it walks downward to the first cell of content
					// 2 or 7 and counts which one it finds.
					for (int X = point.X - 2; X <= point.X + 2; ++X)
					{
						for (int Z = point.Z - 2; Z <= point.Z + 2; ++Z)
						{
							if (this.m_subsystemTerrain.Terrain.GetCellContents(X, point.Y, Z) == 18)
							{
								// The walk stops at Y = 1 and ignores every other content in
								// between. A column that reaches neither 2 nor 7 adds to neither
								// count.
								for (int Y = point.Y - 1; Y > 0; --Y)
								{
									int cellContents = this.m_subsystemTerrain.Terrain.GetCellContents(X, Y, Z);
									if (cellContents == 2)
									{
										++brownCount;
										break;
									}
									if (cellContents == 7)
									{
										++yellowCount;
										break;
									}
								}
							}
						}
					}
					// A tie goes to the first template. Example: 3 columns ending on 2 and 3
					// ending on 7 give 3 ≥ 3, so the first template is spawned.
					return this.SpawnCreatures(creatureType, brownCount >= yellowCount ? "Ray_Brown" : "Ray_Yellow", point, 1).Count;
				}
			});
			this.m_creatureTypes.Add(new CreatureType("Piranhas", SpawnLocationType.Water, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
					int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
					return (double)num1 <= 10.0 || humidity < 4 || temperature < 7 ? 0.0f : 1f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Piranha", point, this.m_random.Int(2, 4)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Orcas", SpawnLocationType.Water, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					// Two depth tiers. Example: -150 gives 0.05, -50 gives 0.01, and -10 gives 0.
					if ((double)num < -100.0)
						return 0.05f;
					return (double)num < -20.0 ? 0.01f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Orca", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Belugas", SpawnLocationType.Water, false, false)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					float num = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
					if ((double)num < -100.0)
						return 0.05f;
					// The same two tiers as the entry above, so both entries always carry equal
					// weight in deep water.
					return (double)num < -20.0 ? 0.01f : 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Beluga", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Constant Gray Wolves", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
						float temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						// The same grouping as the other night entries that weigh 2: the floor
						// must be 8 or 2, and either the distance-and-humidity condition or the
						// cold, low and dark condition must hold.
						bool flag = ((double)num1 > 20.0 && humidity >= 8 || (double)temperature <= 8.0 && point.Y < 90 && num2 <= 7) && (index == 8 || index == 2);
						if (flag)
							return 2f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Wolf_Gray", point, this.m_random.Int(1, 3)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Constant Coyotes", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						float humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
						float temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						// Humidity and temperature are read into floats here, which does not
						// change the comparisons. Floor content 7 only; every other test must also
						// hold.
						bool flag = (double)num1 > 20.0 && (double)temperature > 8.0 && (double)humidity < 8.0 && point.Y < 90 && num2 <= 7 && index == 7;
						if (flag)
							return 2f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Wolf_Coyote", point, this.m_random.Int(1, 3)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Constant Brown Bears", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
						int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						// Light of the cell above the point must be 7 or less, on top of the
						// climate test of the daytime entry. Shore distance only needs to exceed
						// 20.
						bool flag = (double)num1 > 20.0 && humidity >= 4 && temperature >= 8 && point.Y < 100 && num2 <= 7 && (index == 8 || index == 2 || index == 3);
						if (flag)
							return 0.5f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Bear_Brown", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Constant Black Bears", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						// Temperature below 8 replaces the humidity test of the entry above. The
						// height limit is 110.
						bool flag = (double)num1 > 20.0 && temperature < 8 && point.Y < 110 && num2 <= 7 && (index == 8 || index == 2 || index == 3);
						if (flag)
							return 0.5f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Bear_Black", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Constant Polar Bears", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						// Returns 0.25 directly when the check passes. The parentheses only group
						// the height and light tests, so all four conditions must hold.
						if ((double)num1 > -40.0 && temperature < 8 && (point.Y < 90 && num2 <= 7) && index == 62)
							return 0.25f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Bear_Polar", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Constant Tigers", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						bool flag = (double)num1 > 20.0 && humidity > 8 && point.Y < 90 && num2 <= 7 && (index == 8 || index == 2 || index == 3);
						// Weight 0.05, far below the other night entries, so those entries win
						// most draws at cells where they also pass.
						if (flag)
							return 0.05f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Tiger", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Constant Lions", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						bool flag = (double)num1 > 20.0 && temperature > 8 && point.Y < 90 && num2 <= 7 && (index == 8 || index == 2 || index == 3 || index == 7);
						if (flag)
							return 0.25f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Lion", point, this.m_random.Int(1, 2)).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Constant Jaguars", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
						int humidity = this.m_subsystemTerrain.Terrain.GetHumidity(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						// Content 12 is accepted with 8, 2 and 3, but content 7 is not, unlike the
						// daytime entry.
						bool flag = (double)num1 > 20.0 && temperature > 8 && humidity > 8 && point.Y < 100 && num2 <= 7 && (index == 8 || index == 2 || index == 3 || index == 12);
						if (flag)
							return 0.25f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Jaguar", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Constant Leopards", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						bool flag = (double)num1 > 20.0 && temperature > 8 && point.Y < 110 && num2 <= 7 && (index == 8 || index == 2 || index == 3 || index == 12);
						if (flag)
							return 0.25f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Leopard", point, 1).Count
			});
			this.m_creatureTypes.Add(new CreatureType("Constant Hyenas", SpawnLocationType.Surface, false, true)
			{
				SpawnSuitabilityFunction = (CreatureType creatureType, Point3 point) => 
				{
					if ((double)this.m_subsystemSky.SkyLightIntensity < 0.1)
					{
						float num1 = this.m_subsystemTerrain.TerrainContentsGenerator.CalculateOceanShoreDistance((float)point.X, (float)point.Z);
						int temperature = this.m_subsystemTerrain.Terrain.GetTemperature(point.X, point.Z);
						int index = Terrain.ExtractContents(this.m_subsystemTerrain.Terrain.GetCellValueFast(point.X, point.Y - 1, point.Z));
						int num2 = (int)this.m_subsystemTerrain.Terrain.GetCellLightFast(point.X, point.Y + 1, point.Z);
						// Weight 1 at night with four floor contents, and 1 or 2 per call.
						bool flag = (double)num1 > 20.0 && temperature > 8 && point.Y < 100 && num2 <= 7 && (index == 8 || index == 2 || index == 3 || index == 7);
						if (flag)
							return 1f;
					}
					return 0.0f;
				},
				SpawnFunction = (CreatureType creatureType, Point3 point) => this.SpawnCreatures(creatureType, "Hyena", point, this.m_random.Int(1, 2)).Count
			});
		}

		/// <summary>
		/// Tries one extra spawn per game widget, around that widget's active camera. Only entries
		/// with RandomSpawn true take part, and in this table the only three such entries are
		/// surface entries. When a cave or water location is drawn, the weight sum is 0 and nothing
		/// is placed.
		/// </summary>
		private void SpawnRandomCreature()
		{
			// Counts only non-constant creatures. Once 24 are present, no widget gets a spawn this
			// period.
			if (CountCreatures(false) >= m_totalLimit)
				return;
			foreach (GameWidget gameWidget in this.m_subsystemViews.GameWidgets)
			{
				// A 120×120 box centred on the camera's X and Z. Widgets whose box already holds
				// 48 or more ordinary creatures, bodies plus stored spawn data, are skipped.
				if (CountCreaturesInArea(new Vector2(gameWidget.ActiveCamera.ViewPosition.X, gameWidget.ActiveCamera.ViewPosition.Z) - new Vector2(60f), new Vector2(gameWidget.ActiveCamera.ViewPosition.X, gameWidget.ActiveCamera.ViewPosition.Z) + new Vector2(60f), false) >= 48)
					continue;
				SpawnLocationType randomSpawnLocationType = GetRandomSpawnLocationType();
				// May return null after ten failed tries. In that case this widget gets nothing
				// this period.
				Point3? randomSpawnPoint = GetRandomSpawnPoint(gameWidget.ActiveCamera, randomSpawnLocationType);
				if (randomSpawnPoint.HasValue)
				{
					// A 32×32 box around the chosen point (±16). If it already holds 3 or more
					// ordinary creatures, this widget moves on.
					if (CountCreaturesInArea(new Vector2(randomSpawnPoint.Value.X, randomSpawnPoint.Value.Z) - new Vector2(m_areaRadius), new Vector2(randomSpawnPoint.Value.X, randomSpawnPoint.Value.Z) + new Vector2(m_areaRadius), false) >= m_areaLimit)
						continue;
					// Lazy queries: weights and ElementAt both re-enumerate creatureTypes, so index
					// randomWeightedItem maps back to the same creature only because the filter
					// gives the same order each time.
					IEnumerable<CreatureType> creatureTypes = m_creatureTypes.Where(c => c.SpawnLocationType == randomSpawnLocationType && c.RandomSpawn);
					IEnumerable<float> weights = creatureTypes.Select(c => c.SpawnSuitabilityFunction(c, randomSpawnPoint.Value));
					int randomWeightedItem = GetRandomWeightedItem(weights);
					// -1 means the draw fell past every weight. That happens whenever the weights
					// sum to less than 1, and always when there are no candidates.
					if (randomWeightedItem >= 0)
					{
						CreatureType creatureType = creatureTypes.ElementAt(randomWeightedItem);
						// The returned count is ignored here. The caps are checked only before the
						// spawn, so a group can push the counts past them.
						creatureType.SpawnFunction(creatureType, randomSpawnPoint.Value);
					}
				}
			}
		}

		/// <summary>
		/// Spawns creatures into one chunk until maxAttempts runs out or either the global count or
		/// the local count reaches its cap. Constant (night) spawns use caps 18 global, 4 local
		/// within 42 cells; ordinary spawns use 24 global, 3 local within 16 cells.
		/// </summary>
		private void SpawnChunkCreatures(SpawnChunk chunk, int maxAttempts, bool constantSpawn)
		{
			// Each cap comes from the constant or ordinary set, chosen by the flag. The counts
			// below also only include creatures with the same flag, so the two populations never
			// use up each other's budget.
			int totalLimit = constantSpawn ? m_totalLimitConstant : m_totalLimit;
			int areaLimit = constantSpawn ? m_areaLimitConstant : m_areaLimit;
			float areaRadius = constantSpawn ? m_areaRadiusConstant : m_areaRadius;
			int totalCount = CountCreatures(constantSpawn);
			// Chunk points are in chunk units with 16 cells per chunk. Example: chunk (2,3) with
			// the ordinary radius of 16 gives c1 = (16,32) and c2 = (64,80), a 48-cell square
			// centred on the chunk.
			Vector2 c1 = new Vector2(chunk.Point.X * 16, chunk.Point.Y * 16) - new Vector2(areaRadius);
			Vector2 c2 = new Vector2((chunk.Point.X + 1) * 16, (chunk.Point.Y + 1) * 16) + new Vector2(areaRadius);
			int areaCount = CountCreaturesInArea(c1, c2, constantSpawn);
			// The caps are checked only before each attempt. If areaCount is 2 under a cap of 3
			// and a group of 3 spawns, areaCount becomes 5 and the loop stops.
			for (int index = 0; index < maxAttempts && totalCount < totalLimit && areaCount < areaLimit; ++index)
			{
				SpawnLocationType randomSpawnLocationType = GetRandomSpawnLocationType();
				// Null after five failed column picks. That attempt is then lost, but the loop
				// still counts it toward maxAttempts.
				Point3? chunkSpawnPoint = GetRandomChunkSpawnPoint(chunk, randomSpawnLocationType);
				if (chunkSpawnPoint.HasValue)
				{
					// Filters on ConstantSpawn only. RandomSpawn is not checked, so entries used
					// by the periodic spawn also compete in the ordinary chunk pass.
					IEnumerable<CreatureType> creatureTypes = m_creatureTypes.Where(c => c.SpawnLocationType == randomSpawnLocationType && c.ConstantSpawn == constantSpawn);
					IEnumerable<float> weights = creatureTypes.Select(c => c.SpawnSuitabilityFunction(c, chunkSpawnPoint.Value));
					int randomWeightedItem = GetRandomWeightedItem(weights);
					if (randomWeightedItem >= 0)
					{
						CreatureType creatureType = creatureTypes.ElementAt(randomWeightedItem);
						// The counts grow only by the entities actually created. A spawn function
						// returning 0 leaves them unchanged, and the loop continues until it runs
						// out of attempts.
						int spawnedCount = creatureType.SpawnFunction(creatureType, chunkSpawnPoint.Value);
						totalCount += spawnedCount;
						areaCount += spawnedCount;
					}
				}
			}
		}

		/// <summary>
		/// Places up to count entities of one template near point and returns the ones created.
		/// With count 0 or less the loop never runs and the list is empty.
		/// </summary>
		private List<Entity> SpawnCreatures(CreatureType creatureType, string templateName, Point3 point, int count)
		{
			List<Entity> spawnedCreatures = new List<Entity>();
			// At most 50 tries for the whole group. If placement keeps failing, the returned list
			// holds fewer than count entities and callers use its Count.
			for (int j = 0; count > 0 && j < 50; ++j)
			{
				Point3 spawnPoint = point;
				// The first try uses the given point unchanged. Later tries scatter by -8 to 8 on
				// X and Z and -4 to 8 on Y, and ProcessSpawnPoint then searches up and down from
				// there.
				if (j > 0)
				{
					spawnPoint.X += this.m_random.Int(-8, 8);
					spawnPoint.Y += this.m_random.Int(-4, 8);
					spawnPoint.Z += this.m_random.Int(-8, 8);
				}
				Point3? processedPoint = ProcessSpawnPoint(spawnPoint, creatureType.SpawnLocationType);
				// Suitability is checked again at the cell actually found, which may differ in
				// climate, floor or light from the cell that won the draw. A cell weighing 0 uses
				// up a try.
				if (processedPoint.HasValue && creatureType.SpawnSuitabilityFunction(creatureType, processedPoint.Value) > 0f)
				{
					// Centers the creature within the cell with slight jitter and lifts it 0.1
					// into the tested cell, so it starts just above the ground.
					Vector3 position = new Vector3(processedPoint.Value.X + m_random.Float(0.4f, 0.6f), processedPoint.Value.Y + 0.1f, processedPoint.Value.Z + m_random.Float(0.4f, 0.6f));
					Entity entity = SpawnCreature(templateName, position, creatureType.ConstantSpawn);
					if (entity != null)
					{
						spawnedCreatures.Add(entity);
						// Count drops only when an entity was really created. A null from
						// SpawnCreature uses up a try without reducing what is still needed.
						--count;
					}
				}
			}
			return spawnedCreatures;
		}

		/// <summary>
		/// Creates the entity from the named database template, gives it position, yaw and the
		/// constant flag, then adds it to the project. It returns null instead of throwing.
		/// </summary>
		private Entity SpawnCreature(string templateName, Vector3 position, bool constantSpawn)
		{
			try
			{
				Entity entity = DatabaseManager.CreateEntity(Project, templateName, true);
				// FindComponent with true requires the component. A template without a body or
				// creature component throws, and the catch below turns that into a logged null.
				entity.FindComponent<ComponentBody>(true).Position = position;
				// A random rotation about the vertical axis, between 0 and 6.28318548 radians, so
				// spawned creatures face in varied directions.
				entity.FindComponent<ComponentBody>(true).Rotation = Quaternion.CreateFromAxisAngle(Vector3.UnitY, this.m_random.Float(0.0f, 6.28318548f));
				// Stamping the flag here puts the creature into the right bucket for
				// CountCreatures and CountCreaturesInArea, which compare this field.
				entity.FindComponent<ComponentCreature>(true).ConstantSpawn = constantSpawn;
				// The entity is added only after its components are set up, so it enters the
				// project already positioned.
				Project.AddEntity(entity);
				return entity;
			}
			catch (Exception ex)
			{
				// Only the template name and the exception message are logged. Because the result
				// is null, SpawnCreatures moves on to its next try.
				Log.Error("Unable to spawn creature with template \"" + templateName + "\". Reason: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Up to five random columns inside the chunk. Each one is handed to ProcessSpawnPoint, and
		/// the first valid cell is returned.
		/// </summary>
		private Point3? GetRandomChunkSpawnPoint(SpawnChunk chunk, SpawnLocationType spawnLocationType)
		{
			for (int index = 0; index < 5; ++index)
			{
				// chunk.Point.X and chunk.Point.Y map to world X and Z. Example: chunk (2,3) with
				// draws 5 and 9 gives X = 37 and Z = 57.
				int X = 16 * chunk.Point.X + m_random.Int(0, 15);
				// The starting height is drawn between 10 and 246. ProcessSpawnPoint then searches
				// up to 29 cells above and below it.
				int Y = m_random.Int(10, 246);
				int Z = 16 * chunk.Point.Y + m_random.Int(0, 15);
				Point3? spawnPoint = ProcessSpawnPoint(new Point3(X, Y, Z), spawnLocationType);
				if (spawnPoint.HasValue)
					return spawnPoint;
			}
			return null;
		}

		private Point3? GetRandomSpawnPoint(Camera camera, SpawnLocationType spawnLocationType)
		{
			for (int index = 0; index < 10; ++index)
			{
				// Each horizontal axis is offset by 20 to 40 cells with a random sign, so the
				// point is never within 20 cells of the camera on both axes together. Example:
				// camera cell X 100, sign -1, draw 25 gives x = 75.
				int x = Terrain.ToCell(camera.ViewPosition.X) + m_random.Sign() * m_random.Int(20, 40);
				// Height varies by up to 30 around the camera and is clamped to 2 through 254.
				int y = MathUtils.Clamp(Terrain.ToCell(camera.ViewPosition.Y) + m_random.Int(-30, 30), 2, 254);
				int z = Terrain.ToCell(camera.ViewPosition.Z) + m_random.Sign() * m_random.Int(20, 40);
				Point3? spawnPoint = ProcessSpawnPoint(new Point3(x, y, z), spawnLocationType);
				if (spawnPoint.HasValue)
					return spawnPoint;
			}
			return null;
		}

		/// <summary>
		/// Finds the nearest valid cell in the column of spawnPoint. The search starts at the
		/// clamped height and goes outward, checking the cell above before the one below at each
		/// distance.
		/// </summary>
		private Point3? ProcessSpawnPoint(Point3 spawnPoint, SpawnLocationType spawnLocationType)
		{
			int x = spawnPoint.X;
			int y = MathUtils.Clamp(spawnPoint.Y, 1, 254);
			int z = spawnPoint.Z;
			TerrainChunk chunkAtCell = this.m_subsystemTerrain.Terrain.GetChunkAtCell(x, z);
			// Columns without a chunk, or whose chunk state is not past InvalidPropagatedLight,
			// are refused outright and return null.
			if (chunkAtCell != null && chunkAtCell.State > TerrainChunkState.InvalidPropagatedLight)
			{
				// Example: y = 100 tests 100, 100, 101, 99, 102, 98 and so on up to 129 and 71. At
				// equal distance the upper cell wins, and index 0 tests the same cell twice.
				for (int index = 0; index < 30; ++index)
				{
					Point3 upperPoint = new Point3(x, y + index, z);
					if (TestSpawnPoint(upperPoint, spawnLocationType))
						return upperPoint;
					Point3 lowerPoint = new Point3(x, y - index, z);
					if (TestSpawnPoint(lowerPoint, spawnLocationType))
						return lowerPoint;
				}
			}
			return null;
		}

		/// <summary>
		/// Decides whether a creature fits at the cell for one location kind. Surface and cave
		/// points need a floor, an empty body cell and an empty head cell, and differ only in the
		/// light test; water points need water with air above.
		/// </summary>
		private bool TestSpawnPoint(Point3 spawnPoint, SpawnLocationType spawnLocationType)
		{
			int x = spawnPoint.X;
			int y = spawnPoint.Y;
			int z = spawnPoint.Z;
			// Heights 4 to 252 only. The reads below reach y - 1 and y + 2, which then stay within
			// 3 to 254.
			if (y <= 3 || y >= 253)
				return false;
			switch (spawnLocationType)
			{
				case SpawnLocationType.Surface:
				{
					int light = this.m_subsystemTerrain.Terrain.GetCellLightFast(x, y, z);
					// Surface cells must be nearly as bright as the sky. Example: sky light value
					// 15 and cell light 12 give 3 and pass; cell light 11 fails.
					if (this.m_subsystemSky.SkyLightValue - light > 3)
						return false;
					Block floorBlock = BlocksManager.Blocks[this.m_subsystemTerrain.Terrain.GetCellContentsFast(x, y - 1, z)];
					Block bodyBlock = BlocksManager.Blocks[this.m_subsystemTerrain.Terrain.GetCellContentsFast(x, y, z)];
					Block headBlock = BlocksManager.Blocks[this.m_subsystemTerrain.Terrain.GetCellContentsFast(x, y + 1, z)];
					// The floor must be collidable or water. The body and head cells must be
					// neither collidable nor water, so the creature stands in air on ground or on
					// a water surface.
					return (floorBlock.IsCollidable || floorBlock is WaterBlock) && (!bodyBlock.IsCollidable && !(bodyBlock is WaterBlock) && !headBlock.IsCollidable) && !(headBlock is WaterBlock);
				}
				case SpawnLocationType.Cave:
				{
					int light = this.m_subsystemTerrain.Terrain.GetCellLightFast(x, y, z);
					// The reverse of the surface test: the cell must be at least 5 darker than the
					// sky value. Example: sky 15 with cell light 10 passes, while cell light 11
					// fails.
					if (this.m_subsystemSky.SkyLightValue - light < 5)
						return false;
					Block floorBlock = BlocksManager.Blocks[this.m_subsystemTerrain.Terrain.GetCellContentsFast(x, y - 1, z)];
					Block bodyBlock = BlocksManager.Blocks[this.m_subsystemTerrain.Terrain.GetCellContentsFast(x, y, z)];
					Block headBlock = BlocksManager.Blocks[this.m_subsystemTerrain.Terrain.GetCellContentsFast(x, y + 1, z)];
					return (floorBlock.IsCollidable || floorBlock is WaterBlock) && (!bodyBlock.IsCollidable && !(bodyBlock is WaterBlock) && !headBlock.IsCollidable) && !(headBlock is WaterBlock);
				}
				case SpawnLocationType.Water:
				{
					Block cellBlock = BlocksManager.Blocks[this.m_subsystemTerrain.Terrain.GetCellContentsFast(x, y, z)];
					Block aboveBlock = BlocksManager.Blocks[this.m_subsystemTerrain.Terrain.GetCellContentsFast(x, y + 1, z)];
					Block secondAboveBlock = BlocksManager.Blocks[this.m_subsystemTerrain.Terrain.GetCellContentsFast(x, y + 2, z)];
					// The cell itself must be water, and the two cells above must not be
					// collidable.
					return cellBlock is WaterBlock && !aboveBlock.IsCollidable && !secondAboveBlock.IsCollidable;
				}
				default:
					// Reached only for a SpawnLocationType value not handled above. Because
					// m_spawnLocations holds every enum value, a new kind makes spawning throw
					// here until it is handled.
					throw new InvalidOperationException("Unknown spawn location type.");
			}
		}

		/// <summary>
		/// Walks every body in SubsystemBodies and counts those whose creature component has the
		/// given flag. Bodies without a creature component are ignored.
		/// </summary>
		private int CountCreatures(bool constantSpawn)
		{
			int count = 0;
			foreach (ComponentBody body in this.m_subsystemBodies.Bodies)
			{
				ComponentCreature componentCreature = body.Entity.FindComponent<ComponentCreature>();
				if (componentCreature != null && componentCreature.ConstantSpawn == constantSpawn)
					++count;
			}
			return count;
		}

		/// <summary>
		/// Counts creatures with the given flag inside the axis-aligned box c1 to c2 on X and Z,
		/// where the vectors' Y components hold Z. Both live bodies and the spawn data entries
		/// stored in each spawn chunk overlapping the box are counted.
		/// </summary>
		private int CountCreaturesInArea(Vector2 c1, Vector2 c2, bool constantSpawn)
		{
			int count = 0;
			this.m_componentBodies.Clear();
			// The explicit bounds test below keeps only bodies whose own X and Z lie inside the
			// box, whatever FindBodiesInArea returns.
			this.m_subsystemBodies.FindBodiesInArea(c1, c2, this.m_componentBodies);
			for (int index = 0; index < this.m_componentBodies.Count; ++index)
			{
				ComponentBody componentBody = this.m_componentBodies.Array[index];
				ComponentCreature componentCreature = componentBody.Entity.FindComponent<ComponentCreature>();
				if (componentCreature != null && componentCreature.ConstantSpawn == constantSpawn)
				{
					Vector3 position = componentBody.Position;
					if (position.X >= c1.X && position.X <= c2.X && position.Z >= c1.Y && position.Z <= c2.Y)
						++count;
				}
			}
			// Converts the box corners to chunk coordinates so the nested loops visit every chunk
			// the box touches, edges included.
			Point2 chunk1 = Terrain.ToChunk(c1);
			Point2 chunk2 = Terrain.ToChunk(c2);
			for (int x = chunk1.X; x <= chunk2.X; ++x)
			{
				for (int y = chunk1.Y; y <= chunk2.Y; ++y)
				{
					// Chunks without a spawn chunk return null and are skipped.
					SpawnChunk spawnChunk = this.m_subsystemSpawn.GetSpawnChunk(new Point2(x, y));
					if (spawnChunk != null)
					{
						foreach (SpawnEntityData spawnEntityData in spawnChunk.SpawnsData)
						{
							// Stored entries are filtered by the same constant flag and box as the
							// bodies, so they count against the same cap.
							if (spawnEntityData.ConstantSpawn == constantSpawn)
							{
								Vector3 position = spawnEntityData.Position;
								if (position.X >= c1.X && position.X <= c2.X && position.Z >= c1.Y && position.Z <= c2.Y)
									++count;
							}
						}
					}
				}
			}
			return count;
		}

		/// <summary>
		/// Picks an index with probability proportional to its weight, but the total is raised to
		/// at least 1. Example: weights 0.075 and 0.05 sum to 0.125, the total becomes 1, and the
		/// draw returns 0 below 0.075, 1 below 0.125, and -1 otherwise (87.5%).
		/// </summary>
		private int GetRandomWeightedItem(IEnumerable<float> items)
		{
			// Sum enumerates items once and the loop below enumerates it again. With the lazy
			// Select used by callers, each suitability function runs twice per pick. Those
			// functions read only terrain and sky, so both passes see the same weights.
			float total = MathUtils.Max(items.Sum(), 1f);
			float draw = m_random.Float(0.0f, total);
			int index = 0;
			foreach (float weight in items)
			{
				// The draw is reduced by each weight in turn. The first weight larger than what
				// remains wins, and a weight of 0 can never win.
				if (draw < weight)
					return index;
				draw -= weight;
				++index;
			}
			// Reached when there are no items or when the weights sum to less than 1 and the draw
			// falls past them. Callers treat it as no spawn.
			return -1;
		}

		private SpawnLocationType GetRandomSpawnLocationType()
		{
			// The upper bound is Length - 1, matching how the shuffle lambdas in Update use
			// m_random.Int as an inclusive range, so the last location kind can be drawn.
			return m_spawnLocations[this.m_random.Int(0, m_spawnLocations.Length - 1)];
		}

		/// <summary>
		/// One row of the spawn table. SpawnChunkCreatures and SpawnRandomCreature filter rows by
		/// location kind and flags, call SpawnSuitabilityFunction for weights, and call
		/// SpawnFunction for the winning row.
		/// </summary>
		private class CreatureType
		{
			public string Name;

			/// <summary>
			/// Callers match this against the drawn location kind. It is also passed to
			/// ProcessSpawnPoint by SpawnCreatures, so a row's creatures are only placed at cells
			/// valid for its kind.
			/// </summary>
			public SpawnLocationType SpawnLocationType;

			/// <summary>
			/// Marks rows that SpawnRandomCreature may choose. The chunk passes do not check this
			/// flag.
			/// </summary>
			public bool RandomSpawn;

			/// <summary>
			/// Decides whether the row belongs to the constant pass or the ordinary pass. It is
			/// also copied onto every created creature, which puts the creature into the matching
			/// cap.
			/// </summary>
			public bool ConstantSpawn;

			/// <summary>
			/// Returns a weight for a cell, where 0 excludes the row. The value is used both for
			/// the weighted draw and for accepting each placement cell in SpawnCreatures.
			/// </summary>
			public Func<CreatureType, Point3, float> SpawnSuitabilityFunction;

			/// <summary>
			/// Must return the number of entities actually created. SpawnChunkCreatures adds this
			/// number to its global and area counts.
			/// </summary>
			public Func<CreatureType, Point3, int> SpawnFunction;

			public CreatureType(string name, SpawnLocationType spawnLocationType, bool randomSpawn, bool constantSpawn)
			{
				Name = name;
				this.SpawnLocationType = spawnLocationType;
				RandomSpawn = randomSpawn;
				ConstantSpawn = constantSpawn;
			}

			public override string ToString()
			{
				// Name is also passed to the constructor by every table entry, so this is what a
				// row shows as text.
				return Name;
			}
		}
	}
}
