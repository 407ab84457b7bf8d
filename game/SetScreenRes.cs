using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Sets the main camera to 16:9 at load.
/// </summary>
public class SetScreenRes : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }
    void Awake()
    {
        Camera.main.aspect = 16f / 9f;
    }
    void Update()
    {

    }
}
