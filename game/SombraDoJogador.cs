/*
 * Keeps a shadow under the player each frame by copying the player's x. It sets z from how far the
 * bottom of the player's capsule is above the shadow, and scales the shadow by the player's height
 * above it.
 */
using System;
using UnityEngine;

[Serializable]
public class SombraDoJogador : MonoBehaviour
{
    public Transform jogador;
    private Vector3 escalaInicial;
    private CapsuleCollider jogadorCollider;

    public virtual void Start()
    {
        escalaInicial = transform.localScale;
        // The player object must carry a CapsuleCollider, since Update reads its bounds every
        // frame.
        jogadorCollider = (CapsuleCollider) jogador.gameObject.GetComponent(typeof(CapsuleCollider));
    }

    public virtual void Update()
    {
        var position = transform.position;
        position.x = jogador.position.x;
        transform.position = position;
        var distanciaAoChao = jogadorCollider.bounds.min.y - transform.position.y;
        position = transform.position;
        if (distanciaAoChao > 0)
            position.z = -distanciaAoChao;
        else
            position.z = 0;
        transform.position = position;
        var altura = jogador.position.y - transform.position.y;
        // With an initial scale of (1, 1) and the player 2 units above the shadow, the scale
        // becomes (2, 2, 1). The z scale stays fixed at 1.
        transform.localScale = new Vector3(escalaInicial.x + altura / 2, escalaInicial.y + altura / 2, 1f);
    }

    public virtual void Main()
    {
    }
}
