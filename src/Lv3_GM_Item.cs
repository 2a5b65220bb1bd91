/*
 * Holds two arrays, item and prefab; the constructor just assigns both.
 */
using UnityEngine;

public class Lv3_GM_Item : MonoBehaviour
{
	public GameObject[] item;

	public string[] prefab;

	public Lv3_GM_Item(GameObject[] myItem, string[] myPrefab)
	{
		item = myItem;
		prefab = myPrefab;
	}
}
