// Stand-in for the iTween path editor component: a named list of nodes in the scene.
using System.Linq;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public Vector3[] nodes;

	public static Vector3[] GetPath(string requestedName)
	{
		return FindObjectsOfType<iTweenPath>().First(p => p.pathName == requestedName).nodes;
	}
}
