using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class FixSqliteDB : MonoBehaviour
{
    [SerializeField]
    private string[] dbPaths;
    [SerializeField]
    private string mainScene;
    

    IEnumerator Start()
    {
        SceneManager.LoadScene(mainScene);

        yield break;
    }
}
