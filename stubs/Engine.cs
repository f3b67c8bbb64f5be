// Plain stand-in for the host game's Engine assembly, not part of the mod: only what the subsystem and the host's part call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Engine
{
	public class Random
	{
		private System.Random m_random = new System.Random();

		/// <summary>
		/// A whole number from min to max, both included.
		/// </summary>
		public int Int(int min, int max)
		{
			return m_random.Next(min, max + 1);
		}

		public float Float(float min, float max)
		{
			return min + (float)m_random.NextDouble() * (max - min);
		}

		public int Sign()
		{
			return m_random.Next(2) == 0 ? -1 : 1;
		}
	}

	public struct Point2
	{
		public int X;

		public int Y;

		public Point2(int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	public struct Point3
	{
		public int X;

		public int Y;

		public int Z;

		public Point3(int x, int y, int z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}

	public struct Vector2
	{
		public float X;

		public float Y;

		public Vector2(float x, float y)
		{
			X = x;
			Y = y;
		}

		public Vector2(float v)
		{
			X = v;
			Y = v;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b)
		{
			return new Vector2(a.X + b.X, a.Y + b.Y);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b)
		{
			return new Vector2(a.X - b.X, a.Y - b.Y);
		}
	}

	public struct Vector3
	{
		public static readonly Vector3 UnitY = new Vector3(0f, 1f, 0f);

		public float X;

		public float Y;

		public float Z;

		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}

	public struct Quaternion
	{
		public float X;

		public float Y;

		public float Z;

		public float W;

		public static Quaternion CreateFromAxisAngle(Vector3 axis, float angle)
		{
			float sin = (float)Math.Sin(angle / 2f);
			return new Quaternion { X = axis.X * sin, Y = axis.Y * sin, Z = axis.Z * sin, W = (float)Math.Cos(angle / 2f) };
		}
	}

	public static class MathUtils
	{
		public static int Min(int a, int b)
		{
			return Math.Min(a, b);
		}

		public static float Max(float a, float b)
		{
			return Math.Max(a, b);
		}

		public static int Clamp(int x, int min, int max)
		{
			return Math.Max(min, Math.Min(x, max));
		}
	}

	public class DynamicArray<T>
	{
		public T[] Array = new T[4];

		public int Count;

		public void Add(T item)
		{
			if (Count == Array.Length)
			{
				System.Array.Resize(ref Array, Count * 2);
			}
			Array[Count++] = item;
		}

		public void Clear()
		{
			System.Array.Clear(Array, 0, Count);
			Count = 0;
		}
	}

	public static class CollectionUtils
	{
		/// <summary>
		/// Shuffles the list in place; random(max) must give an index below max.
		/// </summary>
		public static void RandomShuffle<T>(IList<T> list, Func<int, int> random)
		{
			for (int i = list.Count - 1; i > 0; --i)
			{
				int j = random(i + 1);
				T item = list[i];
				list[i] = list[j];
				list[j] = item;
			}
		}
	}

	public static class EnumUtils
	{
		public static IList GetEnumValues(Type type)
		{
			return Enum.GetValues(type);
		}
	}

	public static class Log
	{
		public static void Error(string message)
		{
			Console.Error.WriteLine("ERROR: " + message);
		}
	}
}
