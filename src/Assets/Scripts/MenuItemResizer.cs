/*
 * Scales and lifts each menu item by how close it sits to the centre of a horizontally dragged
 * strip, and on mouse release springs the strip to the nearest whole slot.
 */
using UnityEngine;

public class MenuItemResizer : MonoBehaviour
{
    public Transform[] Elements;
    public float MaxPos = 183.5f;
    public float Step = 80f;
    private int elemLength;
    private Transform tr;
    // Use this for initialization
    void Start()
    {
        elemLength = Elements.Length;
        tr = transform;
        tr.localPosition = new Vector3(-2 * Step, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < elemLength; i++)
        {
            // c is 1 at the centre and falls to 0 at MaxPos; with the strip at -160 and Step 80,
            // item 2 gets c=1, giving scale .8 and y 0.
            float c = (1 - Mathf.Abs( tr.localPosition.x  + i * Step) / MaxPos);

            float newValue = Mathf.Lerp(.55f, .8f, c);
            float newY = Mathf.Lerp(13, 0, c);
            Elements[i].localScale = new Vector3(newValue, newValue, newValue);
            Elements[i].localPosition = new Vector3(Elements[i].localPosition.x, newY, 0);
            // Dividing by the scale keeps the clickable area at 80 units in the parent's space.
            Elements[i].GetComponent<BoxCollider>().size = new Vector3(80 / newValue, 80 / newValue, 0);
        }


        if (Input.GetMouseButtonUp(0))
        {
            // At x=-190, -2.375 rounds to -2, giving -160.
            float localX = Mathf.Clamp(Mathf.RoundToInt(tr.localPosition.x / Step), -elemLength + 3, -2)* Step;
            var spring = SpringPosition.Begin(this.gameObject, new Vector3(localX, 0, 0), 13f);
            spring.ignoreTimeScale = true;
            spring.worldSpace = false;
        }
    }
}
