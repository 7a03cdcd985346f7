/*
 * Reports whether an integer equals any given value; an empty list yields false.
 */
using UnityEngine;

public static class GameExtension {
	// 整数値が指定した値のどれかに当てはまればtrueを返す
	public static bool CheckInteger ( this int self, params int[] values ) {
		bool ret = false;

		for( int i = 0; i < values.Length; i++ )
		{
			ret = ret || self == values[i];
		}

		return ret;
    }
}
