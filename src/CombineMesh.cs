using UnityEngine;
using System.Collections; // Подключаем пространства имен

/// <summary>
/// Merges all child meshes into this object's MeshFilter where they stand and hides the child
/// objects. The root must have a MeshFilter; since GetComponentsInChildren includes the root, it is
/// hidden too and then turned back on.
/// </summary>
public class CombineMesh : MonoBehaviour {

	// Используется для инициализации (Код выполнится 1 раз)
	void Start () {
	
		MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
		CombineInstance[] combine = new CombineInstance[meshFilters.Length]; 
		
		for(int i = 0;i<meshFilters.Length;i++)
		{
			combine[i].mesh=meshFilters[i].sharedMesh;
			combine[i].transform=transform.worldToLocalMatrix*meshFilters[i].transform.localToWorldMatrix;
			meshFilters[i].gameObject.active=false;
		}
		transform.GetComponent<MeshFilter>().mesh=new Mesh();
		transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
		transform.gameObject.active=true;
		
	}
	
	void Update () {
	
	}
}
