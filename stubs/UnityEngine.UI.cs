// Stand-in for Unity's UI module (namespace UnityEngine.UI): the graphics, texts and controls that
// the game's menus use, kept as state. CrossFadeAlpha really moves the alpha over the given time
// (scaled, or unscaled when asked), read back as in Unity through canvasRenderer.GetAlpha().
using UnityStandIn;

namespace UnityEngine
{
	public sealed class CanvasRenderer
	{
		readonly UI.Graphic graphic;
		internal CanvasRenderer(UI.Graphic graphic) { this.graphic = graphic; }
		public float GetAlpha() { return graphic.alpha; }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		internal float alpha = 1f, fadeFrom, fadeTo, fadeDuration, fadeElapsed;
		internal bool fadeUnscaled;

		public CanvasRenderer canvasRenderer { get { return new CanvasRenderer(this); } }

		// An inactive graphic takes the target alpha at once, as Unity's tween does.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			Host.fades.Remove(this);
			if (duration <= 0f || !gameObject.activeInHierarchy)
			{
				this.alpha = alpha;
				return;
			}
			fadeFrom = this.alpha;
			fadeTo = alpha;
			fadeDuration = duration;
			fadeElapsed = 0f;
			fadeUnscaled = ignoreTimeScale;
			Host.fades.Add(this);
		}

		internal bool StepFade(float scaledDelta, float unscaledDelta)
		{
			fadeElapsed += fadeUnscaled ? unscaledDelta : scaledDelta;
			alpha = Mathf.Lerp(fadeFrom, fadeTo, fadeElapsed / fadeDuration);
			return fadeElapsed >= fadeDuration;
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Selectable : Behaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable { }

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}

	public class Scrollbar : Selectable
	{
		public float value { get; set; }
	}
}
