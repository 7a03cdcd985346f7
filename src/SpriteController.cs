/*
 * Shows sprite[num] on this object's SpriteRenderer; num must be an index into the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteController : MonoBehaviour
{
    public List<Sprite> sprite;

    // sprite[num] を表示
    public void ChangeNum(int num)
    {
        GetComponent<SpriteRenderer>().sprite = sprite[num];
    }
}
