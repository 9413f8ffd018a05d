using UnityEngine;
using UnityEngine.SceneManagement;

public class vr_Controls : MonoBehaviour
{
    public Animator Animacion;

    // Start is called before the first frame update
    void Start()
    {
        Animacion = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Animacion.SetFloat("Velocidad", 1);
        }

        if (Input.GetButtonDown("Fire2"))
        {
            SceneManager.LoadScene("Wild Mouse VR");
        }

        if (Input.GetButtonDown("Fire3"))
        {

            Application.Quit();
        }
    }
}
