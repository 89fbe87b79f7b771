/*
 * Inspector list of rows, each pairing a source prefab with the prefab that receives its baked
 * result.
 */
using System;
using UnityEngine;
using DigitalOpus.MB.Core;

public class MB3_BatchPrefabBaker : MonoBehaviour {
	public MB3_PrefabBakerRow[] prefabRows;
	[Serializable]
	public class MB3_PrefabBakerRow {
		public GameObject sourcePrefab;
		public GameObject resultPrefab;
	}
}
