/*
 * Marks an object as selected by painting it orange, and Undo puts back the colour it had before;
 * Paint works on a point's sprite, or else on a figure's line.
 */
using UnityEngine;

public class Select : MonoBehaviour
{
    private readonly Color selectedColor = new Color(1f, 0.5f, 0f);
    private Color keptColor;
    private bool selected;

    public void Do()
    {
        // A second Do keeps the first saved colour, so orange never overwrites it.
        if (!selected)
        {
            keptColor = Paint(selectedColor);
            selected = true;
        }
    }

    public void Undo()
    {
        Paint(keptColor);
        selected = false;
    }

    // Colours the point's sprite or the figure's line and returns the colour it had.
    private Color Paint(Color color)
    {
        var spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            var old = spriteRenderer.color;
            spriteRenderer.color = color;
            return old;
        }

        var lineRenderer = GetComponent<LineRenderer>();
        var kept = lineRenderer.startColor;
        lineRenderer.startColor = lineRenderer.endColor = color;
        return kept;
    }
}
