/*
 * Returns a new copy of the first block prefab with the given name, or null; the instance is found
 * lazily in the scene.
 */
using UnityEngine;

public class PrefabsManager : MonoBehaviour {

	public Transform[] blocks;

	private static PrefabsManager instance = null;
	public static PrefabsManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<PrefabsManager>();
			}
			return instance;
		}
	}

	public Transform getBlock(string name) {
		foreach (Transform block in blocks) {
			if (block.name == name) {
				return Instantiate(block);
			}
		}
		return null;
	}
}
