// Replacement for prime31's UIToolkit, written from the game's calls: layers of blank sprites
// (the art is missing; each is a 48x48 placeholder) placed in percents of the screen, with
// buttons, toggles and sliders that the layer's Update drives from the mouse as the touch.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public struct UIEdgeOffsets
{
    public int top, left, bottom, right;
    public UIEdgeOffsets(int all) : this(all, all, all, all) { }
    public UIEdgeOffsets(int top, int left, int bottom, int right) { this.top = top; this.left = left; this.bottom = bottom; this.right = right; }
}

public enum UISliderLayout { Vertical, Horizontal }

public static class Easing
{
    public static class Sinusoidal
    {
        public static float easeOut(float t) => (float)Math.Sin(t * Math.PI / 2);
    }
}

public class UIAnimation
{
    internal float duration, elapsed;
    public bool autoreverse;
    public Action onComplete;
}

/// <summary>One layer of sprites; its Update takes the mouse as the touch.</summary>
public class UIToolkit : MonoBehaviour
{
    internal readonly List<UISprite> sprites = new List<UISprite>();
    UITouchableSprite pressed;

    /// <summary>The visible sprites in the order they were made.</summary>
    public IEnumerable<UISprite> Visible => sprites.Where(s => !s.hidden);

    public UIButton addButton(string filename, string highlightedFilename) => UIButton.create(this, filename, highlightedFilename, 0, 0);

    void Update()
    {
        Vector3 m = Input.mousePosition;
        float x = m.x, y = Screen.height - m.y;
        if (Input.GetMouseButtonDown(0))
        {
            var touched = Visible.OfType<UITouchableSprite>().FirstOrDefault(s => s.TouchRectContains(x, y));
            if (touched != null && !touched.disabled)
            {
                pressed = touched;
                touched.highlighted = true;
                touched.TouchDown(x);
            }
        }
        else if (Input.GetMouseButtonUp(0) && pressed != null)
        {
            UITouchableSprite s = pressed;
            pressed = null;
            s.highlighted = false;
            if (s.TouchRectContains(x, y) && !s.hidden && !s.disabled) s.TouchUpInside();
        }
        foreach (UISprite s in sprites.ToArray()) s.Animate(Time.deltaTime);
    }
}

public class UISprite
{
    public const float Size = 48;
    internal UIToolkit manager;
    internal UIAnimation animation;

    public string image { get; internal set; }
    public float x { get; private set; }
    public float y { get; private set; }
    public bool hidden;

    internal UISprite(UIToolkit manager, string image)
    {
        this.manager = manager;
        this.image = image;
        manager.sprites.Add(this);
    }

    public void positionFromTopLeft(float top, float left) { x = left * Screen.width; y = top * Screen.height; }
    public void positionFromBottomLeft(float bottom, float left) { x = left * Screen.width; y = Screen.height * (1 - bottom) - Size; }
    public void positionFromBottomRight(float bottom, float right) { x = Screen.width * (1 - right) - Size; y = Screen.height * (1 - bottom) - Size; }
    public void positionCenter() { x = (Screen.width - Size) / 2; y = (Screen.height - Size) / 2; }
    public void centerize() { x -= Size / 2; y -= Size / 2; }

    /// <summary>
    /// Only the duration is kept: from, to and the easing function are ignored, so nothing is
    /// scaled and the animation is just a timer that Animate ends with onComplete, unlike
    /// UIToolkit, which scales the sprite.
    /// </summary>
    public UIAnimation scaleFromTo(float duration, Vector3 from, Vector3 to, Func<float, float> ease) => animation = new UIAnimation { duration = duration };

    internal void Animate(float dt)
    {
        if (animation == null) return;
        animation.elapsed += dt;
        if (animation.elapsed < animation.duration * (animation.autoreverse ? 2 : 1)) return;
        UIAnimation done = animation;
        animation = null;
        done.onComplete?.Invoke();
    }
}

public abstract class UITouchableSprite : UISprite
{
    public bool disabled;
    public bool highlighted;
    public UIEdgeOffsets highlightedTouchOffsets;

    internal UITouchableSprite(UIToolkit manager, string image) : base(manager, image) { }

    internal bool TouchRectContains(float px, float py) =>
        px >= x - highlightedTouchOffsets.left && px <= x + Size + highlightedTouchOffsets.right
        && py >= y - highlightedTouchOffsets.top && py <= y + Size + highlightedTouchOffsets.bottom;

    internal virtual void TouchDown(float px) { }
    internal abstract void TouchUpInside();
}

public class UIButton : UITouchableSprite
{
    public event Action<UIButton> onTouchDown;
    public event Action<UIButton> onTouchUpInside;

    UIButton(UIToolkit manager, string image) : base(manager, image) { }

    /// <summary>
    /// The highlighted image and the xPos and yPos arguments are ignored, so a new button sits at
    /// 0,0 until a position call moves it, where UIToolkit places it at the given point.
    /// </summary>
    public static UIButton create(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos) => new UIButton(manager, filename);

    internal override void TouchDown(float px) => onTouchDown?.Invoke(this);
    internal override void TouchUpInside() => onTouchUpInside?.Invoke(this);
}

public class UIToggleButton : UITouchableSprite
{
    public bool selected;
    public event Action<UIToggleButton, bool> onToggle;

    UIToggleButton(UIToolkit manager, string image) : base(manager, image) { }

    /// <summary>
    /// The selected and highlighted images are ignored; the toggle keeps its first image whatever
    /// its state, where UIToolkit swaps to the selected one.
    /// </summary>
    public static UIToggleButton create(UIToolkit manager, string filename, string selectedFilename, string highlightedFilename, int xPos, int yPos) => new UIToggleButton(manager, filename);

    internal override void TouchUpInside()
    {
        selected = !selected;
        onToggle?.Invoke(this, selected);
    }
}

public class UISlider : UITouchableSprite
{
    public float value;
    public event Action<UISlider, float> onChange;

    UISlider(UIToolkit manager, string image) : base(manager, image) { }

    /// <summary>Shown by its track image; a touch sets the value from where it lands along the track.</summary>
    public static UISlider create(UIToolkit manager, string knobFilename, string trackFilename, int xPos, int yPos, UISliderLayout layout) => new UISlider(manager, trackFilename);

    internal override void TouchDown(float px)
    {
        value = Mathf.Clamp((px - x) / Size, 0, 1);
        onChange?.Invoke(this, value);
    }

    internal override void TouchUpInside() { }
}
