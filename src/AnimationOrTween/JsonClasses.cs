/*
 * Declares small shared types: direction and enable/disable condition enums for animation or tween
 * playback, and for LitJson a condition enum, exporter and importer delegates, a member metadata
 * struct and a wrapper factory delegate.
 */
using System;
using System.Reflection;
namespace AnimationOrTween
{
	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are -1 and +1, so the sign carries the direction; DisableCondition
		/// below uses the same signs.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
namespace LitJson
{
	internal enum Condition
	{
		InArray = 0,
		InObject = 1,
		NotAProperty = 2,
		Property = 3,
		Value = 4,
	}
}
namespace LitJson
{
	internal delegate void ExporterFunc(object obj, JsonWriter writer);
}
namespace LitJson
{
	public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
}
namespace LitJson
{
	internal delegate object ImporterFunc(object input);
}
namespace LitJson
{
	public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
}
namespace LitJson
{
	internal struct PropertyMetadata
	{
		public MemberInfo Info;
		public bool IsField;
		public Type Type;
	}
}
namespace LitJson
{
	public delegate IJsonWrapper WrapperFactory();
}
