/*
 * On a purchase plugin error, returns to waiting for the user if that preceded, otherwise marks
 * unavailable.
 */
using UnityEngine;
using System;

public partial class MenuLoja : SubMenuPrincipal
{
	//Erro no plugin de Compra.
	public override void ErroNoPlugin ( string msg  )
	{
		if (this.ultimoEstado == MenuLoja.EstadoLoja.AGUARDANDO_USUARIO)
		{
			this.SetEstadoLoja(this.ultimoEstado);
		}
		else
		{
			this.SetEstadoLoja(MenuLoja.EstadoLoja.INDISPONIVEL);
		}
	}
}
