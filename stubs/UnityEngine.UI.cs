// Stand-in for Unity's UnityEngine.UI (Graphic, Image, Text, Button, GridLayoutGroup, ScrollRect) and the UI types of UnityEngine (Canvas, CanvasGroup, Sprite, Font, RectOffset): plain replacement written from the calls in src/.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    // Marks the root of a UI tree; UI rectangles under it are in screen pixels.
    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour { }

    // An image asset; the host makes them with new Sprite { name = ... }.
    public class Sprite : Object
    {
        public Sprite() { }
        // Size in pixels, what Image.SetNativeSize gives the image.
        public Rect rect { get; }
    }

    public class Font : Object
    {
        public Font() { }
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }
}

namespace UnityEngine.UI
{
    // Lives on a GameObject made with a RectTransform (new GameObject(name, typeof(RectTransform))).
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        // Whether a screen point falls inside this rectangle (world units are screen pixels under a Canvas).
        internal bool ScreenContains(Vector2 p)
        {
            RectTransform rt = rectTransform;
            if (rt == null) return false;
            Rect r = rt.rect;
            Vector3 a = rt.TransformPoint(new Vector3(r.xMin, r.yMin, 0));
            Vector3 b = rt.TransformPoint(new Vector3(r.xMax, r.yMax, 0));
            return p.x >= Mathf.Min(a.x, b.x) && p.x <= Mathf.Max(a.x, b.x)
                && p.y >= Mathf.Min(a.y, b.y) && p.y <= Mathf.Max(a.y, b.y);
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        // Sizes the rectangle to the sprite's pixel size.
        public void SetNativeSize()
        {
            if (sprite == null) return;
            rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
    }

    public class Button : UIBehaviour, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // A click on an active, enabled button runs its listeners.
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive()) onClick.Invoke();
        }
    }

    public class ScrollRect : UIBehaviour
    {
        // The rectangle that scrolls; a drag moves its anchoredPosition.
        public RectTransform content;
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding = new RectOffset();
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }

        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing = Vector2.zero;
        public Constraint constraint = Constraint.Flexible;
        public int constraintCount = 2;

        // Each frame, as Unity's layout pass: active children sized to a cell and placed row by row
        // from the top-left corner inside the padding.
        void LateUpdate()
        {
            RectTransform self = transform as RectTransform;
            if (self == null) return;
            var kids = new System.Collections.Generic.List<RectTransform>();
            for (int i = 0; i < transform.childCount; i++)
            {
                RectTransform c = transform.GetChild(i) as RectTransform;
                if (c != null && c.gameObject.activeSelf) kids.Add(c);
            }
            if (kids.Count == 0) return;
            Vector2 pitch = cellSize + spacing;
            Rect r = self.rect;
            int columns;
            if (constraint == Constraint.FixedColumnCount) columns = Mathf.Max(1, constraintCount);
            else if (constraint == Constraint.FixedRowCount) columns = Mathf.CeilToInt(kids.Count / (float)Mathf.Max(1, constraintCount));
            else columns = pitch.x > 0 ? Mathf.FloorToInt((r.width - padding.left - padding.right + spacing.x) / pitch.x) : kids.Count;
            columns = Mathf.Max(1, columns);
            for (int i = 0; i < kids.Count; i++)
            {
                RectTransform c = kids[i];
                c.sizeDelta = cellSize;
                float x = r.xMin + padding.left + (i % columns) * pitch.x + cellSize.x * c.pivot.x;
                float y = r.yMax - padding.top - (i / columns) * pitch.y - cellSize.y * (1 - c.pivot.y);
                c.anchoredPosition = new Vector2(x, y);
            }
        }
    }
}
