// Stand-in for 2D Toolkit (tk2d): sprites keep their sprite name and colour, text meshes show their
// text after Commit(), clipped sprites keep their clip rect, animators play placeholder clips for
// their length and raise their events, and UI items send their message to their target when
// clicked. Nothing is drawn.
using System;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;
	public bool SetSprite(string spriteName) { this.spriteName = spriteName; return true; }
}

public class tk2dSprite : tk2dBaseSprite { }
public class tk2dSlicedSprite : tk2dBaseSprite { }
public class tk2dClippedSprite : tk2dBaseSprite
{
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}

// Setting the text queues a commit at the end of the frame, as tk2d's update manager does.
public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] string data = "";
	[SerializeField] bool dirty;
	public string shown = "";
	public Color color = Color.white;
	public string text { get { return data; } set { data = value; dirty = true; } }
	public void Commit() { shown = data; dirty = false; }
	void LateUpdate() { if (dirty) Commit(); }
}

// Placeholder clip data: a name, a length, and the frames at which it raises its event.
[Serializable]
public class tk2dSpriteAnimationClip
{
	public string name;
	public float length = 1f;
	public int[] eventFrames = new int[0];
	public bool loop;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
	public string defaultClip;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;
	[NonSerialized] public tk2dSpriteAnimationClip CurrentClip;
	float elapsed;
	bool raised;

	void Start()
	{
		if (CurrentClip == null && !string.IsNullOrEmpty(defaultClip)) Play(defaultClip);
	}

	public void Play(string name)
	{
		CurrentClip = Array.Find(clips, c => c.name == name) ?? new tk2dSpriteAnimationClip { name = name };
		elapsed = 0f;
		raised = false;
	}

	void Update()
	{
		if (CurrentClip == null) return;
		var clip = CurrentClip;
		elapsed += Time.deltaTime;
		if (!raised && clip.eventFrames.Length > 0 && elapsed >= clip.length / 2)
		{
			raised = true;
			foreach (var f in clip.eventFrames) AnimationEventTriggered?.Invoke(this, clip, f);
		}
		if (elapsed < clip.length) return;
		if (clip.loop) { elapsed = 0f; raised = false; }
		else CurrentClip = null;
		AnimationCompleted?.Invoke(this, clip);
	}
}

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName = "";

	// A button whose 3D BoxCollider is disabled, or whose object is inactive, can't be clicked.
	public bool CanClick
	{
		get
		{
			var box = GetComponent<BoxCollider>();
			return gameObject.activeInHierarchy && (box == null || box.enabled);
		}
	}

	public bool Click()
	{
		if (!CanClick || sendMessageTarget == null) return false;
		Engine.Send(sendMessageTarget, SendMessageOnClickMethodName, this);
		return true;
	}
}

// A change of Value sends the scroll message to its target.
public class tk2dUIScrollbar : MonoBehaviour
{
	[SerializeField] float value;
	public GameObject SendMessageTarget;
	public string SendMessageOnScrollMethodName = "";
	public float Value
	{
		get { return value; }
		set
		{
			float v = Mathf.Clamp(value, 0f, 1f);
			if (v == this.value) return;
			this.value = v;
			if (SendMessageTarget != null) Engine.Send(SendMessageTarget, SendMessageOnScrollMethodName, this);
		}
	}
}

public class tk2dCamera : MonoBehaviour
{
	public float ZoomFactor = 1f;
}
