/*
 * Drives groups of Script_Ui_Open panels: Cerrar closes the sub-sub panels, Abrir_Fun toggles each
 * space panel, and Cerrar_Todo closes both groups and then the sub-menu.
 */
using UnityEngine;

public class Script_Cerar_Menu : MonoBehaviour
{
    public Script_Ui_Open Animacion_Sub_menu_Var;
    public Script_Ui_Open[] Animacion_Sub_Sub_Var;
    public Script_Ui_Open[] Animacion_Espacios_Var;

    public void Cerrar()
    {
		foreach (Script_Ui_Open X in Animacion_Sub_Sub_Var)
		{
            X.transform.GetComponent<Script_Ui_Open>().Cerrar();
		}
    	
    }
	public void Abrir_Fun()
	{
		foreach (Script_Ui_Open X in Animacion_Espacios_Var)
		{
            // Abrir toggles the panel rather than opening it, so a second call closes a panel that
            // is already open.
            X.transform.GetComponent<Script_Ui_Open>().Abrir();
		}
	}

	public void Cerrar_Todo()
	{
		foreach (Script_Ui_Open X in Animacion_Sub_Sub_Var)
		{
            X.transform.GetComponent<Script_Ui_Open>().Cerrar();
		}
		foreach (Script_Ui_Open X in Animacion_Espacios_Var)
		{
            X.transform.GetComponent<Script_Ui_Open>().Cerrar();
		}
		Animacion_Sub_menu_Var.transform.GetComponent<Script_Ui_Open>().Cerrar();

	}
}
