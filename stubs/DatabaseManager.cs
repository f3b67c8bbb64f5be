// Plain stand-in for the host game's entity template database, not part of the mod: the creature templates that the
// subsystem names, the game's and the mod's, by name only.
using System;
using System.Collections.Generic;
using GameEntitySystem;

namespace Game
{
	public static class DatabaseManager
	{
		public static List<string> EntityTemplateNames = new List<string>
		{
			"Perro", "Perro2", "Perro3", "BigLion", "Gatell", "PNieto", "Chapulin_Colorado", "El_brayan", "El_Santos", "Soldado",
			"SoldadoGN", "Poli", "Narco", "Capo", "Chapo", "El_Chavo", "Chilindrina", "Bruja71", "DFlorinda", "Don_Ramon",
			"Mergas", "Jirafales", "SBarriga", "Quico", "Duck", "Raven", "Seagull", "Wildboar", "Bull_Brown", "Cow_Brown",
			"Bull_Black", "Cow_Black", "Bull_White", "Wolf_Gray", "Wolf_Coyote", "Bear_Brown", "Bear_Black", "Bear_Polar",
			"Horse_Black", "Horse_Bay", "Horse_Chestnut", "Horse_Palomino", "Horse_White", "Camel", "Donkey", "Giraffe", "Rhino",
			"Tiger", "Tiger_White", "Lion", "Jaguar", "Leopard", "Zebra", "Gnu", "Reindeer", "Moose", "Bison", "Ostrich",
			"Cassowary", "Hyena", "Shark_Bull", "Shark_Tiger", "Shark_GreatWhite", "Barracuda", "Bass_Sea", "Bass_Freshwater",
			"Ray_Brown", "Ray_Yellow", "Piranha", "Orca", "Beluga"
		};

		/// <summary>
		/// An entity of the named template with a body and a creature component.
		/// </summary>
		public static Entity CreateEntity(Project project, string templateName, bool throwIfNotFound)
		{
			if (!EntityTemplateNames.Contains(templateName))
			{
				if (throwIfNotFound)
				{
					throw new InvalidOperationException("Required entity template \"" + templateName + "\" not found.");
				}
				return null;
			}
			return new Entity(templateName, new ComponentBody(), new ComponentCreature());
		}
	}
}
