using UnityEngine;

public class loadGame : MonoBehaviour
{

        // Use this for initialization
        void Start ()
        {
		// Moves straight on to SceneStart as soon as this scene starts.
		Application.LoadLevel ("SceneStart");
        }
		
}
