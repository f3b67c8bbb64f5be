// Plain stand-in for the host game's GameEntitySystem and TemplatesDatabase assemblies, not part of the mod.
using System;
using System.Collections.Generic;
using System.Linq;
using TemplatesDatabase;

namespace TemplatesDatabase
{
	public class ValuesDictionary : Dictionary<string, object>
	{
	}
}

namespace GameEntitySystem
{
	public class Subsystem
	{
		public Project Project { get; internal set; }

		public virtual void Load(ValuesDictionary valuesDictionary)
		{
		}

		public virtual void OnEntityAdded(Entity entity)
		{
		}

		public virtual void OnEntityRemoved(Entity entity)
		{
		}
	}

	/// <summary>
	/// A loaded world: it hands each subsystem the project, then loads them in order, and hands
	/// every entity added or removed to all of them.
	/// </summary>
	public class Project
	{
		private List<Subsystem> m_subsystems;

		/// <summary>
		/// Builds a project from subsystems that are already made; the host game's Project builds
		/// its subsystems from the world's project data instead.
		/// </summary>
		public Project(params Subsystem[] subsystems)
		{
			m_subsystems = new List<Subsystem>(subsystems);
			foreach (Subsystem subsystem in m_subsystems)
			{
				subsystem.Project = this;
			}
			foreach (Subsystem subsystem in m_subsystems)
			{
				// Each subsystem's Load gets a new, empty ValuesDictionary here, while in the host
				// game Load receives the values stored for that subsystem.
				subsystem.Load(new ValuesDictionary());
			}
		}

		public IEnumerable<Subsystem> Subsystems
		{
			get
			{
				return m_subsystems;
			}
		}

		public T FindSubsystem<T>(bool throwOnError) where T : class
		{
			T subsystem = m_subsystems.OfType<T>().FirstOrDefault();
			if (subsystem == null && throwOnError)
			{
				throw new InvalidOperationException("Subsystem " + typeof(T).Name + " not found.");
			}
			return subsystem;
		}

		public void AddEntity(Entity entity)
		{
			foreach (Subsystem subsystem in m_subsystems)
			{
				subsystem.OnEntityAdded(entity);
			}
		}

		public void RemoveEntity(Entity entity)
		{
			foreach (Subsystem subsystem in m_subsystems)
			{
				subsystem.OnEntityRemoved(entity);
			}
		}
	}

	public class Component
	{
		public Entity Entity { get; internal set; }
	}

	public class Entity
	{
		private List<Component> m_components;

		public Entity(string templateName, params Component[] components)
		{
			TemplateName = templateName;
			m_components = new List<Component>(components);
			foreach (Component component in m_components)
			{
				component.Entity = this;
			}
		}

		public string TemplateName { get; private set; }

		public T FindComponent<T>() where T : Component
		{
			return FindComponent<T>(false);
		}

		public T FindComponent<T>(bool throwOnError) where T : Component
		{
			T component = m_components.OfType<T>().FirstOrDefault();
			if (component == null && throwOnError)
			{
				throw new InvalidOperationException("Component " + typeof(T).Name + " not found in entity \"" + TemplateName + "\".");
			}
			return component;
		}

		public IEnumerable<T> FindComponents<T>() where T : Component
		{
			return m_components.OfType<T>();
		}
	}
}
