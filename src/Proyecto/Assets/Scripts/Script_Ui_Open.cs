/*
 * Opens and closes a panel through the Animator bool "Abrir": Abrir toggles the state, and Cerrar
 * forces it closed.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Script_Ui_Open : MonoBehaviour
{
	public bool Abrir_var;
	private Animator Animation_Var;
    void Start()
    {
		Animation_Var = this.gameObject.GetComponent<Animator>();
    }

    public void Abrir()
    {
		Abrir_var = !Abrir_var;
		Animation_Var.SetBool("Abrir",Abrir_var);
		
    }
	public void Cerrar()
	{
		Abrir_var = false;
		Animation_Var.SetBool("Abrir",false);
	}
}
