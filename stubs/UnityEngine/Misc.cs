// Stand-in for the Unity engine: Random, GUI/GUILayout, Graphics, attributes, font style; Standard Assets image effects.
using System;

namespace UnityEngine
{
	public sealed class Random
	{
		static System.Random sRandom = new System.Random();
		static int sSeed;
		public static int seed { get { return sSeed; } set { sSeed = value; sRandom = new System.Random(value); } }
		public static float value { get { return (float)sRandom.NextDouble(); } }
		public static float Range(float min, float max) { return min + (float)sRandom.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return max <= min ? min : sRandom.Next(min, max); }
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public sealed class GUILayoutOption { }
	// The GUI event being handled; OnGUI is not called here, so it stays a repaint.
	public enum EventType { Repaint, Layout }
	public sealed class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public class GUI
	{
		public static void Label(Rect position, string text) { }
		public static string TextArea(Rect position, string text) { return text; }
		public static bool Button(Rect position, string text) { return false; }
	}

	public class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
	}

	public sealed class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
	}

	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditModeAttribute : Attribute { }
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

// Standard Assets (Image Effects): the base of camera image effects, no drawing here.
[UnityEngine.RequireComponent(typeof(UnityEngine.Camera))]
public class ImageEffectBase : UnityEngine.MonoBehaviour
{
	public UnityEngine.Shader shader;
	UnityEngine.Material mMaterial;
	protected UnityEngine.Material material
	{
		get { if (mMaterial == null) mMaterial = new UnityEngine.Material(shader); return mMaterial; }
	}
	protected virtual void OnDisable() { if (mMaterial) DestroyImmediate(mMaterial); }
}

public class ImageEffects
{
	public static void BlitWithMaterial(UnityEngine.Material material, UnityEngine.Texture source, UnityEngine.RenderTexture destination)
	{
		UnityEngine.Graphics.Blit(source, destination, material);
	}
}
