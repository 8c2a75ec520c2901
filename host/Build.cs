// What Unity's scene and prefab files would hold: helpers the scene and prefab builders use to
// make objects, components, buttons and the inspector's wiring.
using System;
using System.Reflection;
using Spine.Unity;
using UnityEngine;

static class Build
{
	public static GameObject Obj(string name, Transform parent = null, string tag = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent;
		g.transform.localPosition = Vector3.zero;
		if (tag != null) g.tag = tag;
		return g;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	// A tk2d button: a 3D BoxCollider to click and a tk2dUIItem that sends its message.
	public static tk2dUIItem Button(string name, Transform parent, GameObject target, string method)
	{
		var g = Obj(name, parent);
		g.AddComponent<BoxCollider>();
		g.AddComponent<tk2dSprite>();
		var item = g.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target;
		item.SendMessageOnClickMethodName = method;
		return item;
	}

	public static T Button<T>(string name, Transform parent, GameObject target, string method) where T : Component
	{
		return Button(name, parent, target, method).gameObject.AddComponent<T>();
	}

	// A clickable icon: a button on itself that sends its own message to its script T.
	public static void Icon<T>(GameObject g, string method) where T : MonoBehaviour
	{
		g.AddComponent<BoxCollider>();
		g.AddComponent<tk2dSprite>();
		var item = g.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = g;
		item.SendMessageOnClickMethodName = method;
		Fill(g.AddComponent<T>());
	}

	// Fills the fields the game only draws through, left empty by the builder, with blank children
	// named after the field: tk2d sprites and texts, skeletons, colliders, audio, plain objects.
	public static T Fill<T>(T m) where T : Component
	{
		foreach (var f in m.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(m) is UnityEngine.Object o && o) continue;
			var t = f.FieldType;
			object v = null;
			if (t == typeof(GameObject)) v = Obj(f.Name, m.transform);
			else if (t == typeof(Transform)) v = Obj(f.Name, m.transform).transform;
			else if (t == typeof(AudioClip)) v = new AudioClip { name = f.Name };
			else if (t == typeof(tk2dTextMesh) || typeof(tk2dBaseSprite).IsAssignableFrom(t) || t == typeof(SkeletonAnimation)
				|| t == typeof(BoxCollider) || t == typeof(AudioSource) || t == typeof(tk2dSpriteAnimator))
				v = Obj(f.Name, m.transform).AddComponent(t);
			if (v != null) f.SetValue(m, v);
		}
		return m;
	}

	// A prefab held by an inspector field: built once, kept out of the scene.
	public static GameObject Asset(string name, Action<GameObject> make)
	{
		return (GameObject)Engine.BuildAsset(() => { var g = Obj(name); make(g); return g; });
	}

	// Placeholder skeleton data: skins 0..skins-1, each with an attachment in slots 0-30, and the
	// animations the code waits on, given as "name:length:event@time,event@time".
	public static SkeletonDataAsset Skeleton(int skins, params string[] animations)
	{
		var asset = new SkeletonDataAsset();
		for (int k = 0; k < skins; k++)
		{
			var skin = new Spine.Skin("skin" + k);
			for (int slot = 0; slot <= 30; slot++) skin.AddAttachment(slot, "a" + slot, new Spine.Attachment(skin.Name + "/" + slot));
			asset.data.Skins.Add(skin);
		}
		foreach (var a in animations)
		{
			var p = a.Split(':');
			var events = p.Length > 2 ? p[2].Split(',') : new string[0];
			asset.data.Animations.Add(new Spine.AnimationData
			{
				Name = p[0],
				Duration = float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture),
				Events = Array.ConvertAll(events, e => new System.Collections.Generic.KeyValuePair<float, string>(
					float.Parse(e.Split('@')[1], System.Globalization.CultureInfo.InvariantCulture), e.Split('@')[0]))
			});
		}
		return asset;
	}

	public static T[] Many<T>(int n, Func<int, T> make)
	{
		var a = new T[n];
		for (int i = 0; i < n; i++) a[i] = make(i);
		return a;
	}
}
