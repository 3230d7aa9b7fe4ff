/*
 * Creates GameObjects, components and named assets with the values a scene or prefab would store.
 * Obj is the base that most builders call; Prefab takes its object from Host.Prefab instead, and
 * Text, Image, Button and Panel each add one component to a fresh Obj. Clips fills an object's
 * clip fields by reflection.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Small builders for the shapes the scenes repeat: what Unity's scene and prefab files would hold.
/// </summary>
public static class Make
{
    public static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f, bool active = true)
    {
        var go = new GameObject(name);
        // Parenting comes before localPosition, so x and y are offsets from the parent; z is
        // always 0.
        if (parent != null) go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0f);
        // Activation is set last; callers pass false for panels and effects that open later.
        go.SetActive(active);
        return go;
    }

    public static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject go = Host.Prefab(name);
        // The tag that Host.Prefab gives is always overwritten, with "Untagged" by default.
        go.tag = tag;
        return go;
    }

    public static Sprite Sprite(string name) { return new Sprite { name = name }; }

    public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    public static Text Text(string name, Transform parent, float x = 0f, float y = 0f)
    {
        return Obj(name, parent, x, y).AddComponent<Text>();
    }

    public static Image Image(string name, Transform parent, float x = 0f, float y = 0f)
    {
        return Obj(name, parent, x, y).AddComponent<Image>();
    }

    public static Button Button(string name, Transform parent, params UnityAction[] onClick)
    {
        Button button = Obj(name, parent).AddComponent<Button>();
        // Listeners are added in argument order; with no actions the button gets none.
        foreach (UnityAction call in onClick) button.onClick.AddListener(call);
        return button;
    }

    // A panel that an EasyTween opens and closes, closed at first.
    public static EasyTween Panel(string name, Transform parent, float duration = 0.3f)
    {
        // The panel starts inactive and its RectTransform is read from the same object; the
        // duration defaults to 0.3.
        EasyTween tween = Obj(name, parent, 0f, 0f, false).AddComponent<EasyTween>();
        tween.rectTransform = tween.GetComponent<RectTransform>();
        tween.animationDuration = duration;
        return tween;
    }

    public static Collider2D Box(GameObject go, float width, float height, bool trigger = true)
    {
        Collider2D box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        // Boxes are triggers unless false is passed, as the solid floor, field and portal do.
        box.isTrigger = trigger;
        return box;
    }

    public static Rigidbody2D Body(GameObject go, float gravityScale, float drag)
    {
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        body.gravityScale = gravityScale;
        body.drag = drag;
        return body;
    }

    // An animator whose one clip ends with an event.
    public static Animator Anim(GameObject go, float length, string endEvent = null, bool unscaled = false)
    {
        Animator animator = go.AddComponent<Animator>();
        animator.clipLength = length;
        animator.updateMode = unscaled ? AnimatorUpdateMode.UnscaledTime : AnimatorUpdateMode.Normal;
        // The event time equals the clip length, so it fires at the clip's end; a null event name
        // leaves the events unset.
        if (endEvent != null) animator.events = new[] { new AnimationEvent { time = length, functionName = endEvent } };
        return animator;
    }

    // A text that shows for its animation, then hides its parent (the pooled damage and gold texts).
    public static GameObject PooledText(string name, float length)
    {
        GameObject root = Prefab(name);
        GameObject text = Obj("Text", root.transform);
        text.AddComponent<Text>();
        Anim(text, length, "DisableGameObject");
        text.AddComponent<DamageText>();
        return root;
    }

    // Every clip field gets a named placeholder; arrays get count clips.
    public static void Clips(object owner, int count)
    {
        foreach (FieldInfo f in owner.GetType().GetFields())
        {
            // Replace removes every "Clip" in the field name: with count 2, an AudioClip[] field
            // "stageBGMClip" gets "stageBGM1" and "stageBGM2", and a plain AudioClip field
            // "hitClip" would get "hit".
            string clip = f.Name.Replace("Clip", "");
            if (f.FieldType == typeof(AudioClip)) f.SetValue(owner, Clip(clip));
            // Fields of any other type are left untouched.
            if (f.FieldType == typeof(AudioClip[])) f.SetValue(owner, Enumerable.Range(1, count).Select(i => Clip(clip + i)).ToArray());
        }
    }
}
