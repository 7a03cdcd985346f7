/*
 * Swaps sprites between two tapped objects. The first tap raises the chosen object by 0.1 units.
 * The second tap lowers it back and, if a different index was tapped, exchanges the two sprites.
 * isfirst tracks which tap of the pair comes next.
 */
using System.Collections.Generic;
using UnityEngine;

public class TableChange : MonoBehaviour
{
    public List<SpriteRenderer> objs;

    private int firsttap;
    private bool isfirst;

    public void OnObj(int num)
    {
        if (!isfirst)
        {
            //１番最初
            isfirst = true;
            firsttap = num;
            //少し上にあげる
            objs[num].transform.localPosition = objs[num].transform.localPosition + Vector3.up * 0.1f;
        }
        else
        {
            isfirst = false;
            //押したやつを定位置へ
            objs[firsttap].transform.localPosition = objs[firsttap].transform.localPosition + Vector3.down * 0.1f;

            //違うやつだったら入れ替え
            if (firsttap != num)
            {
                // Only the sprites move and the transforms stay in place, so each slot keeps its
                // position while its image changes.
                Sprite firstsprite = objs[firsttap].sprite;
                objs[firsttap].sprite = objs[num].sprite;
                objs[num].sprite = firstsprite;
            }
        }
    }
}
