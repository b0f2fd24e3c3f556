using UnityEngine;

/// <summary>
/// A row of UITableEx: where it sits, how tall it is, and its transform.
/// </summary>
public class ChildData
{
    public float posY;
    public int height;
    public Transform ch;
}
