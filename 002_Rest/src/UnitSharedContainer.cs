/*
 * Holds serializable name-to-prefab and name-to-texture pairs and looks them up by linear scan.
 * Textures can also be added at runtime.
 */
using UnityEngine;

public class UnitSharedContainer : MonoBehaviour {
	[System.Serializable]
	public struct NamedResource {
		public string name;
		public GameObject resource;
	};

	[System.Serializable]
	public struct NamedTexture {
		public string name;
		public Texture texture;
	};

	public NamedResource[] resources;
	public NamedTexture[] textures;

	// Texture Handling
	public void AddTexture(string name, Texture texture) {
		if(textures == null) {
			textures = new NamedTexture[1];
			NamedTexture namedTexture = new NamedTexture();
			namedTexture.name = name;
			namedTexture.texture = texture;
			textures[0] = namedTexture;
		} else {
			for(int i = 0; i < textures.Length; i++) {
				// Duplicates are detected by texture reference, not by name, so one name can be
				// added twice with different textures, and GetTexture then returns the first.
				if(textures[i].texture == texture) {
					// Already have this texture
					return;
				}
			}
			// The array grows by exactly one slot per added texture, copying every existing entry.
			int newSize = textures.Length + 1;
			NamedTexture[] newTextures = new NamedTexture[newSize];
			for(int i = 0; i < textures.Length; i++) {
				newTextures[i] = textures[i];
			}
			NamedTexture namedTexture = new NamedTexture();
			namedTexture.name = name;
			namedTexture.texture = texture;
			newTextures[newSize-1] = namedTexture;
			textures = newTextures;
		}
	}

	public Texture GetTexture(string key) {
		foreach(NamedTexture o in textures) {
			if(o.name.Equals(key)) {
				return o.texture;
			}
		}
		// Null when no entry's name matches the key.
		return null;
	}

	// Prefab handling
	public GameObject GetPrefab(string key) {
		foreach(NamedResource o in resources) {
			if(o.name.Equals(key)) {
				return o.resource;
			}
		}
		return null;
	}
}
