/*
 * Achievements submenu. When enabled, it reuses or adds a SistemaConquistas component on the same
 * object and reads the achievements and their text component from it. Closing switches both off,
 * and destroying the menu removes the component.
 */
using UnityEngine;

[System.Serializable]
public class MenuConquistas : SubMenuPrincipal
{
	private SistemaConquistas sisConquistas;
	protected TextosConquistas textosConquistas;	
	
	protected Conquista[] conquistas;


	public override void OnEnable()
	{
		base.OnEnable();
		// The component is kept across enables, so a later enable only switches it back on.
		if(sisConquistas)
			sisConquistas.enabled = true;
		else
			sisConquistas = (SistemaConquistas) gameObject.AddComponent(typeof(SistemaConquistas));
		
		conquistas = sisConquistas.GetConquistas ();
		
		textosConquistas = sisConquistas.GetTextosConquistas ();
		textosConquistas.enabled = true;
	}
	
	public override void Fechar()
	{
		sisConquistas.enabled = false;
		textosConquistas.enabled = false;
		
		base.Fechar();
	}

	public override void OnDestroy()
	{
		Destroy(sisConquistas);
	}

	protected override void AbrirSocial()
	{
		GoogleGames.MostrarAchievements();
	}

	
}//FIM DA CLASSE
